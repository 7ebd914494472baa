/*
 * Gathers IMAP account details in a dialog and checks them before closing with OK. The constructor
 * builds the controls, registers Alt+letter hotkeys through m_hook for the chosen language and
 * loads captions from the ResourceManager. A hotkey press is looked up in m_dictControls and
 * either moves focus or flips the SSL box. Leaving the e-mail box proposes a server name, and
 * toggling SSL resets the port. OnOK copies every entry into the public fields and then checks
 * them, so the caller reads those fields and Password after the dialog returns OK.
 */
using System;
using System.Windows.Forms;
using System.Resources;

namespace imap_pim
{
    public partial class LoginFormExt : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads and writes the password only through _memory, never a string field. OnOK assigns
        /// it before any check, so it is set even when the dialog stays open.
        /// </summary>
        public string Password
        {
            set { _memory.UserPassword = value; }
            get { return _memory.UserPassword; }
        }

        private MemoryUtilities.ProtectMemory _memory       = new MemoryUtilities.ProtectMemory();
        private KeyboardHook m_hook                         = new KeyboardHook();
        /// <summary>
        /// Maps each registered hotkey letter to the control it targets. registerKeyAndTextBox
        /// fills it and hook_KeyPressed reads it.
        /// </summary>
        private System.Collections.Generic.Dictionary<Keys, EControls> m_dictControls = new System.Collections.Generic.Dictionary<Keys, EControls>();

        /// <summary>
        /// Lists the targets a hotkey can reach. set_active_control switches on these, and no code
        /// in this class uses their numeric values.
        /// </summary>
        private enum EControls:uint
        {
                LOGIN_TBX                       = 0,
                PASSWORD_TBX                    = 1,
                INCOMING_MAIL_SRV_TBX           = 2,
                PORT_NUMBER_TBX                 = 3,
                FOLDER_NAME_TBX                 = 4,
                USE_SSL_CBX                     = 5,
        };


        /// <summary>
        /// Results for the caller, copied from the controls in OnOK before any check runs. They
        /// hold accepted input only after the dialog closes with DialogResult.OK.
        /// </summary>
        public string m_Login;
        public string m_ImapServer;
        public int m_ImapServerPort;
        public string m_SentFolder;
        public bool m_IsSSL;

        private ResourceManager m_ResManager;

        /// <summary>
        /// InitializeComponent must run before the hook, captions and defaults touch the controls.
        /// The designer leaves the SSL box unchecked, so checking it here raises CheckedChanged,
        /// which already writes 993 into the port box.
        /// </summary>
        public LoginFormExt(ResourceManager manager, IMAPAgentClass.DNS_LANGS langs)
        {
            m_ResManager = manager;
            InitializeComponent();
            m_hook.KeyPressed   += new EventHandler<KeyPressedEventArgs>(hook_KeyPressed);
            init_Keys           (langs);
            CenterToParent      ();
            set_ui_lang         ();
            this.Text           = m_ResManager.GetString("formLoginFormExtCaption");
            // Stays null until OK is clicked at least once, because OnOK is the only place that
            // assigns it.
            m_Login             = null;
            chBxUseSSL.Checked = true;
            chBxUseSSL.Text     = m_ResManager.GetString("formChBxUseSSLCaption");
            txtBxPortNumber.Text = "993";
            this.ActiveControl = txtBxLogin;
        }

