/*
 * Reduced form of an update package that carries only its UID, description and enabled flag, with
 * ExtensionData keeping members it does not declare.
 */
namespace Normenex.NAS.Objects.Dtso
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class UpdateablePackageUI : System.Runtime.Serialization.IExtensibleDataObject
    {
        /// <summary>
        /// Without Order values these members are written alphabetically by name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Enabled { get; set; }

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
}
