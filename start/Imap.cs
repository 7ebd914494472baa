/*
 * Drives the IMAP agent as a host would, through the two interfaces of one object. It sets the
 * language, prints each mail service's name and GUID, and picks the "IMAP" service. Then
 * initialize opens the login form, get_outbox_info fills in the contacts, the last sent time and a
 * bodies file name, and uninitialize runs at the end. The dates go in and come back as FILETIME
 * high and low halves.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using imap_pim;
using FILETIME = imap_pim.FILETIME;

public static partial class Program
{
    /// imappim: the host's calls to the IMAP agent: the language, the mail services, the free "IMAP"
    /// service, initialize (its login form opens: type this machine's server, port, account and
    /// sent folder), get_outbox_info with the cutoffs, uninitialize; printing what they return.
    static int Imap(ushort language, int minEmails, DateTime contactsCutoff, DateTime emailCutoff)
    {
        var agent = new IMAPAgentClass();
        IDgnPIMAgent pim = agent;
        IDgnPIMAgentEx services = agent;
        pim.set_language_id(language);
        uint count = 0;
        services.get_count_mail_services(ref count);
        for (int index = 0; index < count; index++)
        {
            uint size = 0;
            // The first call passes no buffer, so only size is read back. The second call reads
            // the name into a buffer of that capacity.
            services.get_mail_service_name(null, ref size, index);
            var name = new StringBuilder((int)size);
            services.get_mail_service_name(name, ref size, index);
            Guid guid = Guid.Empty;
            services.get_service_guid(ref guid, index);
            Console.WriteLine("service {0}: {1} {2:B}", index, name, guid);
        }
        services.set_service_name(new StringBuilder("IMAP"));
        // The host's window, which owns the agent's dialogs and message boxes.
        IntPtr parent = new System.Windows.Forms.Form { Text = "host" }.Handle;
        pim.initialize_log(Path.Combine(Path.GetTempPath(), "imap-agent.log"));
        pim.is_installed();
        try
        {
            pim.initialize(parent);
            IntPtr contacts = IntPtr.Zero;
            int number = 0;
            FILETIME contactsTime = ToFileTime(contactsCutoff), emailTime = ToFileTime(emailCutoff), lastSent = new FILETIME();
            var bodies = new StringBuilder(260);
            // contactsTime and emailTime carry the cutoffs in. contacts and number come back as an
            // unmanaged array and its length, and lastSent comes back filled.
            pim.get_outbox_info(parent, ref contacts, ref number, minEmails, ref contactsTime, bodies, ref emailTime, ref lastSent);
            for (int index = 0; index < number; index++)
            {
                // Entry i lies i times the struct's size past contacts; for example, entry 2
                // starts two struct sizes in.
                var contact = (PIMContact)Marshal.PtrToStructure(contacts + index * Marshal.SizeOf(typeof(PIMContact)), typeof(PIMContact));
                Console.WriteLine("contact: {0} ({1}) {2}", Marshal.PtrToStringUni(contact.full_name), Marshal.PtrToStringUni(contact.alternate_names), contact.emails_sent);
            }
            // This rebuilds the 64-bit FILETIME that ToFileTime splits, as (High << 32) + Low.
            // FromFileTime turns that UTC count back into local time.
            Console.WriteLine("last sent: {0:yyyy-MM-dd HH:mm:ss}", DateTime.FromFileTime(((long)lastSent.DateTimeHigh << 32) + lastSent.DateTimeLow));
            string file = bodies.ToString();
            Console.WriteLine("bodies: {0}", file);
            // A missing file prints "(no file)". A .txt file is printed whole, and any other file
            // is printed by its size only.
            Console.WriteLine(!File.Exists(file) ? "(no file)" : file.EndsWith(".txt") ? File.ReadAllText(file) : "(encrypted, " + new FileInfo(file).Length + " bytes)");
        }
        catch (Exception e)
        {
            Console.WriteLine("Exception: {0}: {1}", e.GetType().Name, e.Message);
            return 1;
        }
        finally
        {
            // This runs after a failed initialize or get_outbox_info too, and before the catch's
            // return 1 takes effect.
            pim.uninitialize();
        }
        return 0;
    }

    static FILETIME ToFileTime(DateTime time)
    {
        // ToFileTime converts local time to UTC ticks since 1601. The shift keeps the high 32
        // bits, and the uint cast keeps the low 32; for example, ticks 0x100000005 give High 1 and
        // Low 5.
        long ticks = time.ToFileTime();
        return new FILETIME { DateTimeHigh = (uint)(ticks >> 32), DateTimeLow = (uint)ticks };
    }
}
