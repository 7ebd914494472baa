/*
 * Describes a role by UID, name, product key and numeric type, with Order values fixing that wire
 * sequence and ExtensionData keeping members this contract does not declare.
 */
using System;

namespace Normenex.NAS.Objects.Dtso
{
    /// <summary>
    /// RoleType is a plain int, so its values are not checked against any enum when a role is read.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Role : System.Runtime.Serialization.IExtensibleDataObject
    {
        /// <summary>
        /// Role's UID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public int UID { get; set; }

        /// <summary>
        /// Role Name
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string Name { get; set; }

        /// <summary>
        /// Role Product UID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public int fkProduct { get; set; }

        /// <summary>
        /// Role Type
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public int RoleType { get; set; }

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
}
