/*
 * List of UserInfo objects, serialized as one collection data contract and starting empty.
 */
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [System.Runtime.Serialization.CollectionDataContractAttribute()]
    public class UserInfoCollection : List<UserInfo>
    {
        public UserInfoCollection()
        {
        }
    }
}
