#pragma warning disable 1591



namespace Normenex.NAS.Objects.Dtso
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    #region Other Classes



    /// <summary>
    /// Represents a language pack that has been downloaded by a dictation and 
    /// execution module. A dictation and execution module reports its current
    /// set of language packs each time it downloads a user. A set of language 
    /// packs are said to be up to date if the language packs for an account are 
    /// defined for all supported languages and the downloaded language packs 
    /// match the version of the account's language packs. A user's profile can 
    /// be downloaded to a dictation and execution module only if the language 
    /// packs of the user's account are up to date.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class DataPack : System.Runtime.Serialization.IExtensibleDataObject
    {

        /// <summary>
        /// A RFC 1766-defined language tag.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public  System.String IETFLanguage{ get; set; }

        /// <summary>
        /// Version of the language pack for an IETF Language, an account, and an 
        /// OEM as described in the LanguagePack table.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public  System.String Version{ get; set; }

        /// <summary>
        /// The name of the proper language pack.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public  System.String Name{ get; set; }

        #region IExtensibleDataObject Implementation
 
        /// <summary>
        /// Add on to IExtensibleDataObject interface for future versions of data object.
        /// </summary>
        public  System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
 
        #endregion

    }



    /// <summary>
    /// Adds no members of its own. Because CollectionDataContract is given no Name, the serializer
    /// names this contract ArrayOfDataPack and writes each item as a DataPack element. Any
    /// List&lt;DataPack&gt; operation can be used to fill it before sending.
    /// </summary>
    [CollectionDataContract()]
    public class DataPackCollection : System.Collections.Generic.List<DataPack>
    {
    }


    /// <summary>
    /// Represents a set of XML content that can be used by client software installations 
    /// for automatic provisioning purposes. Typically this is used to specify Site credentials
    /// and preferred primary Site information for dictation and execution module installations 
    /// when a dictation and execution module is behing a firewall that prevents the use of WebDAV
    /// profile access URLs.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class AutoProvisioning : System.Runtime.Serialization.IExtensibleDataObject
    {

        /// <summary>
        /// Every member of this class has an explicit Order, so elements go out as UID, fkAccount,
        /// fkProduct and so on up to GroupPrimarySiteName. DataContractSerializer reads elements in
        /// that sequence, so an element that arrives out of place is not matched to its member.
        /// Renumbering changes the sequence peers must send.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public  System.Int32 UID{ get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public  System.Int32 fkAccount{ get; set; }

        /// <summary>
        /// fkProduct is an Int32 and ProductGuid at Order 7 is a Guid. Both describe the product,
        /// and nothing in this class keeps the two values in step.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public  System.Int32 fkProduct{ get; set; }

        /// <summary>
        /// Nullable so that a missing group travels as a nil element instead of 0. A record tied to
        /// no group then stays distinguishable from one whose group value happens to be 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public  System.Nullable<System.Int32> fkGroup{ get; set; }

        /// <summary>
        /// Members are not IsRequired, so if an incoming message omits this element, Allowed keeps
        /// the bool default of false on the deserialized object.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public  System.Boolean Allowed{ get; set; }

        /// <summary>
        /// Automatic provisioning information can be restricted to a Group
        /// such that it only applies to members of the group. If fkGroup is 
        /// not NULL then GroupName provides the name of the restricting Group.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public  System.String GroupName{ get; set; }

        /// <summary>
        /// The NUID Product to which the automatic provisioning information applies.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public  System.Guid ProductGuid{ get; set; }

        /// <summary>
        /// The URL prefix value associated with the primary Site for any users that belongs to GroupName.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public  System.String GroupPrimarySiteName{ get; set; }

        #region IExtensibleDataObject Implementation
 
        /// <summary>
        /// Add on to IExtensibleDataObject interface for future versions of data object.
        /// </summary>
        public  System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
 
        #endregion

    }



    /// <summary>
    /// A list of AutoProvisioning items, each written as an AutoProvisioning element under the
    /// default ArrayOfAutoProvisioning contract name.
    /// </summary>
    [CollectionDataContract()]
    public class AutoProvisioningCollection : System.Collections.Generic.List<AutoProvisioning>
    {
    }


    /// <summary>
    /// Represents limited information about a Licensed Product applicable to a
    /// specific Account, Group, OEM and Product. This descriptive information is 
    /// emitted by Account Management in an XML String so that a Normenex product 
    /// can use the information to manage the consumption of Licensed Products.
    /// An example use case scenario is that this information can be used to support
    /// license-based power-user features in client software where those power-user 
    /// features are augmented by server-side-stored content that cannot be accessed 
    /// without sufficient client software credentials (as established by the rights 
    /// described in this kind of object).
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class LicenseData : System.Runtime.Serialization.IExtensibleDataObject
    {

        /// <summary>
        /// Entity Label; used to identity the product.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public  System.String ProductName{ get; set; }

        /// <summary>
        /// Entity Label; license type associated with the product.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public  System.String LicenseTypeName{ get; set; }

        /// <summary>
        /// The Date when the license is granted.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public  System.Nullable<System.DateTime> GrantedOn{ get; set; }

        /// <summary>
        /// The Date when the license expires.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public  System.Nullable<System.DateTime> ExpiresOn{ get; set; }

        #region IExtensibleDataObject Implementation
 
        /// <summary>
        /// Add on to IExtensibleDataObject interface for future versions of data object.
        /// </summary>
        public  System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
 
        #endregion

    }



    /// <summary>
    /// A list of LicenseData items. Each item's GrantedOn and ExpiresOn are nullable, so a null
    /// date travels as a nil element rather than as a default DateTime.
    /// </summary>
    [CollectionDataContract()]
    public class LicenseDataCollection : System.Collections.Generic.List<LicenseData>
    {
    }


    /// <summary>
    /// Represents a Group enrollment of a User.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class GroupEnrollment : System.Runtime.Serialization.IExtensibleDataObject
    {

        /// <summary>
        /// Server-generated Unique Identifier.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public  System.Int32 UID{ get; set; }

        /// <summary>
        /// Each record pairs one user with one group. A user enrolled in several groups is
        /// represented by several GroupEnrollment records, which Sequence at Order 4 ranks.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public  System.Int32 fkUser{ get; set; }

        /// <summary>
        /// English synonym for primaryKey.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public  System.Int32 fkGroup{ get; set; }

        /// <summary>
        /// Value that defines the order of preference for Site and Group when there is more than one active enrollment for the same User in
        /// Groups that have different primary Sites. If the sequence values of two enrollments are equal then the data server uses time of the 
        /// group enrollment as a tertiary sort criteria.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public  System.Int32 Sequence{ get; set; }

        /// <summary>
        /// PrimarySite is a nested Site data contract written inline inside the enrollment element.
        /// A null value is written as nil and read back as null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public  Normenex.NAS.Objects.Dtso.Site PrimarySite{ get; set; }

        /// <summary>
        /// Provides the Group name for applications that need it. Not sent by server if the number of Group enrollments per
        /// user is less than 2. Since version 7.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public  System.String GroupName{ get; set; }

        #region IExtensibleDataObject Implementation
 
        /// <summary>
        /// Add on to IExtensibleDataObject interface for future versions of data object.
        /// </summary>
        public  System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
 
        #endregion

    }



    /// <summary>
    /// Holds the enrollments for transport. The list itself does not sort by Sequence or remove
    /// duplicates, so items keep the order in which they were added.
    /// </summary>
    [CollectionDataContract()]
    public class GroupEnrollmentCollection : System.Collections.Generic.List<GroupEnrollment>
    {
    }


    #endregion
}
#pragma warning restore 1591
