/*
 * Holds the filter criteria for SMTP message lookups: lists of account, group and user keys, an
 * optional date range and a state value.
 */
using System;
using System.Runtime.Serialization;
using Normenex.NAS.Utilities;
using Normenex.NAS.WCF.Service.Interfaces;

namespace Normenex.NAS.Objects.Dtso
{
    /// <summary>
    /// This class can be used for any SMTPMessageMethods where filters are needed.
    /// </summary>
    [DataContract]
    public class SMTPMessageSearchFilter : IExtensibleDataObject
    {
        #region IExtensibleDataObject Members

        public ExtensionDataObject ExtensionData { get; set; }

        #endregion
        /// <summary>
        /// Starts each key list as an empty array rather than null, so code that builds a filter
        /// here can enumerate the lists without a null check. Deserialization does not run this
        /// constructor, so a missing element leaves its list null.
        /// </summary>
        public SMTPMessageSearchFilter()
        {
            this.AccountUIDs = new int[] { };
            this.GroupUIDs = new int[] { };
            this.UserUIDs = new int[] { };
        }
        [DataMember(Order = 1)]
        public int[] AccountUIDs { get; set; }
        [DataMember(Order = 2)]
        public int[] GroupUIDs { get; set; }
        [DataMember(Order = 3)]
        public int[] UserUIDs { get; set; }
        [DataMember(Order = 4)]
        public DateTime? BeginDate { get; set; }
        [DataMember(Order = 5)]
        public DateTime? EndDate { get; set; }
        [DataMember(Order = 6)]
        public int State { get; set; }
    }
}
