/*
 * List of SATUser objects, serialized as a single collection data contract.
 */
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [System.Runtime.Serialization.CollectionDataContractAttribute()]
    public class SATUserCollection : List<SATUser>
    {

    }
}
