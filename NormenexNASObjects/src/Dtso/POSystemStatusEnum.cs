/*
 * Status values run from Unknown to All; Unknown is 0 and the enum default.
 */
using Normenex.NAS.Constants;

namespace Normenex.NAS.Objects.Dtso
{
    public enum POSystemStatusEnum
    {
        Unknown,
        Green,
        Yellow,
        Red,
        All
    };
}
