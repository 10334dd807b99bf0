// Esempio del Monitor (005): la finestra "SmartLook - Monitor" che lo ospita, col login; i menu riportano alla mappa (che torna a seguire gli stati dopo un allarme) e al registro, e tacitano l'allarme.
using System;
using System.Windows.Forms;

namespace MonitorHost
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // lingua (indice_lingua) e stringhe come le carica il configuratore
            var Config = new SmartLookConfig.frmMain();
            Config.CaricaFileLingua();
            var m = new Monitor.Monitor(true, Config.DatiGlobali) { Dock = DockStyle.Fill };
            var f = new Form { Text = "SmartLook - Monitor", ClientSize = new System.Drawing.Size(1000, 700) };
            var menu = new MenuStrip();
            menu.Items.Add("Mappa", null, (s, e) => { m.isWorning = false; m.LoadMappa(); });
            menu.Items.Add("Registro", null, (s, e) => m.LoadLog());
            menu.Items.Add("Silenzia", null, (s, e) => m.player?.Stop());
            f.Controls.Add(m);
            f.Controls.Add(menu);
            f.Shown += (s, e) => { if (!m.isLogged) f.Close(); };
            f.FormClosing += (s, e) => m.ShutDown();
            Application.Run(f);
        }
    }
}
