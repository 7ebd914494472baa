/*
 * Pairs a DragonProfileLocation with the names of the speech nodes it is deployed to, serialized
 * in that order.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
	[DataContract]
	public class DragonProfileLocationInfo : IExtensibleDataObject
	{
		/// <summary>
		/// Contains info about the DPL
		/// </summary>
		[DataMember(Order = 1)]
		public DragonProfileLocation DragonProfileLocation { get; set; }
		/// <summary>
		/// List of speech node names that the DPL is deployed to
		/// </summary>
		[DataMember(Order = 2)]
		public List<string> SpeechNodeNames { get; set; }
		/// <summary>
		/// Keeps unknown incoming elements so that they are written out again on serialization.
		/// </summary>
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
