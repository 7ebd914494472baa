/*
 * Returns speech metric trend data as a table of strings. Fields lists the returned field names,
 * and Results holds the rows, each a list of string values.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
  /// <summary>
  /// ItemName "i" keeps each value's XML element to one letter, which shrinks large result sets.
  /// </summary>
  [CollectionDataContract (ItemName = "i")]
  public class SpeechMetricFieldValueItemCollection : List<string>
  {
  }
  /// <summary>
  /// Renames the list and its rows in XML to SpeechMetricObjs and SpeechMetricObj.
  /// </summary>
  [CollectionDataContract (Name = "SpeechMetricObjs", ItemName = "SpeechMetricObj")]
  public class SpeechMetricTrendDataObjectCollection : List<SpeechMetricFieldValueItemCollection>
  {
  }
  [DataContract ()]
  public class SpeechMetricDataObjectsResult : IExtensibleDataObject
  {
    [DataMember (Order=1)]
    public ReturnedFieldNamesCollection Fields { get; set; }
    [DataMember (Order=2)]
    public SpeechMetricTrendDataObjectCollection Results { get; set; }

    #region IExtensibleDataObject Members

    public ExtensionDataObject ExtensionData { get; set; }

    #endregion
  }
}
