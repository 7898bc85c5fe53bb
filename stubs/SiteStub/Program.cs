/*
 * Stand-in for the servers the rule tool talks to, none of which can be had here: the rule
 * server (sites.example/get-site.htm), the listing sites the rules are tried on, and the rule
 * set's post target. One HttpListener that is also an HTTP proxy, so the program runs unchanged
 * with http_proxy=http://127.0.0.1:PORT.
 *   GET  http://sites.example/get-site.htm?siteid=S&iTypeID=T  ROOT/rules/S_T.xml, else "error: ..."
 *   POST http://sites.example/post-data.htm                    files saved under ROOT/posted/,
 *                                                              "ok: ..." with what came, or "error: ..."
 *   GET  any other URL                                         ROOT/web/HOST/PATH, 404 when absent
 * Usage: SiteStub.exe PORT ROOT
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace SiteStub
{
    public class Server
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string root;

        public Server(string root)
        {
            this.root = Path.GetFullPath(root);
        }

        public static void Main(string[] args)
        {
            Server server = new Server(args[1]);
            server.Start(int.Parse(args[0]));
            Console.WriteLine("SiteStub on port " + args[0] + ", serving " + server.root);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start(int port)
        {
            listener.Prefixes.Add("http://+:" + port + "/");
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    context.Response.Abort();
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string host = request.Url.Host;
            string path = request.Url.AbsolutePath;
            if (host == "sites.example" && path == "/get-site.htm")
            {
                string siteid = request.QueryString["siteid"], iTypeID = request.QueryString["iTypeID"];
                string file = Path.Combine(root, "rules", siteid + "_" + iTypeID + ".xml");
                Reply(context, 200, "text/xml; charset=utf-8", File.Exists(file)
                    ? File.ReadAllBytes(file)
                    : Encoding.UTF8.GetBytes("error: 没有站点 " + siteid + " 类型 " + iTypeID + " 的模板"));
            }
            else if (host == "sites.example" && path == "/post-data.htm" && request.HttpMethod == "POST")
            {
                Reply(context, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(TakePost(request)));
            }
            else
            {
                string file = Path.Combine(root, "web", host, Uri.UnescapeDataString(path).TrimStart('/'));
                if (File.Exists(file))
                {
                    string type = file.EndsWith(".htm") || file.EndsWith(".html") ? "text/html; charset=utf-8"
                        : file.EndsWith(".jpg") ? "image/jpeg" : "application/octet-stream";
                    Reply(context, 200, type, File.ReadAllBytes(file));
                }
                else
                {
                    Reply(context, 404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("404 " + request.Url));
                }
            }
        }

        /// <summary>Reads a multipart/form-data post: text fields and files, which are saved.</summary>
        private string TakePost(HttpListenerRequest request)
        {
            string type = request.ContentType ?? "";
            int b = type.IndexOf("boundary=");
            if (b < 0)
            {
                return "error: 不是 multipart/form-data";
            }
            string boundary = "--" + type.Substring(b + 9).Trim('"');
            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            // Latin-1 maps each byte to one char, so parts can be cut as text and turned back to bytes.
            Encoding latin = Encoding.GetEncoding(28591);
            Dictionary<string, string> fields = new Dictionary<string, string>();
            string dir = Path.Combine(root, "posted", DateTime.Now.ToString("yyyyMMddHHmmssfff"));
            int files = 0;
            foreach (string part in latin.GetString(body).Split(new[] { boundary }, StringSplitOptions.None))
            {
                int headEnd = part.IndexOf("\r\n\r\n");
                if (headEnd < 0)
                {
                    continue;
                }
                string head = part.Substring(0, headEnd);
                string content = part.Substring(headEnd + 4);
                if (content.EndsWith("\r\n"))
                {
                    content = content.Substring(0, content.Length - 2);
                }
                string fileName = Attribute(head, "filename");
                if (fileName == null)
                {
                    fields[Attribute(head, "name") ?? ""] = Encoding.UTF8.GetString(latin.GetBytes(content));
                    continue;
                }
                Directory.CreateDirectory(dir);
                File.WriteAllBytes(Path.Combine(dir, Path.GetFileName(fileName)), latin.GetBytes(content));
                files++;
            }
            string pageID;
            if (!fields.TryGetValue("pageID", out pageID))
            {
                return "error: 缺少 pageID";
            }
            return "ok: pageID=" + pageID + ", " + fields.Count + " 个字段, " + files + " 个文件";
        }

        private static string Attribute(string head, string name)
        {
            string key = "; " + name + "=\"";
            int i = head.IndexOf(key);
            if (i < 0)
            {
                return null;
            }
            i += key.Length;
            return head.Substring(i, head.IndexOf('"', i) - i);
        }

        private static void Reply(HttpListenerContext context, int status, string type, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = type;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
