/*
 * Selection rule AccountsWithLicenseType, whose payload is a license-type Guid. BinaryFormatter is
 * not used here: serializeData stores the Guid's raw bytes in m_data, and deserializeData rebuilds
 * them with new Guid(byte[]). With no payload it falls back to LicenseTypes.NonPhysicianAuthor.
 * ToString maps the known LicenseTypes Guids to labels.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;

namespace Normenex.NAS.Objects.Rules
{
    public class OrganizationWithLicenseTypeRule : SelectionRuleBase
    {
        //-------------------------------------------------------
        protected Guid m_licenseType;
        //-------------------------------------------------------
        public OrganizationWithLicenseTypeRule(Normenex.NAS.Objects.Dtso.SelectionRule r)
            : base(r)
        {
            m_ruleId = SelectionRulesEnum.AccountsWithLicenseType;
        }
        //-------------------------------------------------------
        public OrganizationWithLicenseTypeRule(Guid licenseType, Boolean hidden)
        {
            m_ruleId = SelectionRulesEnum.AccountsWithLicenseType;
            m_hidden = hidden;
            m_licenseType = licenseType;
        }

        //-------------------------------------------------------
        override protected void serializeData()
        {
            // Guid.ToByteArray always returns 16 bytes. Guid is a value type, so a payload is
            // written on every call, including for Guid.Empty.
            m_data = m_licenseType.ToByteArray();
        }

        //-------------------------------------------------------
        override protected void deserializeData()
        {
            // This default survives only when m_data is null. Any payload, including an all-zero
            // one, replaces it.
            m_licenseType = LicenseTypes.NonPhysicianAuthor; //this is the default: PI677454 
            if (m_data != null)
            {
                // new Guid(byte[]) needs exactly 16 bytes and throws ArgumentException for any
                // other length.
                m_licenseType = new Guid(m_data);
            }
        }

        //-------------------------------------------------------
        public override string ToString()
        {
            string value = string.Empty;
            
            string templateString = "Organization has license type {0}."; 
            // Branches are checked in order and the first match wins. A Guid matching none of the
            // eight LicenseTypes values returns an empty string. Example: LicenseTypes.CLU gives
            // "Organization has license type CLU."
            if (m_licenseType == LicenseTypes.Author)
            {
                value = string.Format(templateString, "Physician Author");
            }
            else if(m_licenseType == LicenseTypes.NonPhysicianAuthor)
            {
                 value = string.Format(templateString, "Non-physician Author");
            }
            else if (m_licenseType == LicenseTypes.NASAdministrator)
            {
                value = string.Format(templateString, "NMC Administrator");
            }
            else if (m_licenseType == LicenseTypes.DMMR)
            {
                value = string.Format(templateString, "DM360 Mobile Recorder");

            }
            else if (m_licenseType == LicenseTypes.TurboRecorder)
            {
                value = string.Format(templateString, "DM360 Recorder");
            }
            else if (m_licenseType == LicenseTypes.StreamingSpeech)
            {
                value = string.Format(templateString, "Speech Anywhere");
            }
            else if (m_licenseType == LicenseTypes.CLU)
            {
                value = string.Format(templateString, "CLU");
            }
            else if (m_licenseType == LicenseTypes.CAPD)
            {
                value = string.Format(templateString, "DM360 M.D.Assist");
            }
            return value;
        }
        //-------------------------------------------------------
        public Guid LicenseTypeName
        {
            // Returns the raw Guid. The setter does not update m_data until serializeData runs
            // again.
            get { return  m_licenseType; }
            set { m_licenseType = value; }
        }

    }
}
