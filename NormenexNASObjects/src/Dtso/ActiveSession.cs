/*
 * Carries one row of session state between server and clients as a data contract. Members are
 * written in the fixed Order 1 to 11, so both ends agree on the element sequence.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class ActiveSession : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int UID { get; set; }

        [DataMember(Order = 2)]
        public int fkUser { get; set; }

        [DataMember(Order = 3)]
        public DateTime? StartTime { get; set; }

        [DataMember(Order = 4)]
        public DateTime? LastCheckin { get; set; }

        [DataMember(Order = 5)]
        public int TimeoutMins { get; set; }

        [DataMember(Order = 6)]
        public string Application { get; set; }

        [DataMember(Order = 7)]
        public string ComputerName { get; set; }

        [DataMember(Order = 8)]
        public int fkLicense { get; set; }

        [DataMember(Order = 9)]
        public int SessionStatus { get; set; }

        [DataMember(Order = 10)]
        public Guid? SessionId { get; set; }

        [DataMember(Order = 11)]
        public string ZipPassword { get; set; }

        /// <summary>
        /// Holds any elements from a newer version of this contract that this class does not know.
        /// This lets those elements survive a read-and-write round trip.
        /// </summary>
        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}
