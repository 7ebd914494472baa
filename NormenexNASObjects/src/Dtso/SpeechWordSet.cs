/*
 * Pairs a list of user words with the server's time, both public fields, ServerTime serialized
 * first.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	[DataContract()]
	public class SpeechWordSet : IExtensibleDataObject
	{
		[DataMember(Order = 1)]
		public DateTime ServerTime;
		
		[DataMember(Order=2)]
		public SpeechWordUserCollection Words;
		
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
