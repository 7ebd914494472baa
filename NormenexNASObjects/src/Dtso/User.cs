/*
 * A user as the service sends it in SessionInfo, UserInfo and UserCollection. No code here reads
 * its members, so it carries none of its own; ExtensionData keeps whatever members a sender
 * includes, so they round-trip unchanged.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract()]
    public class User : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
