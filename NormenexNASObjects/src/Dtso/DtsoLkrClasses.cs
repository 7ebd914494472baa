/*
 * Describes newly issued licenses as a list, each with a count, expiration, name, Guid and message
 * text, serialized in Order 1 to 5.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
  [CollectionDataContract]
  public class LKRNewLicenseCollection : List<LKRNewLicense>
  { }

  [DataContract]
  public class LKRNewLicense
  {
    /// <summary>
    /// Plain int, so an absent value arrives as 0.
    /// </summary>
    [DataMember (Order = 1)]
    public int      Count      { get; set; }
    [DataMember (Order = 2)]
    public DateTime Expiration { get; set; }
    [DataMember (Order = 3)]
    public string   LicenseName { get; set; }
    [DataMember (Order = 4)]
    public Guid     Guid       { get; set; }
    [DataMember (Order = 5)]
    public string Message { get; set; }

    public ExtensionDataObject ExtensionData { get; set; }
  }
}
