/*
 * Selection rule with id AccountsOnlyThisGroupsAccount and no parameters. Both constructors set
 * the id, and ToString returns a fixed label.
 */
using System;
using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;

namespace Normenex.NAS.Objects.Rules
{
    public class OrganizationOnlyThisGroupsOrgRule : SelectionRuleBase
    {
        public OrganizationOnlyThisGroupsOrgRule(Normenex.NAS.Objects.Dtso.SelectionRule r)
            : base(r)
        {
            m_ruleId = SelectionRulesEnum.AccountsOnlyThisGroupsAccount;
        }
        /////////////////////////////////////////////////////
        public OrganizationOnlyThisGroupsOrgRule(Boolean hidden)
        {
            m_ruleId = SelectionRulesEnum.AccountsOnlyThisGroupsAccount;
            m_hidden = hidden;
        }

        //-------------------------------------------------------
        override protected void deserializeData()
        {
            //Do Nothing
        }

        //-------------------------------------------------------
        override protected void serializeData()
        {
            // The two overrides treat the payload differently. serializeData clears m_data, but
            // deserializeData leaves it untouched, so bytes received with a stored rule stay in
            // m_data until the next serialization.
            m_data = null;
        }

        //-------------------------------------------------------
        public override string ToString()
        {
            string value = String.Format("This group's organization");
            return value;
        }
    }
}
