/*
 * Describes a speech user profile by name, language and accent, device and topic lists, a GUID and
 * two path strings, and defines a list type for such profiles; both carry the binary Serializable
 * mark as well as data contract attributes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Normenex.NAS.Objects.Dtso
{
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SATSpeechUserProfile
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string Language { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string LanguageAccent { get; set; }

        /// <summary>
        /// Neither list is created here, so a new profile, or one received without these elements,
        /// holds null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public List<string> InputDevices { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public List<string> LanguageTopics { get; set; }
        
        
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public Guid GUID { get; set;}

        /// <summary>
        /// Public fields rather than properties; the serializer places them among the properties by
        /// their Order values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public string sProfileUNC;

        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public string sProfileRoot;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }

    [Serializable]
    [System.Runtime.Serialization.CollectionDataContractAttribute()]
    public class SATSpeechUserProfileCollection : List<SATSpeechUserProfile>
    {
    }
}
