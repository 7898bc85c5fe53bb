/*
 * Exercises the rule tool window that formMain.appOpenRule opens. Each test opens it with a site
 * id, list URL and page id, captures every message box raised during the run, and inspects its
 * panes by control name. Rule sets are XML files in the local site's rules folder. Site.RuleSet
 * writes variants of site 1's set under another id, so a test can make a rule fail, keep fewer
 * links or page past the last list page. Dispose closes each rule tool and extract viewer left
 * open before the main window, since every Open adds a window to Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TorlaNor;
using Xunit;

namespace RallaLia.Tests
{
    /// <summary>The rule tool as the portal page opens it through appOpenRule, against the stand-in site.</summary>
    public class RuleToolTests : IDisposable
    {
        private readonly formMain main;

        public RuleToolTests()
        {
            // Starts the local site server and proxy before the main window loads anything.
            Assert.NotEqual(0, Site.Port);
            main = new formMain("A1", "W2", "销售部", "张三");
            Ui.Dialogs(main.Show);
        }

        public void Dispose()
        {
            // ToList copies the matching forms first, because disposing a form removes it from
            // Application.OpenForms, which would break the enumeration.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is synoliaRule || f is synoliaPost_RuleTool.ExtractViewer).ToList())
            {
                f.Dispose();
            }
            main.Dispose();
        }

        /// <summary>
        /// Opens the tool through the page-facing method, answering each box with OK, and returns
        /// the newest rule tool window.
        /// </summary>
        private synoliaRule Open(string siteid, string pageurl, string pageid, out List<string> dialogs)
        {
            dialogs = Ui.Dialogs(() => main.appOpenRule("1", siteid, pageurl, pageid));
            // Last picks the window just opened, since windows opened earlier in the same test are
            // still listed.
            return Ui.Open<synoliaRule>();
        }

        [Fact]
        public void RunFallsThroughToTheFittingRuleAndFillsThePanes()
        {
            List<string> dialogs;
            synoliaRule rule = Open("1", "http://shop.example/list.htm", "7", out dialogs);
            // Picture folders are named after today's date, so the expected paths are built from
            // it.
            string day = DateTime.Now.ToString("yyyyMMdd");

            // One progress box per page: page 1 is the given URL, and pages 2 and 3 follow the
            // list_N.htm rule. The remaining count is 2, 1, 0; for n = 2 it is 3 − 2 = 1.
            Assert.Equal(new[] { 1, 2, 3 }.Select(n => "|处理第" + n + "页 ,  页面地址为:http://shop.example/list" + (n == 1 ? "" : "_" + n) + ".htm ,  还剩余" + (n == 1 ? 2 : 3 - n) + "个页面待处理"), dialogs);
            // The first rule in the set, the old table list, yields nothing on these pages, so the
            // run falls through to the second rule, whose name currule shows.
            Assert.Equal("新版商品列表", Text(rule, "currule"));
            // Six detail links across the three pages give six items and six results.
            Assert.Equal("6", Text(rule, "item_count"));
            Assert.Equal("6", Text(rule, "result_count"));
            // htmlCode keeps the last page processed.
            Assert.Contains("示例商城 第3页", Text(rule, "htmlCode"));
            // Each item is followed by the separator, so six items split into seven parts, hence
            // Length − 1.
            Assert.Equal(6, Ui.Get<RichTextBox>(rule, "itemCode").Text.Split(new[] { "====分======隔====" }, StringSplitOptions.None).Length - 1);
            // resultCode is a query string: fields are joined by '&' and the values of one field
            // by the full-width '｜'. '?' and '=' inside values appear in full-width form so they
            // do not clash with those separators. Pictures are rewritten to img/<day>/<n>.jpg.
            Assert.Equal("pageID=7&iurls=6&listurl=" + string.Join("｜", Enumerable.Range(1, 6).Select(n => "detail.htm？id＝" + n)) +
                "&title=红茶｜绿茶｜乌龙茶｜普洱茶｜白茶｜花茶&date=" + string.Join("｜", Enumerable.Range(1, 6).Select(n => "2026-12-0" + n)) +
                "&pic=" + string.Join("｜", Enumerable.Range(1, 6).Select(n => "<img src=\"img/" + day + "/" + n + ".jpg\">")), Text(rule, "resultCode"));
            // upload_box lists the downloaded pictures one per line: the application folder, then
            // the day folder, then the file.
            Assert.Equal(Enumerable.Range(1, 6).Select(n => AppDomain.CurrentDomain.BaseDirectory + day + "\\" + n + ".jpg"),
                Text(rule, "upload_box").Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));

            // Variant 5 turns the list rule's id=\d+ into id=[12], so only the links with id 1 and
            // 2 are kept.
            Site.RuleSet("5", "\\d+</ListRule>", "[12]</ListRule>");
            rule = Open("5", "http://shop.example/list.htm", "7", out dialogs);
            Assert.StartsWith("pageID=7&iurls=6&listurl=detail.htm？id＝1｜detail.htm？id＝2&title=", Text(rule, "resultCode"));
        }

        [Fact]
        public void PostSendsTheResultAndPicturesAndShowsTheReply()
        {
            List<string> dialogs;
            synoliaRule rule = Open("1", "http://shop.example/list.htm", "7", out dialogs);
            TextBox result = Ui.Get<TextBox>(rule, "resultCode");
            Label status = Ui.Get<Label>(rule, "post_status");
            string text = result.Text;

            // Removing the pageID field tests the failure path: the server's error reply shows in
            // red in postCode, with no box.
            result.Text = text.Replace("pageID=7&", "");
            Assert.Empty(Ui.Dialogs(() => Ui.Click(rule, "btnPost")));
            Assert.Equal(new object[] { "失败", Color.Red, "error: 缺少 pageID" }, new object[] { status.Text, status.ForeColor, Text(rule, "postCode") });

            result.Text = text;
            Assert.Empty(Ui.Dialogs(() => Ui.Click(rule, "btnPost")));
            // The reply counts six fields (pageID, iurls, listurl, title, date, pic) and six
            // uploaded files.
            Assert.Equal(new object[] { "成功", Color.Green, "ok: pageID=7, 6 个字段, 6 个文件" }, new object[] { status.Text, status.ForeColor, Text(rule, "postCode") });
            // Each post is saved in its own folder under posted; the test takes the last folder
            // name in ordinal order as this post's.
            string posted = Directory.GetDirectories(Path.Combine(Site.Root, "posted")).OrderBy(d => d).Last();
            Assert.Equal(Enumerable.Range(1, 6).Select(n => n + ".jpg"), Directory.GetFiles(posted).Select(Path.GetFileName).OrderBy(n => n));
            // Comparing the bytes of one picture shows the upload carried its content unchanged.
            Assert.Equal(File.ReadAllBytes(Path.Combine(Site.Root, "web", "shop.example", "img", "4.jpg")), File.ReadAllBytes(Path.Combine(posted, "4.jpg")));
        }

        [Fact]
        public void SearchCountsMatchesInTheHtmlAndItemPanes()
        {
            List<string> dialogs;
            synoliaRule rule = Open("1", "http://shop.example/list.htm", "7", out dialogs);

            // htm_search counts matches in htmlCode, the last page, where two <li> are expected.
            // item_search counts the six <h3> in itemCode.
            Ui.Get<TextBox>(rule, "htm_search_input").Text = "<li>";
            Ui.Click(rule, "htm_search");
            Ui.Get<TextBox>(rule, "item_search_input").Text = "<h3>";
            Ui.Click(rule, "item_search");

            Assert.Equal("2", Text(rule, "htm_search_count"));
            Assert.Equal("6", Text(rule, "item_search_count"));
            RichTextBox items = Ui.Get<RichTextBox>(rule, "itemCode");
            // After a search, the selection is expected to sit at the last match.
            Assert.Equal(items.Text.LastIndexOf("<h3>"), items.SelectionStart);
        }

        [Fact]
        public void BlankInputOrNoRuleSetStopsBeforeTheRun()
        {
            List<string> dialogs;
            // A blank URL or an empty page id is refused with the same box before any rule set is
            // read.
            Open("1", " ", "7", out dialogs);
            Assert.Equal(new[] { "|测试网址和PageID必须有正确的输入！" }, dialogs);
            Open("1", "http://shop.example/list.htm", "", out dialogs);
            Assert.Equal(new[] { "|测试网址和PageID必须有正确的输入！" }, dialogs);
            // No rule file exists for site 99, so the run stops with the missing-template box and
            // resultCode stays empty.
            synoliaRule rule = Open("99", "http://shop.example/list.htm", "7", out dialogs);
            Assert.Equal(new[] { "|未找到Target模板" }, dialogs);
            Assert.Equal("", Text(rule, "resultCode"));
        }

        [Fact]
        public void EveryRuleFailingIsReportedAndLeavesNothingToPost()
        {
            // Variant 2 swaps the escaped <ul class="goods"> start marker for <ol>, which the
            // pages lack. The second rule's htm step then finds nothing, and since the first rule
            // fails too, every rule fails.
            Site.RuleSet("2", "&lt;ul class=\"goods\"&gt;", "&lt;ol&gt;");
            List<string> dialogs;
            synoliaRule rule = Open("2", "http://shop.example/list.htm", "7", out dialogs);

            string url = "提取失败pageUrl:http://shop.example/list.htm";
            // After the first box, the run reports that no rule gave a result, then shows an error
            // report, then the no-template box.
            Assert.Equal("|所提供的模板均不能获取正确的结果", dialogs[1]);
            Assert.Contains("url: " + url + "\r\n", dialogs[2]);
            // The report carries an MD5 check code of the url text followed by the fixed suffix
            // synoliaPost, computed here with the same helper.
            Assert.Contains("code: " + SynoliaPostLib.FileHelper.GetMD5PwdCode(url + "synoliaPost") + "\r\n", dialogs[2]);
            Assert.Contains("a: 采集类型:商品 ,网站名称:示例商城, 错误原因:提取页面pageUrl:http://shop.example/list.htm失败,没有有效的模板,定为在Htm分析错误", dialogs[2]);
            Assert.Equal(new[] { "|没有合适的模板!" }, dialogs.Skip(3));
            // currule still shows the last rule tried.
            Assert.Equal("新版商品列表", Text(rule, "currule"));

            // With no result, Post stops before sending anything.
            Assert.Equal(new[] { "|没有要提交的数据！" }, Ui.Dialogs(() => Ui.Click(rule, "btnPost")));

            // Variant 6 changes the item start from <li> to <dl>, so the list region is found but
            // yields no items. This again ends with every rule failing and an empty resultCode.
            Site.RuleSet("6", "&lt;li&gt;</ItemStart>", "&lt;dl&gt;</ItemStart>");
            rule = Open("6", "http://shop.example/list.htm", "7", out dialogs);
            Assert.Equal("|所提供的模板均不能获取正确的结果", dialogs[1]);
            Assert.Equal("|没有合适的模板!", dialogs.Last());
            Assert.Equal("", Text(rule, "resultCode"));
        }

        [Fact]
        public void LaterPageFailureStopsTheRun()
        {
            // Variant 3 raises PageEnd from 3 to 4, and list_4.htm is not on the server, so the
            // fourth page fails the run.
            Site.RuleSet("3", "<PageEnd>3</PageEnd>", "<PageEnd>4</PageEnd>");
            List<string> dialogs;
            Open("3", "http://shop.example/list.htm", "7", out dialogs);
            // dialogs[4] is the error report naming the failing sub-page, and dialogs[5] closes
            // the run.
            Assert.Equal(6, dialogs.Count);
            Assert.Contains("url: 提取失败在pageUrl(http://shop.example/list.htm)的分页:http://shop.example/list_4.htm\r\n", dialogs[4]);
            Assert.Contains("定为在Htm分析错误", dialogs[4]);
            Assert.Equal("|没有合适的模板!", dialogs[5]);

            // Variant 4 narrows the date pattern to days 01–05, so the sixth date no longer
            // matches. The run stops with an item error on page 3, blamed on the detail step.
            Site.RuleSet("4", "\\d{4}-\\d{2}-\\d{2}", "2026-12-0[1-5]");
            Open("4", "http://shop.example/list.htm", "7", out dialogs);
            Assert.Equal("|在分页3 : http://shop.example/list_3.htm  的Items中位置1处匹配出错!", dialogs[3]);
            Assert.Contains("猜测在Detail分析错误", dialogs[4]);
            Assert.Equal("|没有合适的模板!", dialogs[5]);
        }

        [Fact]
        public void ExtractorListsTheItemsOfPastedHtml()
        {
            List<string> dialogs;
            // Opened with empty URL and page id only to reach the extract viewer button; the boxes
            // this raises are not checked.
            synoliaRule rule = Open("1", "", "", out dialogs);
            Ui.Click(rule, "openExtractViewer");
            var viewer = Ui.Open<synoliaPost_RuleTool.ExtractViewer>();

            Ui.Get<RichTextBox>(viewer, "htmlInput").Text = "<ul><li>红茶 2026-12-01</li><li>绿茶 2026-12-02</li></ul>";
            Ui.Get<TextBox>(viewer, "startInput").Text = "<li>";
            Ui.Get<TextBox>(viewer, "endInput").Text = "</li>";
            // Without a pattern, each piece between <li> and </li> becomes one item, with a
            // separator line between items.
            Ui.Click(viewer, "btnExtract");

            Assert.Equal("2", Text(viewer, "item_count"));
            // Line endings are normalised first, because a RichTextBox returns its text with bare
            // \n.
            Assert.EndsWith("====================\r\n红茶 2026-12-01\r\n\r\n================这======里======是======分======隔======符====================\r\n绿茶 2026-12-02", Text(viewer, "itemCode").Replace("\n", "\r\n").Replace("\r\r", "\r"));

            // With a pattern, group 1 of each match, the day, replaces the item, so the last item
            // becomes 02.
            Ui.Get<TextBox>(viewer, "patternInput").Text = "\\d{4}-\\d\\d-(\\d\\d)";
            Ui.Click(viewer, "btnExtract");
            Assert.Equal("2", Text(viewer, "item_count"));
            Assert.EndsWith("符====================\r\n02", Text(viewer, "itemCode").Replace("\n", "\r\n").Replace("\r\r", "\r"));
        }

        /// <summary>
        /// Reads the Text of any named private control on the form.
        /// </summary>
        private static string Text(Form form, string control)
        {
            return Ui.Get<Control>(form, control).Text;
        }
    }
}
