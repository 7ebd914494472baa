/*
 * Carries the fields of a song search, all strings that stay null unless set; Year is a string
 * here, not a number.
 */
using System.Runtime.Serialization;

namespace GenieSDK.DataStructures
{
    [DataContract]
    public class SongSearchCriteria
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Artist { get; set; }

        [DataMember]
        public string Album { get; set; }

        /// <summary>
        /// InternalProviderId is an opaque string that this class does not parse.
        /// </summary>
        [DataMember]
        public string InternalProviderId { get; set; }

        [DataMember]
        public string Year { get; set; }

        [DataMember]
        public string Genre { get; set; }
    }
}
