/*
 * Serializable artist record with Href, Name and a double Popularity: the album model's fields
 * without Artist.
 */
using System.Runtime.Serialization;

namespace GenieSDK.DataStructures
{
    [DataContract]
    public class SongArtistMetadata
    {
        [DataMember]
        public string Href { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public double Popularity { get; set; }
    }
}
