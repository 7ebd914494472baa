/*
 * Filters license lookups by account key, where 0 means every account, and by an optional license
 * type guid.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	[DataContract]
	public class LicenseSearchFilter : IExtensibleDataObject
	{
		/// <summary>
		/// Indicates the licenses of a specific Account (if 0 all)
		/// </summary>
		[DataMember(Order = 1)]
		public int AccountUID { get; set; }
		/// <summary>
		/// Indicates licenses of a certain license type
		/// </summary>
		[DataMember(Order = 2)]
		public Guid? licenseType { get; set; }

		/// <summary>
		/// Deserialization skips this constructor, but an omitted AccountUID still arrives as 0
		/// because that is the int default.
		/// </summary>
		public LicenseSearchFilter() { AccountUID = 0; licenseType = null; }
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
