/*
 * Lists server log files with their time span, Guid, file name, product, device and an optional
 * task id, in Order 1 to 7.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
  [CollectionDataContract ()]
  public class ServerLogInfoCollection : List<ServerLogInfo>
  { }

  [DataContract ()]
  public class ServerLogInfo
  {
    [DataMember (Order = 1)]
    public DateTime DateLogStart { get; set; }
    [DataMember (Order = 2)]
    public DateTime DateLogEnd { get; set; }
    [DataMember (Order = 3)]
    public Guid LogGuid { get; set; }
    [DataMember (Order = 4)]
    public string Filename { get; set; }
    [DataMember (Order = 5)]
    public string ProductName { get; set; }
    [DataMember (Order = 6)]
    public string DeviceName { get; set; }
    /// <summary>
    /// Null when the log has no task id.
    /// </summary>
    [DataMember (Order = 7)]
    public int? TaskID { get; set; }

    public ExtensionDataObject ExtensionData { get; set; }
  }
}
