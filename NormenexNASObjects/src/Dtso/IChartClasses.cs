/*
 * Describes visit identifier exceptions recorded against fkCredentialSystem. Each has an insertion
 * date, a visit id, a visit number and a visit type code, and they are sent as a list with members
 * in Order 1 to 6.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
  [CollectionDataContract ()]
  public class VisitIdExceptionCollection : List<VisitIdException> { }

  [DataContract ()]
  public class VisitIdException : IExtensibleDataObject
  {
    ///////////////////////////////////////////////////////////////////////////////////////////////
    #region DataMember Public Members

    [DataMember (Order = 1)]
    public int        UID { get; set; }
    [DataMember (Order = 2)]
    public int        fkCredentialSystem { get; set; }
    [DataMember (Order = 3)]
    public DateTime   DateInserted { get; set; }
    [DataMember (Order = 4)]
    public string     VisitId { get; set; }
    [DataMember (Order = 5)]
    public string     VisitNumber { get; set; }
    /// <summary>
    /// As a byte, VisitType limits the codes to 0 to 255.
    /// </summary>
    [DataMember (Order = 6)]
    public byte       VisitType { get; set; }
    #endregion DataMember Public Members

    #region IExtensibleDataObject Members

    public ExtensionDataObject ExtensionData { get; set; }

    #endregion
  }
}
