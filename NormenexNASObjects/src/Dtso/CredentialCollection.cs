/*
 * Lists credentials, each tying a login to account, system and user keys, with an optional domain
 * key, system and domain names, and a speaker code.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class CredentialCollection : List< Credential >
    {
    }
    
    #region Other objects require for this one
    [DataContract]
    public class Credential : IExtensibleDataObject
    {
        [DataMember]
        public int UID { get; set; }

        [DataMember]
        public string Login { get; set; }

        [DataMember]
        public int fkAccount { get; set; }

        [DataMember]
        public int fkSystem { get; set; }

        [DataMember]
        public int fkUser { get; set; }

        [DataMember]
        public string eSSpeakerCode { get; set; }

        /// <summary>
        /// Nullable, so a credential without a domain travels as null, whereas the int keys above
        /// send 0 when unset.
        /// </summary>
        [DataMember]
        public Int32? fkDomain { get; set; }

        [DataMember]
        public string systemName { get; set; }

        [DataMember]
        public string domainName { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
    #endregion
}
