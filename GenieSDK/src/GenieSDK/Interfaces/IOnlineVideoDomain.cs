using System;
using System.Collections.Generic;
using GenieSDK.ErrorCodes;
using GenieSDK.DataStructures;

namespace GenieSDK.Interfaces
{
    /// <summary>
    /// Defines Video domain interface.
    /// </summary>
    public interface IOnlineVideoDomain
    {
        /// <summary>
        /// Configures OnlineVideo domain with specific settings.
        /// </summary>
        /// <param name="settings">Contains domain settings.</param>
        DomainsServerErrorsCodes SetSettings(List<String> settings);

        /// <summary>
        /// Establishes connection with service and logs in.
        /// </summary>
        DomainsServerErrorsCodes DoLogin();

        /// <summary>
        /// Plays title.
        /// </summary>
        /// <param name="title">Title to be played.</param>
        DomainsServerErrorsCodes PlayTitle(String title);

        /// <summary>
        /// Plays first few from search query.
        /// </summary>
        /// <param name="searchTerm">Search term.</param>
        /// <param name="titles">Titles.</param>
        DomainsServerErrorsCodes PlaySearchTerm(String searchTerm, out VideoMetadata[] titles);

        /// <summary>
        /// Is used for dynamic call scenario - when Genie knows only interface type.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetInfo(out ConnectorMetaData metadata);
    }
}
