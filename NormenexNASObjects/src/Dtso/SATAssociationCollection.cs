/*
 * List of SATAssociation pairs, serialized as a single collection data contract.
 */
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [System.Runtime.Serialization.CollectionDataContractAttribute()]
    public class SATAssociationCollection : List<SATAssociation>
    {
    }
}
