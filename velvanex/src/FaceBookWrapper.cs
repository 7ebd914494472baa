/*
 * Signs a user in and keeps one access token per instance: Connect sets it, Disconnect clears it,
 * GetSession hands it out and PostToWall uses it. Connect keeps a supplied token as is and opens
 * the modal login dialog only when that token is null or empty. Connect and PostToWall return an
 * empty string on success and otherwise the message text of any caught exception. PostToWall
 * therefore needs a successful Connect first.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Forms;
using Facebook;

namespace velvanex
{
    [Guid("63B1374E-88CB-4cf3-A6E1-076C1DDCFC85"), ComVisible(true)]
    public class FaceBookWrapper : IFaceBookSvr
    {
        /// <summary>
        /// Null until Connect runs and empty after Disconnect; PostToWall treats both as not signed
        /// in.
        /// </summary>
        private string m_sAccessToken;

        public FaceBookWrapper()
        {
        }
        
        public string Connect(string sCaption, string sAppID, string sAccessToken)
        {
            try
            {
                m_sAccessToken = sAccessToken;
                if (string.IsNullOrEmpty(m_sAccessToken))
                {
                    LoginDialog smLoginForm = new LoginDialog(sCaption, sAppID);
                    // Any result but OK returns the dialog's own error text, or a fixed cancel
                    // message when it has none.
                    if (smLoginForm.ShowDialog() != DialogResult.OK)
                    {
                        if (!String.IsNullOrEmpty(smLoginForm.sError))
                        {
                            return smLoginForm.sError;
                        }
                        else
                        {
                            return "Login dialog was canceled by User";
                        }
                    }
                    if (smLoginForm.facebookOAuthResult != null)
                    {
                        if (smLoginForm.facebookOAuthResult.IsSuccess)
                        {   
                            m_sAccessToken = smLoginForm.facebookOAuthResult.AccessToken;
                        }
                        else
                        {
                            return smLoginForm.facebookOAuthResult.ErrorDescription;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                return err.Message;
            }       
            
            return "";
        }

        public void Disconnect()
        {
            m_sAccessToken = "";
        }
         
        public string PostToWall(string sTextToWall)
        {
            try
            {
                if (string.IsNullOrEmpty(m_sAccessToken))
                {
                    // Thrown inside the try so the catch below turns it into the returned message.
                    throw new ArgumentException("Error: Need authentication to Facebook before posting");
                }

                var fb = new FacebookClient(m_sAccessToken);
                
                Dictionary<string, object> parameters;
                parameters = new Dictionary<string, object>();
                parameters.Add("message", sTextToWall);
                // Posts to the signed-in user's own feed; a failing call also comes back as
                // message text.
                fb.Post("/me/feed", parameters);     
            }
            catch (Exception err)
            {
                return err.Message;
            }       
            
            return "";
        }

        public void GetSession(ref string sAccessToken)
        {
            // A null value here means Connect never ran or stored no token.
            sAccessToken = m_sAccessToken;
        }
    
    }
}
