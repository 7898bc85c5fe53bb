/*
 * Starts the program through its private static Program.Main, found by reflection, on a separate
 * STA thread, and acts on the main window once it is open. A WinForms timer started before Main
 * runs fires inside Main's message loop and hands the newest formMain to the test's action. Every
 * message box during the run is answered Yes. Any exception on the thread is stored and asserted
 * null after the thread ends.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TorlaNor;
using Xunit;

namespace RallaLia.Tests
{
    /// <summary>The start and the window's close and minimise, through Program.Main.</summary>
    public class StartTests
    {
        /// <summary>Runs Program.Main on a thread of its own (its Application.Exit ends only that thread's loops) while user acts in it.</summary>
        private static System.Collections.Generic.List<string> RunProgram(Action<formMain> user)
        {
            MethodInfo main = typeof(formMain).Assembly.GetType("TorlaNor.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            System.Collections.Generic.List<string> dialogs = null;
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    // The timer belongs to this thread, so its Tick runs inside the message loop
                    // Main starts. The 300 ms wait lets the main window appear first.
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
                    timer.Tick += (s, e) =>
                    {
                        // Stopped first so the action runs only once, even though it pumps
                        // messages itself.
                        timer.Stop();
                        user(Ui.Open<formMain>());
                    };
                    timer.Start();
                    dialogs = Ui.Dialogs(() => main.Invoke(null, new object[] { new[] { "A1", "W2", "销售部", "张三" } }), DialogResult.Yes);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            // WinForms and its web browser control need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Waits up to 60 s for Main to return, so a hung loop fails the test instead of
            // blocking the run.
            Assert.True(thread.Join(60000));
            Assert.Null(error);
            return dialogs;
        }

        [Fact]
        public void StartShowsTheMainWindowFromTheArgumentsAndClosesOnYes()
        {
            string[] seen = null;
            bool loadingClosed = false;
            string clock = null;
            var dialogs = RunProgram(main =>
            {
                // wl is the loading window; both it and the main window are expected to be visible
                // before the timer tick.
                formLoading loading = Ui.Get<formLoading>(main, "wl");
                seen = new[] { Ui.Get<Label>(main, "lblErpName").Text, Ui.Get<Label>(main, "lblHrName").Text, main.wbHomeUrl,
                    loading.Visible.ToString(), main.Visible.ToString() };
                // Firing timer1_Tick by hand is expected to close the loading window and start the
                // clock.
                Ui.Call(main, "timer1_Tick", main, EventArgs.Empty);
                loadingClosed = loading.IsDisposed;
                Label lblTime = Ui.Get<Label>(main, "lblTime");
                // Pumps messages for up to 100 × 20 ms = 2 s until the clock label leaves its
                // designer text.
                for (int i = 0; i < 100 && lblTime.Text == "label4"; i++)
                {
                    Thread.Sleep(20);
                    Application.DoEvents();
                }
                clock = lblTime.Text;
                // The confirmation is answered Yes, which ends Main and with it the thread.
                Ui.Call(main, "lbl_Close_Click", main, EventArgs.Empty);
            });

            Assert.Equal(new[] { "部门：销售部", "操作者：张三", "ok", "True", "True" }, seen);
            Assert.True(loadingClosed);
            // The clock text begins with today's long date.
            Assert.StartsWith(DateTime.Now.ToLongDateString(), clock);
            Assert.Equal(new[] { "确认提示|您确定退出吗？" }, dialogs);
        }

        [Fact]
        public void MinimiseLabelMinimisesTheWindow()
        {
            // Xvfb has no window manager to iconify a shown window, so this one is not shown yet.
            using (formMain form = new formMain("A1", "W2", "销售部", "张三"))
            {
                // The handler is expected to set WindowState to Minimized without the window being
                // shown.
                Ui.Call(form, "lbl_Min_Click", form, EventArgs.Empty);
                Assert.Equal(FormWindowState.Minimized, form.WindowState);
            }
        }
    }
}
