/*
 * Serializable list of POTaskData items, exchanged as one collection contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
 	[CollectionDataContract]
	public class POTaskDataCollection : List<POTaskData>
	{
 	}
}
