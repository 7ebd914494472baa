/*
 * Wraps a single Site per entry so that a list of sites can travel as a collection contract, with
 * ExtensionData keeping unknown members for round trips.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class SiteInfoCollection : List< SiteInfo >
    {
    }

    #region Other objects require for this one
    [DataContract]
    public class SiteInfo : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public Site Site { get; set; }
        public ExtensionDataObject ExtensionData { get; set; }
    }
    #endregion
}
