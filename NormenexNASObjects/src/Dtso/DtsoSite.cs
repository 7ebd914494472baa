/*
 * Describes sites and accounts for transfer. AccountInfo bundles an Account with its products,
 * EIDs and system configurations. Site holds a flat record of identity, address, contract dates,
 * billing and reporting data. SiteCollection and SiteUICollection carry lists, and every member
 * has an explicit Order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
  #region AccountInfo

  [CollectionDataContract]
  public class AccountInfoCollection : List<AccountInfo> { }

  [DataContract]
  public class AccountInfo : IExtensibleDataObject
  {
    /// <summary>
    /// Only Account and Products get instances here, so EIDs and SystemConfigurations start null.
    /// The serializer skips this constructor, so any of the four can be null after deserialization.
    /// </summary>
    public AccountInfo ()
    {
      this.Account = new Account ();
      this.Products   = new ProductCollection ();
    }

    [DataMember (Order = 1)]
    public Account                Account { get; set; }
    [DataMember (Order = 2)]
    public ProductCollection      Products { get; set;  }
    [DataMember (Order = 3)]
    public EIDCollection          EIDs { get; set; }

    [DataMember(Order = 4)]
    public SystemConfigurationCollection SystemConfigurations { get; set; }

    #region IExtensibleDataObject Members
    public ExtensionDataObject ExtensionData { get; set; }

    #endregion
  }
  #endregion AccountInfo

  [CollectionDataContract]
  public class SiteCollection : List<Site> { }

  [CollectionDataContract]
  public class SiteUICollection : List<SiteUI> { }

  #region Site
  [DataContract ()]
  public class Site : IExtensibleDataObject
  {
    ///////////////////////////////////////////////////////////////////////////////////////////////
    #region DataMember Public Members

    [DataMember (Order = 1)]
    public int            UID { get; set; }
    [DataMember (Order = 2)]
    public int            Id { get; set; }
    [DataMember (Order = 3)]
    public string         Name { get; set; }
    /// <summary>
    /// AcceptsEnrollment, like IsActive, is a plain bool, so an absent value arrives as false.
    /// </summary>
    [DataMember (Order = 4)]
    public bool           AcceptsEnrollment { get; set; }
    /// <summary>
    /// The fk members are plain ints, so a sender that omits one yields 0 rather than null.
    /// </summary>
    [DataMember (Order = 5)]
    public int            fkAccount { get; set; }
    [DataMember (Order = 6)]
    public int            fkBillingData { get; set; }
    [DataMember (Order = 7)]
    public string         AccountName { get; set; }
    [DataMember (Order = 8)]
    public Guid           SiteGuid { get; set; }
    [DataMember (Order = 9)]
    public int            fkDragonProfileLocation { get; set; }
    [DataMember (Order = 10)]
    public string         Address1 { get; set; }
    [DataMember (Order = 11)]
    public string         Address2 { get; set; }
    [DataMember (Order = 12)]
    public string         Address3 { get; set; }
    [DataMember (Order = 13)]
    public string         City { get; set; }
    [DataMember (Order = 14)]
    public string         State { get; set; }
    [DataMember (Order = 15)]
    public string         ZipCode { get; set; }
    [DataMember (Order = 16)]
    public string         CountryCode { get; set; }
    /// <summary>
    /// Nullable, so null stays distinct from 0 for these iChart identifiers.
    /// </summary>
    [DataMember (Order = 17)]
    public int?           iChartCustTransID { get; set; }
    [DataMember (Order = 18)]
    public int?           iChartSystemID { get; set; }
    [DataMember (Order = 19)]
    public string         iChartSystemName { get; set; }
    [DataMember (Order = 20)]
    public string         AccountTypeName { get; set; }
    /// <summary>
    /// The contract dates and the duration are all nullable, so each may be missing independently
    /// of the others.
    /// </summary>
    [DataMember (Order = 21)]
    public DateTime?      GoLiveDateTime { get; set; }
    [DataMember (Order = 22)]
    public DateTime?      DateContractSigned { get; set; }
    [DataMember (Order = 23)]
    public int?           ContractDuration { get; set; }
    [DataMember (Order = 24)]
    public DateTime?      RenewalDate { get; set; }
    [DataMember (Order = 25)]
    public DateTime?      RenewalGoLiveDate { get; set; }
    [DataMember (Order = 26)]
    public short?         SpeechBillingOption { get; set; }
    [DataMember (Order = 27)]
    public bool           IsActive { get; set; }
    [DataMember (Order = 28)]
    public int?           LobId { get; set; }
    [DataMember (Order = 29)]
    public string         LobName { get; set; }
    /// <summary>
    /// Shares Order 29 with LobName. DataContractSerializer then orders the two by member name, so
    /// LobName is written before ReportingParentSiteId, and both come before RightsMask at Order
    /// 30.
    /// </summary>
    [DataMember (Order = 29)]
    public int?           ReportingParentSiteId { get; set; }
    [DataMember (Order = 30)]
    public int            RightsMask { get; set; }
    [DataMember (Order = 31)]
    public string         NPICode { get; set; }
    [DataMember (Order = 32)]
    public Int32          GroupCount { get; set; }
    [DataMember (Order = 33)]
    public string         SystemSiteId { get; set; }
    /// <summary>
    /// Plain int like the other non-nullable members, so a message that omits it yields 0.
    /// </summary>
    [DataMember (Order = 34)]
    public int            NewUserProfileVersion { get; set; }
    #endregion DataMember Public Members
    ///////////////////////////////////////////////////////////////////////////////
    #region IExtensibleDataObject Members

    public ExtensionDataObject ExtensionData { get; set; }
    #endregion IExtensibleDataObject Member
  }
  #endregion Site
}
