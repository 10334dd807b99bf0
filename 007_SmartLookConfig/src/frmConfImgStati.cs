/*
 * Drives a screen for browsing and editing per-state images of templates. Selecting a header in
 * the list bar loads its groups into the explorer bar. Checking a group lists its image sets,
 * which are the subfolders of the data path under GroupObjects\2\<group key>. Selecting a set
 * fills the grid with one image per state, and double-clicking an image cell overwrites that
 * state's file with a chosen .bmp. Two fields carry state between handlers: gIMGIndex, set by the
 * header selection and used as the set list icon, and gIDTipo, set by the group check and used
 * when creating a set.
 */
using System;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SmartLookConfig
{
    public partial class frmConfImgStati : Form
    {
        
        /// <summary>
        /// Keeps the shared data object, which every localized string and the language index are
        /// read from.
        /// </summary>
        public frmConfImgStati(globaldatatype DatiGlobali)
        {
            InitializeComponent();
            _DatiGlobali = DatiGlobali;
        }

        /// <summary>
        /// Reads section 20005 of the global strings, codes 100 to 109, for labels, links and grid
        /// headers. The grid headers are looked up by column key, so renaming a grid column breaks
        /// this.
        /// </summary>
        public void CaricaLingua()
        {
            lblConfImgStati.Text = StringheFunct.CercaStringa(20005, _DatiGlobali.StringheGlobali, 100, true); 
            lblTemplate.Text = StringheFunct.CercaStringa(20005, _DatiGlobali.StringheGlobali, 101, true); 
            lblSetImmagini.Text = StringheFunct.CercaStringa(20005, _DatiGlobali.StringheGlobali, 102, true); 
            lnkElimina.Text = StringheFunct.CercaStringa(20005, _DatiGlobali.StringheGlobali, 103, true); 
            lnkNuovo.Text = StringheFunct.CercaStringa(20005, _DatiGlobali.StringheGlobali, 104, true);

            ugImmagini.DisplayLayout.Bands[0].Columns["stato"].Header.Caption = StringheFunct.CercaStringa(20005, _DatiGlobali.StringheGlobali, 107, true);
            ugImmagini.DisplayLayout.Bands[0].Columns["valore"].Header.Caption = StringheFunct.CercaStringa(20005, _DatiGlobali.StringheGlobali, 108, true); 
            ugImmagini.DisplayLayout.Bands[0].Columns["immagine"].Header.Caption = StringheFunct.CercaStringa(20005, _DatiGlobali.StringheGlobali, 109, true); 
        }

        #region variabili Globali
        /// <summary>
        /// Key of the last checked explorer item; read by lnkNuovo_LinkClicked to reopen the set
        /// list.
        /// </summary>
        private int gIDTipo;
        /// <summary>
        /// Icon index given to each entry of the set list: 0 or 1, matching the two images in
        /// imageList2.
        /// </summary>
        private int gIMGIndex;
        private globaldatatype _DatiGlobali;
        #endregion;


        /// <summary>
        /// Localizes before loading data so the captions are in place before the first header
        /// appears.
        /// </summary>
        private void frmConfImgStati_Load(object sender, EventArgs e)
        {
            CaricaLingua();
            lblConfImgStati.BackColor = Color.Transparent;
            // Parenting the label to the banner makes its transparent background show the banner
            // image instead of the form.
            lblConfImgStati.Parent = pbBanner;
            CaricaTestateTemplate();
        }

        /// <summary>
        /// Rebuilds the header list from every loaded row, keyed by IDTipo with the description as
        /// text; on failure it shows the message and leaves the list empty.
        /// </summary>
        private void CaricaTestateTemplate()
        {
            try
            {
                int m = 0;
                ClassAnagraficaTestateTemplate Testate = new ClassAnagraficaTestateTemplate();
                // Clearing first drops the designer sample item and any earlier load.
                ulbListaTestateTemplate.Groups[0].Items.Clear();
                if (Testate.CaricaTutti(_DatiGlobali.indice_lingua))
                {
                    for (int i = 0; i < Testate.AnagraficaTestataTemplate.Tables[0].Rows.Count; i++)
                    {
                        // IDTipo 1 to 4 picks large image 0 and 5 to 7 picks image 1. Any other
                        // value keeps m from the previous row, or 0 for the first row; e.g. rows
                        // with types 6 then 9 both get image 1.
                        switch (Convert.ToInt32(Testate.AnagraficaTestataTemplate.Tables[0].Rows[i]["IDTipo"]))
                        {
                            case 1:
                                m = 0;
                                break;
                            case 2:
                                m = 0;
                                break;
                            case 3:
                                m = 0;
                                break;
                            case 4:
                                m = 0;
                                break;
                            case 5:
                                m = 1;
                                break;
                            case 6:
                                m = 1;
                                break;
                            case 7:
                                m = 1;
                                break;
                        }
                        Infragistics.Win.UltraWinListBar.Item item = new Infragistics.Win.UltraWinListBar.Item();
                        item.Appearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisLastWord;
                        item.LargeImageIndex = m;
                        // The key must stay an integer string, because the selection handler
                        // converts it with Convert.ToInt32.
                        item.Key = Testate.AnagraficaTestataTemplate.Tables[0].Rows[i]["IDTipo"].ToString();
                        item.Text = Testate.AnagraficaTestataTemplate.Tables[0].Rows[i]["Descrizione"].ToString();
                        ulbListaTestateTemplate.Groups[0].Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Fills the explorer bar with one group whose items are keyed by IDGruppo; if nothing is
        /// found, the bar is hidden.
        /// </summary>
        private void CaricaGruppiTemlate(int IDTipo)
        {
            try
            {
                ClassAnagraficaGruppoTemplate GruppoTemplate = new ClassAnagraficaGruppoTemplate();
                bool Esiste = false;

                // Hides the set list, grid and links so nothing from the previously selected
                // header stays visible.
                lstSetImmagini.Visible = false;
                lblSetImmagini.Visible = false;
                lnkNuovo.Visible = false;
                lnkElimina.Visible = false;
                ugImmagini.Visible = false;

                uebGruppoTemplate.Groups.Clear();
                Esiste = GruppoTemplate.CaricaPerTipo(IDTipo, _DatiGlobali.indice_lingua);
                if (Esiste)
                {
                    uebGruppoTemplate.Groups.Add("OBJ",StringheFunct.CercaStringa(20005, _DatiGlobali.StringheGlobali, 106, true));
                    // Collapsed while the items are added, then expanded after the loop.
                    uebGruppoTemplate.Groups[0].Expanded = false;
                    for (int i = 0; i < GruppoTemplate.AnagraficaGruppoTemplate.Tables[0].Rows.Count; i++)
                    {
                        uebGruppoTemplate.Groups[0].Items.Add(GruppoTemplate.AnagraficaGruppoTemplate.Tables[0].Rows[i]["IDGruppo"].ToString(), GruppoTemplate.AnagraficaGruppoTemplate.Tables[0].Rows[i]["Descrizione"].ToString());
                    }
                    uebGruppoTemplate.Groups[0].Expanded = true;
                    uebGruppoTemplate.Visible = true;
                }
                else
                {
                    uebGruppoTemplate.Visible = false;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        
        /// <summary>
        /// Lists each subfolder of the group's folder as one set; a missing folder leaves the list
        /// empty.
        /// </summary>
        private void CaricaSetImmagini(int IDTipo)
        {
            try
            {
                MyModule modUtilita = new MyModule();
                ugImmagini.Visible = false;
                string[] SlashSplit;
                // gPercorsoData is joined with hard-coded backslashes; the same layout is rebuilt
                // in CaricaImmagini, ugImmagini_DoubleClickRow and lnkElimina_LinkClicked.
                string PercorsoSet = modUtilita.gPercorsoData() + "\\GroupObjects\\2\\" + IDTipo.ToString();
                lstSetImmagini.Items.Clear();
                if (System.IO.Directory.Exists(PercorsoSet))
                {
                    foreach (string ImmagineSet in System.IO.Directory.GetDirectories(PercorsoSet))
                    {
                        // Splitting on both separators keeps only the folder name; e.g.
                        // "...\GroupObjects\2\12\Blue" gives "Blue".
                        SlashSplit = ImmagineSet.Split('\\', '/');
                        lstSetImmagini.Items.Add(SlashSplit[SlashSplit.Length - 1], gIMGIndex);
                        // The tag carries the group key, so the selection and delete handlers can
                        // rebuild the path without reading gIDTipo.
                        lstSetImmagini.Items[lstSetImmagini.Items.Count - 1].Tag = IDTipo;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

        }


        /// <summary>
        /// Sets gIMGIndex for later set lists. Types 2 and 3, and values outside 1 to 7, leave it
        /// at its previous value.
        /// </summary>
        private void ulbListaTestateTemplate_ItemSelected(object sender, Infragistics.Win.UltraWinListBar.ItemEventArgs e)
        {
             // Convert.ToInt32 throws here if an item key is not numeric; this handler has no try
             // block.
             int Tipo = Convert.ToInt32(e.Item.Key);
             lblDescrizioneTemplate.Text = e.Item.Text;
            CaricaGruppiTemlate(Tipo);
            switch (Tipo)
            {
                case 1:
                    gIMGIndex = 0;
                    break;
                case 2:
                case 3:
                    break;
                case 4:
                    gIMGIndex = 0;
                    break;
                case 5:
                case 6:
                case 7:
                    gIMGIndex = 1;
                    break;
            }
        }

        /// <summary>
        /// Shows the set list and the "Nuovo" link for the checked item. The event is never
        /// cancelled, so each change of check state reloads the sets.
        /// </summary>
        private void uebGruppoTemplate_ItemCheckStateChanging(object sender, Infragistics.Win.UltraWinExplorerBar.CancelableItemEventArgs e)
        {
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem Item = e.Item;
            lstSetImmagini.Visible = true;
            lblSetImmagini.Visible = true;
            lnkNuovo.Visible = true;

            lblSetImmagini.Text = StringheFunct.CercaStringa(20005, _DatiGlobali.StringheGlobali, 102, true) + " '" + Item.Text+ "'" ; 

            // Stored so that creating a new set later reopens the list for this same item.
            gIDTipo = Convert.ToInt32(Item.Key);
            CaricaSetImmagini(Convert.ToInt32(Item.Key));
        }

        /// <summary>
        /// Fills the grid with one row per state of the group, loading each image file found under
        /// the chosen set.
        /// </summary>
        private void CaricaImmagini(int IDGruppoTemplate, string NomeSet)
        {
            try
            {
                ClassAnagraficaGruppoTemplateControlli GruppoTemplateControlli = new ClassAnagraficaGruppoTemplateControlli();
                PictureBox ImgControl;
                MyModule modUtilita = new MyModule();
                string ImgPercorso;
                bool bKo = false;
                ugImmagini.Visible = true;
                // The image style makes the column draw the Image object stored in each row
                // instead of text.
                ugImmagini.DisplayLayout.Bands[0].Columns["immagine"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Image;
                udImmagini.Rows.Clear();
                // True means the state rows were loaded; otherwise the grid stays visible but
                // empty.
                bKo = GruppoTemplateControlli.CaricaControlliTemplate(IDGruppoTemplate, _DatiGlobali.indice_lingua);
                if (bKo)
                {
                    for (int i = 0; i < GruppoTemplateControlli.AnagraficaGruppoTemplateControlli.Tables[0].Rows.Count; i++)
                    {
                        // A temporary PictureBox is used only to load the file into an Image,
                        // which is what goes into the row.
                        ImgControl = new PictureBox();
                        // The IMG value is appended right after the set name with no separator
                        // added in between.
                        ImgPercorso = modUtilita.gPercorsoData() + "\\GroupObjects\\2\\" + IDGruppoTemplate.ToString() + "\\" + NomeSet + GruppoTemplateControlli.AnagraficaGruppoTemplateControlli.Tables[0].Rows[i]["IMG"];
                        if (System.IO.File.Exists(ImgPercorso))
                        {
                            // GDI+ under Mono does not read backslash paths (MONO_IOMAP covers System.IO only).
                            ImgControl.Load(ImgPercorso.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        }
                        else
                        {
                            // A missing file yields an empty image cell instead of an error.
                            ImgControl.Image = null;
                        }
                        // The values must follow the data source column order: state, value,
                        // image, key, set name, group. The last three are hidden columns that the
                        // double-click handler reads by index 3, 4 and 5.
                        udImmagini.Rows.Add(new object[] { GruppoTemplateControlli.AnagraficaGruppoTemplateControlli.Tables[0].Rows[i]["DESCSTATO"], GruppoTemplateControlli.AnagraficaGruppoTemplateControlli.Tables[0].Rows[i]["DESCVALORE"], ImgControl.Image, GruppoTemplateControlli.AnagraficaGruppoTemplateControlli.Tables[0].Rows[i]["KEY"], NomeSet, IDGruppoTemplate.ToString() });
                        ImgControl = null;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// A set may be deleted only when no object refers to "2\&lt;group&gt;\&lt;set&gt;"; e.g.
        /// group 12 and set Blue search for 2\12\Blue.
        /// </summary>
        private Boolean isSetEliminabile(int IDGruppoTemplate, string NomeSet)
        {
            ClassAnagraficaOggetti AnaOggetti = new ClassAnagraficaOggetti();
            string Ricerca = @"2\" + IDGruppoTemplate.ToString() + "\\" + NomeSet;
            return (!AnaOggetti.EsisteOggettoSetImmagini(Ricerca));
        }

        /// <summary>
        /// Loads the selected set and shows "Elimina" only if that set is unused; with no selection
        /// the link is hidden.
        /// </summary>
        private void lstSetImmagini_SelectedIndexChanged(object sender, EventArgs e)
        {
             ListView myListView = (ListView)sender;
            if (myListView.SelectedItems.Count>0)
            {
                int IDGruppoTemplate = Convert.ToInt32(myListView.SelectedItems[0].Tag);
                string Skin = myListView.SelectedItems[0].Text;
                CaricaImmagini(IDGruppoTemplate, Skin);
                lnkElimina.Visible= isSetEliminabile(IDGruppoTemplate, Skin);
            }
            else
            {
                lnkElimina.Visible = false;
            }
        }

        /// <summary>
        /// Acts only when the active cell is column 2, the image column, and rebuilds the target
        /// path from the row's hidden cells.
        /// </summary>
        private void ugImmagini_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            MyModule modUtilita = new MyModule();
            Infragistics.Win.UltraWinGrid.UltraGrid myGrid =(Infragistics.Win.UltraWinGrid.UltraGrid)sender;
            if (myGrid.ActiveCell != null && myGrid.ActiveCell.Column.Index == 2)
            {
                try
                {
                    string[] ImgSplit;
                    string ImgObj = myGrid.ActiveRow.Cells[3].Value.ToString();
                    string ImgSet = myGrid.ActiveRow.Cells[4].Value.ToString();
                    string ImgIDgruppotemplate = myGrid.ActiveRow.Cells[5].Value.ToString();
                    // The destination is GroupObjects\2\<group>\<set>\Objects\<key>; the extension
                    // is added when copying.
                    string ImgPercorso = modUtilita.gPercorsoData() + "\\GroupObjects\\2\\" + ImgIDgruppotemplate + "\\" + ImgSet + "\\Objects\\" + ImgObj;
                    string ImgEstensione;
                    // Resetting the name first makes a cancelled dialog leave FileName empty, so
                    // nothing is copied.
                    openFileDialog1.FileName = "";
                    openFileDialog1.Filter = "Image files(*.bmp)|*.bmp;";
                    openFileDialog1.ShowDialog();
                    if (openFileDialog1.FileName.ToString().Trim() != "")
                    {
                        // The extension is the text after the last dot; e.g. "pic.v2.bmp" gives
                        // "bmp". A name with no dot yields the whole path as the extension.
                        ImgSplit = openFileDialog1.FileName.Split('.');
                        ImgEstensione = ImgSplit[ImgSplit.Length - 1];
                        // Overwrite is true, so an existing image for this state is replaced, and
                        // the grid is then reloaded to show it.
                        System.IO.File.Copy(openFileDialog1.FileName, ImgPercorso + "." + ImgEstensione, true);
                        CaricaImmagini(Convert.ToInt32(ImgIDgruppotemplate), ImgSet);
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            
            }
        }

        /// <summary>
        /// The list is reloaded after the dialog closes, whatever the dialog did.
        /// </summary>
        private void lnkNuovo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmInserisciSet frmInsSet = new frmInserisciSet(gIDTipo, _DatiGlobali);
            frmInsSet.ShowDialog();
            CaricaSetImmagini(gIDTipo);
        }

        /// <summary>
        /// Deletes the selected set folder and everything in it after confirmation; only a Yes
        /// answer deletes, while No and Cancel leave it unchanged.
        /// </summary>
        private void lnkElimina_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MyModule modUtilita = new MyModule ();
            try
            {
                if (lstSetImmagini.SelectedItems.Count > 0)
                {
                    string NomeSet = lstSetImmagini.SelectedItems[0].Text;
                    if (System.Windows.Forms.MessageBox.Show(StringheFunct.CercaStringa(20005, _DatiGlobali.StringheGlobali, 105, true), "", MessageBoxButtons.YesNoCancel) == System.Windows.Forms.DialogResult.Yes)
                    {
                        int IDGruppoTemplate = Convert.ToInt32(lstSetImmagini.SelectedItems[0].Tag);
                        string Path = modUtilita.gPercorsoData() + @"\GroupObjects\2\" + IDGruppoTemplate.ToString() + "\\" + NomeSet;
                        System.IO.Directory.Delete(Path, true);
                        CaricaSetImmagini(IDGruppoTemplate);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }


        }



    }
}
