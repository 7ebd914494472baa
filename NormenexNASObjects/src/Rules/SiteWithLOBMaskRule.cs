/*
 * Selection rule SitesWithLOBMask, whose payload is one LinesOfBusiness value. serializeData
 * writes m_lobMask into the inherited m_data bytes with BinaryFormatter. deserializeData reads it
 * back through a RuleDataBinder given LinesOfBusiness. ToString embeds the value, and LOBMask
 * exposes the same field.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;

namespace Normenex.NAS.Objects.Rules
{
	public class SiteWithLOBMaskRule : SelectionRuleBase
	{
		//-------------------------------------------------------
		protected LinesOfBusiness m_lobMask;
		//-------------------------------------------------------
		public SiteWithLOBMaskRule(Normenex.NAS.Objects.Dtso.SelectionRule r)
			: base(r)
		{
			m_ruleId = SelectionRulesEnum.SitesWithLOBMask;
		}
		//-------------------------------------------------------
		public SiteWithLOBMaskRule(LinesOfBusiness lobMask, Boolean hidden)
		{
			m_ruleId = SelectionRulesEnum.SitesWithLOBMask;
			m_lobMask = lobMask;
			m_hidden = hidden;
		}

		//-------------------------------------------------------
		override protected void serializeData()
		{
			m_data = null;

			// Nothing is checked first: whatever m_lobMask holds is serialized as the payload.
			MemoryStream ms = new MemoryStream();
			BinaryFormatter bformat = new BinaryFormatter();
			bformat.Serialize(ms, m_lobMask);
			m_data = ms.ToArray();
		}

		//-------------------------------------------------------
		override protected void deserializeData()
		{
			// When there is no payload, m_lobMask keeps its current value.
			if (m_data != null)
			{
				System.IO.MemoryStream outStream = new System.IO.MemoryStream(m_data);
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new BinaryFormatter();
				// The binder must be on the formatter before Deserialize for this read to resolve
				// type names through it.
				formatter.Binder = new RuleDataBinder(typeof(LinesOfBusiness));

				m_lobMask = (LinesOfBusiness)formatter.Deserialize(outStream);
			}
		}

		//-------------------------------------------------------
		public override string ToString()
		{
			// The mask appears through its own ToString, so the text follows that type's
			// formatting.
			return String.Format("Sites with LobId that pass mask {0}.", m_lobMask);
		}
		//-------------------------------------------------------
		public LinesOfBusiness LOBMask
		{
			get { return m_lobMask; }
			// The setter leaves m_data stale until serializeData is called again.
			set { m_lobMask = value; }
		}
	}
}
