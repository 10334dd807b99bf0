/*
 * Reads a network driver's configuration from a Jet OLE DB database file kept in the data folder
 * given to the constructor. Each query method opens its own connection through ApriConnessione,
 * fills a new DataSet, closes the connection and turns the first row into a port number,
 * connection options, an ID, a count, a priority decision or a whole DataSet. The only state
 * shared between calls is the folder path and the last connection string built from it. Errors are
 * caught inside each method and turned into a fallback value (false, 0, 1, an empty string or
 * null) instead of an exception, so callers must check what comes back.
 */
using System;
using System.Data;
using System.Data.OleDb;
using TalmenexNetLib;

// Dichiarazione namespace
namespace Driver_TalmenexSmartLoop
{
    // Dichiarazione classe
    class ClassDataBase
    {
        /// <summary>
        /// Data folder, set once by the constructor; ApriConnessione appends a backslash and the
        /// database file name to it.
        /// </summary>
        public string gPercorsoData = "";
        /// <summary>
        /// Rebuilt by every ApriConnessione call, so it holds the string of the most recent query
        /// and stays empty until the first one.
        /// </summary>
        public string gConnString = "";

        public ClassDataBase(string PercorsoData)
        {
            gPercorsoData = PercorsoData;
        }

        /// <summary>
        /// Sets the connection string on the caller's connection and opens it, so the object must
        /// not already be open. Open throws when the file or the provider is missing, and each
        /// calling method catches that and returns its fallback value.
        /// </summary>
        public void ApriConnessione(ref OleDbConnection miaConn, string userId, string pwd)
        {

            gConnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + gPercorsoData + "\\SmartLook.mdb";
            miaConn.ConnectionString = gConnString; 
            miaConn.Open();
        }

        /// <summary>
        /// Decides whether the new state Value takes priority over OldValue for the object
        /// described by Key. It uses the template identifier and the group code from Key to select
        /// the group's control rows that match either state, ordered by Priorita from highest to
        /// lowest. Any exception returns false.
        /// </summary>
        public bool IsPrioritario(string Key, string OldValue, string Value)
        {
            OleDbConnection oleDbConnection;
            OleDbCommand oleDbCommand;
            OleDbDataAdapter oleDbDataAdapter;
            DataSet dataSetMaster;
            string strSQL ="", valore = "", identificatore = "", priorita = "";
            string[] vcampo1;
            
            try
            {
                oleDbConnection = new OleDbConnection();
                dataSetMaster = new DataSet();
                valore = "";
                identificatore = "";
                priorita = "";

                // A value of "0" counts as priority straight away, before Key is parsed or the
                // database is opened.
                if (Value == "0")
                {
                    return true;
                }
                
                // Key needs at least four '#'-separated fields: for example "a#b#T1#5" gives
                // identifier "T1" and group code "5". With fewer fields the indexing throws, and
                // the catch returns false.
                vcampo1 = Key.Split('#');
                valore = vcampo1[1];
                identificatore = vcampo1[2];
                priorita = vcampo1[3];
                ApriConnessione(ref oleDbConnection, "", "");

                // The group code is parsed to an int before it is joined into the SQL, so a
                // non-numeric code throws and the result is false.
                strSQL = "SELECT GruppoTemplateControlli.* FROM ((template LEFT JOIN GruppoTemplateControlli ON template.IDGruppo=GruppoTemplateControlli.IDGruppotemplate) LEFT JOIN GruppoControlli ON GruppoTemplateControlli.IDGruppoControllo=GruppoControlli.IDGruppo) WHERE identificatore=? AND CodiceGruppo=" + int.Parse(priorita) + " AND ((Controllo=?) OR (Controllo=?)) ORDER BY GruppoTemplateControlli.Priorita DESC";

                oleDbCommand = new OleDbCommand(strSQL, oleDbConnection);
                // OLE DB binds ? markers by position, not by name, so these three calls must stay
                // in the order identifier, OldValue, Value.
                oleDbCommand.Parameters.AddWithValue("?", identificatore);
                // Null states are bound as empty strings, so each marker always gets a value.
                oleDbCommand.Parameters.AddWithValue("?", OldValue ?? "");
                oleDbCommand.Parameters.AddWithValue("?", Value ?? "");
                oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand);
                oleDbDataAdapter.Fill(dataSetMaster);
                oleDbCommand = null;
                oleDbDataAdapter = null;
                oleDbConnection.Close();
                // Exactly two rows means both states were found in the group. With Priorita
                // descending, the first row holds the stronger state: for example rows "2"
                // (priority 9) and "1" (priority 3) with Value "2" give true. Zero, one or more
                // than two rows give false.
                if (dataSetMaster.Tables[0].Rows.Count == 2)  // Se ci sono due stati e lo stato è priaritario
                {
                    if (dataSetMaster.Tables[0].Rows[0]["Controllo"].ToString() == Value)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch 
            {
                return false;
            }
        }
 
        // Restituisce la porta di comunicazione TCP da utilizzare nei collegamenti TCP
        // per la centrale in questione
        public int TrovaPortaComunicazioneTCP(int IDCentrale,int PortaPartenza,string Direzione )
        {
            // Gets the offset of the central's network through Centrali.IDRete. If no row is
            // found, offset stays 0 and the result is just PortaPartenza or PortaPartenza+1.
            OleDbConnection oleDbConnection = new OleDbConnection();
            OleDbCommand oleDbCommand;
            OleDbDataAdapter oleDbDataAdapter;
            DataSet dataSetMaster;
            string strSQL = "";
            int offset = 0;

            try
            {
                dataSetMaster = new DataSet();
                ApriConnessione(ref oleDbConnection, "", "");

                strSQL = "";
                strSQL = strSQL + " SELECT Reti.OffsetPortIPC FROM (Centrali LEFT JOIN Reti ON Centrali.IDRete = Reti.IDRete)";
                strSQL = strSQL + " WHERE Centrali.IDCentrale=" + IDCentrale.ToString();
                oleDbCommand = new OleDbCommand(strSQL, oleDbConnection);
                oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand);
                oleDbDataAdapter.Fill(dataSetMaster);
                oleDbCommand = null;
                oleDbDataAdapter = null;
                oleDbConnection.Close();
                oleDbConnection = null;
                if (dataSetMaster.Tables[0].Rows.Count > 0)
                {
                    // If the LEFT JOIN finds no network, OffsetPortIPC is DBNull, Convert.ToInt32
                    // throws, and the method returns 0 rather than using offset 0.
                    offset = Convert.ToInt32(dataSetMaster.Tables[0].Rows[0]["OffsetPortIPC"]);
                }
                // Transmit uses the port one above receive. For example, PortaPartenza 5000 with
                // offset 10 gives 5011 for "S" and 5010 for any other direction string.
                if (Direzione == "S")   // Trasmissione
                {
                    return PortaPartenza+offset + 1;
                    
                }
                else					// Ricezione
                {
                    return PortaPartenza+offset;
                }

            }
            catch 
            {
                return 0;
            }
        }


