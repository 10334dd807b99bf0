using System.IO;
using System.Net;

namespace FTPClient
{
	public enum FTPMode
	{
		Active,
		Passive
	}

	public enum FTPFileTransferType
	{
		ASCII,
		Binary
	}

	/// <summary>
	/// Sessione FTP su FtpWebRequest: ogni operazione è una richiesta a sé; la cartella corrente è tenuta qui.
	/// Gli errori del server arrivano come WebException.
	/// </summary>
	public class FTPConnection
	{
		private string host, user, password;
		private bool passive;
		private string cartella = "/";

		/// <summary>
		/// Verifica accesso e credenziali elencando la cartella radice.
		/// </summary>
		public void Open(string remoteHost, string user, string password, FTPMode mode)
		{
			this.host = remoteHost;
			this.user = user;
			this.password = password;
			this.passive = mode == FTPMode.Passive;
			this.cartella = "/";
			Richiesta("/", WebRequestMethods.Ftp.ListDirectory, true).GetResponse().Close();
		}

		public void Close()
		{
			this.host = null;
		}

		/// <summary>
		/// Una cartella assoluta o relativa a quella corrente; solleva un'eccezione se non esiste.
		/// </summary>
		public void SetCurrentDirectory(string dir)
		{
			string nuova = dir.StartsWith("/") ? dir : this.cartella.TrimEnd('/') + "/" + dir;
			Richiesta(nuova.TrimEnd('/') + "/", WebRequestMethods.Ftp.ListDirectory, true).GetResponse().Close();
			this.cartella = nuova;
		}

		/// <summary>
		/// Scarica remoteFileName della cartella corrente in localFileName (percorso completo).
		/// </summary>
		public void GetFile(string remoteFileName, string localFileName, FTPFileTransferType type)
		{
			FtpWebRequest req = Richiesta(this.cartella.TrimEnd('/') + "/" + remoteFileName, WebRequestMethods.Ftp.DownloadFile, type == FTPFileTransferType.Binary);
			using (WebResponse r = req.GetResponse())
			using (Stream s = r.GetResponseStream())
			using (FileStream f = File.Create(localFileName))
				s.CopyTo(f);
		}

		/// <summary>
		/// Invia localFileName nella cartella corrente, con lo stesso nome.
		/// </summary>
		public void SendFile(string localFileName, FTPFileTransferType type)
		{
			FtpWebRequest req = Richiesta(this.cartella.TrimEnd('/') + "/" + Path.GetFileName(localFileName), WebRequestMethods.Ftp.UploadFile, type == FTPFileTransferType.Binary);
			using (Stream s = req.GetRequestStream())
			using (FileStream f = File.OpenRead(localFileName))
				f.CopyTo(s);
			req.GetResponse().Close();
		}

		// %2F rende il percorso assoluto invece che relativo alla cartella di login.
		private FtpWebRequest Richiesta(string percorso, string metodo, bool binario)
		{
			if (this.host == null)
				throw new WebException("FTP: connessione non aperta");
			FtpWebRequest req = (FtpWebRequest)WebRequest.Create("ftp://" + this.host + "/%2F" + percorso.TrimStart('/'));
			req.Method = metodo;
			req.Credentials = new NetworkCredential(this.user, this.password);
			req.UsePassive = this.passive;
			req.UseBinary = binario;
			req.KeepAlive = false;
			return req;
		}
	}
}
