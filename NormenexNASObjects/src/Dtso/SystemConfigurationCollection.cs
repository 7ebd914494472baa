/*
 * Two lists that serialize as collection data contracts: full SystemConfiguration entries and the
 * shorter SystemConfigurationUI entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class SystemConfigurationCollection: List<SystemConfiguration>
    {
        public SystemConfigurationCollection() { }
    }

    [CollectionDataContract]
    public class SystemConfigurationUICollection : List<SystemConfigurationUI>
    {
        public SystemConfigurationUICollection() { }
    }
}
