/*
 * Bundles three credential collections into one contract. As public fields with no initializer,
 * any collection that is not assigned stays null.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class CredentialSet : IExtensibleDataObject
    {
        [DataMember]
        public CredentialNTLMCollection credsNTLM;

        [DataMember]
        public CredentialSystemCollection credsSystem;

        [DataMember]
        public CredentialTokenCollection credsToken;
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
