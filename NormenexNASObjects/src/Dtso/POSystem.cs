/*
 * Reports one account's organization name, system status, last check-in time and speech node
 * count, in Order 1 to 5.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class POSystem : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int fkAccount { get; set; }

        [DataMember(Order = 2)]
        public string OrganizationName { get; set; }

        [DataMember(Order = 3)]
        public POSystemStatusEnum Status { get; set; }

        /// <summary>
        /// Nullable, so a missing check-in is sent as null rather than DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 4)]
        public DateTime? LastCheckInTime { get; set; }

        [DataMember(Order = 5)]
        public int NumberOfSpeechNodes { get; set; }

        /// <summary>
        /// Keeps unknown elements from newer contract versions across a round trip.
        /// </summary>
        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}
