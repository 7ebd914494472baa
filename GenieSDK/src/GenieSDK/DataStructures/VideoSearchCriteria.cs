/*
 * Describes a video search: one enum for the kind of video and one for free or paid use, plus
 * string filters for title, year, genre and provider id.
 */
using System.Runtime.Serialization;

namespace GenieSDK.DataStructures
{
    [DataContract]
    public class VideoSearchCriteria
    {
        /// <summary>
        /// VideoType defaults to Clips and UseConditions to Free when not set, since those are the
        /// enums' zero members.
        /// </summary>
        [DataMember]
        public VideoType VideoType { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string Year { get; set; }

        [DataMember]
        public string Genre { get; set; }

        [DataMember]
        public string InternalProviderId { get; set; }

        [DataMember]
        public VideoUsagePolitics UseConditions { get; set; }
    }

    public enum VideoType
    {
        Clips,
        Episodes,
        Movies
    }

    public enum VideoUsagePolitics
    {
        Free,
        Paid
    }
}
