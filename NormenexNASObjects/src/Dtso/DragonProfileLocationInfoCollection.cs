/*
 * Serializable list of DragonProfileLocationInfo items, exchanged as one collection contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	[CollectionDataContract]
	public class DragonProfileLocationInfoCollection : List<DragonProfileLocationInfo>
	{
	}
}
