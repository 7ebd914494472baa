/*
 * Lists one client log file with its session name, creation date and computer name.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class DNSClientLogInfo : IExtensibleDataObject
    {
        /// <summary>
        /// No Order is set, so members are written alphabetically by name.
        /// </summary>
        [DataMember]
        public string logFileName { get; set; }

        [DataMember]
        public string sessionName { get; set; }

        [DataMember]
        public DateTime creationDate { get; set; }

        [DataMember]
        public string computerName { get; set; }

        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}
