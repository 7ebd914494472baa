/*
 * List of Worktype objects, serialized as a single collection data contract.
 */
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Demographics
{
    [System.Runtime.Serialization.CollectionDataContractAttribute()]
    public class WorktypeCollection : List<Worktype>
    {

    }
}
