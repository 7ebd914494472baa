/*
 * Data contract that ties a login to account and user keys. No member sets Order, so
 * DataContractSerializer writes them alphabetically, and ExtensionData keeps unknown elements.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class CredentialToken : IExtensibleDataObject
    {
        [DataMember]
        public int UID { get; set; }
        [DataMember]
        public string Login { get; set; }
        [DataMember]
        public int fkAccount { get; set; }
        [DataMember]
        public int fkUser { get; set; }

		public ExtensionDataObject ExtensionData { get; set; }
    }
}
