/*
 * Describes named speech lists. Each has an owner given by type, optional UID and name, a locale,
 * a Touched time and the list elements. It can also name a speech command set by name and by the
 * nullable fkSpeechCommandSet.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
  [CollectionDataContract]
  public class SpeechListCollection : List<SpeechList> { }

  [DataContract()]
  public class SpeechList : IExtensibleDataObject
  {
    [DataMember(Order=1)]
    public int UID { get; set; }
    [DataMember(Order=2)]
    public string Name { get; set; }
    [DataMember(Order=3)]
    public string OwningObjectType { get; set; }
    /// <summary>
    /// Null when no owning object UID is given.
    /// </summary>
    [DataMember(Order=4)]
    public int? OwningObjectUID { get; set; }
    [DataMember(Order=5)]
    public string OwningObjectName { get; set; }
    [DataMember(Order=6)]
    public string Locale { get; set; }
    [DataMember(Order=7)]
    public DateTime Touched { get; set; }
    /// <summary>
    /// May be null after deserialization when a message sends no elements.
    /// </summary>
    [DataMember(Order=8)]
    public ElementsCollection ElementList { get; set; }
    [DataMember(Order=9)]
    public string SpeechCommandSetName { get; set;  }
    [DataMember(Order=10)]
    public int? fkSpeechCommandSet { get; set; }

    #region IExtensibleDataObject Members

    public ExtensionDataObject ExtensionData { get; set; }
    #endregion
  }

  /// <summary>
  /// Each string is written as an XML item named Element.
  /// </summary>
  [CollectionDataContract (ItemName = "Element")]
  public class ElementsCollection : List<string>
  { }
}
