/*
 * Filters PO system lookups by account key and status, and renders both as text.
 */
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Normenex.NAS.Utilities;
using Normenex.NAS.WCF.Service.Interfaces;
using Normenex.NAS.Constants;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class POSystemSearchFilter : IExtensibleDataObject
    {
        #region IExtensibleDataObject Members

        public ExtensionDataObject ExtensionData { get; set; }

        #endregion

        /// <summary>
        /// The defaults are AccountUID 0 and POSystemStatusEnum.Unknown. Deserialization skips this
        /// constructor, so these defaults apply only to filters built in code.
        /// </summary>
        public POSystemSearchFilter()
        {
            this.AccountUID = 0;
            this.Status = POSystemStatusEnum.Unknown;
        }

        [DataMember(Order = 1)]
        public int AccountUID { get; set; }
        [DataMember(Order = 2)]
        public POSystemStatusEnum Status { get; set; }

        /// <summary>
        /// Produces text such as AccountUID:[5] Status:[Unknown] with a trailing space. Any
        /// exception during formatting gives an empty string instead.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append(string.Format("AccountUID:[{0}] ", this.AccountUID.ToString()));
                sb.Append(string.Format("Status:[{0}] ", this.Status.ToString()));
            }
            catch
            {
                return "";
            }

            return sb.ToString();
        }
    }
}
