/*
 * Carries the set of recipients for a message as five independent lists: user, group, role and
 * account identifiers as UIDCollection, plus license types that may be tied to an account. The
 * lists are written in the fixed Order 1 to 5. Every contract here keeps unknown incoming members
 * in ExtensionData, so they survive a round trip.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
  #region MessageRecipients

  [DataContract()]
  public class MessageRecipients : IExtensibleDataObject
  {
    /// <summary>
    /// Gives each list an empty instance so a new object can be filled at once.
    /// DataContractSerializer does not run this constructor, so a list missing from an incoming
    /// message stays null.
    /// </summary>
    public MessageRecipients ()
    {
      users    = new UIDCollection ();
      groups   = new UIDCollection ();
      roles    = new UIDCollection ();
      accounts = new UIDCollection ();
      licenseTypes = new MessageRecipientLicenseTypeCollection ();
    }
    ///////////////////////////////////////////////////////////////////////////////////////////////
    #region DataMember Public Members

    [DataMember (Order = 1)]
    public UIDCollection                  users;
    [DataMember (Order = 2)]
    public UIDCollection                  groups;
    [DataMember (Order = 3)]
    public UIDCollection                  roles;
    [DataMember (Order = 4)]
    public UIDCollection                  accounts;
    [DataMember (Order = 5)]
    public MessageRecipientLicenseTypeCollection licenseTypes;
    #endregion DataMember Public Members
    ///////////////////////////////////////////////////////////////////////////////
    #region IExtensibleDataObject Members

    public ExtensionDataObject ExtensionData { get; set; }
    #endregion IExtensibleDataObject Members  
  }
  #endregion MessageRecipients

  [CollectionDataContract]
  public class MessageRecipientLicenseTypeCollection : List<MessageRecipientLicenseType>
  {
  }

  [DataContract ()]
  public class MessageRecipientLicenseType : IExtensibleDataObject
  {
    #region IExtensibleDataObject Members

    public ExtensionDataObject ExtensionData { get; set; }
    #endregion
    ///////////////////////////////////////////////////////////////////////////
    #region DataMember

    [DataMember (Order = 1)]
    public Guid licenseType;
    /// <summary>
    /// Nullable, so a license type can be sent with no account attached.
    /// </summary>
    [DataMember (Order = 2)]
    public int?  accountUID;
    [DataMember (Order = 3)]
    public string licenseTypeName;
    #endregion
  }
}
