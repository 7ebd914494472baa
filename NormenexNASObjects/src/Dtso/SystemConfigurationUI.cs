/*
 * Short list view of a system configuration, adding its account name and institution code.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class SystemConfigurationUI : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int UID { get; set; }

        [DataMember(Order = 2)]
        public string Description { get; set; }

        [DataMember(Order = 3)]
        public Int16 Type { get; set; }

        /// <summary>
        /// Shares Order 3 with Type. Ties sort alphabetically, so AccountName is written before
        /// Type.
        /// </summary>
        [DataMember(Order = 3)]
        public string AccountName { get; set; }

        [DataMember(Order = 4)]
        public string InstitutionCode { get; set; }

        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}
