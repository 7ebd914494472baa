/*
 * Keeps one target organization UID as a selection rule and moves it into and out of the inherited
 * byte array m_data. serializeData writes the long with a BinaryFormatter. deserializeData reads
 * it back through a nested binder that accepts only the long type name and throws
 * SerializationException on any other. Both constructors set the rule id to
 * Group_For_Specific_Organization.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;

namespace Normenex.NAS.Objects.Rules
{
    /// <summary>
    /// Returns a list of groups that belong to a specific organization
    /// to which the caller has access rights.
    /// </summary>
    public class GroupForSpecificOrganizationRule : SelectionRuleBase
    {
        /// <summary>
        /// Stays zero until the ad hoc constructor, the property or deserializeData sets it.
        /// </summary>
        protected long m_organizationUID; // target organization group UID

        #region --- constructor ---
        /// <summary>
        /// Passes the stored rule to the base constructor and does not set m_organizationUID here.
        /// </summary>
        public GroupForSpecificOrganizationRule(Normenex.NAS.Objects.Dtso.SelectionRule r) : base(r)
        {
            m_ruleId = Constants.SelectionRulesEnum.Group_For_Specific_Organization;
        }

        /// <summary>
        /// Create a rule for use as an ad hoc report
        /// </summary>
        /// <param name="organizationUID">Target organization UID</param>
        /// <param name="hidden">Hidden flag</param>
        public GroupForSpecificOrganizationRule(
            long organizationUID,
            bool hidden)
        {
            m_ruleId = Constants.SelectionRulesEnum.Group_For_Specific_Organization;
            m_organizationUID = organizationUID;
            m_hidden = hidden;
        }
        #endregion constructor

        #region --- serialization ---

        #region --- serialize ---
        protected override void serializeData()
        {
            m_data = null;
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            // The long is boxed and written with its type name, which is the name the binder
            // checks when reading it back.
            bf.Serialize(ms, m_organizationUID);
            m_data = ms.ToArray();
        }
        #endregion serialize

        #region --- deserialize ---
        protected override void deserializeData()
        {
            // With no stored data the UID keeps its current value.
            if (m_data != null)
            {
                MemoryStream ms = new MemoryStream(m_data);
                BinaryFormatter bf = new BinaryFormatter();
                // The binder limits the stream to the System.Int64 type name, so the cast below
                // unboxes a long; any other type stops deserialization with a
                // SerializationException.
                bf.Binder = new OrganizationUIDBinder();
                m_organizationUID = (long)(bf.Deserialize(ms));
            }
        }

        /// <summary>
        /// Only allows the organization UID type to be read back.
        /// </summary>
        private sealed class OrganizationUIDBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Compares only the type name and ignores assemblyName.
                if (typeName == typeof(long).FullName)
                    return typeof(long);
                throw new SerializationException("Unexpected type in rule data.");
            }
        }
        #endregion deserialize

        #endregion serialization

        #region --- public methods ---

        public override string ToString()
        {
            // For UID 42 this gives "Groups for Organization UID 42".
            return string.Format("Groups for Organization UID {0}", m_organizationUID);
        }
        #endregion public methods

        #region --- public properties

        /// <summary>
        /// Organization UID
        /// </summary>
        public long OrganizationUID
        {
            get { return m_organizationUID; }
            set { m_organizationUID = value; }
        }
        #endregion public properties
    }
}
