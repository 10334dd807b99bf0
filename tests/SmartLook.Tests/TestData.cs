using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Driver_TalmenexSmartLoop;
using Mono.Data.Sqlite;
using Panel;
using SmartLookConfig;
using TalmenexNetLib;
using Xunit;

namespace SmartLook.Tests
{
    // Shared by every test class: a fresh data folder with SmartLook.mdb made from data/SmartLook.sql.
    internal static class TestData
    {
        static readonly string[] Sottocartelle = { "Maps", "GroupObjects", "Pages", "Wav", "Log", "Rpt", "install", "Drivers" };

        // Makes the folder, points MyModule.gPercorsoData() at it (SMARTLOOK_DATA) and returns it (no trailing separator).
        public static string NuovaCartellaDati()
        {
            string dir = Path.Combine(Path.GetTempPath(), "smartlook-" + Guid.NewGuid().ToString("N"));
            foreach (string s in Sottocartelle) Directory.CreateDirectory(Path.Combine(dir, s));
            Esegui(dir, File.ReadAllText(FileSql()), false);
            Environment.SetEnvironmentVariable("SMARTLOOK_DATA", dir);
            return dir;
        }

        // Runs SQL (several statements allowed) on the folder's SmartLook.mdb, e.g. to add rows.
        public static void Esegui(string dir, string sql) => Esegui(dir, sql, true);

        // First column of the first row, or null.
        public static object Valore(string dir, string sql)
        {
            using (var cn = Apri(dir, true))
            using (var cmd = new SqliteCommand(sql, cn))
            {
                object v = cmd.ExecuteScalar();
                return v is DBNull ? null : v;
            }
        }

        // A TCP port free on 127.0.0.1 right now.
        public static int PortaLibera()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        public static bool Libera(int p)
        {
            try { var l = new TcpListener(IPAddress.Loopback, p); l.Start(); l.Stop(); return true; }
            catch (SocketException) { return false; }
        }

        static void Esegui(string dir, string sql, bool esistente)
        {
            using (var cn = Apri(dir, esistente))
            using (var cmd = new SqliteCommand(sql, cn)) cmd.ExecuteNonQuery();
        }

        static SqliteConnection Apri(string dir, bool esistente)
        {
            var cn = new SqliteConnection("Data Source=" + Path.Combine(dir, "SmartLook.mdb") + (esistente ? ";FailIfMissing=True" : ""));
            cn.Open();
            return cn;
        }

