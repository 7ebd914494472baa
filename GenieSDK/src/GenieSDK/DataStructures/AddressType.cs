/*
 * Labels an address as Home, Work or Other; Home is the default value zero.
 */
namespace GenieSDK.DataStructures
{
    public enum AddressType
    {
        Home,
        Work,
        Other
    }
}
