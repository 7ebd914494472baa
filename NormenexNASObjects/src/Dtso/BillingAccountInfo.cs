/*
 * Pairs one account with the OEM licences it holds, as a data contract that keeps members it does
 * not declare in ExtensionData.
 */
namespace Normenex.NAS.Objects.Dtso
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class BillingAccountInfo : System.Runtime.Serialization.IExtensibleDataObject
    {
        public BillingAccountInfo()
        {
            // Objects built in code start with an empty OEM list, but DataContractSerializer does
            // not run this constructor, so a received object lacking that member holds null.
            LicensedOEMs = new OEMCollection();
        }

        //Account Information.
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Account AccountInfo { get; set; }

        //OEM Information
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OEMCollection LicensedOEMs { get; set; }


        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
}
