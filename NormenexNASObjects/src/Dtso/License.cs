/*
 * Represents one granted license as foreign keys to the license type, account, user, license key
 * and OEM. It adds optional grant and expiry dates and an EntityMode flag of 1 for enabled or 0
 * for disabled.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	/// <summary>
	/// No member has an Order, so they serialize by ordinal name with uppercase first: EntityMode,
	/// ExpiresOn, GrantedOn, UID, then fkAccount, fkLicenseKey, fkLicenseType, fkOEM, fkUser.
	/// </summary>
	[DataContract]
	public class License : IExtensibleDataObject
	{
		/// <summary>
		/// Identifier of the license
		/// </summary>
		[DataMember]
		public int UID { get; set; }
		/// <summary>
		/// Foreign key for LClicenseType
		/// </summary>
		[DataMember]
		public int fkLicenseType { get; set; }
		/// <summary>
		/// Foreign Key for account
		/// </summary>
		[DataMember]
		public int fkAccount { get; set; }
		/// <summary>
		/// Foreign key for user
		/// </summary>
		[DataMember]
		public int fkUser { get; set; }
		/// <summary>
		/// Date the license was granted
		/// </summary>
		[DataMember]
		public DateTime? GrantedOn { get; set; }
		/// <summary>
		/// Date the license expires 		
		/// </summary>
		[DataMember]
		public DateTime? ExpiresOn { get; set; }
		/// <summary>
		/// Foreign Key for license key
		/// </summary>
		[DataMember]
		public int fkLicenseKey { get; set; }
		/// <summary>
		/// Foreign key for OEM
		/// </summary>
		[DataMember]
		public int fkOEM { get; set; }
		/// <summary>
		/// Indicates whether the party assigned to the license is enabled(1) or disabled(0)
		/// </summary>
		[DataMember]
		public int EntityMode { get; set; }
		/// <summary>
		/// Keeps unknown incoming elements so that they are written out again on serialization.
		/// </summary>
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
