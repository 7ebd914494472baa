/*
 * Reports whether an operation succeeded as a bool, with accompanying text in ResultString,
 * serialized in that order.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects
{
    [DataContract()]
    public class NMSResult : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }
        [DataMember(Order=1)]
        public bool Result { get; set; }
        [DataMember(Order=2)]
        public string ResultString { get; set; }
    }
}
