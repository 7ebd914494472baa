/*
 * Lists group-to-right grants, each pairing a group key with a right key under its own UID. The
 * members have no Order, so they serialize sorted by member name rather than in declared order.
 */
using Normenex.NAS.Objects.Dtso;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class GrantedRightsCollection : List<GrantedRights>
    {
    }

    #region Other objects require for this one
    [DataContract]
    public class GrantedRights : IExtensibleDataObject
    {
        [DataMember]
        public int UID { set; get; }

        [DataMember]
        public int fkGroup { set; get; }

        [DataMember]
        public int fkRight { set; get; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
    #endregion
}
