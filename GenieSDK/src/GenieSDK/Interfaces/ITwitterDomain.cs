using GenieSDK.ErrorCodes;
using System.Collections.Generic;
using GenieSDK.DataStructures;
using System;

namespace GenieSDK.Interfaces
{
    /// <summary>
    /// Defines Twitter domain interface.
    /// </summary>
    public interface ITwitterDomain
    {
        /// <summary>
        /// Configures Twitter domain with specific settings.
        /// </summary>
        /// <param name="settings">Contains domain settings.</param>
        DomainsServerErrorsCodes SetSettings(List<String> settings);

        /// <summary>
        /// Establishes connection to Twitter application server.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes DoLogin();

        /// <summary>
        /// Updates status with a small keyword/tweet that is attached without any hash.
        /// </summary>
        /// <param name="tweet">Tweet to post</param>
        DomainsServerErrorsCodes TweetStatus(String tweet);

        /// <summary>
        /// Post tweet.
        /// </summary>
        /// <param name="tweet">Tweet to post</param>
        /// <param name="inReplyToTweetId">Id of the tweet being replied to</param>
        DomainsServerErrorsCodes TweetPost(String tweet, long inReplyToTweetId);

        /// <summary>
        /// Displays recent twitter post mentions.
        /// Result array cannot be larger than 800.
        /// </summary>
        /// <param name="count">Returns at most this many tweets</param>
        /// <param name="tweets">Recent tweets</param>
        DomainsServerErrorsCodes DisplayMentionsTwitterPosts(int count, out TwitterStatus[] tweets);

        /// <summary>
        /// Displays recent twitter posts from someone's home timeline.
        /// Result array cannot be larger than 800.
        /// </summary>
        /// <param name="count">Returns at most this many tweets</param>
        /// <param name="tweets">Recent tweets</param>
        DomainsServerErrorsCodes DisplayHomeTwitterPosts(int count, out TwitterStatus[] tweets);
        
        /// <summary>
        /// Gets tweets which were retweeted by authenticated user.
        /// Result array cannot be larger than 800.
        /// </summary>
        /// <param name="count">Returns at most this many tweets</param>
        /// <param name="tweets">Recent tweets</param>
        DomainsServerErrorsCodes DisplayRetweetsOfMeTwitterPosts(int count, out TwitterStatus[] tweets);

        /// <summary>
        /// Gets tweets by query.
        /// </summary>
        /// <param name="count">Returns at most this many tweets</param>
        /// <param name="query">Basic search string</param>
        /// <param name="tweets">Recent tweets</param>
        DomainsServerErrorsCodes DisplayTwitterPosts(int count, string query, out TwitterStatus[] tweets);

        /// <summary>
        /// Is used for dynamic call scenario - when Genie knows only interface type.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetInfo(out ConnectorMetaData metadata);

        /// <summary>
        /// Gets the user's twitter profile data
        /// </summary>
        /// <param name="userinfo">User information send from twitter</param>
        DomainsServerErrorsCodes GetTwitterProfile(out TwitterUser userinfo);
    }
}
