/*
 * A List of AccountInList items, serialized as a collection data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	[CollectionDataContract]
	public class AccountInListCollection : List<AccountInList>
	{

	}
}
