/*
 * Carries a credential identity made of three optional strings and renders them as bracketed text
 * that tolerates nulls.
 */
using System.Linq;
using System.Text;
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Dtso
{
	[DataContractAttribute]
	public class SystemCredential : IExtensibleDataObject
	{
		/// <summary>
		/// Windows Sid
		/// </summary>
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public string id { get; set; }		
		/// <summary>
		/// First Name
		/// </summary>
		[DataMember(Order = 2, EmitDefaultValue = false)]
		public string firstname { get; set; }		
		/// <summary>
		/// Last Name
		/// </summary>
		[DataMember(Order = 3, EmitDefaultValue = false)]
		public string lastname { get; set; }
		/// <summary>
		/// ToString overide
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			try
			{
			// A null member prints as the literal word null, so id "S-1", firstname null and
			// lastname "Doe" give "id:[S-1] firstname:[null] lastname:[Doe] " with a trailing
			// space.
			sb.Append(string.Format("id:[{0}] ", (null == this.id ? "null" : this.id.ToString())));
			sb.Append(string.Format("firstname:[{0}] ", (null == this.firstname ? "null" : this.firstname.ToString())));
			sb.Append(string.Format("lastname:[{0}] ", (null == this.lastname ? "null" : this.lastname.ToString())));
			}
			catch { return ""; }
			
			return sb.ToString();
		}

		/// <summary>
		/// Holds elements that were received but are not in this contract, so they survive a
		/// deserialize and serialize round trip.
		/// </summary>
		public ExtensionDataObject ExtensionData { get; set; }
	}
}
