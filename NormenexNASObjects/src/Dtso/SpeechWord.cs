/*
 * Carries one custom vocabulary word: its written and spoken forms, locale, product guid, batch
 * flag and state, last-touched time, and the type, id and name of the object that owns it, plus
 * the creating product's name.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract()]
    public class SpeechWord : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int UID { get; set; }

        [DataMember(Order = 2)]
        public string WrittenForm { get; set; }

        [DataMember(Order = 3)]
        public string SpokenForm { get; set; }

        [DataMember(Order = 4)]
        public string Locale { get; set; }

        [DataMember(Order = 5)]
        public DateTime Touched { get; set; }

		[DataMember(Order = 6)]
		public bool Batch { get; set; }

		[DataMember(Order = 7)]
        public Int16 State { get; set; }

        [DataMember(Order = 8)]
        public Guid ProductGuid { get; set; }

        [DataMember(Order = 9)]
        public string OwningObjectType { get; set; }

        /// <summary>
        /// OwningObjectUID is a nullable int and is written as nil when no owner id is set.
        /// </summary>
        [DataMember(Order = 10)]
        public int? OwningObjectUID { get; set; }

        [DataMember(Order = 11)]
        public string OwningObjectName { get; set; }

        [DataMember(Order = 12)]
        public string CreatingProductName { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
