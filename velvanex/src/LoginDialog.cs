/*
 * The Facebook login dialog. Mono has no browser engine here, so it shows the login address and
 * takes the address that the login ended at, which the client library reads into the result.
 */
using System;
using System.Windows.Forms;
using Facebook;

namespace velvanex
{
    public class LoginDialog : Form
    {
        public string sError;
        public FacebookOAuthResult facebookOAuthResult;
        public readonly TextBox txtEndAddress = new TextBox { Dock = DockStyle.Top };

        public LoginDialog(string sCaption, string sAppID)
        {
            Text = sCaption;
            Width = 640;
            Height = 160;
            var btnOK = new Button { Text = "OK", Dock = DockStyle.Bottom };
            btnOK.Click += (sender, e) =>
            {
                if (Uri.TryCreate(txtEndAddress.Text.Trim(), UriKind.Absolute, out Uri url)
                    && new FacebookClient().TryParseOAuthCallbackUrl(url, out facebookOAuthResult))
                {
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    sError = "Error: the login did not end at an OAuth result address";
                    DialogResult = DialogResult.Abort;
                }
            };
            Controls.Add(txtEndAddress);
            Controls.Add(new TextBox { Dock = DockStyle.Top, ReadOnly = true, Text = new FacebookClient().GetLoginUrl(sAppID).AbsoluteUri });
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }
    }
}
