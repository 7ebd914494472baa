/*
 * Carries one partner record: id, code guid, name and an integer mode; with no Order set, members
 * serialize alphabetically.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract()]
    public class OEM : IExtensibleDataObject
    {
        [DataMember]
        public int UID { get; set; }

        [DataMember]
        public Guid Code { set; get; }

        [DataMember]
        public string Name { set; get; }

        [DataMember]
        public int Mode { set; get; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
