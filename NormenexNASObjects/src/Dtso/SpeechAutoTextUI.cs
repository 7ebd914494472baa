/*
 * Defines the data contracts for auto-text entries sent to clients. SpeechAutoTextUISet wraps a
 * server time stamp together with a collection of SpeechAutoTextUI entries. Each entry carries its
 * names, owner, locale, product, state flags, hash and the command set it belongs to.
 * SpokenNameCollection and DisplayStringCollection are plain string lists. Their ItemName makes
 * each element appear as name or display in the serialized form.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Normenex.NAS.Objects.Dtso;
using System.Xml.Serialization;


namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class SpeechAutoTextUICollection : List<SpeechAutoTextUI>
    {
    }

    [CollectionDataContract(ItemName = "name")]
    public class SpokenNameCollection : List<string>
    {
    }

    [CollectionDataContract(ItemName = "display")]
    public class DisplayStringCollection : List<string>
    {
    }

    [DataContract]
    public class SpeechAutoTextUISet : IExtensibleDataObject
    {
        #region IExtensibleDataObject Members
        public ExtensionDataObject ExtensionData { get; set; }
        #endregion

        /// <summary>
        /// The set uses public lowercase fields. With no Name on the DataMember, the element names
        /// are exactly serverTime and autoTexts.
        /// </summary>
        [DataMember(Order = 1)]
        public DateTime serverTime;

        [DataMember(Order = 2)]
        public SpeechAutoTextUICollection autoTexts;
    }

    [DataContract]
    public class SpeechAutoTextUI : IExtensibleDataObject
    {
        #region IExtensibleDataObject Members
        public ExtensionDataObject ExtensionData { get; set; }
        #endregion

        [DataMember(Order = 1)]
        public int UID { get; set; }
        [DataMember(Order = 2)]
        public string Name { get; set; }
        [DataMember(Order = 3)]
        public string Description { get; set; }
        [DataMember(Order = 4)]
        public SpeechMetaDataCollection MetaDataDictionary { get; set; }
        [DataMember(Order = 5)]
        public string OwningObjectType { get; set; }
        /// <summary>
        /// Nullable, so an entry can carry an owning type and name with no owner key.
        /// </summary>
        [DataMember(Order = 6)]
        public int? OwningObjectUID { get; set; }
        [DataMember(Order = 7)]
        public string OwningObjectName { get; set; }
        [DataMember(Order = 8)]
        public string Locale { get; set; }
        [DataMember(Order = 9)]
        public Guid ProductGuid { get; set; }
        [DataMember(Order = 10)]
        public bool ReadOnly { get; set; }
        [DataMember(Order = 11)]
        public DateTime Touched { get; set; }
        [DataMember(Order = 12)]
        public SpokenNameCollection AlternateSpokenNames { get; set; }
        [DataMember(Order = 13)]
        public DisplayStringCollection DisplayStrings { get; set; }
        [DataMember(Order = 14)]
        public bool Deleted { get; set; }
        /// <summary>
        /// Written as base64 by the serializer; null and empty arrays stay distinct.
        /// </summary>
        [DataMember(Order = 15)]
        public byte[] Hash { get; set; }
        [DataMember(Order = 16)]
        public bool Protected { get; set; }
        [DataMember(Order = 17)]
        public string Application { get; set; }
        [DataMember(Order = 18)]
        public string SpeechCommandSetName { get; set; }
        /// <summary>
        /// This key travels beside SpeechCommandSetName, and nothing here keeps the two in step.
        /// </summary>
        [DataMember(Order = 19)]
        public int? fkSpeechCommandSet { get; set; }
        [DataMember(Order = 20)]
        public bool InitialFormatIsText { get; set; }
    }
}
