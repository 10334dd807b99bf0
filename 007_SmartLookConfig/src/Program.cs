using System;
using System.Windows.Forms;

namespace SmartLookConfig
{
    static class Program
    {
        // Punto di ingresso principale dell'applicazione.
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
