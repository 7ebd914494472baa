/*
 * Carries one voice command for display and editing: id, name, description, type, a list of
 * metadata entries, owner type, id and name, locale, product guid, read-only, deleted and
 * protected flags, last-touched time, alternate spoken names, display strings, application, and
 * the name and id of the command set it belongs to.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract()]
    public class SpeechCommandUI : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int UID { get; set; }

        [DataMember(Order = 2)]
        public string Name { get; set; }

        [DataMember(Order = 3)]
        public string Description { get; set; }

        [DataMember(Order = 4)]
        public string Type { get; set; }

        /// <summary>
        /// MetaDataDictionary is a list, not a dictionary; its SpeechMetaData entries compare by
        /// Name and Value.
        /// </summary>
        [DataMember(Order = 5)]
        public SpeechMetaDataCollection MetaDataDictionary { get; set; }

        [DataMember(Order = 6)]
        public string OwningObjectType { get; set; }

        /// <summary>
        /// OwningObjectUID and fkSpeechCommandSet are nullable ints, written as nil when no owner
        /// or set id is given.
        /// </summary>
        [DataMember(Order = 7)]
        public Int32? OwningObjectUID { get; set; }

        [DataMember(Order = 8)]
        public string OwningObjectName { get; set; }

        [DataMember(Order = 9)]
        public string Locale { get; set; }

        [DataMember(Order = 10)]
        public Guid ProductGuid { get; set; }

        [DataMember(Order = 11)]
        public bool ReadOnly { get; set; }

        [DataMember(Order = 12)]
        public DateTime Touched { get; set; }

        [DataMember(Order = 13)]
        public SpokenNameCollection AlternateSpokenNames { get; set; }

        [DataMember(Order = 14)]
        public DisplayStringCollection DisplayStrings { get; set; }

        [DataMember(Order = 15)]
        public bool Deleted { get; set; }

        [DataMember(Order = 15)]
        public bool Protected { get; set; }

        [DataMember(Order = 16)]
        public string Application { get; set; }

        [DataMember(Order = 17)]
        public string SpeechCommandSetName { get; set; }

        [DataMember(Order = 18)]
        public Int32? fkSpeechCommandSet { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
