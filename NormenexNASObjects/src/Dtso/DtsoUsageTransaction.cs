/*
 * Describes one usage transaction record and a list of them. No member sets Order, so
 * DataContractSerializer writes them in alphabetical order of name rather than declaration order.
 * The organization, product and site identifiers travel as strings, while userGuid is a real Guid.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
  [DataContract ()]
  public class UsageTransaction : IExtensibleDataObject
  {
    #region IExtensibleDataObject Members

    public ExtensionDataObject ExtensionData { get; set; }
    #endregion
    ///////////////////////////////////////////////////////////////////////////
    #region DataMember

    [DataMember]
    public long   UID { get; set; }
    [DataMember]
    public string organizationGuid { get; set; }
    [DataMember]
    public Guid   userGuid { get; set; }
    [DataMember]
    public string productGuid { get; set; }
    [DataMember]
    public string applicationName { get; set; }
    [DataMember]
    public string sessionId { get; set; }
    [DataMember]
    public DateTime transactionDate { get; set; }
    [DataMember]
    public string partnerId { get; set; }
    [DataMember]
    public string siteGuid { get; set; }
    [DataMember]
    public int    dataVersion { get; set; }
    /// <summary>
    /// An opaque payload with dataVersion carried beside it. In XML the bytes are encoded as
    /// base64.
    /// </summary>
    [DataMember]
    public byte[] data { get; set; }
    [DataMember]
    public string userName { get; set; }
    #endregion
  }

  [CollectionDataContract]
  public class UsageTransactionCollection : List<UsageTransaction> { }
}
