/*
 * Word search criteria limited to a locale, include switches for disabled, batch and interactive
 * words, a TouchedSince bound and the locale match mode, written in Order 1 to 6. Unlike
 * SpeechWordSearchBlockInternal it has no selector, no word forms and no deleted-word switch, and
 * its shared members sit at different Order positions.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	/// <summary>
	/// Omitted bools arrive as false, and an omitted TouchedSince arrives as DateTime.MinValue
	/// because it is not nullable.
	/// </summary>
	[DataContract]
	public class SpeechWordSearchBlockUser : IExtensibleDataObject
	{
		/// <summary>
		/// The 5 character locale identifier of the words
		/// </summary>
		[DataMember(Order = 1)]
		public string Locale { get; set; }
		/// <summary>
		/// Indicates whether disabled words should be included in the search
		/// </summary>
		[DataMember(Order = 2)]
		public bool IncludeDisabled { get; set; }
		/// <summary>
		/// Search for any words that have been added, deleted, edited, voice trained, etc, since this time. The search includes any words that also match this time also.
		/// </summary>
		[DataMember(Order = 3)]
		public DateTime TouchedSince { get; set; }
		/// <summary>
		/// Indicates whether batch words should be included in the search
		/// </summary>
		[DataMember(Order = 4)]
		public bool IncludeBatch { get; set; }
		/// <summary>
		/// Indicates whether interactive words should be included in the search
		/// </summary>
		[DataMember(Order = 5)]
		public bool IncludeInteractive { get; set; }
		/// <summary>
		/// Indicates whether to do an exact match on the locale that is passed in (true) or if any data that is a "parent" or "child" locale should also be included in the search result as well(false)
		/// </summary>
		[DataMember(Order = 6)]
		public bool LocaleExactMatch { get; set; }

		/// <summary>
		/// Keeps unknown incoming elements so that they are written out again on serialization.
		/// </summary>
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