        /// <summary>
        /// Registers six Alt+letter shortcuts for the given language; any other value registers
        /// none. Dictionary.Add throws on a repeated key, so a letter may appear only once per
        /// case, and this method must run only once per form.
        /// </summary>
        private void init_Keys(IMAPAgentClass.DNS_LANGS langs)
        {
            switch (langs)
            {
                case IMAPAgentClass.DNS_LANGS.NLD:
                    registerKeyAndTextBox(Keys.E, EControls.LOGIN_TBX            );
                    registerKeyAndTextBox(Keys.W, EControls.PASSWORD_TBX         );
                    registerKeyAndTextBox(Keys.I, EControls.INCOMING_MAIL_SRV_TBX);
                    registerKeyAndTextBox(Keys.P, EControls.PORT_NUMBER_TBX      );
                    registerKeyAndTextBox(Keys.N, EControls.FOLDER_NAME_TBX      );
                    registerKeyAndTextBox(Keys.S, EControls.USE_SSL_CBX          );
                    break;

                case IMAPAgentClass.DNS_LANGS.DEU:
                    registerKeyAndTextBox(Keys.E, EControls.LOGIN_TBX            );
                    registerKeyAndTextBox(Keys.K, EControls.PASSWORD_TBX         );
                    registerKeyAndTextBox(Keys.P, EControls.INCOMING_MAIL_SRV_TBX);
                    registerKeyAndTextBox(Keys.N, EControls.PORT_NUMBER_TBX      );
                    registerKeyAndTextBox(Keys.R, EControls.FOLDER_NAME_TBX      );
                    registerKeyAndTextBox(Keys.S, EControls.USE_SSL_CBX          );
                    break;

                case IMAPAgentClass.DNS_LANGS.ENX:
                    registerKeyAndTextBox(Keys.E, EControls.LOGIN_TBX            );
                    registerKeyAndTextBox(Keys.P, EControls.PASSWORD_TBX         );
                    registerKeyAndTextBox(Keys.I, EControls.INCOMING_MAIL_SRV_TBX);
                    registerKeyAndTextBox(Keys.N, EControls.PORT_NUMBER_TBX      );
                    registerKeyAndTextBox(Keys.F, EControls.FOLDER_NAME_TBX      );
                    registerKeyAndTextBox(Keys.U, EControls.USE_SSL_CBX          );
                    break;

                case IMAPAgentClass.DNS_LANGS.ESP:
                    registerKeyAndTextBox(Keys.E, EControls.LOGIN_TBX            );
                    registerKeyAndTextBox(Keys.O, EControls.PASSWORD_TBX         );
                    registerKeyAndTextBox(Keys.S, EControls.INCOMING_MAIL_SRV_TBX);
                    registerKeyAndTextBox(Keys.N, EControls.PORT_NUMBER_TBX      );
                    registerKeyAndTextBox(Keys.D, EControls.FOLDER_NAME_TBX      );
                    registerKeyAndTextBox(Keys.U, EControls.USE_SSL_CBX          );
                    break;

                case IMAPAgentClass.DNS_LANGS.FRA:
                    registerKeyAndTextBox(Keys.C, EControls.LOGIN_TBX            );
                    registerKeyAndTextBox(Keys.M, EControls.PASSWORD_TBX         );
                    registerKeyAndTextBox(Keys.S, EControls.INCOMING_MAIL_SRV_TBX);
                    registerKeyAndTextBox(Keys.N, EControls.PORT_NUMBER_TBX      );
                    registerKeyAndTextBox(Keys.D, EControls.FOLDER_NAME_TBX      );
                    registerKeyAndTextBox(Keys.U, EControls.USE_SSL_CBX          );
                    break;
                    

                case IMAPAgentClass.DNS_LANGS.ITA:
                    registerKeyAndTextBox(Keys.E, EControls.LOGIN_TBX            );
                    registerKeyAndTextBox(Keys.P, EControls.PASSWORD_TBX         );
                    registerKeyAndTextBox(Keys.S, EControls.INCOMING_MAIL_SRV_TBX);
                    registerKeyAndTextBox(Keys.N, EControls.PORT_NUMBER_TBX      );
                    registerKeyAndTextBox(Keys.C, EControls.FOLDER_NAME_TBX      );
                    registerKeyAndTextBox(Keys.U, EControls.USE_SSL_CBX          );
                    break;

                case IMAPAgentClass.DNS_LANGS.JPN:
                    registerKeyAndTextBox(Keys.E, EControls.LOGIN_TBX            );
                    registerKeyAndTextBox(Keys.P, EControls.PASSWORD_TBX         );
                    registerKeyAndTextBox(Keys.I, EControls.INCOMING_MAIL_SRV_TBX);
                    registerKeyAndTextBox(Keys.O, EControls.PORT_NUMBER_TBX      );
                    registerKeyAndTextBox(Keys.F, EControls.FOLDER_NAME_TBX      );
                    registerKeyAndTextBox(Keys.U, EControls.USE_SSL_CBX          );
                    break;

                default:
                    break;
            }
        }


        private void registerKeyAndTextBox(Keys key, EControls control)
        {
            // The hook's KeyPressed event later reports this key, and hook_KeyPressed looks it up
            // in the dictionary that the next line fills.
            m_hook.RegisterHotKey(imap_pim.ModifierKeys.Alt, key);
            m_dictControls.Add(key, control);
        }


        /// <summary>
        /// A key with no entry in m_dictControls is ignored.
        /// </summary>
        private void hook_KeyPressed(object sender, KeyPressedEventArgs e)
        {
            EControls outValue;
            if (m_dictControls.TryGetValue(e.Key, out outValue))
            {
                set_active_control(outValue);
            }
        }

        private void set_active_control(EControls controls)
        {
            switch (controls)
            {
                case EControls.LOGIN_TBX            : this.ActiveControl = txtBxLogin               ; break;
                case EControls.PASSWORD_TBX         : this.ActiveControl = txtBxPassword            ; break;
                case EControls.INCOMING_MAIL_SRV_TBX: this.ActiveControl = txtBxInServerNames       ; break;
                case EControls.PORT_NUMBER_TBX      : this.ActiveControl = txtBxPortNumber          ; break;
                case EControls.FOLDER_NAME_TBX      : this.ActiveControl = txtBxSentFolderName      ; break;
                // Flips the SSL box instead of focusing it. The flip raises CheckedChanged, so the
                // port changes too: checked with 993 becomes unchecked with 143.
                case EControls.USE_SSL_CBX          : chBxUseSSL.Checked = chBxUseSSL.Checked ? false : true; break;
                default                             : break;
            }
        }


