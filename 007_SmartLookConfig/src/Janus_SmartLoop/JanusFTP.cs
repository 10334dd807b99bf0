/*
 * Wraps an FTPConnection with fixed credentials behind methods that return 0 on success and -1 on
 * failure. A call to open, with an address given here or in the constructor, connects in passive
 * mode and sets janus_status. getfile and sendfile return -1 at once unless janus_status is true,
 * so open must come first. Each caught exception is kept as text in janus_error, which overwrites
 * the previous message; close clears janus_status only when closing succeeds.
 */
using FTPClient;

namespace Janus_SmartLoop
{
    internal class JanusFTP
    {
        public const int FILE_ASCII = 0;
        public const int FILE_BIN = 1;

        private FTPConnection client;
        private string janus_ip = "";
        private string janus_user = "root";
        private string janus_pass = "PLACEHOLDER_PASSWORD";
        private string janus_error = "";
        public bool janus_status = false;

        public JanusFTP()
        {
            this.janus_ip = "";
            this.client = new FTPConnection();
        }

        public JanusFTP(string ip)
        {
            this.janus_ip = ip;
            this.client = new FTPConnection();
        }

        /// <summary>
        /// Uses the address stored by the constructor or by an earlier open.
        /// </summary>
        public int open()
        {
            return this.open("");
        }

        /// <summary>
        /// A non-empty ip replaces the stored address for this and later calls; with both empty, it
        /// returns -1 without trying to connect.
        /// </summary>
        public int open(string ip)
        {
            if (ip != "")
            {
                this.janus_ip = ip;
            }

            if (this.janus_ip == "")
            {
                return -1;
            }

            try
            {
                this.client.Open(this.janus_ip, this.janus_user, this.janus_pass, FTPMode.Passive);
            }
            catch (System.Exception e)
            {
                this.janus_error = e.ToString();
                return -1;
            }

            this.janus_status = true;
            return 0;
        }

        /// <summary>
        /// If Close throws, janus_status stays true.
        /// </summary>
        public int close()
        {
            try
            {
                this.client.Close();
            }
            catch (System.Exception e)
            {
                this.janus_error = e.ToString();
                return -1;
            }
            this.janus_status = false;
            return 0;
        }

        /// <summary>
        /// Exceptions from SetCurrentDirectory are not caught here, so a missing directory reaches
        /// the caller as an exception rather than false.
        /// </summary>
        public bool isdir(string dir)
        {
            this.client.SetCurrentDirectory(dir);
            return true;
        }

        /// <summary>
        /// Changes to dir on the server, then downloads filename to localfile; returns -1 if not
        /// opened, or if either step throws.
        /// </summary>
        public int getfile(string filename, string dir, string localfile, int type)
        {
            // localfile must be the full name path

            if (!this.janus_status)
            {
                return -1;
            }

            FTPFileTransferType ftype;
            // Only FILE_ASCII (0) selects ASCII mode; any other value, such as 5, falls through to
            // binary.
            if (type == JanusFTP.FILE_ASCII)
            {
                ftype = FTPFileTransferType.ASCII;
            }
            else
            {
                ftype = FTPFileTransferType.Binary;
            }

            try
            {
                this.client.SetCurrentDirectory(dir);
            }
            catch (System.Exception e)
            {
                this.janus_error = e.ToString();
                return -1;
            }

            try
            {
                this.client.GetFile(filename, localfile, ftype);
            }
            catch (System.Exception e)
            {
                this.janus_error = e.ToString();
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Changes to dir on the server, then uploads the local file filename there; returns -1 if
        /// not opened, or if either step throws.
        /// </summary>
        public int sendfile(string filename, string dir, int type)
        {
            // dir is the absolute directory on the janus box

            if (!this.janus_status)
            {
                return -1;
            }

            FTPFileTransferType ftype;
            if (type == JanusFTP.FILE_ASCII)
            {
                ftype = FTPFileTransferType.ASCII;
            }
            else
            {
                ftype = FTPFileTransferType.Binary;
            }

            try
            {
                this.client.SetCurrentDirectory(dir);
            }
            catch (System.Exception e)
            {
                this.janus_error = e.ToString();
                return -1;
            }

            try
            {
                // The upload goes into the directory set just above, which is why that step must
                // succeed first.
                this.client.SendFile(filename, ftype);
            }
            catch (System.Exception e)
            {
                this.janus_error = e.ToString();
                return -1;
            }

            return 0;
        }
    }
}
