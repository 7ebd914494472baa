/*
 * Selection rule with id AccountsAll and no parameters. Both constructors set the id, and both
 * data overrides clear m_data, so only the id and hidden flag describe it.
 */
using System;
using Normenex.NAS.Constants;

namespace Normenex.NAS.Objects.Rules
{
	public class AllOrganizationsRule : SelectionRuleBase
	{
        public AllOrganizationsRule(Normenex.NAS.Objects.Dtso.SelectionRule r)
            : base(r)
		{
            m_ruleId = SelectionRulesEnum.AccountsAll;
		}
		//-------------------------------------------------------
		public AllOrganizationsRule(Boolean hidden)
		{
            m_ruleId = SelectionRulesEnum.AccountsAll;
			m_hidden = hidden;
		}

		//-------------------------------------------------------
		override protected void deserializeData()
		{
			// There is no payload to read, so any stored bytes are dropped here.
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
            return "All Organizations";
        }
    }
}
