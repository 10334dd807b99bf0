/*
 * Runs a monitoring screen that listens for TCP messages from every configured network, shows
 * object states on clickable maps and raises alarms. Incoming messages update the blink sets in
 * OnIncomingMessage, and only those flagged as signals are queued in CodaMessaggi. timer2 then
 * drains the queue one message per tick on the UI thread. A message either becomes an alarm, which
 * is logged, brings the window forward, shows the alarm panel and loops a sound, or it becomes a
 * state update on the main map or the two alarm maps. timer1 makes flagged objects blink every 500
 * ms. Load starts the servers, loads the data sets, draws the first map and then starts the
 * timers, and ShutDown stops the timers before the servers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using TalmenexNetLib;
using Infragistics.Win.UltraWinGrid;
using System.Collections;
using Infragistics.Win;


namespace Monitor
{
    /// <summary>
    /// Switches between three stacked full-size panels (main map, alarm view, web page) by toggling
    /// their Visible flags. All ClassDatabase helpers are built per call from the shared data sets
    /// and this control.
    /// </summary>
    public class Monitor : UserControl
    {
        /// <summary>
        /// FindWindow and ShowWindow are used together in timer2_Tick to locate the host window by
        /// its title and maximise it when an alarm is logged. SetForegroundWindow then brings it to
        /// the front.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow); //true se è già aperta
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);//handle della finestra
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        
        /// <summary>
        /// Holds the looping alarm sound. Each new alarm stops the old player before replacing it,
        /// so only one sound plays at a time.
        /// </summary>
        public System.Media.SoundPlayer player;

        /// <summary>
        /// Standard Win32 ShowWindow command values; only SW_SHOWMAXIMIZED (3) is used in this
        /// class.
        /// </summary>
        public const int SW_HIDE = 0;
        public const int SW_NORMAL = 1;
        public const int SW_MAXIMIZE = 3;
        public const int SW_MINIMIZE = 6;
        public const int SW_RESTORE = 9;
        public const int SW_SHOW = 5;
        public const int SW_SHOWDEFAULT = 10;
        public const int SW_SHOWMAXIMIZED = 3;
        public const int SW_SHOWMINIMIZED = 2;
        public const int SW_SHOWMINNOACTIVE = 7;
        public const int SW_SHOWNA = 8;
        public const int SW_SHOWNOACTIVATE = 4;
        public const int SW_SHOWNORMAL = 1;

        /// <summary>
        /// When true, Load shows the login dialog first and starts monitoring only if the dialog
        /// returns OK.
        /// </summary>
        public bool _Showlogon = false;
        /// <summary>
        /// Map ids shown on the main map (CurrentMap), the initial alarm map (PI) and the final
        /// alarm map (PF). Each starts at 1 and moves to a parent map on double-click.
        /// </summary>
        public int CurrentMap = 1;
        public int CurrentMapAlarmPI = 1;
        public int CurrentMapAlarmPF = 1;
        /// <summary>
        /// Base port passed to TrovaPortaComunicazioneTCP1 together with each network id when the
        /// listening port is chosen. It is also handed to every ClassDatabase helper.
        /// </summary>
        public int gPortaPartenza = 5020;
        public bool isLogged = false;
        /// <summary>
        /// Keys are object picture names; a picture whose name is present blinks on each timer1
        /// tick. It is filled by SearchBlinkKey_Oggetto_Link under blinkLock.
        /// </summary>
        public Dictionary<string, string> BlinkSet = new Dictionary<string, string>();
        public Dictionary<string, string> BlinkSetApp = new Dictionary<string, string>();
        /// <summary>
        /// Keys are button names; a matching button on a map gets a toggling red border.
        /// </summary>
        public Dictionary<string, string> LinkBlink = new Dictionary<string, string>();
        /// <summary>
        /// Object state table shared with every ClassDatabase helper, which reads and updates it.
        /// </summary>
        public Dictionary<string, string> StateMonitor = new Dictionary<string, string>();
        public Dictionary<string, string> DebugStateMonitor = new Dictionary<string, string>();
        /// <summary>
        /// Messages waiting for timer2, in arrival order. It is set to null when found empty and
        /// recreated on the next enqueue, so code that uses it must check for null.
        /// </summary>
        public Queue<string> CodaMessaggi = new Queue<string>();
        /// <summary>
        /// Guards CodaMessaggi between the message handler that enqueues and timer2_Tick that
        /// dequeues.
        /// </summary>
        private readonly object codaLock = new object();
        /// <summary>
        /// Guards the blink dictionaries between the message handler that writes them and timer1
        /// that reads them.
        /// </summary>
        private readonly object blinkLock = new object();
        /// <summary>
        /// One slot per network row in the order AR.Carica returns them, so there is room for at
        /// most 1000 networks. Empty slots are null.
        /// </summary>
        public ServerClass[] ArraySrv = new ServerClass[1000];
        private DataSet dsTemplateAzioni, dsGrpCtr, dsOggettiTemplate, dsLink, dsLinkMappe, dsGruppoTemplateControlliTemplate;
        public DataSet dsTemplateControlli;
        private DataSet dsMappeUtenti, dsTemplate, dsCentraliReti;
        /// <summary>
        /// Set true when the first alarm is logged. From then on non-alarm updates go to the alarm
        /// maps instead of the main map.
        /// </summary>
        public bool isWorning = false;
        /// <summary>
        /// A value-type struct. Logon is null until it is assigned, and it filters the user's maps
        /// and is written into Field1 of each log record.
        /// </summary>
        public UserInfo MyUserInfo;

        private IContainer components;
        private SplitContainer splitContainer2;
        private Panel pnlMappaIniziale;
        private PictureBox pbMonitorPI;
        private Panel pnlMappaFinale;
        private PictureBox pbMonitorPF;
        private Panel pnlAlarmPage;
        private SplitContainer splitContainer1;
        private Panel pnlAlarm;
        private Panel pnlMonitoring;
        private PictureBox pbMonitor;
        private ToolTip toolTip1;
        private Timer timer1;
        private SplitContainer splitContainer3;
        private WebBrowser Browser;
        private DataGridView DGVLog;
        private Timer timer2;
        private ToolTip toolTip2;
        private Panel pnlBrowser;
        private WebBrowser PageBrowser;
        private Panel pnlBrowseFinale;
        private WebBrowser wbMonitorPF;
        private Panel pnlBrowseIniziale;
        private WebBrowser wbMonitorPI;
        private ToolTip toolTip3;

        private delegate void DoWorkDelegate();

        //struttura per la gestione degli allarmi        
        public struct MonitoStato
        {
            string IDRete, IDCentrale, IDTemplate, IDControllo, ValControllo;
        }
        //struttura per la gestion degli utenti        
        public struct UserInfo
        {
            public string Logon;
            public string Nome;
            public string Info1;
            public string Info2;
            public string Info3;
            public string Info4;
            public string Info5;
            public int Ruolo;
        }
        public globaldatatype _DatiGlobali;
        /// <summary>
        /// Only stores the settings and builds the controls. Nothing connects or loads until the
        /// Load event runs.
        /// </summary>
        public Monitor(bool Showlogon,globaldatatype DatiGlobali)
        {
            _Showlogon = Showlogon;
            _DatiGlobali = DatiGlobali;
            InitializeComponent();
        }
        //Caricamento componente
        private void Monitor_Load(object sender, EventArgs e)
        {
            try
            {
                // Both branches run the same start sequence. The order matters: servers first,
                // then the data sets that the map loader and the handler read, then the map, and
                // the timers last so that timer2 never drains with unloaded data sets. If login is
                // cancelled, nothing starts and the control stays blank.
                if (_Showlogon)
                {
                    frmLogin frm = new frmLogin(this,_DatiGlobali);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        isLogged = true;
                        StartTCP();
                        CaricaDataSetUsoGenerale();
                        LoadMappa();
                        timer1.Enabled = true; timer1.Start();
                        timer2.Enabled = true; timer2.Start();
                        pnlMonitoring.Visible = true;
                    }
                    else
                    {
                        pnlMonitoring.Visible = false;
                        isLogged = false;
                    }                    
                }
                else
                {
                    isLogged = true;
                    StartTCP();
                    CaricaDataSetUsoGenerale();
                    LoadMappa();
                    timer1.Enabled = true; timer1.Start();
                    timer2.Enabled = true; timer2.Start();
                    pnlMonitoring.Visible = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //Caricamento datasetr di uso generale
        public void CaricaDataSetUsoGenerale()
        {
            // Rebuilds every cached data set from the database. The map/user set depends on
            // MyUserInfo.Logon, so the logon must be set before this is called.
            // dsTemplateControlli is only reset to an empty DataSet here, and it is passed by ref
            // to the map helpers afterwards.
            ClassDatabase DB = new ClassDatabase();
            dsTemplateAzioni = null;
            dsGrpCtr = null;
            dsOggettiTemplate = null;
            dsLink = null;
            dsLinkMappe = null;
            dsTemplateControlli = null;
            dsMappeUtenti = null;
            dsTemplate = null;
            dsCentraliReti = null;
            dsGruppoTemplateControlliTemplate = null;
            dsTemplateAzioni = new DataSet();
            dsGrpCtr = new DataSet();
            dsOggettiTemplate = new DataSet();
            dsLink = new DataSet();
            dsLinkMappe = new DataSet();
            dsTemplateControlli = new DataSet();
            dsMappeUtenti = new DataSet();
            dsTemplate = new DataSet();
            dsCentraliReti = new DataSet();
            dsGruppoTemplateControlliTemplate = new DataSet();

            // Action texts are loaded in the language chosen by _DatiGlobali.indice_lingua.
            dsTemplateAzioni = DB.CaricaDatasetAzioni1(_DatiGlobali.indice_lingua);
            dsGrpCtr = DB.CaricaDatasetControlloImmagine();
            dsOggettiTemplate = DB.CaricaDatasetOggettiTemplate();
            dsLink = DB.CaricaDatasetLink();
            dsLinkMappe = DB.CaricaDatasetLinkMappe();
            dsMappeUtenti = DB.CaricaDatasetMappeUtenti(MyUserInfo.Logon);
            dsTemplate = DB.CaricaDatasetTemplate();
            dsCentraliReti = DB.CaricaDatasetCentraliReti();
            dsGruppoTemplateControlliTemplate = DB.CaricaDatasetTemplateControlliTemplate();
            DB = null;
            // Forces a full garbage collection right after the reload so the replaced data sets
            // are freed at once.
            System.GC.Collect();
        }
       
        //GESTIONE EVENTO ARRIVO MESSAGGIO TCP
        private void OnIncomingMessage(ServerClass.InMessEvArgs Args)
        {
            try
            {
                // This helper gets StateMonitor and the user's maps so the blink search can update
                // shared state.
                ClassDatabase DB = new ClassDatabase(StateMonitor, this, dsMappeUtenti);
                string message = Args.message;
                // Expected form is header*value[*info1*info2], where header is
                // network#centrale#template#object. For example, "3#12#T1#7*5" yields network 3,
                // centrale 12, template T1, object 7 and value 5. A message with no '*' is
                // ignored.
                string[] arr = message.Split('*');
                if (arr.Length > 1)
                {
                    string a = arr[0];
                    string[] c = a.Split('#');
                    // A header with fewer than four '#' parts throws here, and the empty catch
                    // drops the message without a trace.
                    string IDOggetto = c[3];
                    string Val = arr[1];
                    // The lock has no braces, so it covers only the blink search call. isval comes
                    // back true when the message should also be shown as a signal.
                    bool isval = false;
                    //Modifico lo stato
                    lock (blinkLock)
                    DB.SearchBlinkKey_Oggetto_Link(dsLinkMappe, dsGruppoTemplateControlliTemplate, dsOggettiTemplate,
                                                   dsLink, c[0], c[1], c[2], IDOggetto, Val, ref BlinkSet, ref BlinkSetApp, ref LinkBlink, ref isval);
                    //Analizzo se il messaggio ha generato una segnalazione
                    if (isval)
                    {
                        // The queue may have been set to null by timer2 when it found it empty, so
                        // it is recreated before the enqueue.
                        lock (codaLock)
                        {
                            if (CodaMessaggi == null)
                            { CodaMessaggi = new Queue<string>(); }
                            CodaMessaggi.Enqueue(Args.message);
                        }
                    }

                }
                DB = null;
            }
            catch
            {  
            }

        }
        //EVENTO INTERVALLO TIMER
        private void timer2_Tick(object sender, EventArgs e)
        {
            //Variabili
            try
            {
                // Each tick handles at most one message. With a 1 ms interval, a burst is spread
                // over later ticks instead of blocking the UI.
                if (CodaMessaggi != null)
                {
                    // When the queue is empty, the else branch sets it to null under the lock.
                    if (CodaMessaggi.Count > 0)
                    {
                        // Helper bound to the main map controls. It is used to refresh the log
                        // grid and to update object states on the main map.
                        ClassDatabase DB = new ClassDatabase(ref pnlMonitoring, ref pnlBrowser, ref pbMonitor, ref toolTip1,
                                              this, StateMonitor, gPortaPartenza, dsTemplateAzioni, dsGrpCtr, dsOggettiTemplate, dsMappeUtenti,
                                              ref dsTemplateControlli);
                        ClassAnagraficaLog.UDT_AnagraficaLog UDT;
                        UDT = new ClassAnagraficaLog.UDT_AnagraficaLog();
                        ClassAnagraficaGruppoControlli AGRCTR = new ClassAnagraficaGruppoControlli();
                        ClassAnagraficaGruppoTemplateControlli ATCTR = new ClassAnagraficaGruppoTemplateControlli();
                        ClassAnagraficaLog AL = new ClassAnagraficaLog();
                        string DesGruppo = "";
                        string DesControllo = "";
                        string DescrizioneOggetto = "";

                        string Messaggio;
                        // The message has already left the queue here. Any exception further down
                        // (for example a non-numeric centrale id) loses it silently.
                        lock (codaLock) { Messaggio = CodaMessaggi.Dequeue(); }
                        // Same field layout as in OnIncomingMessage: header parts in c, control
                        // value in arr[1], and optional extra info in arr[2] and arr[3].
                        string[] arr = Messaggio.Split('*');
                        string a = arr[0];
                        string[] c = a.Split('#');
                        string IDRete = c[0];
                        string IDCentrale = c[1];
                        string IDTemplate = c[2];
                        string IDOggetto = c[3];
                        int IDGruppoTemplate = 0;
                        //Carico informazioni  
                        DataRow[] dr1 = dsTemplate.Tables[0].Select("Identificatore='" + EscapeFilterValue(IDTemplate) + "'");
                        // The message is processed only if both its template and its centrale are
                        // known. Otherwise it is dropped without any screen change.
                        DataRow[] dr2 = dsCentraliReti.Tables[0].Select("IDCentrale=" + Convert.ToInt32(IDCentrale));
                        string infoa = "";
                        string infob = "";
                        // Info fields are taken only when both are present. A message with exactly
                        // three '*' parts leaves both empty.
                        if (arr.Length >= 4)
                        {
                            infoa = arr[2];
                            infob = arr[3];
                        }
                        if ((dr1.Length > 0) && (dr2.Length > 0))
                        {
                            // Decides between an alarm for this template/object/value and a plain
                            // state update.
                            if (DB.isWarningPageObject(dsGruppoTemplateControlliTemplate, IDTemplate, IDOggetto, arr[1]))
                            {
                                IDGruppoTemplate = Convert.ToInt32(dr1[0]["IDGruppo"]);
                                UDT.IDRete = Convert.ToInt32(c[0]);
                                UDT.IDCentrale = Convert.ToInt32(c[1]);
                                UDT.Identificatore = c[2];
                                UDT.IDGruppoTemplate = IDGruppoTemplate;
                                UDT.IDGruppoControllo = AGRCTR.TrovaIdentificatore(IDGruppoTemplate, Convert.ToInt32(IDOggetto),
                                                                                   _DatiGlobali.indice_lingua, ref DesGruppo);
                                UDT.CodiceGruppo = IDOggetto;
                                UDT.IDControllo = ATCTR.TrovaIdentificatoreControllo(IDGruppoTemplate, UDT.IDGruppoControllo,
                                                                                      arr[1], _DatiGlobali.indice_lingua, ref DesControllo);
                                UDT.CodiceControllo = arr[1];
                                UDT.TipoCentrale = Convert.ToInt32(dr2[0]["Tipo"]);
                                // The log record stores who was logged in when the alarm arrived.
                                UDT.Field1 = MyUserInfo.Logon;
                                // Looks up the object description for this network, centrale and
                                // template. Quotes in the template id are doubled so the filter
                                // string stays valid.
                                DataRow[] dr3 = dsOggettiTemplate.Tables[0].Select("IDRete=" + Convert.ToInt32(c[0]) +
                                                                               " AND IDCentrale=" + Convert.ToInt32(c[1]) +
                                                                               " AND Identificatore='" + EscapeFilterValue(c[2]) + "'");
                                UDT.Field2 = "";
                                if (dr3.Length > 0)
                                {
                                    // Field2 is built as "description - group (control)".
                                    // ReperisciDescrizioneOggetto later recovers the description
                                    // part by cutting at the last '-'.
                                    UDT.Field2 = dr3[0]["Descrizione"].ToString() +
                                                                                      " - " + DesGruppo + " (" + DesControllo + ")";
                                    DescrizioneOggetto = dr3[0]["Descrizione"].ToString();
                                }
                                // Field3 is built as "network - centrale", both taken from the
                                // centrale row.
                                UDT.Field3 = Convert.ToString(dr2[0]["DescRete"]) + " - " + Convert.ToString(dr2[0]["Descrizione"]);
                                AL.UDTAnagraficaLog = UDT;
                                // The record is saved before the grid is refreshed, so the new
                                // alarm appears in DGVLog.
                                AL.Salva("");
                                DB.PopolaGrigliaLog(ref DGVLog,_DatiGlobali.indice_lingua);
                                // Set before the window is raised. Later non-alarm messages then
                                // update the alarm maps instead of the main map.
                                isWorning = true;          
                                // If no window has this title, FindWindow returns IntPtr.Zero and
                                // the window is not raised.
                                IntPtr AlreadyOpened = FindWindow(null, "SmartLook - Monitor");                              
                                ShowWindow(AlreadyOpened, SW_SHOWMAXIMIZED);
                                SetForegroundWindow(AlreadyOpened);
                                // Switches to the alarm panel and starts the looping sound. Only
                                // LoadAlarmPage is reached from here, so the alarm maps and HTML
                                // page are not reloaded on a new alarm.
                                EseguiSegnalazione(DescrizioneOggetto, IDRete, IDCentrale, IDTemplate, IDOggetto, arr[1], infoa, infob);
                            }
                            else
                            {
                                // Before the first alarm, updates go to the main map unless the
                                // alarm page is already in front. After it, until the host clears
                                // isWorning, updates go to the alarm maps.
                                if (!isWorning)
                                {                                                                                                                       
                                    if ((pnlAlarm.Visible == true) && (pnlMonitoring.Visible == false))
                                    {
                                        //Aggiorno lo stato dell'oggetto nelle pagine d'allarme
                                        RefreshWarningsScreens(IDTemplate);
                                    }
                                    else
                                    { 
                                        DB.ModificaStatoOggettiMappa(IDTemplate, CurrentMap);
                                    }
                                }
                                else
                                {
                                    //Aggiorno lo stato dell'oggetto nelle pagine d'allarme
                                    RefreshWarningsScreens(IDTemplate);
                                }

                            }
                        }
                        DB = null;
                        AGRCTR = null;
                        ATCTR = null;
                        AL = null;
                    }
                    else
                    {
                        // The count is checked again under the lock because the handler may have
                        // enqueued after the first check.
                        lock (codaLock) { if (CodaMessaggi.Count == 0) CodaMessaggi = null; }
                    }
                }
            }
            catch
            { 
            }
        }
        //INIZIALIZZA INTERFACCIA TCP PER RICEZIONE
        private void StartTCP()
        {
            try
            {
                // Loads the networks with key 0 and starts one TCP listener per network row. Every
                // listener raises its IncomingMessage into OnIncomingMessage.
                ClassAnagraficaReti AR = new ClassAnagraficaReti();
                Boolean trovato = false;
                int retx = 0;

                // If no networks are found, no server starts and no messages will ever arrive.
                trovato = AR.Carica(0);
                if (trovato)
                {
                    // Row index i is also the ArraySrv slot. A 1001st row throws, the empty catch
                    // swallows it, and that network and any later ones get no listener.
                    for (int i = 0; i < AR.AnagraficaReti.Tables[0].Rows.Count; i++)
                    {
                        MyModule MM = new MyModule();
                        // The port is chosen from the network id and the base port, with "R" as
                        // the third argument.
                        retx = MM.TrovaPortaComunicazioneTCP1(Convert.ToInt32(AR.AnagraficaReti.Tables[0].Rows[i]["IDRete"]), gPortaPartenza, "R");
                        // Retries construction with no delay until it succeeds. If the port can
                        // never be opened, Load never returns. A slot that is already filled from
                        // an earlier start is kept as it is.
                        while (ArraySrv[i] == null)
                        {
                            try
                            {
                                ArraySrv[i] = new ServerClass(retx, true);//per ogni rete attivo la ricezione di messaggi nel proprio thread
                                ArraySrv[i].IncomingMessage += new ServerClass.IncomingMessageEventHandler(OnIncomingMessage);
                            }
                            catch
                            {
                                ArraySrv[i] = null;
                            }
                        }
                        // A server that was built but is not running is replaced, again without a
                        // limit. Each new instance gets its own handler subscription.
                        while (!ArraySrv[i].isRunning())
                        {
                            try
                            {
                                ArraySrv[i] = new ServerClass(retx, true);//per ogni rete attivo la ricezione di messaggi nel proprio thread
                                ArraySrv[i].IncomingMessage += new ServerClass.IncomingMessageEventHandler(OnIncomingMessage);
                            }
                            catch
                            {
                            } //se non ho avviato il server continuo a ritentare all'infinito finchè non riesco
                        }
                    }
                }

            }
            catch
            {  
            }
        }       
        //STOP SERVER TCP
        public void StopTCP()
        {
            try
            {
                // Scans all 1000 slots and nulls each stopped one, so a later StartTCP will build
                // fresh servers.
                for (int i = 0; i < ArraySrv.Length; i++)
                {
                    if (ArraySrv[i] != null)
                    {
                        ArraySrv[i].StopServer();
                        ArraySrv[i] = null;
                    }
                }                
            }
            catch
            {  
            }
        }
       
        //Esegue le procedure di segnalazione (avvio melodia, apertura pagine allarme)
        private void EseguiSegnalazione(string DescrizioneOggetto, string IDRete, string IDCentrale, string IDTemplate,
                                        string ctrID, string ctrVal, string Info1, string Info2)
        {
            try
            {
                // Any failure while loading the alarm page or the sound is swallowed here.
                LoadAlarmPage(DescrizioneOggetto, IDRete, IDCentrale, IDTemplate, ctrID, ctrVal, Info1, Info2); 
            }
            catch
            {  
            }
        }       
        //Carica la pagina di allarme
        public void _LoadAlarmPage(string DescrizioneOggetto, string IDRete, string IDCentrale, string Identificatore,
                                   string ctrID, string ctrVal, string Info1, string Info2)
        {
            // Full alarm view: resets both alarm maps to map 1 and renders the detail HTML into
            // Browser from the current time and the message fields. It then starts the looping
            // sound like LoadAlarmPage does.
            try
            {
                string Percorso;
                MyModule MM = new MyModule();
                Percorso = MM.gPercorsoData();
                pnlAlarm.Visible = true;
                pnlMonitoring.Visible = false;
                pnlBrowser.Visible = false;
                ClassDatabase DB = new ClassDatabase();
                ClassDatabase DB1 = new ClassDatabase(ref pnlMappaIniziale, ref pnlBrowseIniziale, ref pbMonitorPI, ref toolTip2,
                                       this, StateMonitor, gPortaPartenza, dsTemplateAzioni, dsGrpCtr, dsOggettiTemplate, dsMappeUtenti,
                                       ref dsTemplateControlli);
                ClassDatabase DB2 = new ClassDatabase(ref pnlMappaFinale, ref pnlBrowseFinale, ref pbMonitorPF, ref toolTip3,
                                       this, StateMonitor, gPortaPartenza, dsTemplateAzioni, dsGrpCtr, dsOggettiTemplate, dsMappeUtenti,
                                       ref dsTemplateControlli);
                // Both alarm maps restart at map 1 each time, which discards any navigation done
                // on them.
                CurrentMapAlarmPI = 1;
                CurrentMapAlarmPF = 1;
                DB1.CaricaMappa(ref pnlMappaIniziale, ref pnlBrowseIniziale, ref pbMonitorPI, toolTip2, CurrentMapAlarmPI, MyUserInfo.Logon);
                DB2.CaricaMappa(ref pnlMappaFinale, ref pnlBrowseFinale, ref pbMonitorPF, toolTip3, CurrentMapAlarmPF, MyUserInfo.Logon);
                // The page text comes from LoadPage and is set directly as DocumentText, without a
                // file.
                string Str = DB.LoadPage(DateTime.Now.ToString(), DescrizioneOggetto, IDRete, IDCentrale, Identificatore, ctrID, ctrVal, Info1, Info2, dsOggettiTemplate);
                Browser.DocumentText = Str;
                // Only the Stop depends on the null check. A new player is always created on the
                // same line.
                if (player != null) player.Stop(); player = new System.Media.SoundPlayer();
                player.SoundLocation = MM.gPercorsoData() + "\\" + DB.LoadSound(Identificatore, ctrID, ctrVal);
                player.PlayLooping();
                DB = null;
                DB1 = null;
                DB2 = null;
            }
            catch
            {  
            }
        }
        
        /// <summary>
        /// Light alarm view: switches to the alarm panel and loops the sound chosen by LoadSound
        /// for the template, control id and value. It does not reload the alarm maps or the HTML
        /// page.
        /// </summary>
        public void LoadAlarmPage(string DescrizioneOggetto, string IDRete, string IDCentrale, string Identificatore,
                                   string ctrID, string ctrVal, string Info1, string Info2)
        {
            try
            {
                string Percorso;
                MyModule MM = new MyModule();
                Percorso = MM.gPercorsoData();
                pnlAlarm.Visible = true;
                pnlMonitoring.Visible = false;
                pnlBrowser.Visible = false;
                //Avvio il sound
                ClassDatabase DB = new ClassDatabase();
                // The sound file path is the data folder plus the name returned by LoadSound. If
                // the file is missing, PlayLooping throws and the empty catch hides it.
                if (player != null) player.Stop(); player = new System.Media.SoundPlayer();
                player.SoundLocation = MM.gPercorsoData() + "\\" + DB.LoadSound(Identificatore, ctrID, ctrVal);
                player.PlayLooping();
                DB = null;
            }
            catch
            {  
            }
        }
        /// <summary>
        /// Opens the alarm panel as a log viewer: both alarm maps are reset to map 1 and the grid
        /// is refilled. Selecting a grid row then shows that alarm through DGVLog_SelectionChanged.
        /// </summary>
        public void LoadLog()
        {
            try
            {
                string Percorso;
                MyModule MM = new MyModule();
                Percorso = MM.gPercorsoData();
                pnlAlarm.Visible = true;
                pnlMonitoring.Visible = false;
                pnlBrowser.Visible = false;
                //Caricamento log
                ClassDatabase DB = new ClassDatabase(this);                
                ClassDatabase DB1 = new ClassDatabase(ref pnlMappaIniziale, ref pnlBrowseIniziale, ref pbMonitorPI, ref toolTip2,
                                       this, StateMonitor, gPortaPartenza, dsTemplateAzioni, dsGrpCtr, dsOggettiTemplate, dsMappeUtenti,
                                       ref dsTemplateControlli);
                ClassDatabase DB2 = new ClassDatabase(ref pnlMappaFinale, ref pnlBrowseFinale, ref pbMonitorPF, ref toolTip3,
                                       this, StateMonitor, gPortaPartenza, dsTemplateAzioni, dsGrpCtr, dsOggettiTemplate, dsMappeUtenti,
                                       ref dsTemplateControlli);
                // Resetting to map 1 discards any earlier navigation on the alarm maps.
                CurrentMapAlarmPI = 1;
                CurrentMapAlarmPF = 1;
                DB1.CaricaMappa(ref pnlMappaIniziale, ref pnlBrowseIniziale, ref pbMonitorPI, toolTip2, CurrentMapAlarmPI, MyUserInfo.Logon);
                DB2.CaricaMappa(ref pnlMappaFinale, ref pnlBrowseFinale, ref pbMonitorPF, toolTip3, CurrentMapAlarmPF, MyUserInfo.Logon);                
                DB.PopolaGrigliaLog(ref DGVLog,_DatiGlobali.indice_lingua);
                DB = null;
                DB1 = null;
                DB2 = null;
            }
            catch
            {
            }
        }
        //Funzione di aggiornamento delle finestre d'allarme
        public void RefreshWarningsScreens(string Identificatore)
        {
            try
            {
                // Applies the template's current state to both alarm maps at whatever map each one
                // is showing now.
                ClassDatabase DB1 = new ClassDatabase(ref pnlMappaIniziale,ref  pnlBrowseIniziale, ref pbMonitorPI, ref toolTip2,
                                       this, StateMonitor, gPortaPartenza, dsTemplateAzioni, dsGrpCtr, dsOggettiTemplate, dsMappeUtenti,
                                       ref dsTemplateControlli);
                ClassDatabase DB2 = new ClassDatabase(ref pnlMappaFinale, ref pnlBrowseFinale, ref pbMonitorPF, ref toolTip3,
                                       this, StateMonitor, gPortaPartenza, dsTemplateAzioni, dsGrpCtr, dsOggettiTemplate, dsMappeUtenti,
                                       ref dsTemplateControlli);
                DB1.ModificaStatoOggettiMappa(Identificatore, CurrentMapAlarmPI);
                DB2.ModificaStatoOggettiMappa(Identificatore, CurrentMapAlarmPF);
                DB1 = null;
                DB2 = null;
            }
            catch
            {  
            }
        }

        //Carica mappa attuale
        public void LoadMappa()
        {
            try
            {
                // Showing pnlMonitoring and hiding the other two panels raises their
                // VisibleChanged handlers. Those handlers free the alarm map controls and recreate
                // the page browser.
                pnlAlarm.Visible = false;
                pnlMonitoring.Visible = true;
                pnlBrowser.Visible = false;
                ClassDatabase DB = new ClassDatabase(ref pnlMonitoring, ref pnlBrowser, ref pbMonitor, ref toolTip1,
                                        this,StateMonitor,gPortaPartenza,dsTemplateAzioni,dsGrpCtr,dsOggettiTemplate,dsMappeUtenti,
                                        ref dsTemplateControlli);
                DB.CaricaMappa(ref pnlMonitoring,ref pnlBrowser,ref pbMonitor,toolTip1,CurrentMap,MyUserInfo.Logon);
                DB = null;
            }
            catch
            {  
            }
        }        
        //Procedura di reload mappa
        public void ReloadMappa()
        {
            try
            {
                // Redraws the main map at CurrentMap without changing panel visibility. It is used
                // after parent-map navigation.
                ClassDatabase DB = new ClassDatabase(ref pnlMonitoring,ref pnlBrowser,ref pbMonitor,ref toolTip1,
                                        this,StateMonitor,gPortaPartenza,dsTemplateAzioni,dsGrpCtr,dsOggettiTemplate,dsMappeUtenti,
                                        ref dsTemplateControlli);
                DB.CaricaMappa(ref pnlMonitoring,ref pnlBrowser,ref pbMonitor,toolTip1,CurrentMap, MyUserInfo.Logon);
                DB = null;
            }
            catch
            {  
            }
        }
        //procedura di reload mappa finale
        public void ReloadMappaAlarmPF()
        {
            try
            {
                // Redraws only the final alarm map at CurrentMapAlarmPF.
                ClassDatabase DB = new ClassDatabase(ref pnlMappaFinale, ref pnlBrowseFinale, ref pbMonitorPF, ref toolTip3,
                                        this, StateMonitor, gPortaPartenza, dsTemplateAzioni, dsGrpCtr, dsOggettiTemplate, dsMappeUtenti,
                                        ref dsTemplateControlli);
                DB.CaricaMappa(ref pnlMappaFinale, ref pnlBrowseFinale, ref pbMonitorPF, toolTip1, CurrentMapAlarmPF, MyUserInfo.Logon);
                DB = null;
            }
            catch
            {  
            }
        }
        //Procedura di reload mappa iniziale
        public void ReloadMappaAlarmPI()
        {
            try
            {
                ClassDatabase DB = new ClassDatabase(ref pnlMappaIniziale, ref pnlBrowseIniziale, ref pbMonitorPI, ref toolTip2,
                                        this, StateMonitor, gPortaPartenza, dsTemplateAzioni, dsGrpCtr, dsOggettiTemplate, dsMappeUtenti,
                                        ref dsTemplateControlli);
                DB.CaricaMappa(ref pnlMappaIniziale,ref pnlBrowseIniziale, ref pbMonitorPI, toolTip1, CurrentMapAlarmPI, MyUserInfo.Logon);
                DB = null;
            }
            catch
            {  
            }
        }
        //Procedura di reload mappa con ridimensionamento
        public void ReloadDimMappa()
        {
            try
            {
                ClassDatabase DB = new ClassDatabase(ref pnlMonitoring, ref pnlBrowser, ref pbMonitor, ref toolTip1,
                                            this, StateMonitor, gPortaPartenza, dsTemplateAzioni, dsGrpCtr, dsOggettiTemplate, dsMappeUtenti,
                                            ref dsTemplateControlli);
                // Redraws the main map for the new picture size, keeping CurrentMap.
                DB.RicaricaDimMappa(ref pnlMonitoring,ref pbMonitor, toolTip1, CurrentMap);
                DB = null;
            }
            catch
            {  
            }
        }
        //Procedura di reload mappa Iniziale con ridimensionamento
        public void ReloadDimMappaAlarmPI()
        {
            try
            {
                ClassDatabase DB = new ClassDatabase(ref pnlMappaIniziale, ref pnlBrowseIniziale, ref pbMonitorPI, ref toolTip2,
                                            this, StateMonitor, gPortaPartenza, dsTemplateAzioni, dsGrpCtr, dsOggettiTemplate, dsMappeUtenti,
                                            ref dsTemplateControlli);
                DB.RicaricaDimMappa(ref pnlMappaIniziale, ref pbMonitorPI, toolTip1, CurrentMapAlarmPI);
                DB = null;
            }
            catch
            {  
            }
        }
        //Procedura di reload mappa Finale con ridimensionamento
        public void ReloadDimMappaAlarmPF()
        {
            try
            {
                ClassDatabase DB = new ClassDatabase(ref pnlMappaFinale, ref pnlBrowseIniziale, ref pbMonitorPF, ref toolTip3,
                                            this, StateMonitor, gPortaPartenza, dsTemplateAzioni, dsGrpCtr, dsOggettiTemplate, dsMappeUtenti,
                                            ref dsTemplateControlli);
                DB.RicaricaDimMappa(ref pnlMappaFinale, ref pbMonitorPF, toolTip1, CurrentMapAlarmPF);
                DB = null;
            }
            catch
            {  
            }
        }
        //EVENTO DI RIDIMENSIONAMENTO PICTURE BOX
        private void pbMonitor_SizeChanged(object sender, EventArgs e)
        {
            // Runs on every resize of the main picture, including those caused by layout or
            // docking.
            try { ReloadDimMappa(); }
            catch
            {  
            }
        }
        //EVENTO DI DOPPIO CLICK SUL PICTURE BOX MAPPA CON RIPORTO ALLA MAPPA PRECEDENTE
        private void pbMonitor_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ClassDatabase DB = new ClassDatabase(ref pnlMonitoring, ref pnlBrowser, ref pbMonitor, ref toolTip1,
                                        this, StateMonitor, gPortaPartenza, dsTemplateAzioni, dsGrpCtr, dsOggettiTemplate, dsMappeUtenti,
                                        ref dsTemplateControlli);
                // Asks for the parent of the shown map in the map link set.
                int IDMappaPadre = DB.TrovaMappaPadre(dsLinkMappe, CurrentMap);
                // Navigates only when a different parent comes back. When the same id is returned,
                // as at the top of the tree, nothing changes.
                if (IDMappaPadre != CurrentMap)
                {
                    CurrentMap = IDMappaPadre;
                    ReloadMappa();
                }
            }
            catch
            {   
            }
        }

        
        //PROCEDURA DI LAMPEGGIO
        private void VerificaAllarmeSuOggetti(PictureBox MyPicture)
        {
            try
            {
                // The lock covers the whole loop, so the handler cannot change the blink sets
                // halfway through a pass.
                lock (blinkLock)
                foreach (Control item in MyPicture.Controls)
                { 
                    //Verifico se un oggetto è un picturebox
                    if (item is PictureBox)
                    { 
                        PictureBox p = (PictureBox)item;
                        // Each 500 ms tick flips visibility, so a flagged object is shown for 500
                        // ms and hidden for 500 ms.
                        if (BlinkSet.ContainsKey(p.Name))
                        {
                            if (p.Visible)
                            {
                                p.Visible = false;
                            }
                            else
                            {
                                p.Visible = true;
                            }
                        }
                        else
                        {
                            // Forcing unflagged pictures visible means an object that stops
                            // blinking while hidden reappears on the next tick.
                            p.Visible = true;
                        }
                    }
                    else if (item is Button)
                    {
                        Button b = (Button)item;
                        // A flagged button's red border toggles between widths 0 and 2 on each
                        // tick.
                        if (LinkBlink.ContainsKey(b.Name))
                        {
                            b.FlatAppearance.BorderColor = Color.Red;
                            if (b.FlatAppearance.BorderSize == 0)
                            {
                                b.FlatAppearance.BorderSize = 2;
                            }
                            else
                            {
                                b.FlatAppearance.BorderSize = 0;
                            }
                        }
                        else
                        {
                            // An unflagged button gets border width 1.
                            b.FlatAppearance.BorderSize = 1;          
                        }
                    }
                }
            }
            catch
            {            
            }
        }
        //EVENTO TIMER (PER LAMPEGGIO ICONE PAGINA)
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                //Effettuo la ricerca nella mappa e su tutte le immagini eseguo la verifica allarme 
                VerificaAllarmeSuOggetti(pbMonitor);
                // The alarm maps blink only while the alarm panel is shown. The main map blinks
                // even when it is hidden.
                if (pnlAlarm.Visible)
                {
                    VerificaAllarmeSuOggetti(pbMonitorPI);
                    VerificaAllarmeSuOggetti(pbMonitorPF);
                }                
            }            
            catch
            {            
            }
        }
        //EVENTI RIDIMENSIONAMENTO MAPPE
        private void pbMonitorPI_SizeChanged(object sender, EventArgs e)
        {
            // Redraws the initial alarm map for its new size, keeping CurrentMapAlarmPI.
            try { ReloadDimMappaAlarmPI(); }
            catch
            {
            }
        }
        /// <summary>
        /// Redraws the final alarm map for its new size, keeping CurrentMapAlarmPF.
        /// </summary>
        private void pbMonitorPF_SizeChanged(object sender, EventArgs e)
        {
            try { ReloadDimMappaAlarmPF(); }
            catch
            {  
            }
        }
        //EVENTI NAVIGAZIONE MAPPA
        private void pbMonitorPF_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ClassDatabase DB = new ClassDatabase(ref pnlMappaFinale, ref pnlBrowseFinale, ref pbMonitorPF, ref toolTip3,
                                        this, StateMonitor, gPortaPartenza, dsTemplateAzioni, dsGrpCtr, dsOggettiTemplate, dsMappeUtenti,
                                        ref dsTemplateControlli);                
                // Same parent-map step as on the main map, but applied to the final alarm map's
                // own map id.
                int IDMappaPadre = DB.TrovaMappaPadre(dsLinkMappe, CurrentMapAlarmPF);
                if (IDMappaPadre != CurrentMapAlarmPF)
                {
                    CurrentMapAlarmPF = IDMappaPadre;
                    ReloadMappaAlarmPF();
                }
            }
            catch
            {  
            }
        }
        private void pbMonitorPI_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ClassDatabase DB = new ClassDatabase(ref pnlMappaIniziale, ref pnlBrowseIniziale, ref pbMonitorPI, ref toolTip2,
                                        this, StateMonitor, gPortaPartenza, dsTemplateAzioni, dsGrpCtr, dsOggettiTemplate, dsMappeUtenti,
                                        ref dsTemplateControlli);                
                int IDMappaPadre = DB.TrovaMappaPadre(dsLinkMappe, CurrentMapAlarmPI);
                if (IDMappaPadre != CurrentMapAlarmPI)
                {
                    CurrentMapAlarmPI = IDMappaPadre;
                    ReloadMappaAlarmPI();
                }
            }
            catch
            {  
            }
        }
        //EVENTO DOPPIO CLICK SU PAGINE BROWSER (BACK ALLA MAPPA)
        private void pnlAlarmPage_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the alarm page returns to the main map. Hiding pnlAlarm then frees
            // the alarm map controls.
            try { LoadMappa(); }
            catch 
            {
            }
        }
        //EVENTO DI SHUTDOWN (STACCATA MAPPA)
        public void ShutDown()
        {
            try
            {
                // Timers are stopped first so no tick drains the queue or touches the maps while
                // the servers are shutting down.
                timer1.Stop(); timer1.Enabled = false;
                timer2.Stop(); timer2.Enabled = false;                
                // Messages still in CodaMessaggi are not processed after this.
                StopTCP();
            }
            catch
            {
            }
        }
        //PROCEDURA PER ESTRAPOLARE LA DESCRIZIONE DELL'OGGETTO
        private string ReperisciDescrizioneOggetto(string Field3)
        {            
            string[] str = null;
            string dd = "";
            try
            {
                // Receives Field2 ("description - group (control)") and returns everything before
                // the last '-'. For example, "Pump A - G1 (C2)" splits into "Pump A " and " G1
                // (C2)", joins back to "Pump A -", loses the trailing '-' and trims to "Pump A". A
                // text with no '-' returns "".
                if (Field3.Trim() != "")
                {
                    str = Field3.Split('-');
                    if (str.Length > 0)
                    {
                        // All pieces except the last are rejoined with '-', so a '-' inside the
                        // description is kept. For example, "A-B - G (C)" gives "A-B".
                        for (byte i = 0; i < str.Length - 1; i++)
                        {
                            dd = dd + str[i] + "-";
                        }
                        // Removes the '-' appended after the last kept piece.
                        if (dd.Length > 0) { dd = dd.Substring(0, dd.Length - 1); }
                    }
                }
            }
            catch 
            {
                dd = "";
            }
            return dd.Trim();
        }
        //PROCEDURA DI RICERCA IDMAPPA SULL'OGGETTO CENTRALE.RETE
        public int CaricaIDMappa(string IDRete, string IDCentrale, string Identif)
        {
            // Returns the lowest IDMappa that contains the object, or 1 when there is no match or
            // an id is not numeric.
            int liMappa = 1;
            try
            {
                // Sorting by IDMappa ascending makes dr[0] the smallest map id when the object
                // appears on several maps.
                DataRow[] dr = dsOggettiTemplate.Tables[0].Select("IDRete=" + Convert.ToInt32(IDRete) + " AND IDCentrale=" + Convert.ToInt32(IDCentrale) +
                                                                 " AND Identificatore='" + EscapeFilterValue(Identif) + "'","IDMappa asc");
                if (dr.Length > 0)
                {
                    liMappa = Convert.ToInt32(dr[0]["IDMappa"]);
                }
            }
            catch 
            {
            }
            return liMappa;
        }
        //Raddoppia gli apici per l'uso in un letterale stringa di un filtro DataTable
        private static string EscapeFilterValue(string value)
        {
            // Doubling each quote keeps a DataTable filter literal intact. For example, O'Neil
            // becomes O''Neil, and null becomes "".
            return value == null ? "" : value.Replace("'", "''");
        }
        //PROCEDURA DI GESTIONE EVENTO SELEZIONE GRIGLIA LOG
        private void DGVLog_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                DataGridView D = (sender as DataGridView);
                string DescrOggetto = "";
                // Also fires when the grid is refilled. With no selected row nothing is shown.
                if (D.SelectedRows.Count > 0)
                {                                        
                    ClassAnagraficaLog AL = new ClassAnagraficaLog();
                    ClassDatabase DB = new ClassDatabase();
                    ClassDatabase DB1 = new ClassDatabase(ref pnlMappaIniziale, ref pnlBrowseIniziale, ref pbMonitorPI, ref toolTip2,
                                            this, StateMonitor, gPortaPartenza, dsTemplateAzioni, dsGrpCtr, dsOggettiTemplate, dsMappeUtenti,
                                            ref dsTemplateControlli);
                    ClassDatabase DB2 = new ClassDatabase(ref pnlMappaFinale, ref pnlBrowseFinale, ref pbMonitorPF, ref toolTip3,
                                            this, StateMonitor, gPortaPartenza, dsTemplateAzioni, dsGrpCtr, dsOggettiTemplate, dsMappeUtenti,
                                            ref dsTemplateControlli);
                    MyModule MM = new MyModule();
                    int IDLog = 0;
                    bool Caricato = true;
                    // The first grid column must hold the numeric log id. Any other value throws
                    // and the empty catch ignores it.
                    IDLog = Convert.ToInt32(D.SelectedRows[0].Cells[0].Value.ToString());
                    Caricato = AL.Carica(IDLog);
                    if (Caricato)
                    {
                        DescrOggetto = ReperisciDescrizioneOggetto(AL.AnagraficaLog.Tables[0].Rows[0]["Field2"].ToString());
                        // The initial alarm map jumps to the map holding the logged object, and
                        // the final map goes back to 1.
                        CurrentMapAlarmPI = CaricaIDMappa(AL.AnagraficaLog.Tables[0].Rows[0]["IDRete"].ToString(),
                                                          AL.AnagraficaLog.Tables[0].Rows[0]["IDCentrale"].ToString(),
                                                          AL.AnagraficaLog.Tables[0].Rows[0]["Identificatore"].ToString());
                        CurrentMapAlarmPF = 1;
                        DB1.CaricaMappa(ref pnlMappaIniziale, ref pnlBrowseIniziale, ref pbMonitorPI, toolTip2, CurrentMapAlarmPI, MyUserInfo.Logon);
                        DB2.CaricaMappa(ref pnlMappaFinale, ref pnlBrowseFinale, ref pbMonitorPF, toolTip3, CurrentMapAlarmPF, MyUserInfo.Logon);
                        // Rebuilds the detail page from the stored record. The two info fields are
                        // not stored in the log, so they are passed as empty.
                        string Str = DB.LoadPage(AL.AnagraficaLog.Tables[0].Rows[0]["Data"].ToString(), DescrOggetto,
                                                 AL.AnagraficaLog.Tables[0].Rows[0]["IDRete"].ToString(),
                                                 AL.AnagraficaLog.Tables[0].Rows[0]["IDCentrale"].ToString(),
                                                 AL.AnagraficaLog.Tables[0].Rows[0]["Identificatore"].ToString(),
                                                 AL.AnagraficaLog.Tables[0].Rows[0]["CodiceGruppo"].ToString(),
                                                 AL.AnagraficaLog.Tables[0].Rows[0]["CodiceControllo"].ToString(),
                                                 "", "", dsOggettiTemplate);
                        //Salvo l'informazione su file e carico il browser
                        string P = MM.gPercorsoData();                        
                        // Overwrites DSP.htm under the data folder in UTF-16 on each selection.
                        // The Pages folder must already exist, or the write throws and nothing is
                        // shown.
                        StreamWriter SW = new StreamWriter(P + "\\Pages\\DSP.htm", false, System.Text.Encoding.Unicode);
                        SW.Write(Str);
                        SW.Close();
                        // This page is shown by navigating to the written file, unlike
                        // _LoadAlarmPage, which sets DocumentText.
                        Browser.Navigate(P + "\\Pages\\DSP.htm");
                    }
                    DB = null;
                    DB1 = null;
                    DB2 = null;
                }
            }
            catch
            {  
            }
        }
        //EVENTO SU PNLBROWSER VISIBLECHANGED (PER RIMUOVERE UNA BAGGUINESSE DELLA CONTROL WEB BROWSER)
        private void pnlBrowser_VisibleChanged(object sender, EventArgs e)
        {
            if (!pnlBrowser.Visible)
            {
                // When the panel is hidden, its browser is disposed and replaced by a fresh docked
                // WebBrowser. After this, the PageBrowser field no longer refers to the control in
                // the panel.
                foreach (Control item in pnlBrowser.Controls)
                {
                    item.Dispose();
                }
                pnlBrowser.Controls.Clear();
                System.GC.Collect();                
                {
                    // The new browser is empty, so the next show starts from a blank page.
                    WebBrowser wb = new WebBrowser();
                    wb.Dock = DockStyle.Fill;
                    pnlBrowser.Controls.Add(wb);
                }
            }
        }
        private void pnlAlarm_VisibleChanged(object sender, EventArgs e)
        {
            if (!pnlAlarm.Visible)
            {
                // Runs backwards because disposing a child removes it from Controls, which would
                // shift later indices in a forward loop. This frees every object control
                // CaricaMappa placed on the alarm maps.
                for (int i = pbMonitorPI.Controls.Count - 1; i >= 0; i--)
                {
                    pbMonitorPI.Controls[i].Dispose();
                }
                pbMonitorPI.Controls.Clear();
                // Tooltips registered for the removed controls are dropped together with them.
                toolTip2.RemoveAll();
                for (int i = pbMonitorPF.Controls.Count - 1; i >= 0; i--)
                {
                    pbMonitorPF.Controls[i].Dispose();
                }
                pbMonitorPF.Controls.Clear();
                toolTip3.RemoveAll();
                System.GC.Collect();                                
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the timers and tooltips held in components. The TCP servers are not touched
            // here, so ShutDown must be called to stop them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three stacked panels. The alarm panel is split left into the detail browser
        /// above the log grid, and right into the initial map above the final map. Each map has a
        /// browser panel docked in the same area. timer1 ticks every 500 ms for blinking; timer2 is
        /// set to 1 ms for queue draining but cannot tick faster than the system timer resolution.
        /// The monitoring and alarm panels start hidden, and Load reveals the monitoring panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Monitor));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.splitContainer2 = new SplitContainer();
            this.pnlBrowseIniziale = new Panel();
            this.wbMonitorPI = new WebBrowser();
            this.pnlMappaIniziale = new Panel();
            this.pbMonitorPI = new PictureBox();
            this.pnlBrowseFinale = new Panel();
            this.wbMonitorPF = new WebBrowser();
            this.pnlMappaFinale = new Panel();
            this.pbMonitorPF = new PictureBox();
            this.pnlAlarmPage = new Panel();
            this.splitContainer3 = new SplitContainer();
            this.Browser = new WebBrowser();
            this.DGVLog = new DataGridView();
            this.splitContainer1 = new SplitContainer();
            this.pnlAlarm = new Panel();
            this.pnlMonitoring = new Panel();
            this.pbMonitor = new PictureBox();
            this.toolTip1 = new ToolTip(this.components);
            this.timer1 = new Timer(this.components);
            this.timer2 = new Timer(this.components);
            this.toolTip2 = new ToolTip(this.components);
            this.pnlBrowser = new Panel();
            this.PageBrowser = new WebBrowser();
            this.toolTip3 = new ToolTip(this.components);
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.pnlBrowseIniziale.SuspendLayout();
            this.pnlMappaIniziale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMonitorPI)).BeginInit();
            this.pnlBrowseFinale.SuspendLayout();
            this.pnlMappaFinale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMonitorPF)).BeginInit();
            this.pnlAlarmPage.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGVLog)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlAlarm.SuspendLayout();
            this.pnlMonitoring.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMonitor)).BeginInit();
            this.pnlBrowser.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.pnlBrowseIniziale);
            this.splitContainer2.Panel1.Controls.Add(this.pnlMappaIniziale);
            this.splitContainer2.Panel2.Controls.Add(this.pnlBrowseFinale);
            this.splitContainer2.Panel2.Controls.Add(this.pnlMappaFinale);
            this.splitContainer2.Size = new Size(317, 645);
            this.splitContainer2.SplitterDistance = 324;
            this.splitContainer2.TabIndex = 1;
            // 
            // pnlBrowseIniziale
            // 
            this.pnlBrowseIniziale.BackColor = Color.Transparent;
            this.pnlBrowseIniziale.Controls.Add(this.wbMonitorPI);
            this.pnlBrowseIniziale.Dock = DockStyle.Fill;
            this.pnlBrowseIniziale.Location = new Point(0, 0);
            this.pnlBrowseIniziale.Name = "pnlBrowseIniziale";
            this.pnlBrowseIniziale.Size = new Size(317, 324);
            this.pnlBrowseIniziale.TabIndex = 3;
            // 
            // wbMonitorPI
            // 
            this.wbMonitorPI.Dock = DockStyle.Fill;
            this.wbMonitorPI.Location = new Point(0, 0);
            this.wbMonitorPI.MinimumSize = new Size(20, 20);
            this.wbMonitorPI.Name = "wbMonitorPI";
            this.wbMonitorPI.Size = new Size(317, 324);
            this.wbMonitorPI.TabIndex = 0;
            // 
            // pnlMappaIniziale
            // 
            this.pnlMappaIniziale.Controls.Add(this.pbMonitorPI);
            this.pnlMappaIniziale.Dock = DockStyle.Fill;
            this.pnlMappaIniziale.Location = new Point(0, 0);
            this.pnlMappaIniziale.Name = "pnlMappaIniziale";
            this.pnlMappaIniziale.Size = new Size(317, 324);
            this.pnlMappaIniziale.TabIndex = 0;
            // 
            // pbMonitorPI
            // 
            this.pbMonitorPI.Dock = DockStyle.Fill;
            this.pbMonitorPI.Image = ((Image)(resources.GetObject("pbMonitorPI.Image")));
            this.pbMonitorPI.Location = new Point(0, 0);
            this.pbMonitorPI.Name = "pbMonitorPI";
            this.pbMonitorPI.Size = new Size(317, 324);
            this.pbMonitorPI.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbMonitorPI.TabIndex = 4;
            this.pbMonitorPI.TabStop = false;
            this.pbMonitorPI.WaitOnLoad = true;
            this.pbMonitorPI.DoubleClick += new EventHandler(this.pbMonitorPI_DoubleClick);
            this.pbMonitorPI.SizeChanged += new EventHandler(this.pbMonitorPI_SizeChanged);
            // 
            // pnlBrowseFinale
            // 
            this.pnlBrowseFinale.BackColor = Color.Transparent;
            this.pnlBrowseFinale.Controls.Add(this.wbMonitorPF);
            this.pnlBrowseFinale.Dock = DockStyle.Fill;
            this.pnlBrowseFinale.Location = new Point(0, 0);
            this.pnlBrowseFinale.Name = "pnlBrowseFinale";
            this.pnlBrowseFinale.Size = new Size(317, 317);
            this.pnlBrowseFinale.TabIndex = 2;
            // 
            // wbMonitorPF
            // 
            this.wbMonitorPF.Dock = DockStyle.Fill;
            this.wbMonitorPF.Location = new Point(0, 0);
            this.wbMonitorPF.MinimumSize = new Size(20, 20);
            this.wbMonitorPF.Name = "wbMonitorPF";
            this.wbMonitorPF.Size = new Size(317, 317);
            this.wbMonitorPF.TabIndex = 0;
            // 
            // pnlMappaFinale
            // 
            this.pnlMappaFinale.BackColor = Color.Transparent;
            this.pnlMappaFinale.Controls.Add(this.pbMonitorPF);
            this.pnlMappaFinale.Dock = DockStyle.Fill;
            this.pnlMappaFinale.Location = new Point(0, 0);
            this.pnlMappaFinale.Name = "pnlMappaFinale";
            this.pnlMappaFinale.Size = new Size(317, 317);
            this.pnlMappaFinale.TabIndex = 1;
            // 
            // pbMonitorPF
            // 
            this.pbMonitorPF.BackColor = Color.Maroon;
            this.pbMonitorPF.Dock = DockStyle.Fill;
            this.pbMonitorPF.Image = ((Image)(resources.GetObject("pbMonitorPF.Image")));
            this.pbMonitorPF.Location = new Point(0, 0);
            this.pbMonitorPF.Name = "pbMonitorPF";
            this.pbMonitorPF.Size = new Size(317, 317);
            this.pbMonitorPF.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbMonitorPF.TabIndex = 5;
            this.pbMonitorPF.TabStop = false;
            this.pbMonitorPF.WaitOnLoad = true;
            this.pbMonitorPF.DoubleClick += new EventHandler(this.pbMonitorPF_DoubleClick);
            this.pbMonitorPF.SizeChanged += new EventHandler(this.pbMonitorPF_SizeChanged);
            // 
            // pnlAlarmPage
            // 
            this.pnlAlarmPage.Controls.Add(this.splitContainer3);
            this.pnlAlarmPage.Dock = DockStyle.Fill;
            this.pnlAlarmPage.Location = new Point(0, 0);
            this.pnlAlarmPage.Name = "pnlAlarmPage";
            this.pnlAlarmPage.Size = new Size(518, 645);
            this.pnlAlarmPage.TabIndex = 1;
            this.pnlAlarmPage.DoubleClick += new EventHandler(this.pnlAlarmPage_DoubleClick);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = DockStyle.Fill;
            this.splitContainer3.Location = new Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.Browser);
            this.splitContainer3.Panel2.Controls.Add(this.DGVLog);
            this.splitContainer3.Size = new Size(518, 645);
            this.splitContainer3.SplitterDistance = 391;
            this.splitContainer3.TabIndex = 1;
            // 
            // Browser
            // 
            this.Browser.Dock = DockStyle.Fill;
            this.Browser.Location = new Point(0, 0);
            this.Browser.MinimumSize = new Size(20, 20);
            this.Browser.Name = "Browser";
            this.Browser.Size = new Size(518, 391);
            this.Browser.TabIndex = 2;
            this.Browser.Url = new Uri("", UriKind.Relative);
            // 
            // DGVLog
            // 
            this.DGVLog.AllowUserToAddRows = false;
            this.DGVLog.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.DGVLog.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DGVLog.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGVLog.Dock = DockStyle.Fill;
            this.DGVLog.Location = new Point(0, 0);
            this.DGVLog.Name = "DGVLog";
            this.DGVLog.ReadOnly = true;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.DGVLog.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.DGVLog.RowTemplate.Height = 18;
            this.DGVLog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.DGVLog.Size = new Size(518, 250);
            this.DGVLog.TabIndex = 2;
            this.DGVLog.SelectionChanged += new EventHandler(this.DGVLog_SelectionChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.pnlAlarmPage);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new Size(839, 645);
            this.splitContainer1.SplitterDistance = 518;
            this.splitContainer1.TabIndex = 0;
            // 
            // pnlAlarm
            // 
            this.pnlAlarm.BackColor = Color.White;
            this.pnlAlarm.Controls.Add(this.splitContainer1);
            this.pnlAlarm.Dock = DockStyle.Fill;
            this.pnlAlarm.Location = new Point(0, 0);
            this.pnlAlarm.Name = "pnlAlarm";
            this.pnlAlarm.Size = new Size(839, 645);
            this.pnlAlarm.TabIndex = 8;
            this.pnlAlarm.Visible = false;
            this.pnlAlarm.VisibleChanged += new EventHandler(this.pnlAlarm_VisibleChanged);
            // 
            // pnlMonitoring
            // 
            this.pnlMonitoring.BackColor = SystemColors.Control;
            this.pnlMonitoring.Controls.Add(this.pbMonitor);
            this.pnlMonitoring.Dock = DockStyle.Fill;
            this.pnlMonitoring.Location = new Point(0, 0);
            this.pnlMonitoring.Name = "pnlMonitoring";
            this.pnlMonitoring.Size = new Size(839, 645);
            this.pnlMonitoring.TabIndex = 7;
            this.pnlMonitoring.Visible = false;
            // 
            // pbMonitor
            // 
            this.pbMonitor.Dock = DockStyle.Fill;
            this.pbMonitor.Location = new Point(0, 0);
            this.pbMonitor.Name = "pbMonitor";
            this.pbMonitor.Size = new Size(839, 645);
            this.pbMonitor.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbMonitor.TabIndex = 3;
            this.pbMonitor.TabStop = false;
            this.pbMonitor.WaitOnLoad = true;
            this.pbMonitor.DoubleClick += new EventHandler(this.pbMonitor_DoubleClick);
            this.pbMonitor.SizeChanged += new EventHandler(this.pbMonitor_SizeChanged);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.BackColor = Color.Yellow;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 100;
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 1;
            this.timer2.Tick += new EventHandler(this.timer2_Tick);
            // 
            // toolTip2
            // 
            this.toolTip2.AutoPopDelay = 5000;
            this.toolTip2.BackColor = Color.Yellow;
            this.toolTip2.InitialDelay = 100;
            this.toolTip2.IsBalloon = true;
            this.toolTip2.ReshowDelay = 100;
            // 
            // pnlBrowser
            // 
            this.pnlBrowser.BackColor = SystemColors.Control;
            this.pnlBrowser.Controls.Add(this.PageBrowser);
            this.pnlBrowser.Dock = DockStyle.Fill;
            this.pnlBrowser.Location = new Point(0, 0);
            this.pnlBrowser.Name = "pnlBrowser";
            this.pnlBrowser.Size = new Size(839, 645);
            this.pnlBrowser.TabIndex = 9;
            this.pnlBrowser.Visible = false;
            this.pnlBrowser.VisibleChanged += new EventHandler(this.pnlBrowser_VisibleChanged);
            // 
            // PageBrowser
            // 
            this.PageBrowser.Dock = DockStyle.Fill;
            this.PageBrowser.Location = new Point(0, 0);
            this.PageBrowser.MinimumSize = new Size(20, 20);
            this.PageBrowser.Name = "PageBrowser";
            this.PageBrowser.Size = new Size(839, 645);
            this.PageBrowser.TabIndex = 0;
            // 
            // toolTip3
            // 
            this.toolTip3.AutoPopDelay = 5000;
            this.toolTip3.BackColor = Color.Yellow;
            this.toolTip3.InitialDelay = 100;
            this.toolTip3.IsBalloon = true;
            this.toolTip3.ReshowDelay = 100;
            // 
            // Monitor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Gray;
            this.Controls.Add(this.pnlAlarm);
            this.Controls.Add(this.pnlMonitoring);
            this.Controls.Add(this.pnlBrowser);
            this.Name = "Monitor";
            this.Size = new Size(839, 645);
            this.Load += new EventHandler(this.Monitor_Load);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.pnlBrowseIniziale.ResumeLayout(false);
            this.pnlMappaIniziale.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbMonitorPI)).EndInit();
            this.pnlBrowseFinale.ResumeLayout(false);
            this.pnlMappaFinale.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbMonitorPF)).EndInit();
            this.pnlAlarmPage.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGVLog)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnlAlarm.ResumeLayout(false);
            this.pnlMonitoring.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbMonitor)).EndInit();
            this.pnlBrowser.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