        private void OnOK(object sender, EventArgs e)
        {
	        // Every field is copied before the checks run, so the fields hold the typed values
	        // even when a check fails and the dialog stays open.
	        m_Login         = txtBxLogin.Text;
	        Password        = txtBxPassword.Text;
            m_ImapServer    = txtBxInServerNames.Text;
            // An empty port box, or one that is not a number from 1 to 65535, becomes 0, which the
            // last check below rejects. txtBxPortNumber_KeyPress drops non-digit keys, but pasted
            // text can still hold other characters.
            int port;
            m_ImapServerPort= (int.TryParse(txtBxPortNumber.Text, out port) && port > 0 && port <= 65535) ? port : 0;
            m_SentFolder    = txtBxSentFolderName.Text;
            m_IsSSL         = chBxUseSSL.Checked;

	        // Only the first failing entry is reported, in the order login, password, server,
	        // folder, port. For example, an empty folder and an empty port show only the folder
	        // message. The dialog closes only on the final branch, because the OK button has no
	        // DialogResult of its own.
	        if (m_Login == "")
	        {
	            MessageBox.Show (m_ResManager.GetString("MsgBoxInputLoginTxt")   , m_ResManager.GetString("MsgBoxCaptionInputError"));
		        this.ActiveControl = txtBxLogin;
	        }
	
	        else if (txtBxPassword.Text == "") {
	           MessageBox.Show  (m_ResManager.GetString("MsgBoxInputPasswordTxt"), m_ResManager.GetString("MsgBoxCaptionInputError"));
		        this.ActiveControl = txtBxPassword;
	        }

	        else if (m_ImapServer == "")
	        {
	             MessageBox.Show (m_ResManager.GetString("MsgBoxInputIMAPServerTxt"), m_ResManager.GetString("MsgBoxCaptionInputError"));
		        this.ActiveControl = txtBxInServerNames;
	        }

	        else if (m_SentFolder == "")
	        {
	             MessageBox.Show (m_ResManager.GetString("MsgBoxInputSentFolderNameTxt"), m_ResManager.GetString("MsgBoxCaptionInputError"));
		        this.ActiveControl = txtBxSentFolderName;
	        }

	        else if (m_ImapServerPort == 0)
            {
	             MessageBox.Show (m_ResManager.GetString("MsgBoxInputPortNumberTxt"), m_ResManager.GetString("MsgBoxCaptionInputError"));
		        this.ActiveControl = txtBxPortNumber;
	        }

	        else DialogResult = DialogResult.OK;

        }

        private void OnCancel(object sender, System.EventArgs e)
        {
	        DialogResult = DialogResult.Cancel;
        }

        private void textBox1_Leave(object sender, EventArgs e)
        {
	        string  letter;
	        string  domain  = "";

	        if (txtBxLogin.Text.IndexOf("@",0) != -1) {
		        letter  = txtBxLogin.Text;
		        domain  = letter.Split('@')[1];
		        txtBxInServerNames.Text = "imap." + domain;
	        }
        }

        /// <summary>
        /// Lets only digits and backspace (character 8) through. Setting Handled keeps any other
        /// character out of the box.
        /// </summary>
        private void txtBxPortNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;

            if (!Char.IsDigit(ch) && ch != 8)
            {
		        e.Handled = true;
	        }
        }

        /// <summary>
        /// Sets the standard IMAP port for the chosen mode, 993 with SSL and 143 without, and
        /// discards any port typed earlier.
        /// </summary>
        private void chBxUseSSL_CheckedChanged(object sender, EventArgs e)
        {
	        if (chBxUseSSL.Checked)
            {
		        txtBxPortNumber.Text = "993";
	        }

	        else txtBxPortNumber.Text = "143";
        }

        /// <summary>
        /// Replaces the designer's fixed captions with strings looked up by name in m_ResManager,
        /// so labels and buttons follow that manager's language.
        /// </summary>
        private void set_ui_lang()
        {
	        label1.Text         = m_ResManager.GetString("formEmailCaption");
	        label2.Text         = m_ResManager.GetString("formPasswordCaption");
	        ok.Text             = m_ResManager.GetString("formBtnOKCaption");
	        cancel.Text         = m_ResManager.GetString("formBtnCancelCaption");
	        lblIncomingServer.Text=m_ResManager.GetString("formInMailServerCaption");
	        lblPortNumber.Text  = m_ResManager.GetString("formPortNumberCaption");
            chBxUseSSL.Text     = m_ResManager.GetString("formChBxUseSSLCaption");
            lblSentFolder.Text  = m_ResManager.GetString("formFolderNameCaption");
        }
    }
}
