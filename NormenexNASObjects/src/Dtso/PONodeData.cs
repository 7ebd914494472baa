/*
 * Describes one profile optimisation processing node: its identity and account, the host and port
 * it listens on, its state, node group, current task, start and idle times, description, version
 * and a bit field of supported tasks, written in Order 1 to 14. TasksSupported is a public field,
 * not a property, but DataMember serializes fields and properties alike, so it still travels. A
 * single flag is tested with a bitwise and, for example (TasksSupported & mask) != 0.
 * CurrentTaskId, ServiceStartTime and IdleSince are nullable and can be absent, while Port and
 * State arrive as zero when they are omitted.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	/// <summary>
	/// The contract name follows the class name, so renaming the class changes what peers must
	/// expect.
	/// </summary>
	[DataContract]
	public class PONodeData : IExtensibleDataObject
	{
		/// <summary>
		/// Node ID
		/// </summary>
		[DataMember(Order = 1)]
		public int UID { get; set; }		
		/// <summary>
		/// Account ID
		/// </summary>
		[DataMember(Order = 2)]
		public int fkAccount { get; set; }
		/// <summary>
		/// Node’s ID
		/// </summary>
		[DataMember(Order = 3)]
		public int NodeId { get; set; }		
		/// <summary>
		/// Name of the Nodes (name that identifies the node)
		/// </summary>
		[DataMember(Order = 4)]
		public string NodeName { get; set; }		
		/// <summary>
		/// The Hostname of the machine the Node Service is running on
		/// </summary>
		[DataMember(Order = 5)]
		public string MachineName { get; set; }
		/// <summary>
		/// The Port the Node Service is listening on
		/// </summary>
		[DataMember(Order = 6)]
		public int Port { get; set; }
		/// <summary>
		/// Indicates the status of the Node Server - Running, Idle, Shutting Down, etc…
		/// </summary>
		[DataMember(Order = 7)]
		public int State { get; set; }
		/// <summary>
		/// The Guid assigned to the Node Group this node belongs to (this node will be directed to run a task for only users that are assigned to this Node Group)
		/// </summary>
		[DataMember(Order = 8)]
		public Guid NodeGroupId { get; set; }
		/// <summary>
		/// ID of the task the node is currently processing
		/// </summary>
		[DataMember(Order = 9)]
		public int? CurrentTaskId { get; set; }
		/// <summary>
		/// Indicates the start time of the NodeService
		/// </summary>
		[DataMember(Order = 10)]
		public DateTime? ServiceStartTime { get; set; }		
		/// <summary>
		/// Indicates the last time the node was in the Idle state, and when statebecame Idle – will be blank when the state is not Idle
		/// </summary>
		[DataMember(Order = 11)]
		public DateTime? IdleSince { get; set; }		
		/// <summary>
		/// A comments field for administrators to use if needed
		/// </summary>
		[DataMember(Order = 12)]
		public string Description { get; set; }	
		/// <summary>
		/// The version of DNS that the node is currently running on
		/// </summary>
		[DataMember(Order = 13)]
		public string DNSVersion { get; set; }
		/// <summary>
		/// Bit field indicating the tasks a node supports based on its license  
		/// </summary>
		[DataMember(Order = 14)]
		public int TasksSupported;
		/// <summary>
		/// Keeps unknown incoming elements so that they are written out again on serialization.
		/// </summary>
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
