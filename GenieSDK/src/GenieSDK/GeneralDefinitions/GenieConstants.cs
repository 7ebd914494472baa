namespace GenieSDK.GeneralDefinitions    
{
	/// <summary>
	/// The playlist names here identify the virtual playlists that PlayGeniePlaylist,
	/// ClearGeniePlaylist and AddToGeniePlaylist act on for local music and local video.
	/// </summary>
	public static class GenieConstants
	{
		#region platform independent constants
		/// <summary>
		/// LocalMusicPlaylist as applied to local music points to a platform independent virtual playlist maintained 
		/// by Dragon for the specific user/device. 
		/// Rather than "Playing a Playlist" by passing a playlist object, a song or a groups of songs is added to this 
		/// virtual playlist and a programmer plays the virtual playlist. This is necessary because songs for a single playlist 
		/// might be stored in iTunes as well as PC local media player.
		/// So, Dragon stitches songs togather into a virtual playlist for the specific user/device. 
		/// </summary>
		public const string LocalMusicPlaylist = "Dragon Music Playlist";
		/// <summary>
		/// LocalVideoPlaylist as applied to local video points to a platform independent virtual playlist maintained 
		/// by Dragon for the specific user/device. 
		/// Rather than "Playing a Playlist" by passing a playlist object, a clip or a groups of clips is added to this 
		/// virtual playlist and a programmer plays the virtual playlist. This is necessary because clips for a single playlist 
		/// might be stored in several local media players.
		/// So, Dragon stitches clips togather into a virtual playlist for the specific user/device. 
		/// </summary>
		public const string LocalVideoPlaylist = "Dragon Video Playlist";
		#endregion platform independent constants
	}
}
