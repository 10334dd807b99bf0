/*
 * Loads monitoring maps with their objects, links, actions and control settings from an OLE DB
 * database, and turns them into Windows Forms controls laid over a map picture box. Most loaders
 * open a connection through MyModule, fill a DataSet, close the connection and return the DataSet,
 * or null on error. CaricaMappa builds a map and wires object clicks to a state form and link
 * buttons to map navigation. Command buttons and context menu items go to handlers that log the
 * command and send it over TCP to a local port. A shared dictionary of control values per object
 * drives image choice and the alarm blink sets.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Net.Mail;
using System.Drawing;
using System.Diagnostics;
using TalmenexNetLib;
using System.IO;
using System.Text;

namespace Monitor
{
    /// <summary>
    /// Keeps references to the monitor form's panels, picture box, tooltip, state dictionary and
    /// cached DataSets. The event handlers it attaches to dynamically created controls receive only
    /// sender and EventArgs, so everything they need must already be held in these fields when the
    /// click happens.
    /// </summary>
    public class ClassDatabase
    {
        /// <summary>
        /// Panel that holds the map picture box; CambiaMappa passes it by reference to CaricaMappa,
        /// which shows it or hides it in turn with _pnlBrowser.
        /// </summary>
        private Panel _pnlMonitoring;
        /// <summary>
        /// Panel whose first child control CaricaMappa casts to WebBrowser when a map row carries a
        /// URL.
        /// </summary>
        private Panel _pnlBrowser;
        /// <summary>
        /// Picture box that shows the map image and receives objects and buttons as child controls.
        /// Its Name selects which current-map property CambiaMappa updates, and
        /// ModificaStatoOggettiMappa finds objects among its children by name.
        /// </summary>
        private PictureBox _pbMonitor;
        private ToolTip _toolTip1;
        /// <summary>
        /// Owning form; it supplies user info (Logon, Ruolo), global data such as the language
        /// index and the cursor, and it receives the current map IDs and the lazily loaded controls
        /// DataSet.
        /// </summary>
        private Monitor _Monitor;
        /// <summary>
        /// Base port passed with the exchange ID to MyModule.TrovaPortaComunicazioneTCP to find the
        /// TCP port a command is sent to.
        /// </summary>
        private Int32 _gPortaPartenza;
        /// <summary>
        /// Last known control value per object and control group, keyed as IDOggetto#CodiceGruppo;
        /// for example key "12#3" with value "1". The SearchBlinkKey methods write it, and the
        /// image finders and Blinks read it. The same instance is shared with the caller and with
        /// the object state form.
        /// </summary>
        private Dictionary<string, string> _StateMonitor;
        /// <summary>
        /// Cached actions of every template; CaricaContextMenuAzioniTiny filters it by IDTemplate
        /// and reads IDAzione, DescrizioneBreve, GruppoTemplate, Address, Comando and GRPCMD, so
        /// those columns must be present.
        /// </summary>
        private DataSet _dsTemplateAzioni;
        /// <summary>
        /// Control image rows for every object, read by TrovaImmagineOggettoTiny through IDOggetto,
        /// Priorita, CodiceGruppo, Controllo and PATHIMG, which is the shape
        /// CaricaDatasetControlloImmagine returns.
        /// </summary>
        private DataSet _dsGrpCtr;
        /// <summary>
        /// Objects joined with their template. It is searched by Identificatore, IDRete and
        /// IDCentrale for the descriptions written into logs, and by Identificatore and IDMappa
        /// when object images are refreshed.
        /// </summary>
        private DataSet _dsOggettiTemplate;
        /// <summary>
        /// Controls DataSet handed to the object state form; it may arrive empty, and
        /// MostraStatoControlloOggetti then fills it on first use.
        /// </summary>
        private DataSet _dsTemplateControlli;
        /// <summary>
        /// Map rights of the current user. AbilitatoPerMappa needs only a row for the map, while
        /// CaricaMappa also needs Diritto equal to 2 before it enables commands.
        /// </summary>
        private DataSet _dsMappeUtenti;
        /// <summary>
        /// Client used by both command handlers to send messages; every send from this object goes
        /// through this one instance.
        /// </summary>
        private TalmenexNetLib.ClientClass Cli = new TalmenexNetLib.ClientClass();
        /// <summary>
        /// Logon of the user at construction time, which CambiaMappa passes on to CaricaMappa; it
        /// stays empty with the shorter constructors.
        /// </summary>
        private string _Logon = "";

        /// <summary>
        /// Only this overload fills every field that the event handlers read. The ref parameters
        /// are copied into fields at once, so later reassignment of the caller's variables does not
        /// reach this object, although the controls themselves remain the same instances.
        /// </summary>
        public ClassDatabase(ref Panel pnlMonitoring, ref Panel pnlBrowser, ref PictureBox pbMonitor, ref ToolTip toolTip1, Monitor Monitor, Dictionary<string, string> StateMonitor, Int32 gPortaPartenza, DataSet dsTemplateAzioni, DataSet dsGrpCtr, DataSet dsOggettiTemplate, DataSet dsMappeUtenti, ref DataSet dsTemplateControlli)
        // CLASSE PER I FORMS EVENT HANDLER
        {
            // SALVO SU VARIABILI DI CLASSE TUTTI I CONTROLLI NECESSARI
            _pnlMonitoring = pnlMonitoring;
            _pnlBrowser = pnlBrowser;
            _pbMonitor = pbMonitor;            
            _toolTip1 = toolTip1;
            _Monitor = Monitor;
            _StateMonitor = StateMonitor;
            _gPortaPartenza = gPortaPartenza;
            _dsTemplateAzioni = dsTemplateAzioni;
            _dsTemplateControlli = dsTemplateControlli;
            _dsMappeUtenti = dsMappeUtenti;
            _dsGrpCtr = dsGrpCtr;
            _dsOggettiTemplate = dsOggettiTemplate;

            _Logon = Monitor.MyUserInfo.Logon;
        }

        /// <summary>
        /// Sets only the owning form. That is enough for methods that read user info, but not for
        /// CaricaMappa's handlers or the cached-DataSet lookups, whose fields stay null.
        /// </summary>
        public ClassDatabase(Monitor Monitor)
        {
            _Monitor = Monitor;
        }

        /// <summary>
        /// Leaves every field unset apart from the client and the empty logon; it suits methods
        /// that read no fields, such as the CaricaDataset loaders and EsisteMappa.
        /// </summary>
        public ClassDatabase()
        {
         
        }

        /// <summary>
        /// Supplies the state dictionary, the owner and the user's map rights, which are what the
        /// blink searches, AbilitatoPerMappa and PopolaGrigliaLog read; the panels and the other
        /// DataSets stay null.
        /// </summary>
        public ClassDatabase(Dictionary<string, string> StateMonitor, Monitor Monitor, DataSet dsMappeUtenti)
        {
            _StateMonitor = StateMonitor;
            _dsMappeUtenti = dsMappeUtenti;  
            _Monitor = Monitor;
        }
        /// <summary>
        /// Click handler of the navigation buttons that CaricaMappa creates, whose Tag holds the
        /// child map ID as text, for example "42". When the map exists, it records the new ID on
        /// the property matching the picture box name and then rebuilds the map into the same
        /// panels. A picture box with any other name still reloads the map but records nothing.
        /// </summary>
        private void CambiaMappa(Object sender, EventArgs e)
        // EVENT HANDLER PER IL CAMBIO MAPPA TRAMITE BOTTONI DI NAVIGAZIONE
        // PARTICOLARITA':	VERIFICA SE LA MAPPA ESISTE CONTINUA, ALTRIMENTI, TERMINA SENZA ALCUN CARICAMENTO	
        {
            // ISTANZIA GLI OGGETTI
            Button btnNavigation = new Button();
            // ASSEGNA IL CONTROLLO CHE HA GENERATO L'EVENTO, POPOLANDO QUINDI L'OGGETTO
            btnNavigation = (Button)sender;
            // Convert.ToInt32 on the Tag text; a non-numeric tag throws here, and this handler has
            // no catch.
            int IDMappa = Convert.ToInt32(btnNavigation.Tag);
            // VERIFICA ESISTENZA MAPPA NEL DATABASE
            if (EsisteMappa(IDMappa.ToString()) == true)
            {
                // The picture box name tells which view this instance serves: pbMonitorPI and
                // pbMonitorPF update the two alarm-map properties, and pbMonitor updates the main
                // current map.
                switch (_pbMonitor.Name)
                {
                    case "pbMonitorPI":
                        {
                            _Monitor.CurrentMapAlarmPI = IDMappa;
                            break;
                        }
                    case "pbMonitorPF":
                        {
                            _Monitor.CurrentMapAlarmPF = IDMappa;
                        }
                        break;
                    case "pbMonitor":
                        {
                            _Monitor.CurrentMap = IDMappa;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
                // CARICA LA NUOVA MAPPA
                CaricaMappa(ref _pnlMonitoring, ref _pnlBrowser, ref _pbMonitor, _toolTip1, IDMappa, _Logon);                

            }
        }
        /// <summary>
        /// Produces the encrypted PIN appended to a command, using the first row of the exchange
        /// record. When PIN_Richiesta is true the user types the PIN in a modal dialog, and
        /// cancelling returns false so the caller sends nothing. Otherwise the stored PIN column is
        /// encrypted. The ref value is empty whenever false is returned.
        /// </summary>
        private bool DeterminaPINUtente(DataSet AnagraficaCentrale, ref string PINUtente)
        {
            ClassAnagraficaUtenti MyClassUtenti = new ClassAnagraficaUtenti();
            PINUtente = "";
            // Only row 0 of the first table is read, so the exchange record must already be loaded
            // by the caller.
            if (Convert.ToBoolean(AnagraficaCentrale.Tables[0].Rows[0]["PIN_Richiesta"]) == true)
            {
                frmRichiestaPIN frm = new frmRichiestaPIN(_Monitor._DatiGlobali);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    PINUtente = MyClassUtenti.EncryptString(frm.RetPIN);
                    frm = null;
                    return true;
                }
                else
                {
                    PINUtente = "";
                    return false;
                }
            }
            else
            {
                PINUtente = MyClassUtenti.EncryptString(Convert.ToString(AnagraficaCentrale.Tables[0].Rows[0]["PIN"]));
                return true;
            }
        }
        /// <summary>
        /// Click handler of the command buttons that CaricaMappa places on a map. The Tag is split
        /// on '@' into address, template group, exchange ID and the ready command text; for
        /// example, tag A@5@3@CMD#... gives MyCentrale "A", MyGrp "5", IDCentrale "3" and a MyCmd
        /// starting with "CMD#". When the exchange is found and a PIN is obtained, a log row is
        /// saved and the message is sent.
        /// </summary>
        private void doCommand(Object sender, EventArgs e)
        // FUNZIONE DI INVIO COMANDO DI UN OGGETTO TALMENEX.
        // PARTICOLARITA':	UTILIZZATO PER COMANDI DA LINK
        {
            // ISTANZIA GLI OGGETTI
            TalmenexNetLib.LibraryClass LibTalmenex = new TalmenexNetLib.LibraryClass();
            MyModule MyModulo = new MyModule();
            ClassAnagraficaCentrale MyClassAnagraficaCENTRALI = new ClassAnagraficaCentrale();
            ClassAnagraficaLog MyClassLogger = new ClassAnagraficaLog();
            ClassAnagraficaLog.UDT_AnagraficaLog UDTAnagraficaLog = new ClassAnagraficaLog.UDT_AnagraficaLog();
            // ASSEGNA IL CONTROLLO CHE HA GENERATO L'EVENTO, POPOLANDO QUINDI L'OGGETTO
            Button MyObject = new Button();
            MyObject = (Button)sender;
            // ///////////////////	
            string Address = "127.0.0.1";
            string[] Temp;
            string MyCentrale = "";
            string IDCentrale = "";
            string MyGrp = "";
            string MyCmd = "";
            string MyPINEncrypt = "";
            string TempX = "";
            bool Trovate = false;
            int PortaCliente = 0;

            // The button is disabled while the command is handled and is enabled again only after
            // the one-second pause at the end.
            MyObject.Enabled = false;

            string Tag = MyObject.Tag.ToString();
            // Fewer than four '@' parts would make the Temp indexing throw; CaricaMappa builds
            // these tags with at least four parts.
            Temp = Tag.Split('@');
            MyCentrale = Temp[0];
            MyGrp = Temp[1];
            IDCentrale = Temp[2];
            MyCmd = Temp[3];

            // The single & evaluates all three string comparisons; the result is the same as with
            // && here.
            if ((MyCentrale != "") & (MyGrp != "") & (IDCentrale != ""))
            {
                Trovate = MyClassAnagraficaCENTRALI.Carica1(Convert.ToInt32(IDCentrale));

                if ((Trovate == true) && (DeterminaPINUtente(MyClassAnagraficaCENTRALI.AnagraficaCentrale, ref MyPINEncrypt) == true))
                {
                    // The final message is the stored command text, a '#', and the encrypted PIN,
                    // in the layout CMD#IndCentrale#IDTemplate#Address#GrpComando#Comando#PIN.
                    MyCmd = MyCmd + "#" + MyPINEncrypt;
                    // The port is looked up per exchange from the base port with the flag "S"; the
                    // address stays the loopback address, so the message goes to a process on this
                    // machine.
                    PortaCliente = MyModulo.TrovaPortaComunicazioneTCP(Convert.ToInt32(IDCentrale), _gPortaPartenza, "S");
                    // The log record names network, exchange, template group, exchange type and
                    // the user's logon in Field1, which PopolaGrigliaLog later filters on for
                    // non-100 roles.
                    UDTAnagraficaLog.IDRete = Convert.ToInt32(MyClassAnagraficaCENTRALI.AnagraficaCentrale.Tables[0].Rows[0]["IDRete"]);
                    UDTAnagraficaLog.IDCentrale = Convert.ToInt32(IDCentrale);
                    UDTAnagraficaLog.Identificatore = "CMD";
                    UDTAnagraficaLog.IDGruppoTemplate = Convert.ToInt32(MyGrp);
                    UDTAnagraficaLog.IDGruppoControllo = 0;
                    UDTAnagraficaLog.CodiceGruppo = "0";
                    UDTAnagraficaLog.IDControllo = 0;
                    UDTAnagraficaLog.CodiceControllo = "0";
                    UDTAnagraficaLog.TipoCentrale = Convert.ToInt32(MyClassAnagraficaCENTRALI.AnagraficaCentrale.Tables[0].Rows[0]["Tipo"]);
                    UDTAnagraficaLog.Field1 = _Monitor.MyUserInfo.Logon;


                    DataRow[] MyDataRow;

                    // When MyGrp is "00", no object is looked up and Field2 is just the button
                    // text; in both branches Field3 is network description, " - ", exchange
                    // description.
                    if (MyGrp != "00")
                    {
                        // Objects are matched by Identificatore, network and exchange; the first
                        // match's Descrizione goes before the button text, for example "Door 1 -
                        // Open".
                        MyDataRow = _dsOggettiTemplate.Tables[0].Select("Identificatore='" + MyCentrale + "' AND IDRete=" + UDTAnagraficaLog.IDRete + " AND IDCentrale=" + IDCentrale, "");
                        if (MyDataRow.Length > 0)
                        {
                            UDTAnagraficaLog.Field2 = MyDataRow[0]["Descrizione"].ToString() + " - " + MyObject.Text;
                            UDTAnagraficaLog.Field3 = Convert.ToString(MyClassAnagraficaCENTRALI.AnagraficaCentrale.Tables[0].Rows[0]["DescRete"]) + " - " + Convert.ToString(MyClassAnagraficaCENTRALI.AnagraficaCentrale.Tables[0].Rows[0]["Descrizione"]);
                        }
                        else
                        {
                            UDTAnagraficaLog.Field2 = MyObject.Text;
                            UDTAnagraficaLog.Field3 = Convert.ToString(MyClassAnagraficaCENTRALI.AnagraficaCentrale.Tables[0].Rows[0]["DescRete"]) + " - " + Convert.ToString(MyClassAnagraficaCENTRALI.AnagraficaCentrale.Tables[0].Rows[0]["Descrizione"]);
                        }
                    }
                    else
                    {
                        UDTAnagraficaLog.Field2 = MyObject.Text;
                        UDTAnagraficaLog.Field3 = Convert.ToString(MyClassAnagraficaCENTRALI.AnagraficaCentrale.Tables[0].Rows[0]["DescRete"]) + " - " + Convert.ToString(MyClassAnagraficaCENTRALI.AnagraficaCentrale.Tables[0].Rows[0]["Descrizione"]);
                    }
                    MyClassLogger.UDTAnagraficaLog = UDTAnagraficaLog;
                    // The log row is saved before the send, so the command is logged even if
                    // sending then fails.
                    MyClassLogger.Salva("");

                    // INVIA COMANDO
                    Cli.SendMessage(Address, PortaCliente, MyCmd, ref TempX);
                }
            }
            // This pause runs on the UI thread, so the form does not respond for one second.
            System.Threading.Thread.Sleep(1000);
            MyObject.Enabled = true;
        }
        /// <summary>
        /// Click handler of each object picture box, whose Name is the object ID set by
        /// CaricaMappa. It opens a non-modal state form owned by the monitor and passes the shared
        /// state dictionary by reference.
        /// </summary>
        private void MostraStatoControlloOggetti(Object sender, EventArgs e)
        {
            // ISTANZIA GLI OGGETTI
            PictureBox MyObject = new PictureBox();
            // ASSEGNA IL CONTROLLO CHE HA GENERATO L'EVENTO, POPOLANDO QUINDI L'OGGETTO
            MyObject = (PictureBox)sender;
            Int32 IDOggetto = Convert.ToInt32(MyObject.Name);
            // The controls DataSet is loaded only on the first click that finds it empty, in the
            // user's language, with a wait cursor meanwhile. It is then handed back to the
            // monitor, so later uses share the loaded copy.
            if (_dsTemplateControlli == null) { _dsTemplateControlli = new DataSet(); }
            if (_dsTemplateControlli.Tables.Count == 0)
            {
                _Monitor.Cursor = Cursors.WaitCursor;
                _dsTemplateControlli = CaricaDatasetControlli1(_Monitor._DatiGlobali.indice_lingua);
                _Monitor.Cursor = Cursors.Default;
                _Monitor.dsTemplateControlli = _dsTemplateControlli;
            }
            frmStatoControlliOggetto frmStatoCtr = new frmStatoControlliOggetto(IDOggetto, _dsOggettiTemplate, _dsTemplateControlli, ref _StateMonitor, _Monitor._DatiGlobali);
            frmStatoCtr.Show(_Monitor);
        }
        /// <summary>
        /// Click handler of the context menu items built by CaricaContextMenuAzioni and
        /// CaricaContextMenuAzioniTiny, whose Tag is
        /// IDCentrale#GruppoTemplate#Address#GRPCMD#Comando. The message is CMD, the exchange's
        /// Indirizzo, the four remaining tag parts and the encrypted PIN, joined by '#'. Any error
        /// is shown in a message box titled Error sending message.
        /// </summary>
        private void InviaComando(Object sender, EventArgs e)
        // FUNZIONE DI INVIO COMANDO DI UN OGGETTO TALMENEX.
        // PARTICOLARITA':	UTILIZZATO PER COMANDI DA CONTEXTMENU
        {
            // ISTANZIA GLI OGGETTI
            TalmenexNetLib.LibraryClass LibTalmenex = new TalmenexNetLib.LibraryClass();
            MyModule MyModulo = new MyModule();
            ClassAnagraficaCentrale MyClassAnagraficaCENTRALI = new ClassAnagraficaCentrale();
            ClassAnagraficaLog MyClassLogger = new ClassAnagraficaLog();
            ClassAnagraficaLog.UDT_AnagraficaLog UDTAnagraficaLog = new ClassAnagraficaLog.UDT_AnagraficaLog();
            string Message = "";
            string Identificatore = "";
            string IDCentrale = "";
            string Indirizzo = "";
            string IDGruppoTemplate = "";
            string Identificatore1 = "";
            string IDGruppoComandi = "";
            string IDAzione = "";
            string MyPINEncrypt = "";
            // initially set at loopback address of PC
            string Address = "127.0.0.1";
            string[] Temp;
            string TempX = "";
            int PortaCliente = 0;
            bool Trovate = false;
            try
            {
                ToolStripItem MyObject = sender as ToolStripItem;
                string Tag = MyObject.Tag.ToString();
                Temp = Tag.Split('#');
                // Only a tag with exactly five parts is acted on; a '#' inside one of the packed
                // values gives more parts, and the click then does nothing.
                if (Temp.Length == 5)
                {
                    Identificatore = "CMD";
                    IDCentrale = Temp[0];
                    Trovate = MyClassAnagraficaCENTRALI.Carica1(Convert.ToInt32(IDCentrale));
                    if ((Trovate == true) && (MyClassAnagraficaCENTRALI.AnagraficaCentrale.Tables[0].Rows.Count > 0) && (DeterminaPINUtente(MyClassAnagraficaCENTRALI.AnagraficaCentrale, ref MyPINEncrypt) == true))
                    {
                        Indirizzo = Convert.ToString(MyClassAnagraficaCENTRALI.AnagraficaCentrale.Tables[0].Rows[0]["Indirizzo"]);
                        IDGruppoTemplate = Temp[1];
                        Identificatore1 = Temp[2];
                        IDGruppoComandi = Temp[3];
                        IDAzione = Temp[4];
                        PortaCliente = MyModulo.TrovaPortaComunicazioneTCP(Convert.ToInt32(IDCentrale), _gPortaPartenza, "S");
                        // Worked example: tag 3#5#A#2#9 with Indirizzo 7 gives CMD#7#5#A#2#9#PIN,
                        // the same layout that doCommand sends for a button.
                        Message = Identificatore + "#" + Indirizzo + "#" + IDGruppoTemplate + "#" + Identificatore1 + "#" + IDGruppoComandi + "#" + IDAzione + "#" + MyPINEncrypt;
                        UDTAnagraficaLog.IDRete = Convert.ToInt32(MyClassAnagraficaCENTRALI.AnagraficaCentrale.Tables[0].Rows[0]["IDRete"]);
                        UDTAnagraficaLog.IDCentrale = Convert.ToInt32(IDCentrale);
                        UDTAnagraficaLog.Identificatore = "CMD";
                        UDTAnagraficaLog.IDGruppoTemplate = Convert.ToInt32(IDGruppoTemplate);
                        UDTAnagraficaLog.IDGruppoControllo = 0;
                        UDTAnagraficaLog.CodiceGruppo = "0";
                        UDTAnagraficaLog.IDControllo = 0;
                        UDTAnagraficaLog.CodiceControllo = "0";
                        UDTAnagraficaLog.TipoCentrale = Convert.ToInt32(MyClassAnagraficaCENTRALI.AnagraficaCentrale.Tables[0].Rows[0]["Tipo"]);
                        UDTAnagraficaLog.Field1 = _Monitor.MyUserInfo.Logon;
                        DataRow[] MyDataRow;
                        // Unlike doCommand, there is no fallback description: with no matching
                        // object, MyDataRow[0] throws and the catch reports it, so nothing is
                        // logged or sent.
                        MyDataRow = _dsOggettiTemplate.Tables[0].Select("Identificatore='" + Identificatore1 + "' AND IDRete=" + UDTAnagraficaLog.IDRete + " AND IDCentrale=" + IDCentrale, "");
                        UDTAnagraficaLog.Field2 = MyDataRow[0]["Descrizione"].ToString() + " - " + MyObject.Text;
                        UDTAnagraficaLog.Field3 = Convert.ToString(MyClassAnagraficaCENTRALI.AnagraficaCentrale.Tables[0].Rows[0]["DescRete"]) + " - " + Convert.ToString(MyClassAnagraficaCENTRALI.AnagraficaCentrale.Tables[0].Rows[0]["Descrizione"]);
                        MyClassLogger.UDTAnagraficaLog = UDTAnagraficaLog;
                        MyClassLogger.Salva("");
                        // INVIA COMANDO
                        Cli.SendMessage(Address, PortaCliente, Message, ref TempX);
                    }
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, "Error sending message");

            }
        }
        /// <summary>
        /// Rebuilds the menu from the database, with one item per action of the given template's
        /// group in IDAzione order, each wired to InviaComando. The Tag packs the exchange ID
        /// argument with the row's template group, address, command group code and command, so
        /// InviaComando needs no further lookup for them. Failures are swallowed, and the menu
        /// keeps the items added so far.
        /// </summary>
        public void CaricaContextMenuAzioni(ref ContextMenuStrip ContextMenuAzioni, Int32 IDTemplate, Int32 IDRete, Int32 IDCentr)
        // CARICA IL CONTEXT MENU DINAMICO DELLE AZIONI
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet dsSQL = new DataSet();
                // ///////////////////
                string CMD_IDCentrale = "";
                string CMD_Address = "";
                string CMD_IDTemplate = "";
                string CMD_Comando = "";
                string CMD_Identificatore1 = "";
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");
                // The LEFT JOINs keep a template that has no actions; such a row yields an item
                // with empty text and fields, which still counts as a menu item.
                string MySQL = "SELECT GRUPPOTEMPLATEAZIONI.*, TEMPLATE.IDGruppo as GruppoTemplate, TEMPLATE.identificatore as ADDRESS, GRUPPIAZIONI.CODICEGRUPPO AS GRPCMD FROM ((TEMPLATE LEFT JOIN  GRUPPOTEMPLATEAZIONI  ON TEMPLATE.IDGRUPPO= GRUPPOTEMPLATEAZIONI.IDGRUPPOTEMPLATE) LEFT JOIN GRUPPIAZIONI ON GRUPPOTEMPLATEAZIONI.IDGRUPPOCOMANDI=GRUPPIAZIONI.IDGRUPPO) WHERE TEMPLATE.IDTemplate=" + IDTemplate + " ORDER BY IDAzione";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsSQL);
                myCommand = null;
                myAdapter = null;
                myConnection.Close();
                // Items are cleared first, so calling this again on the same menu replaces the
                // items rather than appending to them.
                ContextMenuAzioni.Items.Clear();
                for (int i = 0; i <= dsSQL.Tables[0].Rows.Count - 1; i++)
                {
                    ToolStripMenuItem mnuItem = new ToolStripMenuItem();
                    mnuItem.Text = dsSQL.Tables[0].Rows[i]["DescrizioneBreve"].ToString();
                    mnuItem.Image = null;
                    mnuItem.Click += InviaComando;
                    CMD_IDCentrale = Convert.ToString(IDCentr);
                    CMD_IDTemplate = dsSQL.Tables[0].Rows[i]["GruppoTemplate"].ToString();
                    CMD_Address = dsSQL.Tables[0].Rows[i]["Address"].ToString();
                    CMD_Comando = dsSQL.Tables[0].Rows[i]["Comando"].ToString();
                    CMD_Identificatore1 = dsSQL.Tables[0].Rows[i]["GRPCMD"].ToString();
                    mnuItem.Tag = CMD_IDCentrale + "#" + CMD_IDTemplate + "#" + CMD_Address + "#" + CMD_Identificatore1 + "#" + CMD_Comando;
                    ContextMenuAzioni.Items.Add(mnuItem);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Builds the same menu as CaricaContextMenuAzioni, but filters the cached actions DataSet
        /// by IDTemplate and sorts it by IDAzione, so building a map needs no query per object. The
        /// DataSet must carry an IDTemplate column besides the columns packed into the tag.
        /// </summary>
        public void CaricaContextMenuAzioniTiny(ref ContextMenuStrip ContextMenuAzioni, Int32 IDTemplate, Int32 IDRete, Int32 IDCentr, DataSet dsTemplateAzioni)
        // CARICA IL CONTEXT MENU DINAMICO DELLE AZIONI
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                String CMD_Address = "";
                String CMD_IDTemplate = "";
                String CMD_Comando = "";
                String CMD_Identificatore1 = "";
                String CMD_IDCentrale = "";
                DataRow[] MyDataRow;
                // IDTemplate goes into the filter as a number; with no matching rows the menu is
                // simply left empty.
                MyDataRow = dsTemplateAzioni.Tables[0].Select("IDTemplate=" + IDTemplate, "IDAzione");
                // ///////////////////
                ContextMenuAzioni.Items.Clear();
                for (int i = 0; i <= MyDataRow.Length - 1; i++)
                {
                    ToolStripMenuItem mnuItem = new ToolStripMenuItem();
                    mnuItem.Text = MyDataRow[i]["DescrizioneBreve"].ToString();
                    mnuItem.Image = null;
                    mnuItem.Click += InviaComando;
                    CMD_IDCentrale = Convert.ToString(IDCentr);
                    CMD_IDTemplate = MyDataRow[i]["GruppoTemplate"].ToString();
                    CMD_Address = MyDataRow[i]["Address"].ToString();
                    CMD_Comando = MyDataRow[i]["Comando"].ToString();
                    CMD_Identificatore1 = MyDataRow[i]["GRPCMD"].ToString();
                    mnuItem.Tag = CMD_IDCentrale + "#" + CMD_IDTemplate + "#" + CMD_Address + "#" + CMD_Identificatore1 + "#" + CMD_Comando;
                    ContextMenuAzioni.Items.Add(mnuItem);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Chooses an object's image from its current control states. Rows for the object are
        /// scanned from the highest Priorita down; a row matches when the state dictionary has
        /// IDOggetto#CodiceGruppo with a value equal to the row's Controllo. The first match with a
        /// non-zero value wins, and a match with value "0" holds only until a later match replaces
        /// it. Returns "" on no match or error, and callers then use the object's own PathImg.
        /// </summary>
        public string TrovaImmagineOggettoTiny(string IDOggetto, DataSet dsGrpCtr)
        // TROVA PRIMA IMMAGINE OGGETTO IN BASE AL CONTROLLO
        // PARTICOLARITA':	POPOLA DATASET IN MEMORIA
        {
            try
            {
                string MyReturn = "";
                DataRow[] MyDataRow;
                MyDataRow = dsGrpCtr.Tables[0].Select("IDOggetto=" + IDOggetto, "Priorita DESC");
                MyReturn = "";
                for (int i = 0; i <= MyDataRow.Length - 1; i++)
                {
                    // Example: rows in priority order (group 2, Controllo "1") and (group 1,
                    // Controllo "0"), with state 12#2="0" and 12#1="0". The first row does not
                    // match and the second matches with "0", so its image is returned. If 12#2
                    // were "1", the first row would match with a non-zero value and the loop would
                    // stop there.
                    if ((_StateMonitor.ContainsKey(IDOggetto + "#" + MyDataRow[i]["CodiceGruppo"])) && MyDataRow[i]["Controllo"].ToString() == _StateMonitor[IDOggetto + "#" + MyDataRow[i]["CodiceGruppo"]])
                    {
                        MyReturn = Convert.ToString(MyDataRow[i]["PATHIMG"]);
                        if (_StateMonitor[IDOggetto + "#" + MyDataRow[i]["CodiceGruppo"]] != "0")
                        {
                            break;
                        }
                    }
                }
                return MyReturn;
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// Applies the same selection rule as TrovaImmagineOggettoTiny, but the object's control
        /// rows come from a fresh database query instead of a cached DataSet; IDOggetto is placed
        /// in the SQL as a number.
        /// </summary>
        public string TrovaImmagineOggetto(string IDOggetto)
        // TROVA PRIMA IMMAGINE OGGETTO IN BASE AL CONTROLLO
        // PARTICOLARITA':	NON CARICA DATASET IN MEMORIA
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet dsSQL = new DataSet();
                string MySQL = "";
                // ///////////////////
                string MyReturn = "";
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");
                MySQL = "";
                // Joins object to template, template to its control images, and those to the
                // control group for Priorita and CodiceGruppo; the descending Priorita order is
                // the scan order that the selection rule relies on.
                MySQL = "SELECT GruppoControlli.Priorita, GruppoControlli.CodiceGruppo, GruppoTemplateControlli.Controllo, GruppoTemplateControlli.PathImg as PATHIMG FROM (((Oggetti LEFT JOIN Template ON Oggetti.idtemplate = template.IDTemplate) LEFT JOIN GruppoTemplateControlli ON Template.IDGruppo=GruppoTemplateControlli.IDGruppoTemplate) LEFT JOIN GruppoControlli ON GruppoTemplateControlli.IDGruppoControllo=GruppoControlli.IDGruppo) WHERE Oggetti.IDOggetto= " + IDOggetto + " ORDER BY GruppoControlli.Priorita DESC";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsSQL);
                myCommand = null;
                myAdapter = null;
                myConnection.Close();
                myConnection = null;
                MyReturn = "";
                for (int i = 0; i <= dsSQL.Tables[0].Rows.Count - 1; i++)
                {
                    if ((_StateMonitor.ContainsKey(IDOggetto + "#" + dsSQL.Tables[0].Rows[i]["CodiceGruppo"])) && dsSQL.Tables[0].Rows[i]["Controllo"].ToString() == _StateMonitor[IDOggetto + "#" + dsSQL.Tables[0].Rows[i]["CodiceGruppo"]])
                    {
                        MyReturn = Convert.ToString(dsSQL.Tables[0].Rows[i]["PATHIMG"]);
                        if (_StateMonitor[IDOggetto + "#" + dsSQL.Tables[0].Rows[i]["CodiceGruppo"]] != "0")
                        {
                            break;
                        }
                    }
                }
                return MyReturn;
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// Loads the same rows as TrovaImmagineOggetto for every object at once, with IDOggetto
        /// added, so that TrovaImmagineOggettoTiny can filter them in memory. Returns null on any
        /// error.
        /// </summary>
        public DataSet CaricaDatasetControlloImmagine()
        // CARICA IL DATASET DEI CONTROLLI DEGLI OGGETTI TEMPLATE
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet dsSQL = new DataSet();
                string MySQL = "";
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");
                MySQL = "";
                MySQL = "SELECT  Oggetti.IDOggetto, GruppoControlli.Priorita, GruppoControlli.CodiceGruppo, GruppoTemplateControlli.Controllo, GruppoTemplateControlli.PathImg as PATHIMG FROM (((Oggetti LEFT JOIN Template ON Oggetti.idtemplate = template.IDTemplate) LEFT JOIN GruppoTemplateControlli ON Template.IDGruppo=GruppoTemplateControlli.IDGruppoTemplate) LEFT JOIN GruppoControlli ON GruppoTemplateControlli.IDGruppoControllo=GruppoControlli.IDGruppo)  ORDER BY GruppoControlli.Priorita DESC";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsSQL);
                myCommand = null;
                myAdapter = null;
                myConnection.Close();
                myConnection = null;
                // ///////////////////							
                return dsSQL;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Loads every object together with its template's columns, ordered by identificatore; the
        /// rows are later searched by Identificatore, IDRete, IDCentrale, IDMappa and IDOggetto.
        /// Returns null on any error.
        /// </summary>
        public DataSet CaricaDatasetOggettiTemplate()
        // CARICA IL DATASET DEGLI OGGETTI TEMPLATE
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet dsSQL = new DataSet();
                string MySQL = "";
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");
                MySQL = "";
                MySQL = "SELECT * FROM Oggetti LEFT JOIN Template ON Oggetti.IDTemplate = Template.IDTemplate order by identificatore";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsSQL);
                myCommand = null;
                myAdapter = null;
                myConnection.Close();
                myConnection = null;
                // ///////////////////							
                return dsSQL;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Gives, for each object, each link whose child map is the object's map, with the link ID
        /// and parent map. An object on a map that no link leads to still appears once, with null
        /// link columns. The SearchBlinkKey methods use these rows to find which link buttons to
        /// blink for an object.
        /// </summary>
        public DataSet CaricaDatasetLink()
        // CARICA IL DATASET DEI LINK
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet dsSQL = new DataSet();
                string MySQL = "";
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");
                MySQL = "";
                MySQL = "Select OGGETTI.IDOggetto, OGGETTI.IDMappa, OGGETTI.idRete, OGGETTI.idCentrale, TEMPLATE.Identificatore, LINKMAPPE.IDLink, LINKMAPPE.IDMappaP  from ((OGGETTI LEFT JOIN  TEMPLATE ON OGGETTI.IDTEMPLATE=TEMPLATE.IDTEMPLATE)  left join LINKMAPPE on  OGGETTI.IDMappa=LINKMAPPE.IDMappaF)";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsSQL);
                myCommand = null;
                myAdapter = null;
                myConnection.Close();
                myConnection = null;
                // ///////////////////							
                return dsSQL;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Loads every parent-child map link; TrovaMappaPadre walks these rows upward from a child
        /// map.
        /// </summary>
        public DataSet CaricaDatasetLinkMappe()
        // CARICA IL DATASET DEI LINK-MAPPE
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet dsSQL = new DataSet();
                string MySQL = "";
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");
                MySQL = "";
                MySQL = "SELECT * FROM LINKMAPPE";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsSQL);
                myCommand = null;
                myAdapter = null;
                myConnection.Close();
                myConnection = null;
                // ///////////////////							
                return dsSQL;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Loads the map rights of one logon through a parameter, sending a null logon as an empty
        /// string; AbilitatoPerMappa and CaricaMappa read IDMappa and Diritto from the result.
        /// </summary>
        public DataSet CaricaDatasetMappeUtenti(string Logon)
        // CARICA IL DATASET DELLE MAPPEUTENTI
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet dsSQL = new DataSet();
                string MySQL = "";
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");
                MySQL = "";
                MySQL = "SELECT * FROM UtentiMappe where Logon=?";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myCommand.Parameters.AddWithValue("?", Logon ?? "");
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsSQL);
                myCommand = null;
                myAdapter = null;
                myConnection.Close();
                myConnection = null;
                // ///////////////////							
                return dsSQL;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Runs the same joined actions query as CaricaContextMenuAzioni, but for every template
        /// and with idTemplate added, so results can be filtered per template in memory. A template
        /// with no actions still gives one row with null action columns.
        /// </summary>
        public DataSet CaricaDatasetAzioni()
        // CARICA IL DATASET DELLE AZIONI
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet dsSQL = new DataSet();
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");
                string MySQL = "SELECT GRUPPOTEMPLATEAZIONI.*, TEMPLATE.IDGruppo as GruppoTemplate, TEMPLATE.identificatore as ADDRESS, TEMPLATE.idTemplate, GRUPPIAZIONI.CODICEGRUPPO AS GRPCMD FROM ((TEMPLATE LEFT JOIN  GRUPPOTEMPLATEAZIONI  ON TEMPLATE.IDGRUPPO= GRUPPOTEMPLATEAZIONI.IDGRUPPOTEMPLATE) LEFT JOIN GRUPPIAZIONI ON GRUPPOTEMPLATEAZIONI.IDGRUPPOCOMANDI=GRUPPIAZIONI.IDGRUPPO) ORDER BY IDAzione";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsSQL);
                myCommand = null;
                myAdapter = null;
                myConnection.Close();
                return dsSQL;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Builds the table of actions for all templates in memory rather than through the join,
        /// choosing the description column for the given language. It reads three whole tables,
        /// gets the joined column layout from a query filtered on idtemplate=-1, and then adds a
        /// row by position for each action of each template. Templates without actions add no rows.
        /// Any error, including an action with no matching command group, returns null.
        /// </summary>
        public DataSet CaricaDatasetAzioni1(string IndiceLingua)
        // CARICA IL DATASET DELLE AZIONI
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet dsSQL = new DataSet();
                DataSet dsTemplate = new DataSet();
                DataSet dsGruppiAzioni = new DataSet();
                DataSet dsGruppoTemplateAzioni = new DataSet();
                DataSet dsSQL1 = new DataSet();
                string MySQL = "";
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");
                MySQL = "SELECT * FROM Template";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsTemplate);
                myCommand = null;
                MySQL = "SELECT * FROM GruppiAzioni";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsGruppiAzioni);
                myCommand = null;
                MySQL = "SELECT * FROM GruppoTemplateAzioni";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsGruppoTemplateAzioni);
                myCommand = null;
                // Only the column layout of this result is used: GRUPPOTEMPLATEAZIONI.* followed
                // by GruppoTemplate, ADDRESS, idTemplate and GRPCMD. The object array added below
                // must follow that order exactly.
                MySQL = "SELECT GRUPPOTEMPLATEAZIONI.*, TEMPLATE.IDGruppo as GruppoTemplate, TEMPLATE.identificatore as ADDRESS, TEMPLATE.idTemplate, GRUPPIAZIONI.CODICEGRUPPO AS GRPCMD FROM ((TEMPLATE LEFT JOIN  GRUPPOTEMPLATEAZIONI  ON TEMPLATE.IDGRUPPO= GRUPPOTEMPLATEAZIONI.IDGRUPPOTEMPLATE) LEFT JOIN GRUPPIAZIONI ON GRUPPOTEMPLATEAZIONI.IDGRUPPOCOMANDI=GRUPPIAZIONI.IDGRUPPO) where idtemplate=-1 ORDER BY IDAzione";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsSQL1);
                myCommand = null;
                myAdapter = null;

                for (int i = 0; i <= dsTemplate.Tables[0].Rows.Count - 1; i++)
                {
                    DataRow[] MyDataRow, MyDataRow1;
                    // Actions belong to a template through its IDGruppo, which goes into the
                    // filter as a number.
                    MyDataRow = dsGruppoTemplateAzioni.Tables[0].Select("IDGRUPPOTEMPLATE=" + dsTemplate.Tables[0].Rows[i]["IDGruppo"]);
                    for (int y = 0; y <= MyDataRow.Length - 1; y++)
                    {
                        MyDataRow1 = dsGruppiAzioni.Tables[0].Select("IDGRUPPO=" + MyDataRow[y]["IDGRUPPOCOMANDI"]);

                        // The language description, for example Descrizione2 when IndiceLingua is
                        // "2", fills both the fourth and fifth positions. Then come Comando, all
                        // fifty Descrizione columns, Field1 to Field5, and the template's group,
                        // identificatore and ID. The last value is the code from the first
                        // matching GruppiAzioni row.
                        dsSQL1.Tables[0].Rows.Add(new Object[] {
                                    MyDataRow[y]["IDGruppoTemplate"],
                                    MyDataRow[y]["IDGruppoComandi"],
                                    MyDataRow[y]["IDAzione"],
                                    MyDataRow[y]["Descrizione"+IndiceLingua],
                                    MyDataRow[y]["Descrizione"+IndiceLingua],
                                    MyDataRow[y]["Comando"],
                                    MyDataRow[y]["Descrizione1"],
                                    MyDataRow[y]["Descrizione2"],
                                    MyDataRow[y]["Descrizione3"],
                                    MyDataRow[y]["Descrizione4"],
                                    MyDataRow[y]["Descrizione5"],
                                    MyDataRow[y]["Descrizione6"],
                                    MyDataRow[y]["Descrizione7"],
                                    MyDataRow[y]["Descrizione8"],
                                    MyDataRow[y]["Descrizione9"],
                                    MyDataRow[y]["Descrizione10"],
                                    MyDataRow[y]["Descrizione11"],
                                    MyDataRow[y]["Descrizione12"],
                                    MyDataRow[y]["Descrizione13"],
                                    MyDataRow[y]["Descrizione14"],
                                    MyDataRow[y]["Descrizione15"],
                                    MyDataRow[y]["Descrizione16"],
                                    MyDataRow[y]["Descrizione17"],
                                    MyDataRow[y]["Descrizione18"],
                                    MyDataRow[y]["Descrizione19"],
                                    MyDataRow[y]["Descrizione20"],
                                    MyDataRow[y]["Descrizione21"],
                                    MyDataRow[y]["Descrizione22"],
                                    MyDataRow[y]["Descrizione23"],
                                    MyDataRow[y]["Descrizione24"],
                                    MyDataRow[y]["Descrizione25"],
                                    MyDataRow[y]["Descrizione26"],
                                    MyDataRow[y]["Descrizione27"],
                                    MyDataRow[y]["Descrizione28"],
                                    MyDataRow[y]["Descrizione29"],
                                    MyDataRow[y]["Descrizione30"],
                                    MyDataRow[y]["Descrizione31"],
                                    MyDataRow[y]["Descrizione32"],
                                    MyDataRow[y]["Descrizione33"],
                                    MyDataRow[y]["Descrizione34"],
                                    MyDataRow[y]["Descrizione35"],
                                    MyDataRow[y]["Descrizione36"],
                                    MyDataRow[y]["Descrizione37"],
                                    MyDataRow[y]["Descrizione38"],
                                    MyDataRow[y]["Descrizione39"],
                                    MyDataRow[y]["Descrizione40"],
                                    MyDataRow[y]["Descrizione41"],
                                    MyDataRow[y]["Descrizione42"],
                                    MyDataRow[y]["Descrizione43"],
                                    MyDataRow[y]["Descrizione44"],
                                    MyDataRow[y]["Descrizione45"],
                                    MyDataRow[y]["Descrizione46"],
                                    MyDataRow[y]["Descrizione47"],
                                    MyDataRow[y]["Descrizione48"],
                                    MyDataRow[y]["Descrizione49"],
                                    MyDataRow[y]["Descrizione50"],
                                    MyDataRow[y]["Field1"],
                                    MyDataRow[y]["Field2"],
                                    MyDataRow[y]["Field3"],
                                    MyDataRow[y]["Field4"],
                                    MyDataRow[y]["Field5"],
                                    dsTemplate.Tables[0].Rows[i]["IDGruppo"],
                                    dsTemplate.Tables[0].Rows[i]["identificatore"],
                                    dsTemplate.Tables[0].Rows[i]["idTemplate"],
                                    MyDataRow1[0]["CODICEGRUPPO"]}
                                    );
                    }
                }
                myConnection.Close();
                // ///////////////////							
                return dsSQL1;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Loads every template control definition joined with its control group, matched on both
        /// template group and group ID and ordered by group code, with no language chosen.
        /// </summary>
        public DataSet CaricaDatasetControlli()
        // CARICA IL DATASET DEI CONTROLLI
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet dsSQL = new DataSet();
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");
                string MySQL = "SELECT GRUPPOCONTROLLI.DescrizioneBreve, GRUPPOTEMPLATECONTROLLI.*, TEMPLATE.IDGruppo as GruppoTemplate, TEMPLATE.identificatore as ADDRESS, TEMPLATE.idTemplate, GRUPPOCONTROLLI.CODICEGRUPPO AS GRPCTR FROM (TEMPLATE LEFT JOIN GRUPPOTEMPLATECONTROLLI ON TEMPLATE.IDGruppo = GRUPPOTEMPLATECONTROLLI.IDGruppoTemplate) LEFT JOIN GRUPPOCONTROLLI ON (GRUPPOTEMPLATECONTROLLI.IDGruppoTemplate = GRUPPOCONTROLLI.IDGruppoTemplate) AND (GRUPPOTEMPLATECONTROLLI.IDGruppoControllo = GRUPPOCONTROLLI.IDGruppo) ORDER BY CODICEGRUPPO";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsSQL);
                myCommand = null;
                myAdapter = null;
                myConnection.Close();
                return dsSQL;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Builds the same table as CaricaDatasetControlli in memory, taking descriptions in the
        /// given language. Rows are added by position, so the array must follow the column order of
        /// the layout query, which starts with GRUPPOCONTROLLI.DescrizioneBreve. Any error,
        /// including a control with no matching group row, returns null.
        /// </summary>
        public DataSet CaricaDatasetControlli1(string IndiceLingua)
        // CARICA IL DATASET DEI CONTROLLI
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet dsSQL = new DataSet();
                DataSet dsTemplate = new DataSet();
                DataSet dsGruppiControlli = new DataSet();
                DataSet dsGruppoTemplateControlli = new DataSet();
                DataSet dsSQL1 = new DataSet();
                string MySQL = "";
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");
                MySQL = "SELECT * FROM template";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsTemplate);
                myCommand = null;
                MySQL = "SELECT * FROM GruppoControlli";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsGruppiControlli);
                myCommand = null;
                MySQL = "SELECT * FROM GruppoTemplateControlli";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsGruppoTemplateControlli);
                myCommand = null;
                MySQL = "SELECT GRUPPOCONTROLLI.DescrizioneBreve, GRUPPOTEMPLATECONTROLLI.*, TEMPLATE.IDGruppo as GruppoTemplate, TEMPLATE.identificatore as ADDRESS, TEMPLATE.idTemplate, GRUPPOCONTROLLI.CODICEGRUPPO AS GRPCTR FROM (TEMPLATE LEFT JOIN GRUPPOTEMPLATECONTROLLI ON TEMPLATE.IDGruppo = GRUPPOTEMPLATECONTROLLI.IDGruppoTemplate) LEFT JOIN GRUPPOCONTROLLI ON (GRUPPOTEMPLATECONTROLLI.IDGruppoTemplate = GRUPPOCONTROLLI.IDGruppoTemplate) AND (GRUPPOTEMPLATECONTROLLI.IDGruppoControllo = GRUPPOCONTROLLI.IDGruppo) Where IDTemplate=-1 ORDER BY CODICEGRUPPO";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsSQL1);
                myCommand = null;
                myAdapter = null;

                for (int i = 0; i <= dsTemplate.Tables[0].Rows.Count - 1; i++)
                {
                    DataRow[] MyDataRow, MyDataRow1;
                    MyDataRow = dsGruppoTemplateControlli.Tables[0].Select("IDGruppoTemplate=" + dsTemplate.Tables[0].Rows[i]["IDGruppo"]);
                    for (int y = 0; y <= MyDataRow.Length - 1; y++)
                    {
                        // The control group is looked up by both template group and group ID; its
                        // language description fills the first position and its CODICEGRUPPO fills
                        // the last.
                        MyDataRow1 = dsGruppiControlli.Tables[0].Select("IDGruppoTemplate=" + MyDataRow[y]["IDGruppoTemplate"] + " AND IDGruppo=" + MyDataRow[y]["IDGruppoControllo"]);

                        // Example with IndiceLingua "1": position one gets the group's
                        // Descrizione1, positions five and six get the control's Descrizione1, and
                        // all fifty descriptions follow Priorita.
                        dsSQL1.Tables[0].Rows.Add(new Object[] {
                                    MyDataRow1[0]["Descrizione"+IndiceLingua],
                                    MyDataRow[y]["IDGruppoTemplate"],
                                    MyDataRow[y]["IDGruppoControllo"],
                                    MyDataRow[y]["IDControllo"],
                                    MyDataRow[y]["Descrizione"+IndiceLingua],
                                    MyDataRow[y]["Descrizione"+IndiceLingua],
                                    MyDataRow[y]["Controllo"],
                                    MyDataRow[y]["PathImg"],
                                    MyDataRow[y]["Blinking"],
                                    MyDataRow[y]["WarningPage"],
                                    MyDataRow[y]["Page"],
                                    MyDataRow[y]["Sound"],
                                    MyDataRow[y]["Priorita"],
                                    MyDataRow[y]["Descrizione1"],
                                    MyDataRow[y]["Descrizione2"],
                                    MyDataRow[y]["Descrizione3"],
                                    MyDataRow[y]["Descrizione4"],
                                    MyDataRow[y]["Descrizione5"],
                                    MyDataRow[y]["Descrizione6"],
                                    MyDataRow[y]["Descrizione7"],
                                    MyDataRow[y]["Descrizione8"],
                                    MyDataRow[y]["Descrizione9"],
                                    MyDataRow[y]["Descrizione10"],
                                    MyDataRow[y]["Descrizione11"],
                                    MyDataRow[y]["Descrizione12"],
                                    MyDataRow[y]["Descrizione13"],
                                    MyDataRow[y]["Descrizione14"],
                                    MyDataRow[y]["Descrizione15"],
                                    MyDataRow[y]["Descrizione16"],
                                    MyDataRow[y]["Descrizione17"],
                                    MyDataRow[y]["Descrizione18"],
                                    MyDataRow[y]["Descrizione19"],
                                    MyDataRow[y]["Descrizione20"],
                                    MyDataRow[y]["Descrizione21"],
                                    MyDataRow[y]["Descrizione22"],
                                    MyDataRow[y]["Descrizione23"],
                                    MyDataRow[y]["Descrizione24"],
                                    MyDataRow[y]["Descrizione25"],
                                    MyDataRow[y]["Descrizione26"],
                                    MyDataRow[y]["Descrizione27"],
                                    MyDataRow[y]["Descrizione28"],
                                    MyDataRow[y]["Descrizione29"],
                                    MyDataRow[y]["Descrizione30"],
                                    MyDataRow[y]["Descrizione31"],
                                    MyDataRow[y]["Descrizione32"],
                                    MyDataRow[y]["Descrizione33"],
                                    MyDataRow[y]["Descrizione34"],
                                    MyDataRow[y]["Descrizione35"],
                                    MyDataRow[y]["Descrizione36"],
                                    MyDataRow[y]["Descrizione37"],
                                    MyDataRow[y]["Descrizione38"],
                                    MyDataRow[y]["Descrizione39"],
                                    MyDataRow[y]["Descrizione40"],
                                    MyDataRow[y]["Descrizione41"],
                                    MyDataRow[y]["Descrizione42"],
                                    MyDataRow[y]["Descrizione43"],
                                    MyDataRow[y]["Descrizione44"],
                                    MyDataRow[y]["Descrizione45"],
                                    MyDataRow[y]["Descrizione46"],
                                    MyDataRow[y]["Descrizione47"],
                                    MyDataRow[y]["Descrizione48"],
                                    MyDataRow[y]["Descrizione49"],
                                    MyDataRow[y]["Descrizione50"],
                                    MyDataRow[y]["Field1"],
                                    MyDataRow[y]["Field2"],
                                    MyDataRow[y]["Field3"],
                                    MyDataRow[y]["Field4"],
                                    MyDataRow[y]["Field5"],
                                    dsTemplate.Tables[0].Rows[i]["IDGruppo"],
                                    dsTemplate.Tables[0].Rows[i]["identificatore"],
                                    dsTemplate.Tables[0].Rows[i]["idTemplate"],
                                    MyDataRow1[0]["CODICEGRUPPO"]}
                                    );
                    }
                }
                myConnection.Close();
                // ///////////////////							
                return dsSQL1;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Lists, per template identificatore, control group code and control value, the short
        /// description and the Blinking and WarningPage flags; isBlinkingObject and
        /// isWarningPageObject filter exactly these columns.
        /// </summary>
        public DataSet CaricaDatasetTemplateControlliTemplate()
        // CARICA IL DATASET DEGLI OGGETTI TEMPLATE
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet dsSQL = new DataSet();
                string MySQL = "";
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");
                MySQL = "";
                MySQL = "SELECT identificatore,  CodiceGruppo, controllo, GruppoTemplateControlli.descrizionebreve, Blinking, WarningPage FROM ((GruppoTemplateControlli LEFT JOIN  Template  ON Template.IDGruppo=GruppoTemplateControlli.IDGruppoTemplate) LEFT JOIN GruppoControlli ON GruppoTemplateControlli.IDGruppoControllo=GruppoControlli.IDGruppo)";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsSQL);
                myCommand = null;
                myAdapter = null;
                myConnection.Close();
                myConnection = null;
                // ///////////////////							
                return dsSQL;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Loads the whole Template table; returns null on any error.
        /// </summary>
        public DataSet CaricaDatasetTemplate()
        // CARICA IL DATASET DEI TEMPLATE
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet dsSQL = new DataSet();
                string MySQL = "";
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");
                MySQL = "";
                MySQL = "SELECT * from Template";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsSQL);
                myCommand = null;
                myAdapter = null;
                myConnection.Close();
                myConnection = null;
                // ///////////////////							
                return dsSQL;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Loads every exchange with its network description as DescRete; through the LEFT JOIN, an
        /// exchange with no network has a null DescRete.
        /// </summary>
        public DataSet CaricaDatasetCentraliReti()
        // CARICA IL DATASET DEI CENTRALI CON LE RETI DI APPARTENENZA
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet dsSQL = new DataSet();
                string MySQL = "";
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");
                MySQL = "";
                MySQL = "SELECT CENTRALI.*, Reti.Descrizione as DescRete FROM (CENTRALI left join RETI ON CENTRALI.IDRete=RETI.IDRete)";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsSQL);
                myCommand = null;
                myAdapter = null;
                myConnection.Close();
                myConnection = null;
                // ///////////////////							
                return dsSQL;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Empties the map picture box before a new map is drawn, disposing its child controls, and
        /// removes every tooltip assignment from the shared tooltip.
        /// </summary>
        public void PulisciPannello(ref PictureBox pbMonitor, ref ToolTip toolTip1)
        // PULISCE I PANNELLI DAGLI OGGETTI
        // PARTICOLARITA':	SCARICA IMMAGINI DALLA MEMORIA
        {
            // DEALLOCA RISORSE
            for (int i = pbMonitor.Controls.Count - 1; i >= 0; i--)
            {
                // The loop runs from the last child down because disposing a child removes it from
                // the parent's collection, which would shift the remaining indices in a forward
                // loop.
                Control PB = pbMonitor.Controls[i];
                PB.Dispose();
            }
            // CANCELLA TUTTI I CONTROLLI
            pbMonitor.Controls.Clear();
            // CANCELLA L'ASSEGNAZIONE DEI TOOLTIP
            toolTip1.RemoveAll();
        }
        /// <summary>
        /// Returns true when at least one MAPPE row has the given ID. The ID goes into the SQL as a
        /// number, and errors are not caught here, so they reach the caller.
        /// </summary>
        public bool EsisteMappa(string IDMappa)
        // VERIFICA SE ESISTE LA MAPPA MEDIANTE QUERY SUL DB
        // PARTICOLARITA':	NON POPOLA UN DATASET, MA VERIFICA IN LOCALE
        {
            // ISTANZIA GLI OGGETTI
            OleDbConnection myConnection = new OleDbConnection();
            OleDbCommand myCommand;
            OleDbDataAdapter myAdapter;
            DataSet dsSQL = new DataSet();
            string MySQL = "";
            // ///////////////////				
            MyModule MyModulo = new MyModule();
            // ///////////////////							
            MyModulo.ApriConnessione(ref myConnection, "", "");
            MySQL = "SELECT * FROM MAPPE WHERE IDMappa=" + IDMappa;
            myCommand = new OleDbCommand(MySQL, myConnection);
            myAdapter = new OleDbDataAdapter(myCommand);
            myAdapter.Fill(dsSQL);
            myCommand = null;
            myAdapter = null;
            myConnection.Close();
            if (dsSQL.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Returns true for Ruolo 100 without a lookup; for other roles it returns true only when
        /// the cached user map rights have a row for the map, whatever its Diritto. Navigation
        /// links and blink state tracking use it to skip maps the user may not open.
        /// </summary>
        private bool AbilitatoPerMappa(string IDMappa)
        // VERIFICA SE ESISTE LA MAPPA
        // PARTICOLARITA':	SE C'E' L'UTENTE E'ABILITATO
        {
            if (_Monitor.MyUserInfo.Ruolo != 100)
            {
                DataRow[] MyDataRow;
                MyDataRow = _dsMappeUtenti.Tables[0].Select("IDMappa=" + IDMappa);
                if (MyDataRow.Length > 0)
                {
                    return true;
                }
                return false;
            }
            // SE L'UTENTE ERA AMMINISTRATORE, RISULTA SEMPRE ABILITATO AL CAMBIAMENTO DI MAPPA
            return true;
        }
        /// <summary>
        /// Turns a stored byte code into a TextImageRelation in the order 0 to 4 shown; any code
        /// above 4 gives Overlay, the same result as 0.
        /// </summary>
        private TextImageRelation CodificaTextImageRelation(Byte bTextImageRelation)
        {
            switch (bTextImageRelation)
            {
                case 0:
                    {
                        return TextImageRelation.Overlay;
                    }
                case 1:
                    {
                        return TextImageRelation.ImageAboveText;
                    }
                case 2:
                    {
                        return TextImageRelation.TextAboveImage;
                    }
                case 3:
                    {
                        return TextImageRelation.ImageBeforeText;
                    }
                case 4:
                    {
                        return TextImageRelation.TextBeforeImage;
                    }
            }
            return TextImageRelation.Overlay;
        }
        /// <summary>
        /// Codes 0 to 8 run row by row from TopLeft to BottomRight, so 4 is MiddleCenter, which is
        /// also the result for any code above 8.
        /// </summary>
        private ContentAlignment CodificaAlignament(Byte bAlignament)
        {
            switch (bAlignament)
            {
                case 0:
                    {
                        return ContentAlignment.TopLeft;
                    }
                case 1:
                    {
                        return ContentAlignment.TopCenter;
                    }
                case 2:
                    {
                        return ContentAlignment.TopRight;
                    }
                case 3:
                    {
                        return ContentAlignment.MiddleLeft;
                    }
                case 4:
                    {
                        return ContentAlignment.MiddleCenter;
                    }
                case 5:
                    {
                        return ContentAlignment.MiddleRight;
                    }
                case 6:
                    {
                        return ContentAlignment.BottomLeft;
                    }
                case 7:
                    {
                        return ContentAlignment.BottomCenter;
                    }
                case 8:
                    {
                        return ContentAlignment.BottomRight;
                    }
            }
            return ContentAlignment.MiddleCenter;
        }
        /// <summary>
        /// Codes 0 to 3 give Standard, Flat, Popup and System, and any other code falls back to
        /// Standard; it decodes the Attr4 border type of command buttons.
        /// </summary>
        private FlatStyle CodificaFlatStyle(Byte bFlatStyle)
        {
            switch (bFlatStyle)
            {
                case 0:
                    {
                        return FlatStyle.Standard;
                    }
                case 1:
                    {
                        return FlatStyle.Flat;
                    }
                case 2:
                    {
                        return FlatStyle.Popup;
                    }
                case 3:
                    {
                        return FlatStyle.System;
                    }
            }
            return FlatStyle.Standard;
        }
        /// <summary>
        /// Draws one map. Using one connection, it reads the map row, all maps, this map's objects
        /// and its outgoing links. It then either navigates the browser panel to the map's URL, or
        /// clears the picture box, sets the background and adds a picture box per object and a
        /// button per link. Positions and sizes are fractions of the picture box; for example, PosX
        /// 0.25 on an 800-pixel box gives Left 200. Any error is shown in a message box, and
        /// controls already added stay in place.
        /// </summary>
        public void CaricaMappa(ref Panel pnlMonitoring, ref Panel pnlBrowsing, ref PictureBox pbMonitor, ToolTip toolTip1, Int32 IDMappa, string Logon)
        // CARICA LA MAPPA
        // PARTICOLARITA':	SE NELLA MAPPA DEFINITA NEL DATABASE E'PRESENTE LA URL, MOSTRA LA MAPPA IN BROWSING
        // FORMATTO PATH IMMAGINI							
        // MONITOR SINOTTICO:Monitor\bin\x86\Debug\Data\GroupObjects\LC_LANDSCAPE_ASS\LC_LANDSCAPE_ASS.gif
        // MONITOR ALLARMI: Monitor\bin\x86\Debug\Data\GroupControlsBellBlack_16px_2312225_easeicon.net.gif		
        {
            PictureBox MonitorPB;
            Button Bottone;
            Button BottoneLink;
            WebBrowser myWebBrowser;
            ContextMenuStrip ContextMenuAzioni;
            bool Abilitato = false;
            string[] nomiColore = null;

            try
            {
                Color ColoreSfondo;
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet mydataset = new DataSet();
                DataSet dsGrpCtr = new DataSet();
                DataSet dsMapLinks = new DataSet();
                DataSet dsOggettiTemplate = new DataSet();
                string MySQL = "";
                string ImgTrovata = "";
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");
                MySQL = "SELECT * FROM MAPPE WHERE IDMappa=" + IDMappa;
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(mydataset);
                myCommand = null;
                myAdapter = null;
                // All maps are loaded here so that navigation button tooltips can show the child
                // map's description without another query; despite the variable name, these are
                // map rows.
                MySQL = "SELECT * FROM MAPPE ";
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsGrpCtr);
                myCommand = null;
                myAdapter = null;
                MySQL = "SELECT OGGETTI.*, TEMPLATE.IDGRUPPO AS GRUPPOTEMPLATE FROM (OGGETTI LEFT JOIN TEMPLATE on OGGETTI.IDTEMPLATE=TEMPLATE.IDTEMPLATE) WHERE IDMappa=" + IDMappa;
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsOggettiTemplate);
                myCommand = null;
                myAdapter = null;
                MySQL = "SELECT * FROM LINKMAPPE WHERE IDMappaP=" + IDMappa;
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsMapLinks);
                myCommand = null;
                myAdapter = null;
                myConnection.Close();
                // A missing map row leaves both panels untouched.
                if (mydataset.Tables[0].Rows.Count > 0)
                {
                    if (mydataset.Tables[0].Rows[0]["URL"].ToString() != "")
                    {
                        // A URL map is never opened in the panels named pnlMappaIniziale or
                        // pnlMappaFinale; for those panels the method does nothing further.
                        if ((pnlMonitoring.Name != "pnlMappaIniziale") && (pnlMonitoring.Name != "pnlMappaFinale"))
                        {
                            pnlBrowsing.Visible = true;
                            pnlMonitoring.Visible = false;
                            // CARICAMENTO WEBBROWSER
                            myWebBrowser = (WebBrowser)pnlBrowsing.Controls[0];
                            // Script errors in the loaded page are suppressed, so they do not
                            // raise dialogs.
                            myWebBrowser.ScriptErrorsSuppressed = true;
                            myWebBrowser.Navigate(mydataset.Tables[0].Rows[0]["URL"].ToString());
                        }
                    }
                    else
                    {
                        pnlBrowsing.Visible = false;
                        pnlMonitoring.Visible = true;
                        // ///////////////////				
                        PulisciPannello(ref pbMonitor, ref toolTip1);
                        // A collection is forced right after the old controls are disposed and
                        // before the new map's images load.
                        GC.Collect();
                        // A missing background file falls back to Maps\NoIMG.jpg under the data
                        // folder; backslashes are turned into the platform separator only in the
                        // assigned location, not in the File.Exists test.
                        if (File.Exists(MyModulo.gPercorsoData() + mydataset.Tables[0].Rows[0]["PathImg"].ToString()))
                        {
                            pbMonitor.ImageLocation = (MyModulo.gPercorsoData() + mydataset.Tables[0].Rows[0]["PathImg"].ToString()).Replace('\\', Path.DirectorySeparatorChar);
                        }
                        else
                        {
                            pbMonitor.ImageLocation = (MyModulo.gPercorsoData() + "\\Maps\\NoIMG.jpg").Replace('\\', Path.DirectorySeparatorChar);
                        }
                        DataRow[] MyDataRow, MyDataRow1;
                        // Commands are enabled for Ruolo 100, or when the user's row for this map
                        // has Diritto 2; no row or any other Diritto disables them. This flag
                        // controls object context menus and BTN command buttons, not navigation
                        // links.
                        if (_Monitor.MyUserInfo.Ruolo == 100)
                        {
                            Abilitato = true;
                        }
                        else
                        {
                            MyDataRow = _dsMappeUtenti.Tables[0].Select("IDMappa = " + IDMappa);
                            if (MyDataRow.Length > 0)
                            {
                                if (Convert.ToInt32(MyDataRow[0]["Diritto"]) == 2)
                                {
                                    Abilitato = true;
                                }
                                else
                                {
                                    Abilitato = false;
                                }
                            }
                            else
                            {
                                Abilitato = false;
                            }
                        }
                        for (int i = 0; i <= dsOggettiTemplate.Tables[0].Rows.Count - 1; i++)
                        {
                            MonitorPB = new PictureBox();
                            // The Name carries the object ID, which MostraStatoControlloOggetti
                            // parses and which ModificaStatoOggettiMappa and RicaricaDimMappa use
                            // to find the object again.
                            MonitorPB.Name = Convert.ToString(dsOggettiTemplate.Tables[0].Rows[i]["IDOggetto"]);
                            // CARICA IMMAGINE DEL PRIMO CONTROLLO CON PIU ALTA PRIORITA' SE NON TROVA IMMAGINE UTILIZZA QUELLA IN DB
                            ImgTrovata = TrovaImmagineOggettoTiny(MonitorPB.Name, _dsGrpCtr);
                            if (ImgTrovata == "")
                            {
                                ImgTrovata = dsOggettiTemplate.Tables[0].Rows[i]["PathImg"].ToString();
                            }
                            MonitorPB.ImageLocation = (MyModulo.gPercorsoData() + "\\GroupObjects\\" + dsOggettiTemplate.Tables[0].Rows[i]["Icon"] + ImgTrovata).Replace('\\', Path.DirectorySeparatorChar);
                            MonitorPB.Width = Convert.ToInt32(Convert.ToDouble(dsOggettiTemplate.Tables[0].Rows[i]["DimW"]) * Convert.ToDouble(pbMonitor.Width));
                            MonitorPB.Height = Convert.ToInt32(Convert.ToDouble(dsOggettiTemplate.Tables[0].Rows[i]["DimH"]) * Convert.ToDouble(pbMonitor.Height));
                            MonitorPB.Top = Convert.ToInt32(Convert.ToDouble(dsOggettiTemplate.Tables[0].Rows[i]["PosY"]) * Convert.ToDouble(pbMonitor.Height));
                            MonitorPB.Left = Convert.ToInt32(Convert.ToDouble(dsOggettiTemplate.Tables[0].Rows[i]["PosX"]) * Convert.ToDouble(pbMonitor.Width));
                            MonitorPB.SizeMode = PictureBoxSizeMode.StretchImage;
                            // WaitOnLoad makes the ImageLocation load synchronously, so the image
                            // is in place when the control is added.
                            MonitorPB.WaitOnLoad = true;
                            MonitorPB.Cursor = Cursors.Hand;

                            if (Abilitato == true)
                            {
                                ContextMenuAzioni = new ContextMenuStrip();
                                CaricaContextMenuAzioniTiny(ref ContextMenuAzioni, Convert.ToInt32(dsOggettiTemplate.Tables[0].Rows[i]["IDTEMPLATE"]), Convert.ToInt32(dsOggettiTemplate.Tables[0].Rows[i]["IDRETE"]), Convert.ToInt32(dsOggettiTemplate.Tables[0].Rows[i]["IDCENTRALE"]), _dsTemplateAzioni);
                                // A menu is attached only when it has at least two items; an
                                // object with one action or none gets no menu.
                                if (ContextMenuAzioni.Items.Count > 1)
                                {
                                    MonitorPB.ContextMenuStrip = ContextMenuAzioni;
                                }
                                else
                                {
                                    MonitorPB.ContextMenuStrip = null;
                                }
                            }
                            toolTip1.SetToolTip(MonitorPB, dsOggettiTemplate.Tables[0].Rows[i]["Descrizione"].ToString());
                            // Handlers go on fresh controls on each load, and PulisciPannello
                            // disposes the previous controls, so handlers do not pile up across
                            // map loads.
                            MonitorPB.Click += MostraStatoControlloOggetti;
                            pbMonitor.Controls.Add(MonitorPB);
                            MonitorPB = null;
                        }
                        // //////////////////////
                        for (int i = 0; i <= dsMapLinks.Tables[0].Rows.Count - 1; i++)
                        {
                            // Link type "" is a navigation button to a child map, shown only if
                            // the user may open that map; "BTN" is a command button, shown only
                            // when Abilitato is true; any other type is skipped.
                            switch (dsMapLinks.Tables[0].Rows[i]["Tipo"].ToString())
                            {
                                case "":
                                    {
                                        if (AbilitatoPerMappa(dsMapLinks.Tables[0].Rows[i]["IDMappaF"].ToString()) == false)
                                        {
                                            // This break leaves the switch, so the link is skipped
                                            // and the loop continues with the next link.
                                            break;
                                        }
                                        // BOTTONE DI NAVIGAZIONE VERSO LA MAPPA FIGLIA
                                        BottoneLink = new Button();
                                        // The Name carries the link ID so RicaricaDimMappa can
                                        // find the link row again, while the Tag carries the child
                                        // map ID for CambiaMappa.
                                        BottoneLink.Name = Convert.ToString(dsMapLinks.Tables[0].Rows[i]["IDLink"]);
                                        BottoneLink.Width = Convert.ToInt32(Convert.ToDouble(dsMapLinks.Tables[0].Rows[i]["DimW"]) * Convert.ToDouble(pbMonitor.Width));
                                        BottoneLink.Height = Convert.ToInt32(Convert.ToDouble(dsMapLinks.Tables[0].Rows[i]["DimH"]) * Convert.ToDouble(pbMonitor.Height));
                                        BottoneLink.Top = Convert.ToInt32(Convert.ToDouble(dsMapLinks.Tables[0].Rows[i]["PosY"]) * Convert.ToDouble(pbMonitor.Height));
                                        BottoneLink.Left = Convert.ToInt32(Convert.ToDouble(dsMapLinks.Tables[0].Rows[i]["PosX"]) * Convert.ToDouble(pbMonitor.Width));
                                        // Navigation buttons are transparent with a red flat
                                        // border and stay transparent when pressed or hovered, so
                                        // the map beneath shows through.
                                        BottoneLink.BackColor = Color.Transparent;
                                        BottoneLink.FlatStyle = FlatStyle.Flat;
                                        BottoneLink.FlatAppearance.BorderColor = Color.Red;
                                        BottoneLink.FlatAppearance.MouseDownBackColor = Color.Transparent;
                                        BottoneLink.FlatAppearance.MouseOverBackColor = Color.Transparent;
                                        BottoneLink.Tag = dsMapLinks.Tables[0].Rows[i]["IDMappaF"].ToString();
                                        BottoneLink.Click += CambiaMappa;
                                        BottoneLink.Cursor = Cursors.Hand;
                                        // The tooltip is the child map's description taken from
                                        // the all-maps rows; a child map missing there gets no
                                        // tooltip.
                                        MyDataRow1 = dsGrpCtr.Tables[0].Select("IDMappa=" + dsMapLinks.Tables[0].Rows[i]["IDMappaF"].ToString());
                                        if (MyDataRow1.Length > 0)
                                        {
                                            toolTip1.SetToolTip(BottoneLink, MyDataRow1[0]["Descrizione"].ToString());
                                        }
                                        pbMonitor.Controls.Add(BottoneLink);
                                        BottoneLink = null;
                                        break;
                                    }
                                case "BTN":
                                    {
                                        if (Abilitato == false)
                                        {
                                            break;
                                        }
                                        // ///////////////////
                                        Bottone = new Button();
                                        // Named by link ID like navigation buttons, so
                                        // RicaricaDimMappa resizes both kinds of button in the
                                        // same way.
                                        Bottone.Name = Convert.ToString(dsMapLinks.Tables[0].Rows[i]["IDLink"]);
                                        Bottone.Text = dsMapLinks.Tables[0].Rows[i]["Descrizione"].ToString();
                                        // A non-blank Attr6 replaces the description as the
                                        // tooltip text.
                                        if (Convert.ToString(dsMapLinks.Tables[0].Rows[i]["Attr6"]).Trim() != "")
                                        {
                                            toolTip1.SetToolTip(Bottone, dsMapLinks.Tables[0].Rows[i]["Attr6"].ToString().Trim());
                                        }
                                        else
                                        {
                                            toolTip1.SetToolTip(Bottone, dsMapLinks.Tables[0].Rows[i]["Descrizione"].ToString());
                                        }
                                        Bottone.BackColor = Color.White;
                                        // The tag has four '@' parts, the last being the full
                                        // command text. For example, A@5@3@CMD#7#5#A#2#9 stands
                                        // for address A, template 5, exchange 3, exchange address
                                        // 7, command group 2 and command 9; doCommand splits it
                                        // back and appends the PIN.
                                        Bottone.Tag = dsMapLinks.Tables[0].Rows[i]["CMD_Address"].ToString() + "@" + dsMapLinks.Tables[0].Rows[i]["CMD_IDTemplate"].ToString() + "@" + dsMapLinks.Tables[0].Rows[i]["CMD_IDCentrale"].ToString() + "@CMD#" + dsMapLinks.Tables[0].Rows[i]["CMD_IndCentrale"].ToString() + "#" + dsMapLinks.Tables[0].Rows[i]["CMD_IDTemplate"].ToString() + "#" + dsMapLinks.Tables[0].Rows[i]["CMD_Address"].ToString() + "#" + dsMapLinks.Tables[0].Rows[i]["CMD_GrpComando"].ToString() + "#" + dsMapLinks.Tables[0].Rows[i]["CMD_Comando"].ToString();
                                        Bottone.Width = Convert.ToInt32(Convert.ToDouble(dsMapLinks.Tables[0].Rows[i]["DimW"]) * Convert.ToDouble(pbMonitor.Width));
                                        Bottone.Height = Convert.ToInt32(Convert.ToDouble(dsMapLinks.Tables[0].Rows[i]["DimH"]) * Convert.ToDouble(pbMonitor.Height));
                                        Bottone.Top = Convert.ToInt32(Convert.ToDouble(dsMapLinks.Tables[0].Rows[i]["PosY"]) * Convert.ToDouble(pbMonitor.Height));
                                        Bottone.Left = Convert.ToInt32(Convert.ToDouble(dsMapLinks.Tables[0].Rows[i]["PosX"]) * Convert.ToDouble(pbMonitor.Width));
                                        // ///////////////////
                                        // OVERLAY TESTO E IMMAGINE
                                        // 
                                        // Attr1      immagine
                                        // Attr2      posizione immagine	
                                        //
                                        // 
                                        // OVERLAY TESTO E IMMAGINE
                                        // 
                                        // Attr3      immagine di sfondo
                                        // 
                                        // BORDO BOTTONE
                                        // 
                                        // Attr4      tipo bordo
                                        // Attr5      colore background #RGB				
                                        //
                                        if (File.Exists(MyModulo.gPercorsoData() + "\\GroupObjects\\BTN\\" + Convert.ToString(dsMapLinks.Tables[0].Rows[i]["Attr1"])) == true)
                                        {
                                            // Attr1 names an image under GroupObjects\BTN; when no
                                            // such file exists the button has no image, and an
                                            // empty Attr1 points at the folder itself, which
                                            // File.Exists reports as missing.
                                            Bottone.Image = System.Drawing.Image.FromFile((MyModulo.gPercorsoData() + "\\GroupObjects\\BTN\\" + Convert.ToString(dsMapLinks.Tables[0].Rows[i]["Attr1"])).Replace('\\', Path.DirectorySeparatorChar), false); ;
                                        }
                                        if (Convert.ToString(dsMapLinks.Tables[0].Rows[i]["Attr2"]).Trim() != "")
                                        {
                                            // Attr2 must parse as a byte: a value such as "5"
                                            // gives Overlay through the default case, but "300"
                                            // throws, and the catch then stops the rest of the map
                                            // load.
                                            Bottone.TextImageRelation = CodificaTextImageRelation(Convert.ToByte(dsMapLinks.Tables[0].Rows[i]["Attr2"].ToString().Trim()));
                                        }
                                        if (File.Exists(MyModulo.gPercorsoData() + "\\GroupObjects\\BTN\\" + Convert.ToString(dsMapLinks.Tables[0].Rows[i]["Attr3"])) == true)
                                        {
                                            // Attr3 names a background image under
                                            // GroupObjects\BTN, stretched over the whole button.
                                            Bottone.BackgroundImage = System.Drawing.Image.FromFile((MyModulo.gPercorsoData() + "\\GroupObjects\\BTN\\" + Convert.ToString(dsMapLinks.Tables[0].Rows[i]["Attr3"])).Replace('\\', Path.DirectorySeparatorChar), false); ;
                                            Bottone.BackgroundImageLayout = ImageLayout.Stretch;
                                        }
                                        if (Convert.ToString(dsMapLinks.Tables[0].Rows[i]["Attr4"]).Trim() != "")
                                        {
                                            // Attr4 sets the border style through
                                            // CodificaFlatStyle and must also parse as a byte.
                                            Bottone.FlatStyle = CodificaFlatStyle(Convert.ToByte(dsMapLinks.Tables[0].Rows[i]["Attr4"].ToString().Trim()));
                                        }
                                        if (Convert.ToString(dsMapLinks.Tables[0].Rows[i]["Attr5"]).Trim() != "")
                                        {
                                            string Colore = dsMapLinks.Tables[0].Rows[i]["Attr5"].ToString().Trim();
                                            // Attr5 holds four '#'-separated integers read as
                                            // alpha, blue, green, red in string order, so
                                            // "255#0#128#200" gives A=255, R=200, G=128, B=0. Any
                                            // other part count keeps the white background.
                                            nomiColore = Colore.Split('#');
                                            if (nomiColore.Length == 4)
                                            {
                                                ColoreSfondo = System.Drawing.Color.FromArgb((Convert.ToInt32(nomiColore[0])), (Convert.ToInt32(nomiColore[3])), (Convert.ToInt32(nomiColore[2])), Convert.ToInt32(nomiColore[1]));
                                                Bottone.BackColor = ColoreSfondo;
                                            }
                                        }
                                        Bottone.Click += doCommand;
                                        pbMonitor.Controls.Add(Bottone);
                                        Bottone = null;
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Refreshes the images of objects with the given identificatore on the given map after
        /// their states change. Each object is found among the picture box's children by its ID
        /// name, and absent objects are skipped. A new image is set only when its file exists, so a
        /// missing file keeps the previous image.
        /// </summary>
        public void ModificaStatoOggettiMappa(string Identificatore, Int32 CurrentMap)
        {
            // Identificatore is quoted and CurrentMap is numeric in this filter; rows are
            // processed in ascending object ID order.
            DataRow[] MyDataRow = _dsOggettiTemplate.Tables[0].Select("Identificatore='" + Identificatore + "' AND IDMappa=" + CurrentMap.ToString(), "IDOggetto ASC");
            // ///////////////////                
            MyModule MyModulo = new MyModule();
            // ///////////////////
            string ImgTrovata = "";
            for (int i = 0; i <= MyDataRow.Length - 1; i++)
            {
                // ///////////////////
                string IDOggetto = MyDataRow[i]["IDOggetto"].ToString();
                // SE CONTROLLO MAPPA CARICATA (NON IL MODULO ALLARMI)
                if (_pbMonitor.Controls.Count > 0)
                {
                    // Find with false searches only the direct children of the picture box, which
                    // is where CaricaMappa adds the objects.
                    Control[] MyFound = _pbMonitor.Controls.Find(IDOggetto, false);
                    PictureBox PBObj = MyFound.Length > 0 ? (PictureBox)MyFound[0] : null;
                    if (PBObj != null)
                    {
                        ImgTrovata = TrovaImmagineOggettoTiny(PBObj.Name, _dsGrpCtr);
                        if (ImgTrovata == "")
                        {
                            ImgTrovata = MyDataRow[i]["PathImg"].ToString();
                        }
                        if (File.Exists(MyModulo.gPercorsoData() + "\\GroupObjects\\" + MyDataRow[i]["Icon"].ToString() + ImgTrovata))
                        {
                            PBObj.ImageLocation = (MyModulo.gPercorsoData() + "\\GroupObjects\\" + MyDataRow[i]["Icon"].ToString() + ImgTrovata).Replace('\\', Path.DirectorySeparatorChar);
                        }
                    }
                    PBObj = null;
                }
            }
        }
        /// <summary>
        /// Repositions the children already on the picture box after its size changes, using fresh
        /// object and link rows for the map. Picture boxes match objects by Name equal to
        /// IDOggetto, and buttons match links by Name equal to IDLink. The same fraction rule
        /// applies; for example, DimH 0.1 on a 600-pixel box gives Height 60. Errors are swallowed,
        /// so later children keep their old size.
        /// </summary>
        public void RicaricaDimMappa(ref Panel pnlMonitoring, ref PictureBox pbMonitor, ToolTip toolTip1, Int32 IDMappa)
        // CARICA LE MAPPE DEI FIGLI
        // AGGIORNAMENTO DIMENSIONI (IN BASE AL TAG) PICTUREBOX E BUTTON
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet dsMapLinks = new DataSet();
                DataSet dsOggettiTemplate = new DataSet();
                string MySQL = "";
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");
                MySQL = "SELECT OGGETTI.*, TEMPLATE.IDGRUPPO AS GRUPPOTEMPLATE FROM (OGGETTI LEFT JOIN TEMPLATE on OGGETTI.IDTEMPLATE=TEMPLATE.IDTEMPLATE) WHERE IDMappa=" + IDMappa;
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsOggettiTemplate);
                myCommand = null;
                myAdapter = null;
                MySQL = "SELECT * FROM LINKMAPPE WHERE IDMappaP=" + IDMappa;
                myCommand = new OleDbCommand(MySQL, myConnection);
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsMapLinks);
                myCommand = null;
                myAdapter = null;
                myConnection.Close();
                foreach (Control MyObject in pbMonitor.Controls)
                {
                    if (MyObject is PictureBox)
                    {
                        PictureBox MonitorPB = (PictureBox)MyObject;
                        // The object's row must exist in the fresh query; a child without one
                        // throws, and the catch ends the resizing there.
                        DataRow[] MyDataRow1 = dsOggettiTemplate.Tables[0].Select("IDOggetto=" + MonitorPB.Name);
                        MonitorPB.Width = Convert.ToInt32(Convert.ToDouble(MyDataRow1[0]["DimW"]) * Convert.ToDouble(pbMonitor.Width));
                        MonitorPB.Height = Convert.ToInt32(Convert.ToDouble(MyDataRow1[0]["DimH"]) * Convert.ToDouble(pbMonitor.Height));
                        MonitorPB.Top = Convert.ToInt32(Convert.ToDouble(MyDataRow1[0]["PosY"]) * Convert.ToDouble(pbMonitor.Height));
                        MonitorPB.Left = Convert.ToInt32(Convert.ToDouble(MyDataRow1[0]["PosX"]) * Convert.ToDouble(pbMonitor.Width));
                    }
                    else if (MyObject is Button)
                    {
                        Button MyBtn = (Button)MyObject;
                        DataRow[] MyDataRow = dsMapLinks.Tables[0].Select("IDLink=" + MyBtn.Name);
                        MyBtn.Width = Convert.ToInt32(Convert.ToDouble(MyDataRow[0]["DimW"]) * Convert.ToDouble(pbMonitor.Width));
                        MyBtn.Height = Convert.ToInt32(Convert.ToDouble(MyDataRow[0]["DimH"]) * Convert.ToDouble(pbMonitor.Height));
                        MyBtn.Top = Convert.ToInt32(Convert.ToDouble(MyDataRow[0]["PosY"]) * Convert.ToDouble(pbMonitor.Height));
                        MyBtn.Left = Convert.ToInt32(Convert.ToDouble(MyDataRow[0]["PosX"]) * Convert.ToDouble(pbMonitor.Width));
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Returns the parent of the first link whose child is the given map, or the map itself
        /// when no link leads to it or the lookup fails, so a top-level map is its own parent.
        /// </summary>
        public Int32 TrovaMappaPadre(DataSet dsLinkMappe, Int32 IDMappa)
        {
            try
            {
                DataRow[] MyDataRow;
                // Only the first row is used when several links lead to the same child map.
                MyDataRow = dsLinkMappe.Tables[0].Select("IDMappaF=" + IDMappa);
                if (MyDataRow.Length == 0)
                {
                    return IDMappa;
                }
                else
                {
                    return Convert.ToInt32(MyDataRow[0]["IDMappaP"]);
                }
            }
            catch (Exception)
            {
                return IDMappa;
            }
        }
        /// <summary>
        /// Moves one step up the link tree in place: IDMappa becomes the parent map and IDLink the
        /// link leading down to the child, or both become "0" when there is no parent or the lookup
        /// fails. The callers in this class loop until IDMappa is "0".
        /// </summary>
        public void TrovaMappaPadre(DataSet dsLinkMappe, ref string IDMappa, ref string IDLink)
        // RITORNA IDMAPPA PADRE, OLTRE AD IDLINK
        {
            try
            {
                DataRow[] MyDataRow;
                MyDataRow = dsLinkMappe.Tables[0].Select("IDMappaF=" + IDMappa);
                if (MyDataRow.Length == 0)
                {
                    IDMappa = "0";
                    IDLink = "0";
                }
                else
                {
                    IDMappa = Convert.ToString(MyDataRow[0]["IDMappaP"]);
                    IDLink = Convert.ToString(MyDataRow[0]["IDLink"]);
                }
            }
            catch (Exception)
            {
                IDMappa = "0";
                IDLink = "0";
            }
        }
        /// <summary>
        /// Returns the Blinking flag of the first template control row for this identificatore,
        /// control group code and value, and false when no row matches. ctrID goes into the filter
        /// unquoted, so it must be numeric text, while identificatore and value are quoted.
        /// </summary>
        public bool isBlinkingObject(DataSet dsGruppoTemplateControlliTemplate, string Identificatore, string ctrID, string ctrVal)
        {
            DataRow[] f = dsGruppoTemplateControlliTemplate.Tables[0].Select("identificatore='" + Identificatore + "' and CodiceGruppo=" + ctrID + " and controllo='" + ctrVal + "'");
            if (f.Length == 0)
            {
                return false;
            }
            return Convert.ToBoolean(f[0]["Blinking"]);
        }
        /// <summary>
        /// Does the same lookup as isBlinkingObject but returns the WarningPage flag.
        /// </summary>
        public bool isWarningPageObject(DataSet dsGruppoTemplateControlliTemplate, string Identificatore, string ctrID, string ctrVal)
        {
            DataRow[] f = dsGruppoTemplateControlliTemplate.Tables[0].Select("identificatore='" + Identificatore + "' and CodiceGruppo=" + ctrID + " and controllo='" + ctrVal + "'");
            if (f.Length == 0)
            {
                return false;
            }
            return Convert.ToBoolean(f[0]["WarningPage"]);
        }
        
        
        /// <summary>
        /// Fills a page's placeholders: the date, the exchange description, the object description
        /// with the matching object's DescrizioneLunga in brackets, the short object description,
        /// and the two info values. No placeholder name contains another, so the replacement order
        /// does not change the result. A matching object row is required; with none, MyDataRow[0]
        /// throws to the caller.
        /// </summary>
        private string TagSubstitution(string MyString, string DescrizioneOggetto, string DataOra, string IDRete, string IDCentrale, string Identificatore, DataRow MyRow, string Info1, string Info2, DataSet dsOggettiTemplate)
        // SOSTITUZIONE TAG SULLA STRINGA DELLE PAGINE EREDITATE (GENERICO O PERSONALIZZATO)
        {
            ClassAnagraficaCentrale MyClassAnagraficaCENTRALI = new ClassAnagraficaCentrale();
            String DescrizioneCentrale = MyClassAnagraficaCENTRALI.CaricaDescrizione(IDCentrale);
            DataRow[] MyDataRow;
            MyDataRow = dsOggettiTemplate.Tables[0].Select("Identificatore='" + Identificatore + "' AND IDRete=" + IDRete + " AND IDCentrale=" + IDCentrale, "");
            MyString = MyString.Replace("SMARTLOOK_DATAORA", DataOra);
            MyString = MyString.Replace("SMARTLOOK_CENTRALE", DescrizioneCentrale);
            // Example: object description "Zone 1" with DescrizioneLunga "Ground floor" gives
            // "Zone 1 (Ground floor)".
            MyString = MyString.Replace("SMARTLOOK_OGGETTO", DescrizioneOggetto + " (" + MyDataRow[0]["DescrizioneLunga"].ToString() + ")");
            MyString = MyString.Replace("SMARTLOOK_OGG_SHORT", DescrizioneOggetto);
            MyString = MyString.Replace("SMARTLOOK_INFO1", Info1);
            MyString = MyString.Replace("SMARTLOOK_INFO2", Info2);
            return MyString;
        }
        /// <summary>
        /// Loads the page defined for a control on the template, chosen through parameters by
        /// identificatore, control group code and value. An empty Page or no matching row returns
        /// "". Otherwise the file under the data folder is read, its lines are joined, double
        /// quotes become single quotes, and the placeholders are filled. Errors are rethrown to the
        /// caller.
        /// </summary>
        public string LoadDefaultPage(string DataOra, string DescrizioneOggetto, string IDRete, string IDCentrale, string Identificatore, string ctrID, string ctrVal, string Info1, string Info2, DataSet dsOggettiTemplate)
        // CARICA LA PAGINA GENERICA DEL CONTROLLO 
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet dsSQL = new DataSet();
                string MySql = "";
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");

                MySql = "SELECT GruppoTemplateControlli.page, template.* FROM ((GruppoTemplateControlli LEFT JOIN  Template  ON Template.IDGruppo=GruppoTemplateControlli.IDGruppoTemplate) LEFT JOIN GruppoControlli ON GruppoTemplateControlli.IDGruppoControllo=GruppoControlli.IDGruppo) WHERE Identificatore=? and CodiceGruppo=? and controllo=?";
                myCommand = new OleDbCommand(MySql, myConnection);
                myCommand.Parameters.AddWithValue("?", Identificatore ?? "");
                myCommand.Parameters.AddWithValue("?", ctrID ?? "");
                myCommand.Parameters.AddWithValue("?", ctrVal ?? "");
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsSQL);
                myCommand = null;
                myAdapter = null;
                myConnection.Close();

                if (dsSQL.Tables[0].Rows.Count != 0)
                {
                    // CONTROLLO SULLA PAGINA VUOTA
                    if (dsSQL.Tables[0].Rows[0]["Page"].ToString() == "")
                    {
                        return "";
                    }
                    else
                    {
                        string ReadMail = "";
                        string MyURL = MyModulo.gPercorsoData() + dsSQL.Tables[0].Rows[0]["Page"].ToString();
                        // Lines are appended without separators, so text split across lines runs
                        // together; for example, "<b>A" and "B</b>" become "<b>AB</b>".
                        System.IO.StreamReader textFile = new System.IO.StreamReader(MyURL, Encoding.UTF8);
                        while (textFile.EndOfStream == false)
                        {
                            ReadMail = ReadMail + textFile.ReadLine().ToString();
                        }
                        textFile.Close();
                        ReadMail = ReadMail.Replace("\"", "'");
                        return TagSubstitution(ReadMail, DescrizioneOggetto, DataOra, IDRete, IDCentrale, Identificatore, dsSQL.Tables[0].Rows[0], Info1, Info2, dsOggettiTemplate);
                    }
                }
                return "";
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns the Sound value of the first template control row matching identificatore, group
        /// code and value, or "" when there is none or the query fails.
        /// </summary>
        public string LoadSound(string Identificatore, string ctrID, string ctrVal)
        // CARICA IL SUONO DEL CONTROLLO (DEFINITO GENERICO O SPECIFICO)
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet dsSQL = new DataSet();
                string MySql = "";
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");
                MySql = "SELECT GruppoTemplateControlli.Sound, template.* FROM ((GruppoTemplateControlli LEFT JOIN  Template  ON Template.IDGruppo=GruppoTemplateControlli.IDGruppoTemplate) LEFT JOIN GruppoControlli ON GruppoTemplateControlli.IDGruppoControllo=GruppoControlli.IDGruppo) WHERE Identificatore=? and CodiceGruppo=? and controllo=?";
                myCommand = new OleDbCommand(MySql, myConnection);
                myCommand.Parameters.AddWithValue("?", Identificatore ?? "");
                myCommand.Parameters.AddWithValue("?", ctrID ?? "");
                myCommand.Parameters.AddWithValue("?", ctrVal ?? "");
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsSQL);
                myCommand = null;
                myAdapter = null;
                myConnection.Close();
                if (dsSQL.Tables[0].Rows.Count != 0)
                {
                    return dsSQL.Tables[0].Rows[0]["Sound"].ToString();
                }
                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }
        
        
        /// <summary>
        /// Looks first for a page override in EccezioniPage for this exact network, exchange,
        /// identificatore, control group and control. An override with a Page value is read and
        /// filled like the default page, while no override or an empty Page falls back to
        /// LoadDefaultPage. Any error, including one rethrown by LoadDefaultPage, yields "".
        /// </summary>
        public string LoadPage(string DataOra, string DescrizioneOggetto, string IDRete, string IDCentrale, string Identificatore, string ctrID, string ctrVal, string Info1, string Info2, DataSet dsOggettiTemplate)
        // CARICA PAGINA DEFINITA DAGLI OGGETTI ><ECCEZIONE><CONTROLLO><STANDARD>
        {
            try
            {
                // ISTANZIA GLI OGGETTI
                OleDbConnection myConnection = new OleDbConnection();
                OleDbCommand myCommand;
                OleDbDataAdapter myAdapter;
                DataSet dataset1 = new DataSet();
                string MySql = "";
                // ///////////////////				
                MyModule MyModulo = new MyModule();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");                
                MySql = "";
                MySql = "SELECT * FROM EccezioniPage ";
                MySql = MySql + " WHERE IDRete = ?";
                MySql = MySql + " AND IDCentrale = ?";
                MySql = MySql + " AND Identificatore = ?";
                MySql = MySql + " AND IDGruppoControllo = ?";
                MySql = MySql + " AND IDControllo = ?";
                myCommand = new OleDbCommand(MySql, myConnection);
                // OLE DB parameters are positional, so these five must be added in the same order
                // as the placeholders in the WHERE clause; the names given here play no part.
                myCommand.Parameters.AddWithValue("?", IDRete ?? "");
                myCommand.Parameters.AddWithValue("?", IDCentrale ?? "");
                myCommand.Parameters.AddWithValue("?", Identificatore ?? "");
                myCommand.Parameters.AddWithValue("?", ctrID ?? "");
                myCommand.Parameters.AddWithValue("?", ctrVal ?? "");
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dataset1);
                myCommand = null;
                myAdapter = null;
                myConnection.Close();
                if (dataset1.Tables[0].Rows.Count != 0)
                {
                    // CONTROLLO SULLA PAGINA VUOTA
                    if (dataset1.Tables[0].Rows[0]["Page"].ToString() == "")
                    {
                        return LoadDefaultPage(DataOra, DescrizioneOggetto, IDRete, IDCentrale, Identificatore, ctrID, ctrVal, Info1, Info2, dsOggettiTemplate);
                    }
                    else
                    {
                        string ReadMail = "";
                        string MyURL = MyModulo.gPercorsoData() + dataset1.Tables[0].Rows[0]["Page"].ToString();
                        System.IO.StreamReader textFile = new System.IO.StreamReader(MyURL, Encoding.UTF8);
                        while (textFile.EndOfStream == false)
                        {
                            ReadMail = ReadMail + textFile.ReadLine().ToString();
                        }
                        textFile.Close();
                        ReadMail = ReadMail.Replace("\"", "'");
                        return TagSubstitution(ReadMail, DescrizioneOggetto, DataOra, IDRete, IDCentrale, Identificatore, dataset1.Tables[0].Rows[0], Info1, Info2, dsOggettiTemplate);
                    }                    
                }
                else
                {
                    return LoadDefaultPage(DataOra, DescrizioneOggetto, IDRete, IDCentrale, Identificatore, ctrID, ctrVal, Info1, Info2, dsOggettiTemplate);
                }                
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// Applies one control event to the alarm blink sets. With tipo 0 it updates, for each
        /// matching object on a map the user may open, a per-object counter in BlinkSet and the
        /// state dictionary. With tipo 1 it updates LinkBlink counters for the links leading to
        /// each matching object's map and every link above them. Counters change only for control
        /// values marked Blinking. Errors are swallowed, leaving the sets as far as they got.
        /// </summary>
        public void SearchBlinkKey(DataSet dsLinkMappe, DataSet dsGruppoTemplateControlliTemplate, DataSet dsOggettiTemplate, DataSet dsGLink, Int32 tipo, string IDRete, string IDCentrale, string Identificatore, string ctrID, string ctrVal, ref Dictionary<string, string> BlinkSet, ref Dictionary<string, string> BlinkSetApp, ref Dictionary<string, string> LinkBlink, ref bool bSend)
        // IDENTIFICA IL BLINKING (UTILIZZATO PER IL MODULO ALLARMI)
        {
            try
            {
                OleDbConnection myConnection = new OleDbConnection();
                DataRow[] MyRow = null;
                DataRow[] MyRow1 = null;
                MyModule MyModulo = new MyModule();
                string CD = "";
                string Key = "";
                string LinkMappaPadre = "";
                // ///////////////////
                bool Blinking = isBlinkingObject(dsGruppoTemplateControlliTemplate, Identificatore, ctrID, ctrVal);
                // 0.OGGETTI 1.LINK					
                Int32 i, i1;
                // Rows for tipo 0 come from the objects table and rows for tipo 1 from dsGLink;
                // any other tipo selects nothing and changes nothing.
                switch (tipo)
                {
                    case 0:
                        MyRow = dsOggettiTemplate.Tables[0].Select("IDRete=" + IDRete + " AND IDCentrale=" + IDCentrale + " AND Identificatore='" + Identificatore + "'");
                        break;
                    case 1:
                        MyRow1 = dsGLink.Tables[0].Select("IDRete=" + IDRete + " AND IDCentrale=" + IDCentrale + " AND Identificatore='" + Identificatore + "'");
                        break;
                    default:
                        break;
                }
                switch (tipo)
                {
                    case 0:
                        for (i = 0; i <= MyRow.Length - 1; i++)
                        {
                            // Objects on maps the user may not open are ignored for both blinking
                            // and state tracking.
                            if (AbilitatoPerMappa(MyRow[i]["IDMappa"].ToString()) == true)
                            {
                                // PRELEVO DATI PER BLINKING
                                CD = Convert.ToString(MyRow[i]["IDOggetto"]);
                                if (Blinking == true)
                                {
                                    // Value "0" counts down: the object's count drops by one, and
                                    // at zero both the object and this control's BlinkSetApp key
                                    // are removed. A non-zero value counts up only when its
                                    // network#exchange#identificatore#control key is not yet in
                                    // BlinkSetApp.
                                    if (ctrVal == "0")
                                    {
                                        // NUOVO ALGORITMO
                                        if (BlinkSet.ContainsKey(CD) == true)
                                        {
                                            BlinkSet[CD] = Convert.ToString(Convert.ToInt32(BlinkSet[CD]) - 1);
                                            if (Convert.ToInt32(BlinkSet[CD]) == 0)
                                            {
                                                BlinkSet.Remove(CD);
                                                BlinkSetApp.Remove(IDRete + "#" + IDCentrale + "#" + Identificatore + "#" + ctrID);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // NUOVO ALGORITMO
                                        if (BlinkSet.ContainsKey(CD) == false)
                                        {
                                            // Example: the first non-zero event for object 12,
                                            // control 3, network 1, exchange 2, identificatore X
                                            // adds BlinkSet["12"]="1" and BlinkSetApp["1#2#X#3"].
                                            // A repeat finds the key and leaves the count at 1,
                                            // and a later "0" event brings it to 0 and removes
                                            // both entries.
                                            BlinkSet.Add(CD, "1");
                                            // NUOVO ALGORITMO
                                            if (BlinkSetApp.ContainsKey(IDRete + "#" + IDCentrale + "#" + Identificatore + "#" + ctrID) == false)
                                            {
                                                BlinkSetApp.Add(IDRete + "#" + IDCentrale + "#" + Identificatore + "#" + ctrID, "");
                                            }
                                        }
                                        else
                                        {
                                            // NUOVO ALGORITMO
                                            if (BlinkSetApp.ContainsKey(IDRete + "#" + IDCentrale + "#" + Identificatore + "#" + ctrID) == false)
                                            {
                                                BlinkSet[CD] = Convert.ToString(Convert.ToInt32(BlinkSet[CD]) + 1);
                                            }
                                        }
                                    }
                                }
                                // bSend is overwritten for each object processed, so after the
                                // loop it tells whether the last enabled object's state changed;
                                // it is left untouched when no object qualifies.
                                Key = CD + "#" + ctrID;
                                if (_StateMonitor.ContainsKey(Key) == false)
                                {
                                    _StateMonitor.Add(Key, ctrVal);
                                    bSend = true;
                                }
                                else
                                {
                                    if (_StateMonitor[Key] != ctrVal)
                                    {
                                        _StateMonitor[Key] = ctrVal;
                                        bSend = true;
                                    }
                                    else
                                    {
                                        bSend = false;
                                    }
                                }
                            }
                        }
                        break;
                    case 1:
                        if (Blinking == true)
                        {
                            for (i1 = 0; i1 <= MyRow1.Length - 1; i1++)
                            {
                                LinkMappaPadre = Convert.ToString(MyRow1[i1]["IDMappaP"]);
                                CD = Convert.ToString(MyRow1[i1]["IDLink"]);
                                // Each pass updates the counter for link CD, and then
                                // TrovaMappaPadre replaces LinkMappaPadre and CD with the next
                                // parent map and its link; the walk stops when there is no parent
                                // and both become "0".
                                while (LinkMappaPadre != "0")
                                {
                                    if (ctrVal == "0")
                                    {
                                        // NUOVO ALGORITMO
                                        if (LinkBlink.ContainsKey(CD) == true)
                                        {
                                            LinkBlink[CD] = Convert.ToString(Convert.ToInt32(LinkBlink[CD]) - 1);
                                            if (Convert.ToInt32(LinkBlink[CD]) == 0)
                                            {
                                                LinkBlink.Remove(CD);
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // NUOVO ALGORITMO
                                        if (LinkBlink.ContainsKey(CD) == false)
                                        {
                                            LinkBlink.Add(CD, "1");
                                        }
                                        else
                                        {
                                            // NUOVO ALGORITMO
                                            if (BlinkSetApp.ContainsKey(IDRete + "#" + IDCentrale + "#" + Identificatore + "#" + ctrID) == false)
                                            {
                                                // An existing link count rises only when this
                                                // control has no BlinkSetApp key yet, and the tipo 1
                                                // path never adds that key, so the result depends on
                                                // whether a tipo 0 call for the same event has
                                                // already added it.
                                                LinkBlink[CD] = Convert.ToString(Convert.ToInt32(LinkBlink[CD]) + 1);
                                            }
                                        }
                                    }
                                    TrovaMappaPadre(dsLinkMappe, ref LinkMappaPadre, ref CD);
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Tells whether an object currently has any non-zero control value marked Blinking. It
        /// scans every state key of the form IDOggetto#CodiceGruppo, keeps this object's keys and
        /// checks each value against the template flags; keys without exactly one '#' are ignored.
        /// Example: with "12#3"="1" and "12#4"="0", object "12" blinks if group 3 value 1 is marked
        /// Blinking for the identificatore.
        /// </summary>
        private bool Blinks(string Oggetto, string Identificatore, Dictionary<string, string> StateMonitor, DataSet dsGruppoTemplateControlliTemplate)
        {
            bool RetVal = false;
            String[] Temp;
            string CD = "";
            string ST = "";
            string ctrVal = "";
            foreach (string chiave in StateMonitor.Keys)
            {
                string[] hk = chiave.Split('#');
                if (hk.Length == 2) {
                    CD = hk[0];
                    if (CD == Oggetto)
                    {
                        ST = hk[1];
                        ctrVal = StateMonitor[chiave];
                        // ////////
                        if ((ctrVal != "0") && (isBlinkingObject(dsGruppoTemplateControlliTemplate, Identificatore, ST, ctrVal) == true))
                        {
                            RetVal = true;
                            break;
                        }
                    }
                }
            }
            return RetVal;
        }
        /// <summary>
        /// Recomputes blinking instead of counting events. For each permitted object of the
        /// identificatore it stores the new value in the state dictionary, then adds the object to
        /// BlinkSet if any of its current values blinks and removes it otherwise. LinkBlink is then
        /// rebuilt from scratch from the links leading to the maps of every object in BlinkSet and
        /// all links above them. BlinkSetApp is not read or changed.
        /// </summary>
        public void SearchBlinkKey_Oggetto_Link(DataSet dsLinkMappe, DataSet dsGruppoTemplateControlliTemplate, DataSet dsOggettiTemplate, DataSet dsGLink, string IDRete, string IDCentrale, string Identificatore, string ctrID, string ctrVal, ref Dictionary<string, string> BlinkSet, ref Dictionary<string, string> BlinkSetApp, ref Dictionary<string, string> LinkBlink, ref bool bSend)
        // METODO SEMPLIFICATO
        // METODO ALTERNATIVO
        {
            try
            {
                DataRow[] MyRow = null;
                string CD = "";
                string LinkMappaPadre = "";
                // *****************
                // Viene fatta una select per tutti i dispositivi con questo identificatore e su questa centrale
                // Funziona male in quanto non distingue l'AUX
                MyRow = dsOggettiTemplate.Tables[0].Select("IDRete=" + IDRete + " AND IDCentrale=" + IDCentrale + " AND Identificatore='" + Identificatore + "'");
                Int32 i;
                // Per ogni dispositivo corrispondente all'identificatore			
                for (i = 0; i <= MyRow.Length - 1; i++)
                {
                    if (AbilitatoPerMappa(MyRow[i]["IDMappa"].ToString()) == true)
                    {
                        // PRELEVO DATI PER BLINKING
                        CD = Convert.ToString(MyRow[i]["IDOggetto"]);
                        string m = CD + "#" + ctrID;
                        // A new or changed value sets bSend to true and an unchanged one sets it
                        // to false; the last object processed decides the final value.
                        if (_StateMonitor.ContainsKey(m) == false)
                        {
                            _StateMonitor.Add(m, ctrVal);
                            bSend = true;
                        }
                        else
                        {
                            if (_StateMonitor[m] != ctrVal)
                            {
                                _StateMonitor[m] = ctrVal;
                                bSend = true;
                            }
                            else
                            {
                                bSend = false;
                            }
                        }
                        // *****************
                        // Prelevo il valore dell'oggetto/zona
                        CD = Convert.ToString(MyRow[i]["IDOggetto"]);
                        // Ottenuto identificativo dell'oggetto, cerco nell'elenco di eventi precedenti tutti gli oggetti che hanno già raggiunto lo stato del controllo
                        // Se oggetto rientra nella lista degli oggetti del blink, riaggiungo oggetto a blinkset in attesa del controllo in blink
                        if (Blinks(CD, Identificatore, _StateMonitor, dsGruppoTemplateControlliTemplate) == true)
                        {
                            if (BlinkSet.ContainsKey(CD) == false)
                            {
                                BlinkSet.Add(CD, "1");
                            }
                        }
                        else
                        {
                            //L'oggetto ha raggiunto lo stato di controllo prefissato
                            if (BlinkSet.ContainsKey(CD) == true)
                            {
                                // Rimuovo l'oggetto ed il suo identificativo dal blinkset
                                BlinkSet.Remove(CD);
                            }
                        }
                    }
                }
                // *****************
                // Svuoto il dictionary collegato ai link ready
                LinkBlink.Clear();
                // Se blinkset > 0 (ci sono oggetti del connettore in uno stato di blink per futuro controllo)
                if (BlinkSet.Count > 0)
                {
                    DataRow[] drow = null;
                    CD = "";
                    LinkMappaPadre = "";
                    // Cerca link
                    string mysql = "";
                    mysql = mysql + " IDOggetto IN (";
                    foreach (string chiave in BlinkSet.Keys)
                    {
                        mysql = mysql + chiave + ",";
                    }
                    // The loop leaves a trailing comma, which is cut off here; keys 12 and 15 give
                    // the filter " IDOggetto IN (12,15)". This block runs only when BlinkSet is
                    // not empty, so the list is never empty, and the keys are object IDs, so they
                    // need no quotes.
                    mysql = mysql.Substring(0, mysql.Length - 1);
                    mysql = mysql + ")";
                    drow = dsGLink.Tables[0].Select(mysql);
                    for (i = 0; i <= drow.Length - 1; i++)
                    {
                        LinkMappaPadre = Convert.ToString(drow[i]["IDMappaP"]);
                        CD = Convert.ToString(drow[i]["IDLink"]);
                        while (LinkMappaPadre != "0")
                        {
                            if (LinkBlink.ContainsKey(CD) == false)
                            {
                                // Links with an empty ID are not added and links already present
                                // are left as they are, so every LinkBlink value is "1" in this
                                // method.
                                if (CD != "") { LinkBlink.Add(CD, "1"); }
                            }
                            TrovaMappaPadre(dsLinkMappe, ref LinkMappaPadre, ref CD);
                        }
                    }
                }
            }
            catch
            {
                // SE C'E'  UN ERRORE NON MODIFICANO I BLINK
            }
        }
        /// <summary>
        /// Shows log rows newest first as IDLog, Date, Source and Event, leaving out the logon,
        /// logoff and command entries. Users whose Ruolo is not 100 see only rows whose Field1
        /// equals their logon. Errors are swallowed and leave the grid unchanged.
        /// </summary>
        public void PopolaGrigliaLog(ref DataGridView DGVLog, string IndiceLingua)
        // POPOLA LA GRIGLIA DEI LOG
        {
            // ISTANZIA GLI OGGETTI
            OleDbConnection myConnection = new OleDbConnection();
            OleDbCommand myCommand;
            OleDbDataAdapter myAdapter;
            DataSet dsSQL;
            MyModule MyModulo = new MyModule();
            string MySQL = "";
            // ///////////////////				
            try
            {
                dsSQL = new DataSet();
                // ///////////////////							
                MyModulo.ApriConnessione(ref myConnection, "", "");
                MySQL = "";
                MySQL = MySQL + " SELECT Log.IDLog as [IDLog], Log.Data AS [Date], Log.Field3 as [Source], Log.Field2 as [Event]";
                MySQL = MySQL + " FROM Log ";
                MySQL = MySQL + " WHERE Log.Identificatore <> 'LOGON_C' AND  Log.Identificatore <> 'LOGOFF_C' AND Log.Identificatore <> 'LOGON_M' AND  Log.Identificatore <> 'LOGOFF_M' AND Log.Identificatore <> 'CMD' ";
                // The filter clause and its parameter are added under the same condition, so the
                // number of placeholders always matches the number of parameters.
                if (_Monitor.MyUserInfo.Ruolo != 100)
                {
                    MySQL = MySQL + " AND Log.Field1=? ";
                }
                MySQL = MySQL + " ORDER BY Log.Data DESC ";
                myCommand = new OleDbCommand(MySQL, myConnection);
                if (_Monitor.MyUserInfo.Ruolo != 100)
                {
                    myCommand.Parameters.AddWithValue("?", _Monitor.MyUserInfo.Logon ?? "");
                }
                myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(dsSQL);
                myCommand = null;
                myAdapter = null;
                myConnection.Close();
                myConnection = null;
                DGVLog.DataSource = dsSQL.Tables[0].DefaultView;
                // The hidden ID column leaves the other columns split in sixths by integer
                // division: on a 600-pixel grid, Date gets 100, Source 200 and Event 300 pixels,
                // and any remainder from the division stays unused.
                DGVLog.Columns[0].Visible = false;
                DGVLog.Columns[1].Width = (DGVLog.Width / 6) * 1;
                DGVLog.Columns[2].Width = (DGVLog.Width / 6) * 2;
                DGVLog.Columns[3].Width = (DGVLog.Width / 6) * 3;
                DGVLog.Refresh();
                DGVLog.Dock = DockStyle.Fill;
            }
            catch (Exception)
            {
            }
        }
    }
}
