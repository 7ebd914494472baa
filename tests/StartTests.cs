using System;
using System.IO;
using Xunit;

public class StartTests
{
    /// Runs the start program with the given arguments and returns what it printed.
    public static string Run(int exitCode, params string[] args)
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Assert.Equal(exitCode, Program.Main(args));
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
        string output = Run(0, "nas", "4", "8");
        Assert.Contains("1 ORG_IN_LIST: Organizations in List: {4,8} hidden=False account=True site=False group=False type=Account", output);
        Assert.Contains("15 GROUP_OF_ROLE: Groups of role type DM360 Author. hidden=True account=False site=False group=True type=Group", output);
        Assert.Contains("rebuilt: Sites for Organization UID 4", output);
        Assert.Contains("99: Is not a valid value.", output);
        Assert.Contains("<ErrorCode>99</ErrorCode>", output);
    }

    [Fact]
    public void KeyVaultCommandEncryptsAndDecryptsThroughTheVault()
    {
        string output = Run(1, "keyvault", "http://127.0.0.1:8201", "dragon-client", "wrong secret", "dictated text");
        Assert.Contains("Encrypt failed: AdalServiceException: The client id or secret is wrong.", output);

        // The token library caches the token per process, so the refused secret goes first.
        output = Run(0, "keyvault", "http://127.0.0.1:8201", "dragon-client", "dragon-secret", "dictated text");
        Assert.Contains("Decrypt: dictated text", output);
        Assert.DoesNotContain("Encrypt: " + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("dictated text")), output);
    }
}
