using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SmartLook.Tests
{
    // Il Monitor (005) nella finestra "SmartLook - Monitor", col login, sull'impianto di examples/MonitorHost/Demo.sql
    // con la rete 1 verso il pannello sostituto e su porte libere (BancoDriver); il driver SmartLoop parte nei test che lo usano.
    public class MonitorTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own data folder; the driver, the database and the copied pages all
        /// share it.
        /// </summary>
        readonly string dati = TestData.NuovaCartellaDati();
        readonly BancoDriver banco;
        Driver_TalmenexSmartLoop.Driver driver;
        readonly Form host = new Form { Text = "SmartLook - Monitor", ClientSize = new System.Drawing.Size(1000, 700) };
        readonly Monitor.Monitor m;

        public MonitorTests()
        {
            string radice = Radice();
            banco = new BancoDriver("1 punto 1001 00 00 00 00\n", dati, File.ReadAllText(Path.Combine(radice, "examples", "MonitorHost", "Demo.sql")) +
                "DELETE FROM TEMPLATE WHERE IDTemplate <> 101001;");   // solo il punto dell'impianto: si carica prima
            foreach (string d in new[] { "Maps", "Pages", "Wav", "GroupObjects" })
                foreach (string f in Directory.GetFiles(Path.Combine(radice, "data", d), "*", SearchOption.AllDirectories))
                {
                    // The copy keeps the path relative to data, so data/Maps/a.bmp becomes
                    // <dati>/Maps/a.bmp.
                    string copia = dati + f.Substring(Path.Combine(radice, "data").Length);
                    Directory.CreateDirectory(Path.GetDirectoryName(copia));
                    File.Copy(f, copia);
                }
            var config = new SmartLookConfig.frmMain();   // lingua e stringhe come nell'host d'esempio
            config.CaricaFileLingua();
            // Filling the 1000 x 700 client area gives the map picture box a fixed size.
            m = new Monitor.Monitor(true, config.DatiGlobali) { Dock = DockStyle.Fill };
            host.Controls.Add(m);
            // The responder timer must already be running before Show, because the login is modal
            // and Show returns only once it closes. Disposing the timer afterwards stops it even
            // if no login appeared.
            using (Rispondi("frmLogin", f => { Trova(f, "txtNomeUtente").Text = "ADMIN"; Trova(f, "txtPassword").Text = "admin"; Premi(f, "btnLogin"); }))
                host.Show();   // il Load del Monitor apre il login
        }

        public void Dispose()
        {
            m.ShutDown();
            if (driver != null) driver.Stop();
            banco.Pannello.Ferma();
            if (m.player != null) m.player.Stop();
            // ToList takes a snapshot, since disposing a form removes it from OpenForms while that
            // collection is being read.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f == host || f is Monitor.frmStatoControlliOggetto).ToList()) f.Dispose();
        }

        PictureBox Mappa => (PictureBox)Trova(m, "pbMonitor");

        static Control Trova(Control c, string nome) => c.Controls.Find(nome, true)[0];

        // Il ciclo di PlayLooping (Mono) gira finché il campo 'stopped' del SoundPlayer è false.
        static bool Suona(System.Media.SoundPlayer p) => !(bool)p.GetType().GetField("stopped", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p);

        static void Premi(Form f, string nome) => ((Button)Trova(f, nome)).PerformClick();

        /// <summary>
        /// Walks up from the test binaries to the first folder that contains
        /// examples/MonitorHost/Demo.sql. If none does, Parent becomes null and the loop throws.
        /// </summary>
        static string Radice()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(d.FullName, "examples", "MonitorHost", "Demo.sql"))) d = d.Parent;
            return d.FullName;
        }

        // Risponde alla finestra modale che il Monitor apre (login, PIN) quando compare.
        static IDisposable Rispondi(string finestra, Action<Form> azione)
        {
            // A WinForms timer ticks only while messages are pumped, which happens inside a modal
            // dialog's loop. It matches by type name and Visible, and it stops before acting so
            // the action runs once.
            var t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == finestra && x.Visible);
                if (f != null) { t.Stop(); azione(f); }
            };
            t.Start();
            return t;
        }

        static bool Attendi(Func<bool> condizione)
        {
            // At most 500 rounds of 20 ms, about ten seconds plus the pumping time. The condition
            // is checked once more at the end, so false means it timed out.
            for (int i = 0; i < 500 && !condizione(); i++) { Application.DoEvents(); Thread.Sleep(20); }
            return condizione();
        }

        // Il driver SmartLoop come lo avvia Program.Main; 'stato' (se c'è) va poi nel file del pannello.
        void AvviaDriver(string stato = null)
        {
            // The driver is given the same data folder, so it reads the same database as the
            // Monitor.
            driver = new Driver_TalmenexSmartLoop.Driver(dati, "1", banco.Tipo, banco.Indirizzo, banco.Opzioni);
            driver.Connetti();
            driver.Esegui();
            if (stato != null) File.WriteAllText(banco.FileStato, stato);
        }

        [Fact]
        public void Login_ScriveLogonMEMostraLaMappa()
        {
            Assert.Equal("ADMIN", m.MyUserInfo.Logon);
            Assert.Equal(100, m.MyUserInfo.Ruolo);
            // In SQLite, || joins the three log columns with spaces into one string.
            Assert.Equal("LOGON_M Accesso al monitor effettuato con successo",
                TestData.Valore(dati, "SELECT Identificatore || ' ' || Field2 || ' ' || Field3 FROM LOG WHERE Field1 = 'ADMIN'"));
            Assert.True(Mappa.Controls.ContainsKey("1"));
        }

        [Fact]
        public void CambioDiStato_DaAllOggettoLImmagineDelloStato()
        {
            AvviaDriver("1 punto 1001 00 02 00 00\n");   // punto escluso
            var punto = (PictureBox)Mappa.Controls["1"];
            // The wait also requires Image to be non-null, so it covers the image load as well as
            // the path change.
            Assert.True(Attendi(() => punto.ImageLocation.EndsWith("110_11001_2.bmp") && punto.Image != null));
        }

        [Fact]
        public void StatoConPaginaDiAllarme_ScriveIlLogMostraLaPaginaESuona()
        {
            AvviaDriver("1 punto 1001 80 00 00 00\n");   // allarme
            Assert.True(Attendi(() => Trova(m, "pnlAlarm").Visible));
            Assert.Equal(1L, TestData.Valore(dati, "SELECT Count(*) FROM LOG WHERE Identificatore = '1001' AND CodiceControllo = '3'"));
            Assert.Contains("Rivelatore ingresso", File.ReadAllText(Path.Combine(dati, "Pages", "DSP.htm")));
            Assert.EndsWith("allarme.wav", m.player.SoundLocation);
            // un secondo allarme ferma il suono del primo; poi «Silenzia» e «Mappa» come in examples/MonitorHost
            var primo = m.player;
            File.WriteAllText(banco.FileStato, "1 punto 1001 00 00 00 00\n");   // a riposo
            // The point first goes back to rest, so the second alarm is a new state change and not
            // a repeat.
            Assert.True(Attendi(() => m.StateMonitor["1#3"] == "0"));
            File.WriteAllText(banco.FileStato, "1 punto 1001 80 00 00 00\n");
            // The second alarm creates a new player, and the first one's loop must have stopped.
            Assert.True(Attendi(() => m.player != primo));
            Assert.False(Suona(primo));
            m.player?.Stop();
            Assert.False(Suona(primo) || Suona(m.player));
            // Clearing isWorning and reloading the map brings back the main map, which must keep
            // following state changes.
            m.isWorning = false; m.LoadMappa();
            File.WriteAllText(banco.FileStato, "1 punto 1001 00 02 00 00\n");   // escluso: la mappa principale lo segue
            Assert.True(Attendi(() => ((PictureBox)Mappa.Controls["1"]).ImageLocation.EndsWith("110_11001_2.bmp")));
        }

        [Fact]
        public void ComandoDalMenuConPIN_ArrivaAlPannelloAttraversoIlDriver()
        {
            AvviaDriver();
            using (Rispondi("frmRichiestaPIN", f => { Trova(f, "txtPIN").Text = "1234"; Premi(f, "btnOK"); }))
                Mappa.Controls["1"].ContextMenuStrip.Items[0].PerformClick();   // Disabilita
            Assert.True(Attendi(() => banco.Pannello.Comandi.Count > 0));
            Assert.Equal("1: 17 01 00 00 01", banco.Pannello.Comandi[0]);   // disabilita (23), punto (0), loop 1 (indice 0), sensore 1
        }

        [Fact]
        public void PulsanteDiCollegamento_ApreLaMappaFiglia()
        {
            // The demo map has exactly one link button, and it points to map 2.
            Mappa.Controls.OfType<Button>().Single().PerformClick();
            Assert.Equal(2, m.CurrentMap);
            Assert.True(Mappa.Controls.ContainsKey("2"));
        }

        [Fact]
        public void RigaDelRegistro_MostraLaPaginaDelSuoEvento()
        {
            TestData.Esegui(dati, "INSERT INTO LOG (IDLog, Data, IDRete, IDCentrale, Identificatore, CodiceGruppo, CodiceControllo, Field1, Field2) VALUES " +
                "(50, '2024-01-02 10:00:00', 1, 1, '1001', '3', '3', 'ADMIN', 'Rivelatore ingresso - Allarme (Allarme)'), " +
                "(51, '2024-01-03 11:00:00', 1, 1, '1001', '3', '3', 'ADMIN', 'Rivelatore ingresso - Allarme (Allarme)')");
            m.LoadLog();
            var registro = (DataGridView)Trova(m, "DGVLog");
            registro.ClearSelection();
            // The registry lists the newest entry first, so row index 1 is log 50. Selecting it
            // rewrites DSP.htm with that entry's time.
            registro.Rows[1].Selected = true;   // la riga 50: il registro va dal più recente
            Assert.Contains("10:00:00", File.ReadAllText(Path.Combine(dati, "Pages", "DSP.htm")));
        }

        [Fact]
        public void ClicSullOggetto_ApreLaFinestraDeiSuoiStati()
        {
            // Raising OnClick through reflection opens the object's state window. The control
            // named 1 inside it shows group 1.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Mappa.Controls["1"], new object[] { EventArgs.Empty });
            Form stati = Application.OpenForms.Cast<Form>().Single(f => f is Monitor.frmStatoControlliOggetto);
            Assert.True(Attendi(() => Trova(stati, "1").Text == "Abilitato"));   // gruppo 1 (Stato) a riposo
        }
    }
}
