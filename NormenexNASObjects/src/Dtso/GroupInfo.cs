/*
 * Bundles a group with its rights, its account and its selection rules into one contract,
 * serialized in Order 1 to 4.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class GroupInfo : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public Group Group { get; set; }

        [DataMember(Order = 2)]
        public RightsCollection Rights { get; set; }

        [DataMember(Order = 3)]
        public Account Account { get; set; }

        [DataMember(Order = 4)]
        public SelectionRuleCollection Rules { get; set; }

        /// <summary>
        /// Keeps unknown elements from newer contract versions so a round trip does not lose them.
        /// </summary>
        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}
