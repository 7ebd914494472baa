/*
 * Holds one flattened query row that links a user to its account key, site and site settings,
 * group, a dragonPloc entry and profile path details, as public fields whose Order values run from
 * 1 to 15.
 */
namespace Normenex.NAS.Objects.Dtso
{
    /// <summary>
    /// Does not implement IExtensibleDataObject, so elements this contract does not know are
    /// dropped when a row is read.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SATUserQueryRow
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)] public int userUID;
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)] public int userfkAccount;
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)] public string userLastName;
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)] public string userFirstName;
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)] public string userLogin;
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)] public string siteName;
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)] public int siteUID;
        /// <summary>
        /// Site settings travel as raw bytes; this row does not interpret them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)] public byte[] siteSettings;
        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)] public int siteSettingUID;
        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)] public string groupName;
        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)] public int groupUID;
        [System.Runtime.Serialization.DataMemberAttribute(Order = 12)] public string dragonPlocName;
        [System.Runtime.Serialization.DataMemberAttribute(Order = 13)] public int dragonPlocUID;
        [System.Runtime.Serialization.DataMemberAttribute(Order = 14)] public string profilePathForNMS;
        [System.Runtime.Serialization.DataMemberAttribute(Order = 15)] public string userDragonProfileFolderName;
    }
}
