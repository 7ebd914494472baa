/*
 * Ordered data contract for a cluster, identified by both an integer UID and a Guid Id, with a
 * configured flag and a product link by integer key and by Guid. ExtensionData keeps unknown
 * incoming elements through IExtensibleDataObject.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class Cluster : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int UID { get; set; }
        [DataMember(Order = 2)]
        public string Name { get; set; }
        [DataMember(Order = 3)]
        public Guid Id { get; set; }
        [DataMember(Order = 4)]
        public bool Configured { get; set; }
        [DataMember(Order = 5)]
        public int fkProduct { get; set; }
        [DataMember(Order = 6)]
        public Guid ProductGuid { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
