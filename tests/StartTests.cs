using System;
using System.IO;
using Xunit;

public class StartTests
{
    /// Runs the start program with the given arguments and returns what it printed.
    public static string Run(params string[] args)
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Assert.Equal(0, Program.Main(args));
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    [Fact]
    public void NasCommandRebuildsTheStoredRules()
    {
        string output = Run("nas", "4", "8");
        Assert.Contains("1 ORG_IN_LIST: Organizations in List: {4,8} hidden=False account=True site=False group=False type=Account", output);
        Assert.Contains("15 GROUP_OF_ROLE: Groups of role type DM360 Author. hidden=True account=False site=False group=True type=Group", output);
        Assert.Contains("rebuilt: Sites for Organization UID 4", output);
        Assert.Contains("99: Is not a valid value.", output);
        Assert.Contains("<ErrorCode>99</ErrorCode>", output);
    }
}
