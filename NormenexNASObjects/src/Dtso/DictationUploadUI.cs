/*
 * Flattened view of a dictation upload for display. It uses names in place of most keys and adds
 * dictation timing, length, work type, site, last block and upload time. Members use explicit
 * Order 1 to 24, so adding new members with Order above 24 leaves the existing sequence unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class DictationUploadUI : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int UID { get; set; }

        [DataMember(Order = 2)]
        public string ClientBuild { get; set; }

        [DataMember(Order = 3)]
        public string ClientDeviceName { get; set; }

        [DataMember(Order = 4)]
        public string ClientVersion { get; set; }

        [DataMember(Order = 5)]
        public string ConfirmationNumber { get; set; }

        /// <summary>
        /// DateCompleted is null until set, while DateNotified is a non-nullable DateTime.
        /// </summary>
        [DataMember(Order = 6)]
        public DateTime? DateCompleted { get; set; }

        [DataMember(Order = 7)]
        public DateTime DateNotified { get; set; }

        [DataMember(Order = 8)]
        public string ProductName { get; set; }

        [DataMember(Order = 9)]
        public string SystemName { get; set; }

        [DataMember(Order = 10)]
        public string UserLogin { get; set; }

        [DataMember(Order = 11)]
        public Int32 Status { get; set; }

        /// <summary>
        /// Dictation start and end times, Length and the last block time are nullable, so absent
        /// values are sent as null.
        /// </summary>
        [DataMember(Order = 12)]
        public DateTime? DateDictationStartTime { get; set; }

        [DataMember(Order = 13)]
        public DateTime? DateDictationEndTime { get; set; }

        [DataMember(Order = 14)]
        public Int32? Length { get; set; }

        [DataMember(Order = 15)]
        public string WorkType { get; set; }

        [DataMember(Order = 16)]
        public string SiteId { get; set; }

        [DataMember(Order = 17)]
        public DateTime? DateLastBlockUploadTime { get; set; }

        [DataMember(Order = 18)]
        public string LastBlockNMSNode { get; set; }

        [DataMember(Order = 19)]
        public string FileDropLocation { get; set; }

        [DataMember(Order = 20)]
        public bool BackendRemovedJob { get; set; }

        /// <summary>
        /// UploadTime is a nullable TimeSpan, so it holds a duration rather than a point in time.
        /// </summary>
        [DataMember(Order = 21)]
        public TimeSpan? UploadTime { get; set; }

        [DataMember(Order = 22)]
        public bool ExistsOnBackend { get; set; }

        [DataMember(Order = 23)]
        public int? fkCredentialSystem { get; set; }

        [DataMember(Order = 24)]
        public string AccountName { get; set; }


        /// <summary>
        /// Keeps unknown elements from newer contract versions across a round trip.
        /// </summary>
        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}
