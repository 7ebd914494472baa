/*
 * Selection rule with id SitesAllNonCloned and no parameters. Both constructors set the id, and
 * the serialize and deserialize overrides leave m_data null, so the rule carries only its id and
 * hidden flag.
 */
using System;
using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;

namespace Normenex.NAS.Objects.Rules
{
    public class AllSitesRule : SelectionRuleBase
    {
        public AllSitesRule(Normenex.NAS.Objects.Dtso.SelectionRule r)
            : base(r)
        {
            m_ruleId = SelectionRulesEnum.SitesAllNonCloned;
        }
        /////////////////////////////////////////////////////
        public AllSitesRule(Boolean hidden)
        {
            m_ruleId = SelectionRulesEnum.SitesAllNonCloned;
            m_hidden = hidden;
        }

        //-------------------------------------------------------
        override protected void deserializeData()
        {
            // There is nothing to read back, so any payload received with a stored rule is
            // discarded.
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
            return "All Sites";
        }
    }
}