        // Restituisce la porta di comunicazione TCP da utilizzare nei collegamenti TCP
        // per la rete in questione
        public int TrovaPortaComunicazioneTCP1(int IDRete, int PortaPartenza, string Direzione)
        {
            // Same port arithmetic as TrovaPortaComunicazioneTCP, but the offset is read directly
            // from Reti by network ID, without going through Centrali.
            OleDbConnection oleDbConnection = new OleDbConnection();
            OleDbCommand oleDbCommand;
            OleDbDataAdapter oleDbDataAdapter;
            DataSet dataSetMaster;
            string strSQL = "";
            int offset = 0;

            try
            {
                dataSetMaster = new DataSet();
                ApriConnessione(ref oleDbConnection, "", "");

                strSQL = "";
                strSQL = strSQL + " SELECT Reti.OffsetPortIPC FROM Reti ";
                strSQL = strSQL + " WHERE IDRete=" + IDRete.ToString();
                oleDbCommand = new OleDbCommand(strSQL, oleDbConnection);
                oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand);
                oleDbDataAdapter.Fill(dataSetMaster);
                oleDbCommand = null;
                oleDbDataAdapter = null;
                oleDbConnection.Close();
                oleDbConnection = null;
                if (dataSetMaster.Tables[0].Rows.Count > 0)
                {
                    offset = Convert.ToInt32(dataSetMaster.Tables[0].Rows[0]["OffsetPortIPC"]);
                }
                if (Direzione == "S")   // Trasmissione
                {
                    return PortaPartenza + offset + 1;

                }
                else					// Ricezione
                {
                    return PortaPartenza + offset;
                }

            }
            catch
            {
                return 0;
            }
        }
        
