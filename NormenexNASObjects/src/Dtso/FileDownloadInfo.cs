/*
 * Describes a file offered for download by its size and a transfer Guid held as a string.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
  [DataContract()]
  public class FileDownloadInfo : IExtensibleDataObject
  {
    #region IExtensibleDataObject Members

    public ExtensionDataObject ExtensionData { get; set; }
    #endregion
    //////////////////////////////////////////////////////////////////////////
    #region DataMember

    [DataMember (Order = 1)]
    public int    FileSize { get; set; }
    [DataMember (Order = 2)]
    public string TransferGuid { get; set; }
    #endregion DataMember
  }
}
