/*
 * An account as listed in AccountUICollection. No code here reads its members, so it carries
 * none of its own; ExtensionData keeps whatever members a sender includes, so they round-trip.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract()]
    public class AccountUI : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
