/*
 * Serializes a list of User objects as one collection element holding repeated items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Normenex.NAS.Constants;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract()]
    public  class UserCollection : List<User>
    {
    }
}
