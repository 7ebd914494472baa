/*
 * Stand-in for the key vault and its token service, which can't be had here. It is not the real
 * service: one process on this machine that answers as the vault does for what prilafen calls.
 * - The vault (plain HTTP): a request without a bearer token gets the challenge that names the
 *   token service's authority; with a token that this process issued, keys/<name>/encrypt and
 *   decrypt run RSA-OAEP with the process's own RSA key. Any other key name is not found.
 * - The token service (HTTPS, under the token host's name): the authority discovery that the token
 *   library makes first, and the client-credentials token request; a wrong client id or secret
 *   is refused with invalid_client.
 * Usage: KeyVaultServer <vault prefix> <token prefix> <authority> <client id> <client secret>
 *   e.g. http://127.0.0.1:8201/ https://login.microsoftonline.com:443/ https://login.microsoftonline.com/tenant id secret
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

static class Program
{
    const string Resource = "https://vault.azure.net";
    static readonly RSACryptoServiceProvider Key = new RSACryptoServiceProvider(2048);
    static readonly HashSet<string> Tokens = new HashSet<string>();
    static string Authority, ClientId, ClientSecret;

    static void Main(string[] args)
    {
        Authority = args[2].TrimEnd('/');
        ClientId = args[3];
        ClientSecret = args[4];
        var listener = new HttpListener();
        listener.Prefixes.Add(args[0]);
        listener.Prefixes.Add(args[1]);
        listener.Start();
        Console.WriteLine("key vault stand-in on {0}, token service on {1}", args[0], args[1]);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            try
            {
                Answer(context);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Reply(context, 500, new JObject { ["error"] = e.Message });
            }
        }
    }

    static void Answer(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        string body = new StreamReader(request.InputStream).ReadToEnd();
        string path = request.Url.AbsolutePath;
        Console.WriteLine("{0} {1}", request.HttpMethod, request.Url);

        if (path.EndsWith("/discovery/instance"))
        {
            string host = new Uri(Authority).Host;
            Reply(context, 200, new JObject
            {
                ["tenant_discovery_endpoint"] = Authority + "/.well-known/openid-configuration",
                ["api-version"] = "1.1",
                ["metadata"] = new JArray(new JObject { ["preferred_network"] = host, ["preferred_cache"] = host, ["aliases"] = new JArray(host) }),
            });
            return;
        }
        if (path.EndsWith("/oauth2/token"))
        {
            var form = HttpUtility.ParseQueryString(body);
            if (form["grant_type"] != "client_credentials" || form["client_id"] != ClientId || form["client_secret"] != ClientSecret)
            {
                Reply(context, 401, new JObject { ["error"] = "invalid_client", ["error_description"] = "The client id or secret is wrong." });
                return;
            }
            string token = Guid.NewGuid().ToString("N");
            lock (Tokens) Tokens.Add(token);
            Reply(context, 200, new JObject
            {
                ["token_type"] = "Bearer", ["access_token"] = token, ["resource"] = form["resource"],
                ["expires_in"] = "3600", ["expires_on"] = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds().ToString(),
            });
            return;
        }

        string authorization = request.Headers["Authorization"] ?? "";
        bool known;
        lock (Tokens) known = authorization.StartsWith("Bearer ") && Tokens.Contains(authorization.Substring(7));
        if (!known)
        {
            context.Response.AddHeader("WWW-Authenticate", string.Format("Bearer authorization=\"{0}\", resource=\"{1}\"", Authority, Resource));
            Reply(context, 401, new JObject { ["error"] = new JObject { ["code"] = "Unauthorized", ["message"] = "A bearer token is required." } });
            return;
        }

        Match match = Regex.Match(path, "^/keys/([^/]+)(?:/([^/]*))?/(encrypt|decrypt)$");
        if (!match.Success || match.Groups[1].Value != "dragonkeyextractor")
        {
            Reply(context, 404, new JObject { ["error"] = new JObject { ["code"] = "KeyNotFound", ["message"] = "No such key." } });
            return;
        }
        JObject operation = JObject.Parse(body);
        if ((string)operation["alg"] != "RSA-OAEP")
        {
            Reply(context, 400, new JObject { ["error"] = new JObject { ["code"] = "BadParameter", ["message"] = "Only RSA-OAEP is offered." } });
            return;
        }
        byte[] value = FromBase64Url((string)operation["value"]);
        byte[] result = match.Groups[3].Value == "encrypt" ? Key.Encrypt(value, true) : Key.Decrypt(value, true);
        Reply(context, 200, new JObject
        {
            ["kid"] = request.Url.GetLeftPart(UriPartial.Authority) + "/keys/dragonkeyextractor/1",
            ["value"] = Convert.ToBase64String(result).TrimEnd('=').Replace('+', '-').Replace('/', '_'),
        });
    }

    static byte[] FromBase64Url(string text)
    {
        text = text.Replace('-', '+').Replace('_', '/');
        return Convert.FromBase64String(text + new string('=', (4 - text.Length % 4) % 4));
    }

    static void Reply(HttpListenerContext context, int status, JObject json)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(json.ToString(Formatting.None));
        context.Response.StatusCode = status;
        context.Response.ContentType = "application/json; charset=utf-8";
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }
}
