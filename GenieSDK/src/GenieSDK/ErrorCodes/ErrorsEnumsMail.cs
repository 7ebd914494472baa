/*
 * Numeric result codes for the SDK. InternalErrorCodes holds a single DS_OK of 0.
 * DomainsServerErrorsCodes is the return type of every domain interface method, where 0 means
 * success and each other value names a failure in one area. Every value is written out explicitly,
 * so moving lines does not change what they equal.
 */
namespace GenieSDK.ErrorCodes
{
    /// <summary>
    /// DS_OK has the same value, 0, as SERVER_SUCCESS, but the two enum types do not convert into
    /// each other implicitly, so comparing them needs an explicit cast.
    /// </summary>
    public enum InternalErrorCodes
    {
        DS_OK= 0
    }
    /// <summary>
    /// Values run from 0 to 97 with no gaps and are grouped in contiguous runs per area, so a code
    /// appended at the end would take 98.
    /// </summary>
    public enum DomainsServerErrorsCodes
    {
        SERVER_SUCCESS = 0,
		/// <summary>
		/// Codes 1 to 11 are general and not tied to one domain.
		/// </summary>
		SERVER_GENERAL_ERROR = 1,
        ERR_AUTHENTICATION_FAILED = 2,
		ERR_ASYNCHRONOUS_FLOW_ERROR = 3,
        ERR_CONFIGURATION_BAD_PARAMETERS = 4,
		ERR_AUTHENTICATION_REQUIRED = 5,
		ERR_APPLICATION_IS_NOT_INSTALLED = 6,
		ERR_SERVICE_NOT_SUPPORTED = 7,
		ERR_COULDNT_START_APPLICATION_DOMAIN = 8,
		ERR_DOMAIN_WAS_NOT_RECOGNIZED = 9,
		ERR_CONNECTOR_WAS_NOT_RECOGNIZED = 10,
		/// <summary>
		/// This is the only member prefixed WARN rather than ERR. It still has a nonzero value, so
		/// a result compared only with SERVER_SUCCESS will not equal it.
		/// </summary>
		WARN_APPLICATION_DOMAIN_ALREADY_STARTED = 11,
		ERR_FACEBOOK_OPERATION_TIMEOUT = 12,
        ERR_FACEBOOK_LOGIN_ERROR = 13,
        ERR_FACEBOOK_OPERATION_ERROR = 14,
        ERR_FACEBOOK_CONNECT = 15,
        ERR_FACEBOOK_APPROVAL_FAILURE = 16,
        ERR_CALENDAR_OPERATION_ERROR = 17,
        ERR_CALENDAR_CONNECT = 18,
        ERR_CALENDAR_ARGUMENTS = 19,
        ERR_TWITTER_OPERATION_ERROR = 20,
        ERR_TWITTER_CONNECTION = 21,
        ERR_TWITTER_EMPTY_TWEET = 22,
        ERR_TWITTER_TOO_LONG_TWEET = 23,
        ERR_TWITTER_DUPLICATE_OR_DAILY_LIMIT_TWEET = 24,
        ERR_TWITTER_OPERATION_FAILED = 25,
        ERR_TWITTER_NULL_RESPONSE_OBJECT = 26,
        ERR_TWITTER_EMPTY_SEARCH_QUERY = 27,
        ERR_TWITTER_TOO_LONG_SEARCH_QUERY = 28,
        /// <summary>
        /// The mail run, 29 to 32, sits between the Twitter run ending at 28 and the Skype run
        /// starting at 33.
        /// </summary>
        ERR_MAIL_CONNECT = 29,
        ERR_MAIL_ARGUMENTS = 30,
        ERR_MAIL_TRANSACTION_FAILED = 31,
        ERR_MAIL_OPERATION_ERROR = 32,
        ERR_SKYPE_OPERATION_ERROR = 33,
        ERR_SKYPE_INVALID_ARGUMENTS = 34,
        ERR_SKYPE_NOT_INSTALLED = 35,
        ERR_SKYPE_ATTACH_FAILED = 36,
        ERR_SKYPE_ATTACH_REFUSED = 37,
        ERR_SKYPE_ATTACH_PENDING_AUTHORIZATION = 38,
        ERR_SKYPE_CURRENT_STATUS_OFFLINE = 39,
        ERR_SKYPE_USER_STATUS_OFFLINE = 40,
        ERR_SKYPE_ACTIVE_CALL_FOUND = 41,
        ERR_SKYPE_VIDEO_NOT_CONFIGURED = 42,
        ERR_SKYPE_NO_IN_PROGRESS_CALL = 43,
        ERR_SKYPE_NO_ACTIVE_CALL = 44,
        ERR_SKYPE_NO_INCOMING_CALL = 45,
        ERR_COMMAND_BAD_PARAMETRS = 46,
        ERR_COMMAND_CANNOT_LOCATE_REQUESTED_APPLICATION = 47,
        ERR_COMMAND_ERROR_SEND_KEYBOARD_EVENT = 48,
        ERR_COMMAND_FAILURE = 49,
        ERR_COMMAND_ERROR_CLOSE_WINDOW = 50,
        /// <summary>
        /// The iTunes codes 61 and 62 fall between the LOCALMUSIC run and the LOCALVIDEO run.
        /// </summary>
        ERR_COMMAND_ERROR_SWITCH_NEXT_WINDOW = 51,
        ERR_COMMAND_SECURITY_ISSUES = 52,
        ERR_COMMAND_AUDIO_DEVICE_IS_NOT_READY = 53,
        ERR_LOCALMUSIC_COM_CALLS_DISABLED = 54,
        ERR_LOCALMUSIC_INVALID_PARAMETERS = 55,
        ERR_LOCALMUSIC_PLAYER_UNAVAILABLE = 56,
        ERR_LOCALMUSIC_OPERATION_UNSUCCESSFUL = 57,
        ERR_LOCALMUSIC_NOT_FOUND = 58,
        ERR_LOCALMUSIC_PLAYLIST_EMPTY = 59,
        ERR_LOCALMUSIC_CURRENT_MEDIA_NOT_MUSIC = 60,
        ERR_ITUNES_DB_IS_BROKEN_OR_SCHEMA_IS_UNKNOWN = 61,
        ERR_ITUNES_FAILED_TO_READ_PARTICULAR_TRACK = 62,
        ERR_LOCALVIDEO_COM_CALLS_DISABLED = 63,
        ERR_LOCALVIDEO_INVALID_PARAMETERS = 64,
        ERR_LOCALVIDEO_PLAYER_UNAVAILABLE = 65,
        ERR_LOCALVIDEO_OPERATION_UNSUCCESSFUL = 66,
        ERR_LOCALVIDEO_NOT_FOUND_OR_EMPTY = 67,
        ERR_LOCALVIDEO_PLAYLIST_EMPTY = 68,
        ERR_LOCALVIDEO_CURRENT_MEDIA_NOT_VIDEO = 69,
        ERR_LOCALVIDEO_NOT_SUPPORTED = 70,
        ERR_ONLINE_VIDEO_OPERATION_FAILURE = 71,
        ERR_ONLINE_VIDEO_EMPTY_SEARCH_QUERY = 72,
        ERR_ONLINE_VIDEO_TOO_LONG_SEARCH_QUERY = 73,
        /// <summary>
        /// The Spotify automation codes 84 to 87 follow directly after the ONLINEMUSIC run, which
        /// ends at 83.
        /// </summary>
        ERR_YOUTUBE_CONNECTION = 74,
        ERR_YOUTUBE_NO_RESULTS = 75,
        ERR_YOUTUBE_PLAY_TITLE = 76,
        ERR_NETFLIX_CONNECTION = 77,
        ERR_NETFLIX_NO_RESULTS = 78,
        ERR_NETFLIX_PLAY_TITLE = 79,
        ERR_ONLINEMUSIC_NOT_FOUND = 80,
        ERR_ONLINEMUSIC_INVALID_PARAMETERS = 81,
        ERR_ONLINEMUSIC_ONLINE_REQUEST_FAILURE = 82,
        ERR_ONLINEMUSIC_OPERATION_FAILURE = 83,
        ERR_AUTOMATION_UNABLE_TO_LAUNCH_SPOTIFY_CLIENT_PROCESS = 84,
        ERR_AUTOMATION_SPOTIFY_INVALID_EXECUTABLE_PATH = 85,
        ERR_AUTOMATION_SPOTIFY_COULD_NOT_FIND_CLIENT_WINDOW = 86,
        ERR_AUTOMATION_SPOTIFY_NAVIGATION_FAILED = 87,
        /// <summary>
        /// Configuration codes resume here at 88 to 90, apart from ERR_CONFIGURATION_BAD_PARAMETERS
        /// at 4.
        /// </summary>
        ERR_CONFIGURATION_NOCONNECTORS_FOUND = 88,
        ERR_CONFIGURATION_DUPLICATE_CANNONICALNAME = 89,
        ERR_CONFIGURATION_CONNECTOR_NOTCONFIGURED = 90,
        ERR_ONLINE_MOVIE_TV_OPERATION_FAILURE = 91,
        ERR_ONLINE_MOVIE_TV_EMPTY_SEARCH_QUERY = 92,
        ERR_ONLINE_MOVIE_TV_TOO_LONG_SEARCH_QUERY = 93,
        ERR_ONLINE_MOVIE_TV_EMPTY_SEARCH_CRITERIA = 94,
        ERR_ONLINE_MOVIE_TV_EMPTY_PROVIDER_ID = 95,
        ERR_HULU_CONNECTION = 96,
        /// <summary>
        /// This is the last and highest member, 97; the Hulu codes follow the online movie and TV
        /// run of 91 to 95.
        /// </summary>
        ERR_HULU_NO_RESULTS = 97
    }
}
