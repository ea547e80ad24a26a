/*
 * Starts the app with visual styles and GDI text rendering, then runs Form1 on the STA main thread
 * until that form closes.
 */
using System;
using System.Windows.Forms;

namespace UserRegWin10Anniver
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
            Application.Run(new Form1());
        }
    }
}
