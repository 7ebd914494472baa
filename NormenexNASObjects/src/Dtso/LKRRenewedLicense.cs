/*
 * Reports one renewed license: its expiration, name, guid and a message, serialized in Order 1 to
 * 4.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
   /// <summary>
   /// Expiration is a non-nullable DateTime, so an omitted value arrives as DateTime.MinValue.
   /// </summary>
   [DataContract]
   public class LKRRenewedLicense
   {
      /// <summary>
      /// License Expiration Date
      /// </summary>
      [DataMember(Order = 1)]
      public DateTime Expiration { get; set; }
      /// <summary>
      /// License Name
      /// </summary>
      [DataMember(Order = 2)]
      public string LicenseName { get; set; }
      /// <summary>
      /// License Guid
      /// </summary>
      [DataMember(Order = 3)]
      public Guid Guid { get; set; }
      /// <summary>
      /// LKRMessage
      /// </summary>
      [DataMember(Order = 4)]
      public string Message { get; set; }

      public ExtensionDataObject ExtensionData { get; set; }
   }
}
