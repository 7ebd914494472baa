/*
 * List of POSystem that serializes as one collection data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class POSystemCollection : List<POSystem>
    {
        public POSystemCollection() { }
    }
}
