/*
 * Carries one user's record for display and editing: ids, name, login and password, city, state,
 * location, department, account name, NPI code, and the license types and roles given to the user.
 * Members serialize in the order of their Order values, 1 to 14.
 */
using System.Runtime.Serialization;
using Normenex.NAS.Constants;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract()]
    public class UserUI : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int UID { get; set; }

        [DataMember(Order = 2)]
        public int AccountId { get; set; }

        [DataMember(Order = 3)]
        public string FirstName { get; set; }

        [DataMember(Order = 4)]
        public string LastName { get; set; }

        [DataMember(Order = 5)]
        public string Login { get; set; }

        [DataMember(Order = 6)]
        public string Password { get; set; }

        [DataMember(Order = 7)]
        public string City { get; set; }

        [DataMember(Order = 8)]
        public string State { get; set; }

        [DataMember(Order = 9)]
        public string Location { get; set; }

        [DataMember(Order = 10)]
        public string Department { get; set; }

        /// <summary>
        /// LicenseTypes and Roles have no initializer, so they stay null when a sender omits them;
        /// check them before iterating.
        /// </summary>
        [DataMember(Order = 11)]
        public LicenseTypeCollection LicenseTypes { get; set; }

        [DataMember(Order = 12)]
        public RoleCollection Roles { get; set; }

        [DataMember(Order = 13)]
        public string NPICode { get; set; }

        [DataMember(Order = 14)]
        public string AccountName { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
