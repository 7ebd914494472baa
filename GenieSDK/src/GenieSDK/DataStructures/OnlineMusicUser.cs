/*
 * Serializable record of an online music user's name and country, both strings.
 */
using System.Runtime.Serialization;

namespace GenieSDK.DataStructures
{
    [DataContract]
    public class OnlineMusicUser
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Country { get; set; }
    }
}
