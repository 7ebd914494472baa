/*
 * Pairs an audit event id with its format text, serialized with the id first and FormatString
 * second.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	[DataContract]
	public class AuditFramework : IExtensibleDataObject
	{
		/// <summary>
		/// The unique identifier for the AuditEvent definition
		/// </summary>
		[DataMember(Order = 1)]
		public int EventId { get; set; }
		/// <summary>
		/// The formatted text for the event
		/// </summary>
		[DataMember(Order = 2)]
		public string FormatString { get; set; }

		/// <summary>
		/// Keeps unknown incoming elements so that they are written out again on serialization.
		/// </summary>
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
