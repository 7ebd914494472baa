/*
 * Collects WCF data contracts for server results and records. These cover node and task result
 * wrappers, provider role mappings, a generic field-and-row search result, external session info,
 * profile locations, converted usage transactions, client logs, customers and accounts. Many types
 * pair with a List-derived collection marked CollectionDataContract. The generic result names its
 * elements explicitly as f, i, Obj and Objs. The two usage-transaction classes mix public fields
 * with properties, and both kinds are serialized when marked DataMember, in Order sequence. Types
 * that implement IExtensibleDataObject keep unknown incoming elements in ExtensionData so they are
 * written out again.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace Normenex.NAS.Objects.Dtso
{
#pragma warning disable 1591 // since its not our generated stuff
    /// <summary>
    /// No member sets an Order, so the serializer writes them alphabetically by ordinal comparison:
    /// AccountName, then PONodeData, then POTaskData.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class PONodeDataInfo : System.Runtime.Serialization.IExtensibleDataObject
    {

        /// <summary>
        /// A nested data contract. A null value is written as a nil element and read back as null,
        /// and the same holds for POTaskData.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PONodeData PONodeData { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public POTaskData POTaskData { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public String AccountName { get; set; }

        #region IExtensibleDataObject Implementation

        /// <summary>
        /// Add on to IExtensibleDataObject interface for future versions of data object.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        #endregion

    }

    /// <summary>
    /// A list of PONodeDataInfo items, each written as a PONodeDataInfo element under the default
    /// ArrayOfPONodeDataInfo contract name.
    /// </summary>
    [CollectionDataContract()]
    public class PONodeDataInfoCollection : System.Collections.Generic.List<PONodeDataInfo>
    {
    }

#pragma warning restore 1591 // since its not our generated stuff

    /// <summary>
    /// Represents data for one provider role mapping
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class ProviderRoleMapping : System.Runtime.Serialization.IExtensibleDataObject
    {
        /// <summary>
        /// The Order values 1 to 5 match declaration order, so elements go out as UID, Name,
        /// InternalId, Role, IDUDFInternalID.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public System.Int32 UID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public System.String Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public System.String InternalId { get; set; }

        /// <summary>
        /// Role is a bare Int32. No enum or range check limits its value in this contract.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public System.Int32 Role { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public System.Int32 IDUDFInternalID { get; set; }
        #region IExtensibleDataObject Implementation

        /// <summary>
        /// Add on to IExtensibleDataObject interface for future versions of data object.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        #endregion

    }


    /// <summary>
    /// A list of ProviderRoleMapping items. The list does not enforce unique UID values.
    /// </summary>
    [CollectionDataContract()]
    public class ProviderRoleMappingCollection : System.Collections.Generic.List<ProviderRoleMapping>
    {
    }

#pragma warning disable 1591


    /// <summary>
    /// A Collection of the NodeGroup Fields that can be queried for.
    /// </summary>
    [CollectionDataContract(ItemName = "f")]
    public class RequestedFieldCollection : System.Collections.Generic.List<String>
    {
        /// <summary>
        /// Renders the requested field names as bracketed items joined by commas. For example,
        /// fields Name and UID give '[Name],[UID]', and an empty collection gives an empty string.
        /// </summary>
        public override string ToString()
        {
            string result;
            try
            {
                result = "";
                // Enumerates the list itself. If the list is modified during the loop, the List
                // enumerator throws InvalidOperationException, which the catch below turns into an
                // empty string.
                foreach (string field in this)
                {
                    // The first item is detected by an empty result. This works because each
                    // appended item is at least '[]', two characters, even when the field string
                    // is null or empty.
                    if (result.Length == 0)
                    {
                        result = string.Format("[{0}]", field);
                    }
                    else
                    {
                        result += string.Format(",[{0}]", field);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception yields an empty string rather than a partly built list.
                return "";
            }
            return result.ToString();
        }
    }

    [CollectionDataContract(ItemName = "i")]
    public partial class FieldValueItemCollection : System.Collections.Generic.List<String>
    {
    }

    /// <summary>
    /// Represents a response to the web service method call that is asking to search and return the results of
    /// another web service method call.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "Obj")]
    public partial class GenericDataObject
    {
        /// <summary>
        /// Starts Data as an empty list for objects built in code. DataContractSerializer does not
        /// run this constructor when reading, so a received object's Data holds whatever the
        /// message carried, and it is null if the element is missing.
        /// </summary>
        public GenericDataObject()
        {
            this.Data = new FieldValueItemCollection();
        }
        /// <summary>
        /// The contract is named Obj, so each row appears as an Obj element holding UID first and
        /// then Data.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public System.Int32 UID { get; set; }

        /// <summary>
        /// The Name 'Data' equals the property name. It changes nothing today, but it keeps the
        /// element name fixed if the property is ever renamed.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "Data", Order = 2)]
        public FieldValueItemCollection Data { get; set; }
    }

    [CollectionDataContract(Name = "Objs", ItemName = "Obj")]
    public partial class GenericDataObjectCollection : System.Collections.Generic.List<GenericDataObject>
    {
    }

    /// <summary>
    /// Represents a response to the web service method call that is asking to search and return the results of
    /// another web service method call.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class GenericDataObjectsResult : System.Runtime.Serialization.IExtensibleDataObject
    {
        /// <summary>
        /// Both lists start empty for results built in code, so fields and rows can be added
        /// without null checks. As with GenericDataObject, deserialization skips this constructor.
        /// </summary>
        public GenericDataObjectsResult()
        {
            this.Fields = new RequestedFieldCollection();
            this.Results = new GenericDataObjectCollection();
        }

        /// <summary>
        /// Written as a Fields element holding each requested name as an f element, per
        /// RequestedFieldCollection's ItemName.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public RequestedFieldCollection Fields { get; set; }

        /// <summary>
        /// Written as a Results element containing one Obj element per row, per
        /// GenericDataObjectCollection's ItemName. Results comes after Fields because of its Order
        /// value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public GenericDataObjectCollection Results { get; set; }

        #region IExtensibleDataObject Implementation

        /// <summary>
        /// Add on to IExtensibleDataObject interface for future versions of data object.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        #endregion

    }

 

    #region Other Classes

    /// <summary>
    /// Represents external session properties that are useful to pass between Dragon clients and NAS.
    /// </summary>
    [DataContract]
    public class ExternalSessionInfo
    {
        /// <summary>
        /// Entity Label; used to identity the Speech Data.
        /// </summary>
        [DataMember(Order = 2)]
        public string AccountName { get; set; }

        /// <summary>
        /// Entity Index Label; The Site.
        /// </summary>
        [DataMember(Order = 3)]
        public string SiteName { get; set; }

        /// <summary>
        /// Entity Label; The Group.
        /// </summary>
        [DataMember(Order = 4)]
        public string GroupName { get; set; }
    }

    #endregion

    #region Dragon Profiles
    /// <summary>
    /// Represents a one Dragon profile location that was recorded in Books.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class DragonProfileLocation : System.Runtime.Serialization.IExtensibleDataObject
    {

        /// <summary>
        /// The Order values run 1 to 12 without gaps or repeats, so the elements are written in the
        /// same order they are declared.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public System.Int32 UID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public System.Guid SpeechNodeGroupGuid { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public System.String Name { get; set; }

        /// <summary>
        /// ProfilePathForNMS and ProfilePathForPO are independent strings. The v12 pair at Orders
        /// 11 and 12 adds two more, so one location carries four separate path values that nothing
        /// here keeps in step.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public System.String ProfilePathForNMS { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public System.String ProfilePathForPO { get; set; }

        /// <summary>
        /// WebDAVLogin and WebDAVPassword are ordinary string members. They appear in every
        /// serialized DragonProfileLocation alongside the paths.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public System.String WebDAVLogin { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public System.String WebDAVPassword { get; set; }

        /// <summary>
        /// An Int32 with no range applied here. Zero or a negative count is serialized and read
        /// back unchanged.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public System.Int32 WorkerNodeCount { get; set; }

        /// <summary>
        /// The account appears twice, as the Int32 fkAccount and as AccountName at Order 10.
        /// Nothing in this class keeps the two consistent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public System.Int32 fkAccount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public System.String AccountName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public System.String v12ProfilePathForNMS { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public System.String v12ProfilePathForPO { get; set; }


        #region IExtensibleDataObject Implementation

        /// <summary>
        /// Add on to IExtensibleDataObject interface for future versions of data object.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        #endregion

    }

    /// <summary>
    /// Represents a collection of one Dragon profile location that was recorded in Books.
    /// </summary>
    [CollectionDataContract()]
    public class DragonProfileLocationCollection : System.Collections.Generic.List<DragonProfileLocation>
    {
    }
    #endregion

    #region Conversion classes

    /// <summary>
    /// Represents the information needed to convert a Dragon Usage row from one account into another 
    /// when migrating a patient from one account to another
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class DragonConvertedUsageTransaction
    {
        /// <summary>
        /// The UID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public System.Int32 UID;

        /// <summary>
        /// The fkAccount_SyncPartner (if not null) or the original fkAccount
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public System.Int32 fkAccount { get; set; }

        /// <summary>
        /// The fkProduct
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public System.Int32 fkProduct { get; set; }

        /// <summary>
        /// The fkOEM
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public System.Int32 fkOEM { get; set; }

        /// <summary>
        /// The fkUser (if not null) or the original fkAccount
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public System.Nullable<System.Int32> fkUser { get; set; }

        /// <summary>
        /// The application
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public System.String Application { get; set; }

        /// <summary>
        /// The session
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public System.String SessionId { get; set; }

        /// <summary>
        /// The original StartDateOfTransaction
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public System.DateTime StartDateOfTransaction { get; set; }

        /// <summary>
        /// The original EndDateOfTransaction
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public System.DateTime EndDateOfTransaction { get; set; }

        /// <summary>
        /// The DataVersion
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public System.Int32 DataVersion;

        /// <summary>
        /// The DictationLength
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public System.Int32 DictationLength;

        /// <summary>
        /// The DictationWords
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public System.Int32 DictationWords;

        /// <summary>
        /// The DictationCharacters
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
        public System.Int32 DictationCharacters;

        #region IExtensibleDataObject Implementation

        /// <summary>
        /// Add on to IExtensibleDataObject interface for future versions of data object.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        #endregion
    }

    /// <summary>
    /// Represents a collection of Dragon usage transactions
    /// </summary>
    [CollectionDataContract()]
    public class DragonConvertedUsageTransactionCollection : System.Collections.Generic.List<DragonConvertedUsageTransaction>
    {
    }

    /// <summary>
    /// Represents the information needed to convert a Speech Anywhere Usage row from one account into another 
    /// when migrating a patient from one account to another
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class ConvertedUsageTransaction
    {
        /// <summary>
        /// The UID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public System.Int32 UID;

        /// <summary>
        /// The fkAccount_SyncPartner (if not null) or the original fkAccount
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public System.Int32 fkAccount { get; set; }

        /// <summary>
        /// The fkProduct
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public System.Int32 fkProduct { get; set; }

        /// <summary>
        /// The fkOEM
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public System.Int32 fkOEM { get; set; }

        /// <summary>
        /// The fkUser (if not null) or the original fkAccount
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public System.Nullable<System.Int32> fkUser { get; set; }

        /// <summary>
        /// The application
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public System.String Application { get; set; }

        /// <summary>
        /// The session
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public System.String SessionId { get; set; }

        /// <summary>
        /// The original DateOfTransaction
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public System.DateTime DateOfTransaction { get; set; }

        /// <summary>
        /// The SndLength
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public System.Int32 SndLength;

        /// <summary>
        /// The CntChars
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public System.Int32 CntChars;

        /// <summary>
        /// The CntVBC
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public System.Int32 CntVBC;

        /// <summary>
        /// The CntAT
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public System.Int32 CntAT;

        /// <summary>
        /// The CntATChars
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
        public System.Int32 CntATChars;

        /// <summary>
        /// The Topic
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 14)]
        public System.String Topic;

        /// <summary>
        /// The ClientOS
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 15)]
        public System.String ClientOS;

        /// <summary>
        /// The DataVersion
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 16)]
        public System.Int32 DataVersion;

        /// <summary>
        /// The User's Login
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 17)]
        public System.String UserLogin;

        /// <summary>
        /// The User's Guid
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 18)]
        public System.String UserGuid;


        #region IExtensibleDataObject Implementation

        /// <summary>
        /// Add on to IExtensibleDataObject interface for future versions of data object.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        #endregion

    }


    /// <summary>
    /// Represents a collection of Speech Anywhere usage transactions
    /// </summary>
    [CollectionDataContract()]
    public class ConvertedUsageTransactionCollection : System.Collections.Generic.List<ConvertedUsageTransaction>
    {
    }

    /// <summary>
    /// Represents a client log info
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class ClientLogInfo
    {
        /// <summary>
        /// UploadDateTime is a non-nullable DateTime. A record built without setting it serializes
        /// DateTime.MinValue with Unspecified kind rather than an empty element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public DateTime UploadDateTime { get; set; }

        /// <summary>
        /// LogGuid is a value type, so an element is written for it whether or not it was assigned.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public Guid LogGuid { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string Filename { get; set; }

        /// <summary>
        /// UserName and UserLogin are separate strings. Either may be null, which is written as a
        /// nil element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string UserName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string UserLogin { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public string ProductName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public string DeviceName { get; set; }

        #region IExtensibleDataObject Implementation

        /// <summary>
        /// Add on to IExtensibleDataObject interface for future versions of data object.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        #endregion
    }

    /// <summary>
    /// Represents a collection of ClientLogInfo
    /// </summary>
    [CollectionDataContract()]
    public class ClientLogInfoCollection : System.Collections.Generic.List<ClientLogInfo>
    {
    }
    #endregion

    #region Transco classes

    /// <summary>
    /// Represents a customer that is available to be associated with one or more Top Level Organizations and Resellers through TranscoUI
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class CustomersToTransco
    {
        /// <summary>
        /// The group name
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public String GroupName { get; set; }

        /// <summary>
        /// The parent group id
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public Nullable<int> ReportingParentGroupID { get; set; }

        /// <summary>
        /// The transco id
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public Nullable<int> ReportingTransID { get; set; }

        /// <summary>
        /// Server Types that are allowed (enum)
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public int Type { get; set; }

        /// <summary>
        /// The CustomerID that will appear on a customer's bill
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public String CustomerID { get; set; }

        #region IExtensibleDataObject Implementation

        /// <summary>
        /// Add on to IExtensibleDataObject interface for future versions of data object.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        #endregion

    }

    /// <summary>
    /// Represents a collection of customers to transco
    /// </summary>
    [CollectionDataContract()]
    public class CustomersToTranscoCollection : System.Collections.Generic.List<CustomersToTransco>
    {
    }
    #endregion

    #region Account

    /// <summary>
    /// Represents an Account.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Account : System.Runtime.Serialization.IExtensibleDataObject
    {
        /// <summary>
        /// Orders 1 to 43 fix the wire sequence. Orders 12 and 43 are each shared by two members,
        /// and the serializer breaks such ties by comparing member names.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public System.Int32 UID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public System.String Name { get; set; }

        /// <summary>
        /// Address1 sits at Order 3, while Address2 and Address3 follow at Orders 8 and 9. The
        /// three address lines are therefore not adjacent in the XML.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public System.String Address1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public System.String Email { get; set; }

        /// <summary>
        /// A non-nullable Int32. When unset it goes out as 0, which a reader cannot tell apart from
        /// an explicit 0; the same holds for the other Int32 members here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public System.Int32 fkBillingData { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public System.Guid NormenexHCAccountGuid { get; set; }

        /// <summary>
        /// LicensingMode is free text. The set of accepted values is not checked in this contract.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public System.String LicensingMode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public System.String Address2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public System.String Address3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public System.String City { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public System.String State { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public System.String ZipCode { get; set; }

        /// <summary>
        /// Shares Order 12 with ZipCode. Ordinal name comparison breaks the tie, so CountryCode is
        /// written before ZipCode even though it is declared after it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public System.String CountryCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
        public System.String ContactName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 14)]
        public System.Boolean DNSDataCollection { get; set; }

        /// <summary>
        /// PurgeAuditDays, PurgeMessagesDays at Order 16 and PurgeDictationUploadDays at Order 22
        /// are plain Int32 values with no range applied here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 15)]
        public System.Int32 PurgeAuditDays { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 16)]
        public System.Int32 PurgeMessagesDays { get; set; }

        /// <summary>
        /// Id is a string carried alongside the Int32 UID at Order 1. Each is serialized as its own
        /// element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 17)]
        public System.String Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 18)]
        public System.String InstitutionCode { get; set; }

        /// <summary>
        /// An ordinary string member, so its value appears in every serialized Account.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 19)]
        public System.String ActiveDirectoryConnectionString { get; set; }

        /// <summary>
        /// fkSiteDefault and fkSystemConfigurationDefault at Order 21 are non-nullable. An Account
        /// whose values were never set still sends 0 for each.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 20)]
        public System.Int32 fkSiteDefault { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 21)]
        public System.Int32 fkSystemConfigurationDefault { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 22)]
        public System.Int32 PurgeDictationUploadDays { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 23)]
        public System.Int32 DictationUploadNotificationMinutes { get; set; }

        /// <summary>
        /// EntityType is a bare Int32. No enum constrains it in this contract.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 24)]
        public System.Int32 EntityType { get; set; }

        /// <summary>
        /// IsActive and Disabled at Order 27 are independent booleans, and DateDisabled at Order 43
        /// is a further related value. This class does not keep the three consistent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 25)]
        public System.Boolean IsActive { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 26)]
        public System.String OnPremiseNMS { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 27)]
        public System.Boolean Disabled { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 28)]
        public System.Boolean NSADevelopmentMode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 29)]
        public System.String OnPremiseNMSPS360 { get; set; }

        /// <summary>
        /// Passed through without validation, so 0 or a negative number arrives exactly as sent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 30)]
        public System.Int32 NMCInactivityTimeOutMinutes { get; set; }

        /// <summary>
        /// RightsMask is an Int32 carried as-is. The meaning of its bits is not defined in this
        /// contract.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 31)]
        public System.Int32 RightsMask { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 32)]
        public System.Boolean ChangePasswordOnFirstLogin { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 33)]
        public System.Int32 PasswordExpireDays { get; set; }

        /// <summary>
        /// A Byte, so the value ranges from 0 to 255. PasswordExpireDays at Order 33 is an Int32
        /// with a much wider range.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 34)]
        public System.Byte NotifyUserPasswordExpireDays { get; set; }

        /// <summary>
        /// Also a Byte. Assigning from an int needs an explicit cast, which wraps in unchecked
        /// code: (byte)300 gives 44.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 35)]
        public System.Byte PasswordMinimumLength { get; set; }

        /// <summary>
        /// The Password* flags and PasswordMinimumLength are carried here only as settings. No
        /// password is tested against them in this class.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 36)]
        public System.Boolean PasswordHasBothUpperLower { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 37)]
        public System.Boolean PasswordHasOneNumericalChar { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 38)]
        public System.Boolean PasswordHasOneSpecialChar { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 39)]
        public System.Int32 NumberOfUsers { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 40)]
        public System.String OnPremiseNMSSpeechAnywhere { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 41)]
        public System.Int32 fkCreatingOEM { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 42)]
        public System.Int32 fkDevelopmentOEM { get; set; }

        /// <summary>
        /// DateCreated is non-nullable, while DateDisabled below may be null. Both share Order 43,
        /// and DateCreated sorts first by name, so it is written first.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 43)]
        public System.DateTime DateCreated { get; set; }

        /// <summary>
        /// Null marks that no disable date is present and is written as a nil element. A default
        /// DateTime would instead be sent as a real value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 43)]
        public System.Nullable<System.DateTime> DateDisabled { get; set; }

        #region IExtensibleDataObject Implementation

        /// <summary>
        /// Add on to IExtensibleDataObject interface for future versions of data object.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }

        #endregion
    }

    /// <summary>
    /// Represents a collection of Accounts
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute()]
    public partial class AccountCollection : System.Collections.Generic.List<Account>
    {
    }

    /// <summary>
    /// Represents a collection of UI-Accounts
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute()]
    public partial class AccountUICollection : System.Collections.Generic.List<AccountUI>
    {
    }

    #endregion
}
