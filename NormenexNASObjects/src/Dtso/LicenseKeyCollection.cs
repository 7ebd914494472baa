/*
 * List of LicenseKey that serializes as one collection data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class LicenseKeyCollection: List<LicenseKey>
    {
        public LicenseKeyCollection() { }
    }
}
