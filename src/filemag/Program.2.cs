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
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the main form on this STA thread, needed for drag and drop and clipboard
            // access.
            Application.Run(new filemag());
        }
    }
}
