/*
 * Serializable list of AuditFramework items, exchanged as one collection contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
 	[CollectionDataContract]
	public class AuditFrameworkCollection : List<AuditFramework>
	{
 	}
}
