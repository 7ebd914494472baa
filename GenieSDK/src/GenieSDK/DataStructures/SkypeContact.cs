/*
 * A DataContract model that adds a full name, homepage and mood text to the members inherited from
 * ContactData.
 */
using System.Runtime.Serialization;

namespace GenieSDK.DataStructures
{
    [DataContract]
    public class SkypeContact : ContactData
    {
        /// <summary>
        /// Display name
        /// </summary>
        [DataMember]
        public string FullName { get; set; }

        /// <summary>
        /// User's homepage
        /// </summary>
        [DataMember]
        public string Homepage { get; set; }

        /// <summary>
        /// MoodText is a free string with no length or format check here.
        /// </summary>
        [DataMember]
        public string MoodText { get; set; }
    }
}
