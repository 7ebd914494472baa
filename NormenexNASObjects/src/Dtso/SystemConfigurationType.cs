/*
 * Pairs a numeric Id with a description as one serializable lookup entry.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class SystemConfigurationType : IExtensibleDataObject
    {

        /// <summary>
        /// With no Order values, Description is written before Id because of alphabetical ordering.
        /// </summary>
        [DataMember]
        public int Id
        {
            get;
            set;
        }

        [DataMember]
        public string Description
        {
            get;
            set;
        }

        public ExtensionDataObject ExtensionData
        {
            get;
            set;
        }
    }
}
