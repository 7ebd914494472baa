/*
 * Reports the outcome of saving one word: its id, written and spoken forms and locale, whether it
 * was saved, and a parameter name and error description.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract()]
    public class SpeechWordSaveResult : IExtensibleDataObject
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
        public bool IsSaved { get; set; }

        /// <summary>
        /// The property name is also the serialized element name, so renaming it breaks clients
        /// that read the current name.
        /// </summary>
        [DataMember(Order = 6)]
        public string ParamterName { get; set; }

        [DataMember(Order = 7)]
        public string ErrorDescription { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
