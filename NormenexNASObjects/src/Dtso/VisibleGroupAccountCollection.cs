/*
 * Lists accounts as UID and name pairs for transfer between server and client, with the UID
 * serialized ahead of the name as set by Order.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class VisibleGroupAccountCollection : List< VisibleGroupAccount >
    {
    }
    
    #region Other objects require for this one
    [DataContract]
    public class VisibleGroupAccount : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int UID { get; set; }

        [DataMember(Order = 2)]
        public string Name { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
    #endregion
}