        /// <summary>
        /// Fills the three ref outputs from the Reti row and returns true. It returns false only
        /// when an exception is thrown, and then the outputs keep whatever the caller passed in.
        /// The TipoConnessione column holds "type-address", for example "2-COM3" gives type 2 and
        /// address "COM3"; the Par2 column becomes OptCom.
        /// </summary>
        public bool TrovaOpzioniComunicazioni(int IDRete, ref byte TipoConnessione, ref string AddrConnessione,ref string OptCom)
        {
            OleDbConnection oleDbConnection = new OleDbConnection();
            OleDbCommand oleDbCommand;
            OleDbDataAdapter oleDbDataAdapter;
            DataSet dataSetMaster;
            string strSQL = "";
            string[] parsed;

            try
            {
                dataSetMaster = new DataSet();
                ApriConnessione(ref oleDbConnection, "", "");

                strSQL = "";
                strSQL = strSQL + " SELECT * FROM RETI WHERE";
                // With IDRete 0 no filter is added, so every network is read and the first row
                // returned is used.
                if (IDRete != 0)
                {
                    strSQL = strSQL + " IDRete=" + IDRete + "   AND";
                }
                // Removes the last six characters. These are "   AND" when a filter was added, or
                // " WHERE" when none was, so both forms end as a valid statement.
                strSQL = strSQL.Substring(0, strSQL.Length - 6);
                oleDbCommand = new OleDbCommand(strSQL, oleDbConnection);
                oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand);
                oleDbDataAdapter.Fill(dataSetMaster);
                oleDbCommand = null;
                oleDbDataAdapter = null;
                oleDbConnection.Close();
                oleDbConnection = null;
                if (dataSetMaster.Tables[0].Rows.Count > 0)
                {
                    parsed = (dataSetMaster.Tables[0].Rows[0]["TipoConnessione"].ToString()).Split('-');
                    // A value without exactly one '-' falls back to type 0 on COM1. A type part
                    // that is not a byte makes Convert.ToByte throw, and the method returns false.
                    if (parsed.Length == 2)
                    {
                        TipoConnessione = Convert.ToByte(parsed[0].Trim());
                        AddrConnessione = parsed[1].Trim();
                    }
                    else
                    {
                        TipoConnessione = 0;
                        AddrConnessione = "COM1"; 
                    }
                    
                    OptCom = dataSetMaster.Tables[0].Rows[0]["Par2"].ToString();
                }
                else
                {
                    // When the network has no row, the defaults are type 0 on COM1 with no
                    // options, and the method still returns true.
                    TipoConnessione = 0;
                    AddrConnessione = "COM1";
                    OptCom = "";
                }
                return true;
            }
            catch 
            {
                return false;
            }

        }

        // Restituisce un DataSet con la lista degli oggetti messi sulla rete in questione
        // lo ordina per centrale logica prima, indirizzo della centrale poi e tipo di Oggetto
        public DataSet LeggiOggettiSuRete(string IDRete)
        {
            // Returns one row per distinct central/template pair on the network, with the logical
            // ID named IDLogCentrale and the physical address IDPhiCentrale. Null comes back both
            // for no matches and for any error, including a non-numeric IDRete.
            OleDbConnection oleDbConnection = new OleDbConnection();
            OleDbCommand oleDbCommand;
            OleDbDataAdapter oleDbDataAdapter;
            DataSet dataSetMaster;
            string strSQL = "";

            try
            {
                dataSetMaster = new DataSet();
                ApriConnessione(ref oleDbConnection, "", "");

                strSQL = "";
                strSQL = strSQL + " SELECT distinct Oggetti.IDCentrale as IDLogCentrale, Centrali.Indirizzo as IDPhiCentrale , Template.Identificatore ";
                strSQL = strSQL + " FROM((Oggetti LEFT JOIN TEMPLATE ON Oggetti.IDTemplate=Template.IDTemplate) LEFT JOIN Centrali on Oggetti.idCentrale=Centrali.IDCentrale) ";
                strSQL = strSQL + " WHERE Oggetti.IDRETE=" + int.Parse(IDRete);
                strSQL = strSQL + " ORDER BY Oggetti.IDCentrale, Centrali.Indirizzo, Template.Identificatore ";
                oleDbCommand = new OleDbCommand(strSQL, oleDbConnection);
                oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand);
                oleDbDataAdapter.Fill(dataSetMaster);
                oleDbCommand = null;
                oleDbDataAdapter = null;
                oleDbConnection.Close();
                oleDbConnection = null;
                if (dataSetMaster.Tables[0].Rows.Count > 0)
                {
                    return dataSetMaster;
                }
                return null;
            }
            catch 
            {
                return null;
            }

        }


        // restituisce il numero di centrali associate alla rete in questione
        public byte NumeroCentraliSuRete(string IDRete)
        {
            // Counts the centrals whose IDRete matches, as a byte.
            OleDbConnection oleDbConnection = new OleDbConnection();
            OleDbCommand oleDbCommand;
            OleDbDataAdapter oleDbDataAdapter;
            DataSet dataSetMaster;
            string strSQL = "";

            try
            {
                dataSetMaster = new DataSet();
                ApriConnessione(ref oleDbConnection, "", "");

                strSQL = "";
                strSQL = strSQL + " SELECT Count(*) FROM Centrali ";
                strSQL = strSQL + " WHERE IDRETE=" + int.Parse(IDRete);
                oleDbCommand = new OleDbCommand(strSQL, oleDbConnection);
                oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand);
                oleDbDataAdapter.Fill(dataSetMaster);
                oleDbCommand = null;
                oleDbDataAdapter = null;
                oleDbConnection.Close();
                oleDbConnection = null;
                // A Count(*) query always yields one row, so the fallback of 1 is reached only
                // through the catch. That includes a count above 255, where Convert.ToByte throws.
                if (dataSetMaster.Tables[0].Rows.Count > 0)
                {
                    return Convert.ToByte(dataSetMaster.Tables[0].Rows[0][0]);
                }
                return 1;
            }
            catch 
            {
                // An unreadable database or a non-numeric IDRete reports one central, not zero.
                return 1;
            }

        }

        // Ricerca l'indirizzo della centrale in base a IDRete e Indirizzo fisico
        public string TrovaIndirizzoDBCentrale(string IDRete, string IndirizzoFisico)
        {
            // Maps a physical address on a network back to the central's database ID, as a string.
            // An empty string means not found, a non-numeric argument or a database error.
            OleDbConnection oleDbConnection = new OleDbConnection();
            OleDbCommand oleDbCommand;
            OleDbDataAdapter oleDbDataAdapter;
            DataSet dataSetMaster;
            string strSQL = "";

            try
            {
                dataSetMaster = new DataSet();
                ApriConnessione(ref oleDbConnection, "", "");

                strSQL = "";
                strSQL = strSQL + " SELECT IDCentrale FROM CENTRALI WHERE";
                strSQL = strSQL + " Indirizzo=" + int.Parse(IndirizzoFisico) + "   AND";
                // Attenzione: Si sostituisce il filtro sugli operatori al filtro sulle reti
                strSQL = strSQL + " IDRete=" + int.Parse(IDRete);
                oleDbCommand = new OleDbCommand(strSQL, oleDbConnection);
                oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand);
                oleDbDataAdapter.Fill(dataSetMaster);
                oleDbCommand = null;
                oleDbDataAdapter = null;
                oleDbConnection.Close();
                oleDbConnection = null;
                if (dataSetMaster.Tables[0].Rows.Count > 0)
                {
                    return Convert.ToString(dataSetMaster.Tables[0].Rows[0]["IDCentrale"]);
                }
                return "";
            }
            catch 
            {
                return "";
            }

        }

        // Centrale principale della rete (driver SmartLine): la prima per indirizzo; null se non ce n'e'
        public DataSet LeggiInfoCentralePrincipaleRete(int IDRete)
        {
            return Leggi("SELECT IDCentrale FROM CENTRALI WHERE IDRete=? ORDER BY Indirizzo", IDRete);
        }

        // IDTemplate degli oggetti della centrale (driver SmartLine); null se non ce ne sono
        public DataSet LeggiIDTemplate(string IDCentrale)
        {
            // int.Parse runs before Leggi's try block, so a non-numeric IDCentrale throws to the
            // caller instead of returning null.
            return Leggi("SELECT DISTINCT IDTemplate FROM OGGETTI WHERE IDCentrale=?", int.Parse(IDCentrale));
        }

        /// <summary>
        /// Helper for queries that take a single integer parameter. It binds valore to the one ?
        /// marker, fills a new DataSet, and returns it only if the first table has rows. An empty
        /// result and any error both give null.
        /// </summary>
        private DataSet Leggi(string strSQL, int valore)
        {
            OleDbConnection oleDbConnection = new OleDbConnection();
            DataSet dataSetMaster = new DataSet();

            try
            {
                ApriConnessione(ref oleDbConnection, "", "");
                OleDbCommand oleDbCommand = new OleDbCommand(strSQL, oleDbConnection);
                oleDbCommand.Parameters.AddWithValue("?", valore);
                new OleDbDataAdapter(oleDbCommand).Fill(dataSetMaster);
                oleDbConnection.Close();
                return dataSetMaster.Tables[0].Rows.Count > 0 ? dataSetMaster : null;
            }
            catch
            {
                return null;
            }
        }
        
    }
}
