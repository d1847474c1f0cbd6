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
        static void Main()
        {
            // Must run before any control is created, or the controls keep the old look.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new filemag());
        }
    }
}
