/*
 * Defines two serializable models: a calendar event with start and end offsets, an all-day flag
 * and text fields, and a set of search criteria for events. Both carry DataContract, so only
 * members marked DataMember are serialized. Neither class holds logic, so nothing here checks that
 * End follows Start.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GenieSDK.DataStructures
{
    /// <summary>
    /// Model to describe a calendar event.
    /// </summary>
    [DataContract]
    public class CalendarEvent
    {
        /// <summary>
        /// Id is a plain string with no format or uniqueness check in this class.
        /// </summary>
        [DataMember]
        public string Id { get; set; }

	    [DataMember]
        public DateTimeOffset Start { get; set; }

        [DataMember]
        public DateTimeOffset End { get; set; }

        [DataMember]
        public bool IsAllDay { get; set; }

        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public string Body { get; set; }

        [DataMember]
        public string Location { get; set; }

        /// <summary>
        /// Invitees is a List here but an array in SearchCriteria, and both stay null until
        /// assigned.
        /// </summary>
        [DataMember]
        public List<string> Invitees { get; set; }
    }

    /// <summary>
    /// Model to search for a calendar event.
    /// </summary>
    [DataContract]
    public class SearchCriteria
    {
	    /// <summary>
	    /// Every criterion is either nullable or a reference type, so each one can be left unset as
	    /// null.
	    /// </summary>
	    [DataMember]
        public DateTimeOffset? DateMin { get; set; }

        [DataMember]
        public DateTimeOffset? DateMax { get; set; }

        [DataMember]
        public DateTimeOffset? TimeMin { get; set; }

        [DataMember]
        public DateTimeOffset? TimeMax { get; set; }

        /// <summary>
        /// Duration is a TimeSpan, while the other range members are DateTimeOffset values.
        /// </summary>
        [DataMember]
        public TimeSpan? Duration { get; set; }

        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public string Body { get; set; }

        [DataMember]
        public string Location { get; set; }

        [DataMember]
        public string[] Invitees { get; set; }
    }
}
