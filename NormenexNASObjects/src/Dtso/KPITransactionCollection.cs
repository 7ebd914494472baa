/*
 * Plain list of KPITransaction items, declared without a collection contract attribute.
 */
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
	public class KPITransactionCollection : List<KPITransaction>
	{
	}
}
