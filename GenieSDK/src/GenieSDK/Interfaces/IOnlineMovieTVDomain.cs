using System;
using System.Collections.Generic;
using GenieSDK.ErrorCodes;
using GenieSDK.DataStructures;

namespace GenieSDK.Interfaces
{
    /// <summary>
    /// Defines Movies domain interface.
    /// </summary>
    public interface IOnlineMovieTVDomain
    {
        /// <summary>
        /// Configures Movie domain with specific settings.
        /// </summary>
        /// <param name="settings">Contains domain settings.</param>
        DomainsServerErrorsCodes SetSettings(List<String> settings);

        /// <summary>
        /// Establishes connection with service and logs in.
        /// </summary>
        DomainsServerErrorsCodes DoLogin();

        /// <summary>
        /// Searches titles of a given actor name.
        /// </summary>
        /// <param name="actor">Actor to search for.</param>
        /// <param name="videoType">Type of video.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes SearchByActor(String actor, VideoType videoType, out List<VideoMetadata> titles);

        /// <summary>
        /// Searches titles by given director name.
        /// </summary>
        /// <param name="director">Director to search for.</param>
        /// <param name="videoType">Type of video.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes SearchByDirector(String director, VideoType videoType, out List<VideoMetadata> titles);

        /// <summary>
        /// Searches titles by given genre.
        /// </summary>
        /// <param name="genre">Genre to search for.</param>
        /// <param name="videoType">Type of video.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes SearchByGenre(String genre, VideoType videoType, out List<VideoMetadata> titles);

        /// <summary>
        /// Searches by given title.
        /// </summary>
        /// <param name="title">Title to search for.</param>
        /// <param name="videoType">Type of video.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes SearchByTitle(String title, VideoType videoType, out List<VideoMetadata> titles);

        /// <summary>
        /// Searches titles by given criteria.
        /// </summary>
        /// <param name="searchCriteria">Search criteria details.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes SearchMovieMatch(VideoSearchCriteria searchCriteria, out List<VideoMetadata> titles);

        /// <summary>
        /// Is used for dynamic call scenario - when Genie knows only interface type.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetInfo(out ConnectorMetaData metadata);
    }
}
