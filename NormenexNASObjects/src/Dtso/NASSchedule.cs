/*
 * Carries one schedule row as public nullable fields, so any column can be sent as absent. The
 * fields fall into groups: recurrence settings for daily, weekly and monthly patterns, and a run
 * window of start and end dates. Other fields hold run bookkeeping such as last start, last
 * completion, next run and run count. The rest are generic string, integer, date and byte payload
 * slots. No DataMember sets an Order, so the serializer writes members in alphabetical order
 * rather than declaration order.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class NASSchedule : IExtensibleDataObject
    {
        #region IExtensibleDataObject Members
        public ExtensionDataObject ExtensionData { get; set; }
        #endregion


        [DataMember]
        public Nullable<int> UniqueId;
        [DataMember]
        public Nullable<byte> OccuranceType;
        [DataMember]
        public Nullable<byte> DailyEveryHowManyDays;
        [DataMember]
        public Nullable<byte> WeeklyEveryHowManyWeeks;
        /// <summary>
        /// A byte holds at most eight flag bits. Which bit means what is decided by the code that
        /// reads the field.
        /// </summary>
        [DataMember]
        public Nullable<byte> WeeklyOnWhatDaysMask;
        [DataMember]
        public Nullable<byte> MonthlyWhatDayOfEveryMonth;
        [DataMember]
        public Nullable<byte> MonthlyWhichWeekOfEveryMonth;
        [DataMember]
        public Nullable<byte> MonthlyWhichDayOfWeek;
        [DataMember]
        public Nullable<int> DailyOccursOnceAt;
        [DataMember]
        public Nullable<byte> DailyOccursEveryWhat;
        [DataMember]
        public Nullable<Int16> DailyOccursEveryHowMany;
        [DataMember]
        public Nullable<Int16> DailyStartingTime;
        [DataMember]
        public Nullable<Int16> DailyEndingTime;
        [DataMember]
        public Nullable<System.DateTime> DurationStartingDate;
        [DataMember]
        public Nullable<System.DateTime> DurationEndingDate;
        /// <summary>
        /// This is a nullable byte rather than a bool, so it has three states: null, zero or any
        /// nonzero value.
        /// </summary>
        [DataMember]
        public Nullable<byte> DurationHasEndingDate;
        [DataMember]
        public Nullable<System.DateTime> LastDateStarted;
        [DataMember]
        public Nullable<System.DateTime> LastDateCompleted;
        [DataMember]
        public Nullable<System.DateTime> WillRunNextAt;
        [DataMember]
        public string StringData1;
        [DataMember]
        public string StringData2;
        [DataMember]
        public string StringData3;
        [DataMember]
        public Nullable<byte> MonthlyOccuranceType;
        [DataMember]
        public Nullable<byte> DailyFrequencyType;
        [DataMember]
        public Nullable<byte> MonthlyEveryHowManyDayMonths;
        [DataMember]
        public Nullable<byte> MonthlyEveryHowManyTheMonths;
        [DataMember]
        public Nullable<byte> EventType;
        /// <summary>
        /// Same three-state byte form as DurationHasEndingDate. Readers must decide how null
        /// differs from zero.
        /// </summary>
        [DataMember]
        public Nullable<byte> InProgress;
        [DataMember]
        public Nullable<byte> HowManyRunsType;
        [DataMember]
        public Nullable<int> NumberOfTimesRun;
        [DataMember]
        public Nullable<Int16> SmallIntData1;
        [DataMember]
        public Nullable<Int16> SmallIntData2;
        [DataMember]
        public Nullable<int> IntData1;
        [DataMember]
        public string InProgressOnNASSystem;
        [DataMember]
        public string StringData4;
        [DataMember]
        public Nullable<System.DateTime> DateData1;
        /// <summary>
        /// The serializer writes a byte array as base64, and null and empty arrays stay distinct.
        /// </summary>
        [DataMember]
        public byte[] ObjectData;
        [DataMember]
        public Nullable<int> IntData2;
        [DataMember]
        public Nullable<int> IntData3;
    }
}
