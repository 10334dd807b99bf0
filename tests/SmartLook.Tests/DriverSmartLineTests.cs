using System;
using System.IO;
using System.Reflection;
using System.Threading;
using TalmenexNetLib;
using Xunit;
using Driver = LorvaRa.Driver;

namespace SmartLook.Tests
{
    // The SmartLine driver (001 LorvaRa) wired as its Program.Main does, against the panel stand-in and a
    // listener on the Monitor's port (the driver's send port, 5020 + OffsetPortIPC + 1).
    public class DriverSmartLineTests : IDisposable
    {
        BancoDriver banco;
        Driver driver;
        bool polling;

        // Network 1, SmartLine panel 7 at address 1, with the panel (80001) and zone C 36 (80135) on a map.
        void Avvia(string stato, bool test = false)
        {
            banco = new BancoDriver(stato, 3, 4, 48570, 48930);
            driver = new Driver(banco.Dir, "1", banco.Tipo, banco.Indirizzo, banco.Opzioni);
            driver.Connetti();
            if (polling = !test) driver.Esegui();
        }

        public void Dispose()
        {
            if (polling) driver.Stop();
            ((ServerClass)typeof(Driver).GetField("Srv", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(driver)).StopServer();
            banco.Ascolto.StopServer();
            banco.Pannello.Ferma();
        }

        // Day/night bit set gives VAL_ON (it was inverted); zone 36 is polled (the loop stopped at 35).
        [Fact]
        public void UnCambioDiStatoNelPannelloArrivaAlMonitor()
        {
            Avvia("1 statozona 0 10 00 00 00\n");
            banco.Attendi("1#7#80001#13*1");
            File.WriteAllText(banco.FileStato, "1 statozona 0 00 00 00 00\n1 statozona 36 00 01 00 00\n");
            banco.Attendi("1#7#80135#0*1");
            banco.Attendi("1#7#80001#13*0");
        }

        // A state that could not be sent while the Monitor was down is sent again once it listens.
        [Fact]
        public void UnoStatoNonInviatoArrivaQuandoIlMonitorRiparte()
        {
            Avvia("1 statozona 0 00 00 00 00\n");
            driver.bWarning = true; // the "Error sending message" box was already shown
            banco.CambiaConMonitorFermo("1 statozona 0 00 00 00 00\n1 statozona 36 00 01 00 00\n");
            banco.Attendi("1#7#80135#0*1");
        }

        // A command that throws (zone address below the base) no longer keeps the write lock: the next one gets through.
        [Fact]
        public void UnComandoDelMonitorArrivaAlPannello()
        {
            Avvia("1 statozona 0 00 00 00 00\n");
            banco.Invia("CMD#1#230#80000#0#0#PIN");
            banco.Invia("CMD#1#220#80001#0#3#PIN");
            for (int i = 0; i < 100 && banco.Pannello.Comandi.Count == 0; i++) Thread.Sleep(100);
            Assert.Equal(new[] { "1: 08 10 FF" }, banco.Pannello.Comandi.ToArray());
        }

        [Fact]
        public void InModoTestRispondeAlLoopback()
        {
            Avvia("1 mem 0xFED2 04 20 00 00\n", true);
            banco.Invia("LOOPBACK");
            banco.Attendi("LOOPBACK_OK");
            banco.Invia("LOOPBACK1");
            banco.Attendi("LOOPBACK1#2.0");
        }

        // A serial port that can't be opened: the version read gives up instead of retrying forever.
        [Fact]
        public void SenzaPortaSerialeIlLoopback1RispondeVuoto()
        {
            banco = new BancoDriver("", 3, 4, 48570, 48930);
            driver = new Driver(banco.Dir, "1", 0, "/dev/ttyNESSUNA", banco.Opzioni);
            driver.Connetti();
            banco.Invia("LOOPBACK1");
            banco.Attendi("LOOPBACK1#");
        }
    }
}
