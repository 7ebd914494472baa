/*
 * List of SystemConfigurationType that serializes as one collection data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class SystemConfigurationTypeCollection : List<SystemConfigurationType>
    {
        public SystemConfigurationTypeCollection() { }
    }
}
