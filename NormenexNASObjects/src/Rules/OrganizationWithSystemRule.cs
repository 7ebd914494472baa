/*
 * Selection rule AccountsWithSystemType, whose payload is a value of the nested SystemTypesEnum.
 * serializeData writes m_systemType into the inherited m_data bytes with BinaryFormatter.
 * deserializeData reads it back through a RuleDataBinder given SystemTypesEnum. ToString prints
 * the enum member name.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;

namespace Normenex.NAS.Objects.Rules
{
    public class OrganizationWithSystemRule : SelectionRuleBase
    {
        /// <summary>
        /// Member names appear verbatim in ToString. Example: EnterpriseExpress gives "Organization
        /// has system type EnterpriseExpress."
        /// </summary>
        public enum SystemTypesEnum
        {
            /// <summary>
            /// Unknown is the first member, so its value is zero. It is also the field
            /// initializer's value, so a rule never given a system type reports Unknown.
            /// </summary>
            Unknown,
            eScription,
            EnterpriseExpress
        }

        //-------------------------------------------------------
        protected SystemTypesEnum m_systemType = SystemTypesEnum.Unknown;
        //-------------------------------------------------------
        public OrganizationWithSystemRule(Normenex.NAS.Objects.Dtso.SelectionRule r)
            : base(r)
        {
            m_ruleId = SelectionRulesEnum.AccountsWithSystemType;
        }
        //-------------------------------------------------------
        public OrganizationWithSystemRule(SystemTypesEnum systemType, Boolean hidden)
        {
            m_ruleId = SelectionRulesEnum.AccountsWithSystemType;
            // Overwrites the Unknown set by the field initializer.
            m_systemType = systemType;
            m_hidden = hidden;
        }

        //-------------------------------------------------------
        override protected void serializeData()
        {
            m_data = null;

            // m_systemType is an enum and so a value type, so every call writes a payload,
            // including one for Unknown.
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bformat = new BinaryFormatter();
            bformat.Serialize(ms, m_systemType);
            m_data = ms.ToArray();
        }

        //-------------------------------------------------------
        override protected void deserializeData()
        {
            // When there is no payload, m_systemType keeps its prior value, which is Unknown
            // unless a constructor or setter changed it.
            if (m_data != null)
            {
                System.IO.MemoryStream outStream = new System.IO.MemoryStream(m_data);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new BinaryFormatter();
                // The binder is assigned before Deserialize, so the formatter resolves this
                // stream's type names through it.
                formatter.Binder = new RuleDataBinder(typeof(SystemTypesEnum));

                m_systemType = (SystemTypesEnum)formatter.Deserialize(outStream);
            }
        }

        //-------------------------------------------------------
        public override string ToString()
        {
            return String.Format("Organization has system type {0}.", m_systemType.ToString());
        }
        //-------------------------------------------------------
        public SystemTypesEnum SystemType
        {
            get { return m_systemType; }
            // The setter changes only the field. m_data is rewritten only by serializeData.
            set { m_systemType = value; }
        }
    }
}
