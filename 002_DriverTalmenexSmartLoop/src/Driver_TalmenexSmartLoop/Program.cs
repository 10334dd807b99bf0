/*
 * Starts the driver as a windowless tray program. Main takes the data folder and network ID from
 * its arguments, or from built-in defaults when there are none. It reads the network's connection
 * options through ClassDataBase, builds the Driver with them, connects it, and then runs a message
 * loop. With zero or two arguments it also calls Esegui and shows a tray icon whose single menu
 * item stops the driver and exits. With three arguments it only connects and shows no icon. Any
 * other argument count makes Main return without doing anything.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using TalmenexNetLib;


// Dichiarazione del namespace
namespace Driver_TalmenexSmartLoop
{
    // Dichiarazione della classe
    static class Program
    {
        private static NotifyIcon m_NotifyIcon;
        private static ContextMenu m_ContextMenu;
        private static MenuItem miEsci;
        /// <summary>
        /// Shared between Main and miEsci_Click, which calls Stop on it when the user chooses to
        /// exit.
        /// </summary>
        private static Driver eDriver;
        
        private static string gPercorsoData = "";
        private static string gIDRete = "";


        // Punto di ingresso principale dell'applicazione.
        [STAThread]
        static void Main(string[] args)
        {

            byte tipoConnessione = 0;
            string indirizzoConn = "";
            string optionCom = "";

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ClassDataBase DataBase;


            switch (args.Length)
            {
                case 0:
                    gPercorsoData = @"C:\Progetti\SmartMonitor\SmartLook1\SmartLook\SmartLook\bin\Debug\Data\";
                    gIDRete = "3";
                    
                    DataBase = new ClassDataBase(gPercorsoData);
                    tipoConnessione = 0;
                    indirizzoConn = "";
                    // The return value is ignored. On failure the ref values stay at type 0 with
                    // an empty address and empty options, and the Driver is built with those.
                    DataBase.TrovaOpzioniComunicazioni(Convert.ToInt32(gIDRete), ref tipoConnessione, ref indirizzoConn, ref optionCom );

                    eDriver = new Driver(gPercorsoData, gIDRete, tipoConnessione, indirizzoConn, optionCom);

                    eDriver.Connetti();
                    eDriver.Esegui();
                    InitMenu();

                    Application.Run();
 
                    break;

                case 2:
                    // Every '@' in the folder argument is turned into a space, so a path
                    // containing spaces can be passed as a single argument.
                    gPercorsoData = args[0].Replace('@', ' ');
                    gIDRete = args[1];

                    DataBase = new ClassDataBase(gPercorsoData);
                    tipoConnessione = 0;
                    indirizzoConn = "";
                    DataBase.TrovaOpzioniComunicazioni(Convert.ToInt32(gIDRete), ref tipoConnessione, ref indirizzoConn, ref optionCom);

                    eDriver = new Driver(gPercorsoData, gIDRete, tipoConnessione, indirizzoConn, optionCom);
                    eDriver.Connetti();

                    eDriver.Esegui();
                    InitMenu();

                    Application.Run();

                    break;
                case 3:
                    gPercorsoData = args[0].Replace('@', ' ');
                    gIDRete = args[1];

                    DataBase = new ClassDataBase(gPercorsoData);
                    tipoConnessione = 0;
                    indirizzoConn = "";
                    DataBase.TrovaOpzioniComunicazioni(Convert.ToInt32(gIDRete), ref tipoConnessione, ref indirizzoConn, ref optionCom);

                    eDriver = new Driver(gPercorsoData, gIDRete, tipoConnessione, indirizzoConn, optionCom);
                    eDriver.Connetti();
                    // InitMenu is not called here, so there is no tray icon and no Chiudi item to
                    // end this loop.
                    Application.Run();
                    break;
            }
        }

        /// <summary>
        /// The icon is hidden before Application.Exit so it does not stay visible in the tray after
        /// the process ends.
        /// </summary>
        private static void miEsci_Click(Object sender, EventArgs e)
        {
            eDriver.Stop();
            m_NotifyIcon.Visible = false;
            Application.Exit();
        }

        static void InitMenu()
        {
            miEsci = new MenuItem();
            miEsci.Index = 0;
            miEsci.Text = "Chiudi";
            miEsci.Click += new System.EventHandler(miEsci_Click);

            m_ContextMenu = new ContextMenu();
            m_ContextMenu.MenuItems.Add(miEsci);

            // Create the NotifyIcon.
            m_NotifyIcon = new NotifyIcon();
            // GetManifestResourceStream returns null when this resource name does not match an
            // embedded resource, and the Icon constructor then throws.
            m_NotifyIcon.Icon = new System.Drawing.Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("Driver_TalmenexSmartLoop.Driver.ico"));
            m_NotifyIcon.Text = string.Format("Driver SmartLoop");
            m_NotifyIcon.ContextMenu = m_ContextMenu;
            m_NotifyIcon.Visible = true;
        }
    }

}
