/*
 * Exercises network and central configuration through the real forms on the test database: the
 * new-network wizard, the network page with its centrals and object grid, the delete-networks
 * dialog, and import of a central from a text file. Rows are seeded with SQL through TestData, and
 * controls are found and pressed by name with Trova and Premi. Message boxes opened by a step are
 * handled with ConModale, and every check then reads the database back.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using SmartLookConfig;
using Xunit;

namespace SmartLook.Tests
{
    // Reti e centrali: wizard nuova rete, pagina reti (rete, centrali, oggetti), eliminazione reti, importazione da file.
    public class NetworksTests : ConfiguratoreTest
    {
        object Valore(string sql) => TestData.Valore(dati, sql);
        /// <summary>
        /// Values read back from SQL are converted to long, so count and id checks can compare
        /// against long literals whatever numeric type is returned.
        /// </summary>
        long Numero(string sql) => Convert.ToInt64(TestData.Valore(dati, sql));

        // Una rete SmartLoop su TCP come la scrive il wizard, con la sua centrale (id 1).
        void Rete(int id, string descrizione)
        {
            // The central's id equals the network id and OffsetPortIPC is twice it. Network 1
            // therefore gets 2, the same offset the wizard test expects for the first network.
            TestData.Esegui(dati, "INSERT INTO RETI (IDRete, Descrizione, TipoConnessione, PathDriver, OffsetPortIPC, UserName, Password, Tipo, Par0, Par1, Par2, Par3, Par4) VALUES ("
                + id + ", '" + descrizione + "', '1-127.0.0.1:5002', '\\Drivers\\Driver_TalmenexSmartLoop.exe', " + (2 * id) + ", '', '', 1, '', '', '', '', '');"
                + "INSERT INTO CENTRALI (IDCentrale, Descrizione, Indirizzo, IDRete, Tipo, Pin, Pin_Richiesta) VALUES (" + id + ", '" + descrizione + "', 0, " + id + ", 1, '', 0)");
        }

        frmConfReti PaginaConRete()
        {
            Rete(1, "Edificio A");
            frmConfReti pagina = new frmConfReti(main.DatiGlobali);
            pagina.Show();
            // Selecting the first list item loads network 1 into the page's fields and grids, and
            // the page tests rely on that.
            Trova<ListView>(pagina, "ulbListaReti").Items[0].Selected = true;
            return pagina;
        }

        [Fact]
        public void WizardCreaReteSmartLoopSuTcpConLaSuaCentrale()
        {
            frmInserisciRete wizard = new frmInserisciRete(main.DatiGlobali);
            wizard.Show();
            Premi(wizard, "btnNext");
            Trova<TextBox>(wizard, "txtDescrizioneRete").Text = "Edificio A";
            Premi(wizard, "btnNext");
            Trova<UltraComboEditor>(wizard, "cmbTipoConnessione").Value = 2;
            Trova<Control>(wizard, "mtbSLanIP").Text = "127.0.0.1";
            Premi(wizard, "btnFine");

            Assert.Equal("1-127.0.0.1:5002", Valore("SELECT TipoConnessione FROM RETI WHERE IDRete=1"));
            Assert.Equal("\\Drivers\\Driver_TalmenexSmartLoop.exe", Valore("SELECT PathDriver FROM RETI WHERE IDRete=1"));
            Assert.Equal(2L, Numero("SELECT OffsetPortIPC FROM RETI WHERE IDRete=1"));
            Assert.Equal(1L, Numero("SELECT Tipo FROM RETI WHERE IDRete=1"));
            Assert.Equal("Edificio A", Valore("SELECT Descrizione FROM CENTRALI WHERE IDRete=1 AND Tipo=1 AND Pin_Richiesta=0"));
            wizard.Dispose();
        }

        [Fact]
        public void SalvaReteTieneDriverOffsetETipo()
        {
            frmConfReti pagina = PaginaConRete();
            Trova<TextBox>(pagina, "txtDescrizione").Text = "Edificio B";
            Premi(pagina, "btnSalvaRete");

            Assert.Equal("Edificio B", Valore("SELECT Descrizione FROM RETI WHERE IDRete=1"));
            // Par2 was empty when seeded, so this value is written by the save itself.
            Assert.Equal("6#3500#8000", Valore("SELECT Par2 FROM RETI WHERE IDRete=1"));
            Assert.Equal("\\Drivers\\Driver_TalmenexSmartLoop.exe", Valore("SELECT PathDriver FROM RETI WHERE IDRete=1"));
            Assert.Equal(2L, Numero("SELECT OffsetPortIPC FROM RETI WHERE IDRete=1"));
            Assert.Equal(1L, Numero("SELECT Tipo FROM RETI WHERE IDRete=1"));

            // Una rete salvata senza connessione si riapre con i suoi dati e si salva su se stessa.
            Rete(2, "Edificio C");
            TestData.Esegui(dati, "UPDATE RETI SET TipoConnessione='' WHERE IDRete=2");
            pagina.Dispose();
            pagina = new frmConfReti(main.DatiGlobali);
            pagina.Show();
            ListView reti = Trova<ListView>(pagina, "ulbListaReti");
            reti.Items[0].Selected = true;
            // Moving the selection from network 1 to network 2 opens a message box. ConModale
            // closes it so that the selection change does not block.
            ConModale(() => { reti.Items[0].Selected = false; reti.Items[1].Selected = true; }, "MessageBoxForm", box => box.Close());
            Assert.Equal("Edificio C", Trova<TextBox>(pagina, "txtDescrizione").Text);
            Premi(pagina, "btnSalvaRete");
            // With network 2 loaded, saving writes only to network 2: network 1 keeps the
            // description saved above, and network 2 keeps its empty connection.
            Assert.Equal("Edificio B", Valore("SELECT Descrizione FROM RETI WHERE IDRete=1"));
            Assert.Equal("", Valore("SELECT TipoConnessione FROM RETI WHERE IDRete=2"));
            pagina.Dispose();
        }

        [Fact]
        public void CentraleAggiuntaERimossaConISuoiOggetti()
        {
            frmConfReti pagina = PaginaConRete();
            UltraGrid centrali = Trova<UltraGrid>(pagina, "ugCentrali");
            Premi(pagina, "btnAddCentrali");
            Assert.Equal(2, centrali.Rows.Count);
            // The added central takes the next id, 2, on network 1, with a default description.
            Assert.Equal("Nuova centrale", Valore("SELECT Descrizione FROM CENTRALI WHERE IDCentrale=2 AND IDRete=1"));

            // An object row is given to the new central so the test can see the deletion remove it
            // too.
            TestData.Esegui(dati, "INSERT INTO RIGHECENTRALI VALUES (2, 1, 100001, 'Modalità')");
            centrali.ActiveRow = centrali.Rows[1];
            ConModale(() => Premi(pagina, "btnDelCentrali"), "MessageBoxForm", box => box.DialogResult = DialogResult.OK);

            Assert.Equal(1, centrali.Rows.Count);
            Assert.Equal(0L, Numero("SELECT Count(*) FROM CENTRALI WHERE IDCentrale=2"));
            // The count over the whole table is 0 because central 1 had no rows.
            Assert.Equal(0L, Numero("SELECT Count(*) FROM RIGHECENTRALI"));
            pagina.Dispose();
        }

        [Fact]
        public void OggettiSpuntatiSalvatiESpuntaTolta()
        {
            TestData.Esegui(dati, "INSERT INTO RIGHECENTRALI VALUES (1, 7, 100002, 'Stato quadro')");
            frmConfReti pagina = PaginaConRete();
            UltraGrid centrali = Trova<UltraGrid>(pagina, "ugCentrali");
            centrali.ActiveRow = centrali.Rows[0];
            UltraGrid oggetti = Trova<UltraGrid>(pagina, "ugOggetti");
            // The row seeded for central 1 is expected to show up ticked on grid row 1, with its
            // description.
            Assert.Equal(true, oggetti.Rows[1].Cells["Selected"].Value);
            Assert.Equal("Stato quadro", oggetti.Rows[1].Cells["Oggetto"].Value);

            oggetti.Rows[1].Cells["Selected"].Value = false;
            oggetti.Rows[0].Cells["Selected"].Value = true;
            oggetti.Rows[4].Cells["Selected"].Value = true;
            Premi(pagina, "btnSalvaOggettiTemplate");

            // Only the ticked rows remain: the seeded row is removed, and grid rows 0 and 4 are
            // stored as IDRiga 1 and 5 with their template descriptions.
            Assert.Equal(2L, Numero("SELECT Count(*) FROM RIGHECENTRALI WHERE IDCentrale=1"));
            Assert.Equal("Modalità centrale", Valore("SELECT Descrizione FROM RIGHECENTRALI WHERE IDRiga=1 AND IDTemplate=100001"));
            Assert.Equal("Loop 1", Valore("SELECT Descrizione FROM RIGHECENTRALI WHERE IDRiga=5 AND IDTemplate=100011"));
            pagina.Dispose();
        }

        frmCaricaCentraleFile Importa(params string[] righe)
        {
            string file = Path.Combine(dati, "centrale.txt");
            File.WriteAllLines(file, righe);
            frmCaricaCentraleFile wizard = new frmCaricaCentraleFile("1", "1", null, main.DatiGlobali);
            wizard.Show();
            Premi(wizard, "btnNext");
            // al posto della finestra di scelta del file (btnOpenFile)
            Trova<TextBox>(wizard, "txtFile").Text = file;
            // Next is enabled by hand because the file was not chosen through btnOpenFile. The
            // second press of Next reads the file.
            Trova<Button>(wizard, "btnNext").Enabled = true;
            Premi(wizard, "btnNext");
            return wizard;
        }

        [Fact]
        public void ImportaDaFileLeRigheConTemplate()
        {
            Rete(1, "Edificio A");
            TestData.Esegui(dati, "INSERT INTO RIGHECENTRALI VALUES (1, 9, 100002, 'Vecchia')");
            Importa("1;Modalità;300850001;'';-1;-1;", "12;Loop 2 piano terra;300850006;'';-1;-1;", "1005;Rivelatore 1.005;300850012;'';-1;-1;", "999;Sconosciuto;123;'';-1;-1;").Dispose();

            // The central ends with 3 rows, not the 5 that keeping the seeded row and every line
            // would give. The rows stored with IDRiga 1 and 2 carry templates 100012 and 101005.
            Assert.Equal(3L, Numero("SELECT Count(*) FROM RIGHECENTRALI WHERE IDCentrale=1"));
            Assert.Equal("Loop 2 piano terra", Valore("SELECT Descrizione FROM RIGHECENTRALI WHERE IDRiga=1 AND IDTemplate=100012"));
            Assert.Equal("Rivelatore 1.005", Valore("SELECT Descrizione FROM RIGHECENTRALI WHERE IDRiga=2 AND IDTemplate=101005"));
        }

        [Fact]
        public void FileConUnaRigaSenzaSetteCampiRifiutato()
        {
            Rete(1, "Edificio A");
            TestData.Esegui(dati, "INSERT INTO RIGHECENTRALI VALUES (1, 9, 100002, 'Vecchia')");
            // The first line has six semicolons and splits into seven fields, while the second has
            // three, so the whole file is refused.
            Importa("1;Modalità;300850001;'';-1;-1;", "2;Stato;300850002").Dispose();

            // group_concat over the whole table returns only "Vecchia": nothing was imported and
            // the seeded row was not cleared.
            Assert.Equal("Vecchia", Valore("SELECT group_concat(Descrizione) FROM RIGHECENTRALI"));
        }

        [Fact]
        public void EliminaRetiCancellaLeRetiSpuntateConCentraliOggettiELink()
        {
            Rete(1, "Edificio A");
            Rete(2, "Edificio B");
            TestData.Esegui(dati, "INSERT INTO RIGHECENTRALI VALUES (1, 0, 100001, 'a'), (2, 0, 100001, 'b');"
                + "INSERT INTO OGGETTI (IDOggetto, IDMappa, IDTemplate, IDRete, IDCentrale) VALUES (1, 1, 100001, 1, 1), (2, 1, 100001, 2, 2);"
                + "INSERT INTO LINKMAPPE (IDLink, IDMappaP, CMD_IDCentrale) VALUES (1, 1, '1'), (2, 1, '2')");
            frmEliminaReti elimina = new frmEliminaReti(main.DatiGlobali);
            elimina.Show();
            CheckedListBox reti = Trova<CheckedListBox>(elimina, "clbReti");
            Assert.Equal("Edificio A|Edificio B", string.Join("|", new[] { reti.Items[0], reti.Items[1] }));
            // Only network 1 is ticked, so everything tied to it must go while network 2 stays.
            reti.SetItemChecked(0, true);
            Premi(elimina, "btnElimina");

            Assert.Equal(DialogResult.OK, elimina.DialogResult);
            foreach (string tabella in new[] { "RETI", "CENTRALI", "RIGHECENTRALI", "OGGETTI", "LINKMAPPE" })
                Assert.Equal(1L, Numero("SELECT Count(*) FROM " + tabella));
            Assert.Equal(2L, Numero("SELECT IDRete FROM RETI"));
            Assert.Equal("b", Valore("SELECT Descrizione FROM RIGHECENTRALI"));
            Assert.Equal("2", Valore("SELECT CMD_IDCentrale FROM LINKMAPPE"));
            elimina.Dispose();
        }
    }
}
