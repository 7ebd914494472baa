/*
 * Serializes a list of UserUI records as one collection element holding repeated items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract()]
    public class UserUICollection : List<UserUI>
    {
    }
}
