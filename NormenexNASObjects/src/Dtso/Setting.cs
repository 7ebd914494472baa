/*
 * Carries one named setting whose value travels as raw bytes beside a hash byte array and a
 * last-updated time.
 */
using System;

namespace Normenex.NAS.Objects.Dtso
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Setting : System.Runtime.Serialization.IExtensibleDataObject
    {
        /// <summary>
        /// Order values fix the wire sequence Hash, Value, LastUpdated, SettingName, whatever the
        /// member names are.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public byte[] Hash { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public byte[] Value { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public DateTime LastUpdated { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string SettingName { get; set; }

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
}
