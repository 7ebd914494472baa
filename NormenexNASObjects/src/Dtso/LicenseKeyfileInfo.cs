/*
 * Summarizes licenses per account and license type, with product, OEM and totals, for lists
 * returned as LicenseSummaryCollection. Members carry no Order, so they are serialized
 * alphabetically by name rather than in declaration order.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
  [CollectionDataContract]
  public class LicenseSummaryCollection : List<LicenseSummary>
  {
  }

  #region LicenseSummary

  [DataContract ()]
  public class LicenseSummary : IExtensibleDataObject
  {
    #region IExtensibleDataObject Members

    public ExtensionDataObject ExtensionData { get; set; }
    #endregion
    ///////////////////////////////////////////////////////////////////////////
    #region DataMember

    [DataMember()]
    public string AccountName     { get; set; }
    [DataMember()]
    public int    fkAccount       { get; set; }
    [DataMember()]
    public int    fkLicenseType   { get; set; }
    [DataMember()]
    public string ProductName     { get; set; }
    [DataMember()]
    public string LicenseName     { get; set; }
    [DataMember()]
    public int    TotalLicenses   { get; set; }
    /// <summary>
    /// TotalLicenses and UsedLicenses are separate plain ints, and nothing here keeps the used
    /// count within the total.
    /// </summary>
    [DataMember()]
    public int    UsedLicenses    { get; set; }
    [DataMember()]
    public Guid   LicenseTypeGuid { get; set; }
    /// <summary>
    /// Nullable, so null marks that no expiration date was supplied.
    /// </summary>
    [DataMember ()]
    public DateTime? ExpiresOn { get; set; }
    [DataMember()]
    public string OEMName         { get; set; }
    [DataMember()]
    public int    OEMUID          { get; set; }
    [DataMember()]
    public Guid   OEMCode         { get; set; }
    [DataMember()]
    public int    EntityMode      { get; set; }
    #endregion DataMember
  }
  #endregion LicenseSummary
}
