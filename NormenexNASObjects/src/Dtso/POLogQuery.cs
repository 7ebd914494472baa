/*
 * Holds plain query values with nullable task and time bounds; it carries no DataContract
 * attributes.
 */
using System;

namespace Normenex.NAS.Objects.Dtso
{
  public class POLogQuery
  {
    public String LogType { get; set; }
    public int? TaskId { get; set; }
    public DateTime? StartTime { get; set; }
    public DateTime? EndTime { get; set; }
  }
}
