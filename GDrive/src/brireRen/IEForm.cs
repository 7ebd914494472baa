/*
 * Runs Google's OAuth 2.0 sign-in in an embedded browser and trades the resulting authorization
 * code for tokens. The constructor resets the WinINet browser session and opens the given URL.
 * When a page finishes loading and its title holds "success code=", webBrowser1_DocumentCompleted
 * cuts the code out of the title and passes it to processAuthorizationCode. That method posts the
 * code with Post to the token endpoint, stores the tokens in auth, and the form then closes, so
 * callers read auth once the dialog has closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Google.Apis.Util.Store;



namespace brireRen
{
    public class IEForm : Form
    {
        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetPerSiteCookieDecision(string domain, int decision);

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

        private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;
        private const int INTERNET_OPTION_SUPPRESS_BEHAVIOR = 81;

        private System.ComponentModel.IContainer components = null;
        private WebBrowser webBrowser1;

        public string m_authcode = "";
        public bool m_FirstTime = true;


        /// <summary>
        /// Holds the tokens that processAuthorizationCode fills in; the same object is returned
        /// from every call, including the failure paths.
        /// </summary>
        public GDrive.GoogleDriveClass.Autentication auth = new GDrive.GoogleDriveClass.Autentication();

        public IEForm(string initialURL)
        {
            InitializeComponent();

            // Ends the WinINet browser session, which drops its session cookies, so the sign-in
            // page starts without the previous session.
            InternetSetOption(IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);

            int flags = 0x3;
            unsafe
            {
                // The option takes a pointer to a 4-byte buffer; flags is a stack local, so the
                // pointer is valid only during this call.
                int* intBuffer = &flags;

                InternetSetOption(IntPtr.Zero, INTERNET_OPTION_SUPPRESS_BEHAVIOR, new IntPtr(intBuffer), 4);
            }

            webBrowser1.Navigate(initialURL);
            this.CenterToScreen();
            // The dialog reports Cancel unless something sets another result before it closes.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Sends the strings joined by '&amp;' as a form-encoded POST and returns the reply body; a
        /// failure while reading the response returns "Error " followed by the exception text
        /// instead of throwing.
        /// </summary>
        static public string Post(string _Url, List<string> _PostData)
        {
            WebRequest request = WebRequest.Create(_Url);
            string dataForPost = string.Join("&", _PostData.ToArray());
            byte[] sentData = Encoding.UTF8.GetBytes(dataForPost);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = sentData.Length;
            Stream sendStream = request.GetRequestStream();
            sendStream.Write(sentData, 0, sentData.Length);
            sendStream.Close();
            try
            {
                using (WebResponse myWebResponse = request.GetResponse())
                {
                    sendStream = myWebResponse.GetResponseStream();
                    using (StreamReader readStream = new StreamReader(sendStream))
                    {
                        string sRespons = readStream.ReadToEnd();
                        return sRespons;
                    }
                }
            }
            catch (System.Exception e)
            {
                // Closes an error response so its connection is released before returning.
                WebException wex = e as WebException;
                if (wex != null && wex.Response != null)
                    wex.Response.Close();
                return "Error " + e.ToString();
            }
         
        }

        public GDrive.GoogleDriveClass.Autentication processAuthorizationCode(string _AuthorizationCode)
        {
            // Cleared first so a failed exchange does not leave an earlier refresh token in auth.
            auth.refreshToken = string.Empty;


            List<string> _PostData = new List<string>();
            _PostData.Add("code=" + _AuthorizationCode);
            _PostData.Add("client_id=" + GDrive.GoogleDriveClass.CLIENT_ID);
            _PostData.Add("client_secret=" + GDrive.GoogleDriveClass.CLIENT_SECRET);
            // The out-of-band redirect makes Google show the code in the page title rather than
            // redirecting, which is what webBrowser1_DocumentCompleted reads.
            _PostData.Add("redirect_uri=urn:ietf:wg:oauth:2.0:oob");
            _PostData.Add("grant_type=authorization_code");

            string reply = Post("https://accounts.google.com/o/oauth2/token", _PostData);
            // An "Error " reply from Post, or a reply with no refresh_token, is logged and then
            // raised as an HRESULT exception.
            if (reply.StartsWith("Error "))
            {
                jalvinia.Logger.Log(jalvinia.Severity.ERR, jalvinia.Subsystem.LMO, reply);
                Marshal.ThrowExceptionForHR((int)GDrive.GoogleDriveClass.E_INVALIDARG);
                return auth;
            }
            JObject jResult = JObject.Parse(reply);
            JToken token = jResult.SelectToken("refresh_token");
            if (token == null)
            {
                jalvinia.Logger.Log(jalvinia.Severity.ERR, jalvinia.Subsystem.LMO, "refresh_token is null");
                Marshal.ThrowExceptionForHR((int)GDrive.GoogleDriveClass.E_INVALIDARG);
                return auth;
            }
            auth.refreshToken = token.ToString();
            auth.accessToken  = jResult.SelectToken("access_token").ToString();
            return auth;
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            string wTitle = ((WebBrowser)sender).DocumentTitle.ToLower();
            if (wTitle.IndexOf("success code=") > -1)
            {
                // For example, the title "Success code=4/abc&x=1" gives "4/abc&x=1", and cutting
                // at the first '&' leaves "4/abc".
                string sCodeAIP = webBrowser1.DocumentTitle.Replace("Success code=", "");
                int ind = sCodeAIP.IndexOf('&', 0);
                if (ind >= 0)
                    sCodeAIP = sCodeAIP.Remove(ind);
                processAuthorizationCode(sCodeAIP);
                Close();
            }
        }   //webBrowser1_DocumentCompleted

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(578, 596);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // IEForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(578, 596);
            this.Controls.Add(this.webBrowser1);
            this.Name = "IEForm";
            this.ShowIcon = false;
            this.Text = "Google Drive Authorization";
            this.ResumeLayout(false);
        }
    }
}
