/*
 * Selection rule with id GroupsForGroupsAccount and no parameters. Both constructors assign the
 * id, and both data overrides null out m_data, so only the id and hidden flag travel with the
 * rule.
 */
using System;
using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;

namespace Normenex.NAS.Objects.Rules
{
    public class GroupAllForThisGroupsOrgRule : SelectionRuleBase
    {
        public GroupAllForThisGroupsOrgRule(Normenex.NAS.Objects.Dtso.SelectionRule r)
            : base(r)
        {
            m_ruleId = SelectionRulesEnum.GroupsForGroupsAccount;
        }
        public GroupAllForThisGroupsOrgRule(Boolean hidden)
        {
            m_ruleId = SelectionRulesEnum.GroupsForGroupsAccount;
            m_hidden = hidden;
        }

        //-------------------------------------------------------
        override protected void deserializeData()
        {
            // There is no payload for this rule, so any received bytes are thrown away.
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
            return "All Groups for this group's Organization";
        }
    }
}
