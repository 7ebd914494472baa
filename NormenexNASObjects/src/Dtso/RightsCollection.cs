/*
 * Lists rights, each with an id, a product key and a name. Without Order values the members
 * serialize sorted by name, not in declared order.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class RightsCollection : List< Rights >
    {
    }
    
    #region Other objects require for this one
    [DataContract]
    public class Rights : IExtensibleDataObject
    {
        [DataMember]
        public int RightId { get; set; }

        [DataMember]
        public int fkProduct { get; set; }

        [DataMember]
        public string Name { get; set; }        

        public ExtensionDataObject ExtensionData { get; set; }
    }
    #endregion
}
