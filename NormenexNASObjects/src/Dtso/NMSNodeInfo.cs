/*
 * Pairs an NMSNode with an uptime value held as a double. With no Order set, the members serialize
 * alphabetically, NMSNode first and Uptime second.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	[DataContract]
	public class NMSNodeInfo : IExtensibleDataObject
	{
		/// <summary>
		/// NMS Node object that contains info about the NMS-Node
		/// </summary>
		[DataMember]
		public NMSNode NMSNode;
		/// <summary>
		/// Time stamp to indicate the node's uptime.
		/// </summary>
		[DataMember]
		public double Uptime;
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
