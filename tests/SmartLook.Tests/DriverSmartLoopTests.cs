using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Driver_TalmenexSmartLoop;
using Panel;
using TalmenexNetLib;
using Xunit;

namespace SmartLook.Tests
{
    // The SmartLoop driver wired as Program.Main does, against the panel stand-in (stubs/Panel) and a
    // listener on the Monitor's port (the driver's send port, 5020 + OffsetPortIPC + 1).
    public class DriverSmartLoopTests : IDisposable
    {
        readonly BlockingCollection<string> monitor = new BlockingCollection<string>();
        readonly List<string> ricevuti = new List<string>();
        string fileStato;
        Pannello pannello;
        Driver driver;
        int offset;

        // Network 1, panel 7 at address 1, with a zone (101) and a point (2001) on it.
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
                "INSERT INTO RETI (IDRete, Descrizione, TipoConnessione, OffsetPortIPC, Tipo, Par2) VALUES (1, 'Rete', '1-127.0.0.1:" + porta + "', " + offset + ", 1, '2#100#2000');" +
                "INSERT INTO CENTRALI (IDCentrale, Descrizione, Indirizzo, IDRete, Tipo) VALUES (7, 'Centrale', 1, 1, 1);" +
                "INSERT INTO OGGETTI (IDOggetto, IDMappa, IDTemplate, IDRete, IDCentrale) VALUES (1, 1, 100101, 1, 7), (2, 1, 102001, 1, 7);");
            new ServerClass(5020 + offset + 1, true).IncomingMessage += a => monitor.Add(a.message);

            byte tipo = 0; string indirizzo = "", opzioni = "";
            new ClassDataBase(dir).TrovaOpzioniComunicazioni(1, ref tipo, ref indirizzo, ref opzioni);
            driver = new Driver(dir, "1", tipo, indirizzo, opzioni);
            driver.Connetti();
            if (!test) driver.Esegui(); else driver = null;
        }

        public void Dispose() { if (driver != null) driver.Stop(); }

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

        [Fact]
        public void UnCambioDiStatoNelPannelloArrivaAlMonitor()
        {
            Avvia("1 punto 2001 00 00 80 00\n");
            Attendi("1#7#2001#0*2");
            File.WriteAllText(fileStato, "1 zona 1 80 00\n1 punto 2001 80 00 00 00\n");
            Attendi("1#7#101#3*6");
            Attendi("1#7#2001#3*3");
        }

        [Fact]
        public void UnComandoDelMonitorArrivaAlPannelloEIlDriverRisponde()
        {
            Avvia("1 rt 2001 \"021gradi\"\n");
            Invia("CMD#1#110#2001#4#1#PIN");
            Attendi("1#7#2001#4*1*021*gradi");
            Assert.Equal(new[] { "1: 20 01 00 01 01", "1: 21 01 01 01 FF" }, pannello.Comandi.ToArray());
        }

        [Fact]
        public void InModoTestRispondeAlLoopback()
        {
            Avvia("1 mem 0x200004 \"2.00\"\n", true);
            Invia("LOOPBACK");
            Attendi("LOOPBACK_OK");
            Invia("LOOPBACK1");
            Attendi("LOOPBACK1#2.00");
        }
    }
}
