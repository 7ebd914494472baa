/*
 * Ordered data contract of three integers. Through IExtensibleDataObject, ExtensionData keeps
 * incoming elements this type does not know, so they survive a read-write round trip.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class AccountInList : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int UID { get; set; }
        [DataMember(Order = 2)]
        public int fkRule { get; set; }
        [DataMember(Order = 3)]
        public int accountUID { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
