/*
 * Selection rule with id GroupsThisGroup and no parameters. Both constructors set the id, and the
 * serialize and deserialize overrides keep m_data null, so the rule is described only by its id
 * and hidden flag.
 */
using System;
using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;

namespace Normenex.NAS.Objects.Rules
{
    public class GroupThisGroupRule : SelectionRuleBase
    {
        public GroupThisGroupRule(Normenex.NAS.Objects.Dtso.SelectionRule r)
            : base(r)
        {
            m_ruleId = SelectionRulesEnum.GroupsThisGroup;
        }
        public GroupThisGroupRule(Boolean hidden)
        {
            m_ruleId = SelectionRulesEnum.GroupsThisGroup;
            m_hidden = hidden;
        }

        //-------------------------------------------------------
        override protected void deserializeData()
        {
            // There is no payload, so bytes received with a stored rule are discarded.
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
            return "This group only";
        }
    }
}
