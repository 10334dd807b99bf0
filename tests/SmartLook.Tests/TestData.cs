using System;
using System.IO;
using Mono.Data.Sqlite;

namespace SmartLook.Tests
{
    // Shared by every test class: a fresh data folder with SmartLook.mdb made from data/SmartLook.sql.
    internal static class TestData
    {
        static readonly string[] Sottocartelle = { "Maps", "GroupObjects", "Pages", "Wav", "Log", "Rpt", "install", "Drivers" };

        // Makes the folder, points MyModule.gPercorsoData() at it (SMARTLOOK_DATA) and returns it (no trailing separator).
        public static string NuovaCartellaDati()
        {
            string dir = Path.Combine(Path.GetTempPath(), "smartlook-" + Guid.NewGuid().ToString("N"));
            foreach (string s in Sottocartelle) Directory.CreateDirectory(Path.Combine(dir, s));
            Esegui(dir, File.ReadAllText(FileSql()), false);
            Environment.SetEnvironmentVariable("SMARTLOOK_DATA", dir);
            return dir;
        }

        // Runs SQL (several statements allowed) on the folder's SmartLook.mdb, e.g. to add rows.
        public static void Esegui(string dir, string sql) => Esegui(dir, sql, true);

        // First column of the first row, or null.
        public static object Valore(string dir, string sql)
        {
            using (var cn = Apri(dir, true))
            using (var cmd = new SqliteCommand(sql, cn))
            {
                object v = cmd.ExecuteScalar();
                return v is DBNull ? null : v;
            }
        }

        static void Esegui(string dir, string sql, bool esistente)
        {
            using (var cn = Apri(dir, esistente))
            using (var cmd = new SqliteCommand(sql, cn)) cmd.ExecuteNonQuery();
        }

        static SqliteConnection Apri(string dir, bool esistente)
        {
            var cn = new SqliteConnection("Data Source=" + Path.Combine(dir, "SmartLook.mdb") + (esistente ? ";FailIfMissing=True" : ""));
            cn.Open();
            return cn;
        }

        static string FileSql()
        {
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "data", "SmartLook.sql"))) return Path.Combine(d.FullName, "data", "SmartLook.sql");
            throw new FileNotFoundException("data/SmartLook.sql");
        }
    }
}
