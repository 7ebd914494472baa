/*
 * Stand-in for Google's sign-in service, which can't be had here. It is not the real service: one
 * process on this machine, under the sign-in host names, that answers what the login forms call.
 * - GET /o/oauth2/auth (the page that a login form opens): for a known client and
 *   response_type=code, the page that ends an out-of-band sign-in, whose title is
 *   "Success code=<code>"; the page is in the language of the hl parameter. Else an error page.
 * - POST /o/oauth2/token or /token: the exchange of a code that this process gave to that client
 *   and redirect address, once, for an access and a refresh token; the refresh of a refresh token
 *   that it gave, for a new access token. A wrong client gets invalid_client (401); a wrong or
 *   used code, or an unknown refresh token, gets invalid_grant (400).
 * - GET /tokeninfo?access_token=: the client of an access token that this process gave, for the
 *   services that check the bearer tokens that they are sent; else invalid_token (400).
 * Usage: GoogleSignIn <prefix>... <client id>:<client secret>...
 *   e.g. https://accounts.google.com:443/ YOUR_CLIENT_ID:YOUR_CLIENT_SECRET
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

static class Program
{
    static readonly Dictionary<string, string> Clients = new Dictionary<string, string>();
    /// The codes given and not yet exchanged, with their client and redirect address.
    static readonly Dictionary<string, string> Codes = new Dictionary<string, string>();
    /// The refresh tokens given, with their client.
    static readonly Dictionary<string, string> RefreshTokens = new Dictionary<string, string>();
    /// The access tokens given, with their client.
    static readonly Dictionary<string, string> AccessTokens = new Dictionary<string, string>();

    static void Main(string[] args)
    {
        var listener = new HttpListener();
        foreach (string arg in args)
        {
            if (arg.StartsWith("http"))
            {
                listener.Prefixes.Add(arg);
            }
            else
            {
                int colon = arg.IndexOf(':');
                Clients[arg.Substring(0, colon)] = arg.Substring(colon + 1);
            }
        }
        listener.Start();
        Console.WriteLine("sign-in stand-in on {0}", string.Join(" ", listener.Prefixes));
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            try
            {
                lock (Clients) Answer(context);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Reply(context, 500, "application/json", new JObject { ["error"] = e.Message }.ToString());
            }
        }
    }

    static void Answer(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        string path = request.Url.AbsolutePath;
        Console.WriteLine("{0} {1}", request.HttpMethod, request.Url);
        if (request.HttpMethod == "GET" && path == "/o/oauth2/auth")
        {
            var query = request.QueryString;
            string clientId = query["client_id"] ?? "", redirect = query["redirect_uri"] ?? "";
            if (!Clients.ContainsKey(clientId) || query["response_type"] != "code" || redirect == "")
            {
                Page(context, 400, query["hl"], "Error: invalid_request", "The client or the request is not known.");
                return;
            }
            string code = "4/" + Guid.NewGuid().ToString("N");
            Codes[code] = clientId + " " + redirect;
            Page(context, 200, query["hl"], "Success code=" + code, "Copy this code, switch to your application and paste it there: " + code);
            return;
        }
        if (request.HttpMethod == "GET" && path == "/tokeninfo")
        {
            if (AccessTokens.TryGetValue(request.QueryString["access_token"] ?? "", out string owner))
                Reply(context, 200, "application/json", new JObject { ["aud"] = owner, ["expires_in"] = "3600" }.ToString());
            else
                Error(context, 400, "invalid_token", "Invalid Value");
            return;
        }
        if (request.HttpMethod != "POST" || (path != "/o/oauth2/token" && path != "/token"))
        {
            Reply(context, 404, "application/json", new JObject { ["error"] = "not_found" }.ToString());
            return;
        }
        var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
        string client = form["client_id"] ?? "";
        if (!Clients.TryGetValue(client, out string secret) || secret != form["client_secret"])
        {
            Error(context, 401, "invalid_client", "The OAuth client was not found.");
            return;
        }
        var tokens = new JObject { ["access_token"] = "ya29." + Guid.NewGuid().ToString("N"), ["expires_in"] = 3600, ["token_type"] = "Bearer" };
        if (form["grant_type"] == "authorization_code")
        {
            string code = form["code"] ?? "";
            if (!Codes.TryGetValue(code, out string given) || given != client + " " + form["redirect_uri"])
            {
                Error(context, 400, "invalid_grant", "Malformed auth code.");
                return;
            }
            Codes.Remove(code);
            string refresh = "1/" + Guid.NewGuid().ToString("N");
            RefreshTokens[refresh] = client;
            tokens["refresh_token"] = refresh;
        }
        else if (form["grant_type"] != "refresh_token" || !RefreshTokens.TryGetValue(form["refresh_token"] ?? "", out string owner) || owner != client)
        {
            Error(context, 400, "invalid_grant", "Bad Request");
            return;
        }
        AccessTokens[(string)tokens["access_token"]] = client;
        Reply(context, 200, "application/json", tokens.ToString());
    }

    static void Error(HttpListenerContext context, int status, string error, string description)
    {
        Reply(context, status, "application/json", new JObject { ["error"] = error, ["error_description"] = description }.ToString());
    }

    static void Page(HttpListenerContext context, int status, string language, string title, string text)
    {
        Reply(context, status, "text/html", string.Format("<!DOCTYPE html><html lang=\"{0}\"><head><title>{1}</title></head><body><p>{2}</p></body></html>",
            HttpUtility.HtmlAttributeEncode(language ?? "en"), HttpUtility.HtmlEncode(title), HttpUtility.HtmlEncode(text)));
    }

    static void Reply(HttpListenerContext context, int status, string type, string text)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        context.Response.StatusCode = status;
        context.Response.ContentType = type + "; charset=utf-8";
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }
}
