namespace SmartLookConfig
{
    /// <summary>
    /// Ricerca delle stringhe in lingua caricate da frmMain.CaricaFileLingua: stringhelinguaInd tiene le chiavi
    /// ("sezione.indice", o solo "sezione" per le stringhe senza indice), stringhelingua i testi nella stessa posizione.
    /// </summary>
    public static class StringheFunct
    {
        public static string CercaStringa(int Sezione, globaldatatype.StringheGlobaliType Stringhe)
        {
            return Cerca(Sezione.ToString(), Stringhe, false);
        }

        /// <summary>
        /// SegnalaMancante: una stringa assente torna come "[sezione.indice]" invece che vuota.
        /// </summary>
        public static string CercaStringa(int Sezione, globaldatatype.StringheGlobaliType Stringhe, int Indice, bool SegnalaMancante = false)
        {
            return Cerca(Sezione + "." + Indice, Stringhe, SegnalaMancante);
        }

        private static string Cerca(string Chiave, globaldatatype.StringheGlobaliType Stringhe, bool SegnalaMancante)
        {
            int i = Stringhe.stringhelinguaInd.IndexOf(Chiave);
            if (i >= 0)
                return (string)Stringhe.stringhelingua[i];
            return SegnalaMancante ? "[" + Chiave + "]" : "";
        }
    }
}
