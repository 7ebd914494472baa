/*
 * Holds the full settings of one back-end system: its identity, type codes, server addresses, file
 * drop locations, shared login and password, and feature switches. No member carries an Order, so
 * the serializer writes them alphabetically by name rather than in declaration order.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class SystemConfiguration : IExtensibleDataObject
    {
        [DataMember]
        public int UID { get; set; }

        [DataMember]
        public Guid SystemGuid { get; set; }

        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// This class gives no meaning to the values of Type or of the other Int16 system type
        /// codes. They are carried as plain 16-bit numbers.
        /// </summary>
        [DataMember]
        public Int16 Type { get; set; }

        [DataMember]
        public Int16 eScriptionSystemType { get; set; }

        [DataMember]
        public string ProxyServerAddress { get; set; }

        /// <summary>
        /// FileDropLocations, FileDropLocationsDMMR and FileDropLocationsTR are each held as a
        /// single string, and this class does no parsing of them.
        /// </summary>
        [DataMember]
        public string FileDropLocations { get; set; }

        /// <summary>
        /// NextDictationId is a plain int that this class only stores and never advances.
        /// </summary>
        [DataMember]
        public int NextDictationId { get; set; }

        [DataMember]
        public int fkAccount { get; set; }

        [DataMember]
        public string GlobalLogin { get; set; }

        [DataMember]
        public string GlobalPassword { get; set; }

        [DataMember]
        public string EXVServerAddress { get; set; }

        [DataMember]
        public string EXTServerAddress { get; set; }

        [DataMember]
        public string ThirdPartyServerAddress { get; set; }

        [DataMember]
        public string ThirdPartyAssembly { get; set; }

        [DataMember]
        public bool PatientListFeature { get; set; }

        [DataMember]
        public string DESSTimeZoneName { get; set; }

        [DataMember]
        public bool VerifyCompletedUploads { get; set; }

        [DataMember]
        public bool VerifyAccessFileDropLocation { get; set; }

        [DataMember]
        public Int16 BeyondTXTSystemType { get; set; }

        [DataMember]
        public Int16 GemstarSystemType { get; set; }

        [DataMember]
        public string FileDropLocationsDMMR { get; set; }

        [DataMember]
        public string FileDropLocationsTR { get; set; }

        [DataMember]
        public string SMSBPreferredServerAddress { get; set; }

        [DataMember]
        public string SMSBAlternateServerAddress { get; set; }

        [DataMember]
        public bool RefuseFileCompletionRequests { get; set; }

        [DataMember]
        public bool RestrictPatientSearchesByHeader { get; set; }

        /// <summary>
        /// Preserves elements from newer contract versions that this class does not declare.
        /// </summary>
        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}
