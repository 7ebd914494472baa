/*
 * Defines four search blocks that a client fills in to ask for speech commands; they differ in
 * which criteria they carry. Nullable ints and strings mark a criterion that was not given. Plain
 * bool, int and DateTime members always travel with a value, which is false, 0 or
 * DateTime.MinValue when unset. Each class fixes its wire sequence with Order, so a member added
 * to one needs the next free Order number in that class.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    /// <summary>
    /// Looks up commands by level and name, together with an NMS user's login and names, metadata
    /// pairs, locale and product. UseNMSUniquenessRules travels as false unless it is set.
    /// </summary>
    [DataContract]
    public class SpeechCommandSearchBlock : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int? CommandLevel { get; set; }

        [DataMember(Order = 2)]
        public int? SearchValue { get; set; } //account/site/user uid

        [DataMember(Order = 3)]
        public string Name { get; set; } // NMS_Speech word/phrase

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

        [DataMember(Order = 10)]
        public string Locale { get; set; }

        [DataMember(Order = 11)]
        public Guid ProductGuid { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }

    /// <summary>
    /// A narrower block with level, value, locale, name and account, plus flags for all levels and
    /// for deleted commands. Unlike the Internal block, it has no TouchedSince, metadata or type
    /// filters.
    /// </summary>
    [DataContract]
    public class SpeechCommandSearchBlockEx : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int? CommandLevel { get; set; }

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

    /// <summary>
    /// Searches without level or value, using locale, change time, metadata and a type mask.
    /// </summary>
    [DataContract]
    public class SpeechCommandSearchBlockUser : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public string Locale { get; set; }

        [DataMember(Order = 2)]
        public bool IncludeDeleted { get; set; }

        /// <summary>
        /// Not nullable, so a client that never sets it sends DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 3)]
        public DateTime TouchedSince { get; set; }

        [DataMember(Order = 4)]
        public SpeechMetaDataCollection MetaDataDictionary { get; set; }

        [DataMember(Order = 5)]
        public bool IncludeObjectsWithLists { get; set; }

        [DataMember(Order = 6)]
        public int IncludeObjectsInCommandSets { get; set; }

        [DataMember(Order = 7)]
        public int TypeMask { get; set; }

        [DataMember(Order = 8)]
        public bool LocaleExactMatch { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }

    /// <summary>
    /// Carries every criterion of the Ex and User blocks plus CommandName. It lacks the base
    /// block's AccountUID, NMS user fields, uniqueness flag and product Guid, and uses fkAccount
    /// for the account.
    /// </summary>
    [DataContract]
    public class SpeechCommandSearchBlockInternal : IExtensibleDataObject
    {
        #region Fields to handle command list
        [DataMember(Order = 1)]
        public int? CommandLevel { get; set; }

        [DataMember(Order = 2)]
        public int? SearchValue { get; set; }

        [DataMember(Order = 3)]
        public string CommandName { get; set; }

        [DataMember(Order = 4)]
        public string Locale { get; set; }

        [DataMember(Order = 5)]
        public bool IncludeDeleted { get; set; }

        [DataMember(Order = 6)]
        public DateTime TouchedSince { get; set; }

        /// <summary>
        /// If true, the returned search results will contain commands defined at all levels that are searched
        /// If false, the returned search results will contain commands that are defined at the lowest search level
        /// and are not defined by any entity up its hierarchy.
        /// For example: if CommandLevel is set to hospital, shows the commands set for the hospital
        /// for which a specific accounts don't have an alternative.
        /// </summary>
        [DataMember(Order = 7)]
        public bool ShowAllLevels { get; set; }
        #endregion

        [DataMember(Order = 8)]
        public string Name { get; set; }

        [DataMember(Order = 9)]
        public int? fkAccount { get; set; }

        /// <summary>
        /// Varation of name and value pairs to search for A&M commands which are associated with
        /// A&M objects per meta data. Meta data are used in close relation to A&M UIDs to filter available
        /// commands to relevant set for a role of a client.
        /// Attension to those who want to expand usage of Speech Commands with new meta data names.
        /// There is a special mechanism in the SQL stored procedure sp_SpeechCommandSearchA, which looks for commands
        /// by SP name and parameters. If the name type is not mentoined there, such meta data will be ignored.
        /// </summary>
        [DataMember(Order = 10)]
        public SpeechMetaDataCollection MetaDataDictionary { get; set; }

        /// <summary>
        /// Nullable here, so it can be absent, which the User block's plain bool cannot express.
        /// </summary>
        [DataMember(Order = 11)]
        public bool? IncludeObjectsWithLists { get; set; }

        [DataMember(Order = 12)]
        public int IncludeObjectsInCommandSets { get; set; }

        /// <summary>
        /// Likewise nullable here but a plain int in the User block, where an unset mask travels as
        /// 0.
        /// </summary>
        [DataMember(Order = 13)]
        public int? TypeMask { get; set; }

        [DataMember(Order = 14)]
        public bool LocaleExactMatch { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
