/*
 * Lists per-user license usage rows: login, last and first name, time of last login, and a login
 * count.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class LicenseUsageReportCollection : List< LicenseUsageReport >
    {
    }
    
    #region Other objects require for this one
    [DataContract]
    public class LicenseUsageReport : IExtensibleDataObject
    {
        [DataMember]
        public string nmsLogin { get; set; }

        [DataMember]
        public string lastName { get; set; }

        [DataMember]
        public string firstName { get; set; }

        /// <summary>
        /// Nullable, so a row can carry no last-login time at all. loginCount is a long, so counts
        /// beyond Int32 range fit.
        /// </summary>
        [DataMember]
        public DateTime? lastLogin { get; set; }

        [DataMember]
        public long loginCount { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
    #endregion
}
