/*
 * Carries site records between services and clients, and looks up the Site type's properties by
 * reflection. SiteUI is a data contract: its Order values fix the element order when serialized,
 * and ExtensionData keeps members the contract does not know, so they survive a round trip.
 * SiteMapper works by property name on Site. AvailableFields lists the names, and GetValue turns
 * one named property of a given Site into a string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Normenex.NAS.Objects.Dtso;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class SiteUI : IExtensibleDataObject
    {
        #region IExtensibleDataObject Members

        public ExtensionDataObject ExtensionData { get; set; }

        #endregion

        [DataMember(Order = 1)]
        public int UID { get; set; }
        [DataMember(Order = 2)]
        public int Id { get; set; }
        [DataMember(Order = 3)]
        public string Name { get; set; }
        [DataMember(Order = 4)]
        public int fkAccount { get; set; }
        [DataMember(Order = 5)]
        public string AccountName { get; set; }
        [DataMember(Order = 6)]
        public int RightsMask { get; set; }
        [DataMember(Order = 7)]
        public int GroupCount { get; set; }
        [DataMember(Order = 8)]
        public int NewUserProfileVersion { get; set; }
    }

    public static class SiteMapper
    {
        /// <summary>
        /// Builds a new list on each read, so a caller may change it without affecting later reads.
        /// Names come in the order reflection returns them.
        /// </summary>
        public static List<string> AvailableFields
        {
            get
            {
                List<string> list = new List<string>();
                Type objType = typeof(Site);
                System.Reflection.PropertyInfo[] pi = objType.GetProperties();
                foreach (System.Reflection.PropertyInfo p in pi)
                {
                    list.Add(p.Name);
                }
                return list;
            }
        }

        /// <summary>
        /// Matching is case-sensitive. An unknown field throws ArgumentException with the field as
        /// parameter name, and a null value gives null rather than an empty string. For example, an
        /// int property holding 42 comes back as "42".
        /// </summary>
        public static string GetValue(string field, Site obj)
        {
            Type objType = typeof(Site);
            System.Reflection.PropertyInfo property = objType.GetProperty(field);
            if (object.ReferenceEquals(property, null))
            {
                throw new System.ArgumentException("Field not found.", field);
            }
            object val = property.GetValue(obj, null);
            if (object.ReferenceEquals(val, null))
            {
                return null;
            }
            return val.ToString();
        }
    }
}
