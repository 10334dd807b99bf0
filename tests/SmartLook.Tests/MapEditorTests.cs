/*
 * Drives the map editor end to end through its own toolbar items, simulated mouse events and modal
 * dialogs, then checks with direct SQL what was written to the MAPPE, OGGETTI and LINKMAPPE
 * tables. The constructor seeds the data folder with a blank map image, an icon folder and one
 * network, one panel and one panel row, so inserted objects have a template to attach to. The
 * helpers find controls by name and raise protected Control events by reflection. The first test
 * carries state from step to step and ends by reopening the editor. The second starts from rows
 * inserted directly and deletes a map.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using SmartLookConfig;
using Xunit;
using static SmartLook.Tests.Puntatore;

namespace SmartLook.Tests
{
    // Editor delle mappe (frmMappeGrafiche con ClassDatabase, frmInserisciMappa, frmInserisciComando, frmProprieta).
    public class MapEditorTests : ConfiguratoreTest
    {
        /// <summary>
        /// Runs before each test. The blank 80 x 60 image saved as NoIMG.jpg is the path a new map
        /// receives. The GroupObjects folder becomes an object's Icon, and the RIGHECENTRALI row
        /// supplies template 102001 and the description 'Rivelatore ingresso' that the first test
        /// expects.
        /// </summary>
        public MapEditorTests()
        {
            using (var img = new Bitmap(80, 60)) img.Save(Path.Combine(dati, "Maps", "NoIMG.jpg"));
            Directory.CreateDirectory(Path.Combine(dati, "GroupObjects", "2", "110", "Standard"));
            TestData.Esegui(dati, "INSERT INTO RETI (IDRete, Descrizione, OffsetPortIPC, Tipo) VALUES (1, 'Rete 1', 1, 1);" +
                "INSERT INTO CENTRALI (IDCentrale, Descrizione, Indirizzo, IDRete, Tipo, Pin) VALUES (1, 'Centrale 1', 1, 1, 1, '');" +
                "INSERT INTO RIGHECENTRALI VALUES (1, 1, 102001, 'Rivelatore ingresso');");
        }

        /// <summary>
        /// Calls a protected On... method of Control by name through reflection, so the control
        /// raises its event as if the user had acted. 'metodo' must name a non-public instance
        /// method that takes one argument.
        /// </summary>
        static void Evento(Control c, string metodo, EventArgs e) =>
            typeof(Control).GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });

        /// <summary>
        /// Looks through the ToolStrips placed directly on the form and returns the first that has
        /// an item with this name. First throws if none has it.
        /// </summary>
        static ToolStripItem Voce(Form f, string nome) =>
            f.Controls.OfType<ToolStrip>().Select(t => t.Items[nome]).First(v => v != null);

        static PictureBox Mappa(Form f) => Trova<PictureBox>(f, "pbMonitor");

        static UltraComboEditor Elenco(Form f) => Trova<UltraComboEditor>(f, "cmbMappe");

        /// <summary>
        /// Map elements are children of the picture box, named after their id. Id 1 can name both a
        /// PictureBox object and a Button link, so the type parameter tells them apart; Single
        /// throws on zero or several matches.
        /// </summary>
        static T Elemento<T>(Form f, object id) where T : Control =>
            Mappa(f).Controls.OfType<T>().Single(c => c.Name == id.ToString());

        // Clic sulla mappa dopo un pulsante "Inserisci ...".
        static void Metti(Form f, string voce, int x, int y)
        {
            // The toolbar item picks what to insert, and the left click at (x, y) on the map then
            // places it.
            Voce(f, voce).PerformClick();
            Evento(Mappa(f), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        frmMappeGrafiche Apri()
        {
            // A manual position at the origin gives the form a fixed place on screen, which the
            // drags on the resize frame depend on because they work in screen points.
            var f = new frmMappeGrafiche(main.DatiGlobali) { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
            f.Show(); Pump();
            return f;
        }

        object Valore(string sql) => TestData.Valore(dati, sql);

        [Fact]
        public void MappeOggettiCollegamentiEComandiSiSalvanoESiRitrovano()
        {
            frmMappeGrafiche ed = Apri();
            // Two maps are created in turn, getting ids 1 and 2; the second created becomes
            // current.
            foreach (string nome in new[] { "Piano terra", "Primo piano" })
            {
                ed.Controls.Find("txtDescrizioneMappa", true)[0].Text = nome;
                ((Button)ed.Controls.Find("btnCreaMappa", true)[0]).PerformClick(); Pump();
            }
            Assert.Equal(@"\Maps\NoIMG.jpg", Valore("SELECT PathImg FROM MAPPE WHERE IDMappa=2"));
            Assert.Equal(2, ed.CurrentMap);
            ((UltraComboEditor)ed.Controls.Find("cmbMappe", true)[0]).Value = "1"; Pump();
            Assert.Equal(1, ed.CurrentMap);

            // oggetto della centrale e collegamento: stesso id 1 in tabelle diverse
            Metti(ed, "tsbOggetto", 100, 100);
            // The object and the link both get id 1, because they are numbered in separate tables.
            // The link starts with IDMappaF 0 and an empty Tipo.
            Metti(ed, "tsbLink", 300, 100); Pump();
            Assert.Equal(@"2\110\Standard", Valore("SELECT Icon FROM OGGETTI WHERE IDOggetto=1 AND IDMappa=1 AND IDTemplate=102001 AND IDCentrale=1"));
            Assert.Equal(@"\Objects\110_11000_1.bmp", Valore("SELECT PathImg FROM OGGETTI WHERE IDOggetto=1"));
            Assert.Equal(0, Valore("SELECT IDMappaF FROM LINKMAPPE WHERE IDLink=1 AND IDMappaP=1 AND Tipo=''"));

            // riquadro: ridimensiona e sposta l'oggetto, salvato al rilascio come frazioni della mappa
            PictureBox pb = Mappa(ed), ogg = Elemento<PictureBox>(ed, 1);
            // Clicking the object shows a single ResizeControl frame on the map. Its NodeBR node
            // resizes the object and its pnlLineU edge moves it.
            Evento(ogg, "OnClick", EventArgs.Empty); Pump();
            Control frame = pb.Controls.OfType<BeldaZa.ResizeControl>().Single();
            Size prima = ogg.Size;
            // Dragging the bottom-right node by (30, 20) grows the object by exactly that.
            // Dragging the top edge by (40, 30) then moves it without resizing it, as the size
            // check shows.
            Drag(frame.Controls["NodeBR"].PointToScreen(new Point(4, 4)), 30, 20);
            Drag(frame.Controls["pnlLineU"].PointToScreen(new Point(20, 2)), 40, 30);
            Assert.Equal(new Size(prima.Width + 30, prima.Height + 20), ogg.Size);
            // Sizes and positions are stored as fractions of the picture box, compared to six
            // decimals. For example, a 30 pixel wide object on a 600 pixel map is stored as DimW
            // 0.05.
            Rectangle atteso = ogg.Bounds;
            Assert.Equal((double)atteso.Width / pb.Width, (double)Valore("SELECT DimW FROM OGGETTI WHERE IDOggetto=1"), 6);
            Assert.Equal((double)atteso.Top / pb.Height, (double)Valore("SELECT PosY FROM OGGETTI WHERE IDOggetto=1"), 6);

            // Ctrl+clic sul collegamento senza mappa: frmInserisciMappa sceglie la mappa 2; il secondo la apre
            Button lnk = Elemento<Button>(ed, 1);
            // With TastoCtr set, clicking a link that has no target opens frmInserisciMappa. Its
            // combo holds a single map, 2, and OK stores that as IDMappaF.
            ConModale(() => { ed.TastoCtr = true; lnk.PerformClick(); }, "frmInserisciMappa", d =>
            {
                var cmb = (UltraComboEditor)d.Controls["cmbMappe"];
                Assert.Equal(1, cmb.Items.Count);
                cmb.Value = "2";
                ((Button)d.Controls["btnOK"]).PerformClick();
            });
            Assert.Equal(2, Valore("SELECT IDMappaF FROM LINKMAPPE WHERE IDLink=1"));
            // Now that the link has a target, the same Ctrl+click opens map 2, and tsbMappaSu goes
            // back to map 1. The combo text follows each change.
            ed.TastoCtr = true; lnk.PerformClick(); Pump();
            Assert.Equal(2, ed.CurrentMap);
            Assert.Equal("Primo piano", Elenco(ed).Text);
            Voce(ed, "tsbMappaSu").PerformClick(); Pump();
            Assert.Equal(1, ed.CurrentMap);
            Assert.Equal("Piano terra", Elenco(ed).Text);

            // pulsante comando e wizard: Avanti, descrizione, Avanti, Fine (centrale, oggetto, gruppo e comando già scelti)
            Metti(ed, "tsbBottone", 100, 300);
            // Ctrl+click on the new command button opens the wizard with panel, object, group and
            // command already chosen, so only the description is typed.
            ConModale(() => { ed.TastoCtr = true; Elemento<Button>(ed, 2).PerformClick(); }, "frmInserisciComando", d =>
            {
                ((Button)d.Controls.Find("btnNext", true)[0]).PerformClick();
                d.Controls.Find("txtDescrizione", true)[0].Text = "Tacita";
                ((Button)d.Controls.Find("btnNext", true)[0]).PerformClick();
                ((Button)d.Controls.Find("btnFine", true)[0]).PerformClick();
            });
            // The chosen command is saved in the CMD_ columns of the button's LINKMAPPE row, and
            // the button shows the description as its text.
            Assert.Equal("Tacita", Valore("SELECT Descrizione FROM LINKMAPPE WHERE IDLink=2 AND Tipo='BTN' AND CMD_IDCentrale='1' AND CMD_IDTemplate='110' AND CMD_Address='2001'"));
            Assert.NotEqual("", Valore("SELECT CMD_Comando FROM LINKMAPPE WHERE IDLink=2"));
            Assert.Equal("Tacita", Elemento<Button>(ed, 2).Text);

            // proprietà dell'oggetto selezionato: con DimH non numerico un messaggio e nulla di salvato
            Evento(Elemento<PictureBox>(ed, 1), "OnClick", EventArgs.Empty);
            Voce(ed, "tsbProprieta").PerformClick(); Pump();
            // The property form is found by name among the open forms. 'cella' returns the value
            // cell of the grid row whose first cell matches the property name.
            Form prop = Application.OpenForms["frmProprieta"], msg = null;
            var griglia = (DataGridView)prop.Controls["dgvProprieta"];
            Func<string, DataGridViewCell> cella = n => griglia.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == n).Cells[1];
            object dimH = cella("DimH").Value;
            cella("Descrizione").Value = "Rivelatore sala";
            // A non-numeric DimH makes Salva show a message box and save nothing, not even the
            // valid description. Restoring the old value lets the next Salva store it.
            cella("DimH").Value = "abc";
            ConModale(() => ((Button)prop.Controls["btnSalva"]).PerformClick(), "MessageBoxForm", d => (msg = d).DialogResult = DialogResult.OK);
            Assert.NotNull(msg);
            Assert.Equal("Rivelatore ingresso", Valore("SELECT Descrizione FROM OGGETTI WHERE IDOggetto=1"));
            cella("DimH").Value = dimH;
            ((Button)prop.Controls["btnSalva"]).PerformClick(); Pump();
            Assert.Equal("Rivelatore sala", Valore("SELECT Descrizione FROM OGGETTI WHERE IDOggetto=1"));
            // senza selezione la mappa: rinominata, l'elenco la nomina col nome nuovo
            Voce(ed, "tsbMappaSu").PerformClick(); Voce(ed, "tsbProprieta").PerformClick(); Pump();
            // 'cella' still reads the grid of the form found earlier, so this step relies on that
            // open property form now showing the map's rows.
            cella("Descrizione").Value = "Ingresso";
            ((Button)prop.Controls["btnSalva"]).PerformClick(); Pump();
            Assert.Equal("Ingresso", Elenco(ed).Text);
            prop.Close();

            // elimina il collegamento dal suo menu: resta l'oggetto con lo stesso id
            Elemento<Button>(ed, 1).ContextMenuStrip.Items[0].PerformClick(); Pump();
            // The first context menu item removes only the link; the PictureBox that shares id 1
            // stays.
            Assert.Equal(0L, Valore("SELECT Count(*) FROM LINKMAPPE WHERE IDLink=1"));
            Assert.Empty(Mappa(ed).Controls.OfType<Button>().Where(b => b.Name == "1"));
            ed.Close();

            // riaperto: la mappa 1 con l'oggetto spostato e il pulsante
            ed = Apri();
            Assert.Equal(1, ed.CurrentMap);
            // The bounds must equal those captured after the drag, so the stored fractions convert
            // back to the same pixels.
            Assert.Equal(atteso, Elemento<PictureBox>(ed, 1).Bounds);
            Assert.Equal("Tacita", Elemento<Button>(ed, 2).Text);
            Assert.Empty(Mappa(ed).Controls.OfType<Button>().Where(b => b.Name == "1"));
            ed.Close();
        }

        [Fact]
        public void EliminaMappaConfermataTogliePureOggettiECollegamenti()
        {
            // Map 2 holds one object, and map 1 holds one link pointing to map 2.
            TestData.Esegui(dati, "INSERT INTO MAPPE VALUES (1, 'Piano terra', '', ''), (2, 'Primo piano', '', '');" +
                "INSERT INTO OGGETTI (IDOggetto, IDMappa, DimW, DimH, PosX, PosY) VALUES (1, 2, 0.1, 0.1, 0.1, 0.1);" +
                "INSERT INTO LINKMAPPE (IDLink, IDMappaP, IDMappaF, DimW, DimH, PosX, PosY, Tipo) VALUES (1, 1, 2, 0.1, 0.1, 0.5, 0.5, '');");
            // pagina mostrata due volte dal menu di frmMain (dopo il login), poi un dialogo
            ConModale(main.Show, "frmLogin", d => { Trova<Control>(d, "txtNomeUtente").Text = "ADMIN"; Trova<Control>(d, "txtPassword").Text = "admin"; Premi(d, "btnLogin"); });
            // The menu item whose Tag starts with 20002 opens the map editor page. It is clicked
            // twice, and the editor is then looked up by its form name.
            ToolStripItem pagina = main.MainMenuStrip.Items.Cast<ToolStripItem>().Single(v => ((int[])v.Tag)[0] == 20002);
            pagina.PerformClick(); pagina.PerformClick(); Pump();
            var ed = (frmMappeGrafiche)Application.OpenForms["frmMappeGrafiche"];
            // While map 1 is shown, the delete item is hidden.
            Assert.False(Voce(ed, "tsbEliminaMappa").Visible);
            ((UltraComboEditor)ed.Controls.Find("cmbMappe", true)[0]).Value = "2"; Pump();
            Voce(ed, "tsbProprieta").PerformClick(); Pump();
            ConModale(() => Voce(ed, "tsbEliminaMappa").PerformClick(), "MessageBoxForm", d => d.DialogResult = DialogResult.Yes);
            // le proprietà aperte sulla mappa eliminata si chiudono: il loro Salva la rimetterebbe in MAPPE
            Assert.Null(Application.OpenForms["frmProprieta"]);
            // The sum is zero only if map 2, its object and the link that pointed to it are all
            // gone. The editor then falls back to map 1.
            Assert.Equal(0L, Valore("SELECT (SELECT Count(*) FROM MAPPE WHERE IDMappa=2) + (SELECT Count(*) FROM OGGETTI) + (SELECT Count(*) FROM LINKMAPPE)"));
            Assert.Equal(1, ed.CurrentMap);
            main.Close();
        }
    }
}
