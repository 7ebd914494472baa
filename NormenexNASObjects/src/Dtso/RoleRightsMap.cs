/*
 * Defines a serializable pair of fkRights and fkRole values, plus a collection contract so lists
 * of pairs serialize as one repeated element.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class RoleRightsMapCollection : List<RoleRightsMap>
    {
    }

    [DataContract]
    public class RoleRightsMap : IExtensibleDataObject
    {
        #region IExtensibleDataObject Members

        public ExtensionDataObject ExtensionData { get; set; }

        #endregion

        [DataMember(Order = 1)]
        public int fkRights { get; set; }
        [DataMember(Order = 2)]
        public int fkRole { get; set; }
    }
}
