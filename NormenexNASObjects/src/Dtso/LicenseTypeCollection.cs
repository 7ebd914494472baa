/*
 * Lists license types, each with its name, product key, a one-byte mode and a Guid. Mode is a
 * byte, so it carries values from 0 to 255, and an unset Guid travels as Guid.Empty.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class LicenseTypeCollection : List< LicenseType >
    {
    }
    
    #region Other objects require for this one
    [DataContract]
    public class LicenseType : IExtensibleDataObject
    {
        [DataMember]
        public int UID { get; set; }

        [DataMember]
        public string LicenseName { get; set; }

        [DataMember]
        public int fkProduct { get; set; }

        [DataMember]
        public byte Mode { get; set; }

        [DataMember]
        public Guid Guid { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
    #endregion
}
