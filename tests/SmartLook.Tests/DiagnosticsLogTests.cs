/*
 * Drives the diagnostics and event-log forms against the test database in dati, inherited from
 * ConfiguratoreTest together with main. Private controls are reached by field name through
 * reflection. Modal dialogs are answered by a UI timer started before the click that opens them,
 * because that click does not return until the dialog closes. The first test runs the SmartLoop
 * driver against a Pannello on a free local port, and the second moves log rows to history, to an
 * XML file and back, then into the print preview.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Panel;
using SmartLookConfig;
using Xunit;

namespace SmartLook.Tests
{
    // Diagnostica (il driver SmartLoop avviato dal form, lo stand-in della centrale), log eventi e anteprima di stampa.
    public class DiagnosticsLogTests : ConfiguratoreTest
    {
        // Come l'installazione: i driver costruiti in Drivers, report e logo (segnaposto in data/) in Rpt e install.
        void Installa(string da, string a, params string[] nomi)
        {
            // File.Copy without overwrite throws if the name is already in the target folder, so
            // each file can be installed only once per test data folder.
            foreach (string n in nomi) File.Copy(Path.Combine(da, n), Path.Combine(dati, a, n));
        }

        /// <summary>
        /// Walks up from the test binaries' folder to the first ancestor holding data/make-data.sh,
        /// and returns that ancestor's data folder.
        /// </summary>
        static string DatiRepo()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(d.FullName, "data", "make-data.sh"))) d = d.Parent;
            return Path.Combine(d.FullName, "data");
        }

        string Testo(int sezione, int indice) => StringheFunct.CercaStringa(sezione, main.DatiGlobali.StringheGlobali, indice, true);

        /// <summary>
        /// Reads a private instance field of a form, such as a designer control, and casts it to T.
        /// </summary>
        static T Campo<T>(object o, string nome) => (T)o.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        // A ogni finestra modale nuova (MessageBox, dialoghi file, frmStampe) chiama risposta, sul thread della UI.
        static Timer Rispondi(Action<Form> risposta)
        {
            // Forms already open are recorded first, so only dialogs that appear after this call
            // are answered. HashSet.Add returns false for a dialog already seen, so no dialog is
            // answered twice.
            var viste = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var t = new Timer { Interval = 200 };
            t.Tick += delegate
            {
                // The open forms are copied to an array because the answer may close a form, which
                // changes Application.OpenForms while it is being walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.Visible && f.Modal && viste.Add(f)) risposta(f);
            };
            t.Start();
            return t;
        }

        [Fact]
        public void DiagnosticaPassaConLaCentraleEFallisceQuandoLaCentraleEFerma()
        {
            Installa(AppDomain.CurrentDomain.BaseDirectory, "Drivers", "Driver_TalmenexSmartLoop.exe", "Driver_TalmenexSmartLoop.exe.config", "TalmenexNetLib.dll");
            // The offset is a second free port minus 5020, so adding 5020 back gives exactly that
            // port.
            int porta = TestData.PortaLibera(), offset = TestData.PortaLibera() - 5020;
            string memoria = Path.Combine(dati, "centrale.txt");
            File.WriteAllText(memoria, "1 mem 0x200004 \"2.00\"\n");
            var pannello = new Pannello(porta, memoria);
            pannello.Avvia();
            TestData.Esegui(dati, "INSERT INTO RETI (IDRete, Descrizione, TipoConnessione, OffsetPortIPC, Tipo, Par2, PathDriver) VALUES " +
                "(1, 'Rete', '1-127.0.0.1:" + porta + "', " + offset + ", 1, '2#100#2000', '\\Drivers\\Driver_TalmenexSmartLoop.exe')");
            var messaggi = new List<string>();
            // Every modal form that appears is recorded and closed, so an unexpected message box
            // neither blocks the test nor goes unnoticed. The final check expects messaggi to be
            // empty.
            Timer t = Rispondi(f => { messaggi.Add(f.Text); f.Close(); });
            var frm = new frmDiagnostica(main.DatiGlobali);
            frm.Show();
            UltraGrid griglia = Campo<UltraGrid>(frm, "ugReti");
            Label esito = Campo<Label>(frm, "lblDescrizioneRisultati");
            Func<string[]> esiti = () => new[] { "Esito1", "Esito2", "Esito3" }.Select(c => Convert.ToString(griglia.Rows[0].Cells[c].Value)).ToArray();
            griglia.Rows[0].Cells["Sel"].Value = true;

            Campo<Button>(frm, "btnAvvia").PerformClick();
            Assert.Equal(new[] { "1", "1", "1" }, esiti());
            Assert.Equal(Testo(20008, 108), esito.Text);

            // With the panel stopped, the first check still reports 1 and the other two report 2.
            // The result label joins three texts, with a blank line after the first.
            pannello.Ferma();
            Campo<Button>(frm, "btnAvvia").PerformClick();
            Assert.Equal(new[] { "1", "2", "2" }, esiti());
            Assert.Equal(Testo(20008, 111) + "\n\n" + Testo(20008, 117) + "\n" + Testo(20008, 118), esito.Text);
            Assert.Empty(messaggi);
            t.Dispose();
            frm.Dispose();
        }

        [Fact]
        public void IlLogPassaAlloStoricoAFileXmlEInStampa()
        {
            // The rows are inserted in time order, and the grid is expected to list them newest
            // first: attese has 10:10:00, then 10:05:00, then 10:00:00.
            TestData.Esegui(dati, "INSERT INTO LOG (IDLog, Data, Identificatore, Field1, Field2, Field3, IDRete, IDCentrale, IDGruppoTemplate, IDGruppoControllo, IDControllo, TipoCentrale) VALUES " +
                "(1, '2023-12-31 10:00:00', 'LOGON_C', 'ADMIN', 'Accesso', 'Configuratore', 0, 0, 0, 0, 0, 0)," +
                "(2, '2024-01-01 10:05:00', 'CMD', 'ADMIN', 'Inserimento', 'Rete', 1, 7, 0, 0, 0, 1)," +
                "(3, '2024-05-01 10:10:00', 'ALLARME', 'ADMIN', 'Zona 1', 'Centrale', 1, 7, 0, 0, 0, 1)");
            Installa(Path.Combine(DatiRepo(), "Rpt"), "Rpt", "SmartLook_Log.rpt");
            Installa(Path.Combine(DatiRepo(), "install"), "install", "logostampe.bmp");
            var frm = new frmLogEventi(main.DatiGlobali);
            frm.Show();
            UltraGrid griglia = Campo<UltraGrid>(frm, "ugLogEventi");
            // Each grid row is reduced to its Tipo text and the time of Ora, joined with |, so a
            // single string compares both the order and the content of every row.
            Func<string> righe = () => string.Join("|", Enumerable.Range(0, griglia.Rows.Count).Select(i => griglia.Rows[i].Cells["Tipo"].Value + " " + Convert.ToDateTime(griglia.Rows[i].Cells["Ora"].Value).ToString("HH:mm:ss")));
            Func<string, ToolStripButton> tasto = n => Campo<ToolStripButton>(frm, n);
            string attese = Testo(20015, 115) + " 10:10:00|" + Testo(20015, 114) + " 10:05:00|" + Testo(20015, 113) + " 10:00:00";
            Assert.Equal(attese, righe());

            DataGridView stampa = null;
            Timer t = Rispondi(f =>
            {
                // The print preview is captured by taking the DataGridView inside its CRViewer
                // before closing it. Any other dialog is confirmed through its AcceptButton.
                if (f is frmStampe) { stampa = Campo<Control>(f, "CRViewer").Controls.OfType<DataGridView>().First(); f.Close(); }
                else if (f.AcceptButton != null) f.AcceptButton.PerformClick();
            });
            tasto("toolStripButton2").PerformClick(); // seleziona tutti
            tasto("toolStripButton3").PerformClick(); // archivia su storico (Sì)
            // Archiving to history empties the grid and leaves all three rows in STORICOLOG.
            Assert.Equal(0, griglia.Rows.Count);
            Assert.Equal(3L, TestData.Valore(dati, "SELECT Count(*) FROM STORICOLOG"));

            tasto("toolStripButton4").PerformClick(); // storico
            Assert.Equal(attese, righe());
            tasto("toolStripButton5").PerformClick(); // archivia su file (Sì, Salva)
            // Single requires exactly one XML file in dati/Log. Writing that file empties
            // STORICOLOG.
            string xml = Directory.GetFiles(Path.Combine(dati, "Log"), "*.xml").Single();
            Assert.Equal(0L, TestData.Valore(dati, "SELECT Count(*) FROM STORICOLOG"));

            Campo<OpenFileDialog>(frm, "openFileDialog1").FileName = xml;
            tasto("toolStripButton6").PerformClick(); // carica da file (Apri)
            Assert.Equal(attese, righe());
            // un file rovinato dà un messaggio e lascia i dati già caricati
            File.WriteAllText(xml, "<NewDataSet><Table>");
            // Campo can only read fields, so SetValue puts a new OpenFileDialog, pointing at the
            // damaged file, in place.
            frm.GetType().GetField("openFileDialog1", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, new OpenFileDialog { FileName = xml });
            tasto("toolStripButton6").PerformClick();
            Assert.Equal(attese, righe());
            tasto("toolStripButton7").PerformClick(); // stampa
            // The timer filled stampa when the preview opened, and the preview's first row is the
            // newest event.
            Assert.Equal(3, stampa.Rows.Count);
            Assert.Equal(Testo(20015, 115), stampa.Rows[0].Cells["Tipo"].Value);
            t.Dispose();
            frm.Dispose();
        }
    }
}
