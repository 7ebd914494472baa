/*
 * Bundles an authenticated user with its granted rights, account, licence data and a credential
 * set, for transfer between server and clients.
 */
namespace Normenex.NAS.Objects.Dtso
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class UserInfo : System.Runtime.Serialization.IExtensibleDataObject
    {
        public UserInfo()
        {
            // Only CredentialSet is created here and the other members start null;
            // DataContractSerializer does not run this constructor, so a received object lacking
            // the credential member holds null there too.
            this.CredentialSet = new CredentialSet();
        }

        // User been authenticated by a provider.
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public User User { get; set; }

        // Rights granted to the above user.
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public RightsCollection GrantedRights { get; set; }

        // Account information that is associated with the user.
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public Account Account { get; set; }

        // Patron's LicenseData.
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public LicenseDataCollection LicenseDatas { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public CredentialSet CredentialSet { get; set; }

        #region IExtensibleDataObject Members
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        #endregion IExtensibleDataObject Members
    }
}
