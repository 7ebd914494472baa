/*
 * Eleven domains; only Facebook is set explicitly, so the rest count from 1 to 10.
 */
namespace GenieSDK.GeneralDefinitions
{
    public enum ENUM_GENIE_DOMAINS
    {
        DOMAIN_FACEBOOK= 0,
        DOMAIN_MAIL,
        DOMAIN_CALENDAR,
        DOMAIN_TWITTER,
        DOMAIN_SKYPE,
        DOMAIN_LOCAL_MUSIC,
        DOMAIN_LOCAL_VIDEO,
        DOMAIN_ONLINE_MUSIC,
        DOMAIN_ONLINE_VIDEO,
        DOMAIN_ONLINE_MOVIE_TV,
        DOMAIN_LOCAL_CANDC
    }
}
