/*
 * nas: selection rules of NormenexNASObjects of several kinds, made from typed UIDs and stored as SelectionRule
 * records the way the service keeps them; each record is built back through Create and shown,
 * the list is rebuilt through CreateList, and the records and a fault are written as the service
 * sends them (DataContract).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;
using Normenex.NAS.Objects.Faults;
using Normenex.NAS.Objects.Rules;

public static partial class Program
{
    static int Nas(List<int> uids)
    {
        var made = new SelectionRuleBase[]
        {
            new OrganizationInListRule(uids, false),
            new OrganizationWithLicenseTypeRule(LicenseTypes.CLU, false),
            new SiteInListRule(uids, false),
            new SiteForSpecificOrganizationRule(uids.FirstOrDefault(), false),
            new GroupOfRoleRule(RoleTypes.Author, true),
            new AllGroupsRule(false),
        };
        var records = new SelectionRuleCollection();
        records.AddRange(made.Select(rule => rule.ToSelectionRule()));

        foreach (SelectionRule record in records.Concat(new[] { new SelectionRule { RuleId = 99 } }))
        {
            try
            {
                SelectionRuleBase rule = SelectionRuleBase.Create(record);
                Console.WriteLine("{0} {1}: {2} hidden={3} account={4} site={5} group={6} type={7}", record.RuleId, rule.RuleId,
                    rule, rule.Hidden, rule.IsAccountRule, rule.IsSiteRule, rule.IsGroupRule, rule.ObjectType);
            }
            catch (ArgumentOutOfRangeException e)
            {
                Console.WriteLine("{0}: {1}", record.RuleId, e.Message);
            }
        }

        foreach (SelectionRuleBase rule in SelectionRuleBase.CreateList(records))
        {
            Console.WriteLine("rebuilt: {0}", rule);
        }

        Console.WriteLine(ToXml(records));
        Console.WriteLine(ToXml(new ServiceFault { Description = "RuleId: Is not a valid value.", ErrorCode = 99 }));
        return 0;
    }
}
