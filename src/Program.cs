/*
 * Entry point: enables visual styles and GDI+ text rendering, then runs the IPSetting form on an
 * STA thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace IPSettingTool
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new IPSetting());
        }
    }
}
