/*
 * Bundles a snapshot of speech users and their profiles with a readiness value and the time the
 * snapshot was taken.
 */
using System;
using System.Xml.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SATConfiguration : System.Runtime.Serialization.IExtensibleDataObject
    {
        /// <summary>
        /// if > 0 then object is filled out with proper info otherwise it failed.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)] 
        public int dataReady;

        /// <summary>
        /// Public fields that nothing here creates, so either collection may be null after
        /// construction or when the sender omitted it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public SATUserCollection users;


        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public SATSpeechUserProfileCollection profiles;

        /// <summary>
        /// Date users and profile info was collected
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public DateTime dateDataCollected;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
}
