/*
 * Links a user to a back-end system through that system's login and speaker code.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class CredentialSystem : IExtensibleDataObject
    {

        /// <summary>
        /// No member here sets an Order, so the serializer writes them in alphabetical order of
        /// their names.
        /// </summary>
        [DataMember]
        public int UID { get; set; }

        [DataMember]
        public string Login { get; set; }

        [DataMember]
        public int fkSystem { get; set; }

        [DataMember]
        public int fkUser { get; set; }

        [DataMember]
        public string eSSpeakerCode { get; set; }

        [DataMember]
        public string SystemName { get; set; }

        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}
