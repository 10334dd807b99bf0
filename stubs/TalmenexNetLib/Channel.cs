// Stand-in for the panel links of the maker's TalmenexNetLib (their frames were inside the library):
// PanelLink speaks the plain line framing of stubs/Panel (see Program.cs there) over a SerialPort
// (tipo 0, address "COMn") or TCP (tipo 1, address "host:port"), with the SmartLine calls (__leggiStatoZone,
// __inviaComando); Channel is the SmartLoop link, Channel_SmartLine the SmartLine one of the config tool.
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TalmenexNetLib
{
    public class PanelLink
    {
        protected SerialPort porta;
        private TcpClient tcp;
        private StreamReader rd;
        private StreamWriter wr;
        protected int tentativi = 1;
        protected int attesa = 1000, ritardo = 100;

        public PanelLink(SerialPort Porta) { porta = Porta; }

        // < 0 se il collegamento non si apre (porta occupata, pannello assente); non solleva eccezioni.
        public int open(int tipo, string addr, int tries, int timeoutRead, int sleepRetry)
        {
            tentativi = Math.Max(1, tries);
            attesa = timeoutRead; ritardo = sleepRetry;
            for (int t = 0; t < tentativi; t++)
            {
                if (t > 0) Thread.Sleep(sleepRetry);
                try
                {
                    Stream s;
                    if (tipo == 0)
                    {
                        porta.PortName = addr;
                        porta.ReadTimeout = timeoutRead;
                        porta.Open();
                        s = porta.BaseStream;
                    }
                    else
                    {
                        int p = addr.LastIndexOf(':');
                        tcp = new TcpClient();
                        if (!tcp.ConnectAsync(addr.Substring(0, p), int.Parse(addr.Substring(p + 1))).Wait(timeoutRead))
                            throw new IOException("timeout");
                        tcp.ReceiveTimeout = timeoutRead;
                        s = tcp.GetStream();
                    }
                    rd = new StreamReader(s, Encoding.ASCII);
                    wr = new StreamWriter(s, Encoding.ASCII) { NewLine = "\n", AutoFlush = true };
                    return 1;
                }
                catch (Exception)
                {
                    close();
                }
            }
            return -1;
        }

        public void close()
        {
            try { if (tcp != null) tcp.Close(); } catch (Exception) { }
            try { if (porta != null && porta.IsOpen) porta.Close(); } catch (Exception) { }
            tcp = null; rd = null; wr = null;
        }

        // Una richiesta, una riga di risposta; ritenta fino a `tentativi` volte. null se non risponde.
        public string Scambia(string richiesta, int timeout, int delay)
        {
            for (int t = 0; t < tentativi && wr != null; t++)
            {
                if (t > 0) Thread.Sleep(delay);
                try
                {
                    if (tcp != null) tcp.ReceiveTimeout = timeout; else porta.ReadTimeout = timeout;
                    wr.WriteLine(richiesta);
                    string r = rd.ReadLine();
                    if (r == null) break;
                    if (r.StartsWith("OK")) return r.Length > 2 ? r.Substring(3) : "";
                    return null;
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        // Legge n byte dell'area del pannello a partire dall'elemento `indice`; restituisce n o -1.
        public int Leggi(int pannello, string area, long indice, byte[] buf, int offset, int n, int timeout, int delay)
        {
            string r = Scambia("R " + pannello + " " + area + " " + indice + " " + n, timeout, delay);
            if (r == null || r.Length != 2 * n) return -1;
            for (int i = 0; i < n; i++) buf[offset + i] = Convert.ToByte(r.Substring(2 * i, 2), 16);
            return n;
        }

        public int Scrivi(int pannello, string area, long indice, byte[] buf, int offset, int n, int timeout, int delay)
        {
            return Scambia("W " + pannello + " " + area + " " + indice + " " + BitConverter.ToString(buf, offset, n).Replace("-", ""), timeout, delay) == null ? -1 : n;
        }

        // Invia un comando; restituisce l'esito del pannello (0 = eseguito) o -1.
        public int Comando(int pannello, byte[] cmd, int timeout, int delay)
        {
            string r = Scambia("C " + pannello + " " + BitConverter.ToString(cmd).Replace("-", ""), timeout, delay);
            return r == null || r.Length < 2 ? -1 : Convert.ToByte(r.Substring(0, 2), 16);
        }

        // SmartLine: 4 byte di stato della zona (0 = centrale) del pannello collegato; 4 o -1.
        public int __leggiStatoZone(byte zona, ref byte[] buf)
        {
            return Leggi(0, "statozona", zona, buf, 0, 4, attesa, ritardo);
        }

        // SmartLine: comando (tipo, destinatario, valore) al pannello collegato; > 0 se eseguito.
        public int __inviaComando(byte tipo, byte dest, byte val)
        {
            return Comando(0, new byte[] { tipo, dest, val }, attesa, ritardo) == 0 ? 1 : -1;
        }
    }

    // SmartLoop: i buffer restituiti contengono solo i dati (le trame reali avevano 11 byte in piu').
    public class Channel : PanelLink
    {
        public Channel(SerialPort Porta, int Tipo) : base(Porta) { }

        public int open(int tipo, string addr, byte tries, int lenFrame, int timeoutRead, int sleepRetry)
        {
            return open(tipo, addr, (int)tries, timeoutRead, sleepRetry);
        }

        // Memoria del pannello (es. 0x200004: versione in 4 caratteri ASCII); node 0 = pannello collegato.
        public int read(ref byte[] buf, ref int len, uint address, int node, int timeout = 1000, int delay = 100)
        {
            return Leggi(node, "mem", address, buf, 0, len, timeout, delay);
        }

        // 4 byte per sensore (activation mask alta/bassa, fault mask alta/bassa), loop 0..7.
        public int readPunti(ref byte[] buf, int panel, int loop, int firstSensor, int n, int timeout, int delay, int expected)
        {
            return Leggi(panel, "punto", (loop + 1) * 1000 + firstSensor, buf, 0, 4 * n, timeout, delay);
        }

        // buf[0..1] riepilogo della centrale (zona 0), poi 2 byte per zona da firstZone.
        public int readZone(ref byte[] buf, int panel, int firstZone, int n, int timeout, int delay, int expected)
        {
            if (Leggi(panel, "zona", 0, buf, 0, 2, timeout, delay) < 0) return -1;
            return Leggi(panel, "zona", firstZone, buf, 2, 2 * n, timeout, delay) < 0 ? -1 : 2 + 2 * n;
        }

        public int readGruppi(ref byte[] buf, int panel, int timeout, int delay, int expected)
        {
            return Leggi(panel, "gruppi", 0, buf, 0, 8, timeout, delay);
        }

        public int readCentrale(ref byte[] buf, int panel, int timeout, int delay, int expected)
        {
            return Leggi(panel, "centrale", 0, buf, 0, 30, timeout, delay);
        }

        // Risposta: buf[0..1] = b0, b1 (comando, pannello); buf[2] = esito.
        public int EseguiComando(ref byte[] buf, byte b0, byte b1, byte b2, byte b3, byte b4, int timeout, int delay)
        {
            int esito = Comando(b1, new byte[] { b0, b1, b2, b3, b4 }, timeout, delay);
            if (esito < 0) return -1;
            buf[0] = b0; buf[1] = b1; buf[2] = (byte)esito;
            return 3;
        }

        // Comando 33 (lettura valori in tempo reale, b2 = loop 0..7, b3 = sensore): buf[4] = esito,
        // buf[10..12] valore e buf[13..17] unita' (area "rt" del punto); altri comandi come EseguiComando.
        public int EseguiComandoLetturaInfo(ref byte[] buf, byte b0, byte b1, byte b2, byte b3, byte b4, int timeout, int delay)
        {
            if (b0 != 33) return EseguiComando(ref buf, b0, b1, b2, b3, b4, timeout, delay);
            int esito = Comando(b1, new byte[] { b0, b1, b2, b3, b4 }, timeout, delay);
            if (esito < 0) return -1;
            buf[0] = b0; buf[1] = b1; buf[2] = b2; buf[3] = b3; buf[4] = (byte)esito;
            if (esito == 0 && Leggi(b1, "rt", (b2 + 1) * 1000 + b3, buf, 10, 8, timeout, delay) < 0) return -1;
            return 18;
        }
    }

    // SmartLine (config tool): memoria del pannello collegato ("mem", es. 0xFED2 firma), richieste di al piu' lenFrame byte.
    public class Channel_SmartLine : PanelLink
    {
        private int lenFrame = 170;

        public Channel_SmartLine(SerialPort Porta, int Tipo) : base(Porta) { }

        public int open(int tipo, string addr, int tries, byte frameLen)
        {
            if (frameLen > 0) lenFrame = frameLen;
            return open(tipo, addr, tries, attesa, ritardo);
        }

        // len byte da address in buf; len o -1.
        public int read(ref byte[] buf, ref int len, uint address, byte panel, int timeout, int delay)
        {
            for (int fatti = 0; fatti < len; fatti += lenFrame)
                if (Leggi(panel, "mem", address + fatti, buf, fatti, Math.Min(lenFrame, len - fatti), timeout, delay) < 0) return -1;
            return len;
        }
    }
}
