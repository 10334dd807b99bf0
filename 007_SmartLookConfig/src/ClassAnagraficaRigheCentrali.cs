using System.Data;
using System.Data.OleDb;

namespace SmartLookConfig
{
	/// <summary>
	/// Tabella RIGHECENTRALI: gli oggetti di ogni centrale (IDCentrale, IDRiga, IDTemplate, Descrizione), scritti dalla pagina reti
	/// e dalle importazioni da file o da centrale. I Carica tornano false solo per un errore, anche con zero righe.
	/// </summary>
	internal class ClassAnagraficaRigheCentrali
	{
		// Gruppo dei template delle aree SmartLiving (codice 300830036 delle importazioni)
		private const int GruppoAree = 180;

		public struct UDT_AnagraficaRigheCentrali
		{
			public int IDCentrale;
			public int IDRiga;
			public string Descrizione;
			public string IDTemplate;
		}

		public DataSet AnagraficaRigheCentrali { get; set; }

		public UDT_AnagraficaRigheCentrali UDTAnagraficaRigheCentrali { get; set; }

		public bool Carica(int IDCentrale)
		{
			return CaricaRighe("SELECT * FROM RIGHECENTRALI WHERE IDCentrale=? ORDER BY IDRiga", IDCentrale);
		}

		public bool Carica(string IDCentrale, string IDRiga)
		{
			return CaricaRighe("SELECT * FROM RIGHECENTRALI WHERE IDCentrale=? AND IDRiga=?", IDCentrale, IDRiga);
		}

		/// <summary>
		/// Le righe della centrale che sono aree (template del gruppo aree per quel tipo di centrale), nell'ordine dei template.
		/// </summary>
		public bool CaricaSoloAree(int IDCentrale, string Tipo)
		{
			return CaricaRighe("SELECT RIGHECENTRALI.* FROM RIGHECENTRALI INNER JOIN TEMPLATE ON RIGHECENTRALI.IDTemplate=TEMPLATE.IDTemplate"
				+ " WHERE RIGHECENTRALI.IDCentrale=? AND TEMPLATE.Tipo=? AND TEMPLATE.IDGruppo=? ORDER BY TEMPLATE.IDTemplate", IDCentrale, Tipo, GruppoAree);
		}

		public bool Elimina(int IDCentrale)
		{
			return new MyModule().EseguiSQL("DELETE FROM RIGHECENTRALI WHERE IDCentrale=?", IDCentrale);
		}

		public bool EliminaRigheCentraliRete(int IDRete)
		{
			return new MyModule().EseguiSQL("DELETE FROM RIGHECENTRALI WHERE IDCentrale IN (SELECT IDCentrale FROM CENTRALI WHERE IDRete=?)", IDRete);
		}

		/// <summary>
		/// Inserisce o aggiorna la riga di UDTAnagraficaRigheCentrali (la chiave è IDCentrale con IDRiga).
		/// </summary>
		public bool Salva()
		{
			UDT_AnagraficaRigheCentrali r = UDTAnagraficaRigheCentrali;
			if (!CaricaRighe("SELECT * FROM RIGHECENTRALI WHERE IDCentrale=? AND IDRiga=?", r.IDCentrale, r.IDRiga))
				return false;
			if (AnagraficaRigheCentrali.Tables[0].Rows.Count > 0)
				return new MyModule().EseguiSQL("UPDATE RIGHECENTRALI SET IDTemplate=?, Descrizione=? WHERE IDCentrale=? AND IDRiga=?", r.IDTemplate, r.Descrizione, r.IDCentrale, r.IDRiga);
			return new MyModule().EseguiSQL("INSERT INTO RIGHECENTRALI (IDCentrale, IDRiga, IDTemplate, Descrizione) VALUES (?, ?, ?, ?)", r.IDCentrale, r.IDRiga, r.IDTemplate, r.Descrizione);
		}

		private bool CaricaRighe(string SQL, params object[] Valori)
		{
			OleDbConnection objCnn = new OleDbConnection();
			try
			{
				DataSet objDs = new DataSet();
				new MyModule().ApriConnessione(ref objCnn);
				OleDbCommand objCmd = new OleDbCommand(SQL, objCnn);
				foreach (object v in Valori)
					objCmd.Parameters.AddWithValue("?", v ?? "");
				new OleDbDataAdapter(objCmd).Fill(objDs);
				objCnn.Close();
				AnagraficaRigheCentrali = objDs;
				return true;
			}
			catch
			{
				objCnn.Close();
				return false;
			}
		}
	}
}
