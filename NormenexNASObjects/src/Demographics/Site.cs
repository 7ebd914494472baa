/*
 * Pairs a site id string with a name string, with a list type for sending several sites.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Normenex.NAS.Objects.Demographics
{
    [DataContract]
    public class Site
    {
        [DataMember(Order = 1)]
        public string id { get; set; }
        [DataMember(Order = 2)]
        public string name { get; set; }
        public ExtensionDataObject ExtensionData { get; set; }
    }

    [CollectionDataContract]
    public class SiteCollection : List<Site>
    {
        public SiteCollection()
        { }
    }
}
