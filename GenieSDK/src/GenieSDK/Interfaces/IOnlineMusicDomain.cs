using System;
using System.Collections.Generic;
using GenieSDK.DataStructures;
using GenieSDK.ErrorCodes;

namespace GenieSDK.Interfaces
{
    public interface IOnlineMusicDomain
    {
        /// <summary>
        /// Configures online music domain with specific settings.
        /// </summary>
        /// <param name="settings">Contains domain settings.</param>
        DomainsServerErrorsCodes SetSettings(List<String> settings);

        /// <summary>
        /// Establishes connection with a service and logs in.
        /// </summary>
        DomainsServerErrorsCodes DoLogin();

        /// <summary>
        /// Plays a song using the link.
        /// Currently (2012-01-10) works with Spotify only.
        /// </summary>
        /// <param name="href">The href of the song item; if the param is null or empty will use the current song</param>
        DomainsServerErrorsCodes Play(string href = null);
        
        /// <summary>
        /// Plays using the raw string of Spotify parameters for the current track (e.g. song name). 
        /// This method will search the catalog for a matching track (e.g. track name), and 
        /// if a match is found Spotify will begin playback immediately.
        /// Currently (2011-09-13) works with Spotify only (Live 365 does not support it).
        /// </summary>
        /// <param name="rawstring">the raw string</param>
        DomainsServerErrorsCodes PlayRaw(string rawstring);

        /// <summary>
        /// Pauses a song that is playing.
        /// Currently (2012-01-10) works with Spotify only.
        /// </summary>
        DomainsServerErrorsCodes Pause();

        /// <summary>
        /// Resumes the song that has just been paused.
        /// Currently (2012-01-10) works with Spotify only.
        /// </summary>
        DomainsServerErrorsCodes Resume();

        /// <summary>
        /// Searches for an album by album name.
        /// </summary>
        /// <param name="albumName">Album to search for.</param>
        DomainsServerErrorsCodes SearchAlbum(String albumName, out List<SongAlbumMetadata> albums);

        /// <summary>
        /// Searches for an artist.
        /// </summary>
        /// <param name="artistName">Artist to search for.</param>
        DomainsServerErrorsCodes SearchArtist(String artistName, out List<SongArtistMetadata> artists);

        /// <summary>
        /// Searches a song by song name.
        /// </summary>
        /// <param name="songName">Song to search for.</param>
        DomainsServerErrorsCodes SearchSong(String songName, out List<SongMetadata> songsAttributes);

        /// <summary>
        /// Perform a search of songs based on input criteria and return information about the songs found.
        /// </summary>
        DomainsServerErrorsCodes SearchSongPartialMatch(SongSearchCriteria searchCriteria, 
            out List<SongMetadata> songs);

        /// <summary>
        /// Perform a search that results in an exact match, basically top result from SearchSongPartialMatch.
        /// For a partial match, use SearchSongPartialMatch. The main use case for this 
        /// is for music streaming service where they will not present match on partial matching and will only play exact matches.
        /// </summary>
        DomainsServerErrorsCodes SearchSongExactMatch(SongSearchCriteria searchCriteria, out SongMetadata song);

        /// <summary>
        /// Is used for dynamic call scenario - when Genie knows only interface type.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetInfo(out ConnectorMetaData metadata);

        /// <summary>
        /// Gets the user's online music service profile data
        /// Currently (09-16-2011) works with Spotify only.
        /// </summary>
        /// <param name="userinfo">User information send from online music service</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetOnlineMusicProfile(out OnlineMusicUser userinfo);

        /// <summary>
        /// Collects all playlists.
        /// </summary>
        /// <param name="playlists">Playlist details.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes CollectPlaylists(out IList<Playlist> playlists);

        /// <summary>
        /// Creates a playlist.
        /// </summary>
        /// <param name="playlist">Playlist name.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes CreatePlaylist(String playlist);

        /// <summary>
        /// Removes a playlist.
        /// </summary>
        /// <param name="playlist">Playlist name.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes RemovePlaylist(String playlist);

        /// <summary>
        /// Renames a playlist.
        /// </summary>
        /// <param name="oldName">Old playlist name.</param>
        /// <param name="newName">New playlist name.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes RenamePlaylist (String oldName, String newName);

        /// <summary>
        /// Collects all songs for a specific playlist.
        /// </summary>
        /// <param name="playlist">Specific playlist name.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes CollectSongsOfPlaylist(String playlist, out IList<SongMetadata> tracksDetails);

        /// <summary>
        /// Collects starred songs of a playlist that have been marked 
        /// by the user as favorites.
        /// </summary>
        /// <param name="tracksDetails">favorite songs </param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes CollectStarredSongs(out IList<SongMetadata> tracksDetails);

        /// <summary>
        /// Sets a song on a specific playlist as favorite
        /// </summary>
        /// <param name="playlist">Specific playlist name.</param>
        /// <param name="track">Song/track name.</param>
        /// <param name="starred">Flag determining whether track should be added/removed from favorites.</param>
        DomainsServerErrorsCodes SetSongStarred(String playlist, String track, Boolean starred);
    }
}
