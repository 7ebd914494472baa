/*
 * Describes credential system entries that join a Login and SpeakerCode with the user's first and
 * last name, UserLogin and fkUser. Members carry no Order, so they serialize alphabetically by
 * name rather than in declaration order.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
  [CollectionDataContract]
  public class CredentialSystemInfoCollection : List<CredentialSystemInfo>
  {}

  [DataContract]
  public class CredentialSystemInfo : IExtensibleDataObject
  {
    #region IExtensibleDataObject Members

    public ExtensionDataObject ExtensionData { get; set; }
    #endregion
    /////////////////////////////////////////////////////////////////////////////////////////////// 
    #region DataMember Public Members

    [DataMember]
    public int    UID { get; set; }
    [DataMember]
    public string Login { get; set; }
    [DataMember]
    public string SpeakerCode { get; set; }
    [DataMember]
    public string UserFirstName { get; set; }
    [DataMember]
    public string UserLastName { get; set; }
    [DataMember]
    public string UserLogin { get; set; }
    /// <summary>
    /// Plain int, so an absent value arrives as 0.
    /// </summary>
    [DataMember]
    public int    fkUser { get; set; }

    #endregion DataMember Public Members
  }
}
