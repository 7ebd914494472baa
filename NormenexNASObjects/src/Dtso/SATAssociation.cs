/*
 * Pairs one SATUser with the speech profile to be applied to that user, as the element of
 * SATAssociationCollection.
 */
namespace Normenex.NAS.Objects.Dtso
{
    /// <summary>
    /// No constructor fills either member, so each may be null when built in code or received
    /// without it.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SATAssociation : System.Runtime.Serialization.IExtensibleDataObject
    {
        /// <summary>
        /// The user to be updated
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public SATUser User { get; set; }


        /// <summary>
        /// The version of the  profile to assact with the Specific User.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public SATSpeechUserProfile speechUserProfile { get; set; }
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

    }
}
