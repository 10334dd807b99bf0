// Stand-in for System.Data.OleDb with the Jet 4.0 provider, because Mono's OleDb throws NotImplementedException:
// the members this code calls, handing on to Mono.Data.Sqlite ("Data Source" names a SQLite file) and turning the
// Jet SQL forms the code uses (Top n, &, DISTINCTROW, positional ?, Table.Column names of repeated columns, date-time
// text literals) into SQLite's.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal partial class OleDbConnection
    {
        internal SqliteConnection Sqlite;

        public string ConnectionString { get; set; }

        public void Open()
        {
            if (Sqlite != null) throw new InvalidOperationException("La connessione è già aperta.");
            string file = Regex.Match(ConnectionString ?? "", @"Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Trim();
            if (IO.Path.DirectorySeparatorChar == '/') file = file.Replace('\\', '/');
            Sqlite = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True");
            Sqlite.Open();
        }

        public void Close()
        {
            if (Sqlite != null) Sqlite.Close();
            Sqlite = null;
        }
    }

    internal partial class OleDbParameterCollection
    {
        internal readonly List<object> Valori = new List<object>();

        /// <summary>
        /// Returns nothing here, unlike OleDb's AddWithValue, which returns the new OleDbParameter;
        /// the name is dropped, as values bind by position like OleDb's ? placeholders.
        /// </summary>
        public void AddWithValue(string parameterName, object value)
        {
            Valori.Add(value);
        }
    }

    internal partial class OleDbCommand
    {
        private readonly string testo;
        private readonly OleDbConnection connessione;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            testo = cmdText;
            connessione = connection;
        }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Sqlite()) return cmd.ExecuteNonQuery();
        }

        // Il comando SQLite con l'SQL Jet tradotto e i parametri "?" legati per posizione.
        internal SqliteCommand Sqlite()
        {
            if (connessione == null || connessione.Sqlite == null) throw new InvalidOperationException("Connessione non aperta.");
            SqliteCommand cmd = connessione.Sqlite.CreateCommand();
            cmd.CommandText = Traduci(testo);
            for (int i = 0; i < Parameters.Valori.Count; i++)
                cmd.Parameters.Add(new SqliteParameter("@p" + (i + 1), Parameters.Valori[i] ?? DBNull.Value));
            return cmd;
        }

        // Jet -> SQLite, fuori da stringhe '...' e nomi [...]: ? -> @pN, & -> ||, DISTINCTROW -> DISTINCT, SELECT TOP n -> LIMIT n.
        internal static string Traduci(string sql)
        {
            StringBuilder sb = new StringBuilder();
            int n = 0;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '[' || c == '"')
                {
                    char fine = c == '[' ? ']' : c;
                    int j = sql.IndexOf(fine, i + 1);
                    if (j < 0) j = sql.Length - 1;
                    DateTime data;
                    // come Jet, una data scritta come testo (DateTime.ToString(), formato "G" della cultura) diventa una data:
                    // in SQLite il testo ISO, nella stessa forma delle altre e ordinabile
                    if (c == '\'' && DateTime.TryParseExact(sql.Substring(i + 1, j - i - 1), Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAllDateTimePatterns('G'),
                        Globalization.CultureInfo.CurrentCulture, Globalization.DateTimeStyles.None, out data))
                        sb.Append(data.ToString("\\'yyyy-MM-dd HH:mm:ss\\'", Globalization.CultureInfo.InvariantCulture));
                    else
                        sb.Append(sql, i, j - i + 1);
                    i = j;
                }
                else if (c == '?') sb.Append("@p").Append(++n);
                else if (c == '&') sb.Append("||");
                else sb.Append(c);
            }
            string s = Regex.Replace(sb.ToString(), @"\bDISTINCTROW\b", "DISTINCT", RegexOptions.IgnoreCase);
            // Only a TOP right after the opening SELECT becomes LIMIT; a TOP inside a subquery is
            // passed on unchanged, which SQLite does not accept.
            Match top = Regex.Match(s, @"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s+(\d+)\s", RegexOptions.IgnoreCase);
            if (top.Success) s = top.Groups[1].Value + s.Substring(top.Length) + " LIMIT " + top.Groups[2].Value;
            return s;
        }
    }

    internal partial class OleDbDataAdapter
    {
        private readonly OleDbCommand comando;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            comando = selectCommand;
        }

        // Come Jet: tabella "Table"; colonne ripetute nel risultato chiamate Tabella.Colonna.
        public int Fill(DataSet dataSet)
        {
            DataTable tabella = dataSet.Tables["Table"] ?? dataSet.Tables.Add("Table");
            // A closed connection makes this throw, while the real DbDataAdapter.Fill opens a
            // closed connection itself and closes it again.
            using (SqliteCommand cmd = comando.Sqlite())
            using (SqliteDataReader r = cmd.ExecuteReader())
            {
                int nc = r.FieldCount;
                string[] nomi = new string[nc];
                Type[] tipi = new Type[nc];
                for (int i = 0; i < nc; i++)
                {
                    nomi[i] = r.GetName(i);
                    if (!string.IsNullOrEmpty(r.GetDataTypeName(i))) tipi[i] = r.GetFieldType(i);
                }
                DataTable schema = null;
                string[] nomiSql = (string[])nomi.Clone();
                for (int i = 0; i < nc; i++)
                    if (Array.FindAll(nomiSql, x => string.Equals(x, nomiSql[i], StringComparison.OrdinalIgnoreCase)).Length > 1)
                    {
                        schema = schema ?? r.GetSchemaTable();
                        nomi[i] = schema.Rows[i]["BaseTableName"] + "." + nomiSql[i];
                    }
                List<object[]> righe = new List<object[]>();
                while (r.Read())
                {
                    object[] riga = new object[nc];
                    for (int i = 0; i < nc; i++)
                    {
                        if (r.IsDBNull(i)) { riga[i] = DBNull.Value; continue; }
                        try { riga[i] = r.GetValue(i); }
                        catch (FormatException) { riga[i] = Convert.ChangeType(r.GetString(i), tipi[i]); }
                    }
                    righe.Add(riga);
                }
                DataColumn[] colonne = new DataColumn[nc];
                for (int i = 0; i < nc; i++)
                {
                    colonne[i] = tabella.Columns[nomi[i]];
                    if (colonne[i] != null) continue;
                    Type t = tipi[i];
                    // Where SQLite reports no declared type, the column takes the type of its
                    // non-null values, or string if they differ or all are null.
                    if (t == null)
                        foreach (object[] riga in righe)
                            if (!(riga[i] is DBNull)) t = t == null || t == riga[i].GetType() ? riga[i].GetType() : typeof(string);
                    colonne[i] = tabella.Columns.Add(nomi[i], t ?? typeof(string));
                }
                tabella.BeginLoadData();
                foreach (object[] riga in righe)
                {
                    DataRow dr = tabella.NewRow();
                    for (int i = 0; i < nc; i++) dr[colonne[i]] = riga[i];
                    tabella.Rows.Add(dr);
                }
                tabella.EndLoadData();
                return righe.Count;
            }
        }
    }
}
