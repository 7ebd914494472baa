using System;
using System.Collections.Generic;
using GenieSDK.ErrorCodes;
using GenieSDK.DataStructures;

namespace GenieSDK.Interfaces
{
    /// <summary>
    /// Defines Video domain interface.
    /// </summary>
    public interface ILocalVideoDomain
    {
        /// <summary>
        /// Configures LocalVideo domain with specific settings.
        /// </summary>
        /// <param name="settings">Contains domain settings.</param>
        DomainsServerErrorsCodes SetSettings(List<String> settings);

        /// <summary>
        /// Plays current clip.
        /// </summary>
        DomainsServerErrorsCodes Play();

        /// <summary>
        /// Plays next clip.
        /// </summary>
        DomainsServerErrorsCodes NextClip();


        /// <summary>
        /// Plays previous clip.
        /// </summary>
        DomainsServerErrorsCodes PrevClip();

        /// <summary>
        /// Pauses the LocalVideo.
        /// </summary>
        DomainsServerErrorsCodes Pause();

        /// <summary>
        /// Stops the LocalVideo.
        /// </summary>
        DomainsServerErrorsCodes Stop();

        /// <summary>
        /// Replays the LocalVideo.
        /// </summary>
        DomainsServerErrorsCodes Replay();

        /// <summary>
        /// Mutes volume.
        /// </summary>
        DomainsServerErrorsCodes Mute();

        /// <summary>
        /// Unmutes volume.
        /// </summary>
        DomainsServerErrorsCodes Unmute();

        /// <summary>
        /// Returns info on video.
        /// </summary>
        /// <param name="video">Video details.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetCurrentVideo(out VideoMetadata video);

        /// <summary>
        /// Returns info on playlist.
        /// </summary>
        /// <param name="playlist">Playlist details.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetCurrentPlaylist(out Playlist playlist);

        /// <summary>
        /// Returns info on player state.
        /// </summary>
        /// <param name="state">State details.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetPlayerState(out PlayerState state);

        /// <summary>
        /// Plays clip by title.
        /// </summary>
        /// <param name="titleName">Title name to search for.</param>
        DomainsServerErrorsCodes PlayTitle(String titleName);

        /// <summary>
        /// Plays a particular clip using its path.
        /// </summary>
        /// <param name="path">Path of the clip.</param>
        DomainsServerErrorsCodes PlayByPath(String path);


        /// <summary>
        /// Gets clip info using its path.
        /// </summary>
        /// <param name="path">Path of the clip.</param>
        /// <param name="video">Clip details.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetByPath(string path, out VideoMetadata video);

        /// <summary>
        /// Plays video of search term.
        /// </summary>
        /// <param name="searchTerm">Search term.</param>
        DomainsServerErrorsCodes PlaySearchTerm(String searchTerm);


        /// <summary>
        /// Plays specified playlist.
        /// </summary>
        /// <param name="playlistName">Playlist to search for.</param>
        DomainsServerErrorsCodes PlayPlaylist(String playlistName);

        /// <summary>
        /// Plays specified playlist.
        /// </summary>
        /// <param name="playlist">Playlist to be played.</param>
        DomainsServerErrorsCodes PlayPlaylist(Playlist playlist);

        /// <summary>
        /// Plays the virtual, platform independent playlist.
        /// Do not pass a Playlist object  to this method, as there may not be an android playlist available.
        /// This method plays the Genie specific playlist.
        /// </summary>
        DomainsServerErrorsCodes PlayGeniePlaylist();

        /// <summary>
        /// Clears Genie playlist
        /// </summary>
        DomainsServerErrorsCodes ClearGeniePlaylist();

        /// <summary>
        /// Adds videos to the Genie's platform independent virtual playlist.
        /// </summary>
        /// <param name="videos">The list of videos to be added. Videos are represented by the VideoMetadata objects.</param>
		DomainsServerErrorsCodes AddToGeniePlaylist(IList<VideoMetadata> videos);

        /// <summary>
        /// Starts automatic shuffle.
        /// </summary>
        DomainsServerErrorsCodes ShuffleOn();

        /// <summary>
        /// Stops automatic shuffle.
        /// </summary>
        DomainsServerErrorsCodes ShuffleOff();

        /// <summary>
        /// Starts automatic repeat.
        /// </summary>
        DomainsServerErrorsCodes AutoRepeatOn();

        /// <summary>
        /// Stops automatic repeat.
        /// </summary>
        DomainsServerErrorsCodes AutoRepeatOff();

        /// <summary>
        /// Turns volume up.
        /// </summary>
        DomainsServerErrorsCodes VolumeUp();

        /// <summary>
        /// Turns volume down.
        /// </summary>
        DomainsServerErrorsCodes VolumeDown();

        /// <summary>
        /// Collects all videos.
        /// </summary>
        /// <param name="clipsDetails">Clip details.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes CollectListOfLocalVideo(out IList<VideoMetadata> clipsDetails);

        /// <summary>
        /// Collects all playlists.
        /// </summary>
        /// <param name="playlists">Playlist details.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes CollectPlaylists(out IList<Playlist> playlists);

        /// <summary>
        /// Gets set of arts for titles.
        /// </summary>
        /// <param name="videos">Available videos.</param>
        /// <param name="arts">Map of videos and art.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetAlbumPictures(IList<VideoMetadata> videos, out IDictionary<String, String> arts);
        /// <summary>
        /// Is used for dynamic call scenario - when Genie knows only interface type.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetInfo(out ConnectorMetaData metadata);
    }
}
