/*
 * Selection rule SitesOfBusinessType, whose payload is one business type string. serializeData
 * writes m_businessType into the inherited m_data bytes with BinaryFormatter. deserializeData
 * reads it back through a RuleDataBinder given string. ToString embeds the string, and
 * BusinessType reads and writes the same field.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;

namespace Normenex.NAS.Objects.Rules
{
    public class SiteOfBusinessTypeRule : SelectionRuleBase
    {
        //-------------------------------------------------------
        protected string m_businessType;
        //-------------------------------------------------------
        public SiteOfBusinessTypeRule(Normenex.NAS.Objects.Dtso.SelectionRule r)
            : base(r)
        {
            m_ruleId = SelectionRulesEnum.SitesOfBusinessType;
        }
        //-------------------------------------------------------
        public SiteOfBusinessTypeRule(string businessType, Boolean hidden)
        {
            m_ruleId = SelectionRulesEnum.SitesOfBusinessType;
            m_businessType = businessType;
            m_hidden = hidden;
        }

        //-------------------------------------------------------
        override protected void serializeData()
        {
            m_data = null;

            // Nothing is checked before serializing: the current string becomes the payload.
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bformat = new BinaryFormatter();
            bformat.Serialize(ms, m_businessType);
            m_data = ms.ToArray();
        }

        //-------------------------------------------------------
        override protected void deserializeData()
        {
            // When there is no payload, m_businessType keeps the value it already held.
            if (m_data != null)
            {
                System.IO.MemoryStream outStream = new System.IO.MemoryStream(m_data);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new BinaryFormatter();
                // The binder is set before Deserialize, so the formatter resolves this stream's
                // type names through it.
                formatter.Binder = new RuleDataBinder(typeof(string));

                m_businessType = (string)formatter.Deserialize(outStream);
            }
        }

        //-------------------------------------------------------
        public override string ToString()
        {
            // String.Format renders a null argument as empty text. Example: "Clinic" gives "Site's
            // business type string Clinic."
            return String.Format("Site's business type string {0}.", m_businessType);
        }
        //-------------------------------------------------------
        public string BusinessType
        {
            get { return m_businessType; }
            // Setting BusinessType does not rewrite m_data until serializeData runs again.
            set { m_businessType = value; }
        }
    }
}
