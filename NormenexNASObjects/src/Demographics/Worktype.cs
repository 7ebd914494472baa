/*
 * Describes a worktype for transfer as a data contract: its identifiers, an optional description
 * and site, a common flag and details of the patient query search.
 */
namespace Normenex.NAS.Objects.Demographics
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Worktype : System.Runtime.Serialization.IExtensibleDataObject
    {
        public Worktype()
        {
            this.IsCommon = false;
        }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string Id { get; set; }

        /// <summary>
        /// With EmitDefaultValue false, a null string is left out of the output and IsCommon is
        /// left out when false, so readers see a missing element rather than an explicit false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2, EmitDefaultValue = false)]
        public string Description { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 3, EmitDefaultValue = false)]
        public string SiteId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 4, EmitDefaultValue = false)]
        public bool IsCommon { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string InternalId { get; set; }

        /// <summary>
        /// This member shares Order 3 with SiteId, and the next member shares Order 4 with
        /// IsCommon; the serializer sorts members with equal Order by name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3, EmitDefaultValue = false)]
        public string patientQuerySearchType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 4, EmitDefaultValue = false)]
        public string patientQuerySearchLabel { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 8, EmitDefaultValue = false)]
        public string name { get; set; }

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
}