        static string FileSql()
        {
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "data", "SmartLook.sql"))) return Path.Combine(d.FullName, "data", "SmartLook.sql");
            throw new FileNotFoundException("data/SmartLook.sql");
        }
    }

    // Base of the configuration tool's page tests: a fresh data folder and frmMain with its language file loaded.
    public abstract class ConfiguratoreTest
    {
        protected readonly string dati = TestData.NuovaCartellaDati();
        protected readonly frmMain main = new frmMain();

        protected ConfiguratoreTest() { main.CaricaFileLingua(); }

        protected static T Trova<T>(Control f, string nome) where T : Control => (T)f.Controls.Find(nome, true)[0];
        protected static void Premi(Control f, string nome) => Trova<Button>(f, nome).PerformClick();

        // Lancia 'apri' (che apre una finestra modale) e agisce sulla prima finestra di tipo 'tipo' che compare.
        protected static void ConModale(Action apri, string tipo, Action<Form> azione)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Visible && f.GetType().Name == tipo) { t.Stop(); azione(f); return; }
            };
            t.Start();
            try { apri(); } finally { t.Dispose(); }
        }
    }

    // For the driver tests: the panel stand-in (stubs/Panel) reading FileStato, a data folder with network 1 (TCP to the
    // stand-in) and panel 7 at address 1 with two objects, and a listener on the Monitor's port (the driver's send port,
    // 5020 + Offset + 1); Tipo, Indirizzo and Opzioni of network 1 as Program.Main reads them.
    internal class BancoDriver
    {
        readonly BlockingCollection<string> monitor = new BlockingCollection<string>();
        readonly List<string> ricevuti = new List<string>();
        public readonly string FileStato, Dir;
        public readonly Pannello Pannello;
        public ServerClass Ascolto;
        public readonly int Offset;
        public readonly byte Tipo;
        public readonly string Indirizzo = "", Opzioni = "";

        public BancoDriver(string stato, int tipoRete, int tipoCentrale, int template1, int template2)
            : this(stato, TestData.NuovaCartellaDati(),
                "INSERT INTO RETI (IDRete, Descrizione, Tipo, Par2) VALUES (1, 'Rete', " + tipoRete + ", '2#100#2000');" +
                "INSERT INTO CENTRALI (IDCentrale, Descrizione, Indirizzo, IDRete, Tipo) VALUES (7, 'Centrale', 1, 1, " + tipoCentrale + ");" +
                "INSERT INTO OGGETTI (IDOggetto, IDMappa, IDTemplate, IDRete, IDCentrale) VALUES (1, 1, " + template1 + ", 1, 7), (2, 1, " + template2 + ", 1, 7);")
        {
            Ascolta();
        }

        void Ascolta()
        {
            Ascolto = new ServerClass(5020 + Offset + 1, true);
            Ascolto.IncomingMessage += a => monitor.Add(a.message);
        }

        // The panel takes 'stato' while the Monitor is down, long enough for the driver's send to fail; then it listens again.
        public void CambiaConMonitorFermo(string stato)
        {
            Ascolto.StopServer();
            File.WriteAllText(FileStato, stato);
            Thread.Sleep(5000);
            Ascolta();
        }

        // Network 1 of the data folder 'dir' (after running 'sql' there) pointed at the stand-in and at free ports, with no
        // listener on the Monitor's port: for a real Monitor.
        public BancoDriver(string stato, string dir, string sql)
        {
            int porta = TestData.PortaLibera();
            while (!TestData.Libera(5020 + (Offset = TestData.PortaLibera() - 5020) + 1)) { }
            FileStato = Path.GetTempFileName();
            File.WriteAllText(FileStato, stato);
            Pannello = new Pannello(porta, FileStato);
            Pannello.Avvia();
            Dir = dir;
            TestData.Esegui(Dir, sql + "UPDATE RETI SET TipoConnessione = '1-127.0.0.1:" + porta + "', OffsetPortIPC = " + Offset + " WHERE IDRete = 1;");
            new ClassDataBase(Dir).TrovaOpzioniComunicazioni(1, ref Tipo, ref Indirizzo, ref Opzioni);
        }

        // Waits up to 10 s for the message, among all those received so far.
        public void Attendi(string atteso)
        {
            string m;
            while (!ricevuti.Contains(atteso) && monitor.TryTake(out m, 10000)) ricevuti.Add(m);
            Assert.Contains(atteso, ricevuti);
        }

        public void Invia(string msg)
        {
            string r = "";
            Assert.True(new ClientClass().SendMessage("127.0.0.1", 5020 + Offset, msg, ref r));
        }
    }

    // Real X pointer events through XTest (under xvfb), for the tests that drag controls.
    internal static class Puntatore
    {
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
        [DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, ulong delay);
        [DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, ulong delay);
        static readonly IntPtr X = XOpenDisplay(IntPtr.Zero);

        public static void Pump() { for (int i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(5); } }

        // Press at 'from', move in steps by (dx, dy), release.
        public static void Drag(Point from, int dx, int dy)
        {
            XTestFakeMotionEvent(X, -1, from.X, from.Y, 0); XFlush(X); Pump();
            XTestFakeButtonEvent(X, 1, true, 0); XFlush(X); Pump();
            for (int i = 1; i <= 5; i++) { XTestFakeMotionEvent(X, -1, from.X + dx * i / 5, from.Y + dy * i / 5, 0); XFlush(X); Pump(); }
            XTestFakeButtonEvent(X, 1, false, 0); XFlush(X); Pump();
        }
    }
}
