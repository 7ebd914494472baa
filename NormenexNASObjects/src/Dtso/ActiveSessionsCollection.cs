/*
 * Lists ActiveSession items under a collection contract for transfer.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class ActiveSessionsCollection : List< ActiveSession >
    {
    }
}
