/*
 * Labels a phone number as Mobile, Home, Work or Other; Mobile is zero.
 */
namespace GenieSDK.DataStructures
{
    public enum PhoneType
    {
        Mobile,
        Home,
        Work,
        Other
    }
}
