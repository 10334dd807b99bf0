/*
 * Shows the fields of one object, command button, map link or map as a two-column name/value grid
 * and writes edited values back through the matching data class. ImpostaPaginaProprieta parses the
 * selection and loads the record, and Mostra fills the grid while keeping the loaded row in _Riga.
 * btnSalva_Click later rebuilds a record from the grid with Valore and Numero and saves it under
 * the same _Tipo and _ID. The two methods therefore share _Tipo, _ID and _Riga, and saving is
 * enabled only after a row was loaded. After a successful save the open map editor is asked to
 * reload.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace SmartLookConfig
{
    /// <summary>
    /// Proprietà dell'elemento selezionato nell'editor delle mappe (ClassDatabase.SelectedObj): "BTN-id" oggetto
    /// (OGGETTI), "CMD-id" pulsante comando e "LNK-id" collegamento (LINKMAPPE); senza selezione, la mappa IDMappa.
    /// </summary>
    public class frmProprieta : Form
    {
        /// <summary>
        /// Source of the string table that Stringa reads every caption and message from.
        /// </summary>
        private globaldatatype _DatiGlobali;
        /// <summary>
        /// _Tipo and _ID are set by ImpostaPaginaProprieta and reused by btnSalva_Click to pick the
        /// record to write; an empty _Tipo matches no case, so nothing is saved.
        /// </summary>
        private string _Tipo = "";
        private int _ID = 0;
        /// <summary>
        /// Row loaded by Mostra, or null when nothing was loaded, which disables the save button;
        /// Valore also reads it for columns that have no grid row.
        /// </summary>
        private DataRow _Riga;
        private Label lblTipo;
        private DataGridView dgvProprieta;
        private Button btnSalva;

        public frmProprieta(globaldatatype DatiGlobali)
        {
            _DatiGlobali = DatiGlobali;
            InitializeComponent();
            // Captions are looked up by index through Stringa, not hard-coded.
            Text = Stringa(100);
            btnSalva.Text = Stringa(101);
            dgvProprieta.Columns.Add("Proprieta", Stringa(102));
            dgvProprieta.Columns.Add("Valore", Stringa(103));
            // Only the name column is locked here, because Mostra decides row by row whether the
            // value cell is editable; Valore finds rows by this name text.
            dgvProprieta.Columns[0].ReadOnly = true;
        }

        private void InitializeComponent()
        {
            lblTipo = new Label();
            dgvProprieta = new DataGridView();
            btnSalva = new Button();
            SuspendLayout();
            lblTipo.Dock = DockStyle.Top;
            lblTipo.Name = "lblTipo";
            dgvProprieta.Dock = DockStyle.Fill;
            dgvProprieta.Name = "dgvProprieta";
            dgvProprieta.AllowUserToAddRows = false;
            dgvProprieta.AllowUserToDeleteRows = false;
            dgvProprieta.RowHeadersVisible = false;
            dgvProprieta.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            btnSalva.Dock = DockStyle.Bottom;
            btnSalva.Name = "btnSalva";
            btnSalva.Click += new EventHandler(btnSalva_Click);
            ClientSize = new System.Drawing.Size(300, 400);
            Controls.Add(dgvProprieta);
            Controls.Add(lblTipo);
            Controls.Add(btnSalva);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Name = "frmProprieta";
            ResumeLayout(false);
        }

        private string Stringa(int Indice)
        {
            // Every text of this form uses the same first argument, so only Indice changes between
            // lookups.
            return StringheFunct.CercaStringa(20010, _DatiGlobali.StringheGlobali, Indice, true);
        }

        public void ImpostaPaginaProprieta(string sel, int IDMappa)
        {
            // A selection such as "BTN-12" splits into "BTN" and "12"; null or an empty string
            // gives a single part, so the map branch is taken when IDMappa is not 0.
            string[] Selezione = (sel ?? "").Split('-');
            // The grid and _Riga are cleared first, so a record that fails to load leaves an empty
            // grid and a disabled save button instead of the previous item's values.
            dgvProprieta.Rows.Clear();
            _Riga = null;
            // Worked case: sel null with IDMappa 3 gives _Tipo "MAP" and _ID 3, while sel null
            // with IDMappa 0 gives an empty _Tipo that no case matches.
            _Tipo = Selezione.Length == 2 ? Selezione[0] : (IDMappa != 0 ? "MAP" : "");
            _ID = Selezione.Length == 2 ? Convert.ToInt32(Selezione[1]) : IDMappa;
            switch (_Tipo)
            {
                case "BTN":
                    ClassAnagraficaOggetti MyOggetti = new ClassAnagraficaOggetti();
                    if (MyOggetti.Carica(_ID))
                        Mostra(104, MyOggetti.AnagraficaOggetti, "IDOggetto IDTemplate IDCentrale", "Descrizione Icon PathImg DimW DimH PosX PosY");
                    break;
                case "CMD":
                case "LNK":
                    ClassAnagraficaLink MyLink = new ClassAnagraficaLink();
                    // A successful Carica is not enough here: a link with no rows is skipped,
                    // since Mostra reads row 0.
                    if (!MyLink.Carica(_ID) || MyLink.AnagraficaLink.Tables[0].Rows.Count == 0)
                        break;
                    // Command buttons and map links share the link table; the prefix only chooses
                    // which columns are shown and which are editable.
                    if (_Tipo == "CMD")
                        Mostra(105, MyLink.AnagraficaLink, "IDLink CMD_IDCentrale CMD_IndCentrale CMD_IDTemplate CMD_Address CMD_GrpComando CMD_Comando", "Descrizione Attr1 Attr2 Attr3 Attr4 Attr5 Attr6");
                    else
                        Mostra(106, MyLink.AnagraficaLink, "IDLink IDMappaP", "IDMappaF");
                    break;
                case "MAP":
                    ClassAnagraficaMappe MyMappe = new ClassAnagraficaMappe();
                    if (MyMappe.Carica(_ID))
                        Mostra(107, MyMappe.AnagraficaMappe, "IDMappa", "Descrizione PathImg URL");
                    break;
            }
            // Every path that loaded nothing, including an unknown prefix, ends here with no title
            // and saving disabled.
            if (_Riga == null)
                lblTipo.Text = "";
            btnSalva.Enabled = _Riga != null;
        }

        /// <summary>
        /// Fills the grid from the first row of Dati's first table. The names in SolaLettura come
        /// first, then those in Modificabili; both are space-separated lists of column names, and
        /// each name becomes one grid row in that order.
        /// </summary>
        private void Mostra(int Titolo, DataSet Dati, string SolaLettura, string Modificabili)
        {
            _Riga = Dati.Tables[0].Rows[0];
            lblTipo.Text = Stringa(Titolo);
            foreach (string Colonna in (SolaLettura + " " + Modificabili).Split(' '))
            {
                // Values are formatted with the invariant culture, so a double 12.5 shows as
                // "12.5" whatever the system locale, and Numero parses it back the same way.
                int i = dgvProprieta.Rows.Add(Colonna, Convert.ToString(_Riga[Colonna], CultureInfo.InvariantCulture));
                // A column listed in SolaLettura gets a locked value cell; for example IDOggetto
                // is shown but cannot be edited.
                dgvProprieta.Rows[i].Cells[1].ReadOnly = SolaLettura.Split(' ').Contains(Colonna);
            }
        }

        /// <summary>
        /// Returns the grid text for Colonna, or the loaded row's value when the grid has no row of
        /// that name; a cleared cell comes back as an empty string through Convert.ToString.
        /// </summary>
        private string Valore(string Colonna)
        {
            foreach (DataGridViewRow Riga in dgvProprieta.Rows)
                if (Riga.Cells[0].Value.ToString() == Colonna)
                    return Convert.ToString(Riga.Cells[1].Value);
            return Convert.ToString(_Riga[Colonna]);
        }

        private double Numero(string Colonna)
        {
            // The grid text passes through ImpostaFormatoFloatSave1 before an invariant-culture
            // parse; text that does not parse raises FormatException, which btnSalva_Click turns
            // into a message.
            MyModule MyFunct = new MyModule();
            return Convert.ToDouble(MyFunct.ImpostaFormatoFloatSave1(Valore(Colonna)), CultureInfo.InvariantCulture);
        }

        private void btnSalva_Click(object sender, EventArgs e)
        {
            bool Salvato = false;
            // Commits a value still being typed in the current cell; without this, Valore would
            // not see the last edit.
            dgvProprieta.EndEdit();
            switch (_Tipo)
            {
                case "BTN":
                    ClassAnagraficaOggetti MyOggetti = new ClassAnagraficaOggetti();
                    ClassAnagraficaOggetti.UDT_AnagraficaOggetti UDTOggetto = new ClassAnagraficaOggetti.UDT_AnagraficaOggetti();
                    // The key always comes from _ID, since IDOggetto is read-only in the grid.
                    UDTOggetto.IDOggetto = _ID;
                    UDTOggetto.Descrizione = Valore("Descrizione");
                    UDTOggetto.Icon = Valore("Icon");
                    UDTOggetto.PathImg = Valore("PathImg");
                    try
                    {
                        UDTOggetto.DimW = Numero("DimW");
                        UDTOggetto.DimH = Numero("DimH");
                        UDTOggetto.PosX = Numero("PosX");
                        UDTOggetto.PosY = Numero("PosY");
                    }
                    catch (FormatException)
                    {
                        // un valore non numerico: un messaggio e nulla di salvato
                        MessageBox.Show(this, Stringa(108), Text);
                        return;
                    }
                    MyOggetti.UDTAnagraficaOggetti = UDTOggetto;
                    Salvato = MyOggetti.Salva("");
                    break;
                case "CMD":
                    // ModificaComando riscrive anche le colonne CMD_, ModificaLayoutComando tutte le Attr
                    ClassAnagraficaLink MyComando = new ClassAnagraficaLink();
                    ClassAnagraficaLink.UDT_AnagraficaLink UDTLink = new ClassAnagraficaLink.UDT_AnagraficaLink();
                    UDTLink.IDLink = _ID;
                    UDTLink.Descrizione = Valore("Descrizione");
                    UDTLink.CMD_IDCentrale = Valore("CMD_IDCentrale");
                    UDTLink.CMD_IndCentrale = Valore("CMD_IndCentrale");
                    UDTLink.CMD_IDTemplate = Valore("CMD_IDTemplate");
                    UDTLink.CMD_Address = Valore("CMD_Address");
                    UDTLink.CMD_GrpComando = Valore("CMD_GrpComando");
                    UDTLink.CMD_Comando = Valore("CMD_Comando");
                    UDTLink.Attr1 = Valore("Attr1");
                    UDTLink.Attr2 = Valore("Attr2");
                    UDTLink.Attr3 = Valore("Attr3");
                    UDTLink.Attr4 = Valore("Attr4");
                    UDTLink.Attr5 = Valore("Attr5");
                    UDTLink.Attr6 = Valore("Attr6");
                    // Attr7 to Attr10 have no grid row, so Valore returns them from _Riga
                    // unchanged.
                    UDTLink.Attr7 = Valore("Attr7");
                    UDTLink.Attr8 = Valore("Attr8");
                    UDTLink.Attr9 = Valore("Attr9");
                    UDTLink.Attr10 = Valore("Attr10");
                    MyComando.UDTAnagraficaLink = UDTLink;
                    // The && stops at the first failure: the layout update runs only if
                    // ModificaComando returned true, and Salvato is true only when both calls
                    // succeed.
                    Salvato = MyComando.ModificaComando() && MyComando.ModificaLayoutComando();
                    break;
                case "LNK":
                    // A map link saves only its target map, passed as text together with the link
                    // id.
                    Salvato = new ClassAnagraficaLink().ModificaMappaF("", _ID.ToString(), Valore("IDMappaF"));
                    break;
                case "MAP":
                    ClassAnagraficaMappe MyMappe = new ClassAnagraficaMappe();
                    ClassAnagraficaMappe.UDT_AnagraficaMappe UDTMappa = new ClassAnagraficaMappe.UDT_AnagraficaMappe();
                    UDTMappa.IDMappa = _ID;
                    UDTMappa.Descrizione = Valore("Descrizione");
                    UDTMappa.PathImg = Valore("PathImg");
                    UDTMappa.URL = Valore("URL");
                    MyMappe.UDTAnagraficaMappe = UDTMappa;
                    Salvato = MyMappe.Salva("");
                    break;
            }
            // l'editor ridisegna la mappa con i valori salvati
            frmMappeGrafiche Editor = (frmMappeGrafiche)Application.OpenForms["frmMappeGrafiche"];
            // The editor is found by its form name among the open forms; if it is not open, or
            // nothing was saved, no reload happens.
            if (Salvato && Editor != null)
                Editor.RicaricaMappa();
        }
    }
}
