using System.Linq;

namespace GenieSDK.DataStructures
{
    /// <summary>
    /// The source object that contains media output from the player
    /// </summary>
    public enum MediaSource
    {
        /// <summary>
        /// Media source is from online.
        /// </summary>
        Online,

        /// <summary>
        /// Media source is from local machine.
        /// </summary>
        Local
    }
}
