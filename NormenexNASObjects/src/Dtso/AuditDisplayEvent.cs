/*
 * Carries one audit event for display: the user's login, account and names, the facility, logon,
 * date, formatted text, event id and two object detail strings.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	[DataContract]
	public class AuditDisplayEvent : IExtensibleDataObject
	{
		[DataMember]
		public int UID { get; set; }
		[DataMember]
		public string UserLogin { get; set; }
		[DataMember]
		public string UserAccount { get; set; }
		/// <summary>
		/// UserLastName, UserFirstName, Facility, Logon and EventId are fields, not properties, yet
		/// DataMember serializes them the same way. With no Order set, all members are written
		/// alphabetically.
		/// </summary>
		[DataMember]
		public string UserLastName;
		[DataMember]
		public string UserFirstName;
		[DataMember]
		public string Facility;
		[DataMember]
		public string Logon;
		[DataMember]
		public DateTime EventDate { get; set; }
		[DataMember]
		public string FormattedEvent { get; set; }
		[DataMember]
		public int EventId;
		[DataMember]
		public string Object1Details { get; set; }
		[DataMember]
		public string Object2Details { get; set; }
		
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
