/*
 * Records a UID with a Touched time. Touched is a public field, which DataMember serializes like a
 * property.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class SpeechCommandUserResult : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int UID { get; set; }

        [DataMember(Order = 2)]
        public DateTime Touched;

        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}
