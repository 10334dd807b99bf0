global using Personal;
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Personal
{
    /// <summary>
    /// Funzioni comuni di Monitor e SmartLookConfig: cartella dati, connessione a SmartLook.mdb, formato dei valori
    /// nell'SQL, nuovi ID e porte TCP verso i driver. Compilato come sorgente in ogni assembly che lo usa (i metodi
    /// prendono un OleDbConnection, tipo interno a ciascun assembly).
    /// </summary>
    internal class MyModule
    {
        /// <summary>
        /// Cartella dati con il separatore finale: la variabile d'ambiente SMARTLOOK_DATA se c'è, altrimenti la
        /// cartella Data accanto al programma.
        /// </summary>
        public string gPercorsoData()
        {
            return gPercorsoData1() + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Cartella dati senza separatore finale, per i percorsi salvati nel DB che iniziano con "\" (es. "\Pages\1_2_3.htm").
        /// </summary>
        public string gPercorsoData1()
        {
            string Percorso = Environment.GetEnvironmentVariable("SMARTLOOK_DATA");
            if (string.IsNullOrEmpty(Percorso))
                Percorso = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            return Percorso.TrimEnd('/', '\\');
        }

        public void ApriConnessione(ref OleDbConnection miaConn)
        {
            ApriConnessione(ref miaConn, "", "");
        }

        // userId e pwd non entrano nella stringa di connessione, come nei driver.
        public void ApriConnessione(ref OleDbConnection miaConn, string userId, string pwd)
        {
            miaConn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + gPercorsoData() + "SmartLook.mdb";
            miaConn.Open();
        }

        // Esegue un comando con i valori come parametri posizionali (?): false se non riesce.
        public bool EseguiSQL(string SQL, params object[] Valori)
        {
            OleDbConnection objCnn = new OleDbConnection();
            try
            {
                ApriConnessione(ref objCnn);
                OleDbCommand objCmd = new OleDbCommand(SQL, objCnn);
                foreach (object v in Valori)
                    objCmd.Parameters.AddWithValue("?", v ?? "");
                objCmd.ExecuteNonQuery();
                objCnn.Close();
                return true;
            }
            catch
            {
                objCnn.Close();
                return false;
            }
        }

        // Testo come letterale SQL: 'O''Brien'; null diventa Null.
        public string SQLFormatTextVal(string Valore)
        {
            if (Valore == null)
                return "Null";
            return "'" + Valore.Replace("'", "''") + "'";
        }

        // Numero come letterale SQL; vuoto o non numerico diventa Null.
        public string SQLFormatIntVal(string Valore)
        {
            double d;
            if (Valore == null || !double.TryParse(Valore.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return "Null";
            return Valore.Trim();
        }

        // Prossimo ID libero: il massimo della colonna più uno, 1 se la tabella è vuota.
        public int GetMaxID(string Tabella, string Campo)
        {
            OleDbConnection cn = new OleDbConnection();
            DataSet ds = new DataSet();
            ApriConnessione(ref cn, "", "");
            try
            {
                new OleDbDataAdapter(new OleDbCommand("SELECT Max(" + Campo + ") FROM " + Tabella, cn)).Fill(ds);
            }
            finally
            {
                cn.Close();
            }
            object Max = ds.Tables[0].Rows[0][0];
            return Max == DBNull.Value ? 1 : Convert.ToInt32(Max) + 1;
        }

        // Un double scritto con la cultura corrente (es. "0,25") nel formato salvato, col punto decimale.
        public string ImpostaFormatoFloatSave(string Valore)
        {
            return (Valore ?? "").Trim().Replace(',', '.');
        }

        // Letterale SQL di un double tenuto come stringa; vuoto diventa 0.
        public string ImpostaFormatoFloatSave1(string Valore)
        {
            string s = ImpostaFormatoFloatSave(Valore);
            return s == "" ? "0" : s;
        }

        // Porta TCP verso il driver della rete della centrale: vedi TrovaPortaComunicazioneTCP1.
        public int TrovaPortaComunicazioneTCP(int IDCentrale, int PortaPartenza, string Direzione)
        {
            return Porta("SELECT Reti.OffsetPortIPC FROM (Centrali LEFT JOIN Reti ON Centrali.IDRete = Reti.IDRete) WHERE Centrali.IDCentrale=?", IDCentrale, PortaPartenza, Direzione);
        }

        /// <summary>
        /// Porta TCP verso il driver della rete. Il driver ascolta su base+offset e trasmette su base+offset+1,
        /// quindi qui è il contrario: "S" (trasmissione) base+offset, "R" (ricezione) base+offset+1. 0 in caso di errore.
        /// </summary>
        public int TrovaPortaComunicazioneTCP1(int IDRete, int PortaPartenza, string Direzione)
        {
            return Porta("SELECT Reti.OffsetPortIPC FROM Reti WHERE IDRete=?", IDRete, PortaPartenza, Direzione);
        }

        private int Porta(string SQL, int ID, int PortaPartenza, string Direzione)
        {
            OleDbConnection cn = new OleDbConnection();
            DataSet ds = new DataSet();
            int offset = 0;
            try
            {
                ApriConnessione(ref cn, "", "");
                OleDbCommand cmd = new OleDbCommand(SQL, cn);
                cmd.Parameters.AddWithValue("?", ID);
                new OleDbDataAdapter(cmd).Fill(ds);
                cn.Close();
                if (ds.Tables[0].Rows.Count > 0)
                    offset = Convert.ToInt32(ds.Tables[0].Rows[0]["OffsetPortIPC"]);
                return Direzione == "S" ? PortaPartenza + offset : PortaPartenza + offset + 1;
            }
            catch
            {
                cn.Close();
                return 0;
            }
        }

        // PIN delle centrali: TripleDES con chiave fissa, in Base64. Vuoto resta vuoto.
        public string EncryptString(string Testo)
        {
            if (string.IsNullOrEmpty(Testo))
                return "";
            byte[] b = Encoding.UTF8.GetBytes(Testo);
            using (ICryptoTransform t = Cifrario().CreateEncryptor())
                return Convert.ToBase64String(t.TransformFinalBlock(b, 0, b.Length));
        }

        public string DecryptString(string Testo)
        {
            if (string.IsNullOrEmpty(Testo))
                return "";
            byte[] b = Convert.FromBase64String(Testo);
            using (ICryptoTransform t = Cifrario().CreateDecryptor())
                return Encoding.UTF8.GetString(t.TransformFinalBlock(b, 0, b.Length));
        }

        private static TripleDES Cifrario()
        {
            TripleDES des = TripleDES.Create();
            using (MD5 md5 = MD5.Create())
                des.Key = md5.ComputeHash(Encoding.UTF8.GetBytes("SmartLook"));
            des.Mode = CipherMode.ECB;
            return des;
        }
    }
}
