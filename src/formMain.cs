/*
 * Hosts eleven embedded web browsers in a fixed-size borderless window, one per top-menu section,
 * and switches among them through SetMenu, which loads each section's start page only on first
 * selection and then just toggles visibility. Startup is split across three timers: the
 * constructor shows a loading window and begins the home page, timer1 later shows this form,
 * closes the loading window and raises the static iscom flag, and timComped polls that flag before
 * starting timDate, which drives the clock label. Every browser exposes this form to page script
 * through ObjectForScripting, which is why the class is ComVisible and why its public app* and
 * Get* methods exist for pages to call. The rest handles window dragging, the custom minimize and
 * close labels, window style bits, and helpers that fetch remote text, read local files and launch
 * the system browser.
 */
using System;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorlaNor
{
    using System.Text;
    using Microsoft.Win32;
    using Tools.UserClass;
    using System.Text.RegularExpressions;
    using System.Net;
    using System.IO;
    using System.Drawing;
    
    using System.Runtime.InteropServices;

    /// 主窗体
    [System.Runtime.InteropServices.ComVisible(true),PermissionSet(SecurityAction.Demand, Name="FullTrust")]
    public partial class formMain : Form
    {
        /// <summary>
        /// Static, so one value is shared by every formMain instance. The constructor resets it to
        /// false, timer1_Tick sets it true, and timComped_Tick waits for that before starting the
        /// clock.
        /// </summary>
        private static bool iscom = false;
        private static string UrlTxt;
        /// <summary>
        /// Built once in the constructor from its four arguments. SetMenu puts AkID and WinCode
        /// into every start URL, and the constructor copies PostName and HrName into the status
        /// labels.
        /// </summary>
        private TorlaNor.Model.Setting CMS;
        /// <summary>
        /// Holds the negated cursor position inside the form from the last mouse-down, so
        /// Main_MouseMove can add it to the screen cursor position.
        /// </summary>
        private Point CPoint;

        /// <summary>
        /// Used only in formMain_Load, with the GWL_STYLE index, to read the current window style
        /// before bits are added.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowLong(HandleRef hWnd, int nIndex);

        /// <summary>
        /// Writes back the widened style value that formMain_Load computes.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SetWindowLong(HandleRef hWnd, int nIndex, int dwNewLong);
        /// <summary>
        /// Loading window created by the field initializer, so it exists before the constructor
        /// body runs; it is shown first and closed in timer1_Tick.
        /// </summary>
        private formLoading wl = new formLoading();

        /// <summary>
        /// One browser per menu section. wbHome is placed inside pnlWb while the others sit
        /// directly on the form, so SetMenu has to toggle pnlWb as well as each browser.
        /// </summary>
        MyWebBrowser wbHome = new MyWebBrowser();
        MyWebBrowser wbCorp = new MyWebBrowser();
        MyWebBrowser wbPst = new MyWebBrowser();
        MyWebBrowser wbSynoLia = new MyWebBrowser();
        MyWebBrowser wbAuak = new MyWebBrowser();
        MyWebBrowser wbGongZuo = new MyWebBrowser();
        MyWebBrowser wbXun = new MyWebBrowser();
        MyWebBrowser wbChina = new MyWebBrowser();
        MyWebBrowser wbGuo = new MyWebBrowser();
        MyWebBrowser wbShuMa = new MyWebBrowser();
        MyWebBrowser wbFuYin = new MyWebBrowser();

        /// <summary>
        /// Lazy-load markers read by SetMenu: null until a section is first selected, then "ok".
        /// Because they are public, setting one back to null or "" makes the next selection of that
        /// section navigate again.
        /// </summary>
        public string wbHomeUrl { get; set; }
        public string wbCorpUrl { get; set; }
        public string wbPstUrl { get; set; }
        public string wbSynoLiaUrl { get; set; }
        public string wbAuakUrl { get; set; }
        public string wbGongZuoUrl { get; set; }
        public string wbChinaUrl { get; set; }
        public string wbGuoUrl { get; set; }
        public string wbXunUrl { get; set; }
        public string wbShuMaUrl { get; set; }
        public string wbFuYinUrl { get; set; }
        public string wbSettingUrl { get; set; }

        /// <summary>
        /// Option id that ChangeUserAgent passes to UrlMkSetSessionOption; with CharSet.Ansi the
        /// user-agent string is marshalled as a narrow-character buffer.
        /// </summary>
        private const int URLMON_OPTION_USERAGENT = 0x10000001;
        [DllImport("urlmon.dll", CharSet = CharSet.Ansi)]
        private static extern int UrlMkSetSessionOption(int dwOption, string pBuffer, int dwBufferLength, int dwReserved);

        /// <summary>
        /// Order matters: the loading window appears first, designer controls must exist before
        /// Init adds browsers to pnlWb, and CMS must be filled before SetMenu builds the home URL.
        /// </summary>
        public formMain(string AkID, string WinCode, string PostName, string HrName)
        {
            // Shown before InitializeComponent, so it is already on screen while controls are
            // built and the home page starts loading.
            wl.Show();
            InitializeComponent();
            
            // Has to come before SetMenu, which reads CMS.AkID and CMS.WinCode to build the start
            // URL.
            CMS = GetSetting(AkID, WinCode, PostName, HrName);
            
            Init();
            // Starts the first navigation right away; timer1_Tick calls Show after its 5000 ms
            // interval, giving the page time to load behind the loading window.
            this.SetMenu("Home");

            lblErpName.Text = "部门：" + CMS.PostName;
            lblHrName.Text = "操作者：" + CMS.HrName;

            // Clears the shared flag so timComped keeps waiting until this instance's timer1
            // fires.
            iscom = false;
        }
        private void formMain_Load(object sender, EventArgs e)
        {
            // The designer sets FormBorderStyle.None, which leaves the window without these style
            // bits; OR-ing them into the current style keeps every existing bit and adds a system
            // menu and minimize box. Example: an old style of 0x00000000 becomes 0x000A0000.
            int GWL_STYLE = -16;
            int WS_SYSMENU = 0x80000;
            int WS_MINIMIZEBOX = 0x20000;
            int old = GetWindowLong(new HandleRef(this, this.Handle), GWL_STYLE);
            SetWindowLong(new HandleRef(this, this.Handle), GWL_STYLE, old | WS_SYSMENU | WS_MINIMIZEBOX);

        }
        #region 函数
        /// <summary>
        /// Gives every browser the same setup apart from the per-browser differences noted below,
        /// then attaches them. It has to run after InitializeComponent because it adds wbHome to
        /// pnlWb.
        /// </summary>
        public void Init()
        {
            wbHome.Name = "wbHome";
            wbHome.Location = new System.Drawing.Point(1, 80);
            wbHome.Size = new Size(1022, 565);
            wbHome.Anchor = AnchorStyles.Bottom;
            wbHome.AllowWebBrowserDrop = false;
            wbHome.BackColor = Color.White;
            wbHome.ScrollBarsEnabled = false;
            wbHome.WebBrowserShortcutsEnabled = true;
            wbHome.ScriptErrorsSuppressed = true;
            // With the class marked ComVisible, this exposes the form's public members, such as
            // appOpenUrl, appShow, GetHtml and GetJson, to script running in the page through
            // window.external.
            wbHome.ObjectForScripting = this;
            // All browsers share one error handler, so a failed navigation in any section shows
            // the same message box.
            wbHome.NavigateError+=new MyWebBrowser.WebBrowserNavigateErrorEventHandler(WebBrowserIE_NavigateError);
            wbHome.IsWebBrowserContextMenuEnabled = false;
            // Every browser routes new-window requests to wb_NewWindow, which cancels them, so
            // links that try to open a new window do nothing.
            wbHome.NewWindow += new System.ComponentModel.CancelEventHandler(this.wb_NewWindow);

            wbCorp.Name = "wbCorp";
            wbCorp.Location = new System.Drawing.Point(1, 60);
            wbCorp.Size = new Size(1022, 630);
            wbCorp.BackColor = Color.White;
            wbCorp.Anchor = AnchorStyles.Bottom;
            wbCorp.AllowWebBrowserDrop = false;
            wbCorp.ScrollBarsEnabled = false;
            wbCorp.WebBrowserShortcutsEnabled = true;
            wbCorp.ScriptErrorsSuppressed = true;
            wbCorp.ObjectForScripting = this;
            wbCorp.NavigateError += new MyWebBrowser.WebBrowserNavigateErrorEventHandler(WebBrowserIE_NavigateError);
            wbCorp.IsWebBrowserContextMenuEnabled = false;
            wbCorp.NewWindow += new System.ComponentModel.CancelEventHandler(this.wb_NewWindow);

            wbPst.Name = "wbPst";
            wbPst.Location = new System.Drawing.Point(1, 60);
            wbPst.Size = new Size(1022, 630);
            wbPst.BackColor = Color.White;
            wbPst.Anchor = AnchorStyles.Bottom;
            wbPst.AllowWebBrowserDrop = false;
            wbPst.ScrollBarsEnabled = false;
            wbPst.WebBrowserShortcutsEnabled = true;
            // wbPst is the only browser set to not suppress script errors; the others set this to
            // true.
            wbPst.ScriptErrorsSuppressed = false;
            wbPst.ObjectForScripting = this;
            wbPst.NavigateError += new MyWebBrowser.WebBrowserNavigateErrorEventHandler(WebBrowserIE_NavigateError);
            wbPst.IsWebBrowserContextMenuEnabled = false;
            wbPst.NewWindow += new System.ComponentModel.CancelEventHandler(this.wb_NewWindow);
            
            wbSynoLia.Name = "wbSynoLia";
            wbSynoLia.Location = new System.Drawing.Point(1, 60);
            wbSynoLia.Size = new Size(1022, 630);
            wbSynoLia.BackColor = Color.White;
            wbSynoLia.Anchor = AnchorStyles.Bottom;
            wbSynoLia.AllowWebBrowserDrop = false;
            wbSynoLia.ScrollBarsEnabled = false;
            wbSynoLia.WebBrowserShortcutsEnabled = true;
            wbSynoLia.ScriptErrorsSuppressed = true;
            wbSynoLia.ObjectForScripting = this;
            wbSynoLia.NavigateError += new MyWebBrowser.WebBrowserNavigateErrorEventHandler(WebBrowserIE_NavigateError);
            // wbSynoLia is the one browser that does not set IsWebBrowserContextMenuEnabled, so it
            // keeps the WebBrowser default.
            wbSynoLia.NewWindow += new System.ComponentModel.CancelEventHandler(this.wb_NewWindow);
          

            wbAuak.Name = "wbAuak";
            wbAuak.Location = new System.Drawing.Point(1, 60);
            wbAuak.Size = new Size(1022, 630);
            wbAuak.BackColor = Color.White;
            wbAuak.Anchor = AnchorStyles.Bottom;
            wbAuak.AllowWebBrowserDrop = false;
            wbAuak.ScrollBarsEnabled = false;
            wbAuak.WebBrowserShortcutsEnabled = true;
            wbAuak.ScriptErrorsSuppressed = true;
            wbAuak.ObjectForScripting = this;
            wbAuak.NavigateError += new MyWebBrowser.WebBrowserNavigateErrorEventHandler(WebBrowserIE_NavigateError);
            wbAuak.IsWebBrowserContextMenuEnabled = false;
            wbAuak.NewWindow += new System.ComponentModel.CancelEventHandler(this.wb_NewWindow);

            wbGongZuo.Name = "wbGongZuo";
            wbGongZuo.Location = new System.Drawing.Point(1, 60);
            wbGongZuo.Size = new Size(1022, 630);
            wbGongZuo.BackColor = Color.White;
            wbGongZuo.Anchor = AnchorStyles.Bottom;
            wbGongZuo.AllowWebBrowserDrop = false;
            wbGongZuo.ScrollBarsEnabled = false;
            wbGongZuo.WebBrowserShortcutsEnabled = true;
            wbGongZuo.ScriptErrorsSuppressed = true;
            wbGongZuo.ObjectForScripting = this;
            wbGongZuo.NavigateError += new MyWebBrowser.WebBrowserNavigateErrorEventHandler(WebBrowserIE_NavigateError);
            wbGongZuo.IsWebBrowserContextMenuEnabled = false;
            wbGongZuo.NewWindow += new System.ComponentModel.CancelEventHandler(this.wb_NewWindow);

            wbChina.Name = "wbChina";
            wbChina.Location = new System.Drawing.Point(1, 60);
            wbChina.Size = new Size(1022, 630);
            wbChina.BackColor = Color.White;
            wbChina.Anchor = AnchorStyles.Bottom;
            wbChina.AllowWebBrowserDrop = false;
            wbChina.ScrollBarsEnabled = false;
            wbChina.WebBrowserShortcutsEnabled = true;
            wbChina.ScriptErrorsSuppressed = true;
            wbChina.ObjectForScripting = this;
            wbChina.NavigateError += new MyWebBrowser.WebBrowserNavigateErrorEventHandler(WebBrowserIE_NavigateError);
            wbChina.IsWebBrowserContextMenuEnabled = false;
            wbChina.NewWindow += new System.ComponentModel.CancelEventHandler(this.wb_NewWindow);

            wbXun.Name = "wbXun";
            wbXun.Location = new System.Drawing.Point(1, 60);
            wbXun.Size = new Size(1022, 630);
            wbXun.BackColor = Color.White;
            wbXun.Anchor = AnchorStyles.Bottom;
            wbXun.AllowWebBrowserDrop = false;
            wbXun.ScrollBarsEnabled = false;
            wbXun.WebBrowserShortcutsEnabled = true;
            wbXun.ScriptErrorsSuppressed = true;
            wbXun.ObjectForScripting = this;
            wbXun.NavigateError += new MyWebBrowser.WebBrowserNavigateErrorEventHandler(WebBrowserIE_NavigateError);
            wbXun.IsWebBrowserContextMenuEnabled = false;
            wbXun.NewWindow += new System.ComponentModel.CancelEventHandler(this.wb_NewWindow);

            wbGuo.Name = "wbGuo";
            wbGuo.Location = new System.Drawing.Point(1, 60);
            wbGuo.Size = new Size(1022, 630);
            wbGuo.BackColor = Color.White;
            wbGuo.Anchor = AnchorStyles.Bottom;
            wbGuo.AllowWebBrowserDrop = false;
            wbGuo.ScrollBarsEnabled = false;
            wbGuo.WebBrowserShortcutsEnabled = true;
            wbGuo.ScriptErrorsSuppressed = true;
            wbGuo.ObjectForScripting = this;
            wbGuo.NavigateError += new MyWebBrowser.WebBrowserNavigateErrorEventHandler(WebBrowserIE_NavigateError);
            wbGuo.IsWebBrowserContextMenuEnabled = false;
            wbGuo.NewWindow += new System.ComponentModel.CancelEventHandler(this.wb_NewWindow);

            wbShuMa.Name = "wbShuMa";
            wbShuMa.Location = new System.Drawing.Point(1, 60);
            wbShuMa.Size = new Size(1022, 630);
            wbShuMa.BackColor = Color.White;
            wbShuMa.Anchor = AnchorStyles.Bottom;
            wbShuMa.AllowWebBrowserDrop = false;
            wbShuMa.ScrollBarsEnabled = false;
            wbShuMa.WebBrowserShortcutsEnabled = true;
            wbShuMa.ScriptErrorsSuppressed = true;
            wbShuMa.ObjectForScripting = this;
            wbShuMa.NavigateError += new MyWebBrowser.WebBrowserNavigateErrorEventHandler(WebBrowserIE_NavigateError);
            wbShuMa.IsWebBrowserContextMenuEnabled = false;
            wbShuMa.NewWindow += new System.ComponentModel.CancelEventHandler(this.wb_NewWindow);

            wbFuYin.Name = "wbFuYin";
            wbFuYin.Location = new System.Drawing.Point(1, 60);
            wbFuYin.Size = new Size(1022, 630);
            wbFuYin.BackColor = Color.White;
            wbFuYin.Anchor = AnchorStyles.Bottom;
            wbFuYin.AllowWebBrowserDrop = false;
            wbFuYin.ScrollBarsEnabled = false;
            wbFuYin.WebBrowserShortcutsEnabled = true;
            wbFuYin.ScriptErrorsSuppressed = true;
            wbFuYin.ObjectForScripting = this;
            wbFuYin.NavigateError += new MyWebBrowser.WebBrowserNavigateErrorEventHandler(WebBrowserIE_NavigateError);
            wbFuYin.IsWebBrowserContextMenuEnabled = false;
            wbFuYin.NewWindow += new System.ComponentModel.CancelEventHandler(this.wb_NewWindow);

            // wbHome's Location is relative to pnlWb, which the designer puts at (1, 58); the
            // other browsers use form coordinates. All of them are appended after the designer's
            // controls, so where they overlap a designer control they are drawn behind it.
            this.pnlWb.Controls.Add(this.wbHome);
            this.Controls.Add(this.wbCorp);
            this.Controls.Add(this.wbPst);
            this.Controls.Add(this.wbSynoLia);
            this.Controls.Add(this.wbAuak);
            this.Controls.Add(this.wbGongZuo);
            this.Controls.Add(this.wbChina);
            this.Controls.Add(this.wbXun);
            this.Controls.Add(this.wbGuo);
            this.Controls.Add(this.wbShuMa);
            this.Controls.Add(this.wbFuYin);
            
        }

        /// <summary>
        /// Shows the hover image on the close label; the label has no image otherwise.
        /// </summary>
        private void lbl_Close_MouseEnter(object sender, EventArgs e)
        {
            this.lbl_Close.Image = RallaLia.Resource1.closeh;
        }

        /// <summary>
        /// Clears the hover image so the label shows through to the form background again.
        /// </summary>
        private void lbl_Close_MouseLeave(object sender, EventArgs e)
        {
            this.lbl_Close.Image = null;
        }

        /// <summary>
        /// Closes only after the user answers Yes; closing then reaches Main_FormClosed.
        /// </summary>
        private void lbl_Close_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show("您确定退出吗？", "确认提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                this.Close();
            }
        }       

        private void lbl_Min_MouseEnter(object sender, EventArgs e)
        {
            // Hover image for the minimize label, cleared again on MouseLeave.
            this.lbl_Min.Image = RallaLia.Resource1.minsizeh;
        }

        private void lbl_Min_MouseLeave(object sender, EventArgs e)
        {
            this.lbl_Min.Image = null;
        }

        /// <summary>
        /// The form has no title bar, so this label click is the in-window way to minimize.
        /// </summary>
        private void lbl_Min_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
     
        /// <summary>
        /// timComped is enabled in the designer with the default interval and polls the shared
        /// flag. On the first tick after timer1_Tick sets iscom, it starts timDate and disables
        /// itself so the hand-over happens once.
        /// </summary>
        private void timComped_Tick(object sender, EventArgs e)
        {
            if (iscom == true)
            {
                this.timDate.Enabled = true;
                this.timComped.Enabled = false;
            }
        }
        /// <summary>
        /// Concatenates the long date and long time with no separator; both use the current
        /// culture's format.
        /// </summary>
        private void timDate_Tick(object sender, EventArgs e)
        {
            this.lblTime.Text = DateTime.Now.ToLongDateString() + DateTime.Now.ToLongTimeString();
        }      

        #endregion
        /// <summary>
        /// Saves the click point inside the form as negatives. Example: a press at client point
        /// (200, 30) stores (-200, -30).
        /// </summary>
        private void Main_MouseDown(object sender, MouseEventArgs e)
        {
            this.CPoint.X = -e.X;
            this.CPoint.Y = -e.Y;
        }

        /// <summary>
        /// While the left button is held, the new window position is the screen cursor plus the
        /// saved offset. Example: cursor at screen (700, 430) with offset (-200, -30) gives
        /// DesktopLocation (500, 400), so the point under the cursor stays fixed.
        /// </summary>
        private void Main_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point tempPoint = Control.MousePosition;
                tempPoint.Offset(this.CPoint.X, this.CPoint.Y);
                this.DesktopLocation = tempPoint;
            }
        }

        /// <summary>
        /// Subscribed in the designer; the body is empty, so double-clicking the form has no
        /// effect.
        /// </summary>
        private void formMain_DoubleClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Application.Exit ends every message loop in the application, so any other windows, such
        /// as the rule windows opened by appOpenRule, close with this form.
        /// </summary>
        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
                Application.Exit();
        }

        /// <summary>
        /// Shared by all browsers; setting Cancel suppresses every new-window request.
        /// </summary>
        private void wb_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true; 
        }
        /// <summary>
        /// All painting of the form surface is delegated to RoundFormPainter with the original
        /// sender and event arguments.
        /// </summary>
        private void formMain_Paint(object sender, PaintEventArgs e)
        {
            RoundFormPainter.Paint(sender, e);
        }
        
        /// <summary>
        /// Adds the same bit that formMain_Load names WS_MINIMIZEBOX, but here it is applied when
        /// the window handle is created rather than patched afterwards.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style |= 0x00020000;
                return cp;
            }
        }
        /// <summary>
        /// timer1 is enabled in the designer with a 5000 ms interval. This shows the main form,
        /// closes the loading window and raises iscom so timComped can start the clock; nothing
        /// here disables timer1, so the body runs on each tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.Show();
            wl.Close();
            iscom = true;
        }

        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Subscribed in the designer to the welcome label's Click; the body is empty.
        /// </summary>
        private void lblWelcome_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Subscribed in the designer to lblLoading's Click; the body is empty.
        /// </summary>
        private void labLoading_Click(object sender, EventArgs e)
        {

        }


        /** 自定义函数 **/
        #region 工具栏按钮
        private TorlaNor.Model.Setting GetSetting(string AkID,string WinCode,string PostName,string HrName)
        {
            // Copies the four constructor arguments into a new Setting with no checks, so null or
            // empty values pass straight through to the URLs and labels.
            TorlaNor.Model.Setting CMS = new TorlaNor.Model.Setting()
            {
                AkID = AkID,
                WinCode=WinCode,
                PostName=PostName,
                HrName=HrName
            };
            return CMS;
        }
        /// <summary>
        /// Turns a '|'-separated token string into search entries, keeping input order. Only the
        /// tokens unit, order, item and whs produce entries; other tokens are skipped and repeated
        /// tokens give repeated entries. Example: "unit | whs\r\n" becomes "unit" and "whs", which
        /// gives two entries.
        /// </summary>
        private IList<TorlaNor.Model.Search> GetSearch(string html)
        {
            // Spaces, carriage returns, line feeds and tabs are removed before splitting, so
            // whitespace around or inside a token doesn't stop a match. An empty string splits
            // into one empty token and yields an empty list; a null argument throws on the first
            // Replace call.
            string[] arr = html.Replace(" ", "").Replace("\r", "").Replace("\n", "").Replace("\t", "").Split('|');
            IList<TorlaNor.Model.Search> ListSearch = new List<TorlaNor.Model.Search>();
            TorlaNor.Model.Search Search = null;
            foreach (string str in arr)
            {
                // Each check is a separate if on the exact, case-sensitive token, and each match
                // adds a fresh Search object, so entries are never shared.
                if (str == "unit")
                {
                    Search = new TorlaNor.Model.Search();
                    Search.Url = "/asp/unit/manager/list.htm";
                    Search.navTabID = "unit";
                    Search.Txt = "往来单位";
                    ListSearch.Add(Search);
                }
                if (str == "order")
                {
                    Search = new TorlaNor.Model.Search();
                    Search.Url = "/asp/order/manager/list.htm";
                    Search.navTabID = "order";
                    Search.Txt = "业务订单";
                    ListSearch.Add(Search);
                }
                if (str == "item")
                {
                    Search = new TorlaNor.Model.Search();
                    Search.Url = "/asp/item/manager/list.htm";
                    Search.navTabID = "item";
                    Search.Txt = "公司物资";
                    ListSearch.Add(Search);
                }
                if (str == "whs")
                {
                    Search = new TorlaNor.Model.Search();
                    Search.Url = "/asp/item/whs/list.htm";
                    Search.navTabID = "whs";
                    Search.Txt = "出入库";
                    ListSearch.Add(Search);
                }
            }
            return ListSearch;
        }
        #endregion

        /// <summary>
        /// Makes currentMenu the only visible section: its button turns LightGray and gets the
        /// "CurrentMenu" tag, its browser is shown, and every other section's button goes back to
        /// White with its browser hidden. A name that matches no section hides every browser and
        /// pnlWb.
        /// </summary>
        public void SetMenu(string currentMenu)
        {
            //菜单
            if (currentMenu == "Home")
            {
                // The Tag is only ever set in this method, never cleared.
                this.btnHome.ForeColor = System.Drawing.Color.LightGray;
                this.btnHome.Tag = "CurrentMenu";

                // pnlWb contains wbHome and its background image, so it is visible only for Home;
                // every other selected section hides it again.
                this.pnlWb.Visible = true;
                //首页加栽
                if (wbHomeUrl == "" || wbHomeUrl == null)
                {
                    // The marker is set before Navigate, so a second selection never reloads the
                    // page even if the first load is still in progress or has failed.
                    wbHomeUrl = "ok";

                    // AkID and WinCode are appended to the query string exactly as passed to the
                    // constructor, with no encoding.
                    wbHome.Navigate(@"http://cms.home.example/asp/start.asp?aid=" + CMS.AkID + "&wincode=" + CMS.WinCode);
                    this.wbHome.Visible = true;
                }
                else
                    this.wbHome.Visible = true;
            }
            else
            {
                // This branch runs for any other section, so pnlWb is hidden even when no later
                // block matches.
                this.pnlWb.Visible = false;
                this.btnHome.ForeColor = System.Drawing.Color.White;
                this.wbHome.Visible = false;
            }

            // The blocks below follow the Home pattern, except that when selected they hide pnlWb
            // instead of showing it, because their browsers are placed directly on the form.
            if (currentMenu == "Corp")
            {
                this.btnCorp.ForeColor = System.Drawing.Color.LightGray;
                this.btnCorp.Tag = "CurrentMenu";

                this.pnlWb.Visible = false;
                if (wbCorpUrl == "" || wbCorpUrl == null)
                {
                    wbCorpUrl = "ok";

                    wbCorp.Navigate(@"http://cmscorp.home.example/asp/start.asp?aid=" + CMS.AkID + "&wincode=" + CMS.WinCode);
                    this.wbCorp.Visible = true;
                }
                else
                    this.wbCorp.Visible = true;
            }
            else
            {
                this.btnCorp.ForeColor = System.Drawing.Color.White;
                this.wbCorp.Visible = false;
            }

            if (currentMenu == "Pst")
            {
                this.btnPst.ForeColor = System.Drawing.Color.LightGray;
                this.btnPst.Tag = "CurrentMenu";

                this.pnlWb.Visible = false;
                //通行证
                if (wbPstUrl == "" || wbPstUrl == null)
                {
                    wbPstUrl = "ok";

                    wbPst.Navigate(@"http://cmspassport.home.example/asp/start.asp?aid=" + CMS.AkID + "&wincode=" + CMS.WinCode);
                    this.wbPst.Visible = true;
                }
                else
                    this.wbPst.Visible = true;
            }
            else
            {
                this.btnPst.ForeColor = System.Drawing.Color.White;
                this.wbPst.Visible = false;
            }

            if (currentMenu == "SynoLia")
            {
                this.btnSynoLia.ForeColor = System.Drawing.Color.LightGray;
                this.btnSynoLia.Tag = "CurrentMenu";

                this.pnlWb.Visible = false;
                if (wbSynoLiaUrl == "" || wbSynoLiaUrl == null)
                {
                    wbSynoLiaUrl = "ok";

                    wbSynoLia.Navigate(@"http://cms.main.example/asp/start.asp?aid=" + CMS.AkID + "&wincode=" + CMS.WinCode);
                    this.wbSynoLia.Visible = true;
                }
                else
                    this.wbSynoLia.Visible = true;
            }
            else
            {
                this.btnSynoLia.ForeColor = System.Drawing.Color.White;
                this.wbSynoLia.Visible = false;
            }

            if (currentMenu == "Auak")
            {
                this.btnAuak.ForeColor = System.Drawing.Color.LightGray;
                this.btnAuak.Tag = "CurrentMenu";

                this.pnlWb.Visible = false;
                if (wbAuakUrl == "" || wbAuakUrl == null)
                {
                    wbAuakUrl = "ok";

                    wbAuak.Navigate(@"http://cms.site-a.example/asp/start.asp?aid=" + CMS.AkID + "&wincode=" + CMS.WinCode);
                    this.wbAuak.Visible = true;
                }
                else
                    this.wbAuak.Visible = true;
            }
            else
            {
                this.btnAuak.ForeColor = System.Drawing.Color.White;
                this.wbAuak.Visible = false;
            }

            if (currentMenu == "GongZuo")
            {
                this.btnGongZuo.ForeColor = System.Drawing.Color.LightGray;
                this.btnGongZuo.Tag = "CurrentMenu";

                this.pnlWb.Visible = false;
                if (wbGongZuoUrl == "" || wbGongZuoUrl == null)
                {
                    wbGongZuoUrl = "ok";

                    wbGongZuo.Navigate(@"http://cms.site-b.example/asp/start.asp?aid=" + CMS.AkID + "&wincode=" + CMS.WinCode);
                    this.wbGongZuo.Visible = true;
                }
                else
                    this.wbGongZuo.Visible = true;
            }
            else
            {
                this.btnGongZuo.ForeColor = System.Drawing.Color.White;
                this.wbGongZuo.Visible = false;
            }

            if (currentMenu == "China")
            {
                this.btnChina.ForeColor = System.Drawing.Color.LightGray;
                this.btnChina.Tag = "CurrentMenu";

                this.pnlWb.Visible = false;
                if (wbChinaUrl == "" || wbChinaUrl == null)
                {
                    wbChinaUrl = "ok";

                    wbChina.Navigate(@"http://cms.site-c.example/asp/start.asp?aid=" + CMS.AkID + "&wincode=" + CMS.WinCode);
                    this.wbChina.Visible = true;
                }
                else
                    this.wbChina.Visible = true;
            }
            else
            {
                this.btnChina.ForeColor = System.Drawing.Color.White;
                this.wbChina.Visible = false;
            }
            
            if (currentMenu == "Xun")
            {
                this.btnXun.ForeColor = System.Drawing.Color.LightGray;
                this.btnXun.Tag = "CurrentMenu";

                this.pnlWb.Visible = false;
                if (wbXunUrl == "" || wbXunUrl == null)
                {
                    wbXunUrl = "ok";

                    wbXun.Navigate(@"http://cms.site-d.example/asp/start.asp?aid=" + CMS.AkID + "&wincode=" + CMS.WinCode);
                    this.wbXun.Visible = true;
                }
                else
                    this.wbXun.Visible = true;
            }
            else
            {
                this.btnXun.ForeColor = System.Drawing.Color.White;
                this.wbXun.Visible = false;
            }

            if (currentMenu == "Guo")
            {
                this.btnGuo.ForeColor = System.Drawing.Color.LightGray;
                this.btnGuo.Tag = "CurrentMenu";

                this.pnlWb.Visible = false;
                if (wbGuoUrl == "" || wbGuoUrl == null)
                {
                    wbGuoUrl = "ok";

                    wbGuo.Navigate(@"http://cms.site-e.example/asp/start.asp?aid=" + CMS.AkID + "&wincode=" + CMS.WinCode);
                    this.wbGuo.Visible = true;
                }
                else
                    this.wbGuo.Visible = true;
            }
            else
            {
                this.btnGuo.ForeColor = System.Drawing.Color.White;
                this.wbGuo.Visible = false;
            }

            if (currentMenu == "ShuMa")
            {
                this.btnShuMa.ForeColor = System.Drawing.Color.LightGray;
                this.btnShuMa.Tag = "CurrentMenu";

                this.pnlWb.Visible = false;
                if (wbShuMaUrl == "" || wbShuMaUrl == null)
                {
                    wbShuMaUrl = "ok";

                    wbShuMa.Navigate(@"http://cms.site-f.example/asp/start.asp?aid=" + CMS.AkID + "&wincode=" + CMS.WinCode);
                    this.wbShuMa.Visible = true;
                }
                else
                    this.wbShuMa.Visible = true;
            }
            else
            {
                this.btnShuMa.ForeColor = System.Drawing.Color.White;
                this.wbShuMa.Visible = false;
            }
            
            if (currentMenu == "FuYin")
            {
                this.btnFuYin.ForeColor = System.Drawing.Color.LightGray;
                this.btnFuYin.Tag = "CurrentMenu";

                this.pnlWb.Visible = false;
                if (wbFuYinUrl == "" || wbFuYinUrl == null)
                {
                    wbFuYinUrl = "ok";

                    wbFuYin.Navigate(@"http://cms.site-g.example/asp/start.asp?aid=" + CMS.AkID + "&wincode=" + CMS.WinCode);
                    this.wbFuYin.Visible = true;
                }
                else
                    this.wbFuYin.Visible = true;
            }
            else
            {
                this.btnFuYin.ForeColor = System.Drawing.Color.White;
                this.wbFuYin.Visible = false;
            }
        }
       
        /// <summary>
        /// Subscribed to MouseEnter on the first three menu buttons; the body is empty, so hovering
        /// changes nothing.
        /// </summary>
        private void btnMenu_BackColor(object sender, System.EventArgs e)
        {
        }
        /* 首页 */
        private void btnHome_Click(object sender, EventArgs e)
        {
            // Each button handler passes the exact section name that SetMenu compares against; a
            // mismatched string would leave every section hidden.
            this.SetMenu("Home");
        }

        /* 公司 */
        private void btnCorp_Click(object sender, EventArgs e)
        {
            this.SetMenu("Corp");
        }
        /* 公共 */
        private void btnPst_Click(object sender, EventArgs e)
        {
            this.SetMenu("Pst");
        }

        private void btnSynoLia_Click(object sender, EventArgs e)
        {
            this.SetMenu("SynoLia");
        }

        private void btnAuak_Click(object sender, EventArgs e)
        {
            this.SetMenu("Auak");
        }

        /* 工作 */
        private void btnGongZuo_Click(object sender, EventArgs e)
        {
            this.SetMenu("GongZuo");
        }

        private void btnChina_Click(object sender, EventArgs e)
        {
            this.SetMenu("China");
        }

        private void btnXun_Click(object sender, EventArgs e)
        {
            this.SetMenu("Xun");
        }

        private void btnGuo_Click(object sender, EventArgs e)
        {
            this.SetMenu("Guo");
        }

        private void btnShuMa_Click(object sender, EventArgs e)
        {
            this.SetMenu("ShuMa");
        }
        
        private void btnFuYin_Click(object sender, EventArgs e)
        {
            this.SetMenu("FuYin");
        }
        
        /// <summary>
        /// 更改浏览器UserAgent
        /// </summary>
        /// <param name="userAgent">新的UA字符串</param>
        public static void ChangeUserAgent(string userAgent)
        {
            // Passes userAgent.Length as the buffer length, so a null argument throws before the
            // native call is reached.
            UrlMkSetSessionOption(URLMON_OPTION_USERAGENT, userAgent, userAgent.Length, 0);
        }
        #region 获取web信息
        private void WebBrowserIE_NavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            // Shown for every navigation error in every browser, one message box per error event.
            MessageBox.Show("当前网络出现错误，无法正确获取数据，请检查网络连接是否正常！");
        }
        /// <summary>
        /// Fetches a URL and returns the body decoded as text. Any failure, such as an invalid URL,
        /// a timeout or an HTTP error status, is caught and returns an empty string, so callers
        /// can't tell a failure from an empty page.
        /// </summary>
        public string GetHtml(string url)
        {
            string htmlStr = string.Empty;
            try
            {
                // CreateHttp accepts only http and https addresses; other schemes throw, and the
                // catch below turns that into an empty result.
                WebRequest request = WebRequest.CreateHttp(url);
                // Timeout is in milliseconds, so the request waits up to 30 seconds for a
                // response.
                request.Timeout = 30000;
                request.Headers.Set("Pragma", "no-cache");
                using (WebResponse response = request.GetResponse())
                {
                    Stream stream = response.GetResponseStream();

                    // Always decodes as UTF-8, whatever charset the response declares.
                    Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
                    StreamReader sr = new StreamReader(stream, encode);
                    htmlStr = sr.ReadToEnd();
                    sr.Close();
                }
            }
            catch (Exception)
            {
            }
            return htmlStr;
        }
        /// <summary>
        /// Reads a text file given by a path relative to the application's base directory and
        /// returns its whole content. Unlike GetHtml it does not catch errors, so a missing or
        /// locked file throws to the caller, which may be page script.
        /// </summary>
        public string GetJson(string url)
        {
            StringBuilder str = new StringBuilder();
            // Trims any trailing separators and appends exactly one, so the prefix test below
            // can't match a sibling directory that shares the name. Example: base "C:\App\" gives
            // "C:\App\", which "C:\AppData\x" does not start with.
            string dir = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            string path = Path.GetFullPath(Path.Combine(dir, url));
            // Path.GetFullPath resolves "..", and Path.Combine returns an absolute url unchanged,
            // so either form that leads outside the base directory fails here. Example:
            // "data\a.json" passes, while "..\a.json" resolves to the parent and throws.
            if (!path.StartsWith(dir, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException(url);
            }
            // FileMode.Open requires the file to exist and throws FileNotFoundException otherwise.
            FileStream fs = new FileStream(path, System.IO.FileMode.Open);
            StreamReader sr = new StreamReader(fs);
            str.Append(sr.ReadToEnd());
            sr.Close();
            sr.Dispose();
            fs.Close();
            fs.Dispose();
            return str.ToString();
        }
        /// <summary>
        /// Launches the executable registered as the open command for the http protocol with url as
        /// its argument, bypassing the embedded browsers. If the command text contains no quoted
        /// part, nothing is launched.
        /// </summary>
        public void appOpenUrl(string url)
        {
            // OpenSubKey returns null for a missing key and GetValue returns null for a missing
            // default value; either one makes this line throw NullReferenceException.
            string star = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey
                (@"http\shell\open\command\").GetValue("").ToString();

            // Captures the text between the first pair of double quotes. Example: a command of
            // "C:\Browser\b.exe" -- "%1" yields C:\Browser\b.exe, and the rest of the registered
            // arguments is dropped.
            Regex reg = new Regex("\"([^\"]+)\"");
            // 获取匹配项： 

            MatchCollection mc = reg.Matches(star);
            if (mc.Count > 0)
            {
                // Wraps url in quotes and turns embedded quotes into %22, so the whole URL arrives
                // as one argument; a null url starts the program with no argument.
                string arg = url == null ? null : "\"" + url.Replace("\"", "%22") + "\"";
                System.Diagnostics.Process.Start(mc[0].Groups[1].Value, arg);
            }
        }
        public void appAlert(string txt)
        {
            // Lets page script show a message box with a fixed caption.
            MessageBox.Show(txt, "出错提示！");
        }
        public void appOpenRule(string iTypeID, string SiteID, string pageurl,string pageid)
        {
            // Opens a new modeless synoliaRule window with the four values exactly as the page
            // passed them; each call creates another window.
            new synoliaRule(iTypeID, SiteID, pageurl,pageid).Show();
            
        }
        /// <summary>
        /// Called from page script to hide lblLoading and show the named browser. It never hides
        /// the other browsers or changes the menu buttons, and an unknown name does nothing.
        /// </summary>
        public void appShow(string wbName)
        {
            if (wbName == "Home")
            {
                this.lblLoading.Visible = false;
                this.wbHome.Visible = true;
            }

            if (wbName == "Corp")
            {
                this.lblLoading.Visible = false;
                this.wbCorp.Visible = true;
            }

            if (wbName == "Pst")
            {
                this.lblLoading.Visible = false;
                this.wbPst.Visible = true;
            }

            if (wbName == "SynoLia")
            {
                this.lblLoading.Visible = false;
                this.wbSynoLia.Visible = true;
            }

            if (wbName == "Auak")
            {
                this.lblLoading.Visible = false;
                this.wbAuak.Visible = true;
            }

            if (wbName == "GongZuo")
            {
                this.lblLoading.Visible = false;
                this.wbGongZuo.Visible = true;
            }

            if (wbName == "China")
            {
                this.lblLoading.Visible = false;
                this.wbChina.Visible = true;
            }

            if (wbName == "Xun")
            {
                this.lblLoading.Visible = false;
                this.wbXun.Visible = true;
            }

            if (wbName == "Guo")
            {
                this.lblLoading.Visible = false;
                this.wbGuo.Visible = true;
            }

            if (wbName == "ShuMa")
            {
                this.lblLoading.Visible = false;
                this.wbShuMa.Visible = true;
            }

            if (wbName == "FuYin")
            {
                this.lblLoading.Visible = false;
                this.wbFuYin.Visible = true;
            }
        }
        #endregion

        /// <summary>
        /// 移动按钮背影框
        /// </summary>
        public class MyButton : Button
        {
            public MyButton()
            {
                
            }
            /// <summary>
            /// Returning false stops focus rectangles from being drawn on the button whatever the
            /// system keyboard-cue setting is.
            /// </summary>
            protected override bool ShowFocusCues
            {
                get
                {
                    return false;
                }
            }
        }
    }
}
