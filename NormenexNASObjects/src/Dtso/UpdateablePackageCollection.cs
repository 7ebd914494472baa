/*
 * List of UpdateablePackage items, serialized as one collection data contract.
 */
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [System.Runtime.Serialization.CollectionDataContractAttribute()]
    public class UpdateablePackageCollection : List<UpdateablePackage>
    {

    }
}
