/*
 * Defines contracts for provider and visit identifier pairs and for dictation audio formats, each
 * with a List-derived collection. ProviderVisit members use EmitDefaultValue=false, so a null
 * identifier is left out of the XML entirely. ProviderVisitCollection names each of its items
 * ProviderVisit. DictationFormat carries a format as five integer fields.
 */
#pragma warning disable 1591

namespace Normenex.NAS.Objects.Demographics
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System;
    using System.Collections.Generic;


    /// <summary>
    /// Provides the provider and patient visit identifiers.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class ProviderVisit : System.Runtime.Serialization.IExtensibleDataObject
    {
        /// <summary>
        /// With EmitDefaultValue=false, a null providerId produces no element at all rather than a
        /// nil one. Reading such a message leaves the property null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1, EmitDefaultValue = false)]
        public System.String providerId { get; set; }

        /// <summary>
        /// Follows the same omission rule as providerId. A visit with only a patientVisitId is
        /// written with that single element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2, EmitDefaultValue = false)]
        public  System.String patientVisitId{ get; set; }
        #region IExtensibleDataObject Implementation

        /// <summary>
        /// Add on to IExtensibleDataObject interface for future versions of data object.
        /// </summary>
        public  System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        #endregion
    }
    /// <summary>
    /// Provides a collection of ProviderVisit objects.
    /// </summary>
    [CollectionDataContract(ItemName = "ProviderVisit")]
    public partial class ProviderVisitCollection:System.Collections.Generic.List<ProviderVisit>
    {
    }


    /// <summary>
    /// Represents a single format supported by a dictation and execution module.
    /// </summary>
    public partial class DictationFormat
    {
        /// <summary>
        /// A predefined format type tag. NAS constants indicate the format tag values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int formatTag;

        /// <summary>
        /// Channels in the format.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int channels;

        /// <summary>
        /// Number of samples per second defined in the format.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int samplesPerSecond;

        /// <summary>
        /// Sample size in bits defined in the format.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int bitsPerSample;

        /// <summary>
        /// Extended input device for this format.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int exInputDevice;

        #region Extension Data

        /// <summary>
        /// Add on for future versions of data object.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        #endregion
    }

    /// <summary>
    /// A list of DictationFormat items. It adds no members and no element naming of its own.
    /// </summary>
    [CollectionDataContract()]
    public class DictationFormatCollection : System.Collections.Generic.List<DictationFormat>
    {
    }
}


#pragma warning restore 1591
