/*
 * Describes a call made with an invalid argument, serializing the parameter name, description and
 * code in that order. The constructor presets the code, ExtensionData keeps undeclared incoming
 * members for a round trip, and ToString joins all three fields into one line.
 */
namespace Normenex.NAS.Objects.Faults
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A fault that is reported when the method with invalid parameter is invoked 
    /// </summary>
    [DataContract]
    public class ParameterFault : IExtensibleDataObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterFault"/> class.
        /// </summary>
        public ParameterFault()
        {
            // Only instances built through this constructor start with code 41.
            // DataContractSerializer does not run constructors when it deserializes, so a received
            // fault that lacks ErrorCode holds 0.
            this.ErrorCode = 41;
        }

        /// <summary>
        /// Gets or sets the name of the parameter.
        /// </summary>
        /// <value>The name of the parameter.</value>
        [DataMember(Order = 1)]
        public string ParameterName { get; set; }

        /// <summary>
        /// Gets or sets the error description.
        /// </summary>
        /// <value>The error description.</value>
        [DataMember(Order = 2)]
        public string ErrorDescription { get; set; }

        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        /// <value>The error code.</value>
        [DataMember(Order = 3)]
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
            // The placeholder indexes do not follow the argument order: {2} is ParameterName, {0}
            // is ErrorCode and {1} is ErrorDescription. For example, name "id", code 41 and
            // description "empty" give "ParameterFault details - ParameterName:id, Error code:41,
            // Description:empty".
            return string.Format("ParameterFault details - ParameterName:{2}, Error code:{0}, Description:{1}", 
                                    this.ErrorCode, this.ErrorDescription, this.ParameterName);
        }
    }
}
