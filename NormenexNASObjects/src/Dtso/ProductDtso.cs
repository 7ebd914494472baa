/*
 * Describes a product by key, name and Guid, with a collection contract so lists serialize as
 * repeated elements.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class ProductCollection : List<Product>
    {
    }

    [DataContract]
    public class Product : IExtensibleDataObject
    {
        #region IExtensibleDataObject Members

        public ExtensionDataObject ExtensionData { get; set; }

        #endregion

        [DataMember(Order = 1)]
        public int UID { get; set; }
        [DataMember(Order = 2)]
        public string Name { get; set; }
        [DataMember(Order = 3)]
        public Guid Guid { get; set; }
        /// <summary>
        /// EmitDefaultValue false leaves the element out entirely when the filter is null, so
        /// readers see a missing element as null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 4)]
        public string ClientVersionFilter { get; set; }
    }
}
