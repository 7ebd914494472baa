/*
 * Pairs an account with its license collection as one data contract. Both are public fields,
 * serialized account first and licenses second by their Order values.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class LicenseKeyDisposition : IExtensibleDataObject
    {
        #region IExtensibleDataObject Members

        public ExtensionDataObject ExtensionData { get; set; }

        #endregion

        [DataMember(Order = 1)]
        public Account Account;

        [DataMember(Order = 2)]
        public LicenseKeyDispositionLicenseCollection Licenses;
    }


}
