/*
 * Lists EID records, each a token with a comment and an optional account key. Because fkAccount is
 * nullable, a record with no account travels as null rather than zero.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class EIDCollection : List< EID >
    {
    }

    #region Other objects require for this one
    [DataContract]
    public class EID : IExtensibleDataObject
    {
        [DataMember]
        public Int32 UID { get; set; }

        [DataMember]
        public Int32? fkAccount { get; set; }

        [DataMember]
        public string Token { get; set; }

        [DataMember]
        public string Comment { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
    #endregion
}
