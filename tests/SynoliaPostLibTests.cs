/*
 * Checks the rule engine's helpers one at a time. They cover cutting items out of HTML by markers,
 * regex patterns and filters, and building a field map from detail rules. They also cover
 * following the paging rule, reading a rule set from XML, collecting links, posting fields and
 * files, and MD5 codes. Tests that fetch or post first read Site.Port, so the local site server is
 * running and set as the proxy. Pages and pictures come from the site folder under the test
 * output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SynoliaPostLib;
using Xunit;

namespace RallaLia.Tests
{
    /// <summary>The rule engine's rules, each against the stand-in site where it reaches the web.</summary>
    public class SynoliaPostLibTests
    {
        [Fact]
        public void ExtractItemsCutsEachPieceBetweenStartAndTheNextEnd()
        {
            // Each start marker pairs with the next end marker; the trailing <li>c has no end and
            // is dropped.
            Assert.Equal(new[] { "a", "b" }, ProcessHelper.ExtractItems("<ul><li>a</li><li>b</li><li>c</ul>", "<li>", "</li>", "", ""));
            // Empty start and end markers keep the whole input as one item.
            Assert.Equal(new[] { "<p>x</p>" }, ProcessHelper.ExtractItems("<p>x</p>", "", "", "", ""));
            // An empty start with end ';' cuts up to each end, so the 'c' after the last ';' is
            // dropped. Null pattern and filter act like empty ones.
            Assert.Equal(new[] { "a", "b" }, ProcessHelper.ExtractItems("a;b;c", "", ";", null, null));
        }

        [Fact]
        public void ExtractItemsTakesPatternMatchesAndGroupOne()
        {
            string html = "<li>id=3 2026-12-01</li><li>id=4 2026-12-02</li>";
            // The pattern runs inside each cut piece, and when it has a group, group 1 is kept:
            // id=(\d+) gives 3 and 4.
            Assert.Equal(new[] { "3", "4" }, ProcessHelper.ExtractItems(html, "<li>", "</li>", "id=(\\d+)", ""));
            // Without markers, the pattern runs over the whole text and whole matches are kept.
            Assert.Equal(new[] { "2026-12-01", "2026-12-02" }, ProcessHelper.ExtractItems(html, "", "", "\\d{4}-\\d\\d-\\d\\d", ""));
        }

        [Fact]
        public void ExtractItemsFiltersAndDropsEmptyItems()
        {
            // Filter matches are removed from each item, so '红 茶' becomes '红茶'. The blank item
            // ends up empty and is dropped.
            Assert.Equal(new[] { "红茶", "绿茶" }, ProcessHelper.ExtractItems("<b>红 茶</b><b> </b><b>绿茶 </b>", "<b>", "</b>", "", "\\s+"));
            // ExtractItem returns the first item, or an empty string when nothing matches.
            Assert.Equal("", ProcessHelper.ExtractItem("<b>x</b>", "<i>", "</i>", "", ""));
            Assert.Equal("x", ProcessHelper.ExtractItem("<b>x</b><b>y</b>", "<b>", "</b>", "", ""));
        }

        [Fact]
        public void GetObjItemMarksMissingFieldsAndDownloadsPictures()
        {
            Assert.NotEqual(0, Site.Port);
            string day = DateTime.Now.ToString("yyyyMMdd");
            // The picture is saved in a folder named after today under the application folder. It
            // is deleted first, so the byte check proves a fresh download.
            string local = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, day, "5.jpg");
            File.Delete(local);
            List<Detail> details = new List<Detail>
            {
                new Detail { DetailName = "title", DetailStart = "<h3>", DetailEnd = "</h3>" },
                new Detail { DetailName = "pic", DetailPattern = "<img[^>]*>" },
                new Detail { DetailName = "price", DetailStart = "<em>", DetailEnd = "</em>" },
            };
            List<KeyValue> images = new List<KeyValue>();

            // The input has no <em>, so price gets ERROR_VALUE instead of being left out of the
            // map.
            var obj = ProcessHelper.GetObjItem("<h3>白茶</h3><img src=\"http://shop.example/img/5.jpg\">", details, images);

            Assert.Equal("白茶", obj["title"]);
            Assert.Equal("<img src=\"http://shop.example/img/5.jpg\">", obj["pic"]);
            Assert.Equal("ERROR_VALUE", obj["price"]);
            // Each downloaded picture adds one pair: the source URL and the relative path it is
            // stored under, img/<day>/5.jpg.
            Assert.Equal("http://shop.example/img/5.jpg", images.Single().key);
            Assert.Equal("img/" + day + "/5.jpg", images.Single().value);
            Assert.Equal(File.ReadAllBytes(Path.Combine(Site.Root, "web", "shop.example", "img", "5.jpg")), File.ReadAllBytes(local));
        }

        [Fact]
        public void LoadAllPageFollowsThePageRule()
        {
            // Pages 2 to 4 come from putting the number into the (*) of list_(*).htm relative to
            // the list URL. Together with page 1, that makes four pages numbered 1–4.
            OrderedPageSet set = ProcessHelper.LoadAllPage("http://shop.example/list.htm", 2, 4, "list_(*).htm");

            Assert.Equal(4, set.Count());
            Assert.Equal(new[] { 1, 2, 3, 4 }, Enumerable.Range(0, 4).Select(i => set.ItemAt(i).PageID));
            Assert.Equal("http://shop.example/list_3.htm", set.ItemAt(2).PageUrl);
            Assert.Contains("示例商城 第3页", set.ItemAt(2).PageHtml);
            // list_4.htm is not on the server, so that page is kept with empty HTML rather than
            // dropped.
            Assert.Equal("", set.ItemAt(3).PageHtml);

            // With an empty paging rule, only the first page is loaded, whatever the start and
            // end.
            OrderedPageSet single = ProcessHelper.LoadAllPage("http://shop.example/list.htm", 2, 3, "");
            Assert.Equal(1, single.Count());
            Assert.Contains("示例商城 第1页", single.ItemAt(0).PageHtml);
        }

        [Fact]
        public void ParseFromXMLReadsTheRuleSet()
        {
            // 1_1.xml is site 1's rule set, the file Site.RuleSet copies for its variants.
            Target target = Target.ParseFromXML(File.ReadAllText(Path.Combine(Site.Root, "rules", "1_1.xml")));

            Assert.Equal(new object[] { "示例商城", "商品", 100, "http://sites.example/post-data.htm", "detail\\.htm\\?id=\\d+", "preview" },
                new object[] { target.SiteName, target.TargetType, target.TargetTime, target.TargetPost, target.ListRule, target.ListFilter });
            Assert.Equal(new[] { "旧版表格列表", "新版商品列表" }, target.Rules.Select(r => r.RuleName));
            Rule rule = target.Rules[1];
            // The second rule pages from 2 to 3 with an absolute paging URL.
            Assert.Equal(new object[] { 2, 3, "http://shop.example/list_(*).htm" }, new object[] { rule.page.PageStart, rule.page.PageEnd, rule.page.PageRule });
            Assert.Equal(new[] { "<ul class=\"goods\">", "</ul>" }, new[] { rule.htm.HtmStart, rule.htm.HtmEnd });
            Assert.Equal(new[] { "<li>", "</li>" }, new[] { rule.item.ItemStart, rule.item.ItemEnd });
            Assert.Equal(new[] { "title", "date", "pic" }, rule.RuleDetail.Select(d => d.DetailName));
            // The pic field uses a pattern instead of start and end markers.
            Assert.Equal("<img[^>]*>", rule.RuleDetail[2].DetailPattern);
        }

        [Fact]
        public void GetHyperLinksKeepsLinksOfTheRuleLessTheFilter()
        {
            string html = "<a href=\"detail.htm?id=1\">1</a><A class=x HREF='ad.htm'>ad</A><a href=detail.htm?id=2&preview=1>p</a><a href=\"detail.htm?id=3\">3</a>";

            // Links are read from double-quoted, single-quoted and unquoted href values in either
            // letter case. Those matching the list rule are kept and those matching the filter are
            // dropped.
            Assert.Equal(new[] { "detail.htm?id=1", "detail.htm?id=3" }, FileHelper.GetHyperLinks(html, "detail\\.htm", "preview"));
            // An empty rule and filter keep all four links.
            Assert.Equal(4, FileHelper.GetHyperLinks(html, "", "").Count);
        }

        [Fact]
        public void HttpPostDataSendsFieldsAndFilesAndTheReplyIsRead()
        {
            Assert.NotEqual(0, Site.Port);
            string file = Path.Combine(Path.GetTempPath(), "post-" + Guid.NewGuid().ToString("N") + ".jpg");
            // A small binary file holding CR, LF and a zero byte checks that the upload keeps
            // bytes unchanged.
            File.WriteAllBytes(file, new byte[] { 0xFF, 0xD8, 0, 13, 10, 0xFF, 0xD9 });
            string message;

            // Each KeyValue pairs an upload file name (key) with a local path (value); the data
            // string is sent as the form fields.
            Response ok = FileHelper.HttpPostData("http://sites.example/post-data.htm", new List<KeyValue> { new KeyValue { key = "a.jpg", value = file } }, "pageID=7&title=红茶｜绿茶&pic=<img src=\"x\">");

            Assert.True(ok.isSuccess);
            Assert.Equal("ok: pageID=7, 3 个字段, 1 个文件", ok.msg);
            // IsPostAccepted puts the text after 'ok: ' in message and returns true. For an
            // 'error: ' reply it returns false with that reply's text.
            Assert.True(FileHelper.IsPostAccepted(ok.msg, out message));
            Assert.Equal("pageID=7, 3 个字段, 1 个文件", message);
            // The newest saved a.jpg is taken, since earlier runs may have left copies.
            string saved = Directory.GetFiles(Path.Combine(Site.Root, "posted"), "a.jpg", SearchOption.AllDirectories).OrderBy(File.GetLastWriteTime).Last();
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(saved));

            Response refused = FileHelper.HttpPostData("http://sites.example/post-data.htm", new List<KeyValue>(), "title=x");
            Assert.False(FileHelper.IsPostAccepted(refused.msg, out message));
            Assert.Equal("缺少 pageID", message);

            // Posting to a page the server does not have gives isSuccess false instead of
            // throwing.
            Assert.False(FileHelper.HttpPostData("http://sites.example/none.htm", new List<KeyValue>(), "pageID=1").isSuccess);
            File.Delete(file);
        }

        [Fact]
        public void GetMD5PwdCodeIsLowerHexOfUtf8()
        {
            // MD5 of 'abc' as lowercase hex without separators.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", FileHelper.GetMD5PwdCode("abc"));
            // Non-ASCII input is hashed from its UTF-8 bytes. The result matches BitConverter
            // output with the dashes removed and lowercased.
            Assert.Equal(System.BitConverter.ToString(System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes("红茶"))).Replace("-", "").ToLower(), FileHelper.GetMD5PwdCode("红茶"));
        }
    }
}
