/*
 * Carries one NPI record: a code, a person's name parts and prefix, an organization name, and a
 * mailing address split into two lines, city, state, postal code and country code.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class NPI : IExtensibleDataObject
    {
        /// <summary>
        /// No member here sets an Order, so the serializer writes them in alphabetical order of
        /// name, not in the order declared.
        /// </summary>
        [DataMember]
        public string NPICode { set; get; }
        [DataMember]
        public string FirstName { set; get; }
        [DataMember]
        public string LastName { set; get; }
        [DataMember]
        public string MiddleName { set; get; }
        [DataMember]
        public string Prefix { set; get; }
        [DataMember]
        public string OrganizationName { set; get; }
        [DataMember]
        public string FirstLineMailingAddress { set; get; }
        [DataMember]
        public string SecondLineMailingAddress { set; get; }
        [DataMember]
        public string MailingAddressCityName { set; get; }
        [DataMember]
        public string MailingAddressStateName { set; get; }
        [DataMember]
        public string MailingAddressPostalCode { set; get; }
        [DataMember]
        public string MailingAddressCountryCode { set; get; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
