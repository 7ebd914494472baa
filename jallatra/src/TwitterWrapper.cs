/*
 * Wraps a TweetSharp service for COM callers. Initialize builds one shared TwitterService from the
 * application's consumer key and secret, and both other methods use that instance, so Initialize
 * must run first. PromptUserAuthorization runs the PIN-based sign-in in a dialog and returns the
 * user's access token and secret through ref parameters. PostToWall signs in the same service with
 * a stored token pair, sends one status, and maps the HTTP result to PostToWallStatus. Each public
 * method writes its failures to LastError before rethrowing them.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TweetSharp;

namespace jallatra
{
   /// <summary>
   /// The ref parameters let COM clients receive the token pair and the post status as output
   /// values.
   /// </summary>
   [ComVisible(true)]
   [Guid("CD3A5189-ABEA-4e2d-BD4A-1ECBBDFCF756")]
   public interface ITwitterSvr
   {
      void Initialize(string sConsumerKey, string sConsumerSecret);
      void PromptUserAuthorization(string sCaption, ref string sAccessToken, ref string sAccessTokenSecret);
      void PostToWall(string sTextToWall, string sAccessToken, string sAccessTokenSecret, ref PostToWallStatus eStatus);
      string LastError { get; set; }
   };

   /// <summary>
   /// PostToWall picks the value from the HTTP status of the send: 200 gives OK, 401 gives
   /// Unauthorized, 403 gives DuplicatePost, and any other code gives Unknown.
   /// </summary>
   [ComVisible(true)]
   [Guid("4C579D0C-78B3-47c4-AA66-006D8D9716B5")]
   public enum PostToWallStatus
   {
      OK,
      Unauthorized,
      DuplicatePost,
      Unknown,
   };

   [ComVisible(true)]
   [Guid("69497A8A-73C5-41aa-9281-03D13176E82C")]
   public class TwitterWrapper : ITwitterSvr
   {
      private static readonly string m_sInvalidParameterMsg = "Error: Parameter should be valid not empty string";
      /// <summary>
      /// Created once by Initialize and reused by every later call; the verify helpers read its
      /// Response from the most recent request.
      /// </summary>
      private TwitterService m_TwitterSvc;
      private string m_sLastErrorInfo;

      // methods
      public TwitterWrapper()
      {
      }

      /// <summary>
      /// Throws when the most recent call on m_TwitterSvc did not return HTTP 200, so it must run
      /// right after the call it checks, before another request replaces Response. The reason is
      /// the deserialized error message when the body parses, the raw body when parsing throws, and
      /// "Unknown" when the body or the parsed message is empty.
      /// </summary>
      private void verifyAPICallResult(string sMethodName)
      {
         if (m_TwitterSvc.Response.StatusCode != HttpStatusCode.OK)
         {
            string sDetails = "Unknown";
            string twitterResponse = m_TwitterSvc.Response.Response;
            if (!string.IsNullOrEmpty(twitterResponse))
            {
               try
               {
               // if this is an expected error, we receive well-formed XML structure
                  TwitterError twitterError = m_TwitterSvc.Deserialize<TwitterError>(twitterResponse);
                  if (!string.IsNullOrEmpty(twitterError.Message))
                  {
                     sDetails = twitterError.Message;
                  }
               }
               catch
               {
               // not an expected error
                  sDetails = twitterResponse;
               }
            }
            throw new System.Exception("Error: " + sMethodName + " failed. Reason: " + sDetails);
         }
      }

      private void verifyReturnValue(string sMethodName, string sValue)
      {
         if (string.IsNullOrEmpty(sValue))
         {
            throw new System.Exception("Error: " + sMethodName + " method returned invalid value");
         }
      }

      public void Initialize(string sConsumerKey, string sConsumerSecret)
      {
         try
         {
            if (string.IsNullOrEmpty(sConsumerKey))
            {
               throw new ArgumentException(m_sInvalidParameterMsg, "sConsumerKey");
            }
            if (string.IsNullOrEmpty(sConsumerSecret))
            {
               throw new ArgumentException(m_sInvalidParameterMsg, "sConsumerSecret");
            }
            // A second call keeps the first service, so new credentials are ignored once one
            // exists.
            if (m_TwitterSvc == null)
            {
               m_TwitterSvc = new TwitterService(sConsumerKey, sConsumerSecret);
            }
         }
         catch (ArgumentException oEx)
         {
            LastError = oEx.ToString();
            throw oEx;
         }
         catch (System.Exception oEx)
         {
            LastError = oEx.ToString();
            throw oEx;
         }
      }

      public void PromptUserAuthorization(string sCaption, ref string sAccessToken, ref string sAccessTokenSecret)
      {
         try
         {
            // The finally block resets the cursor, so it is restored on success, on the
            // skipped-PIN return and on exceptions.
            Cursor.Current = Cursors.WaitCursor;

            // Cleared first so that a cancelled dialog or a failure leaves the caller with empty
            // strings rather than earlier tokens.
            sAccessToken = "";
            sAccessTokenSecret = "";

            // Adds TLS 1.2 to the process-wide protocol set without removing protocols already
            // enabled.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            // "oob" requests the out-of-band flow, where the user reads a PIN from the page
            // instead of being redirected back.
            OAuthRequestToken requestToken = m_TwitterSvc.GetRequestToken("oob");
            verifyAPICallResult("TwitterService.GetRequestToken");

            string sWebPageURI = m_TwitterSvc.GetAuthorizationUri(requestToken).AbsoluteUri;
            verifyAPICallResult("TwitterService.GetAuthenticationUrl");
            verifyReturnValue("TwitterService.GetAuthenticationUrl", sWebPageURI);
            // Appended with "&", so this relies on the returned URI already having a query string.
            sWebPageURI += "&force_login=true";

            using (ClsAuthorizationForm f = new ClsAuthorizationForm(sCaption, sWebPageURI))
            {
               f.ShowDialog();
               // The PIN typed into the dialog is the OAuth verifier. If it is empty, a warning
               // goes to LastError, no exception is thrown, and both tokens stay empty.
               string oauthVerifier = f.OAuthPIN;
               if (string.IsNullOrEmpty(oauthVerifier))
               {
                  LastError = "Warning: Twitter authorization was not passed.";
                  return;
               }

               // Exchanges the request token and verifier for the token pair that the caller
               // stores and later passes to PostToWall.
               OAuthAccessToken access = m_TwitterSvc.GetAccessToken(requestToken, oauthVerifier);
               verifyAPICallResult("TwitterService.GetAccessToken");
               verifyReturnValue("TwitterService.GetAccessToken", access.Token);
               verifyReturnValue("TwitterService.GetAccessToken", access.TokenSecret);

               sAccessToken = access.Token;
               sAccessTokenSecret = access.TokenSecret;
            }
         }
         catch (System.Exception oEx)
         {
            this.LastError = oEx.ToString();
            throw oEx;
         }
         finally
         {
            Cursor.Current = Cursors.Default;
         }
      }

      public void PostToWall(string sTextToWall, string sAccessToken, string sAccessTokenSecret, ref PostToWallStatus eStatus)
      {
         try
         {
            Cursor.Current = Cursors.WaitCursor;
            if (string.IsNullOrEmpty(sAccessToken))
            {
               throw new ArgumentException(m_sInvalidParameterMsg, "sAccessToken");
            }
            if (string.IsNullOrEmpty(sAccessTokenSecret))
            {
               throw new ArgumentException(m_sInvalidParameterMsg, "sAccessTokenSecret");
            }

            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            // Authenticating on every post lets one wrapper post for different accounts in turn.
            m_TwitterSvc.AuthenticateWith(sAccessToken, sAccessTokenSecret);
            SendTweetOptions options = new SendTweetOptions { Status = sTextToWall };
            m_TwitterSvc.SendTweet(options);
            // Only the final branch can throw. On 401 and 403 the method returns normally with
            // eStatus set, so callers must check eStatus as well as catching exceptions.
            if (m_TwitterSvc.Response.StatusCode == HttpStatusCode.OK)
            {
               eStatus = PostToWallStatus.OK;
            }
            else if (m_TwitterSvc.Response.StatusCode == HttpStatusCode.Unauthorized)
            {
               eStatus = PostToWallStatus.Unauthorized;
            }
            else if (m_TwitterSvc.Response.StatusCode == HttpStatusCode.Forbidden)
            {
               eStatus = PostToWallStatus.DuplicatePost;
            }
            else
            {
               eStatus = PostToWallStatus.Unknown;
               verifyAPICallResult("TwitterService.SendTweet");
            }
         }
         catch (System.Exception oEx)
         {
            LastError = oEx.ToString();
            throw oEx;
         }
         finally
         {
            Cursor.Current = Cursors.Default;
         }
      }

      public string LastError
      {
         get
         {
            return m_sLastErrorInfo;
         }
         // A non-empty value gets the prefix, and blank lines and CRLF pairs collapse to single
         // LFs; for example "a\r\n\r\nb" becomes "[JALLATRA] a\nb".
         set
         {
         // to correctly display as multiline error message in .NET app
            m_sLastErrorInfo = (value.Length > 0) ? "[JALLATRA] " + value : value;
            m_sLastErrorInfo = m_sLastErrorInfo.Replace("\r\n\r\n", "\n");
            m_sLastErrorInfo = m_sLastErrorInfo.Replace("\r\n", "\n");
         }
      }
   }
}
