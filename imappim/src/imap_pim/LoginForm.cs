/*
 * Asks for the e-mail login and password of a preset mail service, whose server, port and SSL are
 * fixed. The caption is the resource's form caption with the service name; OnOK copies the entries
 * into m_Login and Password and closes with OK once neither is empty.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace imap_pim
{
    public class LoginForm : Form
    {
        public string Password
        {
            set { _memory.UserPassword = value; }
            get { return _memory.UserPassword; }
        }

        public string m_Login;

        private MemoryUtilities.ProtectMemory _memory = new MemoryUtilities.ProtectMemory();
        private ResourceManager m_ResManager;
        private Label label1 = new Label { Location = new Point(12, 15), Size = new Size(110, 20) };
        private Label label2 = new Label { Location = new Point(12, 45), Size = new Size(110, 20) };
        private TextBox txtBxLogin = new TextBox { Location = new Point(125, 12), Size = new Size(180, 20), TabIndex = 0 };
        private TextBox txtBxPassword = new TextBox { Location = new Point(125, 42), Size = new Size(180, 20), TabIndex = 1, UseSystemPasswordChar = true };
        private Button ok = new Button { Location = new Point(151, 75), Size = new Size(73, 23), TabIndex = 2 };
        private Button cancel = new Button { Location = new Point(232, 75), Size = new Size(73, 23), TabIndex = 3, DialogResult = DialogResult.Cancel };

        public LoginForm(string serviceName, ResourceManager manager, IMAPAgentClass.DNS_LANGS langs)
        {
            m_ResManager = manager;
            ClientSize = new Size(320, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.AddRange(new Control[] { label1, label2, txtBxLogin, txtBxPassword, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ok.Click += OnOK;
            Text = m_ResManager.GetString("formCaption") + " (" + serviceName + ")";
            label1.Text = m_ResManager.GetString("formEmailCaption");
            label2.Text = m_ResManager.GetString("formPasswordCaption");
            ok.Text = m_ResManager.GetString("formBtnOKCaption");
            cancel.Text = m_ResManager.GetString("formBtnCancelCaption");
            CenterToParent();
        }

        private void OnOK(object sender, EventArgs e)
        {
            m_Login = txtBxLogin.Text;
            Password = txtBxPassword.Text;
            if (m_Login == "")
            {
                MessageBox.Show(m_ResManager.GetString("MsgBoxInputLoginTxt"), m_ResManager.GetString("MsgBoxCaptionInputError"));
                ActiveControl = txtBxLogin;
            }
            else if (txtBxPassword.Text == "")
            {
                MessageBox.Show(m_ResManager.GetString("MsgBoxInputPasswordTxt"), m_ResManager.GetString("MsgBoxCaptionInputError"));
                ActiveControl = txtBxPassword;
            }
            else DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// The host's window, given to initialize as a handle, as the owner of the dialogs.
    /// </summary>
    public class ParentWin32WndWrapper : IWin32Window
    {
        public ParentWin32WndWrapper(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }
    }
}
