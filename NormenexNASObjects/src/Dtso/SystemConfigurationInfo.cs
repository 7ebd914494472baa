/*
 * Wraps a system configuration together with its provider role mappings, plus an error flag and a
 * reason for those mappings.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class SystemConfigurationInfo : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public SystemConfiguration SystemConfiguration;

        [DataMember(Order = 2)]
        public ProviderRoleMappingCollection ProviderRoleMappings;

        [DataMember(Order = 3)]
        public bool ProviderRoleMappingError;

        /// <summary>
        /// Shares Order 3 with ProviderRoleMappingError. Ties are written alphabetically, so the
        /// flag comes before this reason.
        /// </summary>
        [DataMember(Order = 3)]
        public string ProviderRoleMappingErrorReason;

        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }

        /// <summary>
        /// The serializer skips this constructor, so a deserialized instance gets these two fields
        /// only from the payload.
        /// </summary>
        public SystemConfigurationInfo()
        {
            this.SystemConfiguration = new SystemConfiguration();
            ProviderRoleMappings = new ProviderRoleMappingCollection();
        }
    }
}
