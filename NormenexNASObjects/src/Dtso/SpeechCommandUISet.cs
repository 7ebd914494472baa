/*
 * Pairs a list of voice commands with the server's time, both public fields, ServerTime serialized
 * first.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract()]
    public class SpeechCommandUISet : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public DateTime ServerTime;

        [DataMember(Order = 2)]
        public SpeechCommandUICollection Commands;

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
