/*
 * Drives the configuration forms frmConfWarning and frmConfImgStati on the fresh data folder from
 * ConfiguratoreTest, then checks the files under that folder and the rows in SmartLook.mdb.
 * Buttons that open modal windows are pressed inside ConDialogo, whose timer hands each open
 * window to a responder (Messaggio, ScegliFile or an inline lambda) that says whether it found and
 * answered its window. Campo and Alza use reflection to reach private fields and protected
 * methods, for filling file dialogs and raising link and cell events. ApriStato adds the rows the
 * warning tests share and selects a state before each of them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SmartLookConfig;
using Xunit;

namespace SmartLook.Tests
{
    // Pagine di avviso, lampeggio e suoni degli stati (frmConfWarning, frmEditorHTML1) e set di immagini (frmConfImgStati).
    public class WarningImagesTests : ConfiguratoreTest
    {
        /// <summary>
        /// Private fields of a base class are not returned by GetField on a derived type, so the
        /// loop climbs BaseType until some class declares the field; if none does, t becomes null
        /// and the next GetField throws a NullReferenceException.
        /// </summary>
        static T Campo<T>(object o, string nome)
        {
            Type t = o.GetType();
            while (t.GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance) == null) t = t.BaseType;
            return (T)t.GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }
        /// <summary>
        /// Picks the non-public instance overload whose single parameter is exactly the runtime
        /// type of args, so protected On... methods run their event handlers as a user action
        /// would.
        /// </summary>
        static void Alza(object o, string metodo, object args) =>
            o.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null).Invoke(o, new[] { args });
        /// <summary>
        /// Only Links[0] is passed, so this suits labels with a single link.
        /// </summary>
        static void Clicca(LinkLabel l) => Alza(l, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(l.Links[0]));

        // Risponde al primo dialogo modale che si apre durante 'azione' (un messaggio, un file dialog o una finestra del
        // programma); dopo 10 s chiude ogni dialogo rimasto aperto, così un errore inatteso non blocca il test.
        static void ConDialogo(Func<bool> risposta, Action azione)
        {
            // This is the Windows Forms timer, so Tick runs on the UI thread inside the modal loop
            // that azione starts, and can reach the dialog while azione is still blocked.
            Timer t = new Timer { Interval = 50 };
            int giri = 0;
            t.Tick += delegate
            {
                // Thanks to &&, giri grows only on ticks where risposta finds nothing; 200 such
                // ticks of 50 ms make the 10 s limit. Setting DialogResult closes a modal form,
                // and ToList copies OpenForms first because closing forms changes that collection.
                if (!risposta() && ++giri > 200)
                    foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList()) d.DialogResult = DialogResult.Abort;
            };
            t.Start();
            azione();
            t.Stop();
        }

        /// <summary>
        /// Finds the message box by type name; setting DialogResult closes it and becomes the value
        /// the form code gets back.
        /// </summary>
        static Func<bool> Messaggio(DialogResult r) => () =>
        {
            Form mb = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "MessageBoxForm");
            if (mb != null) mb.DialogResult = r;
            return mb != null;
        };

        /// <summary>
        /// Returns false until the dialog's private form is visible; then it types the path into
        /// the file name box and presses the open button, as a user would.
        /// </summary>
        static Func<bool> ScegliFile(FileDialog d, string file) => () =>
        {
            Form f = Campo<Form>(d, "form");
            if (f == null || !f.Visible) return false;
            Campo<ComboBox>(d, "fileNameComboBox").Text = file;
            Campo<Button>(d, "openSaveButton").PerformClick();
            return true;
        };

        // Rete 1, centrale 1 con l'oggetto "Gruppo 1" (template 100501, Identificatore 501, gruppo di template 100); la pagina si
        // apre sullo stato "On" (chiave 0_1, KEY1 100_10000_2).
        frmConfWarning ApriStato()
        {
            TestData.Esegui(dati, "INSERT INTO RETI (IDRete, Descrizione, Tipo) VALUES (1, 'Rete 1', 1);" +
                "INSERT INTO CENTRALI (IDCentrale, Descrizione, Indirizzo, IDRete, Tipo, Pin) VALUES (1, 'Centrale 1', 1, 1, 1, '');" +
                "INSERT INTO RIGHECENTRALI VALUES (1, 1, 100501, 'Gruppo 1')");
            var f = new frmConfWarning(main.DatiGlobali);
            f.Show();
            // Grids are set in the order panels, objects, states, each on its last row.
            Trova<ListView>(f, "ulbListaReti").Items[0].Selected = true;
            foreach (string g in new[] { "ugCentrali", "ugOggetti", "ugStati" })
            {
                var ug = Trova<Infragistics.Win.UltraWinGrid.UltraGrid>(f, g);
                ug.ActiveRow = ug.Rows[ug.Rows.Count - 1];
            }
            return f;
        }

        /// <summary>
        /// Reads the GRUPPOTEMPLATECONTROLLI row for KEY 100_10000_2, the state ApriStato selects,
        /// so the tests see what the form stored; 'colonna' goes straight into the SQL text.
        /// </summary>
        object Riga(string colonna) => TestData.Valore(dati, "SELECT " + colonna + " FROM GRUPPOTEMPLATECONTROLLI WHERE IDGruppoTemplate=100 AND IDGruppoControllo=10000 AND IDControllo=2");

        [Fact]
        public void PaginaDiAvvisoCreataModificataNellEditorERimossa()
        {
            frmConfWarning f = ApriStato();
            // The default warning page is named after the state's KEY.
            string pagina = Path.Combine(dati, "Pages", "100_10000_2.htm");
            Trova<CheckBox>(f, "chkWarningPage").Checked = true;
            Assert.True(File.Exists(pagina));
            Assert.Equal(true, Riga("WarningPage"));
            // Paths are stored relative to the data folder, with backslashes.
            Assert.Equal("\\Pages\\100_10000_2.htm", Riga("Page"));

            // "Gestione Pagina" apre l'editor sulla pagina dello stato; il testo salvato va nello stesso file.
            ConDialogo(() =>
            {
                // The editor's Visible state is checked so the text is not written before the
                // window is up.
                frmEditorHTML1 ed = Application.OpenForms.OfType<frmEditorHTML1>().FirstOrDefault();
                if (ed == null || !ed.Visible) return false;
                Trova<TextBox>(ed, "txtHtml").Text = "<html><body>Allarme <SMARTLOOP_PUNTO></body></html>";
                ((ToolStrip)Trova<Control>(ed, "toolStrip1")).Items["btSave"].PerformClick();
                ed.Close();
                return true;
            }, Trova<Button>(f, "btnEditroHtml").PerformClick);
            Assert.Equal("<html><body>Allarme <SMARTLOOP_PUNTO></body></html>", File.ReadAllText(pagina));

            // Unchecking deletes the file as well as clearing the flag.
            Trova<CheckBox>(f, "chkWarningPage").Checked = false;
            Assert.False(File.Exists(pagina));
            Assert.Equal(false, Riga("WarningPage"));
            f.Dispose();
        }

        [Fact]
        public void LampeggioESuonoCopiatoNellaCartellaWav()
        {
            // Written outside the Wav folder, so the later check proves the form copied it there.
            string wav = Path.Combine(dati, "avviso.wav");
            File.WriteAllBytes(wav, Wav());
            frmConfWarning f = ApriStato();
            Trova<CheckBox>(f, "chkBlinking").Checked = true;
            Assert.Equal(true, Riga("Blinking"));
            Trova<CheckBox>(f, "chkWarningPage").Checked = true;
            // btnBrowse opens openFileDialog1; the responder picks the WAV, which the form copies
            // into Wav and stores in the Sound column.
            ConDialogo(ScegliFile(Campo<OpenFileDialog>(f, "openFileDialog1"), wav), Trova<Button>(f, "btnBrowse").PerformClick);
            Assert.True(File.Exists(Path.Combine(dati, "Wav", "avviso.wav")));
            Assert.Equal("\\Wav\\avviso.wav", Riga("Sound"));
            // Choosing a sound must leave the blinking setting on.
            Assert.True(Trova<CheckBox>(f, "chkBlinking").Checked);
            Trova<Button>(f, "btnPlay").PerformClick();
            f.Dispose();
        }

        [Fact]
        public void PaginaDiEccezioneImpostataERimossa()
        {
            frmConfWarning f = ApriStato();
            // Name example: 1_1_501_0_1 is network 1, panel 1, Identificatore 501 and state key
            // 0_1, all from ApriStato.
            string pagina = Path.Combine(dati, "Pages", "1_1_501_0_1.htm");
            Trova<CheckBox>(f, "chkWarningPage").Checked = true;
            Trova<Button>(f, "btnNewHtml").PerformClick();
            Assert.True(File.Exists(pagina));
            Assert.Equal("\\Pages\\1_1_501_0_1.htm", TestData.Valore(dati, "SELECT Page FROM ECCEZIONIPAGE WHERE IDRete=1 AND IDCentrale=1 AND Identificatore='501'"));
            // btnDefaultHtml is shown while a per-object page exists; btnNewHtml comes back once
            // it is removed.
            Assert.True(Trova<Button>(f, "btnDefaultHtml").Visible);
            Trova<Button>(f, "btnDefaultHtml").PerformClick();
            Assert.False(File.Exists(pagina));
            // SQLite returns Count(*) as a 64-bit integer, so the expected value is 0L, not 0.
            Assert.Equal(0L, TestData.Valore(dati, "SELECT Count(*) FROM ECCEZIONIPAGE"));
            Assert.True(Trova<Button>(f, "btnNewHtml").Visible);
            f.Dispose();
        }

        // Un WAV PCM 8 kHz, 8 bit, mono di 0,1 s di silenzio.
        static byte[] Wav()
        {
            var m = new MemoryStream();
            var w = new BinaryWriter(m);
            // 36 + 800 = 836 is the RIFF size: the file's 844 bytes minus the 8 of "RIFF" and this
            // field.
            w.Write("RIFF".ToCharArray()); w.Write(36 + 800); w.Write("WAVEfmt ".ToCharArray());
            // fmt chunk of 16 bytes: format 1 (PCM), 1 channel, 8000 samples/s, byte rate 8000 =
            // 8000 × 1 channel × 1 byte, block align 1, 8 bits per sample.
            w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
            // 800 samples at 8000/s give 0.1 s; 128 is the midpoint of unsigned 8-bit PCM, i.e.
            // silence.
            w.Write("data".ToCharArray()); w.Write(800); w.Write(Enumerable.Repeat((byte)128, 800).ToArray());
            return m.ToArray();
        }

        [Fact]
        public void SetDiImmaginiCreatoConImmagineEdEliminato()
        {
            string immagine = Path.Combine(dati, "rosso.bmp");
            using (var b = new System.Drawing.Bitmap(8, 8)) b.Save(immagine, System.Drawing.Imaging.ImageFormat.Bmp);
            // Folder where the set "Notte" for template group 100 is expected to appear.
            string set = Path.Combine(dati, "GroupObjects", "2", "100", "Notte");
            // Immagini degli stati nel set (PathImg di data/SmartLook.sql): "\Objects\<KEY>.bmp", KEY = IDGruppoTemplate_IDGruppoControllo_IDControllo.
            var f = new frmConfImgStati(main.DatiGlobali);
            f.Show();
            // Centrale SmartLoop (tipo 1), gruppo di template 100 ("Gruppo").
            Trova<ListView>(f, "ulbListaTestateTemplate").Items.Cast<ListViewItem>().First(i => i.Text == "SmartLoop").Selected = true;
            TreeView gruppi = Trova<TreeView>(f, "uebGruppoTemplate");
            // The responder fills the new set's name and confirms; the action selects node "100"
            // first, since lnkNuovo works on the selected group.
            ConDialogo(() =>
            {
                Form s = Application.OpenForms.OfType<frmInserisciSet>().FirstOrDefault();
                if (s == null) return false;
                Trova<TextBox>(s, "txtNomeSet").Text = "Notte";
                Trova<Button>(s, "btnOK").PerformClick();
                return true;
            }, () => { gruppi.SelectedNode = gruppi.Nodes[0].Nodes["100"]; Clicca(Trova<LinkLabel>(f, "lnkNuovo")); });
            Assert.True(Directory.Exists(Path.Combine(set, "Objects")));

            ListView sets = Trova<ListView>(f, "lstSetImmagini");
            // Single fails the test if the list holds no "Notte" set or more than one.
            sets.Items.Cast<ListViewItem>().Single(i => i.Text == "Notte").Selected = true;
            LinkLabel elimina = Trova<LinkLabel>(f, "lnkElimina");
            Assert.True(elimina.Visible);

            // Doppio clic sulla cella immagine del primo stato: l'immagine scelta è copiata nel set col nome KEY.
            DataGridView griglia = (DataGridView)Trova<Control>(f, "ugImmagini").Controls[0];
            var ug = Trova<Infragistics.Win.UltraWinGrid.UltraGrid>(f, "ugImmagini");
            ug.ActiveRow = ug.Rows[0];
            griglia.CurrentCell = griglia.Rows[0].Cells["immagine"];
            ConDialogo(ScegliFile(Campo<OpenFileDialog>(f, "openFileDialog1"), immagine),
                () => Alza(griglia, "OnCellDoubleClick", new DataGridViewCellEventArgs(griglia.CurrentCell.ColumnIndex, 0)));
            // 100_10000_1 is the KEY of the first state: template group 100, control group 10000,
            // control 1.
            Assert.True(File.Exists(Path.Combine(set, "Objects", "100_10000_1.bmp")));
            Assert.NotNull(ug.Rows[0].Cells[2].Value);

            // Yes answers the delete confirmation, after which the set's folder and its list entry
            // must both be gone.
            ConDialogo(Messaggio(DialogResult.Yes), () => Clicca(elimina));
            Assert.False(Directory.Exists(set));
            Assert.Empty(sets.Items);
            f.Dispose();
        }
    }
}
