/*
 * Turns a stored SelectionRule record, which holds a numeric rule ID, a hidden flag and opaque
 * bytes, into a typed rule object and back again. Create validates the ID and uses a switch to
 * pick the concrete subclass; the record constructor copies the fields and then calls the
 * subclass's deserializeData to read settings from the bytes. ToSelectionRule reverses this, with
 * serializeData refilling m_data first. Three static ID lists classify each rule as an account,
 * site or group rule.
 */
using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace Normenex.NAS.Objects.Rules
{
    public abstract class SelectionRuleBase
    {
        /// <summary>
        /// Account rules; SITES_WITH_ACCT_TYPE and ORG_WITH_SITE_LOBMASK belong here, matching
        /// Create, which builds organization rule classes for both.
        /// </summary>
        public static List<SelectionRulesEnum> AccountRules = new List<SelectionRulesEnum>()
        {
            SelectionRulesEnum.ORG_IN_LIST,
            SelectionRulesEnum.ORG_LICENSE_TYPE,
            SelectionRulesEnum.ORG_WITH_SYSTEM_ROLE,
            SelectionRulesEnum.ALL_ORGS,
            SelectionRulesEnum.ORG_ONLY_THIS_GROUP_ORG,
            SelectionRulesEnum.SITES_WITH_ACCT_TYPE,
            SelectionRulesEnum.ORG_WITH_SITE_LOBMASK
        };

        public static List<SelectionRulesEnum> SiteRules = new List<SelectionRulesEnum>()
        {
            SelectionRulesEnum.ALL_SITES,
            SelectionRulesEnum.ALL_SITES_FOR_THIS_GROUP_ORG,
            SelectionRulesEnum.SITES_FOR_ORG,
            SelectionRulesEnum.SITE_IN_LIST,
            SelectionRulesEnum.SITE_OF_BUS_TYPE,
            SelectionRulesEnum.SITES_WITH_LOBMASK
        };

        /// <summary>
        /// Group rules; as written, no enum name appears in more than one of the three lists, so at
        /// most one Is*Rule flag is true.
        /// </summary>
        public static List<SelectionRulesEnum> GroupRules = new List<SelectionRulesEnum>()
        {
            SelectionRulesEnum.ALL_GROUPS,
            SelectionRulesEnum.GROUP_ALL_FOR_THIS_GROUP_ORG,
            SelectionRulesEnum.GROUP_FOR_SPECIFIC_ORG,            
            SelectionRulesEnum.GROUP_IN_LIST,
            SelectionRulesEnum.GROUP_OF_ROLE,
            SelectionRulesEnum.GROUP_THIS_GROUP
        };

        /// <summary>
        /// Exposed as a shared limit of 20; nothing in this class checks any list against it.
        /// </summary>
        public const int MaxUIDsInLists = 20;

        /// <summary>
        /// Rule settings in a layout known only to the subclass's serializeData and
        /// deserializeData; it is null after the parameterless constructor.
        /// </summary>
        protected byte[] m_data;
        protected SelectionRulesEnum m_ruleId;
        protected bool m_hidden;
        /// <summary>
        /// Stays 0 unless the two-argument Create sets it, and ToSelectionRule does not copy it
        /// into the record.
        /// </summary>
        protected int m_ruleUID;

        /// <summary>
        /// Builds a rule without reading data: deserializeData is not called, and m_ruleId holds
        /// the enum's zero value until something else sets it.
        /// </summary>
        public SelectionRuleBase()
        {
            this.m_data = null;
            this.m_ruleId = 0;
            this.m_hidden = false;
            this.m_ruleUID = 0;

        }

        /// <summary>
        /// deserializeData is abstract and called here, so the subclass override runs before the
        /// subclass constructor body and can rely only on field initializers and on m_data, which
        /// is null when the record carried none. A null record throws NullReferenceException.
        /// </summary>
        public SelectionRuleBase(SelectionRule r)
        {
            this.m_data = r.Data;
            // Create rejects undefined IDs before this point, but this cast itself checks nothing.
            this.m_ruleId = (SelectionRulesEnum)r.RuleId;
            this.m_hidden = r.Hidden;
            this.m_ruleUID = 0;

            deserializeData();
        }

        public static SelectionRuleBase Create(SelectionRule rule)
        {
            if (!Enum.IsDefined(typeof(SelectionRulesEnum), rule.RuleId))
            {
                throw new ArgumentOutOfRangeException("RuleId", "Is not a valid value.");
            }

            SelectionRulesEnum rueldId = (SelectionRulesEnum)rule.RuleId;
            switch (rueldId)
            {
                case SelectionRulesEnum.ORG_IN_LIST:
                    return new OrganizationInListRule(rule);
                case SelectionRulesEnum.ORG_LICENSE_TYPE:
                    return new OrganizationWithLicenseTypeRule(rule);
                case SelectionRulesEnum.ORG_WITH_SYSTEM_ROLE:
                    return new OrganizationWithSystemRule(rule);
                case SelectionRulesEnum.ALL_ORGS:
                    return new AllOrganizationsRule(rule);
                case SelectionRulesEnum.ORG_ONLY_THIS_GROUP_ORG:
                    return new OrganizationOnlyThisGroupsOrgRule(rule);
                case SelectionRulesEnum.SITES_WITH_ACCT_TYPE:
                    return new OrganizationWithSiteOfAccountType(rule);
                case SelectionRulesEnum.SITE_IN_LIST:
                    return new SiteInListRule(rule);
                case SelectionRulesEnum.ALL_SITES_FOR_THIS_GROUP_ORG:
                    return new SiteAllForThisGroupsOrgRule(rule);
                case SelectionRulesEnum.ALL_SITES:
                    return new AllSitesRule(rule);
                case SelectionRulesEnum.SITE_OF_BUS_TYPE:
                    return new SiteOfBusinessTypeRule(rule);
                case SelectionRulesEnum.SITES_FOR_ORG:
                    return new SiteForSpecificOrganizationRule(rule);
                case SelectionRulesEnum.GROUP_THIS_GROUP:
                    return new GroupThisGroupRule(rule);
                case SelectionRulesEnum.GROUP_ALL_FOR_THIS_GROUP_ORG:
                    return new GroupAllForThisGroupsOrgRule(rule);
                case SelectionRulesEnum.GROUP_IN_LIST:
                    return new GroupInListRule(rule);
                case SelectionRulesEnum.GROUP_OF_ROLE:
                    return new GroupOfRoleRule(rule);
                case SelectionRulesEnum.ALL_GROUPS:
                    return new AllGroupsRule(rule);
                case SelectionRulesEnum.GROUP_FOR_SPECIFIC_ORG:
                    return new GroupForSpecificOrganizationRule(rule);
                case SelectionRulesEnum.ORG_WITH_SITE_LOBMASK:
                    return new OrganizationWithSiteLOBMask(rule);
                case SelectionRulesEnum.SITES_WITH_LOBMASK:
                    return new SiteWithLOBMaskRule(rule);
            }

            // Reached only by a defined ID that has no case above, so such an ID yields null
            // instead of an exception.
            return null;
        }
        public static SelectionRuleBase Create(SelectionRule rule, int ruleUID)
        {
            SelectionRuleBase ruleBase = Create(rule);
            
            // If Create returned null for an ID without a case, this line throws
            // NullReferenceException.
            ruleBase.m_ruleUID = ruleUID;

            return ruleBase;
        }

        /// <summary>
        /// A null collection gives an empty list. Each element goes through the one-argument
        /// Create, so an undefined ID throws and abandons the whole list, an ID without a case adds
        /// a null entry, and every RuleUID stays 0.
        /// </summary>
        public static List<SelectionRuleBase> CreateList(Normenex.NAS.Objects.Dtso.SelectionRuleCollection rules)
        {
            var result = new List<SelectionRuleBase>();
            if (rules == null)
            {
                return result;
            }

            foreach (var rule in rules)
            {
                result.Add(Create(rule));
            }

            return result;
        }

        /// <summary>
        /// serializeData runs first, so m_data reflects the rule's current settings before it goes
        /// into the record; RuleUID is not carried over.
        /// </summary>
        public Normenex.NAS.Objects.Dtso.SelectionRule ToSelectionRule()
        {
            this.serializeData();

            Normenex.NAS.Objects.Dtso.SelectionRule rule = new Dtso.SelectionRule();
            rule.Hidden = this.m_hidden;
            rule.Data = this.m_data;
            rule.RuleId = (int)this.m_ruleId;

            return rule;
        }

        public abstract override string ToString();

        protected abstract void serializeData();

        /// <summary>
        /// Overrides read m_data into their own fields while the base constructor is still running,
        /// and m_data is null when the record's Data was null.
        /// </summary>
        protected abstract void deserializeData();

        /// <summary>
        /// Lets a rule's data be read back only as the type that the rule writes. Type names are
        /// compared without their assembly parts, so data written under another framework version
        /// still reads.
        /// </summary>
        protected sealed class RuleDataBinder : SerializationBinder
        {
            private readonly Type m_type;

            public RuleDataBinder(Type type)
            {
                m_type = type;
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                if (WithoutAssemblies(typeName) == WithoutAssemblies(m_type.FullName))
                    return m_type;
                throw new SerializationException("Unexpected type in rule data.");
            }

            private static string WithoutAssemblies(string typeName)
            {
                return Regex.Replace(typeName ?? "", @",[^\[\]]*", "");
            }
        }


        public SelectionRulesEnum RuleId
        {
            get
            {
                return this.m_ruleId;
            }
        }

        public bool Hidden
        {
            get
            {
                return this.m_hidden;
            }
        }

        public bool IsAccountRule
        {
            get
            {
                return AccountRules.Contains(this.m_ruleId);
            }
        }

        public bool IsSiteRule
        {
            get
            {
                return SiteRules.Contains(this.m_ruleId);
            }
        }

        public bool IsGroupRule
        {
            get
            {
                return GroupRules.Contains(this.m_ruleId);
            }
        }

        /// <summary>
        /// Checks AccountRules, then SiteRules, then GroupRules, and returns the first match, so
        /// SITES_WITH_LOBMASK gives Site; a defined ID in none of the lists gives General.
        /// </summary>
        public SelectionRuleObjectTypeEnum ObjectType
        {
            get
            {
                if (AccountRules.Contains(this.m_ruleId))
                {
                    return SelectionRuleObjectTypeEnum.Account;
                }
                if (SiteRules.Contains(this.m_ruleId))
                {
                    return SelectionRuleObjectTypeEnum.Site;
                }
                if (GroupRules.Contains(this.m_ruleId))
                {
                    return SelectionRuleObjectTypeEnum.Group;
                }
                return SelectionRuleObjectTypeEnum.General;
            }
        }

        public int RuleUID
        {
            get
            {
                return this.m_ruleUID;
            }
        }
    }
}
