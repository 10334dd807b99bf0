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
                        wr.WriteLine(Rispondi(riga.Trim()));
                }
                catch (Exception) { }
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

        string Rispondi(string richiesta)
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
                            for (long i = 0, n = Numero(p[4]); i < n; i++)
                            {
                                byte b = 0;
                                if (m != null) m.TryGetValue(da + i, out b);
                                sb.Append(b.ToString("X2"));
                            }
                            return sb.ToString();
                        case "W":
                            File.AppendAllText(file, pannello + " " + p[2] + " " + p[3] + " " + p[4] + "\n");
                            Ricarica();
                            return "OK";
                        case "C":
                            string cmd = BitConverter.ToString(Byte(p[2])).Replace("-", " ");
                            Comandi.Add(pannello + ": " + cmd);
                            Console.WriteLine("comando al pannello " + pannello + ": " + cmd);
                            return "OK 00";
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
