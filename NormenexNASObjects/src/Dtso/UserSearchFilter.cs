/*
 * Carries the criteria of a user search from client to server. Most criteria are plain strings or
 * int keys, while the licence-related ones are nullable values, each paired with a bool Has
 * member. The constructor gives every member a starting value, and all members travel in Order
 * sequence from 1 to 25.
 */
using System;

namespace Normenex.NAS.Objects.Dtso
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class UserSearchFilter : System.Runtime.Serialization.IExtensibleDataObject
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string LastName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string FirstName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public int AccountUID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string LoginId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string City { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public string State { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public string Location { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public string Department { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public string AccountName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public int NotInGroupUID { get; set; }

        /// <summary>
        /// LicenseTypeGuid and HasLicenseType both use Order 11, so the serializer places this pair
        /// by name rather than by declaration order.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public Guid? LicenseTypeGuid;

        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public bool HasLicenseType;

        [System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public string GroupName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
        public int RoleUID { get; set; }

        /// <summary>
        /// Like the pair above, these nullable values and their Has flags are public fields rather
        /// than properties; the serializer handles both kinds the same way.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 14)]
        public int? LicenseOEMUID;

        [System.Runtime.Serialization.DataMemberAttribute(Order = 15)]
        public bool HasLicenseOEMUID;

        [System.Runtime.Serialization.DataMemberAttribute(Order = 16)]
        public int? LicenseSiteUID;

        [System.Runtime.Serialization.DataMemberAttribute(Order = 17)]
        public bool HasLicenseSiteUID;

        [System.Runtime.Serialization.DataMemberAttribute(Order = 18)]
        public int? LicenseEntityMode;

        [System.Runtime.Serialization.DataMemberAttribute(Order = 19)]
        public bool HasLicenseEntityMode;

        /// <summary>
        /// UserUID is nullable but, unlike the licence values, has no Has flag beside it; it starts
        /// null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 20)]
        public int? UserUID;

        [System.Runtime.Serialization.DataMemberAttribute(Order = 21)]
        public int SiteUID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 22)]
        public string NPICode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 23)]
        public int DragonProfileLatestVersion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 24)]
        public int GroupUID { get; set; }

        /// <summary>
        /// Starts false, unlike the Has flags above, which start true.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 25)]
        public bool HasSpeechRecognizationLicense { get; set; }

        /// <summary>
        /// Text starts as empty strings, keys as 0 and nullable values as null.
        /// DataContractSerializer does not run this constructor, so a received filter that omits a
        /// member keeps the CLR default instead: HasLicenseType would be false rather than true,
        /// and LastName null rather than an empty string.
        /// </summary>
        public UserSearchFilter()
        {
            this.LastName = "";
            this.FirstName = "";
            this.AccountUID = 0;
            this.LoginId = "";
            this.City = "";
            this.State = "";
            this.Location = "";
            this.Department = "";
            this.AccountName = "";
            this.NotInGroupUID = 0;
            this.LicenseTypeGuid = null;
            this.HasLicenseType = true;
            this.GroupName = "";
            this.RoleUID = 0;
            this.LicenseOEMUID = null;
            this.HasLicenseOEMUID = true;
            this.LicenseSiteUID = null;
            this.HasLicenseSiteUID = true;
            this.LicenseEntityMode = null;
            this.HasLicenseEntityMode = true;
            this.UserUID = null;
            this.SiteUID = 0;
            this.NPICode = "";
            this.DragonProfileLatestVersion = 0;
            this.GroupUID = 0;
            this.HasSpeechRecognizationLicense = false;
        }

        #region IExtensibleDataObject Members
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        #endregion IExtensibleDataObject Members
    }
}
