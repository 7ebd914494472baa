/*
 * Runs an OAuth sign-in in an embedded browser and turns the returned authorization code into
 * tokens. The constructor stores the language in a static field, ends the WinINet browser session,
 * and navigates to the URI that GetAutenticationURI builds. When a loaded page's title carries the
 * code, webBrowser1_DocumentCompleted extracts it and calls processAuthorizationCode. That method
 * posts the code through Post to the token endpoint and copies the tokens into the public auth
 * object, and then the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Gmail.v1;
using Google.Apis.Util.Store;
using Google.Apis.Services;
using System.IO;
using System.Net;
using Newtonsoft.Json.Linq;
using System.Resources;
using System.Runtime.InteropServices;

namespace gmail_pim
{
	public partial class LoginForm : Form
	{
		[DllImport("wininet.dll", SetLastError = true)]
		private static extern bool InternetSetPerSiteCookieDecision(string domain, int decision);

		[DllImport("wininet.dll", SetLastError = true)]
		private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

		private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;
		private const int INTERNET_OPTION_SUPPRESS_BEHAVIOR = 81;

		/// <summary>
		/// Holds the two token strings; one instance lives in auth and each code exchange
		/// overwrites it.
		/// </summary>
		public class Autentication
		{
			private string _refreshToken;
			private string _accessToken;

			public string refreshToken
			{
				get { return _refreshToken; }
				set { _refreshToken = value; }
			}

			public string accessToken
			{
				get { return _accessToken; }
				set { _accessToken = value; }
			}
		}

		private System.Resources.ResourceManager m_ResManager;

		private const String CLIENT_ID = "YOUR_CLIENT_ID";
		private const String CLIENT_SECRET = "YOUR_CLIENT_SECRET";
		public static ClientSecrets secrets = new ClientSecrets { ClientId = CLIENT_ID, ClientSecret = CLIENT_SECRET };

		public Autentication auth = new Autentication();

		/// <summary>
		/// Static so that the static GetAutenticationURI can read it; each constructor overwrites
		/// it, so the last form created sets the page language.
		/// </summary>
		private static GmailAgentClass.DNS_LANGS m_lang = GmailAgentClass.DNS_LANGS.ENX;

		/// <summary>
		/// refreshToken is cleared first, so a response without refresh_token leaves it empty;
		/// accessToken is written only together with refreshToken. The same auth instance is
		/// returned. Post's error text is thrown as a WebException.
		/// </summary>
		public Autentication processAuthorizationCode(string _AuthorizationCode)
		{
			auth.refreshToken = string.Empty;
			List<string> postData = new List<string>();
			postData.Add("code=" + _AuthorizationCode);
			postData.Add("client_id=" + CLIENT_ID);
			postData.Add("client_secret=" + CLIENT_SECRET);
			postData.Add("redirect_uri=urn:ietf:wg:oauth:2.0:oob");
			postData.Add("grant_type=authorization_code");
			String response = Post("https://accounts.google.com/o/oauth2/token", postData);
			if (response.StartsWith("Error "))
				throw new WebException(response);

			JObject resObj = JObject.Parse(response);
			JToken _refreshtoken = resObj.SelectToken("refresh_token");
			if (_refreshtoken != null)
			{
				auth.refreshToken = _refreshtoken.ToString();
				auth.accessToken = resObj.SelectToken("access_token").ToString();
			}

			return auth;
		}

        /// <summary>
        /// Joins the fields with '&amp;' and sends them as a UTF-8 form body, so ["a=1","b=2"]
        /// becomes a=1&amp;b=2. ContentLength must be set before the request stream is opened.
        /// Failures while getting or reading the response come back as text starting with "Error ";
        /// errors while sending are not caught.
        /// </summary>
        public static String Post(string _Url, List<String> _PostData)
        {
			// Создание веб-запроса в GMAIL для получения информации о токенах доступа
			// приложения и пользователя 
            WebRequest oWebRequest = WebRequest.Create(_Url);

            String sPostData = String.Join("&", _PostData.ToArray());
            byte[] bPostData = Encoding.UTF8.GetBytes(sPostData);
            oWebRequest.Method = "POST";
            oWebRequest.ContentType = "application/x-www-form-urlencoded";
            oWebRequest.ContentLength = bPostData.Length;

            Stream oPostDataStream = oWebRequest.GetRequestStream();
            oPostDataStream.Write(bPostData, 0, bPostData.Length);
            oPostDataStream.Close();

            //Получение ответа
            try
            {
                using (WebResponse oWebResponse = oWebRequest.GetResponse())
                {
                    oPostDataStream = oWebResponse.GetResponseStream();
                    StreamReader sr = new StreamReader(oPostDataStream);
                    String sResponse = sr.ReadToEnd();

                    sr.Close();
                    oPostDataStream.Close();
                    oWebResponse.Close();

                    return sResponse;
                }
            }
            catch (Exception ex)
            {
                WebException wex = ex as WebException;
                if (wex != null && wex.Response != null)
                    wex.Response.Close();
                return "Error " + ex.ToString();
            }
        }

		/// <summary>
		/// m_lang must be set before GetAutenticationURI runs at the end, and InitializeComponent
		/// must run before Text or webBrowser1 are touched.
		/// </summary>
		public LoginForm(String caption, ResourceManager manager, GmailAgentClass.DNS_LANGS langs)
		{
			m_lang = langs;

			//Хинт локализации
			m_ResManager = manager;

			InitializeComponent();
			Text = m_ResManager.GetString("formCaption");

			// An empty caption leaves the resource title as it is; "work" gives "<title> (work)".
			if (caption != "") 
				Text = Text + " (" + caption + ")";

			CenterToScreen();

			//Очистка кэшей браузера
			//Заставляем WebBrowser использовать текущую сессию (эта фишка после вызова InternetSetOption сбрасывается, поэтому ставим её тут)
			//Доступ из браузера к ресурсу пользователя даёт сессионная кука, поэтому при перелогине без очистки
			//кэша браузера проверка будет пройдена
			InternetSetOption(IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);
			//Устанавливаем подавление поведенческих алертов системы
			int BROWSER_SUPPRESS_BEHAVIOR = 3;
			// Passes the address of the local int with length 4, the size of an int; the pointer
			// is valid only during the call.
			unsafe
			{
				int* sync_obj_ptrea = &BROWSER_SUPPRESS_BEHAVIOR;
				InternetSetOption(IntPtr.Zero, INTERNET_OPTION_SUPPRESS_BEHAVIOR, new IntPtr(sync_obj_ptrea), 4);
			}

			// Открытие окна авторизации
			webBrowser1.Navigate(GetAutenticationURI());
		}

		/// <summary>
		/// Uses the current m_lang, so DEU adds hl=de, and any value not listed falls back to en.
		/// It requests only the read-only mail scope and the out-of-band redirect, so the provider
		/// shows the code on a page instead of sending it to a listener.
		/// </summary>
		public static Uri GetAutenticationURI()
		{
			List<string> parameters = new List<string>();
			string lang;
			switch (m_lang)
			{
				case GmailAgentClass.DNS_LANGS.ENX:
					lang = "en";
					break;

				case GmailAgentClass.DNS_LANGS.DEU:
					lang = "de";
					break;

				case GmailAgentClass.DNS_LANGS.ESP:
					lang = "es";
					break;

				case GmailAgentClass.DNS_LANGS.FRA:
					lang = "fr";
					break;

				case GmailAgentClass.DNS_LANGS.ITA:
					lang = "it";
					break;

				case GmailAgentClass.DNS_LANGS.NLD:
					lang = "nl";
					break;

				case GmailAgentClass.DNS_LANGS.JPN:
					lang = "ja";
					break;

					default:
					lang = "en";
					break;
			}

			parameters.Add("hl=" + lang);
			parameters.Add("client_id=" + CLIENT_ID);
			parameters.Add("redirect_uri=urn:ietf:wg:oauth:2.0:oob");
			parameters.Add("scope=" + GmailService.Scope.GmailReadonly);
			parameters.Add("response_type=code");
			return new Uri("https://accounts.google.com/o/oauth2/auth?" + string.Join("&", parameters.ToArray()));
		}

		/// <summary>
		/// Runs after every page load, including the consent pages, and acts only when the
		/// lowercased title contains success code=. For "Success code=XYZ&amp;state=1" the prefix
		/// is removed, '&amp;' is found at index 3, and Remove leaves XYZ. The token request runs
		/// on the UI thread before the form closes.
		/// </summary>
		private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			String title = ((WebBrowser)sender).DocumentTitle.ToLower();
			if (title.IndexOf("success code=") > -1)
			{
				String _AuthorizationString = webBrowser1.DocumentTitle.Replace("Success code=", "");
				int index = _AuthorizationString.IndexOf('&', 0);
				if (index >= 0)
					_AuthorizationString = _AuthorizationString.Remove(index);
				processAuthorizationCode(_AuthorizationString);
				Close();
			}
		}
	}
}
