/*
 * Serializable list of AuditEventUI items, exchanged as one collection contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
 	[CollectionDataContract]
	public class AuditEventUICollection : List<AuditEventUI>
	{
 	}
}
