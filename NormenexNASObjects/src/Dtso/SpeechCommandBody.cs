/*
 * Holds the body text of one speech command keyed by UID, serialized in Order 1 to 2.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class SpeechCommandBody : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int UID { get; set; }

        [DataMember(Order = 2)]
        public string Body { get; set; }

        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}
