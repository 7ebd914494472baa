/*
 * Snapshot of server uptime and service call history, including when that history was last reset
 * and how many times it has been reset.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	[DataContract]
	public class ServerStatistics : IExtensibleDataObject
	{
		[DataMember(Order = 1)]
		public ServiceCallStatistic[] ServiceCallHistory { get; set; }
		[DataMember(Order = 2)]
		public DateTime ServerStartTime { get; set; }
		[DataMember(Order = 3)]
		public DateTime? ServiceCallHistoryLastReset { get; set; }
		[DataMember(Order = 4)]
		public long ServiceCallHistoryNumberResets { get; set; }
		[DataMember(Order = 5)]
		public string ComputerName { get; set; }
		/// <summary>
		/// Shares order 5 with ComputerName, so the serializer places the pair alphabetically,
		/// ComputerName first.
		/// </summary>
		[DataMember(Order = 5)]
		public DateTime CurrentTime { get; set; }

		public ExtensionDataObject ExtensionData { get; set; }
	}
}
