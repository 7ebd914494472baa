/*
 * Fuller speech word search criteria. They combine a WordLevel and SearchValue selector, written
 * and spoken forms, a locale with a switch between exact and related-locale matching, include
 * switches for disabled, deleted, batch and interactive words, and a TouchedSince lower bound that
 * includes its own time. The first two members sit at the same Order positions as in
 * SpeechWordSearchBlock, so both types share that leading layout. The members that follow differ
 * from that type in both name and position.
 */
using System;
using System.Runtime.Serialization;
using Normenex.NAS.Constants;

namespace Normenex.NAS.Objects.Dtso
{
	/// <summary>
	/// Every bool arrives as false when omitted, so a sender that leaves out LocaleExactMatch gets
	/// the related-locale mode. TouchedSince is not nullable, so an omitted value arrives as
	/// DateTime.MinValue.
	/// </summary>
	[DataContract]
	public class SpeechWordSearchBlockInternal : IExtensibleDataObject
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
		/// The word that is being searched for
		/// </summary>
		[DataMember(Order = 3)]
		public string WrittenForm { get; set; }
		/// <summary>
		/// The spoken form of the word
		/// </summary>
		[DataMember(Order = 4)]
		public string SpokenForm { get; set; }
		/// <summary>
		/// The 5 character locale identifier of the word
		/// </summary>
		[DataMember(Order = 5)]
		public string Locale { get; set; }
		/// <summary>
		/// deprecated
		/// </summary>
		[DataMember(Order = 6)]
		public bool ShowAllLevels { get; set; }
		/// <summary>
		/// Indicates whether disabled words should be included in the search
		/// </summary>
		[DataMember(Order = 7)]
		public bool IncludeDisabled { get; set; }
		/// <summary>
		/// Indicates whether deleted words should be included in the search
		/// </summary>
		[DataMember(Order = 8)]
		public bool IncludeDeleted { get; set; }
		/// <summary>
		/// Search for any words that have been added, deleted, edited, voice trained, etc, since this time. The search includes any words that also match this time also.
		/// </summary>
		[DataMember(Order = 9)]
		public DateTime TouchedSince { get; set; }
		/// <summary>
		/// Indicates whether batch words should be included in the search
		/// </summary>
		[DataMember(Order = 10)]
		public bool IncludeBatch { get; set; }
		/// <summary>
		/// Indicates whether interactive words should be included in the search
		/// </summary>
		[DataMember(Order = 11)]
		public bool IncludeInteractive { get; set; }
		/// <summary>
		/// deprecated
		/// </summary>
		[DataMember(Order = 12)]
		public int? fkAccount { get; set; }
		/// <summary>
		/// Indicates whether to do an exact match on the locale that is passed in (true) or if any data that is a "parent" or "child" locale should also be included in the search result as well(false)
		/// </summary>
		[DataMember(Order = 13)]
		public bool LocaleExactMatch { get; set; }

		/// <summary>
		/// Keeps unknown incoming elements so that they are written out again on serialization.
		/// </summary>
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
