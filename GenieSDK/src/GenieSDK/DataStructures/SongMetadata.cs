using System.Runtime.Serialization;

namespace GenieSDK.DataStructures
{
    /// <summary>
    /// Metadata for one song from an online provider or a local library.
    /// </summary>
    [DataContract]
    public class SongMetadata
    {
        /// <summary>
        /// May be specified in multiple formats depending on provider. For instance Spotify uses a semi-colon delimited list: "artist A;artist B"
        /// </summary>
        [DataMember]
        public string Artist { get; set; }

        [DataMember]
        public string Album { get; set; }

        /// <summary>
        /// The duration in seconds
        /// </summary>
        [DataMember]
        public int Duration { get; set; }

        [DataMember]
        public string Href { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public double Popularity { get; set; }

        /// <summary>
        /// In YYYY-MM-DD format
        /// </summary>
        [DataMember]
        public string Year { get; set; }

        /// <summary>
        /// Genre is free text.
        /// </summary>
        [DataMember]
        public string Genre { get; set; }

        [DataMember]
        public int Bitrate { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public string Composer { get; set; }

        /// <summary>
        /// Location of the song.
        /// </summary>
        [DataMember]
        public string Location { get; set; }

        /// <summary>
        /// Size is an int, unlike the long used for video size.
        /// </summary>
        [DataMember]
        public int Size { get; set; }

        /// <summary>
        /// Tells online from local songs; defaults to Online.
        /// </summary>
        [DataMember]
        public MediaSource Source { get; set; }

        [DataMember]
        public string Origin { get; set; }
    }
}
