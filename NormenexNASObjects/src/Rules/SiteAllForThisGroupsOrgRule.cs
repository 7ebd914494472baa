/*
 * Selection rule with id SitesForGroupsAccount and no parameters. Both constructors set the id,
 * and the serialize and deserialize overrides set m_data to null, so only the id and hidden flag
 * travel with it.
 */
using System;
using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;

namespace Normenex.NAS.Objects.Rules
{
    public class SiteAllForThisGroupsOrgRule : SelectionRuleBase
    {
        public SiteAllForThisGroupsOrgRule(Normenex.NAS.Objects.Dtso.SelectionRule r)
            : base(r)
		{
            m_ruleId = SelectionRulesEnum.SitesForGroupsAccount;
		}
		//-------------------------------------------------------
		public SiteAllForThisGroupsOrgRule(Boolean hidden)
		{
            m_ruleId = SelectionRulesEnum.SitesForGroupsAccount;
			m_hidden = hidden;
		}

		//-------------------------------------------------------
		override protected void deserializeData()
		{
			// There is no payload, so any bytes received with a stored rule are discarded.
			m_data = null;
		}

		//-------------------------------------------------------
		override protected void serializeData()
		{
			m_data = null;
		}

        //-------------------------------------------------------
        public override string ToString()
        {
            return "All Sites for this group's Organization";
        }
    }
}
