using System;
using System.Collections.Generic;
using GenieSDK.ErrorCodes;
using GenieSDK.DataStructures;

namespace GenieSDK.Interfaces
{
    /// <summary>
    /// Defines Mail domain interface.
    /// </summary>
    public interface IMailDomain : IDisposable
    {
        /// <summary>
        /// Configures mail domain with specific settings.
        /// </summary>
        /// <param name="settings">Contains domain settings.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes SetSettings(List<String> settings);
        
        /// <summary>
        /// Establishes connection with the mail server.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes DoLogin();

        /// <summary>
        /// Sends a message.
        /// </summary>
        /// <param name="msgdata">The MailMessage structure filled with the Mail message info</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes SendMessage (MailMessage msgdata);
        
        /// <summary>
        /// Returns number of unread messagges
        /// </summary>
        /// <param name="count">The number of unread messages</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetUnreadMessagesCount (out Int32 count);

        /// <summary>
        /// Returns unread messagges information
        /// </summary>
        /// <param name="maxCount">Maximum number of messages to return</param>
        /// <param name="messages">The messages array</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetUnreadMessages (Int32 maxCount, out MailMessage[] messages);
                 
        /// <summary>
        /// Gets last sent or received messages to or from contact
        /// </summary>
        /// <param name="contactEmail">The contact's email address</param>
        /// <param name="maxCount">The count of messages to return</param>
        /// <param name="messages">The messages array</param>
        /// <returns>Operation result.</returns>
     DomainsServerErrorsCodes GetLastMessagesFromContact(String contactEmail, Int32 maxCount, out MailMessage[] messages);

        /// <summary>
        /// Searches messages by given search parameters
        /// </summary>
        /// <param name="criteria">The search parameters</param>
        /// <param name="messages">The messages array</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes SearchMessages (MailSearchCriteria criteria, out MailMessage[] messages);

        /// <summary>
        /// Gets the user's mail server address book contact information
        /// </summary>
        /// <param name="contacts">Contacts array</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetContacts (out ContactData[] contacts);

        /// <summary>
        /// Gets the user's MailProfile data
        /// </summary>
        /// <param name="profile">The UserProfile object</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetUserProfile (out UserProfile profile);

        /// <summary>
        /// Is used for dynamic call scenario - when Genie knows only interface type.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetInfo(out ConnectorMetaData metadata);
    }
}
