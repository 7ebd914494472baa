/*
 * Carries a general service error to callers as a data contract, with the description serialized
 * first and the integer code second. Through IExtensibleDataObject, ExtensionData holds incoming
 * members this contract does not declare, so they survive a round trip. ToString renders both
 * fields on one line.
 */
namespace Normenex.NAS.Objects.Faults
{
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents and error that caused by the service
    /// </summary>
    [DataContract]
    public class ServiceFault : IExtensibleDataObject
    {
        /// <summary>
        /// The description of the error
        /// </summary>
        [DataMember(Order = 1)]
        public string Description { get; set; }

        /// <summary>
        /// Error code can be from different sources.
        /// </summary>
        [DataMember(Order = 2)]
        public int ErrorCode { get; set; }

        /// <summary>
        /// extension Data
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }

        /// <summary>
        /// Overrides the base method in order to provide more info about the fault
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // string.Format prints a null argument as empty text, so code 7 with no description
            // gives "ServiceFault details - Error code:7, Description:".
            return string.Format("ServiceFault details - Error code:{0}, Description:{1}", this.ErrorCode, this.Description);
        }
    }
}
