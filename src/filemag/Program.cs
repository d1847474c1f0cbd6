using System;
using System.Windows.Forms;

namespace filemag
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Must run before any control is created, or the controls keep the old look.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the main form on this STA thread, needed for drag and drop and clipboard
            // access.
            // "filemag.exe config" opens the config window (系统配置) instead of the main window.
            if (args.Length > 0 && args[0] == "config")
                Application.Run(new Form1());
            else
                Application.Run(new filemag());
        }
    }
}
