using System;
using System.Windows.Forms;

namespace TorlaNor
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：RallaLia.exe AkID WinCode PostName HrName
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new formMain(args[0], args[1], args[2], args[3]));
        }
    }
}
