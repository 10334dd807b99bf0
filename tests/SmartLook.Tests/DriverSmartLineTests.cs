using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Driver_TalmenexSmartLoop;
using Panel;
using TalmenexNetLib;
using Xunit;
using Driver = LorvaRa.Driver;

namespace SmartLook.Tests
{
    // The SmartLine driver (001 LorvaRa) wired as its Program.Main does, against the panel stand-in and a
    // listener on the Monitor's port (the driver's send port, 5020 + OffsetPortIPC + 1).
    public class DriverSmartLineTests : IDisposable
    {
        readonly BlockingCollection<string> monitor = new BlockingCollection<string>();
        readonly List<string> ricevuti = new List<string>();
        string fileStato;
        Pannello pannello;
        ServerClass ascolto;
        Driver driver;
        bool polling;
        int offset;

        // Network 1, SmartLine panel 7 at address 1, with the panel (80001) and zone C 36 (80135) on a map.
        void Avvia(string stato, bool test = false)
        {
            int porta = PortaLibera();
            while (!Libera(5020 + (offset = PortaLibera() - 5020) + 1)) { }
            fileStato = Path.GetTempFileName();
            File.WriteAllText(fileStato, stato);
            pannello = new Pannello(porta, fileStato);
            pannello.Avvia();
            string dir = TestData.NuovaCartellaDati();
            TestData.Esegui(dir,
                "INSERT INTO RETI (IDRete, Descrizione, TipoConnessione, OffsetPortIPC, Tipo, Par2) VALUES (1, 'Rete', '1-127.0.0.1:" + porta + "', " + offset + ", 3, '2#100#2000');" +
                "INSERT INTO CENTRALI (IDCentrale, Descrizione, Indirizzo, IDRete, Tipo) VALUES (7, 'Centrale', 1, 1, 4);" +
                "INSERT INTO OGGETTI (IDOggetto, IDMappa, IDTemplate, IDRete, IDCentrale) VALUES (1, 1, 48570, 1, 7), (2, 1, 48930, 1, 7);");
            ascolto = new ServerClass(5020 + offset + 1, true);
            ascolto.IncomingMessage += a => monitor.Add(a.message);

            byte tipo = 0; string indirizzo = "", opzioni = "";
            new ClassDataBase(dir).TrovaOpzioniComunicazioni(1, ref tipo, ref indirizzo, ref opzioni);
            driver = new Driver(dir, "1", tipo, indirizzo, opzioni);
            driver.Connetti();
            if (polling = !test) driver.Esegui();
        }

        public void Dispose()
        {
            if (polling) driver.Stop();
            ((ServerClass)typeof(Driver).GetField("Srv", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(driver)).StopServer();
            ascolto.StopServer();
            pannello.Ferma();
        }

        static bool Libera(int p)
        {
            try { var l = new TcpListener(IPAddress.Loopback, p); l.Start(); l.Stop(); return true; }
            catch (SocketException) { return false; }
        }

        static int PortaLibera()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        // Waits up to 10 s for the message, among all those received so far.
        void Attendi(string atteso)
        {
            string m;
            while (!ricevuti.Contains(atteso) && monitor.TryTake(out m, 10000)) ricevuti.Add(m);
            Assert.Contains(atteso, ricevuti);
        }

        void Invia(string msg)
        {
            string r = "";
            Assert.True(new ClientClass().SendMessage("127.0.0.1", 5020 + offset, msg, ref r));
        }

        // Day/night bit set gives VAL_ON (it was inverted); zone 36 is polled (the loop stopped at 35).
        [Fact]
        public void UnCambioDiStatoNelPannelloArrivaAlMonitor()
        {
            Avvia("1 statozona 0 10 00 00 00\n");
            Attendi("1#7#80001#13*1");
            File.WriteAllText(fileStato, "1 statozona 0 00 00 00 00\n1 statozona 36 00 01 00 00\n");
            Attendi("1#7#80135#0*1");
            Attendi("1#7#80001#13*0");
        }

        [Fact]
        public void UnComandoDelMonitorArrivaAlPannello()
        {
            Avvia("1 statozona 0 00 00 00 00\n");
            Invia("CMD#1#220#80001#0#3#PIN");
            for (int i = 0; i < 100 && pannello.Comandi.Count == 0; i++) Thread.Sleep(100);
            Assert.Equal(new[] { "1: 08 10 FF" }, pannello.Comandi.ToArray());
        }

        [Fact]
        public void InModoTestRispondeAlLoopback()
        {
            Avvia("1 mem 0xFED2 04 20 00 00\n", true);
            Invia("LOOPBACK");
            Attendi("LOOPBACK_OK");
            Invia("LOOPBACK1");
            Attendi("LOOPBACK1#2.0");
        }
    }
}
