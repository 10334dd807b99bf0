// Stand-in for the maker's TalmenexNetLib (ServerClass, ClientClass, LibraryClass), which is not served:
// plain text messages over TCP on 127.0.0.1, one message per connection, acknowledged with "OK".
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TalmenexNetLib
{
    public class ServerClass
    {
        public delegate void IncomingMessageEventHandler(InMessEvArgs Args);
        public event IncomingMessageEventHandler IncomingMessage;

        public class InMessEvArgs : EventArgs
        {
            public readonly string message;
            public InMessEvArgs(string msg) { message = msg; }
        }

        private readonly TcpListener listener;
        private volatile bool running;

        // Ascolta su 127.0.0.1:port; i messaggi sono consegnati uno alla volta sul thread di ascolto.
        public ServerClass(int port, bool background)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            running = true;
            new Thread(Ascolta) { IsBackground = background, Name = "ServerClass " + port }.Start();
        }

        public bool isRunning() { return running; }

        public void StopServer()
        {
            running = false;
            listener.Stop();
        }

        private void Ascolta()
        {
            while (running)
            {
                string msg;
                try
                {
                    using (TcpClient c = listener.AcceptTcpClient())
                    {
                        c.ReceiveTimeout = 5000;
                        NetworkStream s = c.GetStream();
                        msg = new StreamReader(s, Encoding.UTF8).ReadToEnd();
                        byte[] ok = Encoding.UTF8.GetBytes("OK");
                        s.Write(ok, 0, ok.Length);
                    }
                }
                catch (Exception)
                {
                    if (!running) return;
                    continue;
                }
                IncomingMessageEventHandler h = IncomingMessage;
                if (h != null && msg.Length > 0)
                {
                    try { h(new InMessEvArgs(msg)); }
                    catch (Exception) { }
                }
            }
        }
    }

    public class ClientClass
    {
        // Invia msg (false se non si collega entro 2 s); reply = conferma del ricevente, se arriva.
        public bool SendMessage(string ip, int port, string msg, ref string reply)
        {
            const int timeout = 2000;
            reply = "";
            try
            {
                DateTime limite = DateTime.Now.AddMilliseconds(timeout);
                TcpClient c = new TcpClient();
                // Come Windows, che su un rifiuto ritenta il collegamento per circa 2 s: un driver appena avviato fa in tempo ad ascoltare.
                while (true)
                {
                    try { if (!c.ConnectAsync(ip, port).Wait(timeout)) return false; break; }
                    catch (Exception) { c.Close(); if (DateTime.Now >= limite) return false; Thread.Sleep(50); c = new TcpClient(); }
                }
                using (c)
                {
                    c.ReceiveTimeout = timeout;
                    NetworkStream s = c.GetStream();
                    byte[] b = Encoding.UTF8.GetBytes(msg);
                    s.Write(b, 0, b.Length);
                    c.Client.Shutdown(SocketShutdown.Send);
                    try { reply = new StreamReader(s, Encoding.UTF8).ReadToEnd(); } catch (IOException) { }
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    // Nessun membro e' chiamato: i chiamanti creano solo l'istanza.
    public class LibraryClass
    {
    }
}

// Namespace named by 007's Comm_SmartLine.cs `using`; none of its types is used.
namespace TalmenexNetLib.clsXmlDataSet
{
    internal static class clsXmlDataSetNamespace
    {
    }
}
