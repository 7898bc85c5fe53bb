using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RallaLia.Tests
{
    /// <summary>Reaches the forms' controls and answers their message boxes as a user would.</summary>
    static class Ui
    {
        static Ui()
        {
            Application.ThreadException += (s, e) => Errors.Add(e.Exception);
        }

        /// <summary>Exceptions that WinForms caught in event handlers (Load, Click ...).</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Runs action while a WinForms timer answers each message box; returns "caption|text" of each.</summary>
        public static List<string> Dialogs(Action action, DialogResult answer = DialogResult.OK)
        {
            List<string> seen = new List<string>();
            Timer timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    seen.Add(f.Text + "|" + f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.DialogResult = answer;
                }
            };
            Errors.Clear();
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            Assert.Empty(Errors);
            return seen;
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        public static void Click(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        public static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Last();
        }
    }

    /// <summary>The stand-in site server (stubs/SiteStub) on a free local port, used as the proxy for every request.</summary>
    static class Site
    {
        public static readonly string Root;
        public static readonly int Port;

        static Site()
        {
            // The test host's domain names its folder without the closing "/" that a program's has;
            // the rule tool appends file names to it, as to the program's.
            AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
            setup.ApplicationBase = setup.ApplicationBase.TrimEnd('/') + "/";
            Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            new SiteStub.Server(Root).Start(Port);
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Port + "/");
        }

        /// <summary>Writes a rule set under site id siteid, made from site 1's with the replacements given.</summary>
        public static void RuleSet(string siteid, params string[] replace)
        {
            string xml = File.ReadAllText(Path.Combine(Root, "rules", "1_1.xml"));
            for (int i = 0; i < replace.Length; i += 2)
            {
                xml = xml.Replace(replace[i], replace[i + 1]);
            }
            File.WriteAllText(Path.Combine(Root, "rules", siteid + "_1.xml"), xml);
        }
    }
}
