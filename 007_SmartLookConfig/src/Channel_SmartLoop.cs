using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace SmartLookConfig
{
    /// <summary>
    /// Collegamento con la centrale SmartLoop su seriale (tipo 0, porta "COMn") o TCP (tipo 1, "host:porta"), nella
    /// trama a righe ASCII del simulatore di centrale (stubs/Panel) di PanelLink: "R panel mem indirizzo n" -> "OK hex",
    /// "W panel mem indirizzo hex" -> "OK", "C panel hex" -> "OK esito[dati]"; ogni altra risposta è un errore.
    /// Letture e scritture vanno a pacchetti di LenFrame byte; dopo ognuno avanza la progress bar e scatta RefreshEvent.
    /// </summary>
    internal class Channel_SmartLoop : TalmenexNetLib.PanelLink
    {
        // Comandi (primo byte, poi il nodo): gli esiti 0 = eseguito, 2 e 3 tornano -2 e -3, gli altri -1.
        public const byte CMD_BLOCCO_TOKEN = 0x40;
        public const byte CMD_BLOCCO_TOKEN_NOCODE = 0x41;
        public const byte CMD_SBLOCCO_TOKEN = 0x42;
        public const byte CMD_GO_PROG = 0x43;
        public const byte CMD_EXIT_PROG = 0x44;
        public const byte CMD_SET_NET_ADDRESS = 0x45;
        public const byte CMD_LOGGER_REQUEST = 0x46;
        private const int TIMEOUT_COMANDO = 10000;
        private const int DELAY_COMANDO = 100;

        public event RefreshEventHandler RefreshEvent;

        private ProgressBar progress_bar;
        private int lenFrame = 64;

        public Channel_SmartLoop(SerialPort Porta, int Tipo, ProgressBar pb, general_SmartLoop.Tag_RAM_Globale Ram) : base(Porta)
        {
            progress_bar = pb;
        }

        /// <summary>
        /// 0 se il collegamento è aperto, -1 se nessuno dei tentativi riesce.
        /// </summary>
        public int open(int type, string portOrIp, int tries, byte frameLen)
        {
            if (frameLen > 0) lenFrame = frameLen;
            return open(type, portOrIp, tries, attesa, ritardo) > 0 ? 0 : -1;
        }

        // pacchetto(fatti, n) per ogni pacchetto di al più lenFrame byte; len se riescono tutti, -1 altrimenti.
        private int APacchetti(int len, Func<int, int, int> pacchetto)
        {
            for (int fatti = 0; fatti < len; )
            {
                int n = Math.Min(lenFrame, len - fatti);
                if (pacchetto(fatti, n) < 0) return -1;
                fatti += n;
                Avanza(n);
            }
            return len;
        }

        private void Avanza(int n)
        {
            if (progress_bar != null)
                progress_bar.Value = Math.Min(progress_bar.Maximum, Math.Max(progress_bar.Minimum, progress_bar.Value + n));
            if (RefreshEvent != null) RefreshEvent(this);
        }

        /// <summary>
        /// len byte della memoria del nodo panel (0 = centrale collegata) da addr in buf; len se riesce, -1 altrimenti.
        /// mode non cambia la richiesta.
        /// </summary>
        public int read(ref byte[] buf, ref int len, uint addr, byte panel, int timeout, int delay, int mode = 0)
        {
            byte[] b = buf;
            return APacchetti(len, (fatti, n) => Leggi(panel, "mem", addr + fatti, b, fatti, n, timeout, delay));
        }

        public int write(ref byte[] buf, ref int len, uint addr, byte panel, int timeout, int delay, int mode = 0)
        {
            byte[] b = buf;
            return APacchetti(len, (fatti, n) => Scrivi(panel, "mem", addr + fatti, b, fatti, n, timeout, delay));
        }

        /// <summary>
        /// Invia il comando [cmd, panel, parametri]; esito 0, -2, -3 o -1; in dati i byte che seguono l'esito.
        /// </summary>
        private int Comando(byte cmd, byte panel, byte[] parametri, out byte[] dati)
        {
            byte[] msg = new byte[2 + parametri.Length];
            msg[0] = cmd;
            msg[1] = panel;
            parametri.CopyTo(msg, 2);
            dati = null;
            string r = Scambia("C " + panel + " " + BitConverter.ToString(msg).Replace("-", ""), TIMEOUT_COMANDO, DELAY_COMANDO);
            if (r == null || r.Length < 2) return -1;
            dati = new byte[r.Length / 2 - 1];
            for (int i = 0; i < dati.Length; i++) dati[i] = Convert.ToByte(r.Substring(2 + 2 * i, 2), 16);
            switch (Convert.ToByte(r.Substring(0, 2), 16))
            {
                case 0: return 0;
                case 2: return -2;
                case 3: return -3;
                default: return -1;
            }
        }

        private int Comando(byte cmd, byte panel, params byte[] parametri)
        {
            byte[] dati;
            return Comando(cmd, panel, parametri, out dati);
        }

        public int __blocco_token(byte panel) { return Comando(CMD_BLOCCO_TOKEN, panel); }

        public int __blocco_token_noCode(byte panel) { return Comando(CMD_BLOCCO_TOKEN_NOCODE, panel); }

        public int __sblocco_token(byte panel) { return Comando(CMD_SBLOCCO_TOKEN, panel); }

        /// <summary>
        /// true se il byte del token (RamMap._BloccoToken) del nodo è impegnato.
        /// </summary>
        public bool _leggi_blocco_token(byte panel, Comm_SmartLoop.RamMap Mappa)
        {
            byte[] b = new byte[1];
            int n = 1;
            return read(ref b, ref n, Mappa._BloccoToken, panel, TIMEOUT_COMANDO, DELAY_COMANDO) > 0 && b[0] != 0;
        }

        public int go_prog(byte panel) { return Comando(CMD_GO_PROG, panel); }

        /// <summary>
        /// Dopo una scrittura (mode 1) fa uscire il nodo dalla programmazione; con sblocca rilascia il token.
        /// </summary>
        public int finish_com_rw(byte panel, int mode, bool sblocca)
        {
            int ret = 0;
            if (mode == Comm_SmartLoop.MODE_WRITE)
                ret = Comando(CMD_EXIT_PROG, panel);
            if (sblocca && __sblocco_token(panel) != 0)
                ret = -1;
            return ret;
        }

        /// <summary>
        /// Indici (big-endian) del primo e dell'ultimo evento del logger tra dt1 e dt2 in buf[0..3]; 4 o -1.
        /// </summary>
        public int __logger_request(ref byte[] buf, byte panel, uint dt1, uint dt2)
        {
            byte[] dati;
            byte[] par = new byte[8];
            for (int i = 0; i < 4; i++)
            {
                par[i] = (byte)(dt1 >> (24 - 8 * i));
                par[4 + i] = (byte)(dt2 >> (24 - 8 * i));
            }
            if (Comando(CMD_LOGGER_REQUEST, panel, par, out dati) != 0 || dati.Length < 4) return -1;
            Array.Copy(dati, buf, 4);
            return 4;
        }

        public int set_net_address(byte indirizzo, byte panel) { return Comando(CMD_SET_NET_ADDRESS, panel, indirizzo); }
    }
}
