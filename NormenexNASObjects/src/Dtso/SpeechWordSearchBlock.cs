/*
 * Search criteria for speech words in which WordLevel and SearchValue form the working pair. The
 * remaining six members still hold Order 3 to 8 on the wire.
 */
using System.Runtime.Serialization;
using Normenex.NAS.Constants;

namespace Normenex.NAS.Objects.Dtso
{
	/// <summary>
	/// Both selectors are nullable, so a block can omit either one, and the bool members arrive as
	/// false when they are absent.
	/// </summary>
	[DataContract]
	public class SpeechWordSearchBlock : IExtensibleDataObject
	{
		/// <summary>
		/// The WordLevel is used with the SearchValues to specify the type of data in searching
		/// </summary>
		[DataMember(Order = 1)]
		public int? WordLevel { get; set; }
		/// <summary>
		/// The SearchValue usage is based on the WordLevel value
		/// </summary>
		[DataMember(Order = 2)]
		public int? SearchValue { get; set; }
		/// <summary>
		/// deprecated
		/// </summary>
		[DataMember(Order = 3)]
		public string Locale { get; set; }
		/// <summary>
		/// deprecated
		/// </summary>
		[DataMember(Order = 4)]
		public bool ShowAllLevels { get; set; }
		/// <summary>
		/// deprecated
		/// </summary>
		[DataMember(Order = 5)]
		public bool IncludeDisabled { get; set; }
		/// <summary>
		/// deprecated
		/// </summary>
		[DataMember(Order = 6)]
		public bool IncludeDeleted { get; set; }
		/// <summary>
		/// deprecated
		/// </summary>
		[DataMember(Order = 7)]
		public string WrittenForm { get; set; }
		/// <summary>
		/// deprecated
		/// </summary>
		[DataMember(Order = 8)]
		public int? fkAccount { get; set; }

		/// <summary>
		/// Keeps unknown incoming elements so that they are written out again on serialization.
		/// </summary>
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
