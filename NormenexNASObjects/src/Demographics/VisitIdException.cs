/*
 * Records a visit id with the date it was inserted, and wraps such records in a list type; despite
 * its name, VisitIdException is a plain data object, not an Exception.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Demographics
{
    [CollectionDataContract]
    public class VisitIdExceptionCollection : List<VisitIdException>
    {
        public VisitIdExceptionCollection()
        { }
    }

    /// <summary>
    /// Summary description for VisitIdException
    /// </summary>
    [DataContract]
    public class VisitIdException : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public string visitId { get; set; }
        [DataMember(Order = 2)]
        public DateTime insertedDate { get; set; }
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
