using System;
using System.IO;
using System.Reflection;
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
        readonly int porta;
        int Messaggi;

        public PanelReadTests() { porta = TestData.PortaLibera(); }

        object Valore(string sql) => TestData.Valore(dati, sql);
        long Numero(string sql) => Convert.ToInt64(TestData.Valore(dati, sql));

        Panel.Pannello Simulatore(string famiglia)
        {
            string file = Path.Combine(dati, famiglia + ".txt");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(PanelReadTests).Assembly.Location), "../../PanelData/" + famiglia + ".txt"), file);
            Panel.Pannello p = new Panel.Pannello(porta, file);
            p.Avvia();
            return p;
        }

        // Rete 1 del tipo dato su TCP verso il simulatore, con la sua centrale 1 (e una riga vecchia da sostituire).
        void Rete(int tipoRete, int tipoCentrale)
        {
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
            Trova<ListView>(pagina, "ulbListaReti").Items[0].Selected = true;
            UltraGrid centrali = Trova<UltraGrid>(pagina, "ugCentrali");
            centrali.ActiveRow = centrali.Rows[0];
            string esito = null;
            Timer t = new Timer { Interval = 50 };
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
                foreach (Form f in Application.OpenForms)
                    if (f.Visible && f.GetType().Name == "MessageBoxForm") { Messaggi++; f.DialogResult = DialogResult.OK; return; }
            };
            t.Start();
            m.Start();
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
            p.Ferma();
            return esito;
        }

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
        public void SimulatoreSpentoDaErroreELasciaIlDatabase()
        {
            Rete(1, 1);
            UltraGrid oggetti;
            string esito = Leggi(out oggetti);

            Assert.Equal(StringheFunct.CercaStringa(20003, main.DatiGlobali.StringheGlobali, 118, true), esito);
            Assert.Equal(1L, Numero("SELECT Count(*) FROM RIGHECENTRALI WHERE IDRiga=999"));
            Assert.Equal("Centrale", Valore("SELECT Descrizione FROM CENTRALI WHERE IDCentrale=1"));
        }

        // Comm_SmartLoop (internal): una zona scritta in programmazione e riletta dal simulatore.
        [Fact]
        public void ZonaSmartLoopScrittaERiletta()
        {
            Panel.Pannello p = Simulatore("smartloop");
            Assembly a = typeof(frmConfReti).Assembly;
            Type comm = a.GetType("SmartLookConfig.Comm_SmartLoop"), gen = a.GetType("SmartLookConfig.general_SmartLoop");
            Func<object> ram = () =>
            {
                object r = Activator.CreateInstance(gen.GetNestedType("Tag_RAM_Globale"));
                object[] arg = { r, main.DatiGlobali.StringheGlobali, 2, 0 };
                gen.GetMethod("InizializzaRAMGlobale").Invoke(Activator.CreateInstance(gen), arg);
                return arg[0];
            };
            Func<object, int, object[], object> chiama = (o, n, arg) =>
            {
                foreach (MethodInfo m in comm.GetMethods())
                    if (m.Name == (string)arg[0] && m.GetParameters().Length == n) return m.Invoke(o, (object[])arg[1]);
                throw new MissingMethodException((string)arg[0]);
            };
            globaldatatype.SerialTCPSettings s = new globaldatatype.SerialTCPSettings { TipoComm = 1, IPAddress = "127.0.0.1:" + porta, MaxTent = 3, LenFrame = 64, TimeOut = 10000 };
            Func<object, int, object> sessione = (r, modo) =>
            {
                object c = Activator.CreateInstance(comm, r);
                chiama(c, 2, new object[] { "open", new object[] { s, main.DatiGlobali.StringheGlobali } });
                Assert.Equal(0, chiama(c, 6, new object[] { "init_com_rw", new object[] { (byte)0, (byte)255, modo, false, "", "" } }));
                return c;
            };

            object scritta = ram();
            object zona = ((Array)Campo(((Array)Campo(scritta, "Zone")).GetValue(0), "Zona")).GetValue(4);
            Imposta(zona, "Label", "Magazzino");
            Imposta(zona, "PreAlarmTime", (ushort)300);
            ((Array)Campo(((Array)Campo(scritta, "Zone")).GetValue(0), "Zona")).SetValue(zona, 4);
            object c1 = sessione(scritta, 1);
            object[] arg = { scritta, (byte)0, (byte)0, (byte)4, (byte)1 };
            Assert.Equal(true, chiama(c1, 5, new object[] { "ScriviZona", arg }));
            chiama(c1, 3, new object[] { "finish_com_rw", new object[] { (byte)0, 1, true } });
            chiama(c1, 0, new object[] { "close", new object[0] });

            object letta = ram();
            object c2 = sessione(letta, 0);
            arg = new object[] { letta, (byte)0, (byte)0, (byte)4, (byte)1 };
            Assert.Equal(true, chiama(c2, 5, new object[] { "LeggiZona", arg }));
            chiama(c2, 0, new object[] { "close", new object[0] });
            p.Ferma();
            zona = ((Array)Campo(((Array)Campo(arg[0], "Zone")).GetValue(0), "Zona")).GetValue(4);
            Assert.Equal("Magazzino", Campo(zona, "Label").ToString().Trim());
            Assert.Equal((ushort)300, Convert.ToUInt16(Campo(zona, "PreAlarmTime")));
        }

        static object Campo(object o, string nome) => o.GetType().GetField(nome).GetValue(o);
        static void Imposta(object o, string nome, object v)
        {
            FieldInfo f = o.GetType().GetField(nome);
            f.SetValue(o, Convert.ChangeType(v, f.FieldType));
        }
    }
}
