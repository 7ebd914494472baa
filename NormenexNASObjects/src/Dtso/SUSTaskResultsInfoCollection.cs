/*
 * List of SUSTaskResultsInfo that serializes as one collection data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class SUSTaskResultsInfoCollection:  List<SUSTaskResultsInfo> 
    {
        public SUSTaskResultsInfoCollection() { }
    }
}
