/*
 * Stand-in for the Facebook client library, which is not served here; the social network can't be
 * had either, so this plays its part on a local store: a folder (FACEBOOK_STANDIN_DIR, by default
 * facebook-standin in the temp folder) where the login page gives out access tokens and the feed
 * posts of each token are recorded. Only the members that velvanex calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Facebook
{
    public class FacebookClient
    {
        public static string StoreFolder =>
            Environment.GetEnvironmentVariable("FACEBOOK_STANDIN_DIR") ?? Path.Combine(Path.GetTempPath(), "facebook-standin");

        private readonly string m_sAccessToken;

        public FacebookClient()
        {
        }

        public FacebookClient(string accessToken)
        {
            m_sAccessToken = accessToken;
        }

        /// The login page of the stand-in: signing in to the application gives out a new token, and
        /// the page (a file in the store) holds the address that the browser would end at.
        public Uri GetLoginUrl(string appId)
        {
            string token = "fb" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Path.Combine(StoreFolder, "tokens"));
            File.WriteAllText(Path.Combine(StoreFolder, "tokens", token), appId);
            string page = Path.Combine(StoreFolder, "login-" + appId + ".txt");
            File.WriteAllText(page, "https://www.facebook.com/connect/login_success.html#access_token=" + token + "&expires_in=3600\n");
            return new Uri(page);
        }

        /// Reads the address that the login ended at: access_token, or error and error_description.
        public bool TryParseOAuthCallbackUrl(Uri url, out FacebookOAuthResult result)
        {
            string parameters = url.Fragment.TrimStart('#') + "&" + url.Query.TrimStart('?');
            var values = parameters.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split(new[] { '=' }, 2))
                .ToDictionary(pair => pair[0], pair => pair.Length > 1 ? Uri.UnescapeDataString(pair[1].Replace('+', ' ')) : "");
            result = null;
            if (values.TryGetValue("access_token", out string token))
            {
                result = new FacebookOAuthResult { IsSuccess = true, AccessToken = token };
            }
            else if (values.ContainsKey("error"))
            {
                values.TryGetValue("error_description", out string description);
                result = new FacebookOAuthResult { ErrorDescription = description ?? values["error"] };
            }
            return result != null;
        }

        /// Posts to the graph: "/me/feed" with a message is recorded in the token's feed file.
        public object Post(string path, IDictionary<string, object> parameters)
        {
            if (string.IsNullOrEmpty(m_sAccessToken) || !File.Exists(Path.Combine(StoreFolder, "tokens", m_sAccessToken)))
            {
                throw new FacebookOAuthException("(OAuthException) Invalid OAuth access token.");
            }
            if (path != "/me/feed" || !parameters.TryGetValue("message", out object message))
            {
                throw new FacebookApiException("(GraphMethodException) Unsupported post request.");
            }
            string id = Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Path.Combine(StoreFolder, "feed"));
            File.AppendAllText(Path.Combine(StoreFolder, "feed", m_sAccessToken), id + "\t" + message + "\n");
            return new Dictionary<string, object> { { "id", id } };
        }
    }

    public class FacebookOAuthResult
    {
        public bool IsSuccess { get; set; }
        public string AccessToken { get; set; }
        public string ErrorDescription { get; set; }
    }

    public class FacebookApiException : Exception
    {
        public FacebookApiException(string message) : base(message)
        {
        }
    }

    public class FacebookOAuthException : FacebookApiException
    {
        public FacebookOAuthException(string message) : base(message)
        {
        }
    }
}
