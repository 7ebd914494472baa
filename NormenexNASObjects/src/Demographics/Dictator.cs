/*
 * Shapes a dictator record for DataContractSerializer. Order fixes each member's element position.
 * EmitDefaultValue = false leaves out any member that is null, so a reader must treat a missing
 * element as null.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Demographics
{
    [DataContract]
    public class Dictator
    {

        [DataMember(Order = 1, EmitDefaultValue = false)]
        public string login { get; set; }

        /// <summary>
        /// Account is written as a nested element and is left out entirely when null.
        /// </summary>
        [DataMember(Order = 2, EmitDefaultValue = false)]
        public Account account { get; set; }

        [DataMember(Order = 3, EmitDefaultValue = false)]
        public string speakerCode { get; set; }

		[DataMember(Order = 4, EmitDefaultValue = false)]
		public DictationFormatCollection dictationFormats { get; set; }

        [DataMember(Order = 5, EmitDefaultValue = false)]
        public string defaultBusinessEntityId { get; set; }

		[DataMember(Order = 6, EmitDefaultValue = false)]
		public string nmsUserUID { get; set; }

		[DataMember(Order = 7, EmitDefaultValue = false)]
		public string id { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
