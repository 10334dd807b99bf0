/*
 * Reads a panel's configuration through the networks page and its reading wizard, against the
 * Panel simulator on a free TCP port. It checks what was imported into CENTRALI and RIGHECENTRALI
 * and what the objects grid shows. Each test seeds network 1 with panel 1 and an old row 999,
 * copies a family's memory file next to the database and starts the simulator on it. Leggi drives
 * the modal wizard from two WinForms timers, because the click on btnLeggiOggetti returns only
 * after the wizard closes. The last test reads with no simulator running and then with a release
 * the reader rejects, and checks the old data survives.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using SmartLookConfig;
using Xunit;

namespace SmartLook.Tests
{
    // Lettura della configurazione di una centrale (frmConfReti, Leggi -> frmCaricaCentraleCentrale) dal simulatore
    // stubs/Panel, per SmartLoop, SmartLine e SmartLiving; memoria delle centrali in PanelData/.
    public class PanelReadTests : ConfiguratoreTest
    {
        /// <summary>
        /// One free port per test, used in both the network's connection string and the simulator.
        /// </summary>
        readonly int porta;
        int Messaggi;

        public PanelReadTests() { porta = TestData.PortaLibera(); }

        object Valore(string sql) => TestData.Valore(dati, sql);
        long Numero(string sql) => Convert.ToInt64(TestData.Valore(dati, sql));

        Panel.Pannello Simulatore(string famiglia)
        {
            // The family file is copied into the test's folder, so lines appended later do not
            // change the shared PanelData file.
            string file = Path.Combine(dati, famiglia + ".txt");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(PanelReadTests).Assembly.Location), "../../PanelData/" + famiglia + ".txt"), file);
            Panel.Pannello p = new Panel.Pannello(porta, file);
            p.Avvia();
            return p;
        }

        // Rete 1 del tipo dato su TCP verso il simulatore, con la sua centrale 1 (e una riga vecchia da sostituire).
        void Rete(int tipoRete, int tipoCentrale)
        {
            // The connection string points the network at the simulator's port on 127.0.0.1. Row
            // 999 is a stale row: a successful import must replace it, and a failed read must keep
            // it.
            TestData.Esegui(dati, "INSERT INTO RETI (IDRete, Descrizione, TipoConnessione, PathDriver, OffsetPortIPC, UserName, Password, Tipo, Par0, Par1, Par2, Par3, Par4) VALUES "
                + "(1, 'Edificio A', '1-127.0.0.1:" + porta + "', '', 2, '', '', " + tipoRete + ", '', '', '', '', '');"
                + "INSERT INTO CENTRALI (IDCentrale, Descrizione, Indirizzo, IDRete, Tipo, Pin, Pin_Richiesta) VALUES (1, 'Centrale', 0, 1, " + tipoCentrale + ", '', 0);"
                + "INSERT INTO RIGHECENTRALI VALUES (1, 999, 100001, 'Vecchia riga')");
        }

        // Leggi dalla pagina reti: pagina 2 (prova della connessione), pagina 3 (lettura e import); il testo della pagina 2.
        string Leggi(out UltraGrid oggetti, bool importa = true)
        {
            frmConfReti pagina = new frmConfReti(main.DatiGlobali);
            pagina.Show();
            // The first network and its first panel row are selected, so the read applies to panel
            // 1.
            Trova<ListView>(pagina, "ulbListaReti").Items[0].Selected = true;
            UltraGrid centrali = Trova<UltraGrid>(pagina, "ugCentrali");
            centrali.ActiveRow = centrali.Rows[0];
            string esito = null;
            Timer t = new Timer { Interval = 50 };
            // Every 50 ms it looks for the visible wizard. The first Next runs the connection
            // test, whose page-2 message is kept as the result. A second Next, taken only if
            // enabled and 'importa' is true, reads and imports. The wizard is then closed, which
            // lets the button click return.
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Visible && f is frmCaricaCentraleCentrale)
                    {
                        t.Stop();
                        Trova<Button>(f, "btnNext").PerformClick();
                        esito = Trova<Label>(f, "lblMsg_2_2").Text;
                        if (importa && Trova<Button>(f, "btnNext").Enabled) Trova<Button>(f, "btnNext").PerformClick();
                        f.Close();
                        return;
                    }
            };
            // un messaggio del codice (MessageBox) viene contato e chiuso
            Timer m = new Timer { Interval = 100 };
            m.Tick += delegate
            {
                // Message boxes are answered with OK, one per tick, and counted in Messaggi.
                foreach (Form f in Application.OpenForms)
                    if (f.Visible && f.GetType().Name == "MessageBoxForm") { Messaggi++; f.DialogResult = DialogResult.OK; return; }
            };
            t.Start();
            m.Start();
            // The finally block disposes both timers even if the click throws, so they cannot tick
            // into later tests.
            try { Trova<Button>(pagina, "btnLeggiOggetti").PerformClick(); } finally { t.Dispose(); m.Dispose(); }
            oggetti = Trova<UltraGrid>(pagina, "ugOggetti");
            return esito;
        }

        // Rete del tipo dato e simulatore della famiglia, letti dalla pagina reti; il testo della pagina 2.
        string LeggiDalSimulatore(int tipoRete, int tipoCentrale, string famiglia, out UltraGrid oggetti)
        {
            Rete(tipoRete, tipoCentrale);
            Panel.Pannello p = Simulatore(famiglia);
            string esito = Leggi(out oggetti);
            // The simulator is stopped only after the wizard has closed, because the read and
            // import happen inside the click.
            p.Ferma();
            return esito;
        }

        /// <summary>
        /// A row counts only when its Selected cell holds the boolean true and its trimmed Oggetto
        /// text matches.
        /// </summary>
        static bool InGriglia(UltraGrid g, string testo)
        {
            for (int i = 0; i < g.Rows.Count; i++)
                if (true.Equals(g.Rows[i].Cells["Selected"].Value) && g.Rows[i].Cells["Oggetto"].Value.ToString().Trim() == testo) return true;
            return false;
        }

        [Fact]
        public void SmartLoopLettoEImportato()
        {
            UltraGrid oggetti;
            string esito = LeggiDalSimulatore(1, 1, "smartloop", out oggetti);

            Assert.Contains("2.00", esito);
            Assert.Equal("Rivelatore atrio", Valore("SELECT Descrizione FROM RIGHECENTRALI WHERE IDCentrale=1 AND IDTemplate=101001").ToString().Trim());
            Assert.Equal("Pulsante uscita", Valore("SELECT Descrizione FROM RIGHECENTRALI WHERE IDCentrale=1 AND IDTemplate=102001").ToString().Trim());
            Assert.Equal(1L, Numero("SELECT Count(*) FROM RIGHECENTRALI WHERE IDCentrale=1 AND IDTemplate=100101"));
            // The stale row is gone after the import, and the panel's description now comes from
            // the simulator's data.
            Assert.Equal(0L, Numero("SELECT Count(*) FROM RIGHECENTRALI WHERE IDRiga=999"));
            Assert.Equal("Centrale di prova", Valore("SELECT Descrizione FROM CENTRALI WHERE IDCentrale=1").ToString().Trim());
            Assert.True(InGriglia(oggetti, "Rivelatore atrio"));
        }

        [Fact]
        public void SmartLineLettaEImportata()
        {
            UltraGrid oggetti;
            string esito = LeggiDalSimulatore(3, 4, "smartline", out oggetti);

            Assert.Contains("2.0", esito);
            Assert.Equal("Zona ingresso (ingresso)", Valore("SELECT Descrizione FROM RIGHECENTRALI WHERE IDCentrale=1 AND IDTemplate=48580"));
            Assert.Equal("Zona uffici (uscita)", Valore("SELECT Descrizione FROM RIGHECENTRALI WHERE IDCentrale=1 AND IDTemplate=48950"));
            Assert.Equal(0L, Numero("SELECT Count(*) FROM RIGHECENTRALI WHERE IDRiga=999"));
            Assert.True(InGriglia(oggetti, "Zona ingresso (ingresso)"));
        }

        [Fact]
        public void SmartLivingLettaEImportata()
        {
            UltraGrid oggetti;
            string esito = LeggiDalSimulatore(2, 5, "smartliving", out oggetti);

            Assert.Contains("00515", esito);
            Assert.Equal(1L, Numero("SELECT Count(*) FROM RIGHECENTRALI WHERE IDCentrale=1 AND Descrizione LIKE 'Ingresso%'"));
            Assert.Equal(1L, Numero("SELECT Count(*) FROM RIGHECENTRALI WHERE IDCentrale=1 AND Descrizione LIKE 'Area giorno%'"));
            Assert.Equal(0L, Numero("SELECT Count(*) FROM RIGHECENTRALI WHERE IDRiga=999"));
            Assert.True(InGriglia(oggetti, "Ingresso"));
        }

        [Fact]
        public void SimulatoreSpentoOReleaseNonSupportataDannoErroreELascianoIlDatabase()
        {
            // No simulator is started, so the connection test fails.
            Rete(1, 1);
            UltraGrid oggetti;
            string esito = Leggi(out oggetti);

            // The expected message is taken from the language strings, not written out as text.
            Assert.Equal(StringheFunct.CercaStringa(20003, main.DatiGlobali.StringheGlobali, 118, true), esito);
            Assert.Equal(1L, Numero("SELECT Count(*) FROM RIGHECENTRALI WHERE IDRiga=999"));
            Assert.Equal("Centrale", Valore("SELECT Descrizione FROM CENTRALI WHERE IDCentrale=1"));

            // SmartLoop con una release che la tabella Release non accetta (-4)
            Panel.Pannello p = Simulatore("smartloop");
            // The release value is appended to the copied file after the simulator has started,
            // and the next read is expected to report it.
            File.AppendAllText(Path.Combine(dati, "smartloop.txt"), "1 mem 0x200004 \"3.00\"\n");
            esito = Leggi(out oggetti);
            p.Ferma();
            Assert.Equal(StringheFunct.CercaStringa(20003, main.DatiGlobali.StringheGlobali, 161, true), esito);
            // A rejected release also leaves the stale row in place.
            Assert.Equal(1L, Numero("SELECT Count(*) FROM RIGHECENTRALI WHERE IDRiga=999"));
        }
    }
}
