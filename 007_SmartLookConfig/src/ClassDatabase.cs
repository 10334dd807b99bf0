/*
 * Turns map records from an OLE DB database into a live map editor and keeps those records in step
 * with what is drawn. Maps, objects and links are read from the database and rebuilt as PictureBox
 * and Button controls over a monitor picture box. Positions and sizes are stored as fractions of
 * that picture box and multiplied back on load. Clicks either select a control for the shared
 * resize control, or, when the monitor form's TastoCtr flag is set, open a linked map or an editor
 * dialog. Other methods load lookup datasets, pick object images from control states in a shared
 * dictionary, walk parent links between maps, and find pages for a control value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO.Ports;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Management;
using BeldaZa;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using TalmenexNetLib;
using Personal;

namespace SmartLookConfig
{
    /// <summary>
    /// One instance holds the controls, datasets and state dictionary it was built with. Methods
    /// that draw or edit the map read those fields, so the instance must come from a constructor
    /// that set them.
    /// </summary>
    public class ClassDatabase
    {
        #region "DICHIARAZIONI DI VARIABILI GLOBALI DELLA CLASSE"

        private System.Windows.Forms.Panel _pnlMonitoring;
        private System.Windows.Forms.PictureBox _pbMonitor;
        private System.Windows.Forms.Panel _pnlBrowse;
        private System.Windows.Forms.WebBrowser _WBrowser;
        private System.Windows.Forms.ToolTip _toolTip1;
        private int _gPortaPartenza;
        /// <summary>
        /// Owner form of the map. ResizeCtr reads and clears its TastoCtr flag and reads and writes
        /// its CurrentMap. It is also the owner of the editor dialogs and the target of the wait
        /// cursor.
        /// </summary>
        private frmMappeGrafiche _Monitor;
        /// <summary>
        /// Maps "IDOggetto#CodiceGruppo" keys to the latest control value. SearchBlinkKey writes it
        /// and TrovaImmagineOggettoTiny reads it. The caller's dictionary object is stored as
        /// given, so updates made here are visible to whoever passed it in.
        /// </summary>
        private Dictionary<string, string> _StateMonitor;

        /// <summary>
        /// Shared resize/selection control that is bound to whichever control was clicked last.
        /// PulisciPannello replaces it with a new instance, so the one passed to the constructor is
        /// only used until the first panel clear.
        /// </summary>
        private BeldaZa.ResizeControl _resizeControl1;
        private System.Data.DataSet _dsTemplateAzioni;
        /// <summary>
        /// Dataset searched by TrovaImmagineOggettoTiny during CaricaMappa. It needs the IDOggetto,
        /// Priorita, CodiceGruppo, Controllo and PATHIMG columns that
        /// CaricaDatasetControlloImmagine produces.
        /// </summary>
        private System.Data.DataSet _dsGrpCtr;
        /// <summary>
        /// Object rows filtered by ModificaStatoOggettiMappa on Identificatore and IDMappa, which
        /// also reads the IDOggetto, Icon and PathImg columns. That matches the shape of
        /// CaricaDatasetOggettiTemplate's result.
        /// </summary>
        private System.Data.DataSet _dsOggettiTemplate;
        private System.Data.DataSet _dsTemplateControlli;
        /// <summary>
        /// Toolbar whose items CaricaMappa shows and hides by position, indexes 0 through 13. A
        /// toolbar with fewer than 14 items makes CaricaMappa throw, and it ends in CaricaMappa's
        /// message box.
        /// </summary>
        private System.Windows.Forms.ToolStrip _tsTOP;
        /// <summary>
        /// Current selection as "&lt;prefix&gt;-&lt;control name&gt;". The prefix is BTN for an
        /// object picture, CMD for a command button and LNK for a map link; the value is "" after a
        /// TastoCtr action. AggiornaFormProprieta forwards it to the properties form.
        /// </summary>
        public string SelectedObj = "";

        private globaldatatype _DatiGlobali;

       

        #endregion

        /// <summary>
        /// Full constructor, and the only one that sets the picture box, panels, toolbar, datasets
        /// and resize control that the map methods use. The ref parameters only pass the current
        /// references: the fields keep those objects and do not follow later reassignment of the
        /// caller's variables. _StateMonitor stays null here.
        /// </summary>
        public ClassDatabase(ref System.Windows.Forms.Panel pnlMonitoring,
                             ref System.Windows.Forms.PictureBox pbMonitor,
                             ref System.Windows.Forms.Panel pnlBrowse,
                             ref System.Windows.Forms.WebBrowser WBrowser,
                             ref System.Windows.Forms.ToolTip toolTip1,
                             frmMappeGrafiche Monitor,
                             int gPortaPartenza,
                             System.Data.DataSet dsTemplateAzioni,
                             System.Data.DataSet dsGrpCtr,
                             System.Data.DataSet dsOggettiTemplate,
                             System.Data.DataSet dsTemplateControlli,
                             BeldaZa.ResizeControl resizeControl1,
                             System.Windows.Forms.ToolStrip tsTOP,
                             globaldatatype DatiGlobali)
        {
            _pnlMonitoring = pnlMonitoring;
            _pbMonitor = pbMonitor;
            _pnlBrowse = pnlBrowse;
            _WBrowser = WBrowser;
            _toolTip1 = toolTip1;
            _Monitor = Monitor;
            _gPortaPartenza = gPortaPartenza;
            _dsTemplateAzioni = dsTemplateAzioni;
            _dsTemplateControlli = dsTemplateControlli;
            _dsGrpCtr = dsGrpCtr;
            _dsOggettiTemplate = dsOggettiTemplate;
            _resizeControl1 = resizeControl1;
            _tsTOP = tsTOP;
            _DatiGlobali = DatiGlobali;



        }

        /// <summary>
        /// Sets only _DatiGlobali. Methods that touch map controls, datasets or _StateMonitor would
        /// hit null fields on an instance built this way.
        /// </summary>
        public ClassDatabase(globaldatatype DatiGlobali)
        {
            _DatiGlobali = DatiGlobali;
        }

        /// <summary>
        /// Sets the state dictionary and _DatiGlobali only. This is what SearchBlinkKey and
        /// TrovaImmagineOggettoTiny need, but not the map-drawing fields.
        /// </summary>
        public ClassDatabase(Dictionary<string, string> StateMonitor, globaldatatype DatiGlobali)
        {
            _StateMonitor = StateMonitor;
            _DatiGlobali = DatiGlobali;
        }


        #region "FUNZIONI E METODI PER LA MANIPOLAZIONE DEGLI OGGETTI SULLA MAPPA"

        /// <summary>
        /// Click handler for object pictures. It binds the shared resize control to the clicked
        /// PictureBox, records the selection and refreshes an open properties form with map id 0.
        /// </summary>
        private void ResizeObj(System.Object sender, System.EventArgs e)
        {
            System.Windows.Forms.PictureBox MyObj = new System.Windows.Forms.PictureBox();
            MyObj = ((System.Windows.Forms.PictureBox)(sender));
            _resizeControl1.BindControl(MyObj);
            _resizeControl1.Visible = true;

            // Object pictures are recorded with the BTN prefix, while command buttons get CMD in
            // ResizeCtr. The properties form receives these strings as they are.
            SelectedObj = "BTN" + "-" + MyObj.Name;

            AggiornaFormProprieta(0);
        }

        /// <summary>
        /// Saves a button's current geometry as fractions of the monitor picture box. For example,
        /// Left 200 and Width 80 on an 800-pixel-wide box become PosX 0.25 and DimW 0.1.
        /// CaricaMappa and RicaricaDimMappa multiply the fractions back by whatever size the box
        /// has later.
        /// </summary>
        private void ModificaPosizioneDimensioniLink(System.Windows.Forms.Button Mybtn)
        {
            ClassAnagraficaLink MyLink = new ClassAnagraficaLink();
            ClassAnagraficaLink.UDT_AnagraficaLink UDT_MyLink = new ClassAnagraficaLink.UDT_AnagraficaLink();
            MyModule MyFunct = new MyModule();

            string strButtonName = Mybtn.Name;
            // Height and Top are divided by the box height, and Width and Left by the box width. A
            // zero-sized picture box gives infinity or NaN here rather than an exception, because
            // this is double division.
            double dblbtnWidth = System.Convert.ToDouble(Mybtn.Width) / System.Convert.ToDouble(_pbMonitor.Width);
            double dblbtnHeigth = System.Convert.ToDouble(Mybtn.Height) / System.Convert.ToDouble(_pbMonitor.Height);
            double dblbtnLeft = System.Convert.ToDouble(Mybtn.Left) / System.Convert.ToDouble(_pbMonitor.Width);
            double dblbtnTop = System.Convert.ToDouble(Mybtn.Top) / System.Convert.ToDouble(_pbMonitor.Height);

            // The button's Name must be the numeric link id. Any other name makes Convert.ToInt32
            // throw a FormatException, which is not caught in this method.
            UDT_MyLink.IDLink = System.Convert.ToInt32(strButtonName);
            // double.ToString() formats with the current culture, so the text handed to
            // ImpostaFormatoFloatSave carries that culture's decimal separator.
            UDT_MyLink.DimW = MyFunct.ImpostaFormatoFloatSave(dblbtnWidth.ToString());
            UDT_MyLink.DimH = MyFunct.ImpostaFormatoFloatSave(dblbtnHeigth.ToString());
            UDT_MyLink.PosX = MyFunct.ImpostaFormatoFloatSave(dblbtnLeft.ToString());
            UDT_MyLink.PosY = MyFunct.ImpostaFormatoFloatSave(dblbtnTop.ToString());

            // The record sent to Salva carries empty colour fields together with the new geometry.
            // What Salva does with them depends on ClassAnagraficaLink.
            UDT_MyLink.Color1 = "";
            UDT_MyLink.Color2 = "";
            UDT_MyLink.Color3 = "";
            UDT_MyLink.Color4 = "";
            UDT_MyLink.Color5 = "";
            UDT_MyLink.Color6 = "";
            UDT_MyLink.Color7 = "";
            UDT_MyLink.Color8 = "";
            UDT_MyLink.Color9 = "";
            UDT_MyLink.Color10 = "";

            // A Tag of "BTN" marks a command button, whose caption is kept as the description. A
            // map link's Tag holds its target map id, so a map link gets an empty description.
            if (Mybtn.Tag.ToString() == "BTN")
            {
                UDT_MyLink.Descrizione = Mybtn.Text;
            }
            else
            {
                UDT_MyLink.Descrizione = "";
            }

            // Command fields go out as empty strings and CMD_IDMacro as 0. They travel in the same
            // record as the geometry.
            UDT_MyLink.CMD_IDMacro = 0;
            UDT_MyLink.CMD_IDCentrale = "";
            UDT_MyLink.CMD_IndCentrale = "";
            UDT_MyLink.CMD_IDTemplate = "";
            UDT_MyLink.CMD_Address = "";
            UDT_MyLink.CMD_GrpComando = "";
            UDT_MyLink.CMD_Comando = "";


            MyLink.UDTAnagraficaLink = UDT_MyLink;
            // Salva receives the filled record through the UDTAnagraficaLink property set just
            // above. The empty-string argument is passed as it stands.
            MyLink.Salva("");
        }

        /// <summary>
        /// Click handler for map links and command buttons, with two modes. With _Monitor.TastoCtr
        /// set, it acts on the control: it edits a command or opens or creates the target map.
        /// Otherwise it only selects the control for resizing. Either way, it finishes by
        /// refreshing an open properties form.
        /// </summary>
        public void ResizeCtr(System.Object sender, System.EventArgs e)
        {
            ClassAnagraficaLink MyAnagLink = new ClassAnagraficaLink();
            System.Windows.Forms.Button MyObj = new System.Windows.Forms.Button();
            int intMyMap = 0;
            bool blnFind;

            MyObj = ((System.Windows.Forms.Button)(sender));

            // The action mode runs once per set flag: the flag is cleared straight away, so the
            // next plain click selects instead of acting.
            if (_Monitor.TastoCtr)
            {
                _Monitor.Cursor = Cursors.WaitCursor;
                _Monitor.TastoCtr = false;
                switch (MyObj.Tag.ToString())
                {
                    case "BTN":
                        // The command editor only opens when the link record is found and its
                        // CMD_IDCentrale is DBNull or an empty string. A record with a non-empty
                        // CMD_IDCentrale leads to no dialog, and only the cursor and selection are
                        // reset.
                        blnFind = MyAnagLink.Carica(System.Convert.ToInt32(MyObj.Name));

                        if (blnFind == true)
                        {
                            if (MyAnagLink.AnagraficaLink.Tables[0].Rows[0]["CMD_IDCentrale"] != System.DBNull.Value)
                            {
                                if (MyAnagLink.AnagraficaLink.Tables[0].Rows[0]["CMD_IDCentrale"].ToString() == "")
                                {
                                    // The dragged geometry is saved before the dialog because
                                    // CaricaMappa then rebuilds every control from the database.
                                    // Without the save, the reload would put the button back where
                                    // it was last stored.
                                    ModificaPosizioneDimensioniLink(MyObj);

                                    frmInserisciComando MyForm = new frmInserisciComando(MyObj.Name,_DatiGlobali);
                                    MyForm.ShowDialog(_Monitor);
                                    // Reloads the map that is current on the monitor form, so the
                                    // edited command button is redrawn from its stored record.
                                    CaricaMappa(ref _pnlMonitoring, ref _pbMonitor, _toolTip1, _Monitor.CurrentMap);
                                }
                            }
                            else
                            {
                                ModificaPosizioneDimensioniLink(MyObj);

                                frmInserisciComando MyForm = new frmInserisciComando(MyObj.Name, _DatiGlobali);
                                MyForm.ShowDialog(_Monitor);
                                CaricaMappa(ref _pnlMonitoring, ref _pbMonitor, _toolTip1, _Monitor.CurrentMap);

                            }
                        }
                        break;
                    // Any Tag other than "BTN" is parsed as the target map id. An empty Tag, as
                    // CaricaMappa produces for a link with no target map, makes Convert.ToInt32
                    // throw a FormatException that this method does not catch.
                    default:
                        //QUI POSSO ANDARE SULLA MAPPA SUCCESSIVA O NUOVA
                        intMyMap = System.Convert.ToInt32(MyObj.Tag);
                        // EsisteMappa opens its own connection and returns true when at least one
                        // MAPPE row has this id.
                        if (EsisteMappa(intMyMap.ToString()))
                        {
                            //CARICO LA MAPPA
                            _Monitor.CurrentMap = intMyMap;
                            // CurrentMap is updated before the reload, so later reloads from the
                            // command branch use the newly opened map.
                            CaricaMappa(ref _pnlMonitoring, ref _pbMonitor, _toolTip1, intMyMap);

                        }
                        else
                        {
                            // The geometry is saved first here too, so the map-creation dialog and
                            // later loads see the link where it was dropped.
                            ModificaPosizioneDimensioniLink(MyObj);

                            //DEVO CREARLA
                            frmInserisciMappa MyForm = new frmInserisciMappa(MyObj.Name, _DatiGlobali);
                            MyForm.ShowDialog(_Monitor);
                            // The Tag takes whatever CaricaMappaFiglia returns for this link. The
                            // next click parses that value as the target map id and finds the map
                            // if the dialog created it.
                            MyObj.Tag = MyAnagLink.CaricaMappaFiglia(MyObj.Name);
                        }
                        break;
                }

                // After an action, the cursor is restored and the selection cleared. The
                // properties form is therefore refreshed with an empty SelectedObj.
                _Monitor.Cursor = Cursors.Default;
                SelectedObj = "";
            }
            else
            {
                // In selection mode nothing is saved; the resize control is only bound and shown
                // on the clicked button.
                _resizeControl1.BindControl(MyObj);
                _resizeControl1.Visible = true;
                if (MyObj.Tag.ToString() == "BTN")
                {
                    SelectedObj = "CMD" + "-" + MyObj.Name;
                }
                else
                {
                    SelectedObj = "LNK" + "-" + MyObj.Name;
                }

            }

            // intMyMap is 0 except in the link branch of action mode, where it holds the parsed
            // target map id whether or not that map existed.
            AggiornaFormProprieta(intMyMap);
        }

        /// <summary>
        /// Handler for a link's delete menu item. The item's Tag holds the link id, and that id is
        /// also the Button's Name. Any exception is swallowed, so a failing delete leaves no
        /// message, and the control stays if Elimina threw before the removal.
        /// </summary>
        public void EliminaLink(System.Object sender, System.EventArgs e)
        {
            try
            {
                ClassAnagraficaLink MyAnagLink = new ClassAnagraficaLink();

                System.Windows.Forms.ToolStripItem MyObj = ((System.Windows.Forms.ToolStripItem)(sender));

                // Controls.Find with false searches only the picture box's direct children. Of the
                // matches, only the first Button is taken, so a PictureBox that shares the numeric
                // name is left alone.
                System.Windows.Forms.Button MyImage = ((System.Windows.Forms.Button)Array.Find(_pbMonitor.Controls.Find(System.Convert.ToString(MyObj.Tag), false), c => c is System.Windows.Forms.Button)); // oggetti e link possono avere lo stesso id
                string strKeyEl = MyObj.Tag.ToString();
                MyAnagLink.Elimina("", System.Convert.ToInt32(strKeyEl));
                // The control is removed from the picture box but not disposed here.
                _pbMonitor.Controls.Remove(MyImage);
                // Hidden because it may still be bound to the control that was just removed.
                _resizeControl1.Visible = false;
            }
            catch
            { 
            }
        }

        /// <summary>
        /// Same flow as EliminaLink for objects. The database record is deleted through
        /// ClassAnagraficaOggetti and the first PictureBox child with the id as its name is
        /// removed.
        /// </summary>
        public void EliminaOggetto(System.Object sender, System.EventArgs e)
        {
            try
            {
                ClassAnagraficaOggetti MyAnaObj = new ClassAnagraficaOggetti();

                System.Windows.Forms.ToolStripItem MyObj = ((System.Windows.Forms.ToolStripItem)(sender));

                System.Windows.Forms.PictureBox MyImage = ((System.Windows.Forms.PictureBox)Array.Find(_pbMonitor.Controls.Find(System.Convert.ToString(MyObj.Tag), false), c => c is System.Windows.Forms.PictureBox));
                string strKeyEl = MyObj.Tag.ToString();
                MyAnaObj.Elimina("", System.Convert.ToInt32(strKeyEl));
                _pbMonitor.Controls.Remove(MyImage);
                _resizeControl1.Visible = false;
            }
            catch
            { }
        }

        private void MostraStatoControlloOggetti(object sender, EventArgs e)
        { }

        private void InviaComando(System.Object sender, System.EventArgs e)
        { }
        #endregion

        #region "FUNZIONI E METODI PER LA MANIPOLAZIONE DEI DATI DI CONFIGURAZIONE"

        /// <summary>
        /// Rebuilds the action menu for one template from an actions dataset shaped like
        /// CaricaDatasetAzioni's result. Only the rows whose IDTemplate matches are used, ordered
        /// by IDAzione. An exception part way through leaves the menu holding the items added so
        /// far.
        /// </summary>
        public void CaricaContextMenuAzioniTiny(ref System.Windows.Forms.ContextMenuStrip ContextMenuAzioni, int IDTemplate, int IDRete, int IDCentr, System.Data.DataSet dsTemplateAzioni)
        {
            try
            {
                string strIDCentr = "";
                string strGruppoTemplate = "";
                string strAddress = "";
                string strComando = "";
                string strGRPCMD = "";

                System.Data.DataRow[] MyArrayAzioni = dsTemplateAzioni.Tables[0].Select("IDTemplate=" + IDTemplate, "IDAzione");
                // The menu is cleared first so that repeated calls replace the items instead of
                // appending to them.
                ContextMenuAzioni.Items.Clear();

                for (int i = 0; i < MyArrayAzioni.Length; i++)
                {
                    System.Windows.Forms.ToolStripMenuItem MyTSAz = new System.Windows.Forms.ToolStripMenuItem();
                    MyTSAz.Text = MyArrayAzioni[i]["DescrizioneBreve"].ToString();
                    MyTSAz.Image = null;
                    MyTSAz.Click += new System.EventHandler(InviaComando);
                    strIDCentr = System.Convert.ToString(IDCentr);
                    strGruppoTemplate = MyArrayAzioni[i]["GruppoTemplate"].ToString();
                    strAddress = MyArrayAzioni[i]["Address"].ToString();
                    strComando = MyArrayAzioni[i]["Comando"].ToString();
                    strGRPCMD = MyArrayAzioni[i]["GRPCMD"].ToString();
                    // Tag packs five values separated by '#', with GRPCMD before Comando. For
                    // example, IDCentr 4, GruppoTemplate 7, Address A12, GRPCMD G1 and Comando ON
                    // give "4#7#A12#G1#ON".
                    MyTSAz.Tag = strIDCentr + "#" + strGruppoTemplate + "#" + strAddress + "#" + strGRPCMD + "#" + strComando;
                    ContextMenuAzioni.Items.Add(MyTSAz);

                } 
            }
            catch
            {}
        }

        /// <summary>
        /// Chooses an object's image from current control states. Its rows are sorted by Priorita,
        /// highest first, and each row whose Controllo equals the recorded state for this object
        /// and its CodiceGruppo is a match. Matching stops at the first match whose state is not
        /// "0". A "0" match is kept but can be overridden by a later, lower-priority match. With no
        /// match at all the result is "", and callers then use the object's own PathImg.
        /// </summary>
        public string TrovaImmagineOggettoTiny(string IDOggetto, System.Data.DataSet dsGrpCtr)
        {
            try
            {
                string strImmagine = "";

                //PRIMA DI VISUALIZZARE L'IMMAGINE CORRETTA E' NECESSARIO VERIFICARE SE C'E' QUALCHE CONTROLLO ATTIVO
                System.Data.DataRow[] MyArrayRowCtr = dsGrpCtr.Tables[0].Select("IDOggetto=" + IDOggetto, "Priorita DESC");
                strImmagine = "";
                // Worked example for object 5 with rows A (priority 9, Controllo "1") and B
                // (priority 2, Controllo "0"). State 5#A="1" gives A's image and stops. State
                // 5#A="0" with 5#B="0" skips A, then matches B, and B's image is returned.
                for (int i = 0; i < MyArrayRowCtr.Length; i++)
                {
                    // The key uses the same "IDOggetto#code" format that SearchBlinkKey writes
                    // with ctrID as the code.
                    if (_StateMonitor.ContainsKey(IDOggetto + "#" + MyArrayRowCtr[i]["CodiceGruppo"]))
                    {
                        if(MyArrayRowCtr[i]["Controllo"].ToString() == _StateMonitor[IDOggetto + "#" + MyArrayRowCtr[i]["CodiceGruppo"]])
                        {
                            strImmagine = System.Convert.ToString(MyArrayRowCtr[i]["PATHIMG"]);
                            if (_StateMonitor[IDOggetto + "#" + MyArrayRowCtr[i]["CodiceGruppo"]] != "0")
                            {
                                break;
                            }
                        }
                    }
                }

                return strImmagine;
            }
            catch
            {
                // Any failure returns "", including a null _StateMonitor on an instance built
                // without the dictionary. The caller then shows the object's default image.
                return "";
            }
        }

        #endregion

        #region "SEZIONE DI FUNZIONI E METODI PER IL CARICAMENTO DEI DA DATABASE"

        /// <summary>
        /// Builds the object/control-image table that TrovaImmagineOggettoTiny searches. It holds
        /// one row per object and control of its template group, carrying IDOggetto, Priorita,
        /// CodiceGruppo, Controllo and PATHIMG, with the highest priority first. Any failure
        /// returns null, so callers must check before using Tables[0].
        /// </summary>
        public DataSet CaricaDatasetControlloImmagine()
        {
            try
            {
                //Variabili necessarie per la gestione della connessione e la creazione delle query
                OleDbConnection MyAccessConn;
                OleDbCommand MyAccessCmd;
                OleDbDataAdapter MyOleDbDataAdapter;
                DataSet dsCtr;

                string strDbRefer = "";

                MyModule MyFunct = new MyModule();

                MyAccessConn = new OleDbConnection();
                dsCtr = new DataSet();
                MyFunct.ApriConnessione(ref MyAccessConn);

                strDbRefer = "";

                //Selezionare solo lo stato dei controlli

                strDbRefer = "";
                strDbRefer = "SELECT ";
                strDbRefer += " Oggetti.IDOggetto, GruppoControlli.Priorita, GruppoControlli.CodiceGruppo, GruppoTemplateControlli.Controllo, GruppoTemplateControlli.PathImg as PATHIMG ";
                // The LEFT JOINs keep objects that have no template or no control group, with null
                // control columns. Such a row's Controllo reads as "" when compared against a
                // state.
                strDbRefer += "FROM (((Oggetti LEFT JOIN Template ON Oggetti.idtemplate = template.IDTemplate)";
                strDbRefer += " LEFT JOIN GruppoTemplateControlli ON Template.IDGruppo=GruppoTemplateControlli.IDGruppoTemplate)";
                strDbRefer += " LEFT JOIN GruppoControlli ON GruppoTemplateControlli.IDGruppoControllo=GruppoControlli.IDGruppo) ";
                strDbRefer += " ORDER BY GruppoControlli.Priorita DESC";

                MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
                MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                MyOleDbDataAdapter.Fill(dsCtr);
                MyAccessCmd = null;
                MyOleDbDataAdapter = null;
                MyAccessConn.Close();
                MyAccessConn = null;

                return dsCtr;
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Loads every object joined with its template, ordered by identificatore, for use as the
        /// _dsOggettiTemplate that ModificaStatoOggettiMappa filters. It returns null on any
        /// failure.
        /// </summary>
        public DataSet CaricaDatasetOggettiTemplate()
        {
            try
            {
                //Variabili necessarie per la gestione della connessione e la creazione delle query
                OleDbConnection MyAccessConn;
                OleDbCommand MyAccessCmd;
                OleDbDataAdapter MyOleDbDataAdapter;
                DataSet dsTemplate;

                string strDbRefer = "";

                MyModule MyFunct = new MyModule();

                MyAccessConn = new OleDbConnection();
                dsTemplate = new DataSet();
                MyFunct.ApriConnessione(ref MyAccessConn);

                strDbRefer = "";
                strDbRefer = "SELECT * FROM Oggetti LEFT JOIN Template ON Oggetti.IDTemplate = Template.IDTemplate order by identificatore";

                MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
                MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                MyOleDbDataAdapter.Fill(dsTemplate);
                MyAccessCmd = null;
                MyOleDbDataAdapter = null;
                MyAccessConn.Close();
                MyAccessConn = null;

                return dsTemplate;
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Loads template actions with aliases GruppoTemplate, ADDRESS and GRPCMD for
        /// CaricaContextMenuAzioniTiny. DataTable column lookup ignores case when the name is
        /// unambiguous, so that method's "Address" reads ADDRESS. It returns null on any failure.
        /// </summary>
        public DataSet CaricaDatasetAzioni()
        {
            try
            {
                //Variabili necessarie per la gestione della connessione e la creazione delle query
                OleDbConnection MyAccessConn;
                OleDbCommand MyAccessCmd;
                OleDbDataAdapter MyOleDbDataAdapter;
                DataSet dsTemplate;

                string strDbRefer = "";

                MyModule MyFunct = new MyModule();

                MyAccessConn = new OleDbConnection();
                dsTemplate = new DataSet();

                MyFunct.ApriConnessione(ref MyAccessConn);

                strDbRefer = "SELECT GRUPPOTEMPLATEAZIONI.*, TEMPLATE.IDGruppo as GruppoTemplate, TEMPLATE.identificatore as ADDRESS, TEMPLATE.idTemplate, GRUPPIAZIONI.CODICEGRUPPO AS GRPCMD";
                strDbRefer += " FROM ((TEMPLATE LEFT JOIN  GRUPPOTEMPLATEAZIONI  ON TEMPLATE.IDGRUPPO= GRUPPOTEMPLATEAZIONI.IDGRUPPOTEMPLATE) LEFT JOIN GRUPPIAZIONI ON GRUPPOTEMPLATEAZIONI.IDGRUPPOCOMANDI=GRUPPIAZIONI.IDGRUPPO)";
                strDbRefer += " ORDER BY IDAzione";

                MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
                MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                MyOleDbDataAdapter.Fill(dsTemplate);
                MyAccessCmd = null;
                MyOleDbDataAdapter = null;
                MyAccessConn.Close();

                return dsTemplate;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same shape as CaricaDatasetAzioni but for template controls, with the control group code
        /// aliased as GRPCTR and the rows ordered by CODICEGRUPPO. It returns null on any failure.
        /// </summary>
        public DataSet CaricaDatasetControlli()
        {
            try
            {
                //Variabili necessarie per la gestione della connessione e la creazione delle query
                OleDbConnection MyAccessConn;
                OleDbCommand MyAccessCmd;
                OleDbDataAdapter MyOleDbDataAdapter;
                DataSet dsTemplate;

                string strDbRefer = "";

                MyModule MyFunct = new MyModule();

                MyAccessConn = new OleDbConnection();
                dsTemplate = new DataSet();

                MyFunct.ApriConnessione(ref MyAccessConn);

                strDbRefer = "SELECT GRUPPOCONTROLLI.DescrizioneBreve, GRUPPOTEMPLATECONTROLLI.*, TEMPLATE.IDGruppo as GruppoTemplate, TEMPLATE.identificatore as ADDRESS, TEMPLATE.idTemplate, GRUPPOCONTROLLI.CODICEGRUPPO AS GRPCTR";
                strDbRefer += " FROM ((TEMPLATE LEFT JOIN  GRUPPOTEMPLATECONTROLLI  ON TEMPLATE.IDGRUPPO= GRUPPOTEMPLATECONTROLLI.IDGRUPPOTEMPLATE) LEFT JOIN GRUPPOCONTROLLI ON GRUPPOTEMPLATECONTROLLI.IDGRUPPOCONTROLLO=GRUPPOCONTROLLI.IDGRUPPO) ";
                strDbRefer += " ORDER BY CODICEGRUPPO";

                MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
                MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                MyOleDbDataAdapter.Fill(dsTemplate);
                MyAccessCmd = null;
                MyOleDbDataAdapter = null;
                MyAccessConn.Close();

                return dsTemplate;
            }
            catch
            {
                return null;
            }
        }

        #endregion

        #region "FUNZIONI E METODI RELATIVI ALLA GESTIONE DEL MONITOR"

        /// <summary>
        /// Empties the monitor picture box and starts a fresh resize control.
        /// </summary>
        public void PulisciPannello(ref System.Windows.Forms.PictureBox pbMonitor, ref System.Windows.Forms.ToolTip toolTip1)
        {
            // rimuovi i controlli dalla picture box;
            for (int i = pbMonitor.Controls.Count - 1; i >= 0; i--)
            {
                // The loop runs backwards because disposing a child control also removes it from
                // its parent's collection; a forward index would skip every other control.
                pbMonitor.Controls[i].Dispose();
            }
            // Clears any entry still listed after the disposals.
            pbMonitor.Controls.Clear();
            _resizeControl1 = null;
            // A new resize control is needed because the old one, if it was a child of the box,
            // was disposed by the loop above. Later selections bind to this new instance.
            _resizeControl1 = new BeldaZa.ResizeControl();
            _resizeControl1.Visible = false;

            pbMonitor.Controls.Add(_resizeControl1);

            // Drops tooltip texts for the disposed controls before the new ones register theirs.
            toolTip1.RemoveAll();
        }

        /// <summary>
        /// Returns whether a MAPPE row exists for the id. The text must parse as an integer;
        /// otherwise Convert.ToInt32 throws, and this method has no try block, so the exception
        /// reaches the caller.
        /// </summary>
        public bool EsisteMappa(string IDMappa)
        {
            //Variabili necessarie per la gestione della connessione e la creazione delle query
            OleDbConnection MyAccessConn = new OleDbConnection();
            OleDbCommand MyAccessCmd;
            OleDbDataAdapter MyOleDbDataAdapter;
            DataSet dsTmp = new DataSet();

            //Stringa SQL
            string strDbRefer = "";

            MyModule MyFunct = new MyModule();

            MyFunct.ApriConnessione(ref MyAccessConn);
            strDbRefer = "SELECT * FROM MAPPE WHERE IDMappa=?";

            MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
            MyAccessCmd.Parameters.AddWithValue("?", System.Convert.ToInt32(IDMappa));
            MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
            MyOleDbDataAdapter.Fill(dsTmp);
            MyAccessCmd = null;
            MyOleDbDataAdapter = null;
            MyAccessConn.Close();

            // At least one row means the map exists.
            if (dsTmp.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public void NascondiOggettoResizeControl()
        {
            _resizeControl1.Visible = false;
        }

        /// <summary>
        /// Adds one object picture at absolute pixel coordinates, unlike CaricaMappa, which scales
        /// stored fractions. It gets the same delete menu, tooltip and click-to-select wiring that
        /// CaricaMappa gives loaded objects.
        /// </summary>
        public void CaricaOggettoSuMappa(string IDOggetto, string PathIMGOggetto, string Icon, int pbWidth, int pbHeigth, int pbTop, int pbLeft, string Descrizione, ToolTip toolTip1)
        {
            System.Windows.Forms.ContextMenuStrip myCTXOggetto;
            Personal.MyModule MyFunct = new MyModule();

            System.Windows.Forms.PictureBox pbNew = new System.Windows.Forms.PictureBox();
            pbNew.Name = IDOggetto;
            // The path is the data folder, then \GroupObjects\, then Icon, then PathIMGOggetto,
            // with each backslash then swapped for the platform separator. On Windows the swap
            // changes nothing; elsewhere every backslash becomes '/'.
            pbNew.ImageLocation = (MyFunct.gPercorsoData() + @"\GroupObjects\" + Icon + PathIMGOggetto).Replace('\\', Path.DirectorySeparatorChar);
            pbNew.Width = pbWidth;
            pbNew.Height = pbHeigth;
            pbNew.Top = pbTop;
            pbNew.Left = pbLeft;
            pbNew.SizeMode = PictureBoxSizeMode.StretchImage;
            // WaitOnLoad makes the image at ImageLocation load synchronously instead of in the
            // background.
            pbNew.WaitOnLoad = true;
            // The OGGETTO tag tells this object picture apart from Buttons, whose tags are a map
            // id or "BTN".
            pbNew.Tag = "OGGETTO";
            pbNew.Cursor = System.Windows.Forms.Cursors.Hand;
            myCTXOggetto = new System.Windows.Forms.ContextMenuStrip();
            System.Windows.Forms.ToolStripMenuItem MyTSClOgg = new ToolStripMenuItem();
            // The menu caption comes from StringheFunct.CercaStringa over
            // _DatiGlobali.StringheGlobali, with the same arguments used for every delete item in
            // this class.
            MyTSClOgg.Text = StringheFunct.CercaStringa(20017, _DatiGlobali.StringheGlobali,111, true); 
            MyTSClOgg.Image = null;
            MyTSClOgg.Click += new EventHandler(EliminaOggetto);
            // The Tag carries the control name so that EliminaOggetto can find the picture and the
            // database record.
            MyTSClOgg.Tag = pbNew.Name;
            myCTXOggetto.Items.Add(MyTSClOgg);

            if (myCTXOggetto.Items.Count > 0)
            {
                pbNew.ContextMenuStrip = myCTXOggetto;
            }
            else
            {
                pbNew.ContextMenuStrip = null;
            }

            toolTip1.SetToolTip(pbNew, Descrizione);
            // A click selects the picture through ResizeObj.
            pbNew.Click += this.ResizeObj;
            _pbMonitor.Controls.Add(pbNew);
            pbNew.BringToFront();
            pbNew = null;
        }

        /// <summary>
        /// Adds a map link button at absolute coordinates, sized to a tenth of the picture box. For
        /// example, an 800x600 box gives an 80x60 button.
        /// </summary>
        public void CaricaLinkSuMappa(string IDLink, string IDMappaF, int iTop, int iLeft)
        {
            System.Windows.Forms.ContextMenuStrip myCTXLink;
            System.Windows.Forms.Button btnLink = new System.Windows.Forms.Button();
            btnLink.Name = IDLink;
            btnLink.Width = System.Convert.ToInt32(0.1 * System.Convert.ToDouble(_pbMonitor.Width));
            btnLink.Height = System.Convert.ToInt32(0.1 * System.Convert.ToDouble(_pbMonitor.Height));
            btnLink.Top = iTop;
            btnLink.Left = iLeft;
            btnLink.BackColor = Color.Transparent;
            btnLink.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnLink.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            btnLink.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnLink.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // The target map id goes in the Tag, which sends clicks in action mode to ResizeCtr's
            // link branch.
            btnLink.Tag = IDMappaF;
            btnLink.Click += this.ResizeCtr;
            btnLink.Cursor = System.Windows.Forms.Cursors.Hand;
            myCTXLink = new System.Windows.Forms.ContextMenuStrip();
            System.Windows.Forms.ToolStripMenuItem MyTSClLink = new ToolStripMenuItem();
            MyTSClLink.Text = StringheFunct.CercaStringa(20017, _DatiGlobali.StringheGlobali, 111, true); 
            MyTSClLink.Image = null;
            MyTSClLink.Click += new EventHandler(EliminaLink);
            MyTSClLink.Tag = btnLink.Name;
            myCTXLink.Items.Add(MyTSClLink);
            if (myCTXLink.Items.Count > 0)
            {
                btnLink.ContextMenuStrip = myCTXLink;
            }
            else
            {
                btnLink.ContextMenuStrip = null;
            }
            _pbMonitor.Controls.Add(btnLink);
            btnLink.BringToFront();
            btnLink = null;

        }

        /// <summary>
        /// Adds a captioned command button at absolute coordinates with Tag "BTN". The same
        /// tenth-of-box default size as link buttons applies.
        /// </summary>
        public void CaricaBtnSuMappa(string IDLink, string Descrizione, int iTop, int iLeft)
        {
            System.Windows.Forms.ContextMenuStrip myCTXLink;
            System.Windows.Forms.Button btnLink = new System.Windows.Forms.Button();
            btnLink.Name = IDLink;
            btnLink.Text = Descrizione;
            // The "BTN" tag sends clicks in action mode to ResizeCtr's command branch and sets the
            // CMD selection prefix.
            btnLink.Tag = "BTN";
            btnLink.Width = System.Convert.ToInt32(0.1 * System.Convert.ToDouble(_pbMonitor.Width));
            btnLink.Height = System.Convert.ToInt32(0.1 * System.Convert.ToDouble(_pbMonitor.Height));
            btnLink.Top = iTop;
            btnLink.Left = iLeft;
            btnLink.Click += this.ResizeCtr;
            btnLink.Cursor = System.Windows.Forms.Cursors.Hand;
            myCTXLink = new System.Windows.Forms.ContextMenuStrip();
            System.Windows.Forms.ToolStripMenuItem MyTSClLink = new ToolStripMenuItem();
            MyTSClLink.Text = StringheFunct.CercaStringa(20017, _DatiGlobali.StringheGlobali, 111, true); 
            MyTSClLink.Image = null;
            MyTSClLink.Click += new EventHandler(EliminaLink);
            MyTSClLink.Tag = btnLink.Name;
            myCTXLink.Items.Add(MyTSClLink);
            if (myCTXLink.Items.Count > 0)
            {
                btnLink.ContextMenuStrip = myCTXLink;
            }
            else
            {
                btnLink.ContextMenuStrip = null;
            }
            _pbMonitor.Controls.Add(btnLink);
            btnLink.BringToFront();
            btnLink = null;

        }

        /// <summary>
        /// Maps stored codes 0 to 4 to TextImageRelation values. Any other code falls back to
        /// Overlay, the same as 0.
        /// </summary>
        private System.Windows.Forms.TextImageRelation CodificaTextImageRelation(byte bTextImageRelation)
        {
            switch (bTextImageRelation)
            {
                case 0:
                    return System.Windows.Forms.TextImageRelation.Overlay;
                case 1:
                    return System.Windows.Forms.TextImageRelation.ImageAboveText;
                case 2:
                    return System.Windows.Forms.TextImageRelation.TextAboveImage;
                case 3:
                    return System.Windows.Forms.TextImageRelation.ImageBeforeText;
                case 4:
                    return System.Windows.Forms.TextImageRelation.TextBeforeImage;
                default:
                    return System.Windows.Forms.TextImageRelation.Overlay;
            }
        }

        /// <summary>
        /// Codes 0 to 8 walk the 3x3 alignment grid row by row, so code = row*3 + column. For
        /// example, 5 is row 1, column 2, which is MiddleRight. Any other code gives MiddleCenter.
        /// </summary>
        private System.Drawing.ContentAlignment CodificaAlignament(byte bAlignament)
        {
            switch (bAlignament)
            {
                case 0:
                    return System.Drawing.ContentAlignment.TopLeft;
                case 1:
                    return System.Drawing.ContentAlignment.TopCenter;
                case 2:
                    return System.Drawing.ContentAlignment.TopRight;
                case 3:
                    return System.Drawing.ContentAlignment.MiddleLeft;
                case 4:
                    return System.Drawing.ContentAlignment.MiddleCenter;
                case 5:
                    return System.Drawing.ContentAlignment.MiddleRight;
                case 6:
                    return System.Drawing.ContentAlignment.BottomLeft;
                case 7:
                    return System.Drawing.ContentAlignment.BottomCenter;
                case 8:
                    return System.Drawing.ContentAlignment.BottomRight;
                default:
                    return System.Drawing.ContentAlignment.MiddleCenter;
            }
        }

        /// <summary>
        /// Maps codes 0 to 3 to a FlatStyle. Any other code gives Standard, the same as 0.
        /// </summary>
        private System.Windows.Forms.FlatStyle CodificaFlatStyle(byte bFlatStyle)
        {
            switch (bFlatStyle)
            {
                case 0:
                    return System.Windows.Forms.FlatStyle.Standard;
                case 1:
                    return System.Windows.Forms.FlatStyle.Flat;
                case 2:
                    return System.Windows.Forms.FlatStyle.Popup;
                case 3:
                    return System.Windows.Forms.FlatStyle.System;
                default:
                    return System.Windows.Forms.FlatStyle.Standard;
            }
        }

        /// <summary>
        /// Redraws the monitor for one map. It runs five queries on one connection, closes it, then
        /// either shows the map's URL in the browser panel or rebuilds the map's objects and links
        /// over its background image. Any exception shows a message box and leaves the panel with
        /// whatever was built up to that point.
        /// </summary>
        public void CaricaMappa(ref System.Windows.Forms.Panel pnlMonitoring, ref System.Windows.Forms.PictureBox pbMonitor, System.Windows.Forms.ToolTip toolTip1, int IDMappa)
        {
            // Hidden before loading so it is not left bound to a control that is about to be
            // disposed.
            _resizeControl1.Visible = false;
            string[] StrArrayColors;
            string strImmagine = "";

            try
            {
                //Variabili necessarie per la gestione della connessione e la creazione delle query
                OleDbConnection MyAccessConn = new OleDbConnection();
                OleDbCommand MyAccessCmd;
                OleDbDataAdapter MyOleDbDataAdapter;
                DataSet dsTempl = new DataSet();
                DataSet dsAMappe = new DataSet();
                DataSet dsOgg = new DataSet();
                DataSet dsLink = new DataSet();
                DataSet dsLnkF = new DataSet();

                string strDbRefer = "";

                MyModule MyFunct = new MyModule();

                // Map 1 hides toolbar item 2 and any other map shows it. None of the branches
                // below changes this item.
                if (IDMappa == 1)
                {
                    _tsTOP.Items[2].Visible = false;
                }
                else
                {
                    _tsTOP.Items[2].Visible = true;
                }

                MyFunct.ApriConnessione(ref MyAccessConn);
                // The map row, every map (for link tooltips), this map's objects, links starting
                // here (IDMappaP) and links ending here (IDMappaF) are all read before any control
                // is touched.
                strDbRefer = "SELECT * FROM MAPPE WHERE IDMappa=" + IDMappa;

                MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
                MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                MyOleDbDataAdapter.Fill(dsTempl);
                MyAccessCmd = null;
                MyOleDbDataAdapter = null;
                strDbRefer = "SELECT * FROM MAPPE ";

                MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
                MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                MyOleDbDataAdapter.Fill(dsAMappe);
                MyAccessCmd = null;
                MyOleDbDataAdapter = null;
                strDbRefer = "SELECT OGGETTI.*, TEMPLATE.IDGRUPPO AS GRUPPOTEMPLATE FROM (OGGETTI LEFT JOIN TEMPLATE on OGGETTI.IDTEMPLATE=TEMPLATE.IDTEMPLATE) WHERE IDMappa=" + IDMappa;

                MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
                MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                MyOleDbDataAdapter.Fill(dsOgg);
                MyAccessCmd = null;
                MyOleDbDataAdapter = null;
                strDbRefer = "SELECT * FROM LINKMAPPE WHERE IDMappaP=" + IDMappa;

                MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
                MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                MyOleDbDataAdapter.Fill(dsLink);
                MyAccessCmd = null;
                MyOleDbDataAdapter = null;
                strDbRefer = "SELECT * FROM LINKMAPPE WHERE IDMappaF=" + IDMappa;

                MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
                MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                MyOleDbDataAdapter.Fill(dsLnkF);
                MyAccessCmd = null;
                MyOleDbDataAdapter = null;

                MyAccessConn.Close();

                // If the map id has no row, only toolbar item 2 and the resize control have
                // changed; the existing controls stay as they are.
                if (dsTempl.Tables[0].Rows.Count > 0)
                {
                    // A non-empty URL turns the map into a web page. Toolbar items 1, 12 and 13
                    // are shown and 0 and 3 to 11 hidden, the panel is cleared and the browser
                    // panel is raised and navigated.
                    if (dsTempl.Tables[0].Rows[0]["URL"].ToString() != "")
                    {
                        _tsTOP.Items[0].Visible = false;
                        _tsTOP.Items[1].Visible = true;
                        _tsTOP.Items[3].Visible = false;
                        _tsTOP.Items[4].Visible = false; //BUTTON
                        _tsTOP.Items[5].Visible = false;
                        _tsTOP.Items[6].Visible = false;
                        _tsTOP.Items[7].Visible = false;
                        _tsTOP.Items[8].Visible = false;
                        _tsTOP.Items[9].Visible = false;
                        _tsTOP.Items[10].Visible = false;
                        _tsTOP.Items[11].Visible = false;
                        _tsTOP.Items[12].Visible = true;
                        _tsTOP.Items[13].Visible = true;

                        //Pulisci Pannello
                        PulisciPannello(ref pbMonitor, ref toolTip1);
                        // Forces a collection right after the old controls have been disposed.
                        GC.Collect();
                        _pnlBrowse.BringToFront();
                        _pnlBrowse.Visible = true;

                        _WBrowser.Navigate(dsTempl.Tables[0].Rows[0]["URL"].ToString());

                    }
                    else
                    {
                        // An image map reverses the toolbar pattern of the URL branch: items 0, 1
                        // and 3 to 11 are shown and 12 and 13 hidden. The browser panel is sent
                        // back and hidden before the picture box is cleared.
                        _tsTOP.Items[0].Visible = true;
                        _tsTOP.Items[1].Visible = true;
                        _tsTOP.Items[3].Visible = true;
                        _tsTOP.Items[4].Visible = true; //BUTTON
                        _tsTOP.Items[5].Visible = true;
                        _tsTOP.Items[6].Visible = true;
                        _tsTOP.Items[7].Visible = true;
                        _tsTOP.Items[8].Visible = true;
                        _tsTOP.Items[9].Visible = true;
                        _tsTOP.Items[10].Visible = true;
                        _tsTOP.Items[11].Visible = true;
                        _tsTOP.Items[12].Visible = false;
                        _tsTOP.Items[13].Visible = false;

                        _pnlBrowse.SendToBack();
                        _pnlBrowse.Visible = false;
                        //Pulisci Pannello
                        PulisciPannello(ref pbMonitor, ref toolTip1);
                        GC.Collect();
                        // The map image is taken from the data folder plus PathImg. When that file
                        // is missing, Maps\NoIMG.jpg under the data folder is used instead.
                        if (File.Exists(MyFunct.gPercorsoData() + dsTempl.Tables[0].Rows[0]["PathImg"].ToString()))
                        {
                            pbMonitor.ImageLocation = (MyFunct.gPercorsoData() + dsTempl.Tables[0].Rows[0]["PathImg"].ToString()).Replace('\\', Path.DirectorySeparatorChar);
                        }
                        else
                        {
                            pbMonitor.ImageLocation = (MyFunct.gPercorsoData() + @"Maps\NoIMG.jpg").Replace('\\', Path.DirectorySeparatorChar);
                        }
                        // Each object row becomes a PictureBox named with its IDOggetto.
                        for (int i = 0; i < dsOgg.Tables[0].Rows.Count; i++)
                        {
                            System.Windows.Forms.PictureBox pbNew = new System.Windows.Forms.PictureBox();
                            pbNew.Name = System.Convert.ToString(dsOgg.Tables[0].Rows[i]["IDOggetto"]);
                            // The state-driven image wins over the object's own PathImg whenever
                            // TrovaImmagineOggettoTiny finds a match.
                            strImmagine = TrovaImmagineOggettoTiny(pbNew.Name, _dsGrpCtr);

                            if (strImmagine == "")
                            {
                                strImmagine = dsOgg.Tables[0].Rows[i]["PathImg"].ToString();
                            }

                            pbNew.ImageLocation = (MyFunct.gPercorsoData() + @"\GroupObjects\" + dsOgg.Tables[0].Rows[i]["Icon"] + strImmagine).Replace('\\', Path.DirectorySeparatorChar);
                            // Fractions scale to the current box. For example, DimW 0.125 on a
                            // 1000-pixel box gives 125. Convert.ToInt32 rounds halves to even, so
                            // 0.1245 gives 124.5, which becomes 124.
                            pbNew.Width = System.Convert.ToInt32(System.Convert.ToDouble(dsOgg.Tables[0].Rows[i]["DimW"]) * System.Convert.ToDouble(pbMonitor.Width));
                            pbNew.Height = System.Convert.ToInt32(System.Convert.ToDouble(dsOgg.Tables[0].Rows[i]["DimH"]) * System.Convert.ToDouble(pbMonitor.Height));
                            pbNew.Top = System.Convert.ToInt32(System.Convert.ToDouble(dsOgg.Tables[0].Rows[i]["PosY"]) * System.Convert.ToDouble(pbMonitor.Height));
                            pbNew.Left = System.Convert.ToInt32(System.Convert.ToDouble(dsOgg.Tables[0].Rows[i]["PosX"]) * System.Convert.ToDouble(pbMonitor.Width));
                            pbNew.SizeMode = PictureBoxSizeMode.StretchImage;
                            pbNew.WaitOnLoad = true;
                            pbNew.Cursor = System.Windows.Forms.Cursors.Hand;

                            toolTip1.SetToolTip(pbNew, dsOgg.Tables[0].Rows[i]["Descrizione"].ToString());

                            System.Windows.Forms.ContextMenuStrip myCTXOggetto;
                            myCTXOggetto = new System.Windows.Forms.ContextMenuStrip();
                            System.Windows.Forms.ToolStripMenuItem MyTSClOgg = new ToolStripMenuItem();
                            MyTSClOgg.Text = StringheFunct.CercaStringa(20017, _DatiGlobali.StringheGlobali, 111, true);
                            MyTSClOgg.Image = null;
                            MyTSClOgg.Click += new EventHandler(EliminaOggetto);
                            MyTSClOgg.Tag = pbNew.Name;
                            myCTXOggetto.Items.Add(MyTSClOgg);
                            if (myCTXOggetto.Items.Count > 0)
                            {
                                pbNew.ContextMenuStrip = myCTXOggetto;
                            }
                            else
                            {
                                pbNew.ContextMenuStrip = null;
                            }


                            pbNew.Click += this.ResizeObj;
                            pbMonitor.Controls.Add(pbNew);
                            pbNew = null;
                        }
                        // The Tipo column decides the control kind: "" (also a null Tipo, since
                        // DBNull prints as "") makes a transparent map link and "BTN" a command
                        // button. Rows with any other Tipo are skipped.
                        for (int i = 0; i < dsLink.Tables[0].Rows.Count; i++)
                        {
                            switch (dsLink.Tables[0].Rows[i]["Tipo"].ToString())
                            { 
                                case "":
                                {
                                    System.Windows.Forms.Button btnLink = new System.Windows.Forms.Button();
                                    btnLink.Name = System.Convert.ToString(dsLink.Tables[0].Rows[i]["IDLink"]);
                                    btnLink.Width = System.Convert.ToInt32(System.Convert.ToDouble(dsLink.Tables[0].Rows[i]["DimW"]) * System.Convert.ToDouble(pbMonitor.Width));
                                    btnLink.Height = System.Convert.ToInt32(System.Convert.ToDouble(dsLink.Tables[0].Rows[i]["DimH"]) * System.Convert.ToDouble(pbMonitor.Height));
                                    btnLink.Top = System.Convert.ToInt32(System.Convert.ToDouble(dsLink.Tables[0].Rows[i]["PosY"]) * System.Convert.ToDouble(pbMonitor.Height));
                                    btnLink.Left = System.Convert.ToInt32(System.Convert.ToDouble(dsLink.Tables[0].Rows[i]["PosX"]) * System.Convert.ToDouble(pbMonitor.Width));
                                    btnLink.BackColor = Color.Transparent;
                                    btnLink.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                                    btnLink.FlatAppearance.BorderColor = System.Drawing.Color.Red;
                                    btnLink.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
                                    btnLink.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
                                    // The target map id goes in the Tag. An empty IDMappaF gives
                                    // an empty Tag, which ResizeCtr cannot parse.
                                    btnLink.Tag = dsLink.Tables[0].Rows[i]["IDMappaF"].ToString();
                                    btnLink.Click += this.ResizeCtr;
                                    btnLink.Cursor = System.Windows.Forms.Cursors.Hand;


                                    // The tooltip is the target map's description followed by a
                                    // second looked-up string on a new line. It is only set when
                                    // the target map is found in dsAMappe.
                                    System.Data.DataRow[] MyArrayLink = dsAMappe.Tables[0].Select("IDMappa=" + dsLink.Tables[0].Rows[i]["IDMappaF"].ToString());
                                    if (MyArrayLink.Length > 0)
                                    {
                                        toolTip1.SetToolTip(btnLink, MyArrayLink[0]["Descrizione"].ToString() + System.Environment.NewLine + StringheFunct.CercaStringa(20017, _DatiGlobali.StringheGlobali, 112, true)); 
                                    }

                                    System.Windows.Forms.ContextMenuStrip myCTXLink;
                                    myCTXLink = new System.Windows.Forms.ContextMenuStrip();    
                                    System.Windows.Forms.ToolStripMenuItem MyTSClLink = new ToolStripMenuItem();
                                    MyTSClLink.Text = StringheFunct.CercaStringa(20017, _DatiGlobali.StringheGlobali, 111, true); 
                                    MyTSClLink.Image = null;
                                    MyTSClLink.Click += new EventHandler(EliminaLink);
                                    MyTSClLink.Tag = btnLink.Name;
                                    myCTXLink.Items.Add(MyTSClLink);
                                    if (myCTXLink.Items.Count > 0)
                                    {
                                        btnLink.ContextMenuStrip = myCTXLink;
                                    }
                                    else
                                    {
                                        btnLink.ContextMenuStrip = null;
                                    }
                                    pbMonitor.Controls.Add(btnLink);
                                    btnLink.BringToFront();
                                    btnLink = null;
                                    break;
                                }
                                // Command buttons read their look from Attr1 to Attr6. Each
                                // attribute is applied only when present, so a blank attribute
                                // leaves the Button default.
                                case "BTN":
                                {
                                    System.Windows.Forms.Button btnLink = new System.Windows.Forms.Button();
                                    btnLink.Name = System.Convert.ToString(dsLink.Tables[0].Rows[i]["IDLink"]);
                                    btnLink.Text = dsLink.Tables[0].Rows[i]["Descrizione"].ToString();
                                    btnLink.Tag = "BTN";
                                    btnLink.Width = System.Convert.ToInt32(System.Convert.ToDouble(dsLink.Tables[0].Rows[i]["DimW"]) * System.Convert.ToDouble(pbMonitor.Width));
                                    btnLink.Height = System.Convert.ToInt32(System.Convert.ToDouble(dsLink.Tables[0].Rows[i]["DimH"]) * System.Convert.ToDouble(pbMonitor.Height));
                                    btnLink.Top = System.Convert.ToInt32(System.Convert.ToDouble(dsLink.Tables[0].Rows[i]["PosY"]) * System.Convert.ToDouble(pbMonitor.Height));
                                    btnLink.Left = System.Convert.ToInt32(System.Convert.ToDouble(dsLink.Tables[0].Rows[i]["PosX"]) * System.Convert.ToDouble(pbMonitor.Width));
                                    // Attr1 names the foreground image under GroupObjects\BTN. An
                                    // empty Attr1 points at the folder itself, which File.Exists
                                    // reports as false, so no image is set.
                                    if (File.Exists(MyFunct.gPercorsoData() + @"\GroupObjects\BTN\" + System.Convert.ToString(dsLink.Tables[0].Rows[i]["Attr1"])))
                                    {
                                        btnLink.Image = System.Drawing.Image.FromFile((MyFunct.gPercorsoData() + @"\GroupObjects\BTN\" + System.Convert.ToString(dsLink.Tables[0].Rows[i]["Attr1"])).Replace('\\', Path.DirectorySeparatorChar), false);
                                    }

                                    // Attr2 is a TextImageRelation code. Text that is not a number
                                    // from 0 to 255 makes Convert.ToByte throw, which ends the
                                    // load in the message box.
                                    if (System.Convert.ToString(dsLink.Tables[0].Rows[i]["Attr2"]).Trim() != "")
                                    {
                                        btnLink.TextImageRelation = CodificaTextImageRelation(System.Convert.ToByte(dsLink.Tables[0].Rows[i]["Attr2"].ToString().Trim()));
                                    }

                                    // Attr3 names a background image, stretched over the button.
                                    if (File.Exists(MyFunct.gPercorsoData() + @"\GroupObjects\BTN\" + System.Convert.ToString(dsLink.Tables[0].Rows[i]["Attr3"])))
                                    {
                                        btnLink.BackgroundImage = System.Drawing.Image.FromFile((MyFunct.gPercorsoData() + @"\GroupObjects\BTN\" + System.Convert.ToString(dsLink.Tables[0].Rows[i]["Attr3"])).Replace('\\', Path.DirectorySeparatorChar), false);
                                        btnLink.BackgroundImageLayout = ImageLayout.Stretch;
                                    }

                                    if (System.Convert.ToString(dsLink.Tables[0].Rows[i]["Attr4"]).Trim() != "")
                                    {
                                        // Attr4 is a FlatStyle code, parsed the same way as Attr2.
                                        btnLink.FlatStyle = CodificaFlatStyle(System.Convert.ToByte(dsLink.Tables[0].Rows[i]["Attr4"].ToString().Trim()));
                                    }

                                    // Attr5 holds four '#'-separated integers, read as alpha,
                                    // blue, green, red. For example, "255#10#20#30" gives A 255, R
                                    // 30, G 20, B 10. Any count other than four parts is ignored,
                                    // while a value outside 0 to 255 makes FromArgb throw into the
                                    // message box.
                                    if (System.Convert.ToString(dsLink.Tables[0].Rows[i]["Attr5"]).Trim() != "")
                                    {
                                        StrArrayColors = dsLink.Tables[0].Rows[i]["Attr5"].ToString().Trim().Split('#');
                                        if (StrArrayColors.Length == 4)
                                        {
                                            System.Drawing.Color MyColor = Color.FromArgb(System.Convert.ToInt32(StrArrayColors[0]), System.Convert.ToInt32(StrArrayColors[3]), System.Convert.ToInt32(StrArrayColors[2]), System.Convert.ToInt32(StrArrayColors[1]));
                                            btnLink.BackColor = MyColor;
                                        }
                                    }

                                    // A non-blank Attr6 replaces the description as the tooltip.
                                    if (System.Convert.ToString(dsLink.Tables[0].Rows[i]["Attr6"]).Trim() != "")
                                    {
                                        toolTip1.SetToolTip(btnLink, dsLink.Tables[0].Rows[i]["Attr6"].ToString().Trim());
                                    }
                                    else
                                    {
                                        toolTip1.SetToolTip(btnLink, dsLink.Tables[0].Rows[i]["Descrizione"].ToString());
                                    }

                                    
                                    btnLink.Click += this.ResizeCtr;
                                    btnLink.Cursor = System.Windows.Forms.Cursors.Hand;

                                    System.Windows.Forms.ContextMenuStrip myCTXLink;
                                    myCTXLink = new System.Windows.Forms.ContextMenuStrip();
                                    System.Windows.Forms.ToolStripMenuItem MyTSClLink = new ToolStripMenuItem();
                                    MyTSClLink.Text = StringheFunct.CercaStringa(20017, _DatiGlobali.StringheGlobali, 111, true);
                                    MyTSClLink.Image = null;
                                    MyTSClLink.Click += new EventHandler(EliminaLink);
                                    MyTSClLink.Tag = btnLink.Name;
                                    myCTXLink.Items.Add(MyTSClLink);
                                    if (myCTXLink.Items.Count > 0)
                                    {
                                        btnLink.ContextMenuStrip = myCTXLink;
                                    }
                                    else
                                    {
                                        btnLink.ContextMenuStrip = null;
                                    }
                                    pbMonitor.Controls.Add(btnLink);
                                    btnLink.BringToFront();
                                    btnLink = null;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception EV_Ex)
            {
                // Only the message is shown. Controls already added stay on the picture box, and
                // later rows are not drawn.
                System.Windows.Forms.MessageBox.Show(EV_Ex.Message);
            }
        }

        /// <summary>
        /// Refreshes the images of every object on the current map that has the given identifier,
        /// after its control states changed. It uses _dsOggettiTemplate for the rows and
        /// TrovaImmagineOggettoTiny for the image. Objects with no matching control on the picture
        /// box are skipped.
        /// </summary>
        public void ModificaStatoOggettiMappa(string Identificatore, int CurrentMap)
        {
            //DEVO AGGIORNARE TUTTI GLI OGGETTI SULLA MAPPA CHE CORRISPONDONO A QUELL'IDENTIFICATIVO
            System.Data.DataRow[] MyArray = _dsOggettiTemplate.Tables[0].Select("Identificatore='" + Identificatore + "' AND IDMappa=" + CurrentMap.ToString(), "IDOggetto ASC");
            MyModule MyFunct = new MyModule();
            string strIDOggetto = "";
            string strImmagine;

            // The Identificatore goes into the filter between single quotes, so the rows are those
            // with that exact text on the given map, in IDOggetto order.
            for (int i = 0; i < MyArray.Length; i++)
            {
                strIDOggetto = MyArray[i]["IDOggetto"].ToString();

                // Only direct children are searched, and the first control with the object's id as
                // its name is used.
                System.Windows.Forms.Control[] MyFound = _pbMonitor.Controls.Find(strIDOggetto, false);
                System.Windows.Forms.PictureBox pbNew = MyFound.Length > 0 ? (System.Windows.Forms.PictureBox)MyFound[0] : null;
                if (pbNew != null)
                {

                    strImmagine = TrovaImmagineOggettoTiny(pbNew.Name, _dsGrpCtr);
                    if (strImmagine == "")
                    {
                        strImmagine = MyArray[i]["PathImg"].ToString();
                    }
                    // The path is built exactly as in CaricaMappa, so the same object shows the
                    // same file either way.
                    pbNew.ImageLocation = (MyFunct.gPercorsoData() + @"\GroupObjects\" + MyArray[i]["Icon"].ToString() + strImmagine).Replace('\\', Path.DirectorySeparatorChar);
                }
                pbNew = null;

            }

        }        

        /// <summary>
        /// Re-applies stored fractional geometry to the controls already on the picture box, for
        /// use after the box has changed size. It re-reads this map's objects and links, then
        /// resizes the controls in place without rebuilding them.
        /// </summary>
        public void RicaricaDimMappa(ref System.Windows.Forms.Panel pnlMonitoring, ref System.Windows.Forms.PictureBox pbMonitor, System.Windows.Forms.ToolTip toolTip1, int IDMappa)
        {
            try
            {
                //Variabili necessarie per la gestione della connessione e la creazione delle query
                OleDbConnection MyAccessConn = new OleDbConnection();
                OleDbCommand MyAccessCmd;
                OleDbDataAdapter MyOleDbDataAdapter;
                DataSet dsOgg = new DataSet();
                DataSet dsLnkF = new DataSet();

                string strDbRefer = "";

                MyModule MyFunct = new MyModule();

                MyFunct.ApriConnessione(ref MyAccessConn);

                strDbRefer = "SELECT OGGETTI.*, TEMPLATE.IDGRUPPO AS GRUPPOTEMPLATE FROM (OGGETTI LEFT JOIN TEMPLATE on OGGETTI.IDTEMPLATE=TEMPLATE.IDTEMPLATE) WHERE IDMappa=" + IDMappa;

                MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
                MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                MyOleDbDataAdapter.Fill(dsOgg);
                MyAccessCmd = null;
                MyOleDbDataAdapter = null;
                strDbRefer = "SELECT * FROM LINKMAPPE WHERE IDMappaP=" + IDMappa;

                MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
                MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                MyOleDbDataAdapter.Fill(dsLnkF);
                MyAccessCmd = null;
                MyOleDbDataAdapter = null;

                MyAccessConn.Close();

                // Each PictureBox is matched to an object row by Name and each Button to a link
                // row. For example, PosX 0.25 on a box now 1200 wide moves Left to 300.
                foreach (System.Windows.Forms.Control Myobj in pbMonitor.Controls)
                {
                    if (Myobj is PictureBox)
                    {
                        System.Windows.Forms.PictureBox Myobject = ((System.Windows.Forms.PictureBox)(Myobj));
                        // If no row matches a control's name, dsRow[0] throws and the empty catch
                        // ends the pass. Controls after that one keep their old geometry.
                        System.Data.DataRow[] dsRow = dsOgg.Tables[0].Select("IDOggetto=" + Myobject.Name);

                        Myobject.Width = System.Convert.ToInt32(System.Convert.ToDouble(dsRow[0]["DimW"]) * System.Convert.ToDouble(pbMonitor.Width));
                        Myobject.Height = System.Convert.ToInt32(System.Convert.ToDouble(dsRow[0]["DimH"]) * System.Convert.ToDouble(pbMonitor.Height));
                        Myobject.Top = System.Convert.ToInt32(System.Convert.ToDouble(dsRow[0]["PosY"]) * System.Convert.ToDouble(pbMonitor.Height));
                        Myobject.Left = System.Convert.ToInt32(System.Convert.ToDouble(dsRow[0]["PosX"]) * System.Convert.ToDouble(pbMonitor.Width));
                    }
                    else if (Myobj is System.Windows.Forms.Button)
                    {
                        System.Windows.Forms.Button Myobject = ((System.Windows.Forms.Button)(Myobj));
                        // dsLnkF here holds the links that start on this map (IDMappaP), the same
                        // set CaricaMappa drew.
                        System.Data.DataRow[] dsRow = dsLnkF.Tables[0].Select("IDLink=" + Myobject.Name);
                        Myobject.Width = System.Convert.ToInt32(System.Convert.ToDouble(dsRow[0]["DimW"]) * System.Convert.ToDouble(pbMonitor.Width));
                        Myobject.Height = System.Convert.ToInt32(System.Convert.ToDouble(dsRow[0]["DimH"]) * System.Convert.ToDouble(pbMonitor.Height));
                        Myobject.Top = System.Convert.ToInt32(System.Convert.ToDouble(dsRow[0]["PosY"]) * System.Convert.ToDouble(pbMonitor.Height));
                        Myobject.Left = System.Convert.ToInt32(System.Convert.ToDouble(dsRow[0]["PosX"]) * System.Convert.ToDouble(pbMonitor.Width));
                    }
                }
               
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the parent map of IDMappa: the IDMappaP of the first LINKMAPPE row whose target
        /// is IDMappa. A map with no incoming link, or any failure, returns IDMappa itself. For
        /// example, map 3 reached from map 1 gives 1, and map 1 gives 1.
        /// </summary>
        public int TrovaMappaPadre(int IDMappa)
        {
            try
            {
                //Variabili necessarie per la gestione della connessione e la creazione delle query
                OleDbConnection MyAccessConn = new OleDbConnection();
                OleDbCommand MyAccessCmd;
                OleDbDataAdapter MyOleDbDataAdapter;
                DataSet dsLnkF = new DataSet();

                string strDbRefer = "";

                MyModule MyFunct = new MyModule();

                MyFunct.ApriConnessione(ref MyAccessConn);

                strDbRefer = "SELECT * FROM LINKMAPPE WHERE IDMappaF=" + IDMappa;

                MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
                MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                MyOleDbDataAdapter.Fill(dsLnkF);
                MyAccessCmd = null;
                MyOleDbDataAdapter = null;

                MyAccessConn.Close();

                if (dsLnkF.Tables[0].Rows.Count == 0)
                {
                    return IDMappa;
                }
                else
                {
                    // With several incoming links, the first row returned is used, and the query
                    // sets no order.
                    return System.Convert.ToInt32(dsLnkF.Tables[0].Rows[0]["IDMappaP"]);
                }
            }
            catch
            {
                return IDMappa;
            }            
        }

        /// <summary>
        /// String variant used to climb the map tree. On return, IDMappa holds the parent map and
        /// IDLink the link leading to the current map. Both become "0" when there is no incoming
        /// link or on any failure, and that "0" is what ends SearchBlinkKey's loop.
        /// </summary>
        public void TrovaMappaPadre(ref string IDMappa, ref string IDLink)
        {
            try
            {
                //Variabili necessarie per la gestione della connessione e la creazione delle query
                OleDbConnection MyAccessConn = new OleDbConnection();
                OleDbCommand MyAccessCmd;
                OleDbDataAdapter MyOleDbDataAdapter;
                DataSet dsLnkF = new DataSet();
                string strDbRefer = "";
                MyModule MyFunct = new MyModule();
                MyFunct.ApriConnessione(ref MyAccessConn);

                strDbRefer = "SELECT * FROM LINKMAPPE WHERE IDMappaF=?";

                MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
                MyAccessCmd.Parameters.AddWithValue("?", System.Convert.ToInt32(IDMappa));
                MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                MyOleDbDataAdapter.Fill(dsLnkF);
                MyAccessCmd = null;
                MyOleDbDataAdapter = null;

                MyAccessConn.Close();

                if (dsLnkF.Tables[0].Rows.Count == 0)
                {
                    IDMappa = "0";
                    IDLink = "0";
                }
                else
                {
                    IDMappa =  System.Convert.ToString(dsLnkF.Tables[0].Rows[0]["IDMappaP"]);
                    IDLink =  System.Convert.ToString(dsLnkF.Tables[0].Rows[0]["IDLink"]);
                }
            }
            catch
            {
                IDMappa = "0";
                IDLink = "0";
            }
        }

        /// <summary>
        /// Looks up whether a given control value makes an identifier's object blink. Rows are
        /// matched on identificatore, the control group code and the control value, and the first
        /// row's Blinking is returned. No match gives false. Errors, including a non-numeric ctrID
        /// or a null Blinking, are not caught here.
        /// </summary>
        public bool isBlinkingObject(string Identificatore, string ctrID, string ctrVal)
        {
            //Variabili necessarie per la gestione della connessione e la creazione delle query
            OleDbConnection MyAccessConn = new OleDbConnection();
            OleDbCommand MyAccessCmd;
            OleDbDataAdapter MyOleDbDataAdapter;
            DataSet dsTmp = new DataSet();

            //Stringa SQL
            string strDbRefer = "";

            MyModule MyFunct = new MyModule();

            MyFunct.ApriConnessione(ref MyAccessConn);

            strDbRefer = "SELECT GruppoTemplateControlli.descrizionebreve, Blinking FROM ((GruppoTemplateControlli LEFT JOIN  Template  ON Template.IDGruppo=GruppoTemplateControlli.IDGruppoTemplate) LEFT JOIN GruppoControlli ON GruppoTemplateControlli.IDGruppoControllo=GruppoControlli.IDGruppo)";
            strDbRefer += " WHERE identificatore=? and CodiceGruppo=? and controllo=?";

            MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
            MyAccessCmd.Parameters.AddWithValue("?", Identificatore ?? "");
            MyAccessCmd.Parameters.AddWithValue("?", System.Convert.ToInt32(ctrID));
            MyAccessCmd.Parameters.AddWithValue("?", ctrVal ?? "");
            MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
            MyOleDbDataAdapter.Fill(dsTmp);
            MyAccessCmd = null;
            MyOleDbDataAdapter = null;
            MyAccessConn.Close();

            if (dsTmp.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            else
            {
                // Convert.ToBoolean throws on DBNull, so a row with a null Blinking reaches the
                // caller as an exception.
                return System.Convert.ToBoolean(dsTmp.Tables[0].Rows[0]["Blinking"]);
            }
        }

        /// <summary>
        /// Same lookup as isBlinkingObject, returning the WarningPage flag of the first matching
        /// row, or false when nothing matches.
        /// </summary>
        public bool isWarningPageObject(string Identificatore, string ctrID, string ctrVal)
        {
            //Variabili necessarie per la gestione della connessione e la creazione delle query
            OleDbConnection MyAccessConn = new OleDbConnection();
            OleDbCommand MyAccessCmd;
            OleDbDataAdapter MyOleDbDataAdapter;
            DataSet dsTmp = new DataSet();

            //Stringa SQL
            string strDbRefer = "";

            MyModule MyFunct = new MyModule();

            MyFunct.ApriConnessione(ref MyAccessConn);

            strDbRefer = "SELECT GruppoTemplateControlli.descrizionebreve, WarningPage FROM ((GruppoTemplateControlli LEFT JOIN  Template  ON Template.IDGruppo=GruppoTemplateControlli.IDGruppoTemplate) LEFT JOIN GruppoControlli ON GruppoTemplateControlli.IDGruppoControllo=GruppoControlli.IDGruppo)";
            strDbRefer += " WHERE identificatore=? and CodiceGruppo=? and controllo=?";

            MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
            MyAccessCmd.Parameters.AddWithValue("?", Identificatore ?? "");
            MyAccessCmd.Parameters.AddWithValue("?", System.Convert.ToInt32(ctrID));
            MyAccessCmd.Parameters.AddWithValue("?", ctrVal ?? "");
            MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
            MyOleDbDataAdapter.Fill(dsTmp);
            MyAccessCmd = null;
            MyOleDbDataAdapter = null;
            MyAccessConn.Close();

            if (dsTmp.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return System.Convert.ToBoolean(dsTmp.Tables[0].Rows[0]["WarningPage"]);
            }
        }

        /// <summary>
        /// Fills a page's placeholders. The date-time, panel id, the row's DescrizioneLunga and the
        /// two info strings replace their tags. Replace is case-sensitive and covers every
        /// occurrence.
        /// </summary>
        private string TagSubstitution(string MyString, string IDRete, string IDCentrale, string Identificatore, DataRow MyRow, string Info1, string Info2)
        {
            // DateTime.Now.ToString() uses the current culture's date and time format.
            MyString = MyString.Replace("<SMARTLOOP_DATAORA>", DateTime.Now.ToString());
            MyString = MyString.Replace("<SMARTLOOP_CENTRALE>", IDCentrale);
            MyString = MyString.Replace("<SMARTLOOP_PUNTO>", MyRow["DescrizioneLunga"].ToString());
            MyString = MyString.Replace("<SMARTLOOP_INFO1>", Info1);
            MyString = MyString.Replace("<SMARTLOOP_INFO2>", Info2);

            return MyString;
        }

        /// <summary>
        /// Reads the page file tied to an identifier's control value and returns its text with
        /// placeholders filled. The path comes from the first matching row's Page column under the
        /// data folder. No row or an empty Page gives "". Exceptions are rethrown unchanged, so a
        /// missing file reaches the caller.
        /// </summary>
        public string LoadPage(string IDRete, string IDCentrale, string Identificatore, string ctrID, string ctrVal, string Info1, string Info2)
        {
            try
            {
                //Variabili necessarie per la gestione della connessione e la creazione delle query
                OleDbConnection MyAccessConn = new OleDbConnection();
                OleDbCommand MyAccessCmd;
                OleDbDataAdapter MyOleDbDataAdapter;
                DataSet dsTmp = new DataSet();
                string strDbRefer = "";
                MyModule MyFunct = new MyModule();

                MyFunct.ApriConnessione(ref MyAccessConn);
                strDbRefer = "SELECT GruppoTemplateControlli.page, template.* FROM ((GruppoTemplateControlli LEFT JOIN  Template  ON Template.IDGruppo=GruppoTemplateControlli.IDGruppoTemplate) LEFT JOIN GruppoControlli ON GruppoTemplateControlli.IDGruppoControllo=GruppoControlli.IDGruppo)";
                strDbRefer += " WHERE identificatore=? and CodiceGruppo=? and controllo=?";
                MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
                MyAccessCmd.Parameters.AddWithValue("?", Identificatore ?? "");
                MyAccessCmd.Parameters.AddWithValue("?", System.Convert.ToInt32(ctrID));
                MyAccessCmd.Parameters.AddWithValue("?", ctrVal ?? "");
                MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                MyOleDbDataAdapter.Fill(dsTmp);
                MyAccessCmd = null;
                MyOleDbDataAdapter = null;
                MyAccessConn.Close();

                if (dsTmp.Tables[0].Rows.Count != 0)
                {
                    if (dsTmp.Tables[0].Rows[0]["Page"].ToString() == "")
                    {
                        return "";
                    }
                    else
                    {
                        //CARICO LA PAGINA ASSOCIATA!!!

                        string strTXT = "";
                        string strFileToOpen = MyFunct.gPercorsoData() + dsTmp.Tables[0].Rows[0]["Page"].ToString();

                        StreamReader MyStr = new StreamReader(strFileToOpen);

                        // ReadLine drops line breaks and they are not added back, so a two-line
                        // file "a" and "b" comes back as "ab".
                        while (MyStr.EndOfStream == false)
                        {
                            strTXT += MyStr.ReadLine();
                        }
                        MyStr.Close();

                        // The same row supplies template columns for the placeholders, such as
                        // DescrizioneLunga.
                        return TagSubstitution(strTXT, IDRete, IDCentrale, Identificatore, dsTmp.Tables[0].Rows[0], Info1, Info2);
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the Page path, relative to the data folder, for an identifier's control value,
        /// or "" when no row or no page is found. Only the identifier, group code and control value
        /// take part in the query; IDRete and IDCentrale do not.
        /// </summary>
        public string LoadDefaultPathPage(string IDRete, string IDCentrale, string Identificatore, string ctrID, string ctrVal)
        {
            try
            {
                //Variabili necessarie per la gestione della connessione e la creazione delle query
                OleDbConnection MyAccessConn = new OleDbConnection();
                OleDbCommand MyAccessCmd;
                OleDbDataAdapter MyOleDbDataAdapter;
                DataSet dsTmp = new DataSet();
                string strDbRefer = "";
                MyModule MyFunct = new MyModule();

                MyFunct.ApriConnessione(ref MyAccessConn);
                strDbRefer = "SELECT GruppoTemplateControlli.page, template.* FROM ((GruppoTemplateControlli LEFT JOIN  Template  ON Template.IDGruppo=GruppoTemplateControlli.IDGruppoTemplate) LEFT JOIN GruppoControlli ON GruppoTemplateControlli.IDGruppoControllo=GruppoControlli.IDGruppo)";
                strDbRefer += " WHERE Identificatore=? and CodiceGruppo=? and controllo=?";
                MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
                MyAccessCmd.Parameters.AddWithValue("?", Identificatore ?? "");
                MyAccessCmd.Parameters.AddWithValue("?", System.Convert.ToInt32(ctrID));
                MyAccessCmd.Parameters.AddWithValue("?", ctrVal ?? "");
                MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                MyOleDbDataAdapter.Fill(dsTmp);
                MyAccessCmd = null;
                MyOleDbDataAdapter = null;
                MyAccessConn.Close();

                if (dsTmp.Tables[0].Rows.Count != 0)
                {
                    if (dsTmp.Tables[0].Rows[0]["Page"].ToString() == "")
                    {
                        return "";
                    }
                    else
                    {
                       return dsTmp.Tables[0].Rows[0]["Page"].ToString();
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Resolves a page path in two steps. An EccezioniPage row with this exact network, panel,
        /// identifier, group and control value, and a non-empty Page, wins and sets isDefault to
        /// false. Otherwise the default from LoadDefaultPathPage is returned with isDefault true.
        /// Any failure returns "".
        /// </summary>
        public string LoadPathPage(string IDRete, string IDCentrale, string Identificatore, string ctrID, string ctrVal, ref bool isDefault)
        {
            try
            {
                //Variabili necessarie per la gestione della connessione e la creazione delle query
                OleDbConnection MyAccessConn = new OleDbConnection();
                OleDbCommand MyAccessCmd;
                OleDbDataAdapter MyOleDbDataAdapter;
                DataSet dsTmp = new DataSet();

                //Stringa SQL
                string strDbRefer = "";

                MyModule MyFunct = new MyModule();

                MyFunct.ApriConnessione(ref MyAccessConn);
                strDbRefer = "";
                strDbRefer = "SELECT * FROM EccezioniPage ";
                strDbRefer += " WHERE IDRete = ?";
                strDbRefer += " AND IDCentrale = ?";
                strDbRefer += " AND Identificatore = ?";
                strDbRefer += " AND IDGruppoControllo = ?";
                strDbRefer += " AND IDControllo = ?";

                MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
                MyAccessCmd.Parameters.AddWithValue("?", System.Convert.ToInt32(IDRete));
                MyAccessCmd.Parameters.AddWithValue("?", System.Convert.ToInt32(IDCentrale));
                MyAccessCmd.Parameters.AddWithValue("?", Identificatore ?? "");
                MyAccessCmd.Parameters.AddWithValue("?", System.Convert.ToInt32(ctrID));
                // Here ctrVal must be numeric, unlike the string comparison in the other lookups.
                // A non-numeric value throws, which returns "" and leaves isDefault as the caller
                // set it.
                MyAccessCmd.Parameters.AddWithValue("?", System.Convert.ToInt32(ctrVal));
                MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                MyOleDbDataAdapter.Fill(dsTmp);
                MyAccessCmd = null;
                MyOleDbDataAdapter = null;
                MyAccessConn.Close();


                if (dsTmp.Tables[0].Rows.Count != 0)
                {
                    // An override row with an empty Page counts as no override.
                    if (dsTmp.Tables[0].Rows[0]["Page"].ToString() == "")
                    {
                        //RESTITUISCO LA PAGINA DI DEFAULT
                        isDefault = true;
                        return LoadDefaultPathPage(IDRete, IDCentrale, Identificatore, ctrID, ctrVal);
                    }
                    else
                    {
                        isDefault = false;
                        //RESTITUISCO LA PAGINA MODIFICATA
                        return dsTmp.Tables[0].Rows[0]["Page"].ToString();
                    }
                }
                else
                {
                    //RESTITUISCO LA PAGINA DI DEFAULT
                    isDefault = true;
                    return LoadDefaultPathPage(IDRete, IDCentrale, Identificatore, ctrID, ctrVal);
                }
            }
            catch (Exception)
            {
                // Reached also when LoadDefaultPathPage throws, in which case isDefault has
                // already been set to true.
                return "";
            }
        }


        /// <summary>
        /// Applies one control value to the blink bookkeeping. tipo 0 updates BlinkSet and the
        /// shared state dictionary for every object with the identifier. tipo 1 updates LinkBlink
        /// for every link on the path from such objects' maps up to the root. Any exception is
        /// swallowed, which can leave the updates half done.
        /// </summary>
        public void SearchBlinkKey(int tipo, string IDRete, string IDCentrale, string Identificatore, string ctrID, string ctrVal, ref Dictionary<string, string> BlinkSet, ref Dictionary<string, string> LinkBlink)
        {
            try
            {
                //Variabili necessarie per la gestione della connessione e la creazione delle query
                OleDbConnection MyAccessConn = new OleDbConnection();
                OleDbCommand MyAccessCmd;
                OleDbDataAdapter MyOleDbDataAdapter;
                DataSet dsTmp = new DataSet();
                DataSet dsTMPLink = new DataSet();
                MyModule MyFunct = new MyModule();

                //Stringa SQL
                string strDbRefer = "";
                string strKeyOgg = "";
                string strKeyStatoCtr = "";
                string strIDMapp = "";
                string strIDLink = "";

                MyFunct.ApriConnessione(ref MyAccessConn);

                // Only the query for the given tipo runs. Any other tipo runs no query and changes
                // nothing.
                switch(tipo)
                {
                    case 0:
                        strDbRefer = "SELECT * FROM (OGGETTI LEFT JOIN  TEMPLATE ON OGGETTI.IDTEMPLATE=TEMPLATE.IDTEMPLATE) WHERE IDRete=? AND IDCentrale=? AND Identificatore=?";

                        MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
                        MyAccessCmd.Parameters.AddWithValue("?", System.Convert.ToInt32(IDRete));
                        MyAccessCmd.Parameters.AddWithValue("?", System.Convert.ToInt32(IDCentrale));
                        MyAccessCmd.Parameters.AddWithValue("?", Identificatore ?? "");
                        MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                        MyOleDbDataAdapter.Fill(dsTmp);
                        break;
                    case 1:
                        // Selects the links that point at any map holding a matching object,
                        // returning each link's id and the map it starts from.
                        strDbRefer = "SELECT LINKMAPPE.IDLink, LINKMAPPE.IDMappaP from LinkMappe where IDMappaF IN ";
                        strDbRefer += " ( SELECT OGGETTI.IDMappa FROM (OGGETTI LEFT JOIN  TEMPLATE ON OGGETTI.IDTEMPLATE=TEMPLATE.IDTEMPLATE)";
                        strDbRefer += " WHERE IDRete=? AND IDCentrale=? AND Identificatore=?)";

                        MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
                        MyAccessCmd.Parameters.AddWithValue("?", System.Convert.ToInt32(IDRete));
                        MyAccessCmd.Parameters.AddWithValue("?", System.Convert.ToInt32(IDCentrale));
                        MyAccessCmd.Parameters.AddWithValue("?", Identificatore ?? "");
                        MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                        MyOleDbDataAdapter.Fill(dsTMPLink);
                        break;
                }
                
                MyAccessCmd = null;
                MyOleDbDataAdapter = null;
                MyAccessConn.Close();

                switch(tipo)
                {
                    case 0:
                        for (int i = 0; i < dsTmp.Tables[0].Rows.Count; i++)
                        {
                            strKeyOgg = System.Convert.ToString(dsTmp.Tables[0].Rows[i]["IDOggetto"]);

                            // Control value "0" clears the object's blink entry. Any other value
                            // adds the entry only when isBlinkingObject returns true; when it
                            // returns false, an existing entry is kept.
                            if (ctrVal == "0")
                            {
                                if (BlinkSet.ContainsKey(strKeyOgg))
                                {
                                    BlinkSet.Remove(strKeyOgg);
                                }
                            }
                            else
                            {
                                if (isBlinkingObject(Identificatore, ctrID, ctrVal))
                                {
                                    if (!BlinkSet.ContainsKey(strKeyOgg))
                                    {
                                        // The dictionaries are used as sets, with "" as the value.
                                        BlinkSet.Add(strKeyOgg, "");
                                    }
                                }
                            }

                            // The key matches what TrovaImmagineOggettoTiny looks up. For example,
                            // object 42, ctrID 3 and ctrVal 1 store _StateMonitor["42#3"] = "1".
                            strKeyStatoCtr = strKeyOgg + "#" + ctrID;

                            if (!_StateMonitor.ContainsKey(strKeyStatoCtr))
                            {
                                _StateMonitor.Add(strKeyStatoCtr, ctrVal);
                            }
                            else
                            {
                                _StateMonitor[strKeyStatoCtr] = ctrVal;
                            }


                        }
                        break;
                    case 1:
                        // Each starting link is followed up the tree, so every link on the way to
                        // the root gets the same add-or-remove treatment.
                        for (int i = 0; i < dsTMPLink.Tables[0].Rows.Count; i++)
                        {
                            strIDMapp = System.Convert.ToString(dsTMPLink.Tables[0].Rows[i]["IDMappaP"]);
                            strKeyOgg = System.Convert.ToString(dsTMPLink.Tables[0].Rows[i]["IDLink"]);

                            // Example: an object on map 5, link 10 from map 3 to 5, and link 7
                            // from map 1 to 3. Link 10 is handled, then link 7. Map 1 has no
                            // parent, so TrovaMappaPadre sets "0" and the loop ends.
                            while (strIDMapp != "0")
                            {
                                if (ctrVal == "0")
                                {
                                    if (LinkBlink.ContainsKey(strKeyOgg))
                                    {
                                        LinkBlink.Remove(strKeyOgg);
                                    }
                                }
                                else
                                {
                                    if (isBlinkingObject(Identificatore, ctrID, ctrVal))
                                    {
                                        if (!LinkBlink.ContainsKey(strKeyOgg))
                                        {
                                            LinkBlink.Add(strKeyOgg, "");
                                        }
                                    }
                                }

                                // Replaces both the map and the link with the parent pair,
                                // querying the database once per step.
                                TrovaMappaPadre(ref strIDMapp, ref strKeyOgg);
                            }
                        }
                        break;
                }
            }
            catch
            {
            }
        }

        #endregion

        #region "FUNZIONI E METODI RELATIVI AL CARICAMENTO DEL LOG"

        /// <summary>
        /// Fills the grid with every log entry, newest first. The column aliases name the bound
        /// columns. Any failure leaves the grid as it was.
        /// </summary>
        public void PopolaGrigliaLog(ref System.Windows.Forms.DataGridView DGVLog)
        {
            //Variabili necessarie per la gestione della connessione e la creazione delle query
            OleDbConnection MyAccessConn = new OleDbConnection();
            OleDbCommand MyAccessCmd;
            OleDbDataAdapter MyOleDbDataAdapter;
            DataSet dsTMP;
            Personal.MyModule MyFunct = new Personal.MyModule();

            string strSQL = "";

            try
            {
                dsTMP = new DataSet();
                MyFunct.ApriConnessione(ref MyAccessConn);
                strSQL = "";
                strSQL += " SELECT Centrali.Descrizione AS Centrale, Reti.Descrizione AS Rete, Log.Data AS Data, Template.DescrizioneBreve AS Device, GruppoControlli.DescrizioneBreve AS Controllo, GruppoTemplateControlli.DescrizioneBreve AS Valore ";
                // A log row's value text comes from matching all three of control id, template
                // group and control group. Rows with no match keep a null Valore because of the
                // LEFT JOIN.
                strSQL += " FROM ((((Log LEFT JOIN Reti ON Log.IDRete = Reti.IDRete) LEFT JOIN Centrali ON Log.IDCentrale = Centrali.IDCentrale) LEFT JOIN Template ON Log.Identificatore = Template.Identificatore) LEFT JOIN GruppoTemplateControlli ON (Log.IDControllo = GruppoTemplateControlli.IDControllo) AND (Log.IDGruppoTemplate = GruppoTemplateControlli.IDGruppoTemplate) AND (Log.IDGruppoControllo = GruppoTemplateControlli.IDGruppoControllo)) LEFT JOIN GruppoControlli ON Log.IDGruppoControllo = GruppoControlli.IDGruppo ORDER BY Log.Data DESC";

                MyAccessCmd = new OleDbCommand(strSQL, MyAccessConn);
                MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
                MyOleDbDataAdapter.Fill(dsTMP);
                MyAccessCmd = null;
                MyOleDbDataAdapter = null;
                MyAccessConn.Close();
                MyAccessConn = null;
                // The grid is bound to the table's DefaultView, so sorting or filtering in the
                // grid acts on that view.
                DGVLog.DataSource = dsTMP.Tables[0].DefaultView;
                DGVLog.Refresh();
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// Lists every map except the one whose id is Eccezione. Each item has the map id as its
        /// value and the description as its text. Eccezione must parse as an integer; otherwise the
        /// exception reaches the caller.
        /// </summary>
        public void CaricaMappeSuList(Infragistics.Win.UltraWinEditors.UltraComboEditor MyCombo, string Eccezione)
        {
            //Variabili necessarie per la gestione della connessione e la creazione delle query
            OleDbConnection MyAccessConn = new OleDbConnection();
            OleDbCommand MyAccessCmd;
            OleDbDataAdapter MyOleDbDataAdapter;
            DataSet dsTmp = new DataSet();

            //Stringa SQL
            string strDbRefer = "";

            MyModule MyFunct = new MyModule();

            MyFunct.ApriConnessione(ref MyAccessConn);
            strDbRefer = "SELECT * FROM MAPPE WHERE IDMappa<>?";

            MyAccessCmd = new OleDbCommand(strDbRefer, MyAccessConn);
            MyAccessCmd.Parameters.AddWithValue("?", System.Convert.ToInt32(Eccezione));
            MyOleDbDataAdapter = new OleDbDataAdapter(MyAccessCmd);
            MyOleDbDataAdapter.Fill(dsTmp);
            MyAccessCmd = null;
            MyOleDbDataAdapter = null;
            MyAccessConn.Close();

            MyCombo.Items.Clear();
            for (int i = 0; i < dsTmp.Tables[0].Rows.Count; i++)
            {
                // The item value is the IDMappa text and the display text is Descrizione.
                MyCombo.Items.Add(dsTmp.Tables[0].Rows[i]["IDMappa"].ToString(), dsTmp.Tables[0].Rows[i]["Descrizione"].ToString());
            }
            // The first map is selected when at least one exists; with none, the combo is left
            // empty with no selection.
            if (MyCombo.Items.Count > 0)
            {
                MyCombo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Pushes the current selection and map id to an open form named frmProprieta, if there is
        /// one. With no such form open, nothing happens.
        /// </summary>
        private void AggiornaFormProprieta(int IDMappa)
        {
            FormCollection FC = Application.OpenForms;
            bool blForm = false;

            frmProprieta myFrm = null;
            // All open forms are scanned, so if several have that name the last one found is used.
            foreach (Form MyForm in FC)
            {
                if (MyForm.Name == "frmProprieta")
                {
                    blForm = true;
                    myFrm = (frmProprieta)MyForm;
                }
            }

            // The properties form receives SelectedObj as it stands, including "" after an action
            // in ResizeCtr.
            if (blForm)
            {
                //AGGIORNA LA FORM
                myFrm.ImpostaPaginaProprieta(SelectedObj, IDMappa);
            }
        }
    }
}
