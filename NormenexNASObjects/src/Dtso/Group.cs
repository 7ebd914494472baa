/*
 * Defines the group records exchanged over WCF, a slimmer GroupUI shape, list wrappers for both
 * and for Rights, and a reflection helper. GroupMapper lists the public property names of Group
 * and reads any one of them as a string, so callers can pick group fields by name at run time.
 * Each record keeps unknown incoming members in ExtensionData so they survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Normenex.NAS.Constants;

namespace Normenex.NAS.Objects.Dtso
{
    //--- GroupCollection ---------------------------------
    [CollectionDataContract]
    public class GroupCollection : List<Group>
    {
        public GroupCollection()
        {}

    }
    //--- GroupUICollection ---------------------------------
    [CollectionDataContract]
    public class GroupUICollection : List<GroupUI>
    {
        public GroupUICollection()
        {}

    }

    /// <summary>
    /// Serializes as a plain list of Rights values.
    /// </summary>
    [CollectionDataContract]
    public class GroupGrantedRightsCollection : List<Rights>
    {
        public GroupGrantedRightsCollection()
        { }
    }

    /// <summary>
    /// Summary description for Group
    /// </summary>
    [DataContract]
    public class Group :IExtensibleDataObject
    {
        /// <summary>
        /// Order numbers fix each element's position in the serialized data, so renumbering changes
        /// the wire order.
        /// </summary>
        [DataMember(Order = 1)]
        public int UID { get; set; }
        [DataMember(Order = 2)]
        public string Name { get; set; }
        [DataMember(Order = 3)]
        public int fkRole { get; set; }
        [DataMember(Order = 4)]
        public int fkAccount { get; set; }
        [DataMember(Order = 5)]
        public string AccountName { get; set; }
        [DataMember(Order = 6)]
        public Site PrimarySite { get; set; }
        [DataMember(Order = 7)]
        public bool IsActive { get; set; }
        /// <summary>
        /// Null when the group has no value here, which the nullable type keeps distinct from zero.
        /// </summary>
        [DataMember(Order = 8)]
        public int? reportingParentGroupID { get; set; }
        [DataMember(Order = 9)]
        public int? reportingTransID { get; set; }
        [DataMember(Order = 10)]
        public int RoleType { get; set; }
        [DataMember(Order = 11)]
        public int RightsMask { get; set; }
        [DataMember(Order = 12)]
        public string RoleTypeName { get; set; }
        public ExtensionDataObject ExtensionData { get; set; }

        public Group ()
        {
        }
    }
    //--- GroupUI ---------------------------------
    [DataContract]
    public class GroupUI : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int UID { get; set; }
        [DataMember(Order = 2)]
        public string Name { get; set; }
        [DataMember(Order = 3)]
        public int fkRole { get; set; }
        [DataMember(Order = 4)]
        public int RightsMask { get; set; }
        [DataMember(Order = 5)]
        public string AccountName { get; set; }
        [DataMember(Order = 6)]
        public int RoleType { get; set; }
        [DataMember(Order = 7)]
        public string RoleTypeName { get; set; }
        [DataMember(Order = 8)]
        public string PrimarySiteName { get; set; }
        public ExtensionDataObject ExtensionData { get; set; }

        public GroupUI()
        {
        }
    }
    public static class GroupMapper
    {
        /// <summary>
        /// Builds a new list on each read from typeof(Group).GetProperties(), so ExtensionData is
        /// included too; reflection does not guarantee the order of the names.
        /// </summary>
        public static List<string> AvailableFields
        {
            get
            {
                List<String> fields = new List<string>();
                Type typ = typeof(Group);
                System.Reflection.PropertyInfo[] pis = typ.GetProperties();

                foreach (System.Reflection.PropertyInfo pi in pis)
                    fields.Add(pi.Name);
                return fields;
            }
        }

        /// <summary>
        /// get property value
        /// </summary>
        public static string GetValue(string field, Group obj)
        {
            Type typ = typeof(Group);
            // The lookup is case-sensitive: "name" finds nothing and throws, while "Name" works.
            System.Reflection.PropertyInfo pi = typ.GetProperty(field);
            if (pi == null)
                throw new ArgumentException("Field not found.", field);
            // A null obj throws TargetException here, because these are instance properties.
            object val = pi.GetValue(obj, null);
            // Null strings and nullable ints without a value both return null; IsActive true
            // returns "True" and UID 7 returns "7".
            if (val == null)
                return null;
            return val.ToString();
        }
    }
}
