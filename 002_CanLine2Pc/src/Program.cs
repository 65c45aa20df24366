/*
 * Entry point: enables visual styles before any form exists, then runs frmMain's message loop
 * until that form closes.
 */
using System;
using System.Windows.Forms;

namespace CanLine2Pc
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new frmMain());
        }
    }
}
