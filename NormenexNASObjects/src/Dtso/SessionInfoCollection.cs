/*
 * Serializable list of SessionInfo items, exchanged as one collection contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
 	[CollectionDataContract]
	public class SessionInfoCollection : List<SessionInfo>
	{
 	}
}
