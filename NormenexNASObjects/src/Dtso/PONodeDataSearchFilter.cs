/*
 * Filters PO node data lookups by an optional node group id and an optional account key, and
 * renders both as text.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Normenex.NAS.Utilities;
using Normenex.NAS.WCF.Service.Interfaces;
using Normenex.NAS.Constants;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class PONodeDataSearchFilter : IExtensibleDataObject
    {
        #region IExtensibleDataObject Members

        public ExtensionDataObject ExtensionData { get; set; }

        #endregion

        [DataMember(Order=1)]
        public Guid? NodeGroupId { get; set; }

        [DataMember(Order = 1)]
        public int? AccountUID { get; set; }

        /// <summary>
        /// Writes null for any unset value. For example, account 7 with no group gives
        /// NodeGroupId:[null] AccountUID:[7] with a trailing space. On any exception it returns an
        /// empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append(string.Format("NodeGroupId:[{0}] ", (this.NodeGroupId.HasValue ? this.NodeGroupId.ToString() : "null")));
                sb.Append(string.Format("AccountUID:[{0}] ", (this.AccountUID.HasValue ? this.AccountUID.ToString() : "null")));
            }
            catch
            {
                return "";
            }

            return sb.ToString();
        }
    }
}
