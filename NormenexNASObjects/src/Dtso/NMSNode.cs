/*
 * Describes a server node by host name, last start and check-in times and a one-byte status, plus
 * a list type for returning several nodes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class NMSNodeCollection : List<NMSNode>
    {
        public NMSNodeCollection()
        { }
    }

    [DataContract]
    public class NMSNode : IExtensibleDataObject
    {
        /// <summary>
        /// These data members have no Order, so they serialize in alphabetical name order.
        /// </summary>
        [DataMember]
        public int UID;
        [DataMember]
        public string NodeHostName;
        [DataMember]
        public DateTime DateLastStarted;
        [DataMember]
        public DateTime DateLastCheckin;
        [DataMember]
        public Byte Status;

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
