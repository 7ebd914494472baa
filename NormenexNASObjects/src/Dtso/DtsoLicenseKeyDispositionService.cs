/*
 * Describes one license entry of a license key as public fields written in Order 1 to 9, grouped
 * into a list. Mode and EntryType are bare ints whose codes are read elsewhere. KeyIndex and
 * SiteUID are also plain ints, so any of these missing from a message deserializes as 0.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
  [CollectionDataContract]
  public class LicenseKeyDispositionLicenseCollection : List<LicenseKeyDispositionLicense> { }

  /////////////////////////////////////////
  #region LicenseKeyDispositionLicense

  [DataContract ()]
  public class LicenseKeyDispositionLicense : IExtensibleDataObject
  {
    #region IExtensibleDataObject Members

    public ExtensionDataObject ExtensionData { get; set; }
    #endregion
    ///////////////////////////////////////////////////////////////////////////
    #region DataMember

    [DataMember (Order = 1)]
    public OEM          OEM;
    [DataMember (Order = 2)]
    public Product      Product;
    [DataMember (Order = 3)]
    public LicenseType  LicenseType;
    [DataMember (Order = 4)]
    public int          Mode;
    /// <summary>
    /// Count is a long, unlike the int counts in the other license contracts.
    /// </summary>
    [DataMember (Order = 5)]
    public long         Count;
    [DataMember (Order = 6)]
    public DateTime     Expiration;
    [DataMember (Order = 7)]
    public int          SiteUID;
    [DataMember (Order = 8)]
    public int          KeyIndex;
    [DataMember (Order = 9)]
    public int          EntryType;
    #endregion
  }
  #endregion LicenseKeyDispositionLicense
}
