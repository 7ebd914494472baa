/*
 * Pairs a speech command's UI object with a deleted flag and its body text, and defines a list of
 * these as a collection data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class SpeechCommandCollection : List<SpeechCommand>
    {
        public SpeechCommandCollection()
        { 

        }
    }

    [DataContract]
    public class SpeechCommand : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public SpeechCommandUI UIObject { get; set; }

        [DataMember(Order = 2)]
        public bool Deleted { get; set; }

        [DataMember(Order = 3)]
        public string Body { get; set; }

        /// <summary>
        /// Keeps unknown elements from newer contract versions across a round trip.
        /// </summary>
        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}
