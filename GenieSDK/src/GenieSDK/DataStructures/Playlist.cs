/*
 * Serializable playlist reference holding only a string Id and a Name.
 */
using System.Runtime.Serialization;

namespace GenieSDK.DataStructures
{
    [DataContract]
    public class Playlist
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
