/*
 * Holds program-wide settings: communication parameters for each panel type in CommSettings, a
 * data path, a language index and lists of language strings. The constructor sizes CommSettings
 * from MAX_NUM_TIPI_CENTRALE, whose initializer sets it to 5 before the constructor body runs, and
 * gives each entry a new Locale. Changing that field later does not resize the array.
 */
namespace SmartLookConfig
{
    public class globaldatatype
    {
        public SerialTCPSettings[] CommSettings;
        public byte MAX_NUM_TIPI_CENTRALE = 5;
        public string path_data;
        public string indice_lingua;


        public globaldatatype()
        {
            StringheGlobali = new StringheGlobaliType();

            CommSettings = new SerialTCPSettings[MAX_NUM_TIPI_CENTRALE];
            // Indexing the array writes into each struct element in place, whereas a copy taken
            // into a local variable would not keep the change.
            for (byte i = 0; i < MAX_NUM_TIPI_CENTRALE; i++)
                CommSettings[i].SerialeLocale = new SerialTCPSettings.Locale();


        }

        public struct SerialTCPSettings
        {
            public int TipoComm;
            public byte SecureSI;
            public int LenFrame;
            public int MaxTent;
            public int TimeOut;
            public string IPAddress;
            public string UserNameTCP;
            public string PasswordTCP;
            public Locale SerialeLocale;

            public bool Convertitore;   // valido per aSA, vero se è con convertitore seriale/pstn, falso se è con modem usb/pstn (vecchio sistema)
            public short Livello;       // valido per aSA, livello 3/4/5

            //valido solo per aSA
            public struct Locale
            {
                public string NumPorta;
                public System.IO.Ports.StopBits StopBit;
                public System.IO.Ports.Handshake HandShake;
                public System.IO.Ports.Parity Parity;
                public int DataBits;
                public int BaudRate;
            }
        }

        /// <summary>
        /// Created in the constructor, so it is never null on a new instance.
        /// </summary>
        public StringheGlobaliType StringheGlobali;
        public class StringheGlobaliType
        {
            public System.Collections.ArrayList stringhelingua;
            public System.Collections.ArrayList stringhelinguaInd;

            public StringheGlobaliType()
            {
                stringhelingua = new System.Collections.ArrayList();
                stringhelinguaInd = new System.Collections.ArrayList();
            }
        }


    }
}
