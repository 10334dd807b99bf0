/*
 * Tests drive the configurator's user-management and application-settings forms against the test
 * database, checking both what the grids show and which rows were written. Each test seeds tables
 * with TestData.Esegui, opens forms, sets controls found by Trova, and answers modal dialogs
 * through ConModale callbacks. Conta and Conferma give assertions row counts and message-box
 * texts. In the first test each step builds on the one before: the user it adds is edited, logged
 * in with and then removed.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using SmartLookConfig;
using Xunit;

namespace SmartLook.Tests
{
    // Pagine del configuratore: gestione utenti (frmGestioneUtenti, frmSchedaUtente) e impostazioni (lingua, startup delay).
    public class UsersSettingsTests : ConfiguratoreTest
    {
        /// <summary>
        /// The cast needs the query to yield a boxed long, so use it only for Count(*) queries like
        /// the ones below; any other boxed type throws InvalidCastException.
        /// </summary>
        long Conta(string sql) => (long)TestData.Valore(dati, sql);

        // Conferma il MessageBox e ne restituisce il testo.
        static string Conferma(Form box)
        {
            // The message box shows its text only through the private field msgbox_text, so the
            // field is read by reflection; if the field is renamed, GetField returns null and
            // GetValue throws.
            string testo = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            // Setting DialogResult ends the modal loop, so ConModale's action can return.
            box.DialogResult = DialogResult.OK;
            return testo;
        }

        [Fact]
        public void UtenteConDueMappeAggiuntoModificatoEntraERimosso()
        {
            // Three maps give ugMappe three rows, so row 1 below is map 2 and map 3 must stay
            // unassigned.
            TestData.Esegui(dati, "INSERT INTO MAPPE (IDMappa, Descrizione) VALUES (1, 'Piano terra'), (2, 'Primo piano'), (3, 'Magazzino')");
            frmGestioneUtenti gestione = new frmGestioneUtenti(main.DatiGlobali);
            gestione.Show();
            UltraGrid utenti = Trova<UltraGrid>(gestione, "ugUtenti");

            ConModale(() => Premi(gestione, "btnAggiungi"), "frmSchedaUtente", scheda =>
            {
                Trova<TextBox>(scheda, "txtLogon").Text = "TECNICO";
                Trova<TextBox>(scheda, "txtNome").Text = "Mario Rossi";
                Trova<TextBox>(scheda, "txtPassword").Text = "pwd1";
                Trova<UltraComboEditor>(scheda, "cmbRuolo").Value = 99;
                // la mappa 1 è già abilitata per un nuovo utente; si abilita la 2
                Trova<UltraGrid>(scheda, "ugMappe").Rows[1].Cells["Sel"].Value = 1;
                Premi(scheda, "btnSalva");
            });
            // Row 0 is the user already in the database and row 1 is the new one.
            Assert.Equal(2, utenti.Rows.Count);
            Assert.Equal("Mario Rossi", utenti.Rows[1].Cells["Nome utente"].Value);
            // A count of 2 shows that both the default map 1 and the newly ticked map 2 were
            // stored with Diritto '1', and map 3 was not.
            Assert.Equal(2L, Conta("SELECT Count(*) FROM UTENTIMAPPE WHERE Logon='TECNICO' AND Diritto='1' AND IDMappa IN (1, 2)"));

            // The visibility of btnRimuovi follows the active row, so each row is made active
            // before it is checked.
            utenti.ActiveRow = utenti.Rows[0];
            Assert.False(Trova<Button>(gestione, "btnRimuovi").Visible); // ADMIN non si rimuove
            utenti.ActiveRow = utenti.Rows[1];
            // la mappa 1 negata, e Invio in un campo salva la scheda
            ConModale(() => Premi(gestione, "btnProprieta"), "frmSchedaUtente", scheda =>
            {
                Assert.True(Trova<TextBox>(scheda, "txtLogon").ReadOnly);
                Trova<TextBox>(scheda, "txtNome").Text = "Mario Rossi Jr";
                Trova<UltraGrid>(scheda, "ugMappe").Rows[0].Cells["Sel"].Value = 0;
                // ProcessDialogKey is protected, so Enter is sent through reflection to reach the
                // form's save-on-Enter path without a real keypress.
                typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(scheda, new object[] { Keys.Enter });
            });
            Assert.Equal("Mario Rossi Jr", utenti.Rows[1].Cells["Nome utente"].Value);
            // Only one row is left, so unticking map 1 deleted its row rather than storing a
            // denied right.
            Assert.Equal(1L, Conta("SELECT Count(*) FROM UTENTIMAPPE WHERE Logon='TECNICO'"));
            ConModale(() => Premi(gestione, "btnProprieta"), "frmSchedaUtente", scheda =>
            {
                // Convert.ToString accepts the cell value whether it holds a number or a string.
                Assert.Equal("0", Convert.ToString(Trova<UltraGrid>(scheda, "ugMappe").Rows[0].Cells["Sel"].Value));
                Premi(scheda, "btnAnnulla");
            });

            // Logging in with the new credentials shows that the password and the edited name were
            // stored.
            frmLogin login = new frmLogin(main, main.DatiGlobali);
            login.Show();
            Trova<TextBox>(login, "txtNomeUtente").Text = "TECNICO";
            Trova<TextBox>(login, "txtPassword").Text = "pwd1";
            Premi(login, "btnLogin");
            Assert.Equal(DialogResult.OK, login.DialogResult);
            Assert.Equal("Mario Rossi Jr", main.MyUserInfo.Nome);
            login.Dispose();

            // Row 1 is still active, so removal is offered.
            Assert.True(Trova<Button>(gestione, "btnRimuovi").Visible);
            string domanda = null;
            ConModale(() => Premi(gestione, "btnRimuovi"), "MessageBoxForm", box => domanda = Conferma(box));
            Assert.Equal("Rimuovere l'utente Mario Rossi Jr?", domanda);
            Assert.Equal(1, utenti.Rows.Count);
            Assert.Equal(0L, Conta("SELECT Count(*) FROM UTENTI WHERE Logon='TECNICO'"));
            // Only this user had map rows, so zero shows that its rights were deleted together
            // with the user.
            Assert.Equal(0L, Conta("SELECT Count(*) FROM UTENTIMAPPE"));
            gestione.Dispose();
        }

        [Fact]
        public void LogonVuotoRifiutatoSenzaScrivereNulla()
        {
            TestData.Esegui(dati, "INSERT INTO MAPPE (IDMappa, Descrizione) VALUES (1, 'Piano terra')");
            frmSchedaUtente scheda = new frmSchedaUtente(main.DatiGlobali, "");
            scheda.Show();
            Trova<TextBox>(scheda, "txtNome").Text = "Senza logon";
            Trova<TextBox>(scheda, "txtPassword").Text = "x";
            string messaggio = null;
            ConModale(() => Premi(scheda, "btnSalva"), "MessageBoxForm", box => messaggio = Conferma(box));
            Assert.Equal("Logon utente non valido o già esistente. Reimmettere.", messaggio);
            Assert.Equal(DialogResult.None, scheda.DialogResult);
            // The single remaining user is the one present before the test, so nothing was
            // inserted.
            Assert.Equal(1L, Conta("SELECT Count(*) FROM UTENTI"));
            Assert.Equal(0L, Conta("SELECT Count(*) FROM UTENTIMAPPE"));
            scheda.Dispose();
        }

        [Fact]
        public void LinguaERitardoSalvatiERiletti()
        {
            TestData.Esegui(dati, "INSERT INTO LINGUE VALUES ('ENG', 'English', '2', 'Italiano.txt', 1)");
            frmImpostazioneApplicazione pagina = new frmImpostazioneApplicazione(main.DatiGlobali, main);
            pagina.Show();
            UltraGrid lingue = Trova<UltraGrid>(pagina, "ugLingue");
            // The grid lists the existing language plus ENG.
            Assert.Equal(2, lingue.Rows.Count);
            Assert.False(Trova<Button>(pagina, "btnCambiaLingua").Enabled); // la lingua in uso

            // Clearing the title lets the assertion below prove that changing the language rewrote
            // it.
            main.Text = "";
            // The grid order is not assumed; the ENG row is chosen by its IDLingua.
            lingue.ActiveRow = lingue.Rows[lingue.Rows[0].Cells["IDLingua"].Value.ToString() == "ENG" ? 0 : 1];
            Premi(pagina, "btnCambiaLingua");
            // Row 1 of SETTAGGI keeps the language id in Field1, its index in Field2 and the
            // startup delay in Field3.
            Assert.Equal("ENG|2", TestData.Valore(dati, "SELECT Field1 || '|' || Field2 FROM SETTAGGI WHERE IDSettaggio=1"));
            Assert.Equal("2", main.DatiGlobali.indice_lingua);
            Assert.Equal("SmartLook - Configurazione", main.Text); // stringhe ricaricate da frmMain

            Trova<NumericUpDown>(pagina, "nudStartupDelay").Value = 12;
            Premi(pagina, "btnCambiaStartupDelay");
            Assert.Equal("12", TestData.Valore(dati, "SELECT Field3 FROM SETTAGGI WHERE IDSettaggio=1"));
            pagina.Dispose();

            // A fresh instance shows that the values are read back from the database, not kept in
            // the old form.
            pagina = new frmImpostazioneApplicazione(main.DatiGlobali, main);
            pagina.Show();
            Assert.Equal(12m, Trova<NumericUpDown>(pagina, "nudStartupDelay").Value);
            Assert.Equal("ENG", Trova<UltraGrid>(pagina, "ugLingue").ActiveRow.Cells["IDLingua"].Value);
            // ENG is now the language in use, so switching to it is disabled.
            Assert.False(Trova<Button>(pagina, "btnCambiaLingua").Enabled);
            pagina.Dispose();
        }
    }
}
