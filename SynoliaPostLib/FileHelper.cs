using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace SynoliaPostLib
{
    /// <summary>
    /// 网页读取、链接提取、数据提交等辅助方法。
    /// </summary>
    public static class FileHelper
    {
        private static readonly Regex HrefRegex = new Regex("<a\\s[^>]*?href\\s*=\\s*[\"']?([^\"'\\s>]+)", RegexOptions.IgnoreCase);

        /// <summary>
        /// 以 UTF-8 读取网页；referer 和 cookie 不为空时随请求发送。
        /// </summary>
        public static Response GetWebPage(string url, string referer, string cookie, bool keepAlive)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = 30000;
                request.KeepAlive = keepAlive;
                if (!string.IsNullOrEmpty(referer))
                {
                    request.Referer = referer;
                }
                if (!string.IsNullOrEmpty(cookie))
                {
                    request.Headers.Set(HttpRequestHeader.Cookie, cookie);
                }
                return ReadResponse(request);
            }
            catch (Exception ex)
            {
                return new Response { isSuccess = false, msg = ex.Message };
            }
        }

        /// <summary>
        /// 页面中每个链接的 href，按出现顺序：符合 listRule（为空则全部）且不符合 listFilter（为空则不过滤）。
        /// </summary>
        public static List<string> GetHyperLinks(string html, string listRule, string listFilter)
        {
            List<string> links = new List<string>();
            foreach (Match m in HrefRegex.Matches(html ?? ""))
            {
                string href = m.Groups[1].Value;
                if (!string.IsNullOrEmpty(listRule) && !Regex.IsMatch(href, listRule, RegexOptions.IgnoreCase))
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(listFilter) && Regex.IsMatch(href, listFilter, RegexOptions.IgnoreCase))
                {
                    continue;
                }
                links.Add(href);
            }
            return links;
        }

        /// <summary>
        /// UTF-8 字节的 MD5，32 位小写十六进制。
        /// </summary>
        public static string GetMD5PwdCode(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 以 multipart/form-data 提交：data 的每个 name=value 为文本字段，files 的每项为文件（字段名和文件名为 key，内容为 value 路径的文件）。
        /// </summary>
        public static Response HttpPostData(string url, List<KeyValue> files, string data)
        {
            try
            {
                string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
                MemoryStream body = new MemoryStream();
                foreach (string pair in (data ?? "").Split('&'))
                {
                    if (pair == "")
                    {
                        continue;
                    }
                    int eq = pair.IndexOf('=');
                    string name = eq < 0 ? pair : pair.Substring(0, eq);
                    string value = eq < 0 ? "" : pair.Substring(eq + 1);
                    Write(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + name + "\"\r\n\r\n" + value + "\r\n");
                }
                foreach (KeyValue file in files)
                {
                    Write(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + file.key + "\"; filename=\"" + file.key + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                    byte[] content = File.ReadAllBytes(file.value);
                    body.Write(content, 0, content.Length);
                    Write(body, "\r\n");
                }
                Write(body, "--" + boundary + "--\r\n");

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.Timeout = 30000;
                request.ContentType = "multipart/form-data; boundary=" + boundary;
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    body.WriteTo(stream);
                }
                return ReadResponse(request);
            }
            catch (Exception ex)
            {
                return new Response { isSuccess = false, msg = ex.Message };
            }
        }

        /// <summary>
        /// 是否有可用的网络连接。
        /// </summary>
        public static bool InternetGetConnectedState(ref int description, int reserved)
        {
            bool connected = NetworkInterface.GetIsNetworkAvailable();
            description = connected ? 0x02 : 0;
            return connected;
        }

        /// <summary>
        /// 提交服务器接受时（回复以 "ok:" 开头）返回 true，否则（"error:"）返回 false；message 为前缀之后的内容。
        /// </summary>
        public static bool IsPostAccepted(string reply, out string message)
        {
            reply = reply ?? "";
            int colon = reply.IndexOf(':');
            message = colon < 0 ? reply : reply.Substring(colon + 1).Trim();
            return reply.StartsWith("ok:", StringComparison.OrdinalIgnoreCase);
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static Response ReadResponse(HttpWebRequest request)
        {
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return new Response { isSuccess = true, msg = reader.ReadToEnd() };
            }
        }
    }
}
