/*
 * Checks that every resource name dragonbar's sources ask for has a non-empty string in
 * ResourceHelper, by scanning the source text with a regular expression.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using dragonbar;
using Xunit;

public class DragonBarTests
{
    [Fact]
    public void EveryStringThatTheBarAsksForIsInItsResources()
    {
        // The names as dragonbar's code reads them: the designer class's reads and ResourceHelper's literal calls.
        string src = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../dragonbar/src");
        string code = string.Concat(Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories).Select(File.ReadAllText));
        // Only literal first arguments are caught, so a name built at run time is never checked.
        var names = Regex.Matches(code, @"(?:ResourceManager\.GetString|ResourceHelper\.Get(?:String|VoiceCommand))\(""([^""]+)""")
            .Cast<Match>().Select(m => m.Groups[1].Value).Distinct().ToList();
        // The floor of 250 makes a wrong source path or a pattern that matches nothing fail.
        Assert.True(names.Count > 250, names.Count.ToString());
        Assert.Empty(names.Where(name => ResourceHelper.GetString(name) == ""));
        Assert.NotEqual(-1, ResourceHelper.GetVal("SO_Width", -1));
    }
}
