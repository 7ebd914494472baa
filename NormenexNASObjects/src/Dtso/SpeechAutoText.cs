/*
 * Carries auto-text entries in two parallel shapes, each with list types. SpeechAutoText has a
 * string Body and SpeechAutoTextWithBytes has a byte[] Body, and both add a SpeechAutoTextUI part
 * and a Deleted flag. SpeechAutoTextBody and SpeechAutoTextBodyBytes pair a UID with only the body
 * in the same two forms. SpeechAutoTextUserResult pairs a UID with a Touched time.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Normenex.NAS.Constants;

namespace Normenex.NAS.Objects.Dtso
{
  [CollectionDataContract ()]
  public class SpeechAutoTextCollection : List<SpeechAutoText>
  {
  }

  [CollectionDataContract()]
  public class SpeechAutoTextWithBytesCollection : List<SpeechAutoTextWithBytes>
  {
  }

  [DataContract ()]
  public class SpeechAutoText : IExtensibleDataObject
  {
    /// <summary>
    /// Creates UIObject so a new entry never starts with a null UI part. Deserialization skips
    /// constructors, so a message without UIObject still leaves it null.
    /// </summary>
    public SpeechAutoText()
    {
      UIObject = new SpeechAutoTextUI();
    }

    [DataMember (Order=1)]
    public SpeechAutoTextUI UIObject { get; set; }
    [DataMember (Order=2)]
    public bool             Deleted { get; set; }
    [DataMember (Order=3)]
    public string           Body  { get; set; }

    #region IExtensibleDataObject Members

    public ExtensionDataObject ExtensionData { get; set; }

    #endregion
  }

  [DataContract ()]
  public class SpeechAutoTextWithBytes : IExtensibleDataObject
  {
    /// <summary>
    /// Follows the same constructor rule as SpeechAutoText: UIObject is set for new objects but not
    /// by deserialization.
    /// </summary>
    public SpeechAutoTextWithBytes()
    {
      UIObject = new SpeechAutoTextUI();
    }

    [DataMember (Order=1)]
    public SpeechAutoTextUI UIObject { get; set; }
    [DataMember (Order=2)]
    public bool             Deleted { get; set; }
    /// <summary>
    /// The byte form of the body, encoded as base64 in XML.
    /// </summary>
    [DataMember (Order=3)]
    public byte[]           Body  { get; set; }

    #region IExtensibleDataObject Members
    
    public ExtensionDataObject ExtensionData { get; set; }

    #endregion
  }

  [DataContract()]
  public class SpeechAutoTextBody : IExtensibleDataObject
  {
    [DataMember(Order = 1)]
    public int    UID { get; set; }
    [DataMember (Order=2)]
    public string Body { get; set; }

    #region IExtensibleDataObject Members

    public ExtensionDataObject ExtensionData { get; set; }

    #endregion
  }

  [DataContract ()]
  public class SpeechAutoTextBodyBytes : IExtensibleDataObject
  {
    [DataMember (Order = 1)]
    public int      UID { get; set; }
    /// <summary>
    /// A byte counterpart of SpeechAutoTextBody.Body, keyed by the same kind of UID.
    /// </summary>
    [DataMember (Order = 2)]
    public byte[]   Body { get; set; }

    #region IExtensibleDataObject Members

    public ExtensionDataObject ExtensionData { get; set; }
    #endregion
  }

  [DataContract()]
  public class SpeechAutoTextUserResult : IExtensibleDataObject
  {
    [DataMember(Order=1)]
    public int   UID { get; set; }
    /// <summary>
    /// Touched is a public field rather than a property, yet it is still serialized because it
    /// carries DataMember.
    /// </summary>
    [DataMember(Order=2)]
    public DateTime   Touched;

    #region IExtensibleDataObject Members

    public ExtensionDataObject ExtensionData { get; set; }
    #endregion
  }

}
