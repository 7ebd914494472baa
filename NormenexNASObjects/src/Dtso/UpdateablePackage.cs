/*
 * Describes one update package passed between server and clients: its identity and product key,
 * the version last downloaded, the folders it is stored in and moved to, its update server URL,
 * and flags for approval and enabled state.
 */
using System;

namespace Normenex.NAS.Objects.Dtso
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class UpdateablePackage : System.Runtime.Serialization.IExtensibleDataObject
    {

        /// <summary>
        /// No member sets an Order, so the serializer writes them alphabetically by name, not in
        /// the order declared here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int fkProduct { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PackageGUID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }

        /// <summary>
        /// Kept as text, not as a parsed version type.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LatestDownloadedVersion { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RequiresApproval { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FolderStorage { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FolderMoveOnApproval { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UpdateServerURL { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Enabled { get; set; }



        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }


    }
}
