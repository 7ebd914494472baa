using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Facebook;
using jallatra;
using TweetSharp;
using velvanex;
using Xunit;

public class StartTests
{
    /// Runs the start program with the given arguments and returns what it printed.
    public static string Run(int exitCode, params string[] args)
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        // Output is captured for the whole call, including what the command prints on failure.
        Console.SetOut(output);
        try
        {
            Assert.Equal(exitCode, Program.Main(args));
        }
        finally
        {
            // Restored in finally, so a failed exit-code assertion does not leave later tests
            // writing into this writer.
            Console.SetOut(console);
        }
        return output.ToString();
    }

    [Fact]
    public void NasCommandRebuildsTheStoredRules()
    {
        // The trailing arguments 4 and 8 show up as the list {4,8} in the first rule's text.
        string output = Run(0, "nas", "4", "8");
        Assert.Contains("1 ORG_IN_LIST: Organizations in List: {4,8} hidden=False account=True site=False group=False type=Account", output);
        Assert.Contains("15 GROUP_OF_ROLE: Groups of role type DM360 Author. hidden=True account=False site=False group=True type=Group", output);
        Assert.Contains("rebuilt: Sites for Organization UID 4", output);
        // The undefined value 99 is reported both as a message and as a serialized fault whose
        // ErrorCode is 99.
        Assert.Contains("99: Is not a valid value.", output);
        Assert.Contains("<ErrorCode>99</ErrorCode>", output);
    }

    [Fact]
    public void KeyVaultCommandEncryptsAndDecryptsThroughTheVault()
    {
        // The vault's token service answers invalid_client, and its error_description comes
        // through in the AdalServiceException message, with exit code 1.
        string output = Run(1, "keyvault", "http://127.0.0.1:8201", "dragon-client", "wrong secret", "dictated text");
        Assert.Contains("Encrypt failed: AdalServiceException: The client id or secret is wrong.", output);

        // The token library caches the token per process, so the refused secret goes first.
        output = Run(0, "keyvault", "http://127.0.0.1:8201", "dragon-client", "dragon-secret", "dictated text");
        Assert.Contains("Decrypt: dictated text", output);
        // The printed ciphertext must not be plain Base64 of the text, so the value really went
        // through RSA-OAEP at the vault.
        Assert.DoesNotContain("Encrypt: " + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("dictated text")), output);

        // Each object signs in with its own credentials, though another authorized after it.
        prilafen.IZalmeroKeyVault first = new prilafen.ZalmeroKeyVaultImpl(), second = new prilafen.ZalmeroKeyVaultImpl();
        first.Authorize("http://127.0.0.1:8201", "dragon-client", "dragon-secret");
        second.Authorize("http://127.0.0.1:8201", "another-client", "wrong secret");
        // Encrypt, then Decrypt, through the vault's one RSA key must give back the same three
        // bytes.
        Assert.Equal(new byte[] { 1, 2, 3 }, first.Decrypt(first.Encrypt(new byte[] { 1, 2, 3 })));
    }

    /// Does what the user does in the dialog of type T that the command opens.
    static string RunWithDialog<T>(Action<T> user, int exitCode, params string[] args) where T : Form
    {
        // A WinForms timer raises Tick on the thread that shows the dialog, so the user's action
        // runs there while Run is still inside Main.
        var timer = new Timer { Interval = 200 };
        timer.Tick += (sender, e) =>
        {
            T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
            if (dialog != null)
            {
                // Stopping first makes the user act only once, even if the dialog stays open
                // through later ticks.
                timer.Stop();
                user(dialog);
            }
        };
        timer.Start();
        try
        {
            return Run(exitCode, args);
        }
        finally
        {
            // Disposed in finally, so a failing Run leaves no timer that could act on a later
            // test's dialog.
            timer.Dispose();
        }
    }

    [Fact]
    public void FacebookCommandSignsInThroughTheDialogAndPosts()
    {
        string output = RunWithDialog<LoginDialog>(dialog =>
        {
            // The end address is read from the store's file for app-17 and pasted into the dialog,
            // as a user would.
            dialog.txtEndAddress.Text = File.ReadAllText(Path.Combine(FacebookClient.StoreFolder, "login-app-17.txt"));
            dialog.AcceptButton.PerformClick();
        }, 0, "facebook", "app-17", "first text", "second text");
        // "GetSession: " is 12 characters long; what follows it is the session token, which names
        // the feed file in the store.
        string token = output.Split('\n').Single(line => line.StartsWith("GetSession: ")).Substring(12).Trim();
        // Each feed line is split on tabs with the posted text in the second field, one line per
        // text, in order.
        Assert.Equal(new[] { "first text", "second text" },
            File.ReadAllLines(Path.Combine(FacebookClient.StoreFolder, "feed", token)).Select(line => line.Split('\t')[1]));
        Assert.Contains("Connect with the session: \nPostToWall: \n", output.Replace("\r", ""));
        Assert.Contains("PostToWall after Disconnect: Error: Need authentication to Facebook before posting", output);

        output = RunWithDialog<LoginDialog>(dialog =>
        {
            // With error=access_denied in the address, Connect fails with the error_description,
            // its "+" read as a space.
            dialog.txtEndAddress.Text = "https://www.facebook.com/connect/login_success.html?error=access_denied&error_description=Permissions+error";
            dialog.AcceptButton.PerformClick();
        }, 1, "facebook", "app-17", "first text", "second text");
        Assert.Contains("Connect: Permissions error", output);
    }

    [Fact]
    public void TwitterCommandTakesThePinAndPostsWithTheReturnedTokens()
    {
        // GetAuthorizationUri writes this page as "PIN: " plus the PIN and a newline, so
        // Substring(5) and Trim leave only the digits.
        string page = Path.Combine(TwitterService.StoreFolder, "authorize-consumer-9.txt");
        string output = RunWithDialog<ClsAuthorizationForm>(dialog =>
        {
            dialog.txtPIN.Text = File.ReadAllText(page).Substring(5).Trim();
            dialog.AcceptButton.PerformClick();
        }, 0, "twitter", "consumer-9", "secret", "first tweet", "first tweet");
        // The same status is sent twice: SendTweet answers 403 for the repeat, and the command
        // prints it as DuplicatePost.
        Assert.Contains("PostToWall: OK\nPostToWall: DuplicatePost\n", output.Replace("\r", ""));

        output = RunWithDialog<ClsAuthorizationForm>(dialog =>
        {
            // PIN 0 never matches, because GetRequestToken draws seven digits (1000000 to
            // 9999999), so GetAccessToken answers 401 and returns null.
            dialog.txtPIN.Text = "0";
            dialog.AcceptButton.PerformClick();
        }, 1, "twitter", "consumer-9", "secret", "first tweet", "second tweet");
        Assert.Contains("Exception: Error: TwitterService.GetAccessToken failed. Reason: Invalid request token or oauth_verifier.", output);
        Assert.Contains("LastError: [JALLATRA] System.Exception: Error: TwitterService.GetAccessToken failed.", output);

        // An empty consumer key is refused before any dialog opens, so plain Run suffices.
        output = Run(1, "twitter", "", "secret", "first tweet", "second tweet");
        Assert.Contains("ArgumentException: Error: Parameter should be valid not empty string", output);
    }

    /// The code that the sign-in page shows, as the user reads it from the page's title.
    static string SignInCode(string client = "YOUR_CLIENT_ID")
    {
        // The out-of-band redirect makes the success page put the code in its title.
        string page = new WebClient().DownloadString("https://accounts.google.com/o/oauth2/auth?client_id=" + client + "&redirect_uri=urn:ietf:wg:oauth:2.0:oob&response_type=code");
        // A page without that title gives an empty string, not an exception.
        return Regex.Match(page, "<title>Success code=([^<]*)</title>").Groups[1].Value;
    }

    [Fact]
    public void GmailCommandExchangesTheCodeThatTheSignInPageShows()
    {
        string first = SignInCode();
        // Two codes are queued, one for each sign-in that ENX and DEU start (hl=en and hl=de). The
        // first code is kept for the replay below.
        Console.SetIn(new StringReader(first + "\n" + SignInCode() + "\n"));
        string output = Run(0, "gmail", "work", "ENX", "DEU");
        Assert.Contains("LoginForm: Gmail (work)", output);
        Assert.Contains("/o/oauth2/auth?hl=en&", output);
        Assert.Contains("/o/oauth2/auth?hl=de&", output);
        // Each sign-in yields one refresh and access token pair.
        Assert.Equal(2, Regex.Matches(output, @"refreshToken: 1/\w+ accessToken: ya29\.\w+").Count);

        // A code is exchanged once: the second time Post gives its error text, which is raised as it is.
        Console.SetIn(new StringReader(first + "\n"));
        output = Run(1, "gmail", "", "FRA");
        // An empty account name leaves the form title with no name in parentheses.
        Assert.Contains("LoginForm: Gmail\n", output.Replace("\r", ""));
        Assert.Contains("processAuthorizationCode failed: WebException: Error System.Net.WebException", output);
    }

    [Fact]
    public void DriveCommandListsAndFetchesTheFilesOfTheDrive()
    {
        string folder = Path.Combine(Path.GetTempPath(), "google-drive-standin"), log = Path.GetTempFileName();
        // Only files are deleted; subfolders such as trash stay, and the writes below need them.
        foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            File.Delete(file);
        File.WriteAllText(Path.Combine(folder, "notes.txt"), "Meeting notes\r\nsecond line");
        File.WriteAllText(Path.Combine(folder, "Plan.gdoc"), "Plan for the week\nMonday: dictation\n");
        File.WriteAllBytes(Path.Combine(folder, "picture.png"), new byte[] { 0x89, 0x50, 0x4e, 0x47 });
        File.WriteAllText(Path.Combine(folder, "trash", "old.txt"), "trashed");
        File.WriteAllText(Path.Combine(folder, "zeta.txt"), "on the second page");
        Environment.SetEnvironmentVariable("TMP", Path.GetTempPath());
        // The command logs to this file, which the asserts below read.
        Environment.SetEnvironmentVariable("JALVINIA_LOG", log);
        const string client = "YOUR_CLIENT_ID.apps.googleusercontent.com";

        Console.SetIn(new StringReader(SignInCode(client) + "\n"));
        // The listing comes out in the order Plan, notes.txt, zeta.txt, so index 1 downloads
        // notes.txt first and index 0 then exports Plan.
        string output = Run(0, "drive", "1", "0");
        // Not the trashed file nor the one that has no text form; all pages.
        Assert.Contains(".txt\nPlan\nnotes.txt\nzeta.txt\n\n", output.Replace("\r", ""));
        Assert.Contains("'picture.png' cannot be converted to text/plain", File.ReadAllText(log));
        // A download is written as it came; an export (no length) is read line by line after a BOM.
        string[] written = Regex.Matches(output, @"getFileContent\(\d\): (\S+)").Cast<Match>().Select(match => match.Groups[1].Value).ToArray();
        Assert.Equal("Meeting notes\r\nsecond line", File.ReadAllText(written[0]));
        Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, File.ReadAllBytes(written[1]).Take(3));
        Assert.Equal("Plan for the week\nMonday: dictation\n", File.ReadAllText(written[1]).Replace("\r", ""));

        Console.SetIn(new StringReader(SignInCode(client) + "\n"));
        // Index 3 is one past the three listed files.
        output = Run(1, "drive", "3");
        Assert.Contains("Exception: ArgumentException", output);
        Assert.Contains("getFileContent() index is out of range", File.ReadAllText(log));

        // A code that the sign-in page never issued makes the exchange fail; the WebException goes
        // to the log, and an ArgumentException ends the run.
        Console.SetIn(new StringReader("refused\n"));
        output = Run(1, "drive", "0");
        Assert.Contains("processAuthorizationCode failed: ArgumentException", output);
        Assert.Contains("Error System.Net.WebException", File.ReadAllText(log));
        Assert.Contains("Exception: ArgumentException", output);
    }
}
