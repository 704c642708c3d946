/*
 * Starts the Windows Forms app by storing one AppControl and one TopMenu in static fields, then
 * runs the message loop with TopMenu as the main form.
 */
using System;
using System.Windows.Forms;

namespace AppCtrl
{
    static class Program
    {
        public static TopMenu topMenu;
        public static AppControl mainCtrl;
        
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Assigned before TopMenu is constructed, so Program.mainCtrl is already set while
            // TopMenu's constructor runs.
            mainCtrl = new AppControl();
            topMenu = new TopMenu();
            // Blocks until TopMenu closes, which ends the application.
            Application.Run( topMenu );
        }
    }
}
