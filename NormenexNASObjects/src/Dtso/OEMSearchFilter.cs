/*
 * Search criteria for OEM lookups by name text and an optional OEM guid.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	[DataContract]
	public class OEMSearchFilter : IExtensibleDataObject
	{
		/// <summary>
		/// Search string to look for any matches
		/// </summary>
		[DataMember(Order = 1)]
		public string Name { get; set; }
		/// <summary>
		/// Search for a certain set of OEMs using their guids
		/// </summary>
		[DataMember(Order = 2)]
		public Guid? OEMGuid { get; set; }

		/// <summary>
		/// Deserialization skips constructors, so an incoming message without Name leaves it null
		/// rather than empty.
		/// </summary>
		public OEMSearchFilter() { Name = string.Empty; OEMGuid = null; }
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
