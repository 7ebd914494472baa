/*
 * Carries a trend report's result as plain strings: Fields names the columns and Results holds the
 * rows, each row a list of string values. Rows carry no names of their own, so values can be
 * matched to Fields only by position.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    /// <summary>
    /// We need those serializable lists for easy transfer data between NAS server and Client
    /// </summary>
    [CollectionDataContract(ItemName = "f")]
    public class ReturnedFieldNamesCollection : List<string>
    {
    }

    /// <summary>
    /// The one-letter item names keep each repeated value element short on the wire.
    /// </summary>
    [CollectionDataContract(ItemName = "i")]
    public class DictationFieldValueItemCollection : List<string>
    {
    }

    //For entire group of rows returned by trend report stored procedure
    [CollectionDataContract(Name = "DictationObjs", ItemName = "DictationObj")]
    public class DictationTrendDataObjectCollection : List<DictationFieldValueItemCollection>
    {
    }

    [DataContract]
    public class DictationTrendDataObjectsResult : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public ReturnedFieldNamesCollection Fields { get; set; }

        [DataMember(Order = 2)]
        public DictationTrendDataObjectCollection Results { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
