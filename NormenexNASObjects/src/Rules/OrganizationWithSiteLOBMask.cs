/*
 * Selection rule AccountsWithSiteLOBMask, whose payload is one LinesOfBusiness value.
 * serializeData writes m_lobMask into the inherited m_data bytes with BinaryFormatter.
 * deserializeData reads it back through a RuleDataBinder given LinesOfBusiness. ToString embeds
 * the value, and LOBMask reads and writes the same field.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;

namespace Normenex.NAS.Objects.Rules
{
	public class OrganizationWithSiteLOBMask : SelectionRuleBase
	{
		//-------------------------------------------------------
		protected LinesOfBusiness m_lobMask;
		//-------------------------------------------------------
		public OrganizationWithSiteLOBMask(Normenex.NAS.Objects.Dtso.SelectionRule r)
			: base(r)
		{
			m_ruleId = SelectionRulesEnum.AccountsWithSiteLOBMask;
		}
		//-------------------------------------------------------
		public OrganizationWithSiteLOBMask(LinesOfBusiness lobMask, Boolean hidden)
		{
			m_ruleId = SelectionRulesEnum.AccountsWithSiteLOBMask;
			m_lobMask = lobMask;
			m_hidden = hidden;
		}

		//-------------------------------------------------------
		override protected void serializeData()
		{
			m_data = null;

			// Nothing is checked before serializing: whatever m_lobMask holds becomes the payload.
			MemoryStream ms = new MemoryStream();
			BinaryFormatter bformat = new BinaryFormatter();
			bformat.Serialize(ms, m_lobMask);
			m_data = ms.ToArray();
		}

		//-------------------------------------------------------
		override protected void deserializeData()
		{
			// When there is no payload, m_lobMask keeps the value it already held.
			if (m_data != null)
			{
				System.IO.MemoryStream outStream = new System.IO.MemoryStream(m_data);
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new BinaryFormatter();
				// The binder goes on the formatter before Deserialize, so type names in this
				// stream are resolved through it.
				formatter.Binder = new RuleDataBinder(typeof(LinesOfBusiness));

				m_lobMask = (LinesOfBusiness)formatter.Deserialize(outStream);
			}
		}

		//-------------------------------------------------------
		public override string ToString()
		{
			// The mask is placed into the text through its own ToString, so the output follows
			// that type's formatting.
			return String.Format("Organization has sites that pass the LOB mask {0}.", m_lobMask);
		}
		//-------------------------------------------------------
		public LinesOfBusiness LOBMask
		{
			get { return m_lobMask; }
			// Changing LOBMask leaves the stored m_data stale until serializeData runs again.
			set { m_lobMask = value; }
		}
	}
}
