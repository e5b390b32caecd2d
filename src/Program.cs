/*
 * Runs MainForm in the WinForms message loop on an STA thread; exceptions not handled on the UI
 * thread go to AppLog instead of the default error dialog.
 */
using System;
using System.Windows.Forms;
using WifiC4Config.Common;

namespace WifiC4Config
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
            // 界面线程未处理的异常写入日志
            Application.ThreadException += (sender, e) => AppLog.Write(e.Exception.ToString());
            Application.Run(new MainForm());
        }
    }
}
