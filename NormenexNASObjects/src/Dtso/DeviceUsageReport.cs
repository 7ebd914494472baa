/*
 * Reports login activity for one device, with a collection contract for lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class DeviceUsageReportCollection : List<DeviceUsageReport>
    {
    }

    [DataContract]
    public class DeviceUsageReport : IExtensibleDataObject
    {
        #region IExtensibleDataObject Members

        public ExtensionDataObject ExtensionData { get; set; }
      
        #endregion

        [DataMember]
        public string DeviceName { get; set; }

        /// <summary>
        /// Nullable, so a device can be sent without a login date.
        /// </summary>
        [DataMember]
        public DateTime? LastLogin { get; set; }

        /// <summary>
        /// A long leaves room for counts beyond the range of int.
        /// </summary>
        [DataMember]
        public long LoginCount { get; set; }
    }
}
