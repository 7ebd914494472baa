/*
 * Carries client error log entries: the user key, product GUID, device name, client version, error
 * number and text, and the time logged.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class ErrorLoggingCollection : List< ErrorLoggingObj >
    {
    }

    #region Other objects require for this one
    [DataContract]
    public class ErrorLoggingObj : IExtensibleDataObject
    {
        [DataMember]
        public Int32 UID { get; set; }

        [DataMember]
        public Int32 fkUser { get; set; }

        [DataMember]
        public Guid productGUID { get; set; }

        [DataMember]
        public string ClientDeviceName { get; set; }

        [DataMember]
        public string ClientVersion { get; set; }

        /// <summary>
        /// A long rather than an int, so error codes beyond Int32 range are carried without
        /// truncation.
        /// </summary>
        [DataMember]
        public long ClientErrorNumber { get; set; }

        [DataMember]
        public string ClientErrorString { get; set; }

        [DataMember]
        public DateTime LogDateTime { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
    #endregion
}
