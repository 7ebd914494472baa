/*
 * List of SATUserQueryRow results, serialized as one collection data contract.
 */
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [System.Runtime.Serialization.CollectionDataContractAttribute()]
    public class SATUserQueryRowCollection : List<SATUserQueryRow>
    {
    }
}
