/*
 * One serializable record for a video item, combining general fields (name, URL, size, image) with
 * movie and TV fields (cast, directors, genres, ratings, show, season, episode) and fields such as
 * Artist and Album. Lists stay null until assigned and numbers default to zero, so a zero Year or
 * Season cannot be told apart from one that was never set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GenieSDK.DataStructures
{
    [DataContract]
    public class VideoMetadata
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Comment { get; set; }

        /// <summary>
        /// Duration of the video in ISO 8601 datetime format (if it has a duration and "empty" timespan for zero)
        /// </summary>
        [DataMember]
        public string Duration { get; set; }

        [DataMember]
        public string Url { get; set; }

        /// <summary>
        /// Size of the video in bytes
        /// </summary>
        [DataMember]
        public long Size { get; set; }

        [DataMember]
        public string ImageUrl { get; set; }

        //This part is specific to video (movies tv show etc.)
        [DataMember]
        public int Year { get; set; }

        /// <summary>
        /// RatingAverage is a double with no range enforced here.
        /// </summary>
        [DataMember]
        public double RatingAverage { get; set; }

        /// <summary>
        /// Cast, Directors, Genres, Awards and MpaaRatings are lists, unlike the single-string
        /// Genre in VideoSearchCriteria.
        /// </summary>
        [DataMember]
        public List<string> Cast { get; set; }

        [DataMember]
        public List<string> Directors { get; set; }

        [DataMember]
        public List<string> Genres { get; set; }

        [DataMember]
        public string Synopsis { get; set; }

        [DataMember]
        public bool InstantPreview { get; set; }

        [DataMember]
        public List<string> Awards { get; set; }

        [DataMember]
        public List<string> MpaaRatings { get; set; }

        /// <summary>
        /// Source defaults to Online, the first MediaSource member, when not set.
        /// </summary>
        [DataMember]
        public MediaSource Source { get; set; }

        [DataMember]
        public string Artist { get; set; }

         [DataMember]
        public string Album { get; set; }

        [DataMember]
        public string Composer { get; set; }

        [DataMember]
        public string Origin { get; set; }

        [DataMember]
        public string Author { get; set; }

        [DataMember]
        public string ShowName { get; set; }

        [DataMember]
        public string Episode { get; set; }

        /// <summary>
        /// EpisodeId is an int while Episode is a string; the class does not relate them.
        /// </summary>
        [DataMember]
        public int EpisodeId { get; set; }

        [DataMember]
        public int Season { get; set; }

        /// <summary>
        /// MediaType is a free string, not the VideoType enum used by VideoSearchCriteria.
        /// </summary>
        [DataMember]
        public string MediaType { get; set; }
    }

}
