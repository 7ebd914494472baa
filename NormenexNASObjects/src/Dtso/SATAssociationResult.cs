/*
 * Reports, for one user UID, whether an association succeeded, along with a text that explains a
 * failure.
 */
namespace Normenex.NAS.Objects.Dtso
{
    /// <summary>
    /// Order puts resultString (2) before success (3) on the wire even though success is declared
    /// first; success is a public field, while the others are properties.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SATAssociationResult : System.Runtime.Serialization.IExtensibleDataObject
    {
        /// <summary>
        /// The user associated
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public int userUID { get; set; }


        /// <summary>
        /// The result.  true or false.  
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)] 
        public bool success;

        /// <summary>
        /// Possible reason why it failed
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)] 
        public string resultString { get; set; }

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
}
