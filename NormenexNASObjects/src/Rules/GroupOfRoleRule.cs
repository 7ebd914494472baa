/*
 * Selection rule GroupsOfRole, whose payload is a single RoleTypes value. serializeData writes
 * m_roleType into the inherited m_data bytes with BinaryFormatter. deserializeData reads it back
 * through a RuleDataBinder given RoleTypes. ToString maps the role to a display label, and
 * RoleType reads and writes the same field.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;

namespace Normenex.NAS.Objects.Rules
{
    public class GroupOfRoleRule : SelectionRuleBase
    {
        //-------------------------------------------------------
        protected RoleTypes m_roleType;
        //-------------------------------------------------------
        public GroupOfRoleRule(Normenex.NAS.Objects.Dtso.SelectionRule r)
            : base(r)
        {
            m_ruleId = SelectionRulesEnum.GroupsOfRole;
        }
        //-------------------------------------------------------
        public GroupOfRoleRule(RoleTypes roleType, Boolean hidden)
        {
            m_ruleId = SelectionRulesEnum.GroupsOfRole;
            m_roleType = roleType;
            m_hidden = hidden;
        }

        //-------------------------------------------------------
        override protected void serializeData()
        {
            m_data = null;

            // There is no null check here, unlike the list rules. m_roleType is an enum and so a
            // value type, which means every call produces a payload, including one for the zero
            // value.
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bformat = new BinaryFormatter();
            bformat.Serialize(ms, m_roleType);
            m_data = ms.ToArray();
        }

        //-------------------------------------------------------
        override protected void deserializeData()
        {
            // When there is no payload, m_roleType keeps whatever value it already held instead of
            // being reset.
            if (m_data != null)
            {
                System.IO.MemoryStream outStream = new System.IO.MemoryStream(m_data);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new BinaryFormatter();
                // The binder is set before Deserialize so the formatter resolves type names in the
                // stream through it for this read.
                formatter.Binder = new RuleDataBinder(typeof(RoleTypes));

                m_roleType = (RoleTypes)formatter.Deserialize(outStream);
            }
        }

        //-------------------------------------------------------
        public override string ToString()
        {
            string userLevel = string.Empty;
            string valueTemplate = "Groups of role type {0}."; 
            // Only seven roles have labels, and several labels differ from the enum member names.
            // Any other value returns an empty string, not the enum name. Example:
            // RoleTypes.Reporting gives "Groups of role type Reporting."
            switch (m_roleType)
            {
                case RoleTypes.NASAdministrator:
                    userLevel = string.Format(valueTemplate, "NMC Administrator");
                    break;
                case RoleTypes.DMMR:
                    userLevel = string.Format(valueTemplate, "DM360 Mobile Recorder");
                    break;
                case RoleTypes.TurboRecorder:
                    userLevel = string.Format(valueTemplate, "DM360 Recorder");
                    break;
                case RoleTypes.MTCollection:
                    userLevel = string.Format(valueTemplate, "MT Collection");
                    break;
                case RoleTypes.Reporting:
                    userLevel = string.Format(valueTemplate, "Reporting");
                    break;
                case RoleTypes.StreamingSpeech:
                    userLevel = string.Format(valueTemplate, "Speech Anywhere");
                    break;
                case RoleTypes.Author:
                    userLevel = string.Format(valueTemplate, "DM360 Author");
                    break;
                default:
                    userLevel = string.Empty;
                    break;
            }
            return userLevel;
        }
        //-------------------------------------------------------
        public RoleTypes RoleType
        {
            // The setter changes only the field. The stored m_data keeps the old role until
            // serializeData is called again.
            get { return m_roleType; }
            set { m_roleType = value; }
        }

    }
}
