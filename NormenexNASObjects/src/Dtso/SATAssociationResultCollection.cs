/*
 * List of SATAssociationResult entries, serialized as one collection data contract.
 */
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [System.Runtime.Serialization.CollectionDataContractAttribute()]
    public class SATAssociationResultCollection: List<SATAssociationResult>
    {
    }
}
