/*
 * Data contract for a named domain with its ADConnectionStrings text and an account key. No member
 * sets Order, so they are written alphabetically, and ExtensionData keeps unknown elements.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class Domain : IExtensibleDataObject
    {
        [DataMember]
        public int UID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string ADConnectionStrings { get; set; }
        [DataMember]
        public int fkAccount { get; set; }

		public ExtensionDataObject ExtensionData { get; set; }
    }
}
