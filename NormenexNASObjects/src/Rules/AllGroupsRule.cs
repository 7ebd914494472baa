/*
 * Selection rule with id GroupsAllNonCloned and no parameters. Both constructors set the id, and
 * the serialize and deserialize overrides keep m_data null, so the rule carries nothing beyond its
 * id and hidden flag.
 */
using System;
using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;

namespace Normenex.NAS.Objects.Rules
{
    public class AllGroupsRule : SelectionRuleBase
    {
        public AllGroupsRule(Normenex.NAS.Objects.Dtso.SelectionRule r)
            : base(r)
        {
            m_ruleId = SelectionRulesEnum.GroupsAllNonCloned;
        }
        /////////////////////////////////////////////////////
        public AllGroupsRule(Boolean hidden)
        {
            m_ruleId = SelectionRulesEnum.GroupsAllNonCloned;
            m_hidden = hidden;
        }

        //-------------------------------------------------------
        override protected void deserializeData()
        {
            // There is no payload to read, so any bytes received with a stored rule are discarded.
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
            return "All Groups";
        }
    }
}
