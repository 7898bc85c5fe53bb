using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace SynoliaPostLib
{
    /// <summary>
    /// 分页加载和按 开始/结束/正则/过滤 规则提取。
    /// </summary>
    public static class ProcessHelper
    {
        private static readonly Regex ImgSrcRegex = new Regex("src\\s*=\\s*[\"'](http[^\"']+)[\"']", RegexOptions.IgnoreCase);

        /// <summary>
        /// pageurl 为第 1 页；pageRule 不为空时，pageStart 到 pageEnd 各页为 pageRule 中 (*) 换成页码。
        /// 每页的 HTML 用 GetWebPage 读取，失败时为空。
        /// </summary>
        public static OrderedPageSet LoadAllPage(string pageurl, int pageStart, int pageEnd, string pageRule)
        {
            OrderedPageSet set = new OrderedPageSet();
            set.Add(LoadPage(1, pageurl));
            if (!string.IsNullOrEmpty(pageRule))
            {
                for (int n = pageStart; n <= pageEnd; n++)
                {
                    string url = new Uri(new Uri(pageurl), pageRule.Replace("(*)", n.ToString())).ToString();
                    set.Add(LoadPage(n, url));
                }
            }
            return set;
        }

        private static PageInfo LoadPage(int id, string url)
        {
            Response response = FileHelper.GetWebPage(url, "", "", false);
            return new PageInfo { PageID = id, PageUrl = url, PageHtml = response.isSuccess ? response.msg : "" };
        }

        /// <summary>
        /// 每段开始与其后第一个结束之间的内容（两者都为空时为整个 html）；有正则时取每段中的每个匹配
        /// （有分组时取第 1 组）；过滤正则匹配的内容被去掉；空的不要。
        /// </summary>
        public static List<string> ExtractItems(string html, string start, string end, string pattern, string filter)
        {
            html = html ?? "";
            List<string> pieces = new List<string>();
            if (string.IsNullOrEmpty(start) && string.IsNullOrEmpty(end))
            {
                pieces.Add(html);
            }
            else
            {
                int pos = 0;
                while (true)
                {
                    int s = string.IsNullOrEmpty(start) ? pos : html.IndexOf(start, pos, StringComparison.Ordinal);
                    if (s < 0)
                    {
                        break;
                    }
                    s += (start ?? "").Length;
                    if (string.IsNullOrEmpty(end))
                    {
                        pieces.Add(html.Substring(s));
                        break;
                    }
                    int e = html.IndexOf(end, s, StringComparison.Ordinal);
                    if (e < 0)
                    {
                        break;
                    }
                    pieces.Add(html.Substring(s, e - s));
                    pos = e + end.Length;
                }
            }

            if (!string.IsNullOrEmpty(pattern))
            {
                Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
                int group = regex.GetGroupNumbers().Length > 1 ? 1 : 0;
                List<string> matches = new List<string>();
                foreach (string piece in pieces)
                {
                    foreach (Match m in regex.Matches(piece))
                    {
                        matches.Add(m.Groups[group].Value);
                    }
                }
                pieces = matches;
            }

            List<string> items = new List<string>();
            foreach (string piece in pieces)
            {
                string item = string.IsNullOrEmpty(filter) ? piece : Regex.Replace(piece, filter, "", RegexOptions.IgnoreCase);
                if (item.Trim() != "")
                {
                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>
        /// ExtractItems 的第一项，没有时为空。
        /// </summary>
        public static string ExtractItem(string html, string start, string end, string pattern, string filter)
        {
            List<string> items = ExtractItems(html, start, end, pattern, filter);
            return items.Count > 0 ? items[0] : "";
        }

        /// <summary>
        /// 按每个 Detail 提取一项的各字段，提取不到时为 ERROR_VALUE。字段中的每个 src="http..." 图片下载到
        /// 程序目录下的 yyyyMMdd 目录，并以 key = 原地址、value = img/yyyyMMdd/文件名 加入 replaceImgUrls。
        /// </summary>
        public static Hashtable GetObjItem(string itemHtml, List<Detail> details, List<KeyValue> replaceImgUrls)
        {
            Hashtable obj = new Hashtable();
            foreach (Detail detail in details)
            {
                string value = ExtractItem(itemHtml, detail.DetailStart, detail.DetailEnd, detail.DetailPattern, detail.DetailFilter);
                if (value == "")
                {
                    obj[detail.DetailName] = "ERROR_VALUE";
                    continue;
                }
                foreach (Match m in ImgSrcRegex.Matches(value))
                {
                    string src = m.Groups[1].Value;
                    string day = DateTime.Now.ToString("yyyyMMdd");
                    string fileName = Path.GetFileName(new Uri(src).AbsolutePath);
                    string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, day);
                    try
                    {
                        Directory.CreateDirectory(dir);
                        using (WebClient client = new WebClient())
                        {
                            client.DownloadFile(src, Path.Combine(dir, fileName));
                        }
                    }
                    catch (WebException)
                    {
                        continue;
                    }
                    replaceImgUrls.Add(new KeyValue { key = src, value = "img/" + day + "/" + fileName });
                }
                obj[detail.DetailName] = value;
            }
            return obj;
        }
    }
}
