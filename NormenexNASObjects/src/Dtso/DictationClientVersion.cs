/*
 * Records a client version and build reported for a user and device, with account, login, name,
 * notice time and product. No Order is set, so members serialize in alphabetical order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class DictationClientVersionCollection : List<DictationClientVersion>
    {
    }

    [DataContract]
    public class DictationClientVersion : IExtensibleDataObject
    {

        #region IExtensibleDataObject Members
        public ExtensionDataObject ExtensionData { get; set; }
        #endregion

        [DataMember]
        public string AccountName { get; set; }
        [DataMember]
        public string NMSLogin { get; set; }
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so an unset value is sent as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime DateNotified { get; set; }
        [DataMember]
        public string ClientDeviceName { get; set; }
        [DataMember]
        public string ClientVersion { get; set; }
        [DataMember]
        public string ClientBuild { get; set; }
        [DataMember]
        public string ProductName { get; set; }
    }

}
