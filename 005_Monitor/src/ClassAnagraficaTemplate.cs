/*
 * Loads rows of the TEMPLATE table into a DataSet over an OleDb connection, filtered by template
 * id, by identifier, by both or by neither. Carica builds the SQL, binds the identifier as a
 * positional parameter and fills a new DataSet. It stores that DataSet in the AnagraficaTemplate
 * property only when the load succeeds. Errors are not thrown: Carica first clears CodiceErrore
 * and MessaggioErrore, and on failure fills them from the Visual Basic Err object and returns
 * false, so callers should check the return value before reading the data. Carica reads neither
 * UDL nor UDTAnagraficaTemplate; those properties only hold what callers set.
 */
using System;
using System.Data;
using System.Windows;
using Microsoft.VisualBasic;
using System.Data.OleDb;
using System.Windows.Forms;
using System.ComponentModel;


namespace Monitor 
{
    public class ClassAnagraficaTemplate
    {
        //******************************************************
        //DICHIARO UNA VARIABILE PER IL DATASET
        //******************************************************
        private DataSet mvarAnagraficaTemplate;

        //******************************************************
        //DICHIARO UNA VARIABILE PER LA STRINGA RELATIVA AL FILE UDL
        //******************************************************
        private string mvarUdl;

        //******************************************************
        //DICHIARO UNA VARIABILE DI TIPO UDT
        //******************************************************
        private UDT_AnagraficaTemplate mvarUDTAnagraficaTemplate;

        //******************************************************
        //DICHIARO UND STRUTTURA CHE RISPECCHI L'USER DEFINED TYPE
        //******************************************************
        public struct UDT_AnagraficaTemplate
        {
            public int IDTemplate;
            public string DescrizioneBreve;
            public string DescrizioneLunga;
            public int IDGruppo;
            public int Tipo;
            public string Identificatore;            
            public string Indirizzo;
        }
        //******************************************************
        //GESTIONE DELLE ECCEZIONI
        //******************************************************
        private ErrObject Err;
        /// <summary>
        /// After a successful Carica these are 0 and an empty string; after a failed one they hold
        /// the Err object's Number and Description.
        /// </summary>
        public long CodiceErrore;
        public string MessaggioErrore;

        public string UDL
        {
            get
            {
                return mvarUdl;
            }
            set
            {
                mvarUdl = value;
            }
        }

        //******************************************************
        //SI TRATTA DI UNA PROPERTY
        //******************************************************
        public UDT_AnagraficaTemplate UDTAnagraficaTemplate
        {
            get
            {
                return mvarUDTAnagraficaTemplate;
            }
            set
            {
                mvarUDTAnagraficaTemplate = value;
            }
        }
        //******************************************************
        //SI TRATTA DI UNA PROPERTY
        //******************************************************
        public DataSet AnagraficaTemplate
        {
            get
            {
                // Keeps its previous DataSet when Carica fails, because it is assigned only on the
                // success path.
                return mvarAnagraficaTemplate;
            }
            set
            {
                mvarAnagraficaTemplate = value;
            }
        }
        //******************************************************
        //RESTITUISCE I DATI RELATIVO ALLA TABELLA TEMPLATE
        //******************************************************
        public bool Carica(int IDTemplate = 0, string Identificatore = "")
        {
            OleDbConnection Conn = new OleDbConnection();
            OleDbCommand Command = null;
            OleDbDataAdapter Adattatore = null;
            // Filled as a local and published only at the end, so a failed load never puts a
            // partly filled DataSet into the property.
            DataSet DBADO = null;
            string s = "";
            MyModule M = new MyModule();

            try
            {
                // Resets the error fields before anything else, so values from an earlier failed
                // call do not survive a later success.
                AzzeraErrore();
                DBADO = new DataSet();
                M.ApriConnessione(ref Conn, "", "");

                //******************************************************
                //CREO LA STRINGA SQL
                //******************************************************
                s = "";

                // Each filter appends a clause ending in three spaces plus AND, which is six
                // characters, and the trim below always removes the last six. With IDTemplate 5
                // the string ends in "IDTemplate=5   AND" and becomes "WHERE IDTemplate=5". With
                // no filter it is " SELECT * FROM TEMPLATE WHERE", and trimming the six characters
                // " WHERE" leaves a query for every row.
                s += " SELECT * FROM TEMPLATE WHERE";

                // Zero means no id filter, so the default and an explicit 0 both skip it. Any
                // other value, negative ones included, is written straight into the SQL text.
                if (Convert.ToDouble(IDTemplate) != 0)
                {
                    s += " IDTemplate=" + IDTemplate + "   AND";
                }

                // Only an empty string skips the identifier filter.
                if (Identificatore != "")
                {
                    s += " Identificatore=?   AND";
                }



                //******************************************************
                //ATTENZIONE ALLA CANCELLAZIONE DELL'ULTIMO AND
                //******************************************************
                s = s.Substring(0, s.Length - 6);

                //******************************************************
                //CREO E ASSEGNO IL COMMAND OBJECT
                //******************************************************
                Command = new OleDbCommand(s, Conn);

                // Must test the same condition as the clause above: OleDb binds ? by position, so
                // the parameter is added only when its placeholder was written.
                if (Identificatore != "")
                {
                    Command.Parameters.AddWithValue("?", Identificatore);
                }

                //******************************************************
                //CREO L'ADATTATORE E LO ASSEGNO AL COMMAND OBJECT
                //******************************************************
                Adattatore = new OleDbDataAdapter(Command);

                //******************************************************
                //LEGGO I DATI TRAMITE L'ADATTATORE
                //******************************************************
                Adattatore.Fill(DBADO);

                //******************************************************
                //NE DISTRUGGO I RIFERIMENTI
                //******************************************************
                Command = null;
                Adattatore = null;

                //******************************************************
                //CHIUDO LA CONNESSIONE
                //******************************************************
                Conn.Close();

                //******************************************************
                //NE DISTRUGGO IL RIFERIMENTO
                //******************************************************
                Conn = null;

                //******************************************************
                //ASSEGNO IL DATASET ALLA PROPRIETA' DELLA CLASSE
                //******************************************************
                AnagraficaTemplate = DBADO;
                // Returns true even when no row matched; the DataSet then holds an empty table.
                return true;
            }

            catch (Exception ex)
            {
                // Releases whatever was created before the failure; any of these may still be
                // null, depending on the step that threw.
                if (Adattatore != null) Adattatore.Dispose();
                if (Command != null) Command.Dispose();
                if (Conn != null) Conn.Close();
                Err = Information.Err();
                // SetProjectError records ex in the project's Err state, which CaricaErrore then
                // reads through the Err field taken just above.
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                CaricaErrore();
                return false;
            }

        }

        //******************************************************
        //AZZERA LE STRUTTURE DI ERRORE
        //******************************************************
        private void AzzeraErrore()
        {
            // Err stays null until the first failure, so on earlier calls only the public fields
            // are reset.
            if (Err != null)
            {
                Err.Clear();
            }
            CodiceErrore = 0;
            MessaggioErrore = "";
        }
        //******************************************************
        //RECUPERA I DATI DI ERRORE
        //******************************************************
        private void CaricaErrore()
        {
            if (Err != null)
            {
                // Runs only when Err has been captured; without it the error fields keep the
                // values set by AzzeraErrore.
                CodiceErrore = Err.Number;
                MessaggioErrore = Err.Description;
            }
        }
    }
}
