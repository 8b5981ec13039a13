using System;
using System.Windows.Forms;

namespace Zallavo
{
    static class Program
    {
        /// <summary>
        /// The start: the login window; on OK the main window, else the program ends.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (new FrmLogin().ShowDialog() == DialogResult.OK)
            {
                Application.Run(new MainFrm());
            }
        }
    }
}
