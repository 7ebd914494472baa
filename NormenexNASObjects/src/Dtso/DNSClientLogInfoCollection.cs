/*
 * List of DNSClientLogInfo that serializes as one collection data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class DNSClientLogInfoCollection : List<DNSClientLogInfo>
    {
        public DNSClientLogInfoCollection()
        { 

        }
    }
}
