/*
 * Lists user messages for transfer between server and client; each Message carries its text,
 * sender, type and acknowledgement state.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Normenex.NAS.Objects.Dtso
{
    [CollectionDataContract]
    public class MessageCollection : List< Message >
    {
    }
    
    #region Other objects require for this one
    [DataContract]
    public class Message : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public int UID { get; set; }

        [DataMember(Order = 2)]
        public bool Ack { get; set; }

        [DataMember(Order = 3)]
        public string MessageText { get; set; }

        [DataMember(Order = 4)]
        public DateTime DateInserted { get; set; }
        /// <summary>
        /// With EmitDefaultValue off, a null DateAcked is left out of the serialized message
        /// entirely, and a reader that finds no element gets null back.
        /// </summary>
        [DataMember(Order = 5, EmitDefaultValue = false)]
        public DateTime? DateAcked { get; set; }

        [DataMember(Order = 6)]
        public string UserFrom { get; set; }

        /// <summary>
        /// corresponds to MessageTypes enum
        /// </summary>
        [DataMember(Order = 7)]
        public int Type { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
    #endregion
}
