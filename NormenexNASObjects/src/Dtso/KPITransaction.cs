/*
 * Carries one KPI transaction: the account, user, product, OEM and site guids, a versioned KPI
 * byte payload, the application, the session and the date.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	/// <summary>
	/// No member sets an Order, so the serializer writes them by ordinal name: AccountGuid,
	/// Application, DataVersion, DateOfTransaction, KPIData, OEMGuid, ProductGuid, SessionId,
	/// SiteGuid, UID, UserGuid.
	/// </summary>
	[DataContract]
	public class KPITransaction : IExtensibleDataObject
	{
		[DataMember]
		public int UID { get; set; }
		[DataMember]
		public Guid AccountGuid { get; set; }
		[DataMember]
		public Guid UserGuid { get; set; }
		[DataMember]
		public Guid ProductGuid { get; set; }
		[DataMember]
		public int DataVersion { get; set; } 
		[DataMember]
		public byte[] KPIData { get; set; }
		[DataMember]
		public string Application { get; set; }
		[DataMember]
		public string SessionId { get; set; } 
		[DataMember]
		public DateTime DateOfTransaction { get; set; }
		[DataMember]
		public Guid OEMGuid { get; set; }
		[DataMember]
		public Guid SiteGuid { get; set; }
		
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
