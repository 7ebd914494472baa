/*
 * Selection rule GroupsInList, whose payload is a list of integer group UIDs. serializeData turns
 * m_uids into the inherited m_data bytes with BinaryFormatter. deserializeData rebuilds m_uids
 * from those bytes through a RuleDataBinder given List<int>. ToString prints the list in braces.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;

namespace Normenex.NAS.Objects.Rules
{
    public class GroupInListRule : SelectionRuleBase
    {
        //-------------------------------------------------------
        protected List<int> m_uids;
        //-------------------------------------------------------
        public GroupInListRule(Normenex.NAS.Objects.Dtso.SelectionRule r)
            : base(r)
        {
            m_ruleId = SelectionRulesEnum.GroupsInList;
        }
        //-------------------------------------------------------
        public GroupInListRule(List<int> uids, bool hidden)
        {
            m_ruleId = SelectionRulesEnum.GroupsInList;
            // Keeps the caller's list reference, so changes made later to that list appear at the
            // next serialization.
            m_uids = uids;
            m_hidden = hidden;
        }

        //-------------------------------------------------------
        override protected void deserializeData()
        {
            // Starts from an empty list, so m_uids is never null after this call, even when m_data
            // is null.
            m_uids = new List<int>();

            if (m_data != null)
            {
                var outStream = new MemoryStream(m_data);
                var formatter = new BinaryFormatter();
                // Binder is the SerializationBinder the formatter consults to resolve type names
                // from the stream. It is set before Deserialize so this read uses it.
                formatter.Binder = new RuleDataBinder(typeof(List<int>));
                m_uids = (List<int>)formatter.Deserialize(outStream);
            }
        }

        //-------------------------------------------------------
        override protected void serializeData()
        {
            // Clearing first means a null list leaves no earlier payload behind. deserializeData
            // then reads null bytes back as an empty list.
            m_data = null;
            if (m_uids != null)
            {
                var ms = new MemoryStream();
                var bformat = new BinaryFormatter();
                bformat.Serialize(ms, m_uids);
                m_data = ms.ToArray();
            }
        }

        //-------------------------------------------------------
        public List<int> UIDS
        {
            // Returns the field itself, not a copy. Setting it does not update m_data until
            // serializeData runs again.
            get { return m_uids; }
            set { m_uids = value; }
        }

        public override string ToString()
        {
            string value = "Groups in List: {";
            bool firstOne = true;
            // A null list prints as "Groups in List: {}". Example: {3, 7, 12} gives "Groups in
            // List: {3,7,12}".
            foreach(int groupId in m_uids ?? new List<int>())
            {
                if(firstOne)
                {
                    value += string.Format("{0}", groupId);
                }
                else
                {
                    value += string.Format(",{0}", groupId);
                }
                firstOne = false;
            }
            value += "}";
            return value;
        }
    }
}
