/*
 * Describes an account's id, name, session timeout, back-end type, features and patient id digit
 * limits.
 */
using System.Runtime.Serialization;

namespace Normenex.NAS.Objects.Demographics
{
	[DataContract]
	public class Account
	{
		public Account() 
		{ 
			// Starts features as an empty collection, so code that builds an Account can add to it
			// without a null check.
			features = new FeatureCollection(); 
		}

		[DataMember(Order=1)]
		public string id { get; set; }

		/// <summary>
		/// EmitDefaultValue = false leaves a member out of the output when it holds its default:
		/// null for strings, 0 for ints.
		/// </summary>
		[DataMember(Order = 2, EmitDefaultValue = false)]
		public string name { get; set; }

		[DataMember(Order = 3, EmitDefaultValue = false)]
		public int sessionTimeout { get; set; }

		[DataMember(Order = 4, EmitDefaultValue = false)]
		public string backEndSystemType { get; set; }

		[DataMember(Order = 5, EmitDefaultValue = false)]
		public FeatureCollection features { get; set; }

		[DataMember(Order = 6, EmitDefaultValue = false)]
		public int maxDigitsPatientId { get; set; }

		[DataMember(Order = 7, EmitDefaultValue = false)]
		public int maxDigitsPatientVisitId { get; set; }

		public  ExtensionDataObject   ExtensionData { get; set; }
	}

}
