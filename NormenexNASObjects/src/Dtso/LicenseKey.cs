/*
 * Holds one license key string with its UID and a 64-bit transaction id.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class LicenseKey : IExtensibleDataObject
    {
        [DataMember]
        public int UID { get; set; }

        /// <summary>
        /// Int64 lets transaction ids exceed the int range used by UID.
        /// </summary>
        [DataMember]
        public Int64 TransactionId { get; set; }

        [DataMember]
        public string KeyData { get; set; }

        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}
