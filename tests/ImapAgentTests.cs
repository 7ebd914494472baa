using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using imap_pim;
using Microsoft.Win32;
using Xunit;

// The tests that open windows run one at a time, on one message loop.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// imappim's IMAP agent through the start program, against the local dovecot of tests/dovecot/up.sh.
public class ImapAgentTests
{
    /// Runs the start program while the user does each step, one at a time, in the newest window.
    static string RunWithUser(Queue<Action<Form>> steps, int exitCode, params string[] args)
    {
        var timer = new Timer { Interval = 200 };
        timer.Tick += (sender, e) =>
        {
            Form window = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible);
            if (window != null && steps.Count > 0)
            {
                steps.Dequeue()(window);
            }
        };
        timer.Start();
        try
        {
            return StartTests.Run(exitCode, args);
        }
        finally
        {
            timer.Dispose();
        }
    }

    /// What the user types into the login form, moving with its Alt+letter hotkeys (Alt+U clears
    /// "Use SSL", which sets port 143), then OK. The keys go through the X server (xdotool), as a
    /// keyboard's do, to the form under the pointer.
    static Queue<Action<Form>> TypeIn(string password)
    {
        var steps = new Queue<Action<Form>>();
        foreach (string keys in new[] { "key alt+u", "key alt+e", "type dragon", "key alt+p", "type " + password, "key alt+i", "type 127.0.0.1",
            "key alt+n", "key BackSpace BackSpace BackSpace", "type 1143", "key alt+f", "type Sent" })
        {
            steps.Enqueue(form => System.Diagnostics.Process.Start("xdotool", "mousemove " + (form.Left + form.Width / 2) + " " + (form.Top + form.Height / 2) + " " + keys).WaitForExit());
        }
        steps.Enqueue(form => ((Button)form.AcceptButton).PerformClick());
        return steps;
    }

    static string Imap(Queue<Action<Form>> user, int exitCode, string contactsCutoff, string emailCutoff)
    {
        Environment.SetEnvironmentVariable("TMP", Path.GetTempPath());
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Dragon Systems\Dragon NaturallySpeaking Components\PIM Agents", "Don't encrypt mail body", 1);
        return RunWithUser(user, exitCode, "imap", "1033", "1", contactsCutoff, emailCutoff).Replace("\r", "");
    }

    [Fact]
    public void ImapCommandCountsTheSentContactsAndWritesTheNewerBodies()
    {
        string output = Imap(TypeIn("dictation"), 0, "2026-09-01", "2026-11-01");
        Assert.Contains("service 2: IMAP {ffe7239f-0b44-4bc8-b3fb-f899ffcd600c}", output);
        // The June 2025 message is older than the contacts cutoff; an address counts once per
        // display name.
        Assert.Contains("contact: ann@example.org (Ann Lee) 1\ncontact: ann@example.org (Lee, Ann) 1\n"
            + "contact: bob@example.org (bob@example.org) 2\ncontact: carl@example.org (carl@example.org) 1\n"
            + "contact: dana@example.org (dana@example.org) 1\nlast sent: 2026-12-20 18:45:00\n", output.Replace(
                new DateTimeOffset(2026, 12, 20, 18, 45, 0, TimeSpan.Zero).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss"), "2026-12-20 18:45:00"));
        // Only the two messages newer than the email cutoff give their bodies.
        Assert.EndsWith(".txt\nMeeting on Friday in the caf\u00e9 \u2013 bring the notes.\n---<BOUNDARY>---\nYes, Friday it is.\n---<BOUNDARY>---\n\n", output);
    }

    [Fact]
    public void CutoffsDecideWhatCountsAndWhatIsWritten()
    {
        // Every message counts, none is newer than the email cutoff: no bodies, and the last sent
        // time is the cutoff itself.
        string output = Imap(TypeIn("dictation"), 0, "2020-01-01", "2027-01-01");
        Assert.Contains("contact: ann@example.org (Ann Lee) 2\n", output);
        Assert.Contains("contact: bob@example.org (bob@example.org) 3\n", output);
        Assert.Contains("last sent: 2027-01-01 00:00:00\n", output);
        // With no bodies the file that get_outbox_info named is there and empty.
        Assert.EndsWith(".txt\n\n", output);
        Assert.DoesNotContain("---<BOUNDARY>---", output);

        // A refused password shows the message box and the form again; cancelling it ends initialize.
        var user = TypeIn("wrong");
        user.Enqueue(box => box.Close());
        user.Enqueue(form => ((Button)form.CancelButton).PerformClick());
        output = Imap(user, 1, "2020-01-01", "2027-01-01");
        Assert.Contains("Exception: ArgumentException", output);
    }
}
