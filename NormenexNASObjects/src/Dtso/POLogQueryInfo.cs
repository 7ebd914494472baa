/*
 * Plain holder of log query parameters. TaskId, StartTime and EndTime are nullable so they can be
 * left unset, while the two UIDs default to zero.
 */
using System;

namespace Normenex.NAS.Objects.Dtso
{
    public class POLogQueryInfo
    {
        public string LogType { get; set; }
        public int? TaskId { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public string NodeName { get; set; }
        public int UserUID { get; set; }
        public int AccountUID { get; set; }
    }
}
