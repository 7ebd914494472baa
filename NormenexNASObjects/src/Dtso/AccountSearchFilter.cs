/*
 * Carries the criteria of an account search: name, id, institution code, license type GUID, NPI
 * code and status, in Order 1 to 6.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class AccountSearchFilter : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public string name { get; set; }

        [DataMember(Order = 2)]
        public string id { get; set; }

        [DataMember(Order = 3)]
        public string institutionCode { get; set; }

        [DataMember(Order = 4)]
        public Guid? licenseType { get; set; }

        [DataMember(Order = 5)]
        public string NPICode { get; set; }

        [DataMember(Order = 6)]
        public Int32? Status { get; set; }


        /// <summary>
        /// The serializer skips this constructor, so a deserialized filter takes every value from
        /// the payload.
        /// </summary>
        public AccountSearchFilter()
        {
            // Only NPICode starts as an empty string. The other criteria, including Status, start
            // as null.
            this.name = null;
            this.id = null;
            this.institutionCode = null;
            this.licenseType =  null;
            this.NPICode = "";
        }

        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}
