/*
 * Describes one background profile task for transfer, with a serializable list type for many:
 * active flag, priority and type, the profile and node it runs on, progress and status, start,
 * completion and last-success times, run duration, available log file names, extra and state
 * details, the owning user's guid, name and login, and the account id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract()]
	public class NMSPOSTaskCollection : List<NMSPOSTask>
    {
		
	}
	
	[DataContract()]
    public class NMSPOSTask : IExtensibleDataObject
    {
        [DataMember(Order=1)]
        public bool Active { get; set; }
        [DataMember(Order=2)]
        public string[] AvailableLogFiles { get; set; }
        /// <summary>
        /// Duration is a TimeSpan, written as an xs:duration value.
        /// </summary>
        [DataMember(Order=3)]
        public TimeSpan Duration { get; set; }
        [DataMember(Order=4)]
        public string ExtraInfo { get; set; }
        /// <summary>
        /// The DateTime members are not nullable, so a time never set travels as DateTime.MinValue,
        /// not as an empty value.
        /// </summary>
        [DataMember(Order=5)]
        public DateTime LastSuccessfulRun { get; set; }
        [DataMember(Order=6)]
        public int Priority { get; set; }
        [DataMember(Order=7)]
        public string ProfileName { get; set; }
        [DataMember(Order=8)]
        public DateTime ProgressUpdated { get; set; }
        [DataMember(Order=9)]
        public string SpeechNodeName { get; set; }
        [DataMember(Order=10)]
        public DateTime TaskCompleted { get; set; }
        [DataMember(Order=11)]
        public int TaskId { get; set; }
        [DataMember(Order=12)]
        public int TaskProgress { get; set; }
        [DataMember(Order=13)]
        public DateTime TaskStarted { get; set; }
        [DataMember(Order=14)]
        public int TaskStatus { get; set; }
        [DataMember(Order=15)]
        public string TaskType { get; set; }
        [DataMember(Order=16)]
        public Guid NormenexHCUserGuid { get; set; }
        [DataMember(Order=17)]
        public string FirstName { get; set; }
        [DataMember(Order=18)]
        public string LastName { get; set; }
        [DataMember(Order=19)]
        public string Login { get; set; }
        [DataMember(Order=20)]
        public string TaskStateDetails { get; set; }
        [DataMember(Order=21)]
        public int fkAccount {get; set; }
		
		public ExtensionDataObject ExtensionData { get; set; }
		
    }
}
