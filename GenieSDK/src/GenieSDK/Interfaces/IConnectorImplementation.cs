/*
 * Returns a domain implementation as an object, which callers cast to a domain interface before
 * use.
 */
using System.Collections.Generic;
using GenieSDK.GeneralDefinitions;
using GenieSDK.DataStructures;

namespace GenieSDK.Interfaces
{
    public interface IConnectorImplementation
    {
        object GetDomainImplementation(ENUM_GENIE_DOMAINS domain);
        List<AConnectorDescriptor> GetConnectorInfo();
    }
}
