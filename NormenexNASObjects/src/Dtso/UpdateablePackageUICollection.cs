/*
 * List of UpdateablePackageUI items, serialized as a single collection data contract.
 */
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [System.Runtime.Serialization.CollectionDataContractAttribute()]
    public class UpdateablePackageUICollection : List<UpdateablePackageUI>
    {

    }
}
