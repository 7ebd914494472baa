/*
 * Selection rule AccountsInList, whose payload is a list of integer organization UIDs.
 * serializeData stores m_uids in the inherited m_data bytes using BinaryFormatter. deserializeData
 * rebuilds the list through a RuleDataBinder given List<int>. ToString prints the UIDs in braces,
 * and UIDS exposes the same list object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;

namespace Normenex.NAS.Objects.Rules
{
    public class OrganizationInListRule : SelectionRuleBase
    {
        //-------------------------------------------------------
        protected List<int> m_uids;
        //-------------------------------------------------------
        public OrganizationInListRule(Normenex.NAS.Objects.Dtso.SelectionRule r)
            : base(r)
        {
            m_ruleId = SelectionRulesEnum.AccountsInList;
        }
        //-------------------------------------------------------
        public OrganizationInListRule(List<int> uids, Boolean hidden)
        {
            m_ruleId = SelectionRulesEnum.AccountsInList;
            // Stores the caller's list reference, not a copy, so later edits to that list are
            // picked up at the next serialization.
            m_uids = uids;
            m_hidden = hidden;
        }

        //-------------------------------------------------------
        override protected void deserializeData()
        {
            // Reset to an empty list first, so after this call m_uids is never null, even when no
            // payload was received.
            m_uids = new List<int>();

            if (m_data != null)
            {
                System.IO.MemoryStream outStream = new System.IO.MemoryStream(m_data);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new BinaryFormatter();
                // Binder is the SerializationBinder the formatter consults to resolve stream type
                // names. It must be assigned before Deserialize to affect this read.
                formatter.Binder = new RuleDataBinder(typeof(List<int>));

                m_uids = (List<int>)formatter.Deserialize(outStream);
            }
        }

        //-------------------------------------------------------
        override protected void serializeData()
        {
            // Cleared first so that a null list stores no bytes and leaves no earlier payload
            // behind. deserializeData turns that null back into an empty list.
            m_data = null;
            if (m_uids != null)
            {
                MemoryStream ms = new MemoryStream();
                BinaryFormatter bformat = new BinaryFormatter();
                bformat.Serialize(ms, m_uids);
                m_data = ms.ToArray();
            }
        }

        //-------------------------------------------------------
        public List<int> UIDS
        {
            get { return m_uids; }
            // Replacing the list does not touch m_data until serializeData runs again.
            set { m_uids = value; }
        }

        public override string ToString()
        {
            string value = "Organizations in List: {";
            bool firstOne = true;
            // A null list prints as empty braces. Example: {5, 9} gives "Organizations in List:
            // {5,9}", with the comma coming only after the first item.
            foreach(int accountId in m_uids ?? new List<int>())
            {
                if(firstOne)
                {
                    value += String.Format("{0}", accountId);
                }
                else
                {
                    value += String.Format(",{0}", accountId);
                }
                firstOne = false;
            }
            value += "}";
            return value;
        }
    }
}
