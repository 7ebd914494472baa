/*
 * List of SelectionRule that serializes as a single collection data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class SelectionRuleCollection : List<SelectionRule>
    {
        public SelectionRuleCollection() { }
    }
}
