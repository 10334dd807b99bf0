using System;
using System.IO;
using Driver_TalmenexSmartLoop;
using Xunit;

namespace SmartLook.Tests
{
    // The SmartLoop driver wired as Program.Main does, against the panel stand-in (stubs/Panel) and a
    // listener on the Monitor's port (the driver's send port, 5020 + OffsetPortIPC + 1).
    public class DriverSmartLoopTests : IDisposable
    {
        BancoDriver banco;
        Driver driver;

        // Network 1, panel 7 at address 1, with a zone (101) and a point (2001) on it.
        void Avvia(string stato, bool test = false)
        {
            banco = new BancoDriver(stato, 1, 1, 100101, 102001);
            driver = new Driver(banco.Dir, "1", banco.Tipo, banco.Indirizzo, banco.Opzioni);
            driver.Connetti();
            if (!test) driver.Esegui(); else driver = null;
        }

        public void Dispose() { if (driver != null) driver.Stop(); }

        [Fact]
        public void UnCambioDiStatoNelPannelloArrivaAlMonitor()
        {
            Avvia("1 punto 2001 00 00 80 00\n");
            banco.Attendi("1#7#2001#0*2");
            File.WriteAllText(banco.FileStato, "1 zona 1 80 00\n1 punto 2001 80 00 00 00\n");
            banco.Attendi("1#7#101#3*6");
            banco.Attendi("1#7#2001#3*3");
        }

        // A state that could not be sent while the Monitor was down is sent again once it listens.
        [Fact]
        public void UnoStatoNonInviatoArrivaQuandoIlMonitorRiparte()
        {
            Avvia("1 punto 2001 00 00 00 00\n");
            driver.bWarning = true; // the "Error sending message" box was already shown
            banco.CambiaConMonitorFermo("1 punto 2001 80 00 00 00\n");
            banco.Attendi("1#7#2001#3*3");
        }

        [Fact]
        public void UnComandoDelMonitorArrivaAlPannelloEIlDriverRisponde()
        {
            Avvia("1 rt 2001 \"021gradi\"\n");
            banco.Invia("CMD#1#110#2001#4#1#PIN");
            banco.Attendi("1#7#2001#4*1*021*gradi");
            Assert.Equal(new[] { "1: 20 01 00 01 01", "1: 21 01 01 01 FF" }, banco.Pannello.Comandi.ToArray());
        }

        [Fact]
        public void InModoTestRispondeAlLoopback()
        {
            Avvia("1 mem 0x200004 \"2.00\"\n", true);
            banco.Invia("LOOPBACK");
            banco.Attendi("LOOPBACK_OK");
            banco.Invia("LOOPBACK1");
            banco.Attendi("LOOPBACK1#2.00");
        }

        // A serial port that can't be opened: the version read gives up instead of retrying forever.
        [Fact]
        public void SenzaPortaSerialeIlLoopback1RispondeVuoto()
        {
            banco = new BancoDriver("", 1, 1, 100101, 102001);
            new Driver(banco.Dir, "1", 0, "/dev/ttyNESSUNA", banco.Opzioni).Connetti();
            banco.Invia("LOOPBACK1");
            banco.Attendi("LOOPBACK1#");
        }
    }
}
