/*
 * Holds the criteria for a speech command set search, sent as one data contract in the order set
 * by each Order value.
 */
using System;
using System.Runtime.Serialization;
using Normenex.NAS.Objects.Dtso;
using System.Xml.Serialization;


namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class SpeechCommandSetSearchBlock : IExtensibleDataObject
    {
        #region IExtensibleDataObject Members
        public ExtensionDataObject ExtensionData { get; set; }
        #endregion

        [DataMember(Order = 1)]
        public string Name{ get; set; }
        /// <summary>
        /// The scope keys are nullable, so each can be sent as absent rather than as zero.
        /// </summary>
        [DataMember(Order = 2)]
        public int? SiteUID { get; set; }
        [DataMember(Order = 3)]
        public int? GroupUID { get; set; }
        [DataMember(Order = 4)]
        public int? UserUID { get; set; }
        [DataMember(Order = 5)]
        public int? AccountUID { get; set; }
        [DataMember(Order = 6)]
        public SpeechMetaDataCollection MetaDataDictionary { get; set; }
        [DataMember(Order = 7)]
        public bool UseNMSUniquenessRules { get; set; }
        [DataMember(Order = 8)]
        public string Locale { get; set; }
        /// <summary>
        /// Guid is a struct, so when not set this is Guid.Empty rather than null.
        /// </summary>
        [DataMember(Order = 9)]
        public Guid ProductGuid { get; set; }
    }
}
