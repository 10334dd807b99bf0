/*
 * Loads network types from TipoReti into the AnagraficaTipoReti DataSet. The description column is
 * chosen by language index and exposed under the name Descrizione. On failure the exception goes
 * to the VB Err object and then into CodiceErrore and MessaggioErrore.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Microsoft.VisualBasic;



namespace SmartLookConfig
{
    class ClassAnagraficaTipoReti
    {
        /// <summary>
        /// Holds one TipoReti row; Carica fills only the DataSet, not this struct.
        /// </summary>
        public struct UDT_AnagraficaTipoReti
        {
               public int IDTipoReti;
               public string  Descrizione;
        }

        private DataSet mvarAnagraficaTipoReti;
        private string mvarUdl;
        private UDT_AnagraficaTipoReti mvarUDTAnagraficaTipoReti;

        private ErrObject Err;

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

        public UDT_AnagraficaTipoReti UDTAnagraficaTipoReti
        {
            get
            {
                return mvarUDTAnagraficaTipoReti;
            }
            set
            {
                mvarUDTAnagraficaTipoReti = value;
            }
        }

        public DataSet  AnagraficaTipoReti
        {
            get
            {
                return mvarAnagraficaTipoReti;
            }
            set
            {
                mvarAnagraficaTipoReti = value;
            }
        }

        /// <summary>
        /// Loads one type by IDTipo, or every type when IDTipo is 0, and stores the DataSet only on
        /// success.
        /// </summary>
        public Boolean Carica(int IDTipo , string IndiceLingua )
        {
            OleDbConnection Conn = new OleDbConnection();
            OleDbCommand DBCommand;
            OleDbDataAdapter DBAdapter;
            DataSet ds;
            string strSql = "";

            MyModule MYM = new MyModule();


            try
            {


                AzzeraErrore();

                ds = new DataSet();

                MYM.ApriConnessione(ref Conn, "", "");

                strSql = "";
                // Whatever language column PulisciIndiceLingua selects is aliased back to
                // Descrizione, so callers read the same column name in every language.
                strSql += " SELECT IDTipoRete, Descrizione" + ClassAnagraficaGruppoTemplate.PulisciIndiceLingua(IndiceLingua) + " as Descrizione FROM TipoReti ";

                if (IDTipo != 0)
                {
                    strSql = strSql + " WHERE IDTipoRete = " + IDTipo;
                }

                // There is no ORDER BY, so row order is whatever the provider returns.
                DBCommand = new OleDbCommand(strSql, Conn);
                DBAdapter = new OleDbDataAdapter(DBCommand);
                DBAdapter.Fill(ds);
                DBCommand = null;
                DBAdapter = null;
                Conn.Close();
                Conn = null;
                AnagraficaTipoReti = ds;

                return true;

            }
            catch (Exception ex)
            {
                // Closes the connection if it is still referenced, then records the exception for
                // CaricaErrore before returning false.
                if (Conn != null) Conn.Close();
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                CaricaErrore();
                return false;
            }

        }

        private void AzzeraErrore()
        {

            if ((Err != null))
            {
                Err.Clear();
            }

            CodiceErrore = 0;
            MessaggioErrore = "";
        }


        private void CaricaErrore()
        {
            Err = Information.Err();

            if ((Err != null))
            {
                CodiceErrore = Err.Number;
                MessaggioErrore = Err.Description;


            }

        }



    }
}
