/*
 * Describes one profile optimisation queue task: its identifiers, owning account, user and
 * profile, type, priority and state, progress, lifecycle timestamps, processing node, log files
 * and output counts. Members are written in ascending Order from 1 to 20, so a new member given a
 * higher number leaves the existing positions unchanged. Progress, ProgressUpdated, Started, Ended
 * and LastUpdated are nullable and can be absent. Enqueued is a plain DateTime, so an omitted
 * value arrives as DateTime.MinValue. NumberMinutes, NumberWords and ProfileVersion are plain ints
 * that arrive as zero when they are omitted.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	/// <summary>
	/// The contract name defaults to the class name in a namespace derived from the CLR namespace,
	/// so renaming the class or its namespace changes the name on the wire.
	/// </summary>
	[DataContract]
	public class POTaskData : IExtensibleDataObject
	{
		/// <summary>
		/// Task ID
		/// </summary>
		[DataMember(Order = 1)]
		public int UID { get; set; }
		/// <summary>
		/// Account ID
		/// </summary>
		[DataMember(Order = 2)]
		public int fkAccount { get; set; }
		/// <summary>
		/// Task ID for the task
		/// </summary>
		[DataMember(Order = 3)]
		public int TaskId { get; set; }
		/// <summary>
		/// User associated to the task
		/// </summary>
		[DataMember(Order = 4)]
		public string UserId { get; set; }
		/// <summary>
		/// Profile name associated to the User and Task
		/// </summary>
		[DataMember(Order = 5)]
		public string ProfileName { get; set; }
		/// <summary>
		/// Type of task
		/// </summary>
		[DataMember(Order = 6)]
		public string TaskType { get; set; }
		/// <summary>
		/// Priority of the task
		/// </summary>
		[DataMember(Order = 7)]
		public int Priority { get; set; }		
		/// <summary>
		/// State of the task
		/// </summary>
		[DataMember(Order = 8)]
		public int State { get; set; }
		/// <summary>
		/// Description of the task state		
		/// </summary>
		[DataMember(Order = 9)]
		public string StateDescription { get; set; }
		/// <summary>
		/// Progess field
		/// </summary>
		[DataMember(Order = 10)]
		public int? Progress { get; set; }		
		/// <summary>
		/// Time of the last progress report
		/// </summary>
		[DataMember(Order = 11)]
		public DateTime? ProgressUpdated { get; set; }
		/// <summary>
		/// Time when the task was added to the queue
		/// </summary>
		[DataMember(Order = 12)]
		public DateTime Enqueued { get; set; }	
		/// <summary>
		/// Start time of the task
		/// </summary>
		[DataMember(Order = 13)]
		public DateTime? Started { get; set; }
		/// <summary>
		/// Stop time of the task
		/// </summary>
		[DataMember(Order = 14)]
		public DateTime? Ended { get; set; }
		/// <summary>
		/// NodeName of the processing node
		/// </summary>
		[DataMember(Order = 15)]
		public string NodeName { get; set; }
		/// <summary>
		/// List of available log files
		/// </summary>
		[DataMember(Order = 16)]
		public string[] AvailableLogFiles { get; set; }
		/// <summary>
		/// The minutes of audio associated to the task (used when the task has finished)
		/// </summary>
		[DataMember(Order = 17)]
		public int NumberMinutes { get; set; }
		/// <summary>
		/// The words generates by the task (used when the task has finished)
		/// </summary>
		[DataMember(Order = 18)]
		public int NumberWords { get; set; }
		/// <summary>
		/// Datetime when the task was last processed (used to know when a task was last given attention to)
		/// </summary>
		[DataMember(Order = 19)]
		public DateTime? LastUpdated { get; set; }
		/// <summary>
		/// The version of the profile that the task was executed on
		/// </summary>
		[DataMember(Order = 20)]
		public int ProfileVersion { get; set; }
		/// <summary>
		/// Keeps elements from senders with a larger contract so that they are re-emitted on
		/// serialization.
		/// </summary>
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
