/*
 * Lists care-team members, each with names, a speaker code, a provider role, a phone number and a
 * provider id in string form. Every member has EmitDefaultValue off, so null strings are left out
 * of the serialized form and a reader sees them as null.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using Normenex.NAS.Constants;


namespace Normenex.NAS.Objects.Demographics
{
    [CollectionDataContract]
    public class CareTeamMemberCollection : List<CareTeamMember>
    {
    }
    
    #region Other objects require for this one
    [DataContract]
    public class CareTeamMember : IExtensibleDataObject
    {
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public string firstName { get; set; }

        [DataMember(Order = 2, EmitDefaultValue = false)]
        public string lastName { get; set; }

        [DataMember(Order = 3, EmitDefaultValue = false)]
        public string speakerCode { get; set; }

        /// <summary>
        /// The enum is also omitted when it holds its zero value, so a reader cannot tell that
        /// value apart from an absent role.
        /// </summary>
        [DataMember(Order = 4, EmitDefaultValue = false)]
        public PatientListProviderRole role { get; set; }

        /// <summary>
        /// Phone Number
        /// </summary>
        [DataMember(Order = 5, EmitDefaultValue = false)]
        public string phone { get; set; }

        /// <summary>
        /// string value of the Care Provider ID
        /// </summary>
        [DataMember(Order = 6, EmitDefaultValue = false)]
        public string id { get; set; }
        public ExtensionDataObject ExtensionData { get; set; }
    }
    #endregion
}
