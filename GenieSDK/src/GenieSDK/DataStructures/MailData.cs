/*
 * Holds the mail models: a message with sender and recipients typed as MailData, a body and
 * attachment lists, the criteria for a mail search, a read-status filter, and a user profile with
 * its own gender enum. All classes carry DataContract, so only their DataMember properties are
 * serialized. The one piece of logic is the constructor that fills the search criteria.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GenieSDK.DataStructures
{
    [DataContract]
    public class MailMessage
    {
        [DataMember]
        public string MessageId { get; set; }
        [DataMember]
        public string ContentType { get; set; }
        [DataMember]
        public string Body { get; set; }
        [DataMember]
        public bool IsHtmlBody { get; set; }
        [DataMember]
        public bool IsUnread { get; set; }
        [DataMember]
        public MailData From { get; set; }
        [DataMember]
        public MailData[] Recipients { get; set; }
        [DataMember]
        public string Subject { get; set; }
        [DataMember]
        public DateTime ReceivedTime { get; set; }
        /// <summary>
        /// DataMember takes the property name as spelled for the serialized name, so renaming this
        /// property changes the data contract.
        /// </summary>
        [DataMember]
        public List<Attachment> Attachemnts { get; set; }
        [DataMember]
        public List<Attachment> AlternateViews { get; set; }
    }

    [DataContract]
    public class Attachment
    {
        [DataMember]
        public string ContentType { get; set; }
        /// <summary>
        /// Attachment content is held as raw bytes, unlike the string Body of MailMessage.
        /// </summary>
        [DataMember]
        public byte[] Body { get; set; }
        [DataMember]
        public string FileName { get; set; }
    }

    [DataContract]
    public class MailSearchCriteria
    {
        /// <summary>
        /// Leaves every member at its default: null strings, DateTime.MinValue dates, Maxcount 0
        /// and MsgReadStatus DEFAULT_ALL.
        /// </summary>
        public MailSearchCriteria() {}
        /// <summary>
        /// Copies each argument to its property; no argument is checked, so a negative maxcount or
        /// an end date before the start date is kept as given.
        /// </summary>
        public MailSearchCriteria(string sender, string subject, DateTime startdate, DateTime enddate, int maxcount, string body, MessageReadStatus msgreadstatus){
            Sender = sender;
            Subject = subject;
            StartDate = startdate;
            EndDate = enddate;
            Maxcount = maxcount;
            Body = body;
            MsgReadStatus = msgreadstatus;
        }

        [DataMember]
        public string Sender { get; set; }
        [DataMember]
        public string Subject { get; set; }
        [DataMember]
        public DateTime StartDate { get; set; }
        [DataMember]
        public DateTime EndDate { get; set; }
        [DataMember]
        public int Maxcount { get; set; }
        [DataMember]
        public string Body { get; set; }
        [DataMember]
        public MessageReadStatus MsgReadStatus { get; set; }
    }

    /// <summary>
    /// Filter to query which status info to retrieve
    /// </summary>
    public enum MessageReadStatus
    {
        /// <summary>
        /// Zero is DEFAULT_ALL, so an unset MsgReadStatus equals DEFAULT_ALL.
        /// </summary>
        DEFAULT_ALL = 0,
        UNREAD_ONLY = 1,
        READ_ONLY = 2
    }

    [DataContract]
    public class UserProfile
    {
        [DataMember]
        public string MailAddress { get; set; }
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public UserGender Gender { get; set; }
        /// <summary>
        /// Birthday is nullable so a profile can have no date at all.
        /// </summary>
        [DataMember]
        public DateTime? Birthday { get; set; }
        [DataMember]
        public string PictureLink { get; set; }
    }

    /// <summary>
    /// Has the same three members in the same order as EGender, but it is a separate type, so
    /// converting between them needs an explicit cast.
    /// </summary>
    public enum UserGender
    {
        Unknown,
        Male,
        Female
    }
}
