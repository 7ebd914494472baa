/*
 * The Twitter authorization dialog. Mono has no browser engine here, so it shows the authorization
 * address and takes the PIN that the page gives, which the user types.
 */
using System.Windows.Forms;

namespace jallatra
{
   public class ClsAuthorizationForm : Form
   {
      public readonly TextBox txtPIN = new TextBox { Dock = DockStyle.Top };

      public ClsAuthorizationForm(string sCaption, string sURL)
      {
         Text = sCaption;
         Width = 640;
         Height = 160;
         var btnOK = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
         Controls.Add(txtPIN);
         Controls.Add(new TextBox { Dock = DockStyle.Top, ReadOnly = true, Text = sURL });
         Controls.Add(btnOK);
         AcceptButton = btnOK;
      }

      /// The typed PIN, or empty when the dialog was closed without OK.
      public string OAuthPIN
      {
         get { return DialogResult == DialogResult.OK ? txtPIN.Text.Trim() : ""; }
      }
   }
}
