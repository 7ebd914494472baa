/*
 * Serializable list of SpeechCommandSetUI items, exchanged as one collection contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
 	[CollectionDataContract]
	public class SpeechCommandSetUICollection : List<SpeechCommandSetUI>
	{
 	}
}
