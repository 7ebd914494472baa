/*
 * Shows one audit event in a user interface: its key, date, formatted message and event id, plus
 * the login, account and names of the user it was filed for, written in Order 1 to 8.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	/// <summary>
	/// Shares several member names with AuditDisplayEvent but has no Facility, Logon or object
	/// details. Its explicit Order values also give it an element sequence that differs from that
	/// type's alphabetical one.
	/// </summary>
	[DataContract]
	public class AuditEventUI : IExtensibleDataObject
	{
		/// <summary>
		/// User's Profile ID
		/// </summary>
		[DataMember(Order = 1)]
		public int UID { get; set; }
		/// <summary>
		/// Date the event took palce
		/// </summary>
		[DataMember(Order = 2)]
		public DateTime EventDate { get; set; }
		/// <summary>
		/// A formatted string containing the event message with its arguments
		/// </summary>
		[DataMember(Order = 3)]
		public string FormattedEvent { get; set; }
		/// <summary>
		/// The event identifier associated with the Audit event
		/// </summary>
		[DataMember(Order = 4)]
		public int EventId { get; set; }
		/// <summary>
		/// Login name of user filed with the audit
		/// </summary>
		[DataMember(Order = 5)]
		public string UserLogin { get; set; }
		/// <summary>
		/// Account name filed with the audit event
		/// </summary>
		[DataMember(Order = 6)]
		public string UserAccount { get; set; }
		/// <summary>
		/// User's first Name
		/// </summary>
		[DataMember(Order = 7)]
		public string UserFirstName { get; set; }
		/// <summary>
		/// User's last Name
		/// </summary>
		[DataMember(Order = 8)]
		public string UserLastName { get; set; }
		/// <summary>
		/// Keeps unknown incoming elements so that they are written out again on serialization.
		/// </summary>
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
