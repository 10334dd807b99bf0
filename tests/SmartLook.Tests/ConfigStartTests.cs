/*
 * Tests configurator startup by driving a real frmLogin built on the shared main form and its
 * global data, then checking the dialog result, the user's role and the LOGON_C rows in the LOG
 * table. They also check lookups in the loaded global strings through StringheFunct.CercaStringa.
 */
using System.Windows.Forms;
using SmartLookConfig;
using Xunit;

namespace SmartLook.Tests
{
    // Avvio del configuratore: file lingua, CercaStringa e le tre uscite di frmLogin.
    public class ConfigStartTests : ConfiguratoreTest
    {
        /// <summary>
        /// Finds each control by name across nested containers, fills both fields and clicks the
        /// button; the form is returned undisposed so the caller can read DialogResult and lblRes,
        /// and each test disposes it.
        /// </summary>
        frmLogin Accedi(string logon, string password)
        {
            frmLogin login = new frmLogin(main, main.DatiGlobali);
            login.Show();
            login.Controls.Find("txtNomeUtente", true)[0].Text = logon;
            login.Controls.Find("txtPassword", true)[0].Text = password;
            ((Button)login.Controls.Find("btnLogin", true)[0]).PerformClick();
            return login;
        }

        static string Esito(frmLogin login) => login.Controls.Find("lblRes", true)[0].Text;

        /// <summary>
        /// A successful login adds one LOGON_C row, and a rejected one adds none.
        /// </summary>
        long RigheLogon() => (long)TestData.Valore(dati, "SELECT Count(*) FROM LOG WHERE Identificatore='LOGON_C'");

        [Fact]
        public void AmministratoreEntraEScriveLogonC()
        {
            frmLogin login = Accedi("ADMIN", "admin");
            Assert.Equal(DialogResult.OK, login.DialogResult);
            Assert.Equal(100, main.MyUserInfo.Ruolo);
            Assert.Equal(1L, RigheLogon());
            login.Dispose();
        }

        [Fact]
        public void PasswordErrataRifiutataERiprovabile()
        {
            frmLogin login = Accedi("ADMIN", "sbagliata");
            Assert.Equal(DialogResult.None, login.DialogResult);
            Assert.Equal("Nome utente o password errati.", Esito(login));
            // A wrong password leaves the form open with the user name field emptied.
            Assert.Equal("", login.Controls.Find("txtNomeUtente", true)[0].Text);
            Assert.Equal(0L, RigheLogon());
            login.Dispose();
        }

        [Fact]
        public void RuoloNon99o100Rifiutato()
        {
            // Ruolo 1 is neither 99 nor 100, so this user must be refused.
            TestData.Esegui(dati, "INSERT INTO UTENTI (Logon, Nome, Password, Ruolo) VALUES ('OPER', 'Operatore', 'oper', 1)");
            frmLogin login = Accedi("OPER", "oper");
            Assert.Equal(DialogResult.None, login.DialogResult);
            Assert.Equal("Utente non autorizzato all'ingresso nel sistema.", Esito(login));
            Assert.Equal(0L, RigheLogon());
            login.Dispose();
        }

        [Fact]
        public void CercaStringaTrovaSezioneIndiceEStringheSenzaIndice()
        {
            globaldatatype.StringheGlobaliType s = main.DatiGlobali.StringheGlobali;
            Assert.Equal("Login", StringheFunct.CercaStringa(20016, s, 100, true));
            Assert.Equal("Zona ", StringheFunct.CercaStringa(7045, s));
            // With the flag true, a missing index 999 yields the "[20016.999]" placeholder;
            // without it, the lookup yields an empty string.
            Assert.Equal("[20016.999]", StringheFunct.CercaStringa(20016, s, 999, true));
            Assert.Equal("", StringheFunct.CercaStringa(20016, s, 999));
        }
    }
}
