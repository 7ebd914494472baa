/*
 * Serializable album record with Artist, Href, Name and a Popularity score, which is a double with
 * no range enforced here.
 */
using System.Runtime.Serialization;

namespace GenieSDK.DataStructures
{
    [DataContract]
    public class SongAlbumMetadata
    {
        [DataMember]
        public string Artist { get; set; }

        [DataMember]
        public string Href { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public double Popularity { get; set; }
    }
}
