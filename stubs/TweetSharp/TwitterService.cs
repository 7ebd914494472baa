/*
 * Stand-in for the TweetSharp client library, which is not served here; the social network can't be
 * had either, so this plays its part on a local store: a folder (TWITTER_STANDIN_DIR, by default
 * twitter-standin in the temp folder) that holds the request tokens with their PINs, the access
 * tokens it gives out and the tweets of each account. The authorization page is a file in the store
 * that shows the PIN. Only the members that jallatra calls; each call sets Response as a request would.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using Newtonsoft.Json;

namespace TweetSharp
{
    public class TwitterService
    {
        public static string StoreFolder =>
            Environment.GetEnvironmentVariable("TWITTER_STANDIN_DIR") ?? Path.Combine(Path.GetTempPath(), "twitter-standin");

        private readonly string m_sConsumerKey;
        private string m_sToken;
        private string m_sTokenSecret;

        public TwitterService(string consumerKey, string consumerSecret)
        {
            m_sConsumerKey = consumerKey;
        }

        public TwitterResponse Response { get; private set; }

        /// A new request token; its PIN is kept beside it for GetAccessToken to check.
        public OAuthRequestToken GetRequestToken(string callback)
        {
            var token = new OAuthRequestToken { Token = NewKey(), TokenSecret = NewKey() };
            string pin = new Random().Next(1000000, 10000000).ToString();
            Save("requests", token.Token, pin);
            Response = new TwitterResponse(HttpStatusCode.OK, "oauth_token=" + token.Token + "&oauth_callback_confirmed=true");
            return token;
        }

        /// The authorization page: signing in there shows the request token's PIN.
        public Uri GetAuthorizationUri(OAuthRequestToken requestToken)
        {
            string pin = File.ReadAllText(Path.Combine(StoreFolder, "requests", requestToken.Token));
            string page = Path.Combine(StoreFolder, "authorize-" + m_sConsumerKey + ".txt");
            File.WriteAllText(page, "PIN: " + pin + "\n");
            Response = new TwitterResponse(HttpStatusCode.OK, "");
            return new UriBuilder(new Uri(page)) { Query = "oauth_token=" + requestToken.Token }.Uri;
        }

        /// Gives out an access token for the request token when the PIN matches; once only.
        public OAuthAccessToken GetAccessToken(OAuthRequestToken requestToken, string verifier)
        {
            string request = Path.Combine(StoreFolder, "requests", requestToken.Token);
            if (!File.Exists(request) || File.ReadAllText(request) != verifier)
            {
                Response = Error(HttpStatusCode.Unauthorized, "Invalid request token or oauth_verifier.");
                return null;
            }
            File.Delete(request);
            var access = new OAuthAccessToken { Token = NewKey(), TokenSecret = NewKey() };
            Save("tokens", access.Token, access.TokenSecret);
            Response = new TwitterResponse(HttpStatusCode.OK, "oauth_token=" + access.Token);
            return access;
        }

        public void AuthenticateWith(string token, string tokenSecret)
        {
            m_sToken = token;
            m_sTokenSecret = tokenSecret;
        }

        /// Records the status in the account's timeline; an unknown token pair gets 401 and a
        /// status that the account already sent gets 403.
        public void SendTweet(SendTweetOptions options)
        {
            string token = Path.Combine(StoreFolder, "tokens", m_sToken ?? "");
            string timeline = Path.Combine(StoreFolder, "tweets", m_sToken ?? "");
            if (string.IsNullOrEmpty(m_sToken) || !File.Exists(token) || File.ReadAllText(token) != m_sTokenSecret)
            {
                Response = Error(HttpStatusCode.Unauthorized, "Invalid or expired token.");
            }
            else if (File.Exists(timeline) && File.ReadLines(timeline).Contains(options.Status))
            {
                Response = Error(HttpStatusCode.Forbidden, "Status is a duplicate.");
            }
            else
            {
                Directory.CreateDirectory(Path.GetDirectoryName(timeline));
                File.AppendAllText(timeline, options.Status + "\n");
                Response = new TwitterResponse(HttpStatusCode.OK, JsonConvert.SerializeObject(new { text = options.Status }));
            }
        }

        public T Deserialize<T>(string content)
        {
            return JsonConvert.DeserializeObject<T>(content);
        }

        private static string NewKey()
        {
            return Guid.NewGuid().ToString("N");
        }

        private static void Save(string folder, string name, string content)
        {
            Directory.CreateDirectory(Path.Combine(StoreFolder, folder));
            File.WriteAllText(Path.Combine(StoreFolder, folder, name), content);
        }

        private static TwitterResponse Error(HttpStatusCode code, string message)
        {
            return new TwitterResponse(code, JsonConvert.SerializeObject(new TwitterError { Message = message }));
        }
    }

    public class TwitterResponse
    {
        public TwitterResponse(HttpStatusCode statusCode, string response)
        {
            StatusCode = statusCode;
            Response = response;
        }

        public HttpStatusCode StatusCode { get; }
        public string Response { get; }
    }

    public class OAuthRequestToken
    {
        public string Token { get; set; }
        public string TokenSecret { get; set; }
    }

    public class OAuthAccessToken
    {
        public string Token { get; set; }
        public string TokenSecret { get; set; }
    }

    public class SendTweetOptions
    {
        public string Status { get; set; }
    }

    public class TwitterError
    {
        public string Message { get; set; }
    }
}
