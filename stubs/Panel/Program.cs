// Panel stand-in: plays one or more fire panels, which can't be had here, for the panel links of
// stubs/TalmenexNetLib. Start: `mono Panel.exe <port> <file>`; listens on 127.0.0.1:<port>.
// File (the tester writes it; reread whenever it changes; W requests are appended to it):
//   <panel> <area> <index> <bytes>   bytes = hex pairs ("80 00") or "text" (ASCII); # = comment.
//   Each area is a byte memory; the bytes go at index*size of the area (centrale 30, zona 2, punto 4,
//   gruppi 8, rt 8, statozona 4, any other 1) and may run on into the next items; later lines win;
//   unset = 00.
//   SmartLoop: centrale 0 = 30 state bytes; zona 0 = panel summary, zona n = zone n (object 100+n);
//   punto L*1000+S = point (object number); gruppi 0 = 64 group bits; rt L*1000+S = real-time value
//   (3 chars) and unit (5 chars); mem <address> = memory, e.g. `1 mem 0x200004 "2.00"` (version).
//   SmartLine: mem 0xFED2 = type, release (0x20 = "2.0"), language, brand; statozona 0 = panel state
//   (4 bytes), statozona n = zone n (bytes 0-1 zone C, 2-3 zone IO); commands are [type, dest, value].
//   Config tool: SmartLoop and SmartLine memory is `mem` at the panel's absolute addresses (firmware block,
//   network map, labels, loops, zones); SmartLiving RAM is `mem`, EEPROM `eeprom` (other devices `dev<n>`).
//   SmartLoop commands [op, panel, args] of the config tool (release from mem 0x200004): 40/41 take the
//   token (03 and token byte set while another connection holds it), 42 frees it (as does closing), 43/44
//   programming in/out, 45 net address (then nodeinfo+2 and +1300 = 02), 46 logger range of [dt1, dt2]
//   (reply 00 + first and last index, FFFFFFFF none); a release 1.00 loop request written to _LoopsRt is
//   answered at once (byte back to 00).
// Framing: one ASCII line per request and per reply, ending in \n; numbers decimal or 0x-hex.
//   R <panel> <area> <index> <n>    -> OK <n bytes in hex>
//   W <panel> <area> <index> <hex>  -> OK
//   C <panel> <hex command bytes>   -> OK <status byte in hex, 00 = done>  (printed on stdout)
//   errors, or a panel that has no line in the file -> ERR <text>. Panel 0 = first panel in the file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Panel
{
    public class Pannello
    {
        static readonly Dictionary<string, int> Dimensioni = new Dictionary<string, int>
            { { "centrale", 30 }, { "zona", 2 }, { "punto", 4 }, { "gruppi", 8 }, { "rt", 8 }, { "statozona", 4 } };

        readonly string file;
        readonly TcpListener listener;
        string testo;
        readonly Dictionary<string, Dictionary<long, byte>> memoria = new Dictionary<string, Dictionary<long, byte>>();
        readonly List<int> pannelli = new List<int>();
        public readonly List<string> Comandi = new List<string>();
        readonly Dictionary<int, object> token = new Dictionary<int, object>();

        public Pannello(int porta, string File)
        {
            file = File;
            listener = new TcpListener(IPAddress.Loopback, porta);
        }

        static void Main(string[] args)
        {
            if (args.Length != 2) { Console.WriteLine("uso: Panel.exe <porta> <file>"); return; }
            new Pannello(int.Parse(args[0]), args[1]).Avvia();
            Console.WriteLine("Pannello in ascolto su 127.0.0.1:" + args[0] + ", memoria in " + args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Avvia()
        {
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient c = listener.AcceptTcpClient();
                        new Thread(() => Servi(c)) { IsBackground = true }.Start();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Ferma() { listener.Stop(); }

        void Servi(TcpClient c)
        {
            using (c)
            {
                try
                {
                    NetworkStream s = c.GetStream();
                    StreamReader rd = new StreamReader(s, Encoding.ASCII);
                    StreamWriter wr = new StreamWriter(s, Encoding.ASCII) { NewLine = "\n", AutoFlush = true };
                    string riga;
                    while ((riga = rd.ReadLine()) != null)
                        wr.WriteLine(Rispondi(riga.Trim(), c));
                }
                catch (Exception) { }
                lock (this) foreach (int k in token.Where(t => t.Value == c).Select(t => t.Key).ToList()) token.Remove(k);
            }
        }

        static long Numero(string s)
        {
            return s.StartsWith("0x") ? long.Parse(s.Substring(2), NumberStyles.HexNumber) : long.Parse(s);
        }

        static int Dimensione(string area) { return Dimensioni.ContainsKey(area) ? Dimensioni[area] : 1; }

        static byte[] Byte(string v)
        {
            v = v.Trim();
            if (v.StartsWith("\"")) return Encoding.GetEncoding("iso-8859-1").GetBytes(v.Substring(1, v.LastIndexOf('"') - 1));
            v = string.Concat(v.Where(ch => !char.IsWhiteSpace(ch)));
            return Enumerable.Range(0, v.Length / 2).Select(i => Convert.ToByte(v.Substring(2 * i, 2), 16)).ToArray();
        }

        void Imposta(int pannello, string area, long indice, byte[] b)
        {
            if (!pannelli.Contains(pannello)) pannelli.Add(pannello);
            string k = pannello + " " + area;
            if (!memoria.ContainsKey(k)) memoria[k] = new Dictionary<long, byte>();
            for (int i = 0; i < b.Length; i++) memoria[k][indice * Dimensione(area) + i] = b[i];
        }

        void Ricarica()
        {
            string t = File.Exists(file) ? File.ReadAllText(file) : "";
            if (t == testo) return;
            testo = t;
            memoria.Clear();
            pannelli.Clear();
            foreach (string l in t.Split('\n'))
            {
                string riga = l.Trim();
                if (riga == "" || riga.StartsWith("#")) continue;
                string[] p = riga.Split(new[] { ' ', '\t' }, 4, StringSplitOptions.RemoveEmptyEntries);
                try { Imposta((int)Numero(p[0]), p[1], Numero(p[2]), p.Length > 3 ? Byte(p[3]) : new byte[0]); }
                catch (Exception) { Console.WriteLine("riga non valida: " + riga); }
            }
        }

        byte[] Memoria(int pannello, string area, long da, int n)
        {
            Dictionary<long, byte> m;
            memoria.TryGetValue(pannello + " " + area, out m);
            byte[] r = new byte[n];
            for (int i = 0; i < n; i++) if (m != null) m.TryGetValue(da + i, out r[i]);
            return r;
        }

        void Scrivi(int pannello, string area, long indice, string hex)
        {
            File.AppendAllText(file, pannello + " " + area + " " + indice + " " + hex + "\n");
            Ricarica();
        }

        // SmartLoop (config tool): indirizzi della release del pannello ("1.00" o altra = "2.00").
        bool Rel100(int pannello) { return Encoding.ASCII.GetString(Memoria(pannello, "mem", 0x200004, 4)) == "1.00"; }
        long BloccoToken(int pannello) { return Rel100(pannello) ? 2567688 : 2601854; }

        string Esegui(int pannello, byte[] c, object conn)
        {
            long nodeinfo = Rel100(pannello) ? 2489732 : 2523834;
            object t;
            switch (c.Length > 1 ? c[0] : 0)
            {
                case 0x40:
                case 0x41:
                    if (token.TryGetValue(pannello, out t) && t != conn) return "03";
                    token[pannello] = conn;
                    break;
                case 0x42:
                    if (token.TryGetValue(pannello, out t) && t == conn) token.Remove(pannello);
                    break;
                case 0x45:
                    if (c.Length < 3) return "01";
                    Scrivi(pannello, "mem", nodeinfo + 2, "01" + c[2].ToString("X2"));
                    Scrivi(pannello, "mem", nodeinfo + 1300, "02");
                    break;
                case 0x46:
                    if (c.Length < 10) return "01";
                    uint dt1 = (uint)(c[2] << 24 | c[3] << 16 | c[4] << 8 | c[5]), dt2 = (uint)(c[6] << 24 | c[7] << 16 | c[8] << 8 | c[9]);
                    long logger = Rel100(pannello) ? 2342728 : 2376830;
                    int primo = -1, ultimo = -1;
                    for (int i = 0; i < 2000; i++)
                    {
                        byte[] o = Memoria(pannello, "mem", logger + i * 70 + 60, 4);
                        uint ora = (uint)(o[0] << 24 | o[1] << 16 | o[2] << 8 | o[3]);
                        if (ora < dt1 || ora > dt2) continue;
                        if (primo < 0) primo = i;
                        ultimo = i;
                    }
                    return primo < 0 ? "00FFFFFFFF" : "00" + primo.ToString("X4") + ultimo.ToString("X4");
            }
            return "00";
        }

        string Rispondi(string richiesta, object conn = null)
        {
            lock (this)
            {
                try
                {
                    Ricarica();
                    string[] p = richiesta.Split(' ');
                    int pannello = (int)Numero(p[1]);
                    if (pannello == 0 && pannelli.Count > 0) pannello = pannelli[0];
                    if (!pannelli.Contains(pannello)) return "ERR pannello " + pannello + " assente";
                    switch (p[0])
                    {
                        case "R":
                            Dictionary<long, byte> m;
                            memoria.TryGetValue(pannello + " " + p[2], out m);
                            long da = Numero(p[3]) * Dimensione(p[2]);
                            StringBuilder sb = new StringBuilder("OK ");
                            object t;
                            bool bloccato = p[2] == "mem" && token.TryGetValue(pannello, out t) && t != conn;
                            for (long i = 0, n = Numero(p[4]); i < n; i++)
                            {
                                byte b = 0;
                                if (m != null) m.TryGetValue(da + i, out b);
                                if (bloccato && da + i == BloccoToken(pannello)) b = 1;
                                sb.Append(b.ToString("X2"));
                            }
                            return sb.ToString();
                        case "W":
                            Scrivi(pannello, p[2], Numero(p[3]), p[4]);
                            long rt = Numero(p[3]) - 2497956 - 8682;
                            if (p[2] == "mem" && Rel100(pannello) && rt >= 0 && rt % 8716 == 0 && rt / 8716 < 8 && (p[4] == "02" || p[4] == "38"))
                                Scrivi(pannello, "mem", Numero(p[3]), "00");
                            return "OK";
                        case "C":
                            string cmd = BitConverter.ToString(Byte(p[2])).Replace("-", " ");
                            Comandi.Add(pannello + ": " + cmd);
                            Console.WriteLine("comando al pannello " + pannello + ": " + cmd);
                            return "OK " + Esegui(pannello, Byte(p[2]), conn);
                    }
                    return "ERR richiesta sconosciuta";
                }
                catch (Exception ex)
                {
                    return "ERR " + ex.Message;
                }
            }
        }
    }
}
