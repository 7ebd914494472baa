/*
 * Describes one profile task passed between server and clients: the profile and user it concerns,
 * where the profile is reached by UNC path and by WebDAV folder, the HTTP account used for access,
 * its type and frequency as free text, its scope by node group, account or site, an optional
 * upgrade target with its own paths, and a POLogQuery.
 */
using System;

namespace Normenex.NAS.Objects.Dtso
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class POTask : System.Runtime.Serialization.IExtensibleDataObject
    {
        public POTask()
        {
        }

        #region Data Members

        /// <summary>
        /// No member sets an Order, so the serializer writes them alphabetically by name rather
        /// than in declaration order.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public Int32 TaskId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string ProfileName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string WebDAVFolderPath { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UserName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UserId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string TaskType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UNCProfilePath { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Frequency { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string HttpAccountUserName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string HttpAccountPassword { get; set; }

        /// <summary>
        /// The scope keys are nullable and start null, since the empty constructor sets nothing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public Guid? NodeGroupId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public int? fkAccount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public Guid? SiteGuid { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public int ProfileVersion { get; set; }

        /// <summary>
        /// Nullable, unlike ProfileVersion, so a task can carry no upgrade version while its
        /// current version defaults to 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public int? UpgradeVersion { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UpgradeUNCProfilePath { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string UpgradeWebDAVFolderPath { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public POLogQuery POLogQueryInfo { get; set; }

        #endregion Data Members

        #region IExtensibleDataObject Members
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        #endregion IExtensibleDataObject Members
    }
}
