/*
 * Links a site group to a user group and a site through integer keys, together with an integer
 * status, written in Order 1 to 4.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	[DataContract]
	public class SiteGroupEnrollment : IExtensibleDataObject
	{
		/// <summary>
		/// UID of site group
		/// </summary>
		[DataMember(Order = 1)]
		public int UID { get; set; }		
		/// <summary>
		/// UserGroup fk field
		/// </summary>
		[DataMember(Order = 2)]
		public int fkGroup { get; set; } 
		/// <summary>
		/// fkSite field
		/// </summary>
		[DataMember(Order = 3)] 
		public int fkSite { get; set; } 
		/// <summary>
		/// Status field
		/// </summary>
		[DataMember(Order = 4)]
		public int Status { get; set; }
		/// <summary>
		/// Keeps unknown incoming elements so that they are written out again on serialization.
		/// </summary>
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
