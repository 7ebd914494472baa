/*
 * List of Setting objects, serialized as a single collection data contract.
 */
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [System.Runtime.Serialization.CollectionDataContractAttribute()]
    public class SettingCollection : List<Setting>
    {

    }
}
