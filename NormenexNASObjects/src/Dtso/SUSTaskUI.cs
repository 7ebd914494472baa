/*
 * Describes one background profile task for display, with a serializable list type for many: id,
 * task type, login, status and progress, node and profile names, start, completion, progress and
 * last-success times, duration, task id and state details. Members serialize in the order of their
 * Order values, 1 to 14.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	[CollectionDataContract()]
	public class SUSTaskUICollection : List<SUSTaskUI>
	{
	}
	
	[DataContract()]
	public class SUSTaskUI : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int UID { get; set; }
        

        [DataMember(Order = 2)]
        public string TaskType { get; set; }

    
        [DataMember(Order = 3)]
        public string Login { get; set; }
            
        /// <summary>
        /// TaskStatus and TaskProgress are plain ints with no range checked here.
        /// </summary>
        [DataMember(Order = 4)]
        public int TaskStatus { get; set; }
            

        [DataMember(Order = 5)]
        public int TaskProgress { get; set; }
            

        [DataMember(Order = 6)]
        public DateTime ProgressUpdated { get; set; }
            

        [DataMember(Order = 7)]
        public string SpeechNodeName { get; set; }
            

        /// <summary>
        /// These times are plain DateTime values, so one never set arrives as DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 8)]
        public DateTime LastSuccessfulRun { get; set; }
            

        [DataMember(Order = 9)]
        public TimeSpan Duration { get; set; }
            

        [DataMember(Order = 10)]
        public int TaskId { get; set; }
            

        [DataMember(Order = 11)]
        public string ProfileName { get; set; }
            

        [DataMember(Order = 12)]
        public DateTime TaskStarted { get; set; }
            

        [DataMember(Order = 13)]
        public DateTime TaskCompleted { get; set; }

        [DataMember(Order = 14)]
        public string TaskStateDetails { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
