/*
 * Implements a COM component that a dictation host drives through IDgnPIMAgent and IDgnPIMAgentEx.
 * The host picks one of three preset mail services by name, may set the UI language, and then
 * calls initialize, which shows a login dialog, connects with ImapClient and selects the sent-mail
 * folder. get_outbox_info then walks that folder. It counts how often each To and Cc address
 * appears in messages newer than the contacts cutoff, and writes the bodies of messages newer than
 * the email cutoff to a temporary file, encrypted unless a registry flag says otherwise. It
 * returns an unmanaged contact array and the newest send time. The service list and the selected
 * service index are static, so every instance shares them, and uninitialize drops the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Net.Mail;
using Microsoft.Win32;
using MailDomain.Imap;
using jalvinia;
using EncryptedFile = GDrive.EncryptedFile;

namespace imap_pim
{
    /// <summary>
    /// The host creates this class through the ProgId or the class GUID; RegisterFunction adds it
    /// to the component category under that GUID.
    /// </summary>
    [ComVisible(true)]
	[ProgId("IMAP_Agent.IMAPAgent")]
	[Guid("DD100108-6205-11CF-AE61-0000E8A28647")]
    public class IMAPAgentClass : IDgnPIMAgent , IDgnPIMAgentEx
	{
        #region Register COM

        /// <summary>
        /// Full registry path, hive included, as Registry.GetValue expects; initialize reads its
        /// four flags from here.
        /// </summary>
        private const string m_sKeyName = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Dragon Systems\\Dragon NaturallySpeaking Components\\PIM Agents";
        /// <summary>
        /// Windows language identifiers recognised by set_language_id; the chosen member is passed
        /// to the login forms.
        /// </summary>
        public enum DNS_LANGS : uint
        {
            DEU = 0x0407,     // Deutsch : German
            ENX = 0x0409,     // English
            ESP = 0x040a,     // Spanish
            FRA = 0x040c,     // French
            ITA = 0x0410,     // Italian
            NLD = 0x0413,     // Nederlands : Dutch
            JPN = 0x0411,     // Nihongo : Japanese
        };
        /// <summary>
        /// Holds the zero value, which is none of the listed languages, until set_language_id
        /// assigns one.
        /// </summary>
        public DNS_LANGS m_eLang = new DNS_LANGS();

        // Register the factory with COM, so that CreateInstance can return COM
        // object reference. COM requires a static method with [ComRegisterFunction]
        // attribute.
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            Microsoft.Win32.RegistryKey registryCategorie = null;

            // Creates CLSID\{class guid}\Implemented Categories\{category guid} under
            // HKEY_CLASSES_ROOT, the standard COM way to list a class as implementing a component
            // category; format "B" gives the braced GUID string that CLSID keys use.
            registryCategorie = Registry.ClassesRoot.CreateSubKey(
                String.Concat(@"CLSID\", t.GUID.ToString(@"B"),
                @"\Implemented Categories", @"\{DD106000-6205-11CF-AE61-0000E8A28647}"));

            // CreateSubKey reopens the key if it already exists, so registering twice leaves one
            // key; the handle is only closed here.
            if (registryCategorie != null)
                registryCategorie.Close();
        }

        // Remove us from the registry
        [ComUnregisterFunction]
        public static void UnRegisterFunction(Type t)
        {
            // Deletes only the category subkey; passing false means a missing key raises no error,
            // so unregistering twice does not throw.
            Registry.ClassesRoot.DeleteSubKey(String.Concat(@"CLSID\", t.GUID.ToString(@"B"),
                @"\Implemented Categories", @"\{DD106000-6205-11CF-AE61-0000E8A28647}"), false);
        }

        #endregion
        
        #region Class IMAPAgentClass

        /// <summary>
        /// Wraps the host window handle given to initialize; the login dialog and every message box
        /// use it as owner, including those shown later by get_outbox_info.
        /// </summary>
        private IWin32Window m_Owner = null;
        private string TRACE_KEY = "PIMAGENT";
        /// <summary>
        /// Contact array built by get_outbox_info; its strings live in HGlobal memory from
        /// StringToHGlobalUni, and nothing in this class frees them.
        /// </summary>
        private PIMContact[] m_pc = null;
        // mailDomain
        private MailDomain.Imap.Mailbox[] m_mboxes = null;
        private MailDomain.Imap.Mailbox m_sentItem = null;
        /// <summary>
        /// Open IMAP session: null until initialize connects and again after uninitialize, and
        /// get_outbox_info refuses to run while it is null.
        /// </summary>
        private ImapClient m_cln = null;
        /// <summary>
        /// English strings by default; set_language_id swaps in another set, so it has to run
        /// before initialize and get_pim_name for their text to be localized.
        /// </summary>
        private System.Resources.ResourceManager m_ResManager = new System.Resources.ResourceManager("imap_pim.Resource.Res_string_ENX", Assembly.GetExecutingAssembly());
        private ushort m_lang_id = new ushort();
        private string m_pimNameStr = "Web-based email";

        /// <summary>
        /// Registry flags, 0 unless initialize reads a value. When m_iDontEncryptMailBody is 1,
        /// bodies and a contact summary go to plain .txt files instead of the encrypted .enc file.
        /// </summary>
        private int m_iSaveGeneratedFiles = 0;
        private int m_iDontEncryptMailBody = 0;
        private int m_iDontEncryptEecipient = 0;
        private int m_iDontParseMessages = 0;

        /// <summary>
        /// Preset for one selectable service: server, port, SSL and the sent-folder names that
        /// initialize accepts as the folder to read.
        /// </summary>
        private class eMailSettings
        {
            public string m_ServiceName = "";
            public string m_ImapServer = "";
            public bool   m_IsUseSSL = true;
            public int    m_PortNumber = 993;
            public string m_guid = "";
            public List<string> m_Folders = new List<string>();
        }

        /// <summary>
        /// Pairs a folder's readable name, used for matching against configured names, with the raw
        /// name passed to SelectMailbox.
        /// </summary>
        private class MailFoldersInfoUnicode
        {
            public string m_sUTF8;
            public string m_sUTF7;

            public MailFoldersInfoUnicode(string str_utf8, string str_utf7)
            {
                m_sUTF8 = str_utf8;
                m_sUTF7 = str_utf7;
            }
        }

        /// <summary>
        /// Static, filled once and shared by all instances, so a sent-folder name typed for the
        /// custom IMAP entry stays in its m_Folders for later logins in the same process.
        /// </summary>
        private static List<eMailSettings> m_MailsList = new List<eMailSettings>();
        private static bool m_IsInitedKnownServices = false;
        /// <summary>
        /// Index into m_MailsList set by set_service_name; -1 means no service, and initialize
        /// refuses to run then.
        /// </summary>
        private static int  m_SelectedServiceIndex = -1;


        /// <summary>
        /// Each new instance resets the shared selection to -1, so set_service_name must be called
        /// after construction and before initialize.
        /// </summary>
        public IMAPAgentClass()
        {
            m_SelectedServiceIndex = -1;
            if (m_IsInitedKnownServices == false)
            {
                InitKnownEmailServiсes();
                m_IsInitedKnownServices = true;
            }
        }

        /// <summary>
        /// The finalizer disconnects any session left open.
        /// </summary>
        ~IMAPAgentClass()
		{
            uninitialize();
        }

        /// <summary>
        /// Adds the entries in a fixed order, and that order gives the indexes used by
        /// get_mail_service_name and get_service_guid: 0 Yahoo, 1 Outlook.com, 2 the free IMAP
        /// entry. The IMAP entry has no server and an empty folder name; the extended login form
        /// supplies both.
        /// </summary>
        private void InitKnownEmailServiсes()
        {
            eMailSettings yahoo = new eMailSettings();
            yahoo.m_ServiceName = "Yahoo";
            yahoo.m_ImapServer = "imap.mail.yahoo.com";
            yahoo.m_IsUseSSL = true;
            yahoo.m_PortNumber = 993;
            yahoo.m_guid = "{18E60A9F-6117-4D3C-80F6-8520D3E1514C}";
            yahoo.m_Folders.Add("Sent");
            m_MailsList.Add(yahoo);

            eMailSettings hotmail = new eMailSettings();
            hotmail.m_ServiceName = "Outlook.com";
            hotmail.m_ImapServer = "imap-mail.outlook.com";
            hotmail.m_IsUseSSL = true;
            hotmail.m_PortNumber = 993;
            hotmail.m_Folders.Add("Sent");
            hotmail.m_guid = "{CE231762-86C3-4AC9-B5CF-71D3CBB9838E}";
            m_MailsList.Add(hotmail);

            eMailSettings omniatv = new eMailSettings();
            omniatv.m_ServiceName = "IMAP";
            omniatv.m_ImapServer = "";
            omniatv.m_IsUseSSL = true;
            omniatv.m_PortNumber = 993;
            omniatv.m_Folders.Add("");
            omniatv.m_guid = "{FFE7239F-0B44-4BC8-B3FB-F899FFCD600C}";
            m_MailsList.Add(omniatv);
        }

        /// <summary>
        /// Allocates one HGlobal block of size bytes per element and copies each struct to offset
        /// i*size; three elements of size 24 give 72 bytes with entries at 0, 24 and 48.
        /// </summary>
        private IntPtr MarshalToPointer(PIMContact[] data, int size)
        {
            // note: it's the caller's responsibility to make sure that data is a pointer to a block of memory that is at least size*(the number of elements in list) bytes
            //data can't be NULL
            IntPtr intPtr = Marshal.AllocHGlobal(size * data.Length);
            for (int i = 0; i < data.Length; ++i)
            {
                IntPtr current = new IntPtr(intPtr.ToInt64() + i * size);
                // false because fresh memory holds no earlier struct whose fields would need
                // releasing.
                Marshal.StructureToPtr(data[i], current, false);
            }
            return intPtr;
        }

        /// <summary>
        /// Tries %TMP%/~1, ~2 and so on until a name does not exist, so if ~1.enc and ~2.enc exist
        /// it returns ~3.enc. The extension follows m_iDontEncryptMailBody, as read by initialize.
        /// </summary>
        private string GetTmpFileName()
        {
            int iFileIndex = 0;
            string tmpFileName;
            do
            {
                iFileIndex++;
                tmpFileName = System.Environment.GetEnvironmentVariable("TMP") + "/" + "~" + iFileIndex.ToString() + (m_iDontEncryptMailBody == 1 ? ".txt" : ".enc");
            } while (File.Exists(tmpFileName));
            return tmpFileName;
        }

        #endregion

        #region Implementation of IDgnPIMAgent
        /// <summary>
        /// Needs a successful initialize. Recipients are counted from messages dated after
        /// contacts_cutoff_time, bodies come only from messages not older than email_cutoff_time,
        /// and last_sent_email returns the newest date seen.
        /// </summary>
        public void get_outbox_info
        (
                IntPtr parent,
                ref IntPtr /*PIMContact FAR * FAR **/ contacts,
                ref int number_contacts,
                int min_emails,
        ref FILETIME contacts_cutoff_time,
                [MarshalAs(UnmanagedType.LPWStr)]  StringBuilder bodytext_filename,
        ref FILETIME email_cutoff_time,
        ref FILETIME last_sent_email
        )
        {
            // bDummy is set when the host passes no filename buffer; then only contacts are
            // gathered and no body file is written.
            bool bDummy = false;
            Logger.LogIf(Severity.INFO, Subsystem.PIMIMAP, TRACE_KEY, "get_outbox_info() - enter");

            // m_cln is null before initialize or after uninitialize; ThrowExceptionForHR surfaces
            // E_INVALIDARG to the COM caller as a failing HRESULT.
            if (m_cln == null)
            {
                Logger.Log(Severity.ERR, Subsystem.PIMIMAP, "get_outbox_info(): m_cln == null");
                Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
            }

            if (null == bodytext_filename)
            {
                bDummy = true;
            }
            else
            {
                // Writes the chosen temporary path back into the caller's buffer, so the host
                // learns where the bodies went.
                bodytext_filename.Clear();
                bodytext_filename.Append( GetTmpFileName() );
            }

            // An empty sent folder warns the user and fails the call instead of returning zero
            // contacts.
            if (m_cln.GetMessageCount() <= 0)
            {
                MessageBox.Show(m_Owner, m_ResManager.GetString("MsgBoxFolderSentMailIsEmty"), m_ResManager.GetString("MsgBoxCaptionWarning"));
                Logger.Log(Severity.WARNING, Subsystem.PIMIMAP, "Folder Sent Mail is empty.");
                Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
            }

            // Get email_cutoff_time from passed parameter and convert to DateTime type.
            long temp;
            // Joins the FILETIME halves into a 100-ns tick count: high 1 and low 5 give
            // 4294967301. FromFileTime then converts the count to local time.
            temp = ((long)email_cutoff_time.DateTimeHigh << 32) + email_cutoff_time.DateTimeLow;
            DateTime emailCutOff = DateTime.FromFileTime(temp);
            // Get contacts_cutoff_time from passed parameter and convert to DateTime type.
            temp = ((long)contacts_cutoff_time.DateTimeHigh << 32) + contacts_cutoff_time.DateTimeLow;
            DateTime ContractCutOff = DateTime.FromFileTime(temp);
           

            // lastSent starts at the email cutoff and only rises, so with no newer messages the
            // caller gets its own cutoff back.
            DateTime lastSent = emailCutOff;

            //email address n maila
            SortedDictionary<string, MailCnt> mailsList = new SortedDictionary<string, MailCnt>();
            // Counts only messages that got past the email cutoff without error, so the index in
            // the log is not the loop index.
            UInt32 traceMailsIndex = 0;
 
            EncryptedFile ef = null;

            try
            {
                // Created even when nothing will be written, so the Close after the loop always
                // has an object.
                ef = new EncryptedFile();
                // Opens the encrypted file only in encrypted mode when the caller wants bodies;
                // plain mode creates the file empty below so its name stays taken.
                if ( (0 == m_iDontEncryptMailBody) && (false == bDummy) )
                {
                    if (false == ef.OpenFile(bodytext_filename.ToString()))
                    {
                        Logger.Log(Severity.ERR, Subsystem.PIMIMAP, "get_outbox_info(): !ef.OpenFile(bodytext_filename.ToString())");
                        // This throw is inside the outer try, so the catch below logs it again and
                        // rethrows E_INVALIDARG.
                        Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
                    }
                }

                if ( (1 == m_iDontEncryptMailBody) && (false == bDummy) )
                {
                    System.IO.File.AppendAllText(bodytext_filename.ToString(), "");
                }

                int mailsCount = m_cln.GetMessageCount();
                // Fetches messages by zero-based index; the inner catch logs a failing message and
                // the loop goes on to the next one.
                for (int traceMailIndex = 0; traceMailIndex < mailsCount; traceMailIndex++) 
                {
                    try
                    {
                        MailDomain.Imap.MailMessage msg = m_cln.GetMessage(traceMailIndex, false);
                        // Counting uses the contacts cutoff and runs before the email cutoff
                        // check, so a message older than the email cutoff still counts toward
                        // contacts.
                        if (msg.Date > ContractCutOff)
                        {

                            foreach (MailAddress mailAddrTo in msg.To)
                            {
                                // The key is MailAddress.ToString(), which includes the display
                                // name when there is one, so one address under two display names
                                // makes two entries. A message To X with Cc Y plus a second
                                // message To X gives X a count of 2 and Y a count of 1.
                                if (mailsList.ContainsKey(mailAddrTo.ToString()) == true)//++
                                {
                                    MailCnt mc = mailsList[mailAddrTo.ToString()];
                                    mc.m_count++;
                                }
                                else//add
                                {
                                    MailCnt mc = new MailCnt();
                                    mc.m_ma = mailAddrTo;
                                    mc.m_count = 1;
                                    mailsList.Add(mailAddrTo.ToString(), mc);
                                }
                            }

                            // Cc addresses are counted just like To addresses; only these two
                            // lists are read.
                            foreach (MailAddress mailAddrCc in msg.Cc)
                            {
                                if (mailsList.ContainsKey(mailAddrCc.ToString()) == true)//++
                                {
                                    MailCnt mc = mailsList[mailAddrCc.ToString()];
                                    mc.m_count++;
                                }
                                else//add
                                {
                                    MailCnt mc = new MailCnt();
                                    mc.m_ma = mailAddrCc;
                                    mc.m_count = 1;
                                    mailsList.Add(mailAddrCc.ToString(), mc);
                                }
                            }

                        }

                        // A message older than the email cutoff adds no body and does not move
                        // lastSent, but its recipients are already counted.
                        if (msg.Date < emailCutOff)
                        {
                            Logger.LogIf(Severity.INFO, Subsystem.PIMIMAP, TRACE_KEY, "get_outbox_info(): skip (msg.Date < emailCutOff) - trace mail index(" + traceMailsIndex + ")");
                            continue;
                        }

                        if (msg.Date > lastSent)
                        {
                            Logger.LogIf(Severity.INFO, Subsystem.PIMIMAP, TRACE_KEY, "get_outbox_info(): (msg.Date > lastSent) - trace mail index(" + traceMailsIndex + ")");
                            lastSent = msg.Date;
                        }

                        if (true != bDummy)
                        {
                            // Writes the body when the message is not a reply (empty InReplyTo) or
                            // when the body is present, so a reply with a null body is skipped.
                            if ((0 == msg.InReplyTo.Length) || (null != msg.Body))
                            {
                                if (1 == m_iDontEncryptMailBody)
                                {
                                    // Plain mode follows each body with a boundary line so the
                                    // reader can split the file back into messages.
                                    System.IO.File.AppendAllText(bodytext_filename.ToString(), msg.Body + "---<BOUNDARY>---\r\n");
                                }
                                else
                                {
                                    try
                                    {
                                        // A failed encrypted write is logged and loses only this
                                        // message's body.
                                        ef.Write(msg.Body);
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Log(Severity.WARNING, Subsystem.PIMIMAP, "get_outbox_info(): ef.Write(msg.Body) exception " + ex.ToString() );
                                    }
                                }
                            }
                        }
                        traceMailsIndex++;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Severity.WARNING, Subsystem.PIMIMAP, "Skip message " + traceMailIndex);
                        Logger.Log(Severity.INFO, Subsystem.PIMIMAP, ex.ToString());
                    }
                }

                ef.Close();
            }
            catch (Exception ex)
            {
                Logger.Log(Severity.ERR, Subsystem.PIMIMAP, "get_outbox_info(): " + ex.ToString());
                if (ef != null)
                {
                    try
                    {
                        ef.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
                Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
            }

            // update last sent email.
            temp = lastSent.ToFileTime();
            // Splits the ticks back into halves, the reverse of the conversion at the top.
            last_sent_email.DateTimeHigh = (UInt32)((temp >> 32) & 0xFFFFFFFF);
            last_sent_email.DateTimeLow = (UInt32)(temp & 0xFFFFFFFF);

			// Find out the contacts.
            number_contacts = 0;
            if (mailsList.Count > 0)
            {
                {
                    // Takes the next free temporary name; it is written only in plain mode, as a
                    // readable summary of the contacts.
                    string emailAddressFileName = GetTmpFileName();

                    // One entry per distinct key, in the SortedDictionary's key order.
                    m_pc = new PIMContact[mailsList.Count];
                    int contactIndex = 0;
                    foreach (KeyValuePair<string, MailCnt> mailAddrCnt in mailsList) 
                    {
                        try
                        {
                            // Prefers the display name; without one, full_name and alternate_names
                            // both hold the address.
                            string name = mailAddrCnt.Value.m_ma.DisplayName.Length > 0 ? mailAddrCnt.Value.m_ma.DisplayName : mailAddrCnt.Value.m_ma.Address;
                            m_pc[contactIndex].emails_sent = (uint)mailAddrCnt.Value.m_count;
                            m_pc[contactIndex].full_name = Marshal.StringToHGlobalUni(mailAddrCnt.Value.m_ma.Address);
                            m_pc[contactIndex].alternate_names = Marshal.StringToHGlobalUni(name);

                            if (1 == m_iDontEncryptMailBody)
                            {
                                System.IO.File.AppendAllText(emailAddressFileName, "Contact: " + name + ", Email Address: " + mailAddrCnt.Value.m_ma.Address + ", Count: " + mailAddrCnt.Value.m_count.ToString() + "\r\n");
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Severity.ERR, Subsystem.PIMIMAP, "get_outbox_info():" + ex.ToString());
                        }
                        contactIndex++;
                    }

                    // Count > 0 guarantees m_pc[0] exists for SizeOf; the block and its strings go
                    // to the caller and nothing here frees them.
                    contacts = MarshalToPointer(m_pc, Marshal.SizeOf(m_pc[0]));
                    number_contacts = mailsList.Count;
                }
            }

            Logger.LogIf(Severity.INFO, Subsystem.PIMIMAP, TRACE_KEY, "get_outbox_info() - exit");
        }

        /// <summary>
        /// Follows a size-query protocol. size_needed is always set to the length plus one for the
        /// terminator, and the name is copied only if size is large enough. With a 15-character
        /// name and size 10 nothing is copied and size_needed becomes 16.
        /// </summary>
        public void get_pim_name
        (
            [MarshalAs(UnmanagedType.LPWStr)]
            StringBuilder pim_name,
            uint size,
        ref uint size_needed
        )
        {
            m_pimNameStr = m_ResManager.GetString("ModuleName");
            Logger.LogIf(Severity.INFO, Subsystem.PIMIMAP, TRACE_KEY, "get_pim_name() - enter");

            if(size >= (m_pimNameStr.Length + 1))
            {
                // A null buffer counts as an error only when the caller claims to have room.
                if (pim_name == null)
                {
                    Logger.Log(Severity.ERR, Subsystem.PIMIMAP, "get_pim_name(): pim_name == null");
                    Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
                }

                pim_name.Clear();
                pim_name.Append(m_pimNameStr);
            }

            size_needed = (uint)(m_pimNameStr.Length + 1);

            Logger.LogIf(Severity.INFO, Subsystem.PIMIMAP, TRACE_KEY, "get_pim_name() - exit");
        }
		
		public void initialize
        (
            IntPtr parent
        )
		{
            Logger.LogIf(Severity.INFO, Subsystem.PIMIMAP, TRACE_KEY, "initialize() - enter");

            try
            {
                // Registry.GetValue returns null when the key is missing; unboxing that throws,
                // the catch below logs it, and the flags keep 0. A missing value yields the
                // supplied default 0.
                m_iSaveGeneratedFiles = (int)Registry.GetValue(m_sKeyName, "Save generated files", 0);
                m_iDontEncryptMailBody = (int)Registry.GetValue(m_sKeyName, "Don't encrypt mail body", 0);
                m_iDontEncryptEecipient = (int)Registry.GetValue(m_sKeyName, "Don't encrypt recipient", 0);
                m_iDontParseMessages = (int)Registry.GetValue(m_sKeyName, "Don't parse messages", 0);
            }
            catch(Exception)
            {
                Logger.Log(Severity.INFO, Subsystem.PIMIMAP, "initialize(): registry settings skipped");
            }

            // The loop repeats only through the continue statements after connection or login
            // failures, which show the dialog again; every other path breaks or throws.
            while (true)
            {
                Form FormLogin = null;
                if (m_SelectedServiceIndex >= 0 && m_SelectedServiceIndex < m_MailsList.Count)
                {
                    bool lIsForm_IMAPLogin = false;
                    // The free "IMAP" entry uses the extended form to ask for server, port, SSL
                    // and sent folder. Presets use the plain form with their fixed server and
                    // port, SSL always on and their configured folder names.
                    if (m_MailsList[m_SelectedServiceIndex].m_ServiceName == "IMAP")
                    {
                        lIsForm_IMAPLogin = true;
                        FormLogin = new LoginFormExt(m_ResManager, this.m_eLang);
                    }
                    else
                    {
                        FormLogin = new LoginForm(m_MailsList[m_SelectedServiceIndex].m_ServiceName, m_ResManager, this.m_eLang);
                    }
                    // Wraps the host handle so the Windows Forms dialog and message boxes are
                    // owned by the host window.
                    m_Owner = new ParentWin32WndWrapper(parent);
                    DialogResult dr = FormLogin.ShowDialog(m_Owner);
                    if (dr == DialogResult.OK)
                    {
                        string userName = (lIsForm_IMAPLogin == true) ? ((LoginFormExt)FormLogin).m_Login : ((LoginForm)FormLogin).m_Login;
                        string password = (lIsForm_IMAPLogin == true) ? ((LoginFormExt)FormLogin).Password : ((LoginForm)FormLogin).Password;
                        string serverIMAP = (lIsForm_IMAPLogin == true) ? ((LoginFormExt)FormLogin).m_ImapServer : m_MailsList[m_SelectedServiceIndex].m_ImapServer;
                        int intPort = (lIsForm_IMAPLogin == true) ? ((LoginFormExt)FormLogin).m_ImapServerPort : m_MailsList[m_SelectedServiceIndex].m_PortNumber;
                        bool lUseSSL = (lIsForm_IMAPLogin == true) ? ((LoginFormExt)FormLogin).m_IsSSL : true;
                        string lSentFolder = (lIsForm_IMAPLogin == true) ? ((LoginFormExt)FormLogin).m_SentFolder : "";

                        List<MailFoldersInfoUnicode> _lMailFolders;

                        try
                        {
                            Logger.LogIf(Severity.NOTSET, Subsystem.PIMIMAP, TRACE_KEY, "trying connect to the IMAP: login(" + userName + "), server(" + serverIMAP + "), " + (lUseSSL ? "use SSL, " : "without SSL, ") + "port(" + intPort + ").");
                            // The constructor connects and logs in. The catches below tell
                            // connection errors from wrong credentials for the message, and both
                            // show the dialog again.
                            m_cln = new ImapClient(serverIMAP, userName, password, ImapClient.AuthMethods.Login, intPort, lUseSSL, false);
                        }
                        catch (MailDomain.Imap.ConnectionException ex)
                        {
                            Logger.LogIf(Severity.NOTSET, Subsystem.PIMIMAP, TRACE_KEY, "IMAP connect(" + serverIMAP + ") error (" + ex.ToString() + ")");

                            MessageBox.Show(m_Owner,
                                m_ResManager.GetString("MsgBoxConnectErrorTxt"),
                                m_ResManager.GetString("MsgBoxCaptionError")
                                );
                            continue;
                        }
                        catch (MailDomain.Imap.AuthenticationException ex)
                        {
                            Logger.Log(Severity.WARNING, Subsystem.PIMIMAP, "initialize(): MailDomain.Imap.AuthenticationException exception - " + ex.ToString());

                            MessageBox.Show(m_Owner,
                                m_ResManager.GetString("MsgBoxEmailPWDIncorrectTxt"), 
                                m_ResManager.GetString("MsgBoxCaptionAuthenticationError")
                                );
                            continue;
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Severity.WARNING, Subsystem.PIMIMAP, "initialize(): " + ex.ToString());
                            MessageBox.Show(m_Owner,
                                m_ResManager.GetString("MsgBoxConnectErrorTxt"),
                                m_ResManager.GetString("MsgBoxCaptionError")
                                );
                            continue;
                        }

                        // Lists every mailbox, since the "*" pattern matches names at all levels.
                        m_mboxes = m_cln.ListMailboxes("", "*");
                        {
                            Logger.LogIf(Severity.INFO, Subsystem.PIMIMAP, TRACE_KEY, "list mail folders : {");
                            _lMailFolders = new List<MailFoldersInfoUnicode>();
                            foreach (MailDomain.Imap.Mailbox mbox in m_mboxes)
                            {
                                // Server folder names are IMAP modified UTF-7, with '&' as the
                                // shift character and ',' for '/'. Swapping these to '+' and '/'
                                // gives standard UTF-7, which Encoding.Convert turns into UTF-8,
                                // since its first argument is the source encoding. An ASCII name
                                // such as Sent comes out unchanged.
                                System.Text.Encoding fromEnc = System.Text.Encoding.UTF8;
                                System.Text.Encoding toEnc = System.Text.Encoding.UTF7;

                                UTF8Encoding enc2 = new UTF8Encoding();
                                Byte[] encBytes2 = enc2.GetBytes(mbox.Name.Replace('&', '+').Replace(',', '/'));

                                Byte[] toEncBytes = System.Text.Encoding.Convert(toEnc, fromEnc, encBytes2);

                                string str = System.Text.Encoding.UTF8.GetString(toEncBytes);

                                // Keeps the raw server name because SelectMailbox needs it.
                                _lMailFolders.Add(new MailFoldersInfoUnicode(str, mbox.Name));
                                
                                
                                // trace folders start
                                try
                                {
                                    // Selects each folder only to log its message count; this
                                    // leaves the last folder selected, so the sent folder must be
                                    // selected after this loop.
                                    m_cln.SelectMailbox(mbox.Name);
                                    Logger.LogIf(Severity.NOTSET, Subsystem.PIMIMAP, TRACE_KEY, "    " + str + "(" + m_cln.GetMessageCount() + ")");
                                }
                                catch (Exception ex)
                                {
                                    Logger.LogIf(Severity.INFO, Subsystem.PIMIMAP, TRACE_KEY, "m_cln.SelectMailbox(" + str + "); exception - " + ex.ToString());
                                }
                                // trace folders end
                            }
                            Logger.LogIf(Severity.INFO, Subsystem.PIMIMAP, TRACE_KEY, "list mail folders : }");
                        }
                        

                        bool lIsFindSentMailFolder = false;
                        if (lSentFolder != "")
                        {
                            // The typed folder replaces the candidate list of the shared static
                            // entry.
                            m_MailsList[m_SelectedServiceIndex].m_Folders.Clear();
                            m_MailsList[m_SelectedServiceIndex].m_Folders.Add(lSentFolder);

                            System.Text.Encoding t1_fromEnc = System.Text.Encoding.UTF8;
                            System.Text.Encoding t1_toEnc = System.Text.Encoding.UTF7;
                            // Encodes the typed name with standard UTF-7; letters and spaces pass
                            // through unchanged.
                            string currentMailBoxToConvertToUTF7 = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.Convert(t1_fromEnc, t1_toEnc, new UTF8Encoding().GetBytes(lSentFolder)));

                            // Added after the listed folders, so a listed folder with the same
                            // readable name matches first and is selected by its raw server name;
                            // only otherwise is this entry used.
                            _lMailFolders.Add(new MailFoldersInfoUnicode(lSentFolder, currentMailBoxToConvertToUTF7));
                        }

                        // Checks folders in the server's listing order; the first match is
                        // selected and both loops end.
                        foreach (MailFoldersInfoUnicode mfi in _lMailFolders)
                        {
                            foreach (string strMailFolderInIni in m_MailsList[m_SelectedServiceIndex].m_Folders)
                            {
                                if (mfi.m_sUTF8 == strMailFolderInIni)
                                {
                                    try
                                    {
                                        // m_cln now points at this folder, which is the one
                                        // get_outbox_info reads.
                                        m_sentItem = m_cln.SelectMailbox(mfi.m_sUTF7);
                                        lIsFindSentMailFolder = true;
                                        break;
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Log(Severity.ERR, Subsystem.PIMIMAP, "initialize(): m_cln.SelectMailbox exception - " + ex.ToString());
                                        uninitialize();
                                        if (lSentFolder != "")
                                        {
                                            MessageBox.Show(m_Owner,
                                                m_ResManager.GetString("MsgBoxFolderTxt") + " (" + lSentFolder + ") " + m_ResManager.GetString("MsgBoxDoesNotExistTxt"),
                                                m_ResManager.GetString("MsgBoxCaptionWarning")
                                                );
                                        }
                                        else
                                        {
                                            MessageBox.Show(m_Owner,
                                                m_ResManager.GetString("MsgBoxFolderSentMailDoNotExist"),
                                                m_ResManager.GetString("MsgBoxCaptionWarning")
                                                );
                                        }
                                        // A failed select ends initialize with E_INVALIDARG
                                        // instead of showing the login dialog again.
                                        Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
                                    }
                                }
                            }
                            if (lIsFindSentMailFolder == true)
                            {
                                break;
                            }
                        }

                        // No listed folder matched any configured name.
                        if (lIsFindSentMailFolder == false)
                        {
                            Logger.Log(Severity.ERR, Subsystem.PIMIMAP, "initialize(): cannot find " + lSentFolder + " folder.");
                            uninitialize();
                            MessageBox.Show(m_Owner,
                                m_ResManager.GetString("MsgBoxFolderTxt") + " (" + lSentFolder + ") " + m_ResManager.GetString("MsgBoxDoesNotExistTxt"),
                                m_ResManager.GetString("MsgBoxCaptionWarning")
                                );

                            Marshal.ThrowExceptionForHR((int)E_INVALIDARG);

                        }
                    }
                    else
                    {
                        // The dialog was closed without OK, so no connection is made.
                        Logger.Log(Severity.ERR, Subsystem.PIMIMAP, "initialize(): dr != DialogResult.OK");
                        Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
                    }
                }
                else
                {
                    // set_service_name found no matching service.
                    Logger.LogIf(Severity.INFO, Subsystem.PIMIMAP, TRACE_KEY, "m_SelectedServiceIndex not selected");
                    Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
                }
                // Reached only after the sent folder was selected.
                break;//stop while(true)
            }

            Logger.LogIf(Severity.INFO, Subsystem.PIMIMAP, TRACE_KEY, "initialize() - exit");
		}

		/// <summary>
		/// Empty, so the call returns normally and the host sees success.
		/// </summary>
		public void is_installed()
		{
		}

		/// <summary>
		/// The file name is ignored; logging goes through Logger.
		/// </summary>
		public void initialize_log(string logfile_name)
		{
		}

		/// <summary>
		/// Identifiers not in DNS_LANGS fall back to English.
		/// </summary>
		public void set_language_id(ushort lang_id)
		{
            Logger.LogIf(Severity.INFO, Subsystem.PIMIMAP, TRACE_KEY, "set_language_id(" + lang_id + ")");
            m_lang_id = lang_id;
            m_eLang = DNS_LANGS.ENX;
            switch (m_lang_id)
            {
                case 0x0407:
                    m_ResManager = new System.Resources.ResourceManager("imap_pim.Resource.Res_string_DEU", Assembly.GetExecutingAssembly());
                    m_eLang = DNS_LANGS.DEU;
                    break;
                case 0x0409:
                    m_ResManager = new System.Resources.ResourceManager("imap_pim.Resource.Res_string_ENX", Assembly.GetExecutingAssembly());
                    m_eLang = DNS_LANGS.ENX;
                    break;
                case 0x040a:
                    m_ResManager = new System.Resources.ResourceManager("imap_pim.Resource.Res_string_ESP", Assembly.GetExecutingAssembly());
                    m_eLang = DNS_LANGS.ESP;
                    break;
                case 0x040c:
                    m_ResManager = new System.Resources.ResourceManager("imap_pim.Resource.Res_string_FRA", Assembly.GetExecutingAssembly());
                    m_eLang = DNS_LANGS.FRA;
                    break;
                case 0x0410:
                    m_ResManager = new System.Resources.ResourceManager("imap_pim.Resource.Res_string_ITA", Assembly.GetExecutingAssembly());
                    m_eLang = DNS_LANGS.ITA;
                    break;
                case 0x0413:
                    m_ResManager = new System.Resources.ResourceManager("imap_pim.Resource.Res_string_NLD", Assembly.GetExecutingAssembly());
                    m_eLang = DNS_LANGS.NLD;
                    break;

                case 0x0411:
                    m_ResManager = new System.Resources.ResourceManager("imap_pim.Resource.Res_string_JPN", Assembly.GetExecutingAssembly());
                    m_eLang = DNS_LANGS.JPN;
                    break;

                default:
                    m_ResManager = new System.Resources.ResourceManager("imap_pim.Resource.Res_string_ENX", Assembly.GetExecutingAssembly());
                    m_eLang = DNS_LANGS.ENX;
                    break;
            }
		}

		/// <summary>
		/// Always fails, so the host has to use initialize.
		/// </summary>
		public void initialize_ex(int parent, uint state) 
		{
            Logger.Log(Severity.ERR, Subsystem.PIMIMAP, "initialize_ex()");
            Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
		}

		/// <summary>
		/// Disconnect errors are logged, not raised, and m_cln is cleared anyway, so
		/// get_outbox_info fails until initialize runs again.
		/// </summary>
		public  void uninitialize()
		{
            try
            {
                if (m_cln != null)
                {
                    m_cln.Disconnect();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Severity.ERR, Subsystem.PIMIMAP, "uninitialize(): m_cln.Disconnect() exception - " + ex.ToString());
            }
            m_cln = null;
		}
        #endregion

        #region Implementation of IDgnPIMAgentEx
        /// <summary>
        /// Compares exactly and case-sensitively with the service names; an unknown name leaves -1,
        /// which is only logged here and makes initialize fail later.
        /// </summary>
        public void set_service_name
        (
            [MarshalAs(UnmanagedType.LPWStr)]
            StringBuilder service_name
        )
        {
            if (service_name == null)
            {
                Logger.Log(Severity.ERR, Subsystem.PIMIMAP, "set_service_name(): service_name == null");
                Marshal.ThrowExceptionForHR(unchecked((int)E_INVALIDARG));
            }

            m_SelectedServiceIndex = -1;
            for (int i = 0; i < m_MailsList.Count; i++)
            {
                if (service_name.ToString() == m_MailsList[i].m_ServiceName)
                {
                    m_SelectedServiceIndex = i;
                    break;
                }
            }
            if (m_SelectedServiceIndex == -1)
            {
                Logger.Log(Severity.WARNING, Subsystem.PIMIMAP, "set_service_name(): can't find service name (" + service_name.ToString() + ")");
            }
        }//set_service_name

        public void get_count_mail_services
        (
            ref uint size_needed
        )
        {
            // The number of entries in the shared list; valid indexes run from 0 to count - 1.
            size_needed = (uint)m_MailsList.Count;
        }//get_count_mail_services

        /// <summary>
        /// Uses two calls. When size_needed is 0 it receives the length plus one and nothing is
        /// copied; for example "Outlook.com" gives 12. Any other value copies the whole name.
        /// </summary>
        public void get_mail_service_name
        (
            [MarshalAs(UnmanagedType.LPWStr)]
            StringBuilder service_name,
            ref uint size_needed,
            int index
        )
        {
            if (index >= m_MailsList.Count)
            {
                Logger.Log(Severity.ERR, Subsystem.PIMIMAP, "get_mail_service_name(): index >= m_MailsList.Count");
                Marshal.ThrowExceptionForHR(unchecked((int)E_INVALIDARG));
            }
			
			if (size_needed == 0)
			{
				size_needed = (uint)(m_MailsList[index].m_ServiceName.Length + 1);
				return;
			}
			
            if (service_name == null)
            {
                Logger.Log(Severity.ERR, Subsystem.PIMIMAP, "get_mail_service_name(): service_name == null");
                Marshal.ThrowExceptionForHR(unchecked((int)E_INVALIDARG));
            }

            service_name.Clear();
            service_name.Append(m_MailsList[index].m_ServiceName);
        }

        /// <summary>
        /// Parses the stored braced GUID string of the entry at index.
        /// </summary>
        public void get_service_guid
        (
            ref Guid guid,
            int index
        )
        {
            if (index >= m_MailsList.Count)
            {
                Logger.Log(Severity.ERR, Subsystem.PIMIMAP, "get_service_guid(): index >= m_MailsList.Count");
                Marshal.ThrowExceptionForHR(unchecked((int)E_INVALIDARG));
            }

            guid = new Guid(m_MailsList[index].m_guid);
        }
        #endregion

        #region Nested Types
        /// <summary>
        /// Running count for one recipient key; m_ma keeps the first MailAddress seen under that
        /// key.
        /// </summary>
        private class MailCnt
        {
            public MailAddress m_ma = null;
            public int m_count = 0;
        }
        #endregion Nested Types

        #region Variables
        /// <summary>
        /// The usual invalid-argument HRESULT stored as a long; the (int) casts, unchecked by
        /// default for non-constant values, keep the 0x80070057 bit pattern as a negative int.
        /// </summary>
        private long E_INVALIDARG = 0x80070057L;
        #endregion Variables
    }
}
