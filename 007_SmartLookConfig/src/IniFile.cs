/*
 * Reads and writes single keys of an INI file, holding no state but the path. Each call rereads
 * the whole file into a list of lines, finds the key with TrovaChiave, and a write then rewrites
 * the whole file, so edits made by other programs between calls are seen.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartLookConfig
{
    /// <summary>
    /// File .ini ([sezione], chiave=valore), letto e scritto come GetPrivateProfileString/WritePrivateProfileString:
    /// sezioni e chiavi senza distinzione di maiuscole, "" per una chiave assente.
    /// </summary>
    internal class IniFile
    {
        public string path;

        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        public string IniReadValue(string Section, string Key)
        {
            List<string> righe = Leggi();
            int i = TrovaChiave(righe, Section, Key);
            // The value is everything after the first '=', trimmed. For example, " Porta = 5020 "
            // gives "5020".
            return i < 0 ? "" : righe[i].Substring(righe[i].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Sostituisce la chiave, o la aggiunge in fondo alla sezione, o aggiunge la sezione in fondo al file;
        /// con Value null toglie la chiave.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> righe = Leggi();
            int i = TrovaChiave(righe, Section, Key);
            if (i >= 0 && Value == null)
                righe.RemoveAt(i);
            else if (i >= 0)
                righe[i] = Key + "=" + Value;
            else if (Value != null)
            {
                int s = righe.FindIndex(r => IsSezione(r, Section));
                if (s < 0)
                {
                    righe.Add("[" + Section + "]");
                    righe.Add(Key + "=" + Value);
                }
                else
                {
                    // Walk to the next line starting with '[', then back over blank lines, so the
                    // new key follows the section's last entry and not its blank separator. For
                    // example, with [A], x=1, "", [B] and s=0, fine goes to 3, steps back to 2,
                    // and the key is inserted at 2.
                    int fine = s + 1;
                    while (fine < righe.Count && !righe[fine].Trim().StartsWith("[")) fine++;
                    while (fine > s + 1 && righe[fine - 1].Trim() == "") fine--;
                    righe.Insert(fine, Key + "=" + Value);
                }
            }
            // The file is rewritten even when nothing changed, as with a null Value for an absent
            // key.
            File.WriteAllLines(path, righe);
        }

        private List<string> Leggi()
        {
            // A missing file reads as empty, so the first write creates it.
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
        }

        private static bool IsSezione(string riga, string Section)
        {
            return string.Equals(riga.Trim(), "[" + Section + "]", StringComparison.OrdinalIgnoreCase);
        }

        private static int TrovaChiave(List<string> righe, string Section, string Key)
        {
            bool dentro = false;
            // Only the first match counts, so later duplicates are ignored. Keys above any section
            // header never match, and lines with no '=' or with '=' at the start are skipped.
            for (int i = 0; i < righe.Count; i++)
            {
                string r = righe[i].Trim();
                if (r.StartsWith("["))
                    dentro = IsSezione(r, Section);
                else if (dentro && r.IndexOf('=') > 0 && string.Equals(r.Substring(0, r.IndexOf('=')).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
