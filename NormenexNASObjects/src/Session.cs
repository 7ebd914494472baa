/*
 * Describes an authenticated session: its id, location, creation and expiration times, user,
 * login, product and credential system. Unlike the Dtso types it keeps no extension data, so
 * unknown elements are dropped when it is read.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects
{
    [DataContract]
    public class Session
    {
        [DataMember]
        public System.Guid SessionId { get; set; }

        [DataMember]
        public string Location { get; set; }

        [DataMember]
        public System.DateTime CreationDate { get; set; }

        [DataMember]
        public System.DateTime ExpirationDate { get; set; }

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public string Login { get; set; }

        [DataMember]
        public int ProductId { get; set; }

        [DataMember]
        public int CredentialSystemId { get; set; }
    }
}
