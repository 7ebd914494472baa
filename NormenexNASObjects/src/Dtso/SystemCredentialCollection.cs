/*
 * Serializable list of SystemCredential items, exchanged as one collection contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	[CollectionDataContract]
	public class SystemCredentialCollection : List<SystemCredential>
	{
	}
}
