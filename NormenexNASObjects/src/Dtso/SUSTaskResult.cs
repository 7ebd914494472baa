/*
 * Carries the outcome of one sliced system-user-sync task from server to client as a WCF data
 * contract. It records which user and profile the task touched, the operation, whether it
 * succeeded, and minute and word totals. The Order values fix the element sequence on the wire, so
 * a new member needs the next higher Order to keep older readers in step.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    /**
     * Processing summary of a single system-user-sync sliced task
     * @class
     */
    [DataContract]
    public class SUSTaskResult : IExtensibleDataObject
    {
        /**
         * (externalID,systemUID)
         * @member {string}
         * @memberof SUSTaskResult
         * @instance
         */
        [DataMember(Order = 1)]
        public string UserUniqueIdentifier { get; set; }

        /**
         * The name of processed SUS.
         * @member {string}
         * @memberof SUSTaskResult
         * @instance
         */
        [DataMember(Order = 2)]
        public string ProfileName { get; set; }

        /**
         * @member {string}
         * @memberof SUSTaskResult
         * @instance
         */
        [DataMember(Order = 3)]
        public string OperationType { get; set; }

        /**
         * Success or fail
         * @member {bool}
         * @memberof SUSTaskResult
         * @instance
         */
        [DataMember(Order = 4)]
        public bool Status { get; set; }

        /**
         * Amount of minutes processed by completed SUS tasks
         * @member {int}
         * @memberof SUSTaskResult
         * @instance
         */
        [DataMember(Order = 5)]
        public int NumberMinutes { get; set; }

        /**
         * Amount of words processed by completed SUS tasks
         * @member {int}
         * @memberof SUSTaskResult
         * @instance
         */
        [DataMember(Order = 6)]
        public int NumberWords { get; set; }

        /// <summary>
        /// Holds elements that a newer sender added but this class does not know, so a
        /// read-then-write round trip passes them back instead of dropping them.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
