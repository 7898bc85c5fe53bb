/*
 * Drives the main window through reflection helpers. Each test builds a fresh formMain with four
 * start arguments and shows it inside Ui.Dialogs, so message boxes raised while loading are
 * answered. The window is disposed afterwards. Private controls and handlers are reached by field
 * or method name, so renaming one in the form breaks these tests at run time, not at compile time.
 * Pages come from the local site server that Site's static constructor starts and sets as the
 * default proxy, which is why tests that fetch pages first read Site.Port.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using TorlaNor;
using Tools.UserClass;
using Xunit;

namespace RallaLia.Tests
{
    /// <summary>The main window, built as Program builds it and shown, so Load runs.</summary>
    public class FormMainTests : IDisposable
    {
        /// <summary>
        /// One window per test instance: xUnit creates a new class instance for each Fact, so no
        /// window state carries over between tests.
        /// </summary>
        private readonly formMain form;

        public FormMainTests()
        {
            form = new formMain("A1", "W2", "销售部", "张三");
            // Show raises Load, and wrapping it in Ui.Dialogs answers any box Load shows with OK.
            // It also asserts that Application.ThreadException caught no handler exception.
            Ui.Dialogs(form.Show);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        [Fact]
        public void MenuButtonShowsItsPortalAndHidesTheOthers()
        {
            Ui.Click(form, "btnCorp");

            Assert.True(Ui.Get<MyWebBrowser>(form, "wbCorp").Visible);
            Assert.False(Ui.Get<MyWebBrowser>(form, "wbHome").Visible);
            Assert.False(Ui.Get<Panel>(form, "pnlWb").Visible);
            // The selected menu button turns LightGray and the others go back to White, so the
            // colour marks the open portal.
            Assert.Equal(Color.LightGray, Ui.Get<Button>(form, "btnCorp").ForeColor);
            Assert.Equal(Color.White, Ui.Get<Button>(form, "btnHome").ForeColor);
            Assert.Equal("ok", form.wbCorpUrl);

            Ui.Click(form, "btnHome");

            Assert.True(Ui.Get<MyWebBrowser>(form, "wbHome").Visible);
            // pnlWb is shown together with the home browser: the first click hid it and this one
            // brings it back.
            Assert.True(Ui.Get<Panel>(form, "pnlWb").Visible);
            Assert.False(Ui.Get<MyWebBrowser>(form, "wbCorp").Visible);
            Assert.Equal(Color.White, Ui.Get<Button>(form, "btnCorp").ForeColor);
        }

        [Fact]
        public void CloseOnNoKeepsTheWindow()
        {
            // Calls the private close handler directly and answers the confirmation with No. The
            // single captured caption|text pair shows exactly one box was raised.
            var dialogs = Ui.Dialogs(() => Ui.Call(form, "lbl_Close_Click", form, EventArgs.Empty), DialogResult.No);

            Assert.Equal(new[] { "确认提示|您确定退出吗？" }, dialogs);
            Assert.True(form.Visible);
        }

        [Fact]
        public void FrameMinimisesHoversDragsAndPaints()
        {
            Label close = Ui.Get<Label>(form, "lbl_Close");
            // Hovering sets a picture on the close label and leaving clears it again.
            Ui.Call(form, "lbl_Close_MouseEnter", close, EventArgs.Empty);
            Assert.NotNull(close.Image);
            Ui.Call(form, "lbl_Close_MouseLeave", close, EventArgs.Empty);
            Assert.Null(close.Image);

            // MouseDown at client point (10, 20) records the grab offset. The MouseMove that
            // follows is expected to keep that point under the cursor, so DesktopLocation becomes
            // cursor minus (10, 20).
            Ui.Call(form, "Main_MouseDown", form, new MouseEventArgs(MouseButtons.Left, 1, 10, 20, 0));
            Ui.Call(form, "Main_MouseMove", form, new MouseEventArgs(MouseButtons.Left, 0, 10, 20, 0));
            // Read after the move so it matches the cursor the handler used; a cursor at (500,
            // 300) should put the window at (490, 280).
            Point mouse = Control.MousePosition;
            Assert.Equal(new Point(mouse.X - 10, mouse.Y - 20), form.DesktopLocation);

            using (Bitmap bmp = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Paints into an offscreen bitmap of the client size instead of the screen, so
                // single pixels can be checked.
                Ui.Call(form, "formMain_Paint", form, new PaintEventArgs(g, form.ClientRectangle));
                // A new Bitmap starts fully transparent, so opaque pixels mid-top and mid-left
                // show the edges were drawn. The top-left corner pixel, still at alpha 0, was not
                // painted.
                Assert.NotEqual(0, bmp.GetPixel(bmp.Width / 2, 0).A);
                Assert.NotEqual(0, bmp.GetPixel(0, bmp.Height / 2).A);
                Assert.Equal(0, bmp.GetPixel(0, 0).A);
            }
        }

        [Fact]
        public void FailedNavigationShowsTheNetworkMessageAndNewWindowsAreSuppressed()
        {
            MyWebBrowser wb = Ui.Get<MyWebBrowser>(form, "wbPst");
            // OnNavigateError is invoked on the browser control itself with a 404. The network box
            // has an empty caption, hence the leading '|'.
            var dialogs = Ui.Dialogs(() => Ui.Call(wb, "OnNavigateError", new WebBrowserNavigateErrorEventArgs("http://x.example/", "", 404, false)));
            Assert.Equal(new[] { "|当前网络出现错误，无法正确获取数据，请检查网络连接是否正常！" }, dialogs);

            // A new CancelEventArgs starts with Cancel false, so true afterwards means OnNewWindow
            // cancelled the new window.
            CancelEventArgs e = new CancelEventArgs();
            Ui.Call(wb, "OnNewWindow", e);
            Assert.True(e.Cancel);
        }

        [Fact]
        public void PageReadsPagesAndFiles()
        {
            // Reading Site.Port runs Site's static constructor, which starts the local server and
            // makes it the proxy before any page is fetched.
            Assert.NotEqual(0, Site.Port);
            Assert.Contains("<title>示例商城 第1页</title>", form.GetHtml("http://shop.example/list.htm"));
            // A page the server does not have yields an empty string rather than an exception.
            Assert.Equal("", form.GetHtml("http://shop.example/none.htm"));

            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "menu.json");
            File.WriteAllText(file, "{\"menu\":[\"unit\",\"order\"]}");
            // A file inside the application folder is returned unchanged.
            Assert.Equal("{\"menu\":[\"unit\",\"order\"]}", form.GetJson(file));
            File.Delete(file);
            Assert.Throws<FileNotFoundException>(() => form.GetJson(file));

            string outside = Path.GetTempFileName();
            File.WriteAllText(outside, "secret");
            Assert.Throws<UnauthorizedAccessException>(() => form.GetJson(outside));
            Assert.Equal("", form.GetHtml(new Uri(outside).AbsoluteUri));
            File.Delete(outside);
        }

        [Fact]
        public void PageShowsBrowsersAndAlerts()
        {
            Label loading = Ui.Get<Label>(form, "lblLoading");
            // The opposite states are set first so appShow's effect shows: it must hide the
            // loading label and show the browser whose field name ends with the argument, here
            // wbGuo.
            loading.Visible = true;
            Ui.Get<MyWebBrowser>(form, "wbGuo").Visible = false;

            form.appShow("Guo");

            Assert.False(loading.Visible);
            Assert.True(Ui.Get<MyWebBrowser>(form, "wbGuo").Visible);
            // appAlert raises one box with the error caption and the given text.
            Assert.Equal(new[] { "出错提示！|模板不存在" }, Ui.Dialogs(() => form.appAlert("模板不存在")));
        }

        [Fact]
        public void PageOpensUrlsWithTheRegisteredBrowser()
        {
            // A unique path that does not exist yet, so its appearance proves the registered
            // command ran.
            string opened = Path.Combine(Path.GetTempPath(), "opened-" + Guid.NewGuid().ToString("N"));
            // Registers an http open command under HKEY_CLASSES_ROOT. appOpenUrl is expected to
            // run it with the URL put in place of %1, which here creates the file with touch.
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"http\shell\open\command"))
            {
                key.SetValue("", "\"/usr/bin/touch\" \"%1\"");
            }
            try
            {
                form.appOpenUrl(opened);
                // The command runs as a separate process, so the test polls up to 50 × 100 ms = 5
                // s for the file.
                for (int i = 0; i < 50 && !File.Exists(opened); i++)
                {
                    System.Threading.Thread.Sleep(100);
                }
                Assert.True(File.Exists(opened));
            }
            finally
            {
                // Removes the whole http key so later tests and runs find no leftover handler.
                Registry.ClassesRoot.DeleteSubKeyTree("http");
                File.Delete(opened);
            }
        }

        [Fact]
        public void UserAgentChangeGoesThrough()
        {
            // The test passes as long as the call returns without throwing.
            formMain.ChangeUserAgent("Mozilla/5.0 (RallaLia test)");
        }
    }
}
