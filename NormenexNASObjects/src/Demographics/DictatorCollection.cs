/*
 * A List of Dictator items, serialized as a collection data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Demographics
{
    [CollectionDataContract]
    public class DictatorCollection:List<Dictator>
    {
    }
}
