/*
 * Holds optional criteria for a system credential search and can build them from strings, such as
 * raw request parameters. Each nullable member stands for a criterion that is absent. The string
 * constructor turns text into ints where it can and into null where it cannot. ToString lists
 * every member for logging, printing null for absent ones.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    /// <summary>
    /// This object defines objects that can be used to search system
    /// credential records for a particular user.
    /// 
    /// It's OK to leave any or all fields empty.  Leaving a field empty implies that the
    /// field will :
    /// A. Not be included in the query to the stored procedure
    /// B. The associated object condition will not become an object constraint
    /// </summary>
    [DataContract]
    public class SystemCredentialSearchFilter : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int? UserUID { get; set; }

        [DataMember(Order = 2)]
        public int? GroupUID { get; set; }

        [DataMember(Order = 3)]
        public int? RoleType { get; set; }

        [DataMember(Order = 4)]
        public string SystemSiteId { get; set; }

        [DataMember(Order = 5)]
        public int? SiteUID { get; set; }

        [DataMember(Order = 6)]
        public string Lastname { get; set; }

        /// <summary>
        /// Leaves every criterion null, which matches what the serializer produces, since it does
        /// not run constructors.
        /// </summary>
        public SystemCredentialSearchFilter() { }

        /// <summary>
        /// Lastname is not set here and stays null; systemSiteId is copied as given, including null
        /// or empty.
        /// </summary>
        public SystemCredentialSearchFilter(string userUID,
                                            string groupUID,
                                            string roleType,
                                            string systemSiteId,
                                            string siteUID)
        {
            if (userUID == null)
            {
                UserUID = null;
            }
            else
            {
                try
                {
                    // Convert.ToInt32 parses with the current culture. "42" gives 42, while "abc"
                    // or "" throws FormatException and "3000000000" throws OverflowException; both
                    // land in the catch below.
                    UserUID = Convert.ToInt32(userUID);
                }
                catch (Exception)
                {
                    // Text that is not a valid Int32 is treated the same as a missing criterion
                    // instead of failing the constructor.
                    UserUID = null;
                }
            }
            if (groupUID == null)
            {
                GroupUID = null;
            }
            else
            {
                try
                {
                    GroupUID = Convert.ToInt32(groupUID);
                }
                catch (Exception)
                {
                    GroupUID = null;
                }
            }
            if (roleType == null)
            {
                RoleType = null;
            }
            else
            {
                try
                {
                    RoleType = Convert.ToInt32(roleType);
                }
                catch (Exception)
                {
                    RoleType = null;
                }
            }
            if (siteUID == null)
            {
                SiteUID = null;
            }
            else
            {
                try
                {
                    SiteUID = Convert.ToInt32(siteUID);
                }
                catch (Exception)
                {
                    SiteUID = null;
                }
            }
            SystemSiteId = systemSiteId;
        }

        /// <summary>
        /// A filter built from ("7", null, "x", "S1", "3") prints UserUID:[7] GroupUID:[null]
        /// RoleType:[null] SystemSiteId:[S1] SiteUID:[3] Lastname:[null] with a trailing space. Any
        /// exception returns an empty string instead.
        /// </summary>
        public override string ToString()
        {
            string strText = "";
            StringBuilder stBld = new StringBuilder();
            try
            {
                stBld.Append(String.Format("UserUID:[{0}] ", UserUID == null ? "null" : UserUID.ToString()));
                stBld.Append(String.Format("GroupUID:[{0}] ", GroupUID == null ? "null" : GroupUID.ToString()));
                stBld.Append(String.Format("RoleType:[{0}] ", RoleType == null ? "null" : RoleType.ToString()));
                stBld.Append(String.Format("SystemSiteId:[{0}] ", SystemSiteId == null ? "null" : SystemSiteId.ToString()));
                stBld.Append(String.Format("SiteUID:[{0}] ", SiteUID == null ? "null" : SiteUID.ToString()));
                stBld.Append(String.Format("Lastname:[{0}] ", Lastname == null ? "null" : Lastname.ToString()));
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
