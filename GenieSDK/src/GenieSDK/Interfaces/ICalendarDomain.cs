using System;
using System.Collections.Generic;
using GenieSDK.ErrorCodes;
using GenieSDK.DataStructures;

namespace GenieSDK.Interfaces
{
    /// <summary>
    /// Defines Calendar domain interface.
    /// </summary>
    public interface ICalendarDomain
    {
        /// <summary>
        /// Configures calendar domain with specific settings.
        /// </summary>
        /// <param name="settings">Contains domain settings.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes SetSettings(List<String> settings);

        /// <summary>
        /// Establishes connection to calendar application server.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes DoLogin();
        
        /// <summary>
        /// Creates an event.
        /// </summary>
        /// <param name="calendarEvent"> CalendarEvent to be added to the calendar</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes CreateEvent(ref CalendarEvent calendarEvent);
        
        /// <summary>
        /// Deletes an event.
        /// </summary>
        /// <param name="calendarEvent"> CalendarEvent to be deleted from the calendar</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes DeleteEvent(CalendarEvent calendarEvent);

        /// <summary>
        /// Modifies an existing event.
        /// </summary>
        /// <param name="calendarEvent"> Modified CalendarEvent</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes ModifyEvent(CalendarEvent calendarEvent);

        /// <summary>
        /// Searches events by given search parameters.
        /// </summary>
        /// <param name="searchParams"> Search parameters</param>
        /// <param name="eventsList">Event list</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes SearchEvents(SearchCriteria searchParams, out List<CalendarEvent> eventsList);

        /// <summary>
        /// Is used for dynamic call scenario - when Genie knows only interface type.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetInfo(out ConnectorMetaData metadata);
    }
}
