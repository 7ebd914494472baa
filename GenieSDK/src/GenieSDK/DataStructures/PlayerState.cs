namespace GenieSDK.DataStructures
{
    /// <summary>
    /// All the possible media player states. Used to report current state.
    /// </summary>
    public enum PlayerState
    {
        /// <summary>
        /// Playing is 0 and is the default when no state has been set.
        /// </summary>
        Playing,
        Paused,
        Stopped,
        Other,
        /// <summary>
        /// The last two members describe the player application itself, not playback.
        /// </summary>
        NotInstalled,
        NotRunning,
    }
}
