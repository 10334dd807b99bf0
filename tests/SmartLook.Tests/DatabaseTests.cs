using System.Data;
using System.Linq;
using Driver_TalmenexSmartLoop;
using Xunit;

namespace SmartLook.Tests
{
    public class DatabaseTests
    {
        // A network with one SmartLoop panel and objects on the shipped templates, as the configuration tool saves them.
        static string CartellaConRete()
        {
            string dir = TestData.NuovaCartellaDati();
            TestData.Esegui(dir,
                "INSERT INTO RETI (IDRete, Descrizione, TipoConnessione, PathDriver, OffsetPortIPC, Tipo, Par2) VALUES (3, 'Rete', '1-127.0.0.1:6000', '\\Drivers\\Driver_TalmenexSmartLoop.exe', 4, 1, '6#100#8000');" +
                "INSERT INTO CENTRALI (IDCentrale, Descrizione, Indirizzo, IDRete, Tipo, Pin, Pin_Richiesta) VALUES (12, 'Centrale', 2, 3, 1, '', False);" +
                "INSERT INTO OGGETTI (IDOggetto, IDMappa, IDTemplate, IDRete, IDCentrale, Descrizione) VALUES (1, 1, 101001, 3, 12, 'Punto'), (2, 1, 100101, 3, 12, 'Zona'), (3, 1, 100002, 3, 12, 'Stato');");
            return dir;
        }

        [Fact]
        public void IlDriverLeggeReteCentraliEOggettiDalDatabaseSpedito()
        {
            var DB = new ClassDataBase(CartellaConRete());
            byte tipo = 9; string indirizzo = "", opzioni = "";

            Assert.True(DB.TrovaOpzioniComunicazioni(3, ref tipo, ref indirizzo, ref opzioni));
            Assert.Equal((1, "127.0.0.1:6000", "6#100#8000"), (tipo, indirizzo, opzioni));
            Assert.Equal((5024, 5025), (DB.TrovaPortaComunicazioneTCP1(3, 5020, "R"), DB.TrovaPortaComunicazioneTCP1(3, 5020, "S")));
            Assert.Equal(1, DB.NumeroCentraliSuRete("3"));
            Assert.Equal("12", DB.TrovaIndirizzoDBCentrale("3", "2"));
            DataTable t = DB.LeggiOggettiSuRete("3").Tables[0];
            Assert.Equal(new[] { "1001", "101", "2" }, new[] { 0, 1, 2 }.Select(i => t.Rows[i]["Identificatore"].ToString()));
            Assert.Equal("2", t.Rows[0]["IDPhiCentrale"].ToString());   // Identificatore è testo: ordine alfabetico, come in Jet
        }

        // The new value wins only when its state ranks above the old one in the shipped state catalog.
        [Fact]
        public void IsPrioritarioSegueLaPrioritaDegliStatiSpediti()
        {
            var DB = new ClassDataBase(TestData.NuovaCartellaDati());
            Assert.True(DB.IsPrioritario("x#v#1001#3", "2", "3"));   // preallarme -> allarme
            Assert.False(DB.IsPrioritario("x#v#1001#3", "3", "2"));  // allarme -> preallarme
            Assert.False(DB.IsPrioritario("x#v#9999#3", "2", "3"));  // oggetto senza template
        }
    }
}
