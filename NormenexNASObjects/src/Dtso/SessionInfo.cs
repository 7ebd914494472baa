/*
 * Carries the state of one login session across the service boundary: session id and token, the
 * signed-in User, the rights granted, the client computer and application, start and last-used
 * times, validity and status, license and account data, and timeout values. Members serialize in
 * the order of their Order values, 1 to 17, so a new member should take the next free number.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract()]
    public class SessionInfo : IExtensibleDataObject
    {
        /// <summary>
        /// Holds elements that a newer sender adds but this contract does not define, so a
        /// receive-then-send round trip keeps them.
        /// </summary>
        public ExtensionDataObject ExtensionData  { get; set; }
        [DataMember(Order = 1)]
        public Guid SessionId { get; set; }
        [DataMember(Order = 2)]
        public User User { get; set; }
        [DataMember(Order = 3)]
        public RightsCollection GrantedRights { get; set; }
        [DataMember(Order = 4)]
        public string ComputerName { get; set; }
        [DataMember(Order = 5)]
        public string ApplicationName { get; set; }
        [DataMember(Order = 6)]
        public DateTime StartTime { get; set; }
        [DataMember(Order = 7)]
        public DateTime LastUsed { get; set; }
        [DataMember(Order = 8)]
        public bool Valid { get; set; }
        [DataMember(Order = 9)]
        public string Status { get; set; }
        [DataMember(Order = 10)]
        public Guid License { get; set; }
        [DataMember(Order = 11)]
        public int AccountId { get; set; }
        [DataMember(Order = 12)]
        public int TimeoutIntervalMins { get; set; }
        [DataMember(Order = 13)]
        public DateTime? LicenseExpirationDate { get; set; } 
        //DateTime? is Nullable
        [DataMember(Order = 14)]
        public int AccountCount { get; set; }
        [DataMember(Order = 15)]
        public string ZipPassword { get; set; }
        [DataMember(Order = 16)]
        public int NMCInactivityTimeout { get; set; }
        [DataMember(Order = 17)]
        public string SessionToken { get; set; }
    }
}
