/*
 * Stand-in for the Google Drive service (v2), which can't be had here. It is not the real service:
 * one process on this machine that serves the files of a folder, for what GDrive calls.
 * - GET /drive/v2/files?q=&pageToken=&maxResults=: the files of the folder, by name, and those of
 *   its trash/ subfolder as trashed; q may be empty, "trashed=false" or "trashed=true" (else 400).
 *   A page holds maxResults files (by default the page size given at start) and, if more follow,
 *   the nextPageToken that asks for them. A file's kind comes from its extension: .txt is
 *   text/plain with a downloadUrl; .gdoc is a Google document with exportLinks for text/plain and
 *   text/html (its title has no extension); any other is application/octet-stream with a
 *   downloadUrl.
 * - GET /download/<name>: the file's bytes, with their length. GET /export/<name>?mimeType=: the
 *   document as text/plain or text/html, sent chunked (no length), as exports are.
 * Each request needs a bearer token that the sign-in stand-in knows (its tokeninfo), else 401.
 * Usage: GoogleDrive <prefix> <folder> <page size> <tokeninfo address>
 *   e.g. http://127.0.0.1:8202/ /tmp/google-drive-standin 3 https://oauth2.googleapis.com/tokeninfo
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

static class Program
{
    const string Document = "application/vnd.google-apps.document";
    static string Prefix, Folder, TokenInfo;
    static int PageSize;

    static void Main(string[] args)
    {
        Prefix = args[0];
        Folder = args[1];
        PageSize = int.Parse(args[2]);
        TokenInfo = args[3];
        Directory.CreateDirectory(Path.Combine(Folder, "trash"));
        var listener = new HttpListener();
        listener.Prefixes.Add(Prefix);
        listener.Start();
        Console.WriteLine("drive stand-in on {0} for {1}", Prefix, Folder);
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
                Error(context, 500, e.Message);
            }
        }
    }

    static void Answer(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        Console.WriteLine("{0} {1}", request.HttpMethod, request.Url);
        string authorization = request.Headers["Authorization"] ?? "";
        if (!authorization.StartsWith("Bearer ") || !Known(authorization.Substring(7)))
        {
            Error(context, 401, "Invalid Credentials");
            return;
        }
        string[] parts = request.Url.AbsolutePath.Split(new[] { '/' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (request.Url.AbsolutePath == "/drive/v2/files")
        {
            List(context, request.QueryString["q"] ?? "", request.QueryString["pageToken"], request.QueryString["maxResults"]);
            return;
        }
        string file = parts.Length == 2 ? Path.Combine(Folder, Uri.UnescapeDataString(parts[1])) : "";
        if (parts.Length != 2 || !System.IO.File.Exists(file) || Path.GetFileName(file) != Uri.UnescapeDataString(parts[1]))
        {
            Error(context, 404, "File not found");
            return;
        }
        if (parts[0] == "download" && !file.EndsWith(".gdoc"))
        {
            Reply(context, 200, file.EndsWith(".txt") ? "text/plain" : "application/octet-stream", System.IO.File.ReadAllBytes(file), false);
        }
        else if (parts[0] == "export" && file.EndsWith(".gdoc") && request.QueryString["mimeType"] == "text/plain")
        {
            Reply(context, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(System.IO.File.ReadAllText(file)), true);
        }
        else if (parts[0] == "export" && file.EndsWith(".gdoc") && request.QueryString["mimeType"] == "text/html")
        {
            string html = "<html><body>" + string.Join("", System.IO.File.ReadAllLines(file).Select(line => "<p>" + WebUtility.HtmlEncode(line) + "</p>")) + "</body></html>";
            Reply(context, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(html), true);
        }
        else
        {
            Error(context, 400, "This file can't be had in that form");
        }
    }

    static void List(HttpListenerContext context, string q, string pageToken, string maxResults)
    {
        if (q != "" && q != "trashed=false" && q != "trashed=true")
        {
            Error(context, 400, "Invalid query");
            return;
        }
        var files = Directory.GetFiles(Folder).Select(path => new { path, trashed = false })
            .Concat(Directory.GetFiles(Path.Combine(Folder, "trash")).Select(path => new { path, trashed = true }))
            .Where(file => q == "" || q == "trashed=" + file.trashed.ToString().ToLower())
            .OrderBy(file => Path.GetFileName(file.path), StringComparer.Ordinal).ToList();
        int start = string.IsNullOrEmpty(pageToken) ? 0 : int.Parse(pageToken);
        int size = string.IsNullOrEmpty(maxResults) ? PageSize : int.Parse(maxResults);
        var items = new JArray();
        foreach (var file in files.Skip(start).Take(size))
        {
            string name = Path.GetFileName(file.path), link = Uri.EscapeDataString(name);
            var item = new JObject { ["id"] = link, ["labels"] = new JObject { ["trashed"] = file.trashed } };
            if (name.EndsWith(".gdoc"))
            {
                item["title"] = name.Substring(0, name.Length - 5);
                item["mimeType"] = Document;
                item["exportLinks"] = new JObject
                {
                    ["text/plain"] = Prefix + "export/" + link + "?mimeType=text/plain",
                    ["text/html"] = Prefix + "export/" + link + "?mimeType=text/html",
                };
            }
            else
            {
                item["title"] = name;
                item["mimeType"] = name.EndsWith(".txt") ? "text/plain" : "application/octet-stream";
                item["downloadUrl"] = Prefix + "download/" + link;
            }
            items.Add(item);
        }
        var list = new JObject { ["kind"] = "drive#fileList", ["items"] = items };
        if (start + size < files.Count)
            list["nextPageToken"] = (start + size).ToString();
        Reply(context, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(list.ToString()), false);
    }

    /// Asks the sign-in stand-in whether it gave this access token.
    static bool Known(string token)
    {
        try
        {
            new WebClient().DownloadString(TokenInfo + "?access_token=" + Uri.EscapeDataString(token));
            return true;
        }
        catch (WebException)
        {
            return false;
        }
    }

    static void Error(HttpListenerContext context, int status, string message)
    {
        var error = new JObject { ["error"] = new JObject { ["code"] = status, ["message"] = message } };
        Reply(context, status, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(error.ToString()), false);
    }

    static void Reply(HttpListenerContext context, int status, string type, byte[] body, bool chunked)
    {
        context.Response.StatusCode = status;
        context.Response.ContentType = type;
        if (chunked)
            context.Response.SendChunked = true;
        else
            context.Response.ContentLength64 = body.Length;
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }
}
