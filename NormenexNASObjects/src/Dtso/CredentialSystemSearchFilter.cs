/*
 * Filters credential searches by optional user, group and role type, and formats the set values as
 * text.
 */
using System;

using System.Runtime.Serialization;
using System.Text;
namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class CredentialSystemSearchFilter : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int? UserUID { get; set; }
        [DataMember(Order = 2)]
        public int? GroupUID { get; set; }
        /// <summary>
        /// Order 8 after 2 leaves a gap; only the relative order counts.
        /// </summary>
        [DataMember(Order = 8)]
        public int? RoleType { get; set; }

        /// <summary>
        /// Returns an empty string if building the text throws.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // UserUID 5, GroupUID unset and RoleType 2 give "UserUID:[5] GroupUID:[null]
                // RoleType:[2] " with a trailing space.
                sb.Append(string.Format("UserUID:[{0}] ", (UserUID == null ? "null" : UserUID.ToString())));
                sb.Append(string.Format("GroupUID:[{0}] ", (GroupUID == null ? "null" : GroupUID.ToString())));
                sb.Append(string.Format("RoleType:[{0}] ", (RoleType == null ? "null" : RoleType.ToString())));
            }
            catch (Exception) { return ""; }
            return sb.ToString();
        }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
