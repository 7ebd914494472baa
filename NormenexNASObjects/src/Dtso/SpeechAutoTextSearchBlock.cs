/*
 * Declares four search filter shapes for auto-text lookups sent over WCF. The first adds login,
 * user name, account, metadata, locale and product fields. The extended block adds level and
 * deleted flags. The internal block combines most criteria with a touched-since date and
 * command-set options, and the user block holds a smaller set. Nullable members let a sender leave
 * a criterion without a value, distinct from zero or false.
 */
using System;
using System.Runtime.Serialization;
using Normenex.NAS.Objects.XSD;
using Normenex.NAS.Constants;

namespace Normenex.NAS.Objects.Dtso
{
    /// <summary>
    /// The Order numbers set each member's position in the serialized XML, so a new member takes a
    /// new, higher number to keep existing positions.
    /// </summary>
    [DataContract]
    public class SpeechAutoTextSearchBlock : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int? AutoTextLevel { get; set; }
        [DataMember(Order = 2)]
        public int? SearchValue { get; set; }
        [DataMember(Order = 3)]
        public string AutoTextName { get; set; }
        [DataMember(Order = 4)]
        public int? AccountUID { get; set; }
        [DataMember(Order = 5)]
        public string NMSUserLogin { get; set; }
        [DataMember(Order = 6)]
        public string NMSUserLastName { get; set; }
        [DataMember(Order = 7)]
        public string NMSUserFirstName { get; set; }
        [DataMember(Order = 8)]
        public SpeechMetaDataCollection MetaDataDictionary { get; set; }
        [DataMember(Order = 9)]
        public bool UseNMSUniquenessRules { get; set; }
        /// <summary>
        /// Locale is a plain string here; the internal and user blocks add LocaleExactMatch beside
        /// it.
        /// </summary>
        [DataMember(Order = 10)]
        public string Locale { get; set; }
        [DataMember(Order = 11)]
        public Guid ProductGuid { get; set; }
        public ExtensionDataObject ExtensionData { get; set; }
    }

    [DataContract]
    public class SpeechAutoTextSearchBlockEx : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int? AutoTextLevel { get; set; }
        [DataMember(Order = 2)]
        public int? SearchValue { get; set; }
        [DataMember(Order = 3)]
        public string Locale { get; set; }
        [DataMember(Order = 4)]
        public bool ShowAllLevels { get; set; }
        [DataMember(Order = 5)]
        public bool IncludeDeleted { get; set; }
        [DataMember(Order = 6)]
        public string Name { get; set; }
        [DataMember(Order = 7)]
        public int? fkAccount { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }

    }

    [DataContract]
    public class SpeechAutoTextSearchBlockInternal : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int? AutoTextLevel { get; set; }
        [DataMember(Order = 2)]
        public int? SearchValue { get; set; }
        [DataMember(Order = 3)]
        public string AutoTextName { get; set; }
        [DataMember(Order = 4)]
        public string Locale { get; set; }
        [DataMember(Order = 5)]
        public bool IncludeDeleted { get; set; }
        /// <summary>
        /// Not nullable, so an unset value is DateTime.MinValue rather than null.
        /// </summary>
        [DataMember(Order = 6)]
        public DateTime TouchedSince { get; set; }
        [DataMember(Order = 7)]
        public bool ShowAllLevels { get; set; }
        [DataMember(Order = 8)]
        public int? UID { get; set; }
        [DataMember(Order = 9)]
        public string Name { get; set; }
        [DataMember(Order = 10)]
        public int? fkAccount { get; set; }
        [DataMember(Order = 11)]
        public SpeechMetaDataCollection MetaDataDictionary { get; set; }
        /// <summary>
        /// Nullable here, unlike the plain bool of the same name in SpeechAutoTextSearchBlockUser,
        /// so a sender of this block can leave it with no value.
        /// </summary>
        [DataMember(Order = 12)]
        public bool? IncludeObjectsWithLists { get; set; }
        /// <summary>
        /// An int rather than a flag; when unset it is 0.
        /// </summary>
        [DataMember(Order = 13)]
        public int IncludeObjectsInCommandSets { get; set; }
        [DataMember(Order = 14)]
        public bool LocaleExactMatch { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }

    }

    /// <summary>
    /// Has no level, name or account fields; its members share names with the internal block's,
    /// though IncludeObjectsWithLists is a plain bool here.
    /// </summary>
    [DataContract]
    public class SpeechAutoTextSearchBlockUser : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public string Locale { get; set; }
        [DataMember(Order = 2)]
        public bool IncludeDeleted { get; set; }
        /// <summary>
        /// When unset this is DateTime.MinValue, as in the internal block.
        /// </summary>
        [DataMember(Order = 3)]
        public DateTime TouchedSince { get; set; }
        [DataMember(Order = 4)]
        public int? UID { get; set; }
        [DataMember(Order = 5)]
        public SpeechMetaDataCollection MetaDataDictionary { get; set; }
        [DataMember(Order = 6)]
        public bool IncludeObjectsWithLists { get; set; }
        [DataMember(Order = 7)]
        public int IncludeObjectsInCommandSets { get; set; }
        [DataMember(Order = 8)]
        public bool LocaleExactMatch { get; set; }


        public ExtensionDataObject ExtensionData { get; set; }
    }
}
