/*
 * List of POTask objects, serialized as a collection data contract and starting empty.
 */
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [System.Runtime.Serialization.CollectionDataContractAttribute()]
    public class POTaskCollection : List<POTask>
    {
        public POTaskCollection()
        {
        }
    }
}
