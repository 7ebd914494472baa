/*
 * Models a microblog search result: an array of statuses, each with text, reply ids and the
 * posting user. Statuses and users inherit a numeric id and a string id from one base class, and
 * the lower-case property names become the serialized names.
 */
using System.Runtime.Serialization;

namespace GenieSDK.DataStructures
{    
    [DataContract]
    public class TwitterObject
    {
        /// <summary>
        /// id is a long and id_str a string; nothing here ties the two together.
        /// </summary>
        [DataMember]
        public long id { get; set; }
        [DataMember]
        public string id_str { get; set; }
    }

    [DataContract]
    public class TwitterUser : TwitterObject
    {
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public string screen_name { get; set; }
        [DataMember]
        public string profile_image_url { get; set; }
    }

    [DataContract]
    public class TwitterStatus : TwitterObject
    {
        [DataMember]
        public string text { get; set; }
        [DataMember]
        public string in_reply_to_status_id { get; set; }
        [DataMember]
        public string in_reply_to_user_id { get; set; }
        [DataMember]
        public TwitterUser user { get; set; }
    }

    [DataContract]
    public class TwitterSearchResult
    {
        [DataMember]
        public TwitterStatus[] statuses { get; set; }
    }
}
