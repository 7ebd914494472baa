/*
 * Builds up call statistics for one method: a count, plus the last, smallest and largest durations
 * and when each was seen. A caller creates one per method name and calls Update after each call.
 * Update raises the count first, then folds the duration into the last, min and max fields.
 * IsValid turns false once the count has reached int.MaxValue, since later calls are no longer
 * counted.
 */
using System;
using System.Linq;
using Normenex.NAS.Objects;
using Normenex.NAS.Objects.Dtso;
using System.Runtime.Serialization;
using Normenex.NAS.Utilities;
using Normenex.NAS.Constants;


namespace Normenex.NAS.Objects.Dtso
{
    [DataContract]
    public class ServiceCallStatistic : IExtensibleDataObject
    {
        #region IExtensibleDataObject Members
        public ExtensionDataObject ExtensionData { get; set; }
        #endregion

        [DataMember(Order = 1)]
        public string MethodName { get; set; }
        [DataMember(Order = 2)]
        public int Count { get; set; }
        [DataMember(Order = 3)]
        public double LastDuration { get; set; }
        [DataMember(Order = 4)]
        public DateTime LastDurationDateTime { get; set; }
        [DataMember(Order = 5)]
        public double MaxDuration { get; set; }
        [DataMember(Order = 6)]
        public DateTime MaxDurationDateTime { get; set; }
        [DataMember(Order = 7)]
        public double MinDuration { get; set; }
        [DataMember(Order = 8)]
        public DateTime MinDurationDateTime { get; set; }
        [DataMember(Order = 9)]
        public bool Overflowed { get; set; }

        /// <summary>
        /// Min and max start at opposite extremes, so the first Update replaces both. For example,
        /// a first duration of 12.5 sets min and max to 12.5. Their timestamps stay
        /// default(DateTime) until then.
        /// </summary>
        public ServiceCallStatistic(string methodName)
        {
            this.MethodName = methodName;
            this.Count = 0;
            this.LastDuration = 0.0f;
            this.MaxDuration = int.MinValue;
            this.MinDuration = int.MaxValue;
            this.Overflowed = false;
        }

        public bool IsValid()
        {
            return !this.Overflowed;
        }
        public void Update(double duration, DateTime timeOfCall)
        {
            // Durations are still updated after the count overflows, because IncrementCount sets a
            // flag instead of throwing.
            try
            {
                this.IncrementCount();
                this.UpdateDuration(duration, timeOfCall);
            }
            catch
            {
                // as this part of information update could be called very often,
                // we want not to worry too much about the consistent of variables
            }
        }

        private void IncrementCount()
        {
            // At int.MaxValue the count stops growing and only the flag is set, so the stored
            // count never wraps to a negative value.
            if (this.Count < int.MaxValue)
            {
                this.Count++;
            }
            else
            {
                this.Overflowed = true;
            }
        }

        private void UpdateDuration(double duration, DateTime timeOfCall)
        {
            this.LastDuration = duration;
            this.LastDurationDateTime = timeOfCall;
            // Strict comparisons keep the earlier time of call when a later call ties the current
            // min or max.
            if (this.MinDuration > duration)
            {
                this.MinDuration = duration;
                this.MinDurationDateTime = timeOfCall;
            }
            if (this.MaxDuration < duration)
            {
                this.MaxDuration = duration;
                this.MaxDurationDateTime = timeOfCall;
            }
        }

    }
}
