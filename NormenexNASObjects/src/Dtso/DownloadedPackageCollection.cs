/*
 * Describes downloaded packages with their version, file name, storage location and approval
 * state, including who approved and whether the current user may approve. No member sets an Order,
 * so elements go out sorted by name, and renaming a property changes both its element name and its
 * place in the sequence.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class DownloadedPackageCollection : List< DownloadedPackage >
    {
    }

    #region Other objects require for this one
    [DataContract]
    public class DownloadedPackage : IExtensibleDataObject
    {
        [DataMember]
        public int UID { get; set; }

        [DataMember]
        public bool RequiresApproval { get; set; }

        [DataMember]
        public bool Approved { get; set; }

        [DataMember]
        public bool UserHasRightToApprove { get; set; }

        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// Nullable, so a missing approval time travels as null rather than as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? ApprovedWhen { get; set; }

        [DataMember]
        public string PackageFilename { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string ApproverLastName { get; set; }

        [DataMember]
        public string ApproverFirstName { get; set; }

        [DataMember]
        public string ApproverLogin { get; set; }

        [DataMember]
        public string StorageUNC { get; set; }

        /// <summary>
        /// Optional - for on-demand content
        /// </summary>
        [DataMember]
        public Int32? fkAccount { get; set; }

        /// <summary>
        /// An unset Guid travels as Guid.Empty and an unset fkUpdateablePackage travels as 0, since
        /// neither is nullable.
        /// </summary>
        [DataMember]
        public Guid UpdateablePackageGuid { get; set; }

        [DataMember]
        public Int32 fkUpdateablePackage { get; set; }

        [DataMember]
        public string FNDescription { get; set; }

        [DataMember]
        public string FNTitle { get; set; }

        [DataMember]
        public string FNVersion { get; set; }

        [DataMember]
        public string FNSize { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
    #endregion
}
