using System;
using System.Collections.Generic;
using GenieSDK.DataStructures;
using GenieSDK.ErrorCodes;

namespace GenieSDK.Interfaces
{
    /// <summary>
    /// Defines Facebook domain interface.
    /// </summary>
    public interface IFacebookDomain
    {
        /// <summary>
        /// Configures Facebook domain with specific settings.
        /// </summary>
        /// <param name="settings">Contains domain settings.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes SetSettings(List<String> settings);

        /// <summary>
        /// Establishes connection to Facebook application server.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes DoLogin();

        /// <summary>
        /// Gets the Facebook user's profile info
        /// </summary>
        /// <param name="profile">The result value - a collection of key-value pairs of user's profile info</param>
        /// <returns>Operation result code.</returns>
        DomainsServerErrorsCodes GetFacebookProfile(out ToFromData profile);

        /// <summary>
        /// Posts a request to update a user's status on his Facebook account
        /// </summary>
        /// <param name="wallUpdate">The FacebookWallUpdate data</param>
        /// <returns>Operation result code.</returns>
        DomainsServerErrorsCodes PostToFacebook(FacebookWallUpdate wallUpdate);

        /// <summary>
        /// Posts a request to update a user's status on his Facebook account. Facebook id is used to identify the user.
        /// </summary>
        /// <param name="user">The user's Facebook id </param>
        /// <param name="wallUpdate">The FacebookWallUpdate data</param>
        /// <returns>Operation result code.</returns>
        DomainsServerErrorsCodes PostToFriendsWall(ToFromData user, FacebookWallUpdate wallUpdate);

        /// <summary>
        /// Loads into a passed in collection the list of Facebook Friend Requests
        /// </summary>
        /// <param name="numOfRequests">max number of requests to load</param>
        /// <param name="friendsListRequests">the results - friend requests list</param>
        /// <returns>Operation result code.</returns>
        DomainsServerErrorsCodes CheckFacebookFriendsRequests(int numOfRequests, out List<FacebookFriendRequest> friendsListRequests);

        /// <summary>
        /// Loads into a passed in collection the list of Facebook Notifications
        /// </summary>
        /// <param name="numOfNotifications">max number of notifications to load</param>
        /// <param name="notificationsList">the results - Facebook notifications list</param>
        /// <returns>Operation result code.</returns>
        DomainsServerErrorsCodes CheckFacebookNotifications(int numOfNotifications, out List<FacebookNotification> notificationsList);

        /// <summary>
        /// Loads into a passed in collection the list of Facebook Messages
        /// </summary>
        /// <param name="numOfMessages">max number of messages to load</param>
        /// <param name="messagesList">the results - Facebook messages list</param>
        /// <returns>Operation result code.</returns>
        DomainsServerErrorsCodes CheckFacebookMessages(int numOfMessages, out List<FacebookMessage> messagesList);

        /// <summary>
        /// Gets the Facebook user's contact list
        /// </summary>
        /// <param name="contacts">The result value - a collection of key-value pairs to represent a user's contacts</param>
        /// <returns>Operation result code.</returns>
        DomainsServerErrorsCodes GetFacebookContacts(out List<ToFromData> contacts);

        /// <summary>
        /// Sends a private message/email on Facebook
        /// </summary>
        /// <param name="message">The message to send</param>
        /// <param name="recepient">the recepient - Facebook address or id</param>
        /// <returns>Operation result code.</returns>
        DomainsServerErrorsCodes SendMessage(String message, ToFromData recepient);

        /// <summary>
        /// Is used for dynamic call scenario - when Genie knows only interface type.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetInfo(out ConnectorMetaData metadata);
    }
}
