/*
 * Tracks one dictation upload: the user, system, product and account, its transfer GUID,
 * confirmation number, timestamps, client details, status and raw request bytes. It also carries
 * display names and back-end flags alongside the foreign keys. Members have no Order, so
 * serialization writes them alphabetically by name.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class DictationUpload : IExtensibleDataObject
    {
        [DataMember]
        public int UID { get; set; }

        [DataMember]
        public int fkUser { get; set; }

        [DataMember]
        public int fkSystem { get; set; }

        [DataMember]
        public int fkProduct { get; set; }

        [DataMember]
		public int fkAccount { get; set; }

        [DataMember]
        public Guid TransferGuid { get; set; }

        [DataMember]
        public string ConfirmationNumber { get; set; }

        /// <summary>
        /// DateLastPosted and DateNotified are non-nullable and hold DateTime.MinValue when unset.
        /// DateCompleted, by contrast, stays null until it is set.
        /// </summary>
        [DataMember]
        public DateTime DateLastPosted { get; set; }

        [DataMember]
        public DateTime DateNotified { get; set; }

        [DataMember]
        public DateTime? DateCompleted { get; set; }

        [DataMember]
        public string ClientDeviceName { get; set; }

        [DataMember]
        public string ClientVersion { get; set; }

        [DataMember]
        public string ClientBuild { get; set; }

        [DataMember]
        public int Status { get; set; }

        /// <summary>
        /// RequestData is an opaque byte array with RequestDataVersion sent alongside it. This
        /// class reads neither one.
        /// </summary>
        [DataMember]
        public byte[] RequestData { get; set; }

		[DataMember]
		public int RequestDataVersion { get; set; }

        [DataMember]
        public string userLogin { get; set; }

		[DataMember]
		public string userName { get; set; }

        [DataMember]
        public string systemName { get; set; }

        [DataMember]
        public Guid systemGuid { get; set; }

        [DataMember]
        public string productName { get; set; }

        [DataMember]
        public bool faultNotified { get; set; }

        [DataMember]
        public string fileDropLocation { get; set; }

        [DataMember]
        public bool backendRemovedJob { get; set; }

        [DataMember]
        public bool ExistsOnBackend { get; set; }

        /// <summary>
        /// Nullable, so an upload can exist with no credential system.
        /// </summary>
        [DataMember]
        public int? fkCredentialSystem { get; set; }

        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}
