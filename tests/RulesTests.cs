/*
 * Turns selection rules into their stored SelectionRule records and back through
 * SelectionRuleBase.Create and CreateList. It checks that the text, the hidden flag, the object
 * type and the rule id survive. It also checks that ids 0 and 20 are refused and that a license
 * rule with no license data takes a default.
 */
using System;
using System.Collections.Generic;
using Normenex.NAS.Constants;
using Normenex.NAS.Objects.Dtso;
using Normenex.NAS.Objects.Rules;
using Xunit;

public class RulesTests
{
    [Fact]
    public void RulesKeepTheirSettingsThroughTheirRecords()
    {
        var records = new SelectionRuleCollection
        {
            new OrganizationWithSiteOfAccountType(new List<string> { "clinic", "lab" }, true).ToSelectionRule(),
            new SiteOfBusinessTypeRule("radiology", false).ToSelectionRule(),
            new OrganizationWithLicenseTypeRule(LicenseTypes.DMMR, false).ToSelectionRule(),
        };
        // The rule class is rebuilt from each record, and the refused RuleIds below show that the
        // id decides it.
        List<SelectionRuleBase> rules = SelectionRuleBase.CreateList(records);

        Assert.Equal("Organization has site with account type names clinic,lab.", rules[0].ToString());
        Assert.True(rules[0].Hidden);
        Assert.Equal(SelectionRuleObjectTypeEnum.Account, rules[0].ObjectType);
        Assert.Equal(SelectionRuleObjectTypeEnum.Site, rules[1].ObjectType);
        Assert.Equal("Organization has license type DM360 Mobile Recorder.", rules[2].ToString());
        // Create's second argument becomes the rebuilt rule's RuleUID.
        Assert.Equal(7, SelectionRuleBase.Create(rules[2].ToSelectionRule(), 7).RuleUID);

        // A list rule made with no list prints an empty list.
        Assert.Equal("Sites in List: {}", new SiteInListRule(null, false).ToString());
        Assert.Equal("Groups in List: {}", new GroupInListRule(null, false).ToString());
        Assert.Equal("Organizations in List: {}", new OrganizationInListRule(null, false).ToString());
    }

    [Fact]
    public void CreateRefusesUndefinedRuleIdsAndLicenseDataDefaults()
    {
        Assert.Throws<ArgumentOutOfRangeException>(() => SelectionRuleBase.Create(new SelectionRule { RuleId = 0 }));
        // CreateList refuses a bad record the same way Create does, with the same exception.
        Assert.Throws<ArgumentOutOfRangeException>(() => SelectionRuleBase.CreateList(new SelectionRuleCollection { new SelectionRule { RuleId = 20 } }));
        // A record that only names ORG_LICENSE_TYPE and carries no license data prints
        // Non-physician Author.
        Assert.Equal("Organization has license type Non-physician Author.",
            SelectionRuleBase.Create(new SelectionRule { RuleId = (int)SelectionRulesEnum.ORG_LICENSE_TYPE }).ToString());
    }
}
