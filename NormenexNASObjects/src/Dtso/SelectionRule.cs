/*
 * Describes one selection rule with an opaque byte payload, tied to a group through fkGroup.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class SelectionRule : IExtensibleDataObject
    {

        [DataMember(Order = 1)]
        public int UID { get; set; }

        [DataMember(Order = 2)]
        public int RuleId { get; set; }

        [DataMember(Order = 3)]
        public byte[] Data { get; set; }

        [DataMember(Order = 4)]
        public bool Hidden { get; set; }

        /// <summary>
        /// fkGroup and ObjectType are public fields rather than properties, and DataMember
        /// serializes them the same way.
        /// </summary>
        [DataMember(Order = 5)]
        public int fkGroup;

        [DataMember(Order = 6)]
        public int ObjectType;

        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}
