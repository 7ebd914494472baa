using System;
using System.Collections.Generic;
using GenieSDK.ErrorCodes;
using GenieSDK.DataStructures;

namespace GenieSDK.Interfaces
{
    /// <summary>
    /// Defines LocalMusic domain interface.
    /// </summary>
    public interface ILocalMusicDomain
    {
        /// <summary>
        /// Runs the player.
        /// </summary>
        DomainsServerErrorsCodes RunPlayer();

        /// <summary>
        /// Configures LocalMusic domain with specific settings.
        /// </summary>
        /// <param name="settings">Contains domain settings.</param>
        DomainsServerErrorsCodes SetSettings(List<String> settings);

        /// <summary>
        /// Plays current song.
        /// </summary>
        DomainsServerErrorsCodes Play();

        /// <summary>
        /// Plays next song.
        /// </summary>
        DomainsServerErrorsCodes NextTrack();

        /// <summary>
        /// Plays previous song.
        /// </summary>
        DomainsServerErrorsCodes PrevTrack();

        /// <summary>
        /// Pauses the LocalMusic.
        /// </summary>
        DomainsServerErrorsCodes Pause();

        /// <summary>
        /// Stops the LocalMusic.
        /// </summary>
        DomainsServerErrorsCodes Stop();

        /// <summary>
        /// Plays song of an artist.
        /// </summary>
        /// <param name="artistName">Artist to search for.</param>
        DomainsServerErrorsCodes PlayArtist(String artistName);

        /// <summary>
        /// Plays songs from album.
        /// </summary>
        /// <param name="albumName">Album name to search for.</param>
        DomainsServerErrorsCodes PlayAlbum(String albumName);

        /// <summary>
        /// Plays a particular song.
        /// </summary>
        /// <param name="songName">Song to search for.</param>
        DomainsServerErrorsCodes PlaySong(String songName);

        /// <summary>
        /// Plays a particular song using the path of a file.
        /// </summary>
        /// <param name="path">Path of the song.</param>
        DomainsServerErrorsCodes PlayByPath(String path);

        /// <summary>
        /// Plays song by a composer.
        /// </summary>
        /// <param name="composerName">Composer to search for.</param>
        DomainsServerErrorsCodes PlayComposer(String composerName);

        /// <summary>
        /// Plays a particular track.
        /// </summary>
        /// <param name="trackNumber">Track number to be played.</param>
        DomainsServerErrorsCodes PlayTrack(Int32 trackNumber);

        /// <summary>
        /// Plays a song from a genre.
        /// </summary>
        /// <param name="genreName">Genre to search for.</param>
        DomainsServerErrorsCodes PlayGenre(String genreName);

        /// <summary>
        /// Plays a playist.
        /// </summary>
        /// <param name="playlistName">Playist to search for.</param>
        DomainsServerErrorsCodes PlayPlaylist(String playlistName);

        /// <summary>
        /// Plays the virtual Genie playlist (a platforum independent virtual playlist created by Dragon). 
        /// Do not pass a Playlist object  to this method. 
        /// This method plays the Genie specific playlist.
        /// </summary>
        DomainsServerErrorsCodes PlayGeniePlaylist();

        /// <summary>
        /// Clears all songs from Genie playlist
        /// </summary>
        DomainsServerErrorsCodes ClearGeniePlaylist();

        /// <summary>
        /// Adds songs to the Genie's platform independent virtual playlist.
        /// </summary>
        /// <param name="songs">The list of songs to be added. Songs are represented by the SongMetadata objects.</param>
        DomainsServerErrorsCodes AddToGeniePlaylist(IList<SongMetadata> songs);   

        /// <summary>
        /// Plays a playlist.
        /// </summary>
        /// <param name="playlist">Playist to be played.</param>
        DomainsServerErrorsCodes PlayPlaylist(Playlist playlist);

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
        /// Mutes the player volume.
        /// </summary>
        DomainsServerErrorsCodes Mute();

        /// <summary>
        /// Unmutes the player volume.
        /// </summary>
        DomainsServerErrorsCodes Unmute();
                
        /// <summary>
        /// Returns info on current music player state.
        /// </summary>
        /// <param name="state">Current music player state.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetPlayerState(out PlayerState state);

        /// <summary>
        /// Returns info on song that is currently being played.
        /// </summary>
        /// <param name="song">Song details.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetCurrentSong(out SongMetadata song);

        /// <summary>
        /// Returns info on song using path to the song.
        /// </summary>
        /// <param name="path">The path to the song</param>
        /// <param name="song">Song details.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetSongByPath(String path, out SongMetadata song);

        /// <summary>
        /// Gets a map of songs with artwork.
        /// </summary>
        /// <param name="songs">Available songs.</param>
        /// <param name="arts">Map of song and artwork.</param>
        DomainsServerErrorsCodes GetAlbumPictures (IList<SongMetadata> songs, out IDictionary<String, String> arts);

        /// <summary>
        /// Returns info on current playlist.
        /// </summary>
        /// <param name="playlist">Current playlist.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetCurrentPlaylist(out Playlist playlist);

        /// <summary>
        /// Searches for a local song.
        /// </summary>
        /// <param name="songName">Song to search for.</param>
        /// <param name="songDetails">Song details.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes LocalSearchForASong(String songName, out IList<SongMetadata> songDetails);

        /// <summary>
        /// Collects list of local music.
        /// </summary>
        /// <param name="tracksDetails">Local music details.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes CollectListOfLocalMusic(out IList<SongMetadata> tracksDetails);

        /// <summary>
        /// Collects local playlists.
        /// </summary>
        /// <param name="playlists">Local playlists.</param>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes CollectPlaylists(out IList<Playlist> playlists);

        /// <summary>
        /// Is used for dynamic call scenario - when Genie knows only interface type.
        /// </summary>
        /// <returns>Operation result.</returns>
        DomainsServerErrorsCodes GetInfo(out ConnectorMetaData metadata);

    }
}
