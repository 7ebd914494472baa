/*
 * Joins a user with one profile task result in Order 1 to 13. It covers the user's identity and
 * login, the profile, the operation type, the last status and update time, counts of minutes and
 * words, and an Adapted value.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class SUSTaskResultsInfo : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public Int32 UserUID { get; set; }

        /// <summary>
        /// NormenexHCUserGuid is a string rather than a Guid, so no format check happens on it
        /// here.
        /// </summary>
        [DataMember(Order = 2)]
        public String NormenexHCUserGuid { get; set; }

        [DataMember(Order = 3)]
        public String UserFirstName { get; set; }

        [DataMember(Order = 4)]
        public String UserLastName { get; set; }

        [DataMember(Order = 5)]
        public String UserLogin { get; set; }

        [DataMember(Order = 6)]
        public Int32 SUSTaskResultUID { get; set; }

        [DataMember(Order = 7)]
        public string ProfileName { get; set; }

        [DataMember(Order = 8)]
        public string OperationType { get; set; }

        [DataMember(Order = 9)]
        public Int32 LastStatus { get; set; }

        [DataMember(Order = 10)]
        public DateTime LastUpdated { get; set; }

        /// <summary>
        /// NumberMinutes and NumberWords are long, wider than the int used for LastStatus and
        /// Adapted.
        /// </summary>
        [DataMember(Order = 11)]
        public long NumberMinutes { get; set; }

        [DataMember(Order = 12)]
        public long NumberWords { get; set; }

        [DataMember(Order = 13)]
        public int Adapted { get; set; }


        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}
