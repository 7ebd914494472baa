/*
 * Reports a count for one license name, account and product as the result of a license check.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class LicenseCheckResult : IExtensibleDataObject
    {
        [DataMember]
        public int Count { get; set; }

        [DataMember]
        public string LicenseName { get; set; }

        /// <summary>
        /// The member is spelled AccoutUID, and the serializer uses that spelling as the element
        /// name.
        /// </summary>
        [DataMember]
        public int AccoutUID { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}
