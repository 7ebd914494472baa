/*
 * Selection rule SitesInAccount, whose payload is a single long organization UID. serializeData
 * writes it into the inherited m_data bytes with BinaryFormatter. deserializeData reads it back
 * through a RuleDataBinder given long. ToString shows the UID, and OrganizationUID reads and
 * writes the same field.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;

namespace Normenex.NAS.Objects.Rules
{
    public class SiteForSpecificOrganizationRule : SelectionRuleBase
    {
        //-------------------------------------------------------
        protected long m_organizationUID;
        //-------------------------------------------------------
        public SiteForSpecificOrganizationRule(Normenex.NAS.Objects.Dtso.SelectionRule r)
            : base(r)
        {
            m_ruleId = SelectionRulesEnum.SitesInAccount;
        }
        //-------------------------------------------------------
        public SiteForSpecificOrganizationRule(long organizationUID, Boolean hidden)
        {
            m_ruleId = SelectionRulesEnum.SitesInAccount;
            m_organizationUID = organizationUID;
            m_hidden = hidden;
        }

        //-------------------------------------------------------
        override protected void serializeData()
        {
            m_data = null;

            MemoryStream ms = new MemoryStream();
            BinaryFormatter bformat = new BinaryFormatter();
            // The long is boxed and serialized, so every call writes a payload. Zero is stored
            // like any other value.
            bformat.Serialize(ms, m_organizationUID);
            m_data = ms.ToArray();
        }

        //-------------------------------------------------------
        override protected void deserializeData()
        {
            // When there is no payload, m_organizationUID keeps its prior value, which is zero
            // unless set.
            if (m_data != null)
            {
                System.IO.MemoryStream outStream = new System.IO.MemoryStream(m_data);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new BinaryFormatter();
                // The binder goes on the formatter before Deserialize, so this read resolves type
                // names through it.
                formatter.Binder = new RuleDataBinder(typeof(long));

                // Unboxing with (long) requires the stream to hold a long exactly. A boxed int
                // would throw InvalidCastException.
                m_organizationUID = (long)formatter.Deserialize(outStream);
            }
        }

        //-------------------------------------------------------
        public override string ToString()
        {
            // Example: 42 gives "Sites for Organization UID 42". This text has no trailing period,
            // unlike most other rule labels.
            return String.Format("Sites for Organization UID {0}", m_organizationUID);
        }
        //-------------------------------------------------------
        public long OrganizationUID
        {
            get { return  m_organizationUID; }
            // The setter does not refresh m_data until serializeData runs again.
            set { m_organizationUID = value; }
        }

    }
}
