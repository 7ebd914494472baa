/*
 * Selection rule AccountsWithSiteOfAccountType, whose payload is a list of account type name
 * strings. serializeData stores m_accountTypeNames in the inherited m_data bytes with
 * BinaryFormatter. deserializeData rebuilds the list through a RuleDataBinder given List<string>.
 * ToString joins the names with commas.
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
	public class OrganizationWithSiteOfAccountType : SelectionRuleBase
	{
		//-------------------------------------------------------
		protected List<string> m_accountTypeNames;
		//-------------------------------------------------------
		public OrganizationWithSiteOfAccountType(Normenex.NAS.Objects.Dtso.SelectionRule r)
			: base(r)
		{
			m_ruleId = SelectionRulesEnum.AccountsWithSiteOfAccountType;
		}
		//-------------------------------------------------------
		public OrganizationWithSiteOfAccountType(List<string> accountTypeNames, Boolean hidden)
		{
			m_ruleId = SelectionRulesEnum.AccountsWithSiteOfAccountType;
			// Keeps the caller's list reference, so edits to it later show up at the next
			// serialization.
			m_accountTypeNames = accountTypeNames;
			m_hidden = hidden;
		}

		//-------------------------------------------------------
		override protected void serializeData()
		{
			m_data = null;

			MemoryStream ms = new MemoryStream();
			BinaryFormatter bformat = new BinaryFormatter();
			// Unlike the integer-list rules, this has no null check before Serialize runs.
			bformat.Serialize(ms, m_accountTypeNames );
			m_data = ms.ToArray();
		}

		//-------------------------------------------------------
		override protected void deserializeData()
		{
			// Unlike the integer-list rules, the list is not reset first. With no payload,
			// m_accountTypeNames keeps its previous value.
			if (m_data != null)
			{
				System.IO.MemoryStream outStream = new System.IO.MemoryStream(m_data);
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new BinaryFormatter();
				// Binder is consulted by the formatter to resolve type names, and it is set before
				// Deserialize so this read uses it.
				formatter.Binder = new RuleDataBinder(typeof(List<string>));

				m_accountTypeNames = (List<string>)formatter.Deserialize(outStream);
			}
		}

		//-------------------------------------------------------
		public override string ToString()
		{
			string nameList = "";
			foreach (string name in m_accountTypeNames)
			{
				// A comma is added only once the text is non-empty, so empty names shift the
				// separators. Example: ["A","B"] gives "A,B", ["","B"] gives "B", and ["A","","B"]
				// gives "A,,B".
				if (nameList.Length > 0)
					nameList += ",";
				nameList += name;
			}
			return String.Format("Organization has site with account type names {0}.", nameList);
		}
		//-------------------------------------------------------
		public List<string> AccountTypeNames
		{
			get { return m_accountTypeNames; }
			// Returns and replaces the field reference directly. m_data changes only when
			// serializeData runs.
			set { m_accountTypeNames = value; }
		}
	}
}
