/*
 * Describes one user listed as a login conflict in CloudMigrationStatus: the original login, the
 * names, a replacement login, whether a random string was appended to build it, and the user's
 * key.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	/// <summary>
	/// Members are written in Order 1 to 6. A sender that omits them leaves IsRandomStringAdded as
	/// false and UID as 0, because deserialization runs no constructor and fields keep their
	/// defaults.
	/// </summary>
	[DataContract]
	public class ConflictUser : IExtensibleDataObject
	{
		/// <summary>
		///  Login/UserName consists of email/UPN and domain
		/// </summary>
		[DataMember(Order = 1)]
		public string Login { get; set; }
		/// <summary>
		/// USer's first Name
		/// </summary>
		[DataMember(Order = 2)]
		public string FirstName { get; set; }
		/// <summary>
		/// User's Last Name
		/// </summary>
		[DataMember(Order = 3)]
		public string LastName { get; set; }
		/// <summary>
		/// The NewLogin would be the current Login/UserName plus the an Random String Added in case of Conflict The Login/UserName starts with Email/UPN
		/// </summary>
		[DataMember(Order = 4)]
		public string NewLogin { get; set; }
		/// <summary>
		/// 	In case of Conflict the UserName/Login would be added Random String to create new unique name
		/// </summary>
		[DataMember(Order = 5)]
		public bool IsRandomStringAdded { get; set; }
		/// <summary>
		/// User's UID
		/// </summary>
		[DataMember(Order = 6)]
		public int UID { get; set; }
		/// <summary>
		/// Keeps unknown incoming elements so that they are written out again on serialization.
		/// </summary>
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
