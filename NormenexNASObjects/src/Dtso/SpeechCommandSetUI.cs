/*
 * Lists one command set for display: its key, name and description, the type, optional key and
 * name of the object that owns it, its locale, and the time it was last touched, written in Order
 * 1 to 8.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	/// <summary>
	/// OwningObjectUID is nullable, so a set can be sent without an owner key, while Touched always
	/// carries a DateTime.
	/// </summary>
	[DataContract]
	public class SpeechCommandSetUI : IExtensibleDataObject
	{
		/// <summary>
		/// CommandSet identifier UID
		/// </summary>
		[DataMember(Order = 1)]
		public int UID { get; set; }
		/// <summary>
		/// Command set name
		/// </summary>
		[DataMember(Order = 2)]
		public string Name { get; set; }
		/// <summary>
		/// Command set Description
		/// </summary>
		[DataMember(Order = 3)]
		public string Description { get; set; }
		/// <summary>
		/// Indicates the command set's owner type, 
		/// </summary>
		[DataMember(Order = 4)]
		public string OwningObjectType { get; set; }
		/// <summary>
		/// Indicates the command set's owner UID
		/// </summary>
		[DataMember(Order = 5)]
		public int? OwningObjectUID { get; set; }
		/// <summary>
		/// Indicates the command set's owner name
		/// </summary>
		[DataMember(Order = 6)]
		public string OwningObjectName { get; set; }
		/// <summary>
		/// The language the command set supports
		/// </summary>
		[DataMember(Order = 7)]
		public string Locale { get; set; }
		/// <summary>
		/// When the command set was last updated
		/// </summary>
		[DataMember(Order = 8)]
		public DateTime Touched { get; set; }

		public ExtensionDataObject ExtensionData { get; set; }
	}
}
