/*
 * A WinForms tool that tests scraping rules for one page address and can then post what they
 * extract. The constructor does all the work up front: it fetches a Target definition over HTTP
 * and loads every paginated page. On the first page it tries each rule until one yields items
 * without a detail error, then applies that rule to the remaining pages. It collects rows into a
 * DataTable and flattens them into a single key=value result string shown in resultCode. Image
 * replacements collected during extraction go into the static ReplaceImgUrls list, which the post
 * button later reads to build its upload list. The two search buttons highlight matches in the
 * raw-HTML and item boxes.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SynoliaPostLib;


namespace TorlaNor
{
    /// <summary>
    /// Extraction runs synchronously inside the constructor, so the form shows finished results, or
    /// stays blank after an error, before it is displayed.
    /// </summary>
    public class synoliaRule : System.Windows.Forms.Form
    {
        #region 变量

        private System.ComponentModel.IContainer components;

        private Label label3;
        private TextBox iptPageUrl;
        private Label label4;
        private Label label5;
        private Label label6;
        private RichTextBox htmlCode;
        private RichTextBox postCode;
        private Button btnPost;
        private Label result_count;
        private Label post_status;
        private Label label8;
        private Label currule;
        private TextBox htm_search_input;
        private TextBox item_search_input;
        private Button htm_search;
        private Button item_search;
        private Label htm_search_count;
        private Label item_search_count;
        private RichTextBox upload_box;
        private Label label1;
        private Label item_count;
        private TextBox resultCode;
        private RichTextBox itemCode;
        private Button openExtractViewer;

        /// <summary>
        /// Parsed from the fetched Target block in the constructor; it stays null when the
        /// constructor returns before parsing, and btnPost_Click reads TargetPost from it.
        /// </summary>
        public Target target { get; set; }

        #endregion

        #region 初始化

        /// <summary>
        /// Every failure path restores the arrow cursor and returns, leaving the result boxes
        /// empty; exceptions from any step are caught at the end and shown in a message box.
        /// </summary>
        public synoliaRule(string iTypeID, string SiteID, string pageurl, string pageid)
        {
            InitializeComponent();

            // The designer makes resultCode multiline but gives it no scroll bar, and result
            // strings can be long.
            resultCode.ScrollBars = ScrollBars.Vertical;

            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            htmlCode.Text = "";
            itemCode.Text = "";
            resultCode.Text = "";
            postCode.Text = "";
            post_status.Text = "";
            upload_box.Text = "";
            result_count.Text = "";
            item_count.Text = "";
            currule.Text = "";
            // Counts every item fragment appended to itemCode across all pages; the total is shown
            // in item_count at the end.
            int item_counter = 0;

            iptPageUrl.Text = pageurl;

            // Both the test address and the page id are required, because pageid prefixes the
            // final result string and pageurl seeds pagination.
            if (pageurl.Trim() == string.Empty || pageid.Trim() == string.Empty)
            {
                MessageBox.Show("测试网址和PageID必须有正确的输入！");
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
                return;
            }

            //目标对象需要确定取目标的URL,去网络目标中请求下来

            try
            {
                // The response body must contain a <Target>…</Target> block; an unsuccessful
                // response stops the test with its message.
                Response response = FileHelper.GetWebPage("http://sites.example/get-site.htm?siteid=" + SiteID + "&iTypeID=" + iTypeID,"","",false);
                if (!response.isSuccess)
                {
                    MessageBox.Show("请求TagetUrl失败:" + response.msg);
                    this.Cursor = System.Windows.Forms.Cursors.Arrow;
                    return;
                }

                // The lazy quantifier matches only the first Target block, even if the body holds
                // several; IgnoreCase also accepts <target>.
                string pattern = @"<Target>[\s\S]*?</Target>";

                Match match = Regex.Match(response.msg, pattern, RegexOptions.IgnoreCase);

                if (!match.Success)
                {
                    MessageBox.Show("未找到Target模板");
                    this.Cursor = System.Windows.Forms.Cursors.Arrow;
                    return;
                }

                target = Target.ParseFromXML(match.Value);
                string listUrl = "";
                int itemCount = -1;
                string resultStr = "";
                int detail_count = 0;
                int upload_count = 0;

                // Rules[0] is only a starting choice; on the first page the loop below may replace
                // it. With no rules, this indexing throws and the catch block reports it.
                Rule curRule = target.Rules[0];      //取现在生效的Rule
                DataTable dt = new DataTable();
                // table maps each DetailName to an accumulated string. Hashtable.Add and
                // Columns.Add both throw on a duplicate DetailName, so detail names must be
                // unique.
                Hashtable table = new Hashtable();
                for (int index = 0; index < curRule.RuleDetail.Count; index++)   //初始化一个DataTable
                {
                    DataColumn dt_columns = new DataColumn(curRule.RuleDetail[index].DetailName, typeof(System.String));
                    dt.Columns.Add(dt_columns);      //把从web中取得的列表加到DataTable中

                    table.Add(curRule.RuleDetail[index].DetailName, "");
                }

                resultStr = "";
                // ReplaceImgUrls is static, so it is reset here before GetObjItem appends this
                // run's image replacements to it.
                ReplaceImgUrls = new List<KeyValue>();

                // firstPass selects the rule-probing branch once. post_flag turns false on any
                // extraction failure and blocks building the result.
                bool firstPass = true;
                bool post_flag = true;

                // Pages are loaded in full before processing, so info.PageHtml is already
                // available and the loop itself makes no requests.
                OrderedPageSet pageSet = ProcessHelper.LoadAllPage(pageurl, curRule.page.PageStart, curRule.page.PageEnd, curRule.page.PageRule);  //加载所有的分页信息 合并于一个OrderedPageList中
                // Pages are taken from the front and removed, so the loop ends when the set is
                // empty or a failure branch breaks out.
                while (pageSet.Count() > 0)
                {

                    PageInfo info = pageSet.ItemAt(0);
                    pageSet.RemoveAt(0);
                    upload_count++;

                    string dstUrl = info.PageUrl;
                    MessageBox.Show("处理第" + info.PageID + "页 ,  页面地址为:" + info.PageUrl + " ,  还剩余" + pageSet.Count() + "个页面待处理");



                    // Waits target.TargetTime milliseconds before each page.
                    Thread.Sleep(target.TargetTime);

                    string Htm = info.PageHtml;
                    htmlCode.Text = Htm;

                    //提取listUrl
                    if (listUrl != "") listUrl += "｜";
                    // Links from every page build one list separated by full-width bars. A page
                    // that follows a non-empty list first adds a bar, so links a,b then c give
                    // "a｜b｜c".
                    foreach (string item in FileHelper.GetHyperLinks(Htm, target.ListRule, target.ListFilter))
                    {
                        listUrl += item + "｜";
                    }
                    // The foreach leaves one trailing bar; removing the last character drops it.
                    // When a page yields no links, the bar added before the foreach is the one
                    // removed.
                    if (listUrl.Contains("｜"))
                    {
                        listUrl = listUrl.Remove(listUrl.Length - 1, 1);
                    }

                    //提交转换
                    listUrl = listUrl.Replace("?", "？");
                    // Swapping ?, =, %, & and space for full-width forms keeps the list from
                    // splitting the & and = delimited result string it is embedded in. Each page's
                    // pass re-runs this over the whole list, which is harmless because
                    // already-converted characters no longer match.
                    listUrl = listUrl.Replace("=", "＝");
                    listUrl = listUrl.Replace("%", "％");
                    listUrl = listUrl.Replace("&", "＆");
                    listUrl = listUrl.Replace(" ", "＿");

                    //第一次遍历用来在自适配模板

                    string originHtm = Htm;
                    // On the first page every rule is tried against the same HTML until one works,
                    // so curRule, dt, table and ReplaceImgUrls must be rebuilt for each attempt.
                    if (firstPass)
                    {
                        firstPass = false;
                        int tempCount = 0;
                        // tempCount counts rules that failed; reaching Rules.Count means none
                        // worked.
                        for (int i = 0;i< target.Rules.Count; i++)
                        {
                            originHtm = Htm;
                            curRule = target.Rules[i];
                            this.currule.Text = curRule.RuleName;
                            // -1 marks "HTML section not found" and 0 marks "no items". The final
                            // value tells the error branch below which failure the last rule hit.
                            itemCount = -1;               //每一次的驱动是一次新的模板测试
                            itemCode.Text = "";
                            item_counter = 0;
                            ReplaceImgUrls = new List<KeyValue>();
                            dt = new DataTable();
                            table = new Hashtable();
                            for (int index = 0; index < curRule.RuleDetail.Count; index++)   //初始化一个DataTable
                            {
                                DataColumn dt_columns = new DataColumn(curRule.RuleDetail[index].DetailName, typeof(System.String));
                                dt.Columns.Add(dt_columns);      //把从web中取得的列表加到DataTable中

                                table.Add(curRule.RuleDetail[index].DetailName, "");
                            }

                            Hashtable obj = new Hashtable();
                            detail_count = 0;

                            // Narrows the page to the rule's HTML section; an empty result means
                            // the rule does not fit this page.
                            originHtm = ProcessHelper.ExtractItem(originHtm, curRule.htm.HtmStart, curRule.htm.HtmEnd, curRule.htm.HtmPattern, curRule.htm.HtmFilter);
                            if (originHtm == "")
                            {
                                tempCount = tempCount + 1;
                                continue;
                            }
                            List<string> DataItems = ProcessHelper.ExtractItems(originHtm, curRule.item.ItemStart, curRule.item.ItemEnd, curRule.item.ItemPattern, curRule.item.ItemFilter);
                            //处理Items段

                            

                            itemCount = DataItems.Count;
                            // A rule that finds the section but no items counts as a failure, and
                            // the next rule is tried.
                            if (itemCount == 0)   //没有
                            {
                                tempCount = tempCount + 1;
                                continue;
                            }
                            else
                            {

                                // Every fragment is displayed with a separator line before it,
                                // even if a later detail error rejects this rule.
                                for (int k = 0; k < DataItems.Count; k++)
                                {
                                    item_counter = item_counter + 1;
                                    string item_val = DataItems[k];
                                    itemCode.AppendText("\r\n\r\n================这======里======是======分======隔======符====================\r\n");
                                    itemCode.AppendText(item_val);
                                }

                                // flag records a detail error; counter is the zero-based item
                                // position used in the error message.
                                bool flag = false;
                                int counter = 0;
                                while (DataItems.Count > 0)
                                {
                                    if (flag == true)
                                    {
                                        break;
                                    }
                                    // GetObjItem returns a Hashtable keyed by DetailName and may
                                    // add image replacements to ReplaceImgUrls.
                                    obj = ProcessHelper.GetObjItem(DataItems[0], curRule.RuleDetail, ReplaceImgUrls);
                                    detail_count = 0;
                                    DataRow dr = dt.NewRow();
                                    for (; detail_count < curRule.RuleDetail.Count; detail_count++)
                                    {
                                        // A field equal to the ERROR_VALUE text marks a failed
                                        // detail match.
                                        if (obj[curRule.RuleDetail[detail_count].DetailName].ToString() == "ERROR_VALUE")
                                        {
                                            MessageBox.Show("在分页" + info.PageID + " : " + dstUrl + "  的Items中位置" + counter + "处匹配出错!");
                                            flag = true;
                                            break;
                                        }
                                        dr[curRule.RuleDetail[detail_count].DetailName] = obj[curRule.RuleDetail[detail_count].DetailName];


                                    }
                                    dt.Rows.Add(dr);               //向目标表中添加一行结果
                                    DataItems.RemoveAt(0);
                                    counter++;
                                }

                                // The first rule with no detail error ends the search, so curRule
                                // stays set to it and dt keeps its rows.
                                if (!flag)
                                {
                                    break;
                                }
                                // Reached only after a detail error, so this rule counts as
                                // failed.
                                tempCount++;

                            }

                        }

                        // If every rule failed, nothing is posted; post_flag false sends control
                        // to the "no suitable template" message after the page loop.
                        if (tempCount >= target.Rules.Count)
                        {
                            MessageBox.Show("所提供的模板均不能获取正确的结果");
                            post_flag = false;

                            // When the last rule found the section but no items (0), only the
                            // earlier message is shown. -1 reports an HTML-section failure and a
                            // positive count reports a detail failure.
                            if (itemCount != 0)
                            {
                                Error error = new Error();
                                error.refer = "";
                                error.time = DateTime.Now.ToString();
                                if (pageurl == dstUrl)
                                {
                                    error.url = string.Format("提取失败pageUrl:{0}", dstUrl);
                                }
                                else
                                {
                                    error.url = string.Format("提取失败在pageUrl({0})的分页:{1}", pageurl, dstUrl);
                                }
                                error.pd = "synoliaPost";
                                error.i = "app";
                                // The code field is derived from refer + url + pd, so the same
                                // failing address gives the same code.
                                error.code = FileHelper.GetMD5PwdCode(error.refer + error.url + error.pd);
                                if (itemCount == -1)
                                {
                                    error.a = string.Format("采集类型:{0} ,网站名称:{1}, 错误原因:{2}", target.TargetType, target.SiteName, "提取页面pageUrl:" + dstUrl + "失败,没有有效的模板,定为在Htm分析错误");
                                }
                                else
                                {
                                    error.a = string.Format("采集类型:{0} ,网站名称:{1}, 错误原因:{2}", target.TargetType, target.SiteName, "提取页面pageUrl:" + dstUrl + "失败,没有有效的模板,猜测在Detail分析错误");

                                }
                                MessageBox.Show(error.toDetailString());
                                // Clears the rows and leaves the page loop; post_flag is already
                                // false.
                                dt.Clear();
                                break;
                            }
                        }

                        // Pages are reloaded using the chosen rule's pagination settings, and the
                        // page just handled is removed so it is not extracted twice.
                        pageSet = ProcessHelper.LoadAllPage(pageurl, curRule.page.PageStart, curRule.page.PageEnd, curRule.page.PageRule);  //重新加载所有的分页信息
                        for (int i = 0; i < pageSet.Count(); i++)
                        {
                            if (pageSet.ItemAt(i).PageUrl == dstUrl)
                            {
                                pageSet.RemoveAt(i);
                            }
                        }

                    }
                    else
                    {
                        // Later pages use the rule chosen on the first page, without trying the
                        // other rules.
                        itemCount = -1;
                        Hashtable obj = new Hashtable();

                        detail_count = 0;

                        Htm = ProcessHelper.ExtractItem(Htm, curRule.htm.HtmStart, curRule.htm.HtmEnd, curRule.htm.HtmPattern, curRule.htm.HtmFilter);
                        // On a later page, a missing HTML section aborts the whole run rather than
                        // skipping the page.
                        if (Htm == "")
                        {
                            Error error = new Error();
                            error.refer = "";

                            error.time = DateTime.Now.ToString();
                            if (pageurl == dstUrl)
                            {
                                error.url = string.Format("提取失败pageUrl:{0}", dstUrl);
                            }
                            else
                            {
                                error.url = string.Format("提取失败在pageUrl({0})的分页:{1}", pageurl, dstUrl);
                            }
                            error.pd = "synoliaPost";
                            error.i = "app";
                            error.code = FileHelper.GetMD5PwdCode(error.refer + error.url + error.pd);
                            error.a = string.Format("采集类型:{0} ,网站名称:{1}, 错误原因:{2}", target.TargetType, target.SiteName, "提取页面pageUrl:" + dstUrl + "失败,没有有效的模板,定为在Htm分析错误");
                            MessageBox.Show(error.toDetailString());
                            dt.Clear();
                            post_flag = false;
                            break;
                        }
                        // Items are printed to the console as well as appended to itemCode.
                        List<string> DataItems = ProcessHelper.ExtractItems(Htm, curRule.item.ItemStart, curRule.item.ItemEnd, curRule.item.ItemPattern, curRule.item.ItemFilter);
                        System.Console.WriteLine("目标数据个数:" + DataItems.Count);

                        itemCount = DataItems.Count;

                        for (int k=0;k< DataItems.Count; k++)
                        {
                            item_counter = item_counter + 1;
                            string item_val = DataItems[k];
                            itemCode.AppendText("\r\n\r\n================这======里======是======分======隔======符====================\r\n");
                            itemCode.AppendText(item_val);
                        }


                        // Same row-building loop as the first pass: rows accumulate in dt across
                        // pages, and the first ERROR_VALUE stops this page.
                        bool flag = false;
                        int counter = 0;
                        while (DataItems.Count > 0)
                        {
                            if (flag == true)
                            {
                                break;
                            }
                            obj = ProcessHelper.GetObjItem(DataItems[0], curRule.RuleDetail, ReplaceImgUrls);
                            detail_count = 0;
                            DataRow dr = dt.NewRow();
                            for (; detail_count < curRule.RuleDetail.Count; detail_count++)
                            {
                                if (obj[curRule.RuleDetail[detail_count].DetailName].ToString() == "ERROR_VALUE")
                                {
                                    MessageBox.Show("在分页" + info.PageID + " : " + dstUrl + "  的Items中位置" + counter + "处匹配出错!");
                                    flag = true;
                                    break;
                                }
                                dr[curRule.RuleDetail[detail_count].DetailName] = obj[curRule.RuleDetail[detail_count].DetailName];
                            }
                            dt.Rows.Add(dr);               //向目标表中添加一行结果
                            DataItems.RemoveAt(0);
                            counter++;
                        }

                        // A detail error on any later page discards all rows collected so far and
                        // stops.
                        if (flag)
                        {
                            post_flag = false;

                            Error error = new Error();
                            error.refer = "";
                            error.time = DateTime.Now.ToString();
                            if (pageurl == dstUrl)
                            {
                                error.url = string.Format("提取失败pageUrl:{0}", dstUrl);
                            }
                            else
                            {
                                error.url = string.Format("提取失败在pageUrl({0})的分页:{1}", pageurl, dstUrl);
                            }
                            error.pd = "synoliaPost";
                            error.i = "app";
                            error.code = FileHelper.GetMD5PwdCode(error.refer + error.url + error.pd);
                            error.a = string.Format("采集类型:{0} ,网站名称:{1}, 错误原因:{2}", target.TargetType, target.SiteName, "提取页面pageUrl:" + dstUrl + "失败,没有有效的模板,猜测在Detail分析错误");
                            MessageBox.Show(error.toDetailString());
                            dt.Clear();
                            break;
                        }

                    }

                }

                // Reached after any failure branch set post_flag; resultCode stays empty.
                if (!post_flag)
                {
                    MessageBox.Show("没有合适的模板!");
                    this.Cursor = System.Windows.Forms.Cursors.Arrow;
                    return;
                }

                // Each column's values are joined into its table entry. Because each entry starts
                // as "", the Hashtable's object value plus string concatenates, giving "｜v1｜v2".
                for (int i = 0; i < dt.Rows.Count; i++)    //通过行来循环
                {
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        table[dt.Columns[j].ColumnName] += "｜" + dt.Rows[i][j].ToString();
                    }
                }

                detail_count = 0;
                // Only columns holding at least one bar are emitted. Removing the leading bar
                // gives "&title=t1｜t2" for rows t1 and t2; a column with no rows stays "" and is
                // skipped.
                for (; detail_count < curRule.RuleDetail.Count; detail_count++)
                {
                    string value = table[curRule.RuleDetail[detail_count].DetailName].ToString();
                    if (!String.IsNullOrEmpty(value) && value.Contains("｜"))
                    {
                        value = value.Remove(0, 1);
                        resultStr = resultStr + "&" + curRule.RuleDetail[detail_count].DetailName + "=" + value;
                    }
                }

                //存在没有Detail的情况，所以
                if (resultStr == string.Empty)
                {
                    // With no columns emitted, "&" lets the leading-character removal below give
                    // an empty string instead of throwing on an empty string.
                    resultStr = "&";
                }


                // Drops the leading "&", so "&title=t1&img=i1" becomes "title=t1&img=i1".
                resultStr = resultStr.Remove(0, 1);
                for (int i = 0; i < ReplaceImgUrls.Count; i++)
                {
                    KeyValue item = ReplaceImgUrls[i];
                    // Each recorded image key in the result text is replaced by its value.
                    resultStr = resultStr.Replace(item.key, item.value);


                    // The local file path is the part of value after its first slash, placed under
                    // the application base directory: "x/img/a.jpg" becomes BaseDirectory +
                    // "img\a.jpg".
                    string upload_file = AppDomain.CurrentDomain.BaseDirectory + item.value.Substring(item.value.IndexOf("/") + 1).Replace("/", "\\");
                    upload_box.AppendText(upload_file + "\r\n");

                }
                // The final string always ends with "&" plus the fields, so an empty field part
                // gives "pageID=7&iurls=0&listurl=&". iurls is the total row count over all pages.
                resultStr = "pageID=" + pageid + "&iurls=" + dt.Rows.Count + "&listurl=" + listUrl +
                    "&" + resultStr;

                result_count.Text = itemCount.ToString();

                resultCode.Text = resultStr;

                // This overwrites the itemCount value set just above, so the label shows the row
                // count over all pages.
                this.result_count.Text = dt.Rows.Count.ToString();

                this.item_count.Text = item_counter.ToString();
            }
            catch (Exception ex)
            {
                // Any exception, such as an empty Rules list or a missing detail key, ends up
                // here, and the cursor is then restored below.
                MessageBox.Show("异常：" + ex.ToString());
            }
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
        }
        #endregion

        #region 事件响应
        private void label3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Posts the result text and the image list to TargetPost. The status turns green only when
        /// the post succeeded and IsPostAccepted returns true.
        /// </summary>
        private void btnPost_Click(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // Posting is refused only when both the result text and the image list are empty.
            if (resultCode.Text.Trim() == string.Empty && ReplaceImgUrls.Count == 0)
            {
                MessageBox.Show("没有要提交的数据！");
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
                return;
            }
            // Each upload entry's key becomes the file name after the last slash ("x/img/a.jpg"
            // gives "a.jpg"), and its value becomes the same local path the constructor listed in
            // upload_box.
            List<KeyValue> list = new List<KeyValue>();
            for (int i = 0; i < ReplaceImgUrls.Count; i++)
            {
                KeyValue item = ReplaceImgUrls[i];
                item.key = item.value.Substring(item.value.LastIndexOf("/") + 1);
                item.value = AppDomain.CurrentDomain.BaseDirectory + item.value.Substring(item.value.IndexOf("/") + 1).Replace("/", "\\");
                list.Add(item);
            }
            try
            {
                int iwincode = 0;
                // Sends the image list with the result text as the body to the address held in
                // target.TargetPost.
                Response response = FileHelper.HttpPostData(this.target.TargetPost, list, resultCode.Text);

                // When the post failed and InternetGetConnectedState reports no connection, the
                // method shows the message and returns, leaving post_status unchanged.
                while (!response.isSuccess && !FileHelper.InternetGetConnectedState(ref iwincode, 0))
                {
                    System.Windows.Forms.MessageBox.Show("已断网");
                    this.Cursor = System.Windows.Forms.Cursors.Arrow;
                    return;
                }
                string Message = "";

                // Success needs both a successful transport and IsPostAccepted on the response
                // body; otherwise the status is red. Message is filled but not shown.
                if (response.isSuccess && FileHelper.IsPostAccepted(response.msg, out Message))
                {
                    this.post_status.Text = "成功";
                    this.post_status.ForeColor = Color.Green;

                }
                else
                {
                    this.post_status.Text = "失败";
                    this.post_status.ForeColor = Color.Red;
                }


                // The raw response is shown whether or not the post was accepted.
                postCode.Text = response.msg;
            }
            catch (Exception x)
            {
                MessageBox.Show("异常：" + x.ToString());
            }
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
        }

        private void postCode_TextChanged(object sender, EventArgs e)
        {

        }

        private void label6_Click(object sender, EventArgs e)
        {

        }

        private void sitename_input_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void resultCode_TextChanged(object sender, EventArgs e)
        {

        }

        private void synoliaRule_Load(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Start offset for htmlCode.Find. It is static, so it is shared by all instances, and it
        /// is reset to 0 after each search so every click scans from the top.
        /// </summary>
        private static int htm_location = 0;
        private void htm_search_Click(object sender, EventArgs e)
        {
            htm_search_count.Text = "";
            int count = 0;
            // Writing the trimmed text back into the box replaces its contents, dropping the
            // colours from the previous search before new matches are marked.
            string val = htmlCode.Text.Trim();
            htmlCode.ResetText();
            htmlCode.Text = val;
            htmlCode.Focus();
            int result = -1;

            string searchPattern = htm_search_input.Text.Trim();
            int charLen = searchPattern.Length;
             
            // Each match advances the start offset past itself, so matches are counted without
            // overlap.
            while ((result = htmlCode.Find(searchPattern, htm_location, RichTextBoxFinds.None)) >= 0)
            {
                count = count + 1;
                htmlCode.SelectionBackColor = Color.Blue;
                htmlCode.SelectionColor = Color.Red;
                htmlCode.Select(result, charLen);
                htm_location = result + charLen;

                // Stops once the offset reaches the end of the trimmed text, where a further Find
                // from that offset would have nothing left to search.
                if (htm_location >= htmlCode.Text.Trim().Length)
                {
                    break;
                }
            }

            htm_location = 0;
            htm_search_count.Text = count.ToString();
        }


        private static int item_location = 0;
        /// <summary>
        /// Same search-and-highlight routine as htm_search_Click, applied to the item box with its
        /// own static offset.
        /// </summary>
        private void item_search_Click(object sender, EventArgs e)
        {
            item_search_count.Text = "";
            int count = 0;
            string val = itemCode.Text.Trim();
            itemCode.ResetText();
            itemCode.Text =val;
            itemCode.Focus();
            int result = -1;

            string searchPattern = item_search_input.Text.Trim();
            int charLen = searchPattern.Length;

            while ((result = itemCode.Find(searchPattern, item_location, RichTextBoxFinds.None)) >= 0)
            {
                count = count + 1;
                itemCode.SelectionBackColor = Color.Blue;
                itemCode.SelectionColor = Color.Red;

                itemCode.Select(result, charLen);
                item_location = result + charLen;

                if (item_location >= itemCode.Text.Trim().Length)
                {
                    break;
                }
            }

            item_location = 0;
            item_search_count.Text = count.ToString();
        }
     


        #endregion

        #region 变量定义
        static Hashtable iType = new Hashtable();
        static Hashtable site = new Hashtable();
        /// <summary>
        /// Static, so it is shared by every instance of the form: the constructor fills it and
        /// btnPost_Click reads it.
        /// </summary>
        static List<KeyValue> ReplaceImgUrls = new List<KeyValue>();
        #endregion
        /// <summary>
        /// Standard designer disposal; components is null when the designer added no components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated: creates the controls, sets their positions and wires their events.
        /// It must run before the constructor writes to any control.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.iptPageUrl = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.htmlCode = new System.Windows.Forms.RichTextBox();
            this.postCode = new System.Windows.Forms.RichTextBox();
            this.btnPost = new System.Windows.Forms.Button();
            this.result_count = new System.Windows.Forms.Label();
            this.post_status = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.currule = new System.Windows.Forms.Label();
            this.htm_search_input = new System.Windows.Forms.TextBox();
            this.item_search_input = new System.Windows.Forms.TextBox();
            this.htm_search = new System.Windows.Forms.Button();
            this.item_search = new System.Windows.Forms.Button();
            this.htm_search_count = new System.Windows.Forms.Label();
            this.item_search_count = new System.Windows.Forms.Label();
            this.upload_box = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.item_count = new System.Windows.Forms.Label();
            this.resultCode = new System.Windows.Forms.TextBox();
            this.itemCode = new System.Windows.Forms.RichTextBox();
            this.openExtractViewer = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 18;
            this.label3.Text = "测试网址：";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // iptPageUrl
            // 
            this.iptPageUrl.Location = new System.Drawing.Point(86, 12);
            this.iptPageUrl.Name = "iptPageUrl";
            this.iptPageUrl.ReadOnly = true;
            this.iptPageUrl.Size = new System.Drawing.Size(573, 21);
            this.iptPageUrl.TabIndex = 19;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(119, 12);
            this.label4.TabIndex = 20;
            this.label4.Text = "的Htm原代码(模板)：";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 419);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(125, 12);
            this.label5.TabIndex = 21;
            this.label5.Text = "采集到的数据结果集：";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 546);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 22;
            this.label6.Text = "提交结果：";
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // htmlCode
            // 
            this.htmlCode.Location = new System.Drawing.Point(12, 71);
            this.htmlCode.Name = "htmlCode";
            this.htmlCode.Size = new System.Drawing.Size(907, 195);
            this.htmlCode.TabIndex = 23;
            this.htmlCode.Text = "";
            // 
            // postCode
            // 
            this.postCode.Location = new System.Drawing.Point(12, 564);
            this.postCode.Name = "postCode";
            this.postCode.Size = new System.Drawing.Size(426, 65);
            this.postCode.TabIndex = 25;
            this.postCode.Text = "";
            this.postCode.TextChanged += new System.EventHandler(this.postCode_TextChanged);
            // 
            // btnPost
            // 
            this.btnPost.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPost.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.btnPost.Location = new System.Drawing.Point(811, 7);
            this.btnPost.Name = "btnPost";
            this.btnPost.Size = new System.Drawing.Size(106, 50);
            this.btnPost.TabIndex = 27;
            this.btnPost.Text = "提交数据";
            this.btnPost.UseVisualStyleBackColor = true;
            this.btnPost.Click += new System.EventHandler(this.btnPost_Click);
            // 
            // result_count
            // 
            this.result_count.AutoSize = true;
            this.result_count.Location = new System.Drawing.Point(141, 419);
            this.result_count.Name = "result_count";
            this.result_count.Size = new System.Drawing.Size(0, 12);
            this.result_count.TabIndex = 31;
            // 
            // post_status
            // 
            this.post_status.AutoSize = true;
            this.post_status.Location = new System.Drawing.Point(78, 547);
            this.post_status.Name = "post_status";
            this.post_status.Size = new System.Drawing.Size(0, 12);
            this.post_status.TabIndex = 32;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 277);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(137, 12);
            this.label8.TabIndex = 34;
            this.label8.Text = "分析到的Item代码片断：";
            // 
            // currule
            // 
            this.currule.AutoSize = true;
            this.currule.Location = new System.Drawing.Point(135, 45);
            this.currule.Name = "currule";
            this.currule.Size = new System.Drawing.Size(0, 12);
            this.currule.TabIndex = 36;
            // 
            // htm_search_input
            // 
            this.htm_search_input.Location = new System.Drawing.Point(438, 42);
            this.htm_search_input.Name = "htm_search_input";
            this.htm_search_input.Size = new System.Drawing.Size(156, 21);
            this.htm_search_input.TabIndex = 37;
            // 
            // item_search_input
            // 
            this.item_search_input.Location = new System.Drawing.Point(438, 270);
            this.item_search_input.Name = "item_search_input";
            this.item_search_input.Size = new System.Drawing.Size(156, 21);
            this.item_search_input.TabIndex = 38;
            // 
            // htm_search
            // 
            this.htm_search.Location = new System.Drawing.Point(601, 42);
            this.htm_search.Name = "htm_search";
            this.htm_search.Size = new System.Drawing.Size(58, 23);
            this.htm_search.TabIndex = 39;
            this.htm_search.Text = "查找";
            this.htm_search.UseVisualStyleBackColor = true;
            this.htm_search.Click += new System.EventHandler(this.htm_search_Click);
            // 
            // item_search
            // 
            this.item_search.Location = new System.Drawing.Point(601, 271);
            this.item_search.Name = "item_search";
            this.item_search.Size = new System.Drawing.Size(58, 23);
            this.item_search.TabIndex = 40;
            this.item_search.Text = "查找";
            this.item_search.UseVisualStyleBackColor = true;
            this.item_search.Click += new System.EventHandler(this.item_search_Click);
            // 
            // htm_search_count
            // 
            this.htm_search_count.AutoSize = true;
            this.htm_search_count.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.htm_search_count.Location = new System.Drawing.Point(683, 45);
            this.htm_search_count.Name = "htm_search_count";
            this.htm_search_count.Size = new System.Drawing.Size(0, 12);
            this.htm_search_count.TabIndex = 41;
            // 
            // item_search_count
            // 
            this.item_search_count.AutoSize = true;
            this.item_search_count.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.item_search_count.Location = new System.Drawing.Point(685, 276);
            this.item_search_count.Name = "item_search_count";
            this.item_search_count.Size = new System.Drawing.Size(0, 12);
            this.item_search_count.TabIndex = 42;
            // 
            // upload_box
            // 
            this.upload_box.Location = new System.Drawing.Point(444, 564);
            this.upload_box.Name = "upload_box";
            this.upload_box.Size = new System.Drawing.Size(473, 65);
            this.upload_box.TabIndex = 43;
            this.upload_box.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(442, 546);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 44;
            this.label1.Text = "上传文件列表：";
            // 
            // item_count
            // 
            this.item_count.AutoSize = true;
            this.item_count.Location = new System.Drawing.Point(143, 279);
            this.item_count.Name = "item_count";
            this.item_count.Size = new System.Drawing.Size(0, 12);
            this.item_count.TabIndex = 46;
            // 
            // resultCode
            // 
            this.resultCode.Location = new System.Drawing.Point(11, 434);
            this.resultCode.Multiline = true;
            this.resultCode.Name = "resultCode";
            this.resultCode.Size = new System.Drawing.Size(908, 95);
            this.resultCode.TabIndex = 47;
            // 
            // itemCode
            // 
            this.itemCode.Location = new System.Drawing.Point(11, 302);
            this.itemCode.Name = "itemCode";
            this.itemCode.Size = new System.Drawing.Size(906, 96);
            this.itemCode.TabIndex = 48;
            this.itemCode.Text = "";
            // 
            // openExtractViewer
            // 
            this.openExtractViewer.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.openExtractViewer.ForeColor = System.Drawing.SystemColors.Desktop;
            this.openExtractViewer.Location = new System.Drawing.Point(689, 9);
            this.openExtractViewer.Name = "openExtractViewer";
            this.openExtractViewer.Size = new System.Drawing.Size(105, 48);
            this.openExtractViewer.TabIndex = 49;
            this.openExtractViewer.Text = "打开提取器";
            this.openExtractViewer.UseVisualStyleBackColor = true;
            this.openExtractViewer.Click += new System.EventHandler(this.openExtractViewer_Click);
            // 
            // synoliaRule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(929, 635);
            this.Controls.Add(this.openExtractViewer);
            this.Controls.Add(this.itemCode);
            this.Controls.Add(this.resultCode);
            this.Controls.Add(this.item_count);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.upload_box);
            this.Controls.Add(this.item_search_count);
            this.Controls.Add(this.htm_search_count);
            this.Controls.Add(this.item_search);
            this.Controls.Add(this.htm_search);
            this.Controls.Add(this.item_search_input);
            this.Controls.Add(this.htm_search_input);
            this.Controls.Add(this.currule);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.post_status);
            this.Controls.Add(this.result_count);
            this.Controls.Add(this.btnPost);
            this.Controls.Add(this.postCode);
            this.Controls.Add(this.htmlCode);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.iptPageUrl);
            this.Controls.Add(this.label3);
            this.Name = "synoliaRule";
            this.ShowIcon = false;
            this.Text = "synoliaPost提取规则测试工具";
            this.Load += new System.EventHandler(this.synoliaRule_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Opens a separate, modeless extractor window each time it is clicked.
        /// </summary>
        private void openExtractViewer_Click(object sender, EventArgs e)
        {
            synoliaPost_RuleTool.ExtractViewer v = new synoliaPost_RuleTool.ExtractViewer();
            v.Show();
        }
    }


}
