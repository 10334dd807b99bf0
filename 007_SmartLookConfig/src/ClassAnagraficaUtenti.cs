using System.Data;
using System.Data.OleDb;

namespace SmartLookConfig
{
	/// <summary>
	/// Tabella UTENTI: anagrafica utenti (con i diritti sulle mappe in UTENTIMAPPE), verifica delle credenziali al login e utente da ricordare ("Ricordami").
	/// Le password sono tenute in chiaro, come le scrive frmSchedaUtente.
	/// </summary>
	public class ClassAnagraficaUtenti
	{
		private DataSet mvarAnagraficaUtenti;

		public DataSet AnagraficaUtenti {
			get { return mvarAnagraficaUtenti; }
			set { mvarAnagraficaUtenti = value; }
		}

		public struct UDT_AnagraficaUtenti
		{
			public string Logon;
			public string Nome;
			public string Password;
			public int Ruolo;
			public string Info1;
			public string Info2;
			public string Info3;
			public string Info4;
			public string Info5;
		}

		public UDT_AnagraficaUtenti UDTAnagraficaUtenti { get; set; }

		/// <summary>
		/// Carica in AnagraficaUtenti l'utente dato, o tutti con Logon ""; false se nessuno.
		/// </summary>
		public bool Carica(string Logon)
		{
			if (Logon == "")
				return CaricaUtenti("SELECT * FROM UTENTI") > 0;
			return CaricaUtenti("SELECT * FROM UTENTI WHERE Logon=?", Logon) > 0;
		}

		/// <summary>
		/// Inserisce o aggiorna l'utente di UDTAnagraficaUtenti (la chiave è il Logon).
		/// </summary>
		public bool Salva(string UDL)
		{
			UDT_AnagraficaUtenti u = UDTAnagraficaUtenti;
			if (CaricaUtenti("SELECT * FROM UTENTI WHERE Logon=?", u.Logon) > 0)
				return new MyModule().EseguiSQL("UPDATE UTENTI SET Nome=?, [Password]=?, Ruolo=?, Info1=?, Info2=?, Info3=?, Info4=?, Info5=? WHERE Logon=?",
					u.Nome, u.Password, u.Ruolo, u.Info1, u.Info2, u.Info3, u.Info4, u.Info5, u.Logon);
			return new MyModule().EseguiSQL("INSERT INTO UTENTI (Logon, Nome, [Password], Ruolo, Info1, Info2, Info3, Info4, Info5) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
				u.Logon, u.Nome, u.Password, u.Ruolo, u.Info1, u.Info2, u.Info3, u.Info4, u.Info5);
		}

		/// <summary>
		/// Elimina l'utente con i suoi diritti sulle mappe.
		/// </summary>
		public bool Elimina(string Logon)
		{
			return new MyModule().EseguiSQL("DELETE FROM UTENTIMAPPE WHERE Logon=?", Logon) && new MyModule().EseguiSQL("DELETE FROM UTENTI WHERE Logon=?", Logon);
		}

		/// <summary>
		/// Diritti dell'utente sulle mappe (UTENTIMAPPE: IDMappa, Diritto); null in caso di errore.
		/// </summary>
		public DataSet CaricaDatasetMappeUtenti(string Logon)
		{
			OleDbConnection objCnn = new OleDbConnection();
			try
			{
				DataSet objDs = new DataSet();
				new MyModule().ApriConnessione(ref objCnn);
				OleDbCommand objCmd = new OleDbCommand("SELECT * FROM UTENTIMAPPE WHERE Logon=?", objCnn);
				objCmd.Parameters.AddWithValue("?", Logon ?? "");
				new OleDbDataAdapter(objCmd).Fill(objDs);
				objCnn.Close();
				return objDs;
			}
			catch
			{
				objCnn.Close();
				return null;
			}
		}

		/// <summary>
		/// Carica in AnagraficaUtenti l'utente con logon e password dati; ritorna le righe trovate (0 = login non riuscito).
		/// </summary>
		public int VerificaCredenziali(string Logon, string Password)
		{
			return CaricaUtenti("SELECT * FROM UTENTI WHERE Logon=? AND [Password]=?", Logon, Password);
		}

		/// <summary>
		/// Carica in AnagraficaUtenti l'utente da ricordare; false se nessuno.
		/// </summary>
		public bool CaricaRem()
		{
			return CaricaUtenti("SELECT * FROM UTENTI WHERE Rem=?", true) > 0;
		}

		public bool SetRem(string Logon)
		{
			return PulisciRem() && new MyModule().EseguiSQL("UPDATE UTENTI SET Rem=? WHERE Logon=?", true, Logon);
		}

		public bool PulisciRem()
		{
			return new MyModule().EseguiSQL("UPDATE UTENTI SET Rem=?", false);
		}

		private int CaricaUtenti(string SQL, params object[] Valori)
		{
			OleDbConnection objCnn = new OleDbConnection();
			MyModule m = new MyModule();
			try
			{
				DataSet objDs = new DataSet();
				m.ApriConnessione(ref objCnn);
				OleDbCommand objCmd = new OleDbCommand(SQL, objCnn);
				foreach (object v in Valori)
					objCmd.Parameters.AddWithValue("?", v ?? "");
				new OleDbDataAdapter(objCmd).Fill(objDs);
				objCnn.Close();
				AnagraficaUtenti = objDs;
				return objDs.Tables[0].Rows.Count;
			}
			catch
			{
				objCnn.Close();
				return 0;
			}
		}

		/// <summary>
		/// PIN cifrato come lo scrive MyModule (per i comandi del Monitor verso i driver).
		/// </summary>
		public string EncryptString(string Testo)
		{
			return new MyModule().EncryptString(Testo);
		}
	}
}
