/*
 * Carries a reduced vocabulary word: id, written and spoken forms, locale, product guid, state and
 * last-touched time, without the owner, batch and creator members of SpeechWord, and with
 * different Order numbers.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract()]
    public class SpeechWordUser : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int UID { get; set; }

        [DataMember(Order = 2)]
        public string WrittenForm { get; set; }

        [DataMember(Order = 3)]
        public string SpokenForm { get; set; }

        [DataMember(Order = 4)]
        public string Locale { get; set; }

        [DataMember(Order = 5)]
        public Guid ProductGuid { get; set; }

        [DataMember(Order = 6)]
        public Int16 State { get; set; }

        [DataMember(Order = 7)]
        public DateTime Touched { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
