/*
 * Pairs a feature name with an enabled flag and lists such pairs under a collection contract for
 * transfer.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Demographics
{
    [CollectionDataContract]
    public class FeatureCollection : List< Feature >
    {
    }

    #region Other objects require for this one
    [DataContract]
    public class Feature
    {
        [DataMember(Order = 1)]
        public string name;

        [DataMember(Order = 2)]
        public bool enabled;
        public ExtensionDataObject ExtensionData { get; set; }
    }
    #endregion
}
