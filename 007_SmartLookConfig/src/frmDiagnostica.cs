/*
 * Lists the configured networks in a grid and, for each row the user ticks, runs three checks in a
 * fixed order: start the row's driver program and ask it for a LOOPBACK reply over local TCP, open
 * the row's serial port or TCP endpoint directly, then start the driver again up to three times to
 * ask for a LOOPBACK1 reply. Driver replies arrive in OnIncomingMessage, which only sets the
 * shared flag gbRes; each driver test resets the flag, waits a fixed time, then reads it. Each
 * outcome is shown as an imageList2 picture (0 blank, 1 pass, 2 fail) and stored as "1" or "2" in
 * hidden Esito columns. CodificaRisultatoTest packs the three outcomes into one code, which
 * CaricaInfoEsitoTest turns into localized text for the selected row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalmenexNetLib;
using Infragistics.Win.UltraWinGrid;
using System.Diagnostics;

namespace SmartLookConfig
{
    public partial class frmDiagnostica : Form
    {
        /// <summary>
        /// Global data passed in by the caller; only its StringheGlobali table is read here, as the
        /// source for every localized caption and message.
        /// </summary>
        private globaldatatype _DatiGlobali;
        /// <summary>
        /// Base port given to TrovaPortaComunicazioneTCP1 with the network ID; with "S" it yields
        /// the port commands are sent to, with "R" the port this form's ServerClass listens on.
        /// </summary>
        private int gPortaPartenza = 5020;
        //******************** Costruttore form ***************************
        //******************** Costruttore form ***************************
        public frmDiagnostica(globaldatatype DatiGlobali)
        {
            InitializeComponent();
            _DatiGlobali = DatiGlobali;
        }
        //******************** Carica Lingua Oggetti ***************************
        //******************** Carica Lingua Oggetti ***************************
        public void CaricaLingua()
        {
            // All captions come from group 20008 of the string table, keys 100 to 106; keys 107 to
            // 119 are used later for messages and test summaries.
            lblDiagnostica.Text = StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 100, true);
            label2.Text = StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 101, true);
            // Columns are looked up by key in band 0, so renaming a column key in the designer
            // means changing these lookups too.
            this.ugReti.DisplayLayout.Bands[0].Columns["DescrizioneRete"].Header.Caption = StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 102, true);
            this.ugReti.DisplayLayout.Bands[0].Columns["Test1"].Header.Caption = StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 103, true);
            this.ugReti.DisplayLayout.Bands[0].Columns["Test2"].Header.Caption = StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 104, true);
            this.ugReti.DisplayLayout.Bands[0].Columns["Test3"].Header.Caption = StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 105, true);
            btnAvvia.Text = StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 106, true);
        }

        private void frmDiagnostica_Load(object sender, EventArgs e)
        {
            CaricaLingua();
            this.lblDiagnostica.BackColor = System.Drawing.Color.Transparent;
            // With the banner as parent, the transparent label background shows the banner image,
            // and the label's location becomes relative to the banner.
            this.lblDiagnostica.Parent = this.pbBanner;
            CaricaReti();
        }

        //******************** Carica lista reti ***************************
        //******************** Carica lista reti ***************************
        private void CaricaReti()	
		{
            try
            {
                ClassAnagraficaReti ar = new ClassAnagraficaReti();
                bool lRes = false;
                this.ugReti.Visible = true;
                // Rows are cleared before loading, so calling this again replaces the list instead
                // of adding duplicates.
                udReti.Rows.Clear();
                // When Carica returns false the grid stays empty, since the old rows were already
                // removed.
                lRes = ar.Carica(0);
                if (lRes)
                {
                    for (int Idx = 0; Idx < ar.AnagraficaReti.Tables[0].Rows.Count; Idx++)
                    {
                        // The 11 values follow the udReti column order: Sel, IDRete,
                        // DescrizioneRete, PathDriver, Test1 to Test4, Tipo, TipoConnessione,
                        // Password. The Esito columns exist only in the grid, so they start null
                        // until a test writes them.
                        object[] Riga = new object[11];
                        // Every network starts unticked; Avvia tests only the rows the user ticks.
                        Riga[0] = false;
                        Riga[1] = ar.AnagraficaReti.Tables[0].Rows[Idx]["IDRete"];
                        Riga[2] = ar.AnagraficaReti.Tables[0].Rows[Idx]["Descrizione"];
                        Riga[3] = ar.AnagraficaReti.Tables[0].Rows[Idx]["PathDriver"];
                        // The four test columns start as empty strings; btnAvvia_Click sets them
                        // to the blank image before any test runs.
                        Riga[4] = "";
                        Riga[5] = "";
                        Riga[6] = "";
                        Riga[7] = "";
                        Riga[8] = ar.AnagraficaReti.Tables[0].Rows[Idx]["Tipo"];
                        Riga[9] = ar.AnagraficaReti.Tables[0].Rows[Idx]["TipoConnessione"];
                        Riga[10] = ar.AnagraficaReti.Tables[0].Rows[Idx]["Password"];
                        udReti.Rows.Add(Riga);
                    }
                }
                ar = null;
            }
            catch (Exception Err)
            {
                // A load error is shown in a message box, and any rows added before it stay in the
                // grid.
                MessageBox.Show(Err.Message);
            }
        }
        //******************************************* Pulisci processi driver *********************
        //******************************************* Pulisci processi driver *********************
        private void PulisciProcessiDriver()
        {
            // Kills every running process that matches any of the three driver names, so a test
            // only ever talks to the driver it launched itself. One exception anywhere, such as a
            // process that has already exited, skips the rest of the kills with no message.
            try
            {
                Process[] runningProcess;
                runningProcess = ProcessiPerNome("Driver_TalmenexSmartLoop");
                foreach (Process process in runningProcess)
                    process.Kill();
                runningProcess = null;
                runningProcess = ProcessiPerNome("Driver_TalmenexSmartLiving");
                foreach (Process process in runningProcess)
                    process.Kill();
                runningProcess = null;
                runningProcess = ProcessiPerNome("LorvaRa");
                foreach (Process process in runningProcess)
                    process.Kill();
                runningProcess = null;
            }
            catch (Exception)
            {
            }
        }

        // Sotto Mono un driver gira come "mono-sgen <percorso>\Nome.exe" e GetProcessesByName non lo trova:
        // lo si riconosce anche dal primo argomento della sua riga di comando (/proc/<id>/cmdline).
        private static Process[] ProcessiPerNome(string Nome)
        {
            // A process matches on its own name or on the file name in the second NUL-separated
            // field of its command line. For example "mono-sgen\0C:\Drv\LorvaRa.exe\0" becomes
            // "C:/Drv/LorvaRa.exe", then "LorvaRa". When the file can't be read (no /proc, process
            // gone, fewer than two fields), the process matches by name only.
            return Array.FindAll(Process.GetProcesses(), p => { try { return p.ProcessName == Nome || System.IO.Path.GetFileNameWithoutExtension(System.IO.File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0')[1].Replace('\\', '/')) == Nome; } catch { return false; } });
        }

        //******************** EventoRicezioneDati driver **************************
        //******************** EventoRicezioneDati driver **************************
        private void OnIncomingMessage(ServerClass.InMessEvArgs Args)
        {
            // Called by ServerClass for each message a driver sends; its only effect on the tests
            // is the value it leaves in gbRes, which the test methods read after their waits.
            string[] stringArray1;
            string Messaggio = "";
            string Ver = Args.message;
            switch(Ver)
            {
                // "LOOPBACK_OK" answers the LOOPBACK command from EseguiTestDriver: the driver is
                // killed at once and the test counts as passed.
                case "LOOPBACK_OK":
                    PulisciProcessiDriver();
                    gbRes = true;
                    return;
            }
            // Any other reply must have the form "LOOPBACK1#<value>"; a message in another form
            // leaves gbRes as it was.
            stringArray1 = Args.message.Split('#');
            if (stringArray1.Length == 2 && stringArray1[0] == "LOOPBACK1" )
            {
                Messaggio = stringArray1[1];
                // Only an exact match on one of the listed values passes: "LOOPBACK1#2.00" sets
                // gbRes true, while "LOOPBACK1#2.01" or "LOOPBACK1#2" sets it false.
                if (Messaggio == "00515" || Messaggio == "01050" || Messaggio == "10100")
                    gbRes = true;
                else if (Messaggio == "1.00")
                    gbRes = true;
                else if (Messaggio == "2.00")
                    gbRes = true;
                else if (Messaggio == "2.0")
                    gbRes = true;
                else
                    gbRes = false;
                // The driver is killed after every LOOPBACK1 reply, whether it passed or failed.
                PulisciProcessiDriver();
            }
        }

        private void InviaComando(int IDRete, string Cmd)
        {
            LibraryClass LibraryClass1 = new LibraryClass();
            ClientClass ClientClass1 = new ClientClass();
            string Esito = "";
            MyModule mm = new MyModule();

            string msg = "";
            string serverIP = "127.0.0.1";
            int serverPort = 0;

            try
            {
                serverPort = mm.TrovaPortaComunicazioneTCP1(IDRete, gPortaPartenza, "S");
                msg = Cmd;
                ClientClass1.SendMessage(serverIP, serverPort, msg, ref Esito);
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Error sending message");
            }
        }
        
        //********************************************************* Esegui test driver *********************
        //********************************************************* Esegui test driver *********************
        private void EseguiTestDriver(int IDRete, String PathDriver, int Indice)
        {
            try
            {
                ServerClass ServerClass1;
                MyModule mm = new MyModule();
                Process Driver = new Process();
                int Porta = 0;
                // The flag is reset before the launch so a pass left by an earlier row or test
                // can't count for this one.
                gbRes = false;
                // Old drivers are removed before the launch so the new instance is the only one
                // that can answer.
                PulisciProcessiDriver();
                Driver.StartInfo.FileName = (mm.gPercorsoData() + PathDriver).Replace('\\', System.IO.Path.DirectorySeparatorChar); // sotto Mono '\' non separa: il driver non troverebbe le sue dll
                // Arguments are the data path with spaces turned into '@' so it stays a single
                // argument, then the network ID and TEST; e.g. "C:\My Data\" and ID 7 give
                // "C:\My@Data\ 7 TEST".
                Driver.StartInfo.Arguments = mm.gPercorsoData().Replace(' ', '@') + " " + IDRete.ToString() + " TEST";
                Driver.Start();
                Porta = mm.TrovaPortaComunicazioneTCP1(IDRete, gPortaPartenza, "R");
                // The reply server opens on the "R" port after the driver has started, and
                // OnIncomingMessage is attached before any command is sent.
                ServerClass1 = new ServerClass(Porta, true);
                ServerClass1.IncomingMessage += new ServerClass.IncomingMessageEventHandler(OnIncomingMessage);
                System.Threading.Thread.Sleep(200);
                InviaComando(IDRete, "LOOPBACK");
                // The verdict is read after a fixed 2-second wait; a reply that arrives later is
                // not counted. These sleeps block the form while they run.
                System.Threading.Thread.Sleep(2000);
                if (gbRes)
                {
                    // A pass writes image 1 and "1", a fail image 2 and "2"; CodificaRisultatoTest
                    // later reads the Esito1 value.
                    this.ugReti.Rows[Indice].Cells["Test1"].Value = this.imageList2.Images[1];
                    this.ugReti.Rows[Indice].Cells["Esito1"].Value = "1";
                    this.ugReti.Refresh();
                }
                else
                {
                    this.ugReti.Rows[Indice].Cells["Test1"].Value = this.imageList2.Images[2];
                    this.ugReti.Rows[Indice].Cells["Esito1"].Value = "2";
                    this.ugReti.Refresh();
                }
                // Each test method stops its server at the end and creates a new one on its next
                // run.
                ServerClass1.StopServer();
                ServerClass1 = null;
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
            }
		}

        //********************************************************* Esegui test connessione ****************
        //********************************************************* Esegui test connessione ****************
        private bool TestConnessione_SmartLoop(string TipoConnessione)
        {
            string[] v1;
            string Tmp;
            string Tipo = "";
            string ip = "";
            int IpPort = 0;

            bool Esito = false;
            v1 = TipoConnessione.Split('-');
            if (v1.Length == 2)
            {
                Tipo = v1[0].Trim();
                Tmp = v1[1].Trim();
            }
            else
            {
                Tipo = "0";
                Tmp = "COM1";
            }
            v1 = Tmp.Split(':');
            if (v1.Length > 1)
            {
                ip = v1[0].Trim();
                // This parse is outside the try, so a non-numeric port throws up to
                // EseguiTestConnessione, which shows the message and writes no result for the row.
                IpPort = Convert.ToInt32(v1[1].Trim());
            }
            else
            {
                ip = v1[0].Trim();
                // With no ":port", TCP uses 5002; for serial the whole endpoint is used as the
                // port name.
                IpPort = 5002;
            }

            try
            {
                switch (Tipo)
                {
                    case "0":
                        {
                            // Tipo 0 passes the whole endpoint as the port name, so "0 - COM3"
                            // tests COM3 at 115200 baud.
                            Esito = this.ApriPortaSeriale(Tmp, 115200);
                            break;
                        }
                    case "1":
                        {
                            // The TcpClient(host, port) constructor connects before it returns, so
                            // a refused or unreachable endpoint throws and the catch returns
                            // false.
                            System.Net.Sockets.TcpClient tcpClient = new System.Net.Sockets.TcpClient(ip, IpPort);
                            Esito = true;
                            tcpClient.Close();
                            break;
                        }
                    default:
                        {
                            Esito = false;
                            break;
                        }
                }
            }
            catch
            {
                Esito = false;
            }
            return Esito;
        }

        /// <summary>
        /// Splits the string on '-' the same way, but types 1 and 2 pass the full unsplit string
        /// and the password to Comm_SmartLiving.TestConnection. There is no try here, so its
        /// exceptions go to EseguiTestConnessione's catch.
        /// </summary>
        private bool TestConnessione_SmartLiving(string TipoConnessione, string Password )
        {
            Comm_SmartLiving cs = new Comm_SmartLiving();

            string[] v1;
            string Tipo = "";
            string Porta = "";
            bool Esito = false;
            v1 = TipoConnessione.Split('-');
            if (v1.Length == 2)
            {
                Tipo = v1[0].Trim();
                Porta = v1[1].Trim();
            }
            else
            {
                Tipo = "0";
                Porta = "COM1";
            }
            switch (Tipo)
            {
                case "0":
                    {
                        // Serial for this network type is tested at 57600 baud, not the 115200 the
                        // other two types use.
                        Esito = this.ApriPortaSeriale(Porta, 57600);
                        break;
                    }
                case "1":
                case "2":
                    {
                        Esito = cs.TestConnection(TipoConnessione, Password);
                        break;
                    }
                default:
                    {
                        Esito = false;
                        break;
                    }
            }
            return Esito;
        }
        /// <summary>
        /// Parsing and tests match TestConnessione_SmartLoop; only the default TCP port differs,
        /// 5005 instead of 5002.
        /// </summary>
        private bool TestConnessione_SmartLine(string TipoConnessione)
        {
            string[] v1;
            string Tmp;
            string Tipo = "";
            string ip = "";
            int IpPort = 0;

            bool Esito = false;
            v1 = TipoConnessione.Split('-');
            if (v1.Length == 2)
            {
                Tipo = v1[0].Trim();
                Tmp = v1[1].Trim();
            }
            else
            {
                Tipo = "0";
                Tmp = "COM1";
            }
            v1 = Tmp.Split(':');
            if (v1.Length > 1)
            {
                ip = v1[0].Trim();
                IpPort = Convert.ToInt32(v1[1].Trim());
            }
            else
            {
                ip = v1[0].Trim();
                IpPort = 5005;
            }

            try
            {
                switch (Tipo)
                {
                    case "0":
                        {
                            Esito = this.ApriPortaSeriale(Tmp, 115200);
                            break;
                        }
                    case "1":
                        {
                            System.Net.Sockets.TcpClient tcpClient = new System.Net.Sockets.TcpClient(ip, IpPort);
                            Esito = true;
                            tcpClient.Close();
                            break;
                        }
                    default:
                        {
                            Esito = false;
                            break;
                        }
                }
            }
            catch
            {
                Esito = false;
            }
            return Esito;
        }

        /// <summary>
        /// Returns true only when the named port can be opened and closed again with 8 data bits,
        /// even parity and one stop bit at the given speed. A port that is missing or held by
        /// another program throws in Open, which gives false.
        /// </summary>
        public bool ApriPortaSeriale(string Porta, int BaudRate)
        {
            System.IO.Ports.SerialPort serialPort1 = new System.IO.Ports.SerialPort();
            serialPort1.Parity = System.IO.Ports.Parity.Even;
            serialPort1.StopBits = System.IO.Ports.StopBits.One;
            serialPort1.BaudRate = BaudRate; 
            serialPort1.DataBits = 8;
            serialPort1.PortName = Porta;
            if (serialPort1.IsOpen) { return false; }
            try
            {
                serialPort1.Open();
                serialPort1.Close();
            }
            catch 
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Esegue test connessione
        /// </summary>
        /// <param name="Indice">ugReti index</param>
        private void EseguiTestConnessione(int TipoRete , string TipoConnessione, string Password, int Indice) 
        {
            bool Esito = false;
            try
            {
                // TipoRete picks the test: 1, 2 or 3. Any other value leaves Esito false, so the
                // row is marked as failed.
                switch (TipoRete)
                {
                    case 1: {
                        Esito = TestConnessione_SmartLoop(TipoConnessione); 
                        break;
                    }
                    case 2: {
                        Esito = TestConnessione_SmartLiving(TipoConnessione, Password);
                        break;
                    }
                    case 3:{
                        Esito = TestConnessione_SmartLine(TipoConnessione);
                        break;
                    }
                }
                if (Esito)
                {
                    // Same pass/fail writing as the driver test, into Test2 and Esito2.
                    this.ugReti.Rows[Indice].Cells["Test2"].Value = this.imageList2.Images[1];
                    this.ugReti.Rows[Indice].Cells["Esito2"].Value = "1";
                    this.ugReti.Refresh();
                }
                else
                {
                    this.ugReti.Rows[Indice].Cells["Test2"].Value = this.imageList2.Images[2];
                    this.ugReti.Rows[Indice].Cells["Esito2"].Value = "2";
                    this.ugReti.Refresh();
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
            }
        }

        /// <summary>
        /// Esegue test comunicazione
        /// </summary>
        private void EseguiTestComunicazione(int IDRete, String PathDriver, int Indice) 
        {
            // Up to three attempts, each with a fresh driver, a new server, the LOOPBACK1 command
            // and a 2-second wait. The loop ends as soon as gbRes is true: a rejected reply on
            // attempt 1 and an accepted one on attempt 2 pass after two rounds, while three
            // attempts with no accepted reply fail.
            try
            {
                ServerClass ServerClass1;
                MyModule mm = new MyModule();
                Process Driver = new Process();
                int Porta = 0;
                byte Tentativi = 0;

                gbRes = false;
                while (!gbRes && Tentativi < 3)
                {
                    PulisciProcessiDriver();
                    Driver.StartInfo.FileName = (mm.gPercorsoData() + PathDriver).Replace('\\', System.IO.Path.DirectorySeparatorChar);
                    Driver.StartInfo.Arguments = mm.gPercorsoData().Replace(' ', '@') + " " + IDRete.ToString() + " TEST";
                    Driver.Start();
                    Porta = mm.TrovaPortaComunicazioneTCP1(IDRete, gPortaPartenza, "R");
                    ServerClass1 = new ServerClass(Porta, true);
                    ServerClass1.IncomingMessage += new ServerClass.IncomingMessageEventHandler(OnIncomingMessage);
                    InviaComando(IDRete, "LOOPBACK1");

                    System.Threading.Thread.Sleep(2000);
                    // The driver is killed after each attempt, answered or not, so the next
                    // attempt starts from no running driver.
                    PulisciProcessiDriver();
                    ServerClass1.StopServer();
                    ServerClass1 = null;
                    Tentativi++;
                }
                if (gbRes)
                {
                    this.ugReti.Rows[Indice].Cells["Test3"].Value = this.imageList2.Images[1];
                    this.ugReti.Rows[Indice].Cells["Esito3"].Value = "1";
                    this.ugReti.Refresh();
                }
                else
                {
                    this.ugReti.Rows[Indice].Cells["Test3"].Value = this.imageList2.Images[2];
                    this.ugReti.Rows[Indice].Cells["Esito3"].Value = "2";
                    this.ugReti.Refresh();
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
            }
        }

        /// <summary>
        /// Avvia test su tutte le reti selezionate nel Ultragrid
        /// </summary>
        private void btnAvvia_Click(object sender, EventArgs e)
        {
            // Trovata records that at least one row was ticked; PrimaRiga holds the first ticked
            // row, whose summary is shown after the run.
            bool Trovata = false;
            int PrimaRiga = -1;
            try
            {
                pnlRisultati.Visible = false;
                this.Cursor = Cursors.WaitCursor;

                this.progressBar1.Minimum = 0;
                // The bar advances once per row, ticked or not, so it is full after the last row.
                this.progressBar1.Maximum = this.ugReti.Rows.Count;
                for (int Index = 0; Index < this.ugReti.Rows.Count; Index++)
                {
                    // Every row, tested or not, is reset to the blank image and empty Esito
                    // values, so results from an earlier run never mix with this one.
                    this.ugReti.Rows[Index].Cells["Test1"].Value = this.imageList2.Images[0];
                    this.ugReti.Rows[Index].Cells["Test2"].Value = this.imageList2.Images[0];
                    this.ugReti.Rows[Index].Cells["Test3"].Value = this.imageList2.Images[0];
                    this.ugReti.Rows[Index].Cells["Esito1"].Value = "";
                    this.ugReti.Rows[Index].Cells["Esito2"].Value = "";
                    this.ugReti.Rows[Index].Cells["Esito3"].Value = "";
                    this.ugReti.Refresh();
                }
                this.progressBar1.Visible = true;
                this.progressBar1.Value = 0;
                this.progressBar1.Refresh();
                for (int Idx = 0; Idx < this.ugReti.Rows.Count; Idx++)
                {
                    // Cells 0, 1 and 3 are read by position (Sel, IDRete, PathDriver), so they
                    // rely on the designer's column order; the third test reads the same values by
                    // key.
                    if (Convert.ToBoolean(ugReti.Rows[Idx].Cells[0].Value))
                    {
                        if (PrimaRiga == -1)
                        {
                            PrimaRiga = Idx;
                        }
                        Trovata = true;
                        // The three tests run in order with 200 ms pauses between them. Each one
                        // catches its own errors and writes its own column, so a failure in one
                        // does not stop the others.
                        EseguiTestDriver(Convert.ToInt32(ugReti.Rows[Idx].Cells[1].Value), Convert.ToString(ugReti.Rows[Idx].Cells[3].Value), Idx);
                        System.Threading.Thread.Sleep(200);
                        EseguiTestConnessione(Convert.ToInt32(ugReti.Rows[Idx].Cells["Tipo"].Value),
                                              this.ugReti.Rows[Idx].Cells["TipoConnessione"].Value.ToString(),
                                              this.ugReti.Rows[Idx].Cells["Password"].Value.ToString(), 
                                              Idx);
                        System.Threading.Thread.Sleep(200);
                        EseguiTestComunicazione(Convert.ToInt32(ugReti.Rows[Idx].Cells["IDRete"].Value), Convert.ToString(ugReti.Rows[Idx].Cells["PathDriver"].Value), Idx);
                    }
                    this.progressBar1.Value = this.progressBar1.Value + 1;
                    this.progressBar1.Refresh();
                }
                this.progressBar1.Visible = false;
                this.Cursor = Cursors.Default;
                if (!Trovata)
                {
                    // Key 107 is shown when no row was ticked.
                    MessageBox.Show(StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 107, true));
                }
                else
                {
                    if (PrimaRiga != -1)
                    {
                        // The first tested row is selected and its summary loaded straight away.
                        this.ugReti.Rows[PrimaRiga].Selected = true;
                        CaricaInfoEsitoTest(PrimaRiga);
                    }
                    else
                    {
                        this.pnlRisultati.Visible = false;
                    }
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
            }
        }

        /// <summary>
        /// Bit 0 takes the communication result, bit 1 the connection result, bit 2 the driver
        /// result, and each flag is true only for "2". Driver passed with the other two failed
        /// gives 0b011 = 3; all passed gives 0. Callers first make sure no Esito value is null or
        /// empty.
        /// </summary>
        private byte CodificaRisultatoTest(int IndiceRiga)
        {
            string Test1 = "";
            string Test2 = "";
            string Test3 = "";
            byte Rit = 0;

            Test1 = this.ugReti.Rows[IndiceRiga].Cells["Esito1"].Value.ToString();
            Test2 = this.ugReti.Rows[IndiceRiga].Cells["Esito2"].Value.ToString();
            Test3 = this.ugReti.Rows[IndiceRiga].Cells["Esito3"].Value.ToString();
            Rit = general_SmartLoop.SetBit(Rit, 0, Test3 == "2");
            Rit = general_SmartLoop.SetBit(Rit, 1, Test2 == "2");
            Rit = general_SmartLoop.SetBit(Rit, 2, Test1 == "2");

            return Rit;
        }
        private void CaricaInfoEsitoTest(int IndiceRiga)
        {
            // The panel appears only for a row with all three results recorded; null (never
            // tested) or "" (reset for this run) hides it.
            if (this.ugReti.Rows[IndiceRiga].Cells["Esito1"].Value != null &&
                    this.ugReti.Rows[IndiceRiga].Cells["Esito2"].Value != null &&
                    this.ugReti.Rows[IndiceRiga].Cells["Esito3"].Value != null)
            {
                if (this.ugReti.Rows[IndiceRiga].Cells["Esito1"].Value.ToString() != "" &&
                    this.ugReti.Rows[IndiceRiga].Cells["Esito2"].Value.ToString() != "" &&
                    this.ugReti.Rows[IndiceRiga].Cells["Esito3"].Value.ToString() != "")
                {
                    this.pnlRisultati.Visible = true;

                    // The panel header shows the network's description.
                    this.lblIntRisultati.Text = this.ugReti.Rows[IndiceRiga].Cells["DescrizioneRete"].Value.ToString();
                    byte iEsito = CodificaRisultatoTest(IndiceRiga);
                    // Code 0 shows message 108. Codes 1 to 7 show messages 109 to 115 followed by
                    // detail lines from keys 116 to 119 for the failed tests.
                    switch (iEsito)
                    {
                        case 0:
                            //Esito positivo.La Rete comunica correttamente. 
                            this.lblDescrizioneRisultati.Text = StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 108, true);
                            break;
                        case 1:
                            this.lblDescrizioneRisultati.Text = StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 109, true)
                                                                + "\n\n" + StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 116, true);
                            break;
                        case 2:
                            this.lblDescrizioneRisultati.Text = StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 110, true)
                                                                + "\n\n" + StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 117, true); 
                            break;
                        case 3:
                            this.lblDescrizioneRisultati.Text = StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 111, true)
                                                                + "\n\n" + StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 117, true) 
                                                                + "\n" + StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 118, true); 
                            break;
                        case 4:
                            this.lblDescrizioneRisultati.Text = StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 112, true)
                                                            + "\n\n" + StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 119, true); 
                            break;
                        case 5:
                            this.lblDescrizioneRisultati.Text = StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 113, true)
                                                                + "\n\n" + StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 118, true)
                                                                + "\n" + StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 119, true); 
                            break;
                        case 6:
                            this.lblDescrizioneRisultati.Text = StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 114, true)
                                                                + "\n\n" + StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 119, true)
                                                                + "\n" + StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 117, true); 
                            break;
                        case 7:
                            this.lblDescrizioneRisultati.Text = StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 115, true)
                                                                + "\n\n" + StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 119, true)
                                                                + "\n" + StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 117, true)
                                                                + "\n" + StringheFunct.CercaStringa(20008, _DatiGlobali.StringheGlobali, 118, true); 
                            break;

                    }
                }
                else
                {
                    this.pnlRisultati.Visible = false;
                }
            }
            else
            {
                this.pnlRisultati.Visible = false;
            }

        }

        /// <summary>
        /// Shared result flag: test methods reset it, OnIncomingMessage sets it, and the test
        /// methods read it after their fixed waits.
        /// </summary>
        private bool gbRes;

        /// <summary>
        /// The summary is loaded only when exactly one row is selected; picking an untested row
        /// hides the panel through CaricaInfoEsitoTest.
        /// </summary>
        private void ugReti_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            int Indice = 0;
            UltraGrid ug = (UltraGrid)sender;
            if (ug.Selected.Rows.Count == 1)
            {
                Indice = ug.Selected.Rows[0].Index;
                CaricaInfoEsitoTest(Indice);
            }
        }
    }
}
