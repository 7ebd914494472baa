/*
 * Carries patient demographic and visit records between services and clients, with a collection
 * contract for lists. Every member sets EmitDefaultValue false. As a result, null strings, null
 * dates and a null care team are left out of the serialized form rather than sent empty. Readers
 * get null for any missing element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Demographics
{
    [CollectionDataContract]
    public class PatientCollection : List<Patient>
    {
    }

    [DataContract]
    public class Patient : IExtensibleDataObject
    {
        #region IExtensibleDataObject Members
        public ExtensionDataObject ExtensionData { get; set; }
        #endregion
        /// <summary>
        /// Order values run from 1 to 27 in declaration order, so the element sequence matches the
        /// member list.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string patientVisitId { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 2)]
        public string firstName { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 3)]
        public string middleName { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 4)]
        public string lastName { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 5)]
        public string MRN { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 6)]
        public string visitNumber { get; set; }
        /// <summary>
        /// For this bool the same setting also drops false. A reader cannot tell false from absent,
        /// and both come back as false.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 7)]
        public bool dictationStatus { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 8)]
        public string address1 { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 9)]
        public string address2 { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 10)]
        public string city { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 11)]
        public string state { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 12)]
        public string zipCode { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 13)]
        public string country { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 14)]
        public string homePhoneNumber { get; set; }
        /// <summary>
        /// DOB, startDate and endDate are nullable, so each can be left out on its own.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 15)]
        public DateTime? DOB { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 16)]
        public string sex { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 17)]
        public string SSN { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 18)]
        public DateTime? startDate { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 19)]
        public DateTime? endDate { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 20)]
        public string reason { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 21)]
        public string location { get; set; }
        /// <summary>
        /// The care team travels inside the patient record as a nested collection.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 22)]
        public CareTeamMemberCollection careTeam { get; set; }
        /// <summary>
        /// patientId sits beside MRN, patientVisitId and visitNumber as separate strings, and
        /// nothing here links or checks them.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 23)]
        public string patientId { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 24)]
        public string visitStatus { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 25)]
        public string floor { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 26)]
        public string room { get; set; }
        [DataMember(EmitDefaultValue = false, Order = 27)]
        public string bed { get; set; }      
    }
}
