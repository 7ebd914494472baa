/*
 * Links an NTLM login and its domain, given both as a key and as a name, to a user key.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	/// <summary>
	/// With no Order values, members serialize by ordinal name with uppercase first: DomainName,
	/// Login, UID, fkDomain, fkUser.
	/// </summary>
	[DataContract]
	public class CredentialNTLM : IExtensibleDataObject
	{
		/// <summary>
		/// ID of the ntlm credential
		/// </summary>
		[DataMember]
		public int UID { get; set; }		
		/// <summary>
		/// Login of the credential
		/// </summary>
		[DataMember]
		public string Login { get; set; }
		/// <summary>
		/// ID of User associated with credential
		/// </summary>
		[DataMember]
		public int fkUser { get; set; }
		/// <summary>
		/// Foreign key for Domain
		/// </summary>
		[DataMember]
		public int fkDomain { get; set; }
		/// <summary>
		/// Domain name
		/// </summary>
		[DataMember]
		public string DomainName { get; set; }

		public ExtensionDataObject ExtensionData { get; set; }
	}
}
