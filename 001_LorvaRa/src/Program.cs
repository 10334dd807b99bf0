using System;
using System.Windows.Forms;

// Dichiarazione del namespace
namespace LorvaRa
{
    // LorvaRa.exe <percorso dati, '@' al posto degli spazi> <IDRete> [TEST], come il driver SmartLoop:
    // con TEST risponde solo a LOOPBACK e LOOPBACK1, senza polling né icona.
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            byte tipoConnessione = 0;
            string indirizzoConn = "", optionCom = "";

            if (args.Length != 2 && args.Length != 3) return;
            string gPercorsoData = args[0].Replace('@', ' ');
            new ClassDataBase(gPercorsoData).TrovaOpzioniComunicazioni(Convert.ToInt32(args[1]), ref tipoConnessione, ref indirizzoConn, ref optionCom);

            Driver eDriver = new Driver(gPercorsoData, args[1], tipoConnessione, indirizzoConn, optionCom);
            eDriver.Connetti();
            if (args.Length == 2)
            {
                eDriver.Esegui();
                // come il driver SmartLoop: icona nella barra di sistema (la sua, Driver.ico) con "Chiudi"
                NotifyIcon icona = new NotifyIcon();
                icona.Icon = new System.Drawing.Icon(typeof(ClassDataBase).Assembly.GetManifestResourceStream("Driver_TalmenexSmartLoop.Driver.ico"));
                icona.Text = "Driver SmartLine";
                icona.ContextMenu = new ContextMenu(new[] { new MenuItem("Chiudi", delegate { eDriver.Stop(); icona.Visible = false; Application.Exit(); }) });
                icona.Visible = true;
            }
            Application.Run();
        }
    }
}
