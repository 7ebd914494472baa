/*
 * Maps the XML of a provider registry lookup onto plain classes for XmlSerializer. NPIResponse is
 * the NPIList root, and each of its repeated NPI children becomes an NPIRecord. NPIError maps an
 * error root with code, message and details. NPIRecordCollection is a list of records for use in
 * code and carries no serializer attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    /// <summary>
    /// IsNullable true lets the error root be an xsi:nil element, while the NPIList root sets it
    /// false.
    /// </summary>
    [XmlRoot(ElementName = "error", Namespace = "", IsNullable = true)]
    public class NPIError
    {
        [XmlElement(ElementName = "code")]
        public string code { get; set; }
        [XmlElement(ElementName = "message")]
        public string message { get; set; }
        [XmlElement(ElementName = "details")]
        public string details { get; set; }
    }

    public class NPIRecord
    {
        /// <summary>
        /// The property is NPICode, but the element is NPI, the same child name NPIResponse uses
        /// for each record.
        /// </summary>
        [XmlElement(ElementName = "NPI")]
        public string NPICode { get; set; }
        [XmlElement(ElementName = "EntityType")]
        public string EntityType { get; set; }
        [XmlElement(ElementName = "LastName")]
        public string LastName { get; set; }
        [XmlElement(ElementName = "FirstName")]
        public string FirstName { get; set; }
        [XmlElement(ElementName = "MiddleName")]
        public string MiddleName { get; set; }
        [XmlElement(ElementName = "NamePrefix")]
        public string NamePrefix { get; set; }
        [XmlElement(ElementName = "FirstLineMailingAddress")]
        public string FirstLineMailingAddress { get; set; }
        [XmlElement(ElementName = "SecondLineMailingAddress")]
        public string SecondLineMailingAddress { get; set; }
        [XmlElement(ElementName = "MailingAddressCityName")]
        public string MailingAddressCityName { get; set; }
        [XmlElement(ElementName = "MailingAddressStateName")]
        public string MailingAddressStateName { get; set; }
        [XmlElement(ElementName = "MailingAddressPostalCode")]
        public string MailingAddressPostalCode { get; set; }
        [XmlElement(ElementName = "MailingAddressCountryCode")]
        public string MailingAddressCountryCode { get; set; }
        [XmlElement(ElementName = "OrgName")]
        public string OrgName { get; set; }
    }

    public class NPIRecordCollection : List<NPIRecord>
    {
    }

    [XmlRoot(ElementName = "NPIList", Namespace = "", IsNullable = false)]
    public class NPIResponse
    {
        /// <summary>
        /// XmlElement on the array makes each NPI element a direct child of NPIList, with no
        /// wrapping element.
        /// </summary>
        [XmlElement("NPI")]
        public NPIRecord[] NPIArray { get; set; }
    }
}
