/*
 * Reports cloud migration progress: a nullable byte status, a result code and text, the current
 * operation, and the users whose logins conflict.
 */
using System;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	[DataContract]
	public class CloudMigrationStatus : IExtensibleDataObject
	{
		/// <summary>
		/// Status and ResultCode are nullable, so a sender can leave either one unset.
		/// </summary>
		[DataMember(Order = 1)]
		public Byte? Status { get; set; }
		[DataMember(Order = 2)]
		public int? ResultCode { get; set; }
		[DataMember(Order = 3)]
		public string ResultString { get; set; }
		[DataMember(Order = 4)]
		public ConflictUserCollection ConflictUsers { get; set; }
		[DataMember(Order = 5)]
		public string CurrentOperation { get; set; }

		public ExtensionDataObject ExtensionData { get; set; }
	}
}
