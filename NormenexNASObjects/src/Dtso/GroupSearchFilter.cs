/*
 * Holds the criteria for a group search and renders them as one line of text for logs. Numeric ids
 * start at zero and string criteria start at null. ToString writes each member as Name:[value] in
 * a fixed order.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class GroupSearchFilter : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int AccountUID { get; set; }

        [DataMember(Order = 2)]
        public int SiteUID { get; set; }

        [DataMember(Order = 3)]
        public int UserUID { get; set; }

        [DataMember(Order = 4)]
        public string AccountName { get; set; }

        [DataMember(Order = 5)]
        public string SiteName { get; set; }

        [DataMember(Order = 6)]
        public int SiteId { get; set; }

        [DataMember(Order = 7)]
        public string GroupName { get; set; }

        [DataMember(Order = 8)]
        public int Role { get; set; }

        [DataMember(Order = 9)]
        public string SystemSiteId { get; set; }

        /// <summary>
        /// DataContractSerializer builds instances without running constructors, so these zeros
        /// apply only to filters made in code. They equal the int default, so both paths end up
        /// with the same values.
        /// </summary>
        public GroupSearchFilter()
        {
            AccountUID = 0;
            SiteUID = 0;
            UserUID = 0;
            Role = 0;
        }

        /// <summary>
        /// With no members set, the result is AccountUID:[0] SiteUID:[0] UserUID:[0]
        /// SiteName:[null] SiteId:[0] GroupName:[null] Role:[0] SystemSiteId:[null] followed by a
        /// trailing space. AccountName is not written, and any exception yields an empty string.
        /// </summary>
        public override string ToString()
        {
            string strText = "";
            StringBuilder stBld = new StringBuilder();
            try
            {
                stBld.Append(String.Format("AccountUID:[{0}] ", AccountUID.ToString()));
                stBld.Append(String.Format("SiteUID:[{0}] ", SiteUID.ToString()));
                stBld.Append(String.Format("UserUID:[{0}] ", UserUID.ToString()));
                stBld.Append(String.Format("SiteName:[{0}] ", SiteName == null ? "null" : SiteName.ToString()));
                stBld.Append(String.Format("SiteId:[{0}] ", SiteId.ToString()));
                stBld.Append(String.Format("GroupName:[{0}] ", GroupName == null ? "null" : GroupName.ToString()));
                stBld.Append(String.Format("Role:[{0}] ", Role.ToString()));
                stBld.Append(String.Format("SystemSiteId:[{0}] ", SystemSiteId == null ? "null" : SystemSiteId.ToString()));
                strText = stBld.ToString();
            }
            catch (Exception)
            {
                strText = "";
            }
            return strText;
        }
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
