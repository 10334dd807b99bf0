/*
 * Loads rows of the TipoCentrali table over OLE DB into a DataSet, which callers then read from
 * the AnagraficatipoCentrali property. Each loader first clears the error fields, then opens a
 * connection through MyModule.ApriConnessione, fills a new DataSet, closes the connection and
 * stores the result. If an exception occurs, it closes the connection, records the error through
 * the Visual Basic Err object and returns false, so the caller reads CodiceErrore and
 * MessaggioErrore. Within this class, UDL and the UDT property are only stored and returned.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Microsoft.VisualBasic;

namespace SmartLookConfig
{
    class ClassAnagraficatipoCentrali
    {
        //--Valori privati delle classi
        private DataSet mvarAnagraficatipoCentrali;
        private string mvarUdl;
        private UDT_AnagraficatipoCentrali mvarUDTAnagraficatipoCentrali;
        //--Errori
        private ErrObject Err;
        public long CodiceErrore;
        public string MessaggioErrore;
        //-------UDL ----------------------------
        public string UDL
        {
            get { return mvarUdl; }
            set { mvarUdl = value; }
        }
        //-------UDT Anagrafica -----------------
        public UDT_AnagraficatipoCentrali UDTAnagraficatipoCentrali
        {
            get { return mvarUDTAnagraficatipoCentrali; }
            set { mvarUDTAnagraficatipoCentrali = value; }
        }
        //-------Anagrafica -----------------------
        public DataSet AnagraficatipoCentrali
        {
            get
            {
                return mvarAnagraficatipoCentrali;
            }
            set
            {
                mvarAnagraficatipoCentrali = value;
            }
        }
        //-------Struttura Anagrafica -----------------
        public struct UDT_AnagraficatipoCentrali
        {
            public int IDTipoCentrale;
            public string Descrizione;
        }
        /// <summary>
        /// An IDTipo of 0 loads every row; any other value adds a filter, so 5 produces " SELECT *
        /// FROM TipoCentrali  WHERE IDTipoCentrale = 5".
        /// </summary>
        public bool Carica(int IDTipo)
        {
            OleDbConnection cn = new OleDbConnection();
            OleDbCommand cmd;
            OleDbDataAdapter da;
            DataSet ds;
            string SQl = "";
            MyModule myModule = new MyModule();
            try
            {
                AzzeraErrore();
                ds = new DataSet();
                myModule.ApriConnessione(ref cn, "", "");
                SQl = "";
                SQl = SQl + " SELECT * FROM TipoCentrali ";
                if (IDTipo != 0)
                {
                    SQl = SQl + " WHERE IDTipoCentrale = " + IDTipo;
                }
                cmd = new OleDbCommand(SQl, cn);
                da = new OleDbDataAdapter(cmd);
                da.Fill(ds);
                cmd = null;
                da = null;
                cn.Close();
                cn = null;
                // The property is replaced only on success, so after a failure it still holds the
                // previously loaded DataSet.
                AnagraficatipoCentrali = ds;
                return true;
            }
            catch (System.Exception e)
            {
                // The connection is set to null only after it has been closed in the try block, so
                // here it is the same connection that ApriConnessione handled.
                if (cn != null) cn.Close();
                // Loading the exception into the Visual Basic Err object lets CaricaErrore read
                // its Number and Description through Information.Err().
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
                CaricaErrore();
                return false;
            }
        }

        public bool CaricaPerTipoRete(int IDTipoRete, string IndiceLingua)
        {
            OleDbConnection cn = new OleDbConnection();
            OleDbCommand cmd;
            OleDbDataAdapter da;
            DataSet ds;
            string SQl = "";
            MyModule myModule = new MyModule();
              
            try
            {
                AzzeraErrore();
                // IndiceLingua is concatenated into a column name, so only letters, digits and
                // underscores are accepted. Any other value returns false with the error fields
                // still zero and empty. A null value passes and selects plain Descrizione.
                if (IndiceLingua != null && !System.Text.RegularExpressions.Regex.IsMatch(IndiceLingua, "^[A-Za-z0-9_]*$"))
                {
                    return false;
                }
                ds = new DataSet();
                myModule.ApriConnessione(ref cn, "", "");
                SQl = "";
                // With IndiceLingua "EN" this selects DescrizioneEN, aliased as Descrizione, so
                // callers read the same column name for every language.
                SQl = SQl + " SELECT IDTipoCentrale, Descrizione" + IndiceLingua + " as Descrizione, IDTipoRete FROM TipoCentrali";
                if (IDTipoRete != 0)
                {
                    SQl = SQl + " WHERE IDTipoRete = " + IDTipoRete;
                }
                cmd = new OleDbCommand(SQl, cn);
                da = new OleDbDataAdapter(cmd);
                da.Fill(ds);
                cmd = null;
                da = null;
                cn.Close();
                cn = null;
                AnagraficatipoCentrali = ds;
                return true;
            }
            catch (System.Exception e)
            {
                if (cn != null) cn.Close();
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
                CaricaErrore();
                return false;
            }
        }

        private void AzzeraErrore()
        {
            if (Err != null)
            {
                Err.Clear();
            }
            CodiceErrore = 0;
            MessaggioErrore = "";
        }
        /// <summary>
        /// The Err reference is kept so that the next AzzeraErrore can clear it before another
        /// load.
        /// </summary>
        private void CaricaErrore()
        {
            Err = Information.Err();
            if (Err != null)
            {
                CodiceErrore = Err.Number;
                MessaggioErrore = Err.Description;
            }
        }
    }
}
