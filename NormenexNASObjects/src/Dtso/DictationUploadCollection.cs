/*
 * Two lists that serialize as collection data contracts: full DictationUpload records and the
 * DictationUploadUI list view.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class DictationUploadCollection: List<DictationUpload>
    {
        public DictationUploadCollection() { }
    }

    [CollectionDataContract]
    public class DictationUploadUICollection : List<DictationUploadUI>
    {
        public DictationUploadUICollection() { }
    }
}
