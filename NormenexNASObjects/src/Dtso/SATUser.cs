/*
 * Identifies a speech user by UID, names and login, together with the folder that holds that
 * user's staged profile files; Order values 1 to 5 fix the wire sequence.
 */
namespace Normenex.NAS.Objects.Dtso
{
    /// <summary>
    /// Serves as the user in SATAssociation and as the element of SATUserCollection, which
    /// SATConfiguration carries in its users field.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SATUser : System.Runtime.Serialization.IExtensibleDataObject
    {
        /// <summary>
        /// User UID, is unique.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public int UID { get; set; }

        /// <summary>
        /// User Last Name
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string LastName { get; set; }

        /// <summary>
        /// User First Name
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string FirstName { get; set; }


        /// <summary>
        /// User Login Id, should be unique within an organization.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string Login { get; set; }

        /// <summary>
        /// Name of the user folder used for storing a PRO file and DAT file that is staged ahead of time.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string DragonUserProfileFolder { get; set; }


        /// <summary>
        /// Keeps elements this contract does not declare, so they survive being read and sent on.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

    }
}
