/*
 * Polls a control panel and its zones over a serial or TCP Channel, and forwards their status to a
 * listener on the local machine. It also carries out commands that arrive on a second port. After
 * construction, Connetti looks up the two ports and starts a ServerClass whose messages reach
 * ElaboraRichiesta. Esegui then starts a thread that builds NetStruct from the database and
 * repeats panel and zone polling, with a 100 ms pause between cycles. Each poll decodes four
 * status bytes into flags, and SendMessage forwards a flag only when it differs from the value
 * kept in StateMonitor. The static Semaforo keeps polling reads (shared) apart from commands and
 * version reads (exclusive) on the channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using TalmenexNetLib;

namespace LorvaRa
{
    class Driver
    {
        /// <summary>
        /// Status constants come in triples. The plain name is the state index sent as the IDCtr
        /// field of SendMessage, and its _VAL_ pair gives the value strings, 0 for off and 1 for
        /// on. ZONAC and ZONAIO use indices 0 to 9 for the same states. The CENTRALE group moves
        /// those states up by one, because its index 0 is the communication state, and adds indices
        /// 11 to 14.
        /// </summary>
        public const byte ZONAC_STATO_ALLARME = 0;
        public const byte ZONAC_STATO_ALLARME_VAL_OFF = 0;
        public const byte ZONAC_STATO_ALLARME_VAL_ON = 1;
        public const byte ZONAC_STATO_ALLARMEGAS = 1;
        public const byte ZONAC_STATO_ALLARMEGAS_VAL_OFF = 0;
        public const byte ZONAC_STATO_ALLARMEGAS_VAL_ON = 1;
        public const byte ZONAC_STATO_PREALLARME = 2;
        public const byte ZONAC_STATO_PREALLARME_VAL_OFF = 0;
        public const byte ZONAC_STATO_PREALLARME_VAL_ON = 1;
        public const byte ZONAC_STATO_PREALLARMEGAS = 3;
        public const byte ZONAC_STATO_PREALLARMEGAS_VAL_OFF = 0;
        public const byte ZONAC_STATO_PREALLARMEGAS_VAL_ON = 1;
        public const byte ZONAC_STATO_GUASTO = 4;
        public const byte ZONAC_STATO_GUASTO_VAL_OFF = 0;
        public const byte ZONAC_STATO_GUASTO_VAL_ON = 1;
        public const byte ZONAC_STATO_ESCLUSIONE = 5;
        public const byte ZONAC_STATO_ESCLUSIONE_VAL_OFF = 0;
        public const byte ZONAC_STATO_ESCLUSIONE_VAL_ON = 1;
        public const byte ZONAC_STATO_TEST = 6;
        public const byte ZONAC_STATO_TEST_VAL_OFF = 0;
        public const byte ZONAC_STATO_TEST_VAL_ON = 1;
        public const byte ZONAC_STATO_WATERFLOW = 7;
        public const byte ZONAC_STATO_WATERFLOW_VAL_OFF = 0;
        public const byte ZONAC_STATO_WATERFLOW_VAL_ON = 1;
        public const byte ZONAC_STATO_SUPERVISORY = 8;
        public const byte ZONAC_STATO_SUPERVISORY_VAL_OFF = 0;
        public const byte ZONAC_STATO_SUPERVISORY_VAL_ON = 1;
        public const byte ZONAC_STATO_CLASSCHANGE = 9;
        public const byte ZONAC_STATO_CLASSCHANGE_VAL_OFF = 0;
        public const byte ZONAC_STATO_CLASSCHANGE_VAL_ON = 1;
        /// <summary>
        /// Indices for the ZoneIO part of each zone, sent under template IDs from 81100 upward by
        /// notifica_evento_zona; the numbering matches the ZONAC set.
        /// </summary>
        public const byte ZONAIO_STATO_ALLARME = 0;
        public const byte ZONAIO_STATO_ALLARME_VAL_OFF = 0;
        public const byte ZONAIO_STATO_ALLARME_VAL_ON = 1;
        public const byte ZONAIO_STATO_ALLARMEGAS = 1;
        public const byte ZONAIO_STATO_ALLARMEGAS_VAL_OFF = 0;
        public const byte ZONAIO_STATO_ALLARMEGAS_VAL_ON = 1;
        public const byte ZONAIO_STATO_PREALLARME = 2;
        public const byte ZONAIO_STATO_PREALLARME_VAL_OFF = 0;
        public const byte ZONAIO_STATO_PREALLARME_VAL_ON = 1;
        public const byte ZONAIO_STATO_PREALLARMEGAS = 3;
        public const byte ZONAIO_STATO_PREALLARMEGAS_VAL_OFF = 0;
        public const byte ZONAIO_STATO_PREALLARMEGAS_VAL_ON = 1;
        public const byte ZONAIO_STATO_GUASTO = 4;
        public const byte ZONAIO_STATO_GUASTO_VAL_OFF = 0;
        public const byte ZONAIO_STATO_GUASTO_VAL_ON = 1;
        public const byte ZONAIO_STATO_ESCLUSIONE = 5;
        public const byte ZONAIO_STATO_ESCLUSIONE_VAL_OFF = 0;
        public const byte ZONAIO_STATO_ESCLUSIONE_VAL_ON = 1;
        public const byte ZONAIO_STATO_TEST = 6;
        public const byte ZONAIO_STATO_TEST_VAL_OFF = 0;
        public const byte ZONAIO_STATO_TEST_VAL_ON = 1;
        public const byte ZONAIO_STATO_WATERFLOW = 7;
        public const byte ZONAIO_STATO_WATERFLOW_VAL_OFF = 0;
        public const byte ZONAIO_STATO_WATERFLOW_VAL_ON = 1;
        public const byte ZONAIO_STATO_SUPERVISORY = 8;
        public const byte ZONAIO_STATO_SUPERVISORY_VAL_OFF = 0;
        public const byte ZONAIO_STATO_SUPERVISORY_VAL_ON = 1;
        public const byte ZONAIO_STATO_CLASSCHANGE = 9;
        public const byte ZONAIO_STATO_CLASSCHANGE_VAL_OFF = 0;
        public const byte ZONAIO_STATO_CLASSCHANGE_VAL_ON = 1;
        /// <summary>
        /// Panel-level indices, all sent under template ID 80001. Communication is the only state
        /// whose values are named OK (0) and KO (1). Because SendMessage does not forward a first
        /// value of "0", the first OK after start-up is recorded but not sent, while a first KO is
        /// sent.
        /// </summary>
        public const byte CENTRALE_STATO_COMUNICAZIONE = 0;
        public const byte CENTRALE_STATO_COMUNICAZIONE_VAL_OK = 0;
        public const byte CENTRALE_STATO_COMUNICAZIONE_VAL_KO = 1;
        public const byte CENTRALE_STATO_ALLARME = 1;
        public const byte CENTRALE_STATO_ALLARME_VAL_OFF = 0;
        public const byte CENTRALE_STATO_ALLARME_VAL_ON = 1;
        public const byte CENTRALE_STATO_ALLARMEGAS = 2;
        public const byte CENTRALE_STATO_ALLARMEGAS_VAL_OFF = 0;
        public const byte CENTRALE_STATO_ALLARMEGAS_VAL_ON = 1;
        public const byte CENTRALE_STATO_PREALLARME = 3;
        public const byte CENTRALE_STATO_PREALLARME_VAL_OFF = 0;
        public const byte CENTRALE_STATO_PREALLARME_VAL_ON = 1;
        public const byte CENTRALE_STATO_PREALLARMEGAS = 4;
        public const byte CENTRALE_STATO_PREALLARMEGAS_VAL_OFF = 0;
        public const byte CENTRALE_STATO_PREALLARMEGAS_VAL_ON = 1;
        public const byte CENTRALE_STATO_GUASTO = 5;
        public const byte CENTRALE_STATO_GUASTO_VAL_OFF = 0;
        public const byte CENTRALE_STATO_GUASTO_VAL_ON = 1;
        public const byte CENTRALE_STATO_ESCLUSIONE = 6;
        public const byte CENTRALE_STATO_ESCLUSIONE_VAL_OFF = 0;
        public const byte CENTRALE_STATO_ESCLUSIONE_VAL_ON = 1;
        public const byte CENTRALE_STATO_TEST = 7;
        public const byte CENTRALE_STATO_TEST_VAL_OFF = 0;
        public const byte CENTRALE_STATO_TEST_VAL_ON = 1;
        public const byte CENTRALE_STATO_WATERFLOW = 8;
        public const byte CENTRALE_STATO_WATERFLOW_VAL_OFF = 0;
        public const byte CENTRALE_STATO_WATERFLOW_VAL_ON = 1;
        public const byte CENTRALE_STATO_SUPERVISORY = 9;
        public const byte CENTRALE_STATO_SUPERVISORY_VAL_OFF = 0;
        public const byte CENTRALE_STATO_SUPERVISORY_VAL_ON = 1;
        public const byte CENTRALE_STATO_CLASSCHANGE = 10;
        public const byte CENTRALE_STATO_CLASSCHANGE_VAL_OFF = 0;
        public const byte CENTRALE_STATO_CLASSCHANGE_VAL_ON = 1;
        public const byte CENTRALE_STATO_SILENCE = 11;
        public const byte CENTRALE_STATO_SILENCE_VAL_OFF = 0;
        public const byte CENTRALE_STATO_SILENCE_VAL_ON = 1;
        public const byte CENTRALE_STATO_ESCLDIALLER = 12;
        public const byte CENTRALE_STATO_ESCLDIALLER_VAL_OFF = 0;
        public const byte CENTRALE_STATO_ESCLDIALLER_VAL_ON = 1;
        public const byte CENTRALE_STATO_DAYNIGHT = 13;
        public const byte CENTRALE_STATO_DAYNIGHT_VAL_OFF = 0;
        public const byte CENTRALE_STATO_DAYNIGHT_VAL_ON = 1;
        public const byte CENTRALE_STATO_MAINFAULT = 14;
        public const byte CENTRALE_STATO_MAINFAULT_VAL_OFF = 0;
        public const byte CENTRALE_STATO_MAINFAULT_VAL_ON = 1;
        /// <summary>
        /// ESTINZIONE indices, sent under template ID 82000 and only when
        /// NetStruct[0].SchedaEstinzione is true.
        /// </summary>
        public const byte ESTINZIONE_STATO_ESTINZIONE = 0;
        public const byte ESTINZIONE_STATO_ESTINZIONE_VAL_OFF = 0;
        public const byte ESTINZIONE_STATO_ESTINZIONE_VAL_ON = 1;
        public const byte ESTINZIONE_STATO_PREESTINZIONE = 1;
        public const byte ESTINZIONE_STATO_PREESTINZIONE_VAL_OFF = 0;
        public const byte ESTINZIONE_STATO_PREESTINZIONE_VAL_ON = 1;
        public const byte ESTINZIONE_STATO_GUASTO = 2;
        public const byte ESTINZIONE_STATO_GUASTO_VAL_OFF = 0;
        public const byte ESTINZIONE_STATO_GUASTO_VAL_ON = 1;
        public const byte ESTINZIONE_STATO_PRESSOSTATO = 3;
        public const byte ESTINZIONE_STATO_PRESSOSTATO_VAL_OFF = 0;
        public const byte ESTINZIONE_STATO_PRESSOSTATO_VAL_ON = 1;
        public const byte ESTINZIONE_STATO_ESCLESTINZIONE = 4;
        public const byte ESTINZIONE_STATO_ESCLESTINZIONE_VAL_OFF = 0;
        public const byte ESTINZIONE_STATO_ESCLESTINZIONE_VAL_ON = 1;
        public const byte ESTINZIONE_STATO_ESCLESTINZIONEMANUALE = 5;
        public const byte ESTINZIONE_STATO_ESCLESTINZIONEMANUALE_VAL_OFF = 0;
        public const byte ESTINZIONE_STATO_ESCLESTINZIONEMANUALE_VAL_ON = 1;
        public const byte ESTINZIONE_STATO_ESCLESTINZIONEAUTOMATICA = 6;
        public const byte ESTINZIONE_STATO_ESCLESTINZIONEAUTOMATICA_VAL_OFF = 0;
        public const byte ESTINZIONE_STATO_ESCLESTINZIONEAUTOMATICA_VAL_ON = 1;
        public const byte ESTINZIONE_STATO_FLUSSORILEVATO = 7;
        public const byte ESTINZIONE_STATO_FLUSSORILEVATO_VAL_OFF = 0;
        public const byte ESTINZIONE_STATO_FLUSSORILEVATO_VAL_ON = 1;
        public const byte ESTINZIONE_STATO_CONFERMAESTINZIONE = 8;
        public const byte ESTINZIONE_STATO_CONFERMAESTINZIONE_VAL_OFF = 0;
        public const byte ESTINZIONE_STATO_CONFERMAESTINZIONE_VAL_ON = 1;
        public const byte ESTINZIONE_STATO_ESTINZIONEMANUALE = 9;
        public const byte ESTINZIONE_STATO_ESTINZIONEMANUALE_VAL_OFF = 0;
        public const byte ESTINZIONE_STATO_ESTINZIONEMANUALE_VAL_ON = 1;
        public const byte ESTINZIONE_STATO_BLOCCOESTINZIONE = 10;
        public const byte ESTINZIONE_STATO_BLOCCOESTINZIONE_VAL_OFF = 0;
        public const byte ESTINZIONE_STATO_BLOCCOESTINZIONE_VAL_ON = 1;

        /// <summary>
        /// PORT_R is the port the ServerClass listens on for requests; PORT_S is the port on IP
        /// that SendMessage and SendControlMessage send to. Both are set by Connetti and stay 0
        /// until then.
        /// </summary>
        public int PORT_R;
        public int PORT_S;
        /// <summary>
        /// Set after the first false result from Cli.SendMessage, so that dialog appears once per
        /// Driver; the exception branch in SendMessage shows its dialog without checking or setting
        /// this flag.
        /// </summary>
        public bool bWarning;

        public byte gTipoConnessione; //0:RS232, 1:TCPIP.
        public string gAddrConnessione; //CommPort, TcpDest.
        /// <summary>
        /// Thread running DoWork; created by Esegui and joined by Stop.
        /// </summary>
        private Thread DoWorkthread;
        
        /// <summary>
        /// Created by Connetti; its IncomingMessage event is routed to OnIncomingMessage.
        /// </summary>
        private ServerClass Srv = null;

        /// <summary>
        /// Per-panel configuration from the database: the panel's address, whether its status is
        /// polled, which of its 36 zones have a ZoneC or ZoneIO part, and whether the ESTINZIONE
        /// flags apply.
        /// </summary>
        public struct NetConf
        {
          /// <summary>
          /// -1 until LeggiConfigurazioneRete fills it; it is then passed as the logical panel ID
          /// in every message and state key for this entry.
          /// </summary>
          public Int16 DeviceAddress;
          /// <summary>
          /// True only when a template set was found for the panel; do_polling_StatoCentrale skips
          /// entries where it is false.
          /// </summary>
          public Boolean StatoCentrale;
          /// <summary>
          /// Index j-1 holds zone j; do_polling_StatoZone polls a zone when either this array or
          /// ZoneIO has it set.
          /// </summary>
          public Boolean[] ZoneC;
          public Boolean[] ZoneIO;
          /// <summary>
          /// Decides whether the ESTINZIONE flags are decoded and sent; notifica_evento_centrale
          /// reads it from entry 0 only.
          /// </summary>
          public Boolean SchedaEstinzione;
        }
        
        /// <summary>
        /// Sized by InizializzaStrutturaRete from the database count. Only element 0 is filled by
        /// LeggiConfigurazioneRete, so the other entries keep every flag false and are never
        /// polled.
        /// </summary>
        public NetConf[] NetStruct;

        /// <summary>
        /// Builds a one-bit mask with SetBit and checks that the same bit is set in thebyte.
        /// Example: thebyte 0x12 and quale 4 give mask 0x10, and 0x12 &amp; 0x10 == 0x10, so the
        /// result is true. Callers pass 0 to 7. For quale 8 to 31 the shifted bit falls outside the
        /// byte, the mask becomes 0, and the test returns true.
        /// </summary>
        public bool IsBitSet(byte thebyte, byte quale)
        {
          byte appo = 0;

            appo = SetBit(appo, quale, true);

            if ((appo & thebyte) == appo)
            {
                return true;
            }
            
            return false;
        }

        public void InviaMessaggio(byte Address, Int16 mpNo, byte State, byte Val) 
        {
        }

        public void InviaMessaggio(byte Address, Int16 mpNo, byte State, byte Val, string txt1, string txt2, string txt3, string txt4, string txt5) 
        {
        }

        /// <summary>
        /// Shifts 1 left by quale to make the mask. It then ORs the mask in to set the bit, or ANDs
        /// with its complement to clear it. Example: thebyte 0x0F, quale 2 and On false give mask
        /// 0x04, complement 0xFB, and result 0x0B.
        /// </summary>
        public Byte SetBit(Byte thebyte, Byte quale, bool On)
        {
            byte appo = 1;
            appo <<= quale;

            if (On)
            {
                return ((byte)(thebyte | appo));
            }
            
            appo = (byte)~appo;

            return (byte)(thebyte & appo);
        }

        /// <summary>
        /// Opens the channel used for commands and version reads. For serial (gTipoConnessione 0)
        /// it calls open until the call returns a non-negative code, at most TRIES times: with
        /// TRIES 6 the counter check passes for 0 to 5, giving six attempts, and with TRIES 0 no
        /// attempt is made and the result is false. For any other type it opens once and does not
        /// check the return code. Any exception gives false.
        /// </summary>
        private Boolean ApriCanaleComando(ref Channel Canale) 
        {
            try
            {
                if (gTipoConnessione == 0)
                {
                    int rc = -1;
                    int tentativi = 0;

                    while (rc < 0 && tentativi++ < TRIES)
                    {
                        rc = Canale.open(0, gAddrConnessione, TRIES, 100, TIMEOUT_LETTURA, SLEEP_TENTATIVO);
                    }

                    if (rc < 0)
                    {
                        return false;
                    }
                }
                else
                {
                    Canale.open(1, gAddrConnessione, TRIES, 100, TIMEOUT_LETTURA, SLEEP_TENTATIVO);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        
        /// <summary>
        /// Opens the channel for polling with a single open call whose return code is not checked.
        /// True therefore means only that no exception was thrown; the caller relies on the result
        /// of the read that follows.
        /// </summary>
        private Boolean ApriCanale(ref Channel Canale) 
        {
            try
            {
                if (gTipoConnessione == 0)
                {
                    Canale.open(0, gAddrConnessione, TRIES, 100, TIMEOUT_LETTURA,SLEEP_TENTATIVO);
                }
                else
                {
                    Canale.open(1, gAddrConnessione, TRIES, 100, TIMEOUT_LETTURA, SLEEP_TENTATIVO);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Allocates NetStruct with one entry per panel that the database counts for gIDRete. Each
        /// entry is reset to address -1, not polled, and 36 cleared flags for each zone kind.
        /// DoWork calls this before LeggiConfigurazioneRete, which writes into entry 0.
        /// </summary>
        public void InizializzaStrutturaRete()
        {
          int i = 0;
          int j = 0;
            ClassDataBase DB = new ClassDataBase(gPercorsoData);
            int lenNetStruct = DB.NumeroCentraliSuRete(gIDRete);

            DB = null;

            // LeggiConfigurazioneRete writes element 0 directly, so it needs this array to have at
            // least one entry.
            NetStruct = new NetConf[lenNetStruct];

            for (i = 0; i < lenNetStruct; i++)
            {
                NetStruct[i].DeviceAddress = -1;
                NetStruct[i].StatoCentrale = false;

                // 36 zones per kind; the template ID blocks in EsisteInConf and the 1-based loop
                // in do_polling_StatoZone both follow this length.
                NetStruct[i].ZoneC = new Boolean[36];
                j = 0;
                for (; j < NetStruct[i].ZoneC.Length; j++)
                {
                    NetStruct[i].ZoneC[j] = false;
                }

                NetStruct[i].ZoneIO = new Boolean[36];
                j = 0;
                for (; j < NetStruct[i].ZoneIO.Length; j++)
                {
                    NetStruct[i].ZoneIO[j] = false;
                }

                NetStruct[i].SchedaEstinzione = false;
            }
        }

        /// <summary>
        /// Reports whether the template table has a row for a zone part or for the board. Template
        /// IDs come in blocks of ten per zone. Type 0 uses 48580 + 10*nzona, so zone index 0 gives
        /// 48580 and 35 gives 48930. Type 1 continues at 48940 + 10*nzona, up to 49290. Type 2
        /// checks the single ID 49300 and ignores nzona. Any other type leaves Zona null and
        /// returns false.
        /// </summary>
        private Boolean EsisteInConf(int nzona, DataSet dsTemplate, Byte Tipo)
        {
            DataRow[] Zona = null;
                      
            switch (Tipo)
            {
                case 0:
                    Zona = dsTemplate.Tables[0].Select("IDTemplate = " + (48580 + (10 * nzona)).ToString());
                    break;

                case 1:
                    Zona = dsTemplate.Tables[0].Select("IDTemplate = " + (48940 + (10 * nzona)).ToString());
                    break;

                case 2:
                    Zona = dsTemplate.Tables[0].Select("IDTemplate = 49300");
                    break;
            }

            if (Zona != null && Zona.Length > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Fills entry 0 from the database. The main panel's IDCentrale becomes DeviceAddress, or 0
        /// when no dataset comes back, and that address then selects the template set. When a
        /// template set exists, the panel is marked for polling and each zone flag and the board
        /// flag are set through EsisteInConf. When none exists, entry 0 stays unpolled and the
        /// DoWork loop polls nothing.
        /// </summary>
        public void LeggiConfigurazioneRete()
        {
            ClassDataBase DB = new ClassDataBase(gPercorsoData);

            DataSet dsCentralPrinc = DB.LeggiInfoCentralePrincipaleRete(Convert.ToInt32(gIDRete));
            int i;

            if (dsCentralPrinc != null)
            {
                NetStruct[0].DeviceAddress = Convert.ToInt16(dsCentralPrinc.Tables[0].Rows[0]["IDCentrale"]);
            }
            else
            {
                NetStruct[0].DeviceAddress = 0;
            }

            // The address is passed as text; the fallback address 0 from above goes through the
            // same lookup.
            DataSet dsTemplate = DB.LeggiIDTemplate(NetStruct[0].DeviceAddress.ToString());

            if (dsTemplate != null)
            {
                // Marks entry 0 for do_polling_StatoCentrale; zones are marked one by one below.
                NetStruct[0].StatoCentrale = true;

                i = 0;
                for (; i < NetStruct[0].ZoneC.Length; i++)
                {
                    NetStruct[0].ZoneC[i] = EsisteInConf(i, dsTemplate, 0);
                }

                i = 0;
                for (; i < NetStruct[0].ZoneIO.Length; i++)
                {
                    NetStruct[0].ZoneIO[i] = EsisteInConf(i, dsTemplate, 1);
                }

                // i equals ZoneIO.Length here, but type 2 ignores the zone index.
                NetStruct[0].SchedaEstinzione = EsisteInConf(i, dsTemplate, 2);
            }
        }

        /// <summary>
        /// Channel open settings passed to every open call; the constructor overwrites these
        /// initial values, from OptCom or with the same defaults.
        /// </summary>
        public Byte TRIES = 6;
        public Int32 TIMEOUT_LETTURA = 8000;
        public Int32 SLEEP_TENTATIVO = 3500;

        /// <summary>
        /// Returns 0 for mpNo from 1 to 120, and 1 for every other value, including 0 and
        /// negatives.
        /// </summary>
        public static int TrovaIndiceZone(Int16 mpNo)
        {
            if (mpNo >= 1 & mpNo <= 120)
            {
                return 0;
            }
            return 1;

        }

        /// <summary>
        /// Maps mpNo to a position within 120-wide blocks that start at 101: 105 gives 4 and 221
        /// gives 0. C# keeps the sign of the dividend, so values below 101 give negative results;
        /// for example, 50 gives -51.
        /// </summary>
        public static int TrovaIndiceZona(Int16 mpNo)
        {
            return (((mpNo - 101) % (120)));
        }

        /// <summary>
        /// Splits mpNo into its thousand block and a 50-wide band within it, and returns block*6 +
        /// band. Example: 2075 gives Zona 1, currdb 2001, remainder 74, band 1, and result 1 + 5 +
        /// 1 = 7. For an exact thousand such as 2000 the remainder is mpNo itself, so no band
        /// matches and the band stays 0. Remainders of 255 and above also leave band 0, and mpNo
        /// below 1000 gives Zona -1 and a result of -6.
        /// </summary>
        public static int TrovaIndicePunti(Int16 mpNo)
        {
            int Zona = 0;
            int puntieri = 0;
            int currdb = 0;
            int mpNoModulo = 0;

            Zona = mpNo / 1000 - 1;
            currdb = (Zona + 1) * 1000 + 1;
            mpNoModulo = mpNo % currdb;

            if ((mpNoModulo >= 0) & (mpNoModulo < 50))
            {
                puntieri = 0;
            }
            if ((mpNoModulo >= 50) & (mpNoModulo < 100))
            {
                puntieri = 1;
            }
            if ((mpNoModulo >= 100) & (mpNoModulo < 150))
            {
                puntieri = 2;
            }
            if ((mpNoModulo >= 150) & (mpNoModulo < 200))
            {
                puntieri = 3;
            }
            if ((mpNoModulo >= 200) & (mpNoModulo < 250))
            {
                puntieri = 4;
            }
            if ((mpNoModulo >= 250) & (mpNoModulo < 255))
            {
                puntieri = 5;
            }

            return Zona + (5 * Zona) + puntieri;
        }

        /// <summary>
        /// Returns the position of mpNo within its 50-wide band, counted from one past the
        /// thousand: 2075 gives (2075 % 2001) % 50 = 24. An exact multiple of 1000, including 0, is
        /// below currdb and returns -1.
        /// </summary>
        public static int TrovaIndicePunto(Int16 mpNo)
        {
            int Zona = 0;
            int currdb = 0;
            int indice = 0;

            Zona = mpNo / 1000;
            currdb = (Zona * 1000) + 1;
            if (mpNo >= currdb)
            {
                indice = (mpNo % currdb) % 50;
            }
            else
            {
                indice = -1;
            }
            return indice;
        }

        /// <summary>
        /// Holds the last value forwarded for each key of the form
        /// IDRete#IDCentraleLogica#IDTemplate#IDCtr. SendMessage compares against it to forward
        /// only changes, and puts the old entry back when a send fails.
        /// </summary>
        public Dictionary<string, string> StateMonitor = new Dictionary<string, string>();

        #region MyRegion
        /// <summary>
        /// Panel flags that notifica_evento_centrale decodes from bytes 0 and 1 of the status
        /// reply; each flag maps to one CENTRALE_STATO index.
        /// </summary>
        public struct PanelState
        {
            public Boolean Allarme;
            public Boolean PreAllarme;
            public Boolean PreAllarmeGas;
            public Boolean Guasto;
            public Boolean Esclusione;
            public Boolean Test;
            public Boolean WaterFlow;
            public Boolean Supervisory;
            public Boolean ClassChange;
            public Boolean AllarmeGas;
            public Boolean Silence;
            public Boolean EscDialler;
            public Boolean DayNight;
            public Boolean MainFault;
        }

        /// <summary>
        /// Flags for the ZoneC part of a zone, decoded from bytes 1 and 0 of the zone reply.
        /// </summary>
        public struct ZoneCState
        {
            public Boolean Allarme;
            public Boolean PreAllarme;
            public Boolean PreAllarmeGas;
            public Boolean Guasto;
            public Boolean Esclusione;
            public Boolean Test;
            public Boolean WaterFlow;
            public Boolean Supervisory;
            public Boolean ClassChange;
            public Boolean AllarmeGas;
        }

        /// <summary>
        /// Same layout as ZoneCState, decoded from bytes 3 and 2 of the same zone reply.
        /// </summary>
        public struct ZoneIOState
        {
            public Boolean Allarme;
            public Boolean PreAllarme;
            public Boolean PreAllarmeGas;
            public Boolean Guasto;
            public Boolean Esclusione;
            public Boolean Test;
            public Boolean WaterFlow;
            public Boolean Supervisory;
            public Boolean ClassChange;
            public Boolean AllarmeGas;
        }

        /// <summary>
        /// Flags decoded from bytes 3 and 2 of the panel reply; they are filled and sent only when
        /// entry 0 has SchedaEstinzione set.
        /// </summary>
        public struct ExtinsionState
        {
            public Boolean Estinzione;
            public Boolean PreEstinzione;
            public Boolean Guasto;
            public Boolean Pressostato;
            public Boolean EsclusioneEstinzione;
            public Boolean EsclusioneEstinzioneManuale;
            public Boolean EsclusioneEstinzioneAutomatica;
            public Boolean FlussoRilevato;
            public Boolean ConfermaEstinzione;
            public Boolean EstinzioneManuale;
            public Boolean BloccoEstinsioone;
        }
        #endregion

        /// <summary>
        /// Database path passed to every ClassDataBase created in this class.
        /// </summary>
        private string gPercorsoData = "";
        /// <summary>
        /// Network ID. Connetti and LeggiConfigurazioneRete convert it with Convert.ToInt32, so it
        /// must hold a number. It is also the first field of every state key and outgoing message.
        /// </summary>
        private string gIDRete = "";

        /// <summary>
        /// Passed to the database port lookup in Connetti, for both the R and the S port.
        /// </summary>
        private Int32 PortaPartenza = 5020;
        
        /// <summary>
        /// Loop flag for DoWork. Esegui sets it and Stop clears it, and the loop checks it only
        /// between full polling cycles.
        /// </summary>
        private Boolean bContinua = true;

        /// <summary>
        /// Host that SendMessage and SendControlMessage send to; the constructor sets it to the
        /// loopback address.
        /// </summary>
        private string IP = "";

        private ClientClass Cli = new ClientClass();

        /// <summary>
        /// Stores the connection settings and parses OptCom. OptCom must be empty or hold exactly
        /// three '#'-separated numbers, in the order: tries, retry sleep, read timeout. Example:
        /// "4#2000#6000" gives TRIES 4, SLEEP_TENTATIVO 2000 and TIMEOUT_LETTURA 6000. Any other
        /// field count falls back to 6, 3500 and 8000. A non-numeric field, or a tries value above
        /// 255, makes Convert throw out of the constructor. No connection is opened here.
        /// </summary>
        public Driver(string PercorsoData, string IDRete, Byte TipoConnessione, String AddrConnessione, string OptCom)
        {
            gPercorsoData = PercorsoData;
            gIDRete = IDRete;
            gTipoConnessione = TipoConnessione;
            gAddrConnessione = AddrConnessione;

            // Trim is called directly on OptCom, so a null value throws here.
            if (OptCom.Trim() == "")
            {
                TRIES = 6;
                TIMEOUT_LETTURA = 8000;
                SLEEP_TENTATIVO = 3500;
            }
            else
            {
                String[] OPT = OptCom.Split(('#'));
                if (OPT.Length == 3)
                {
                    TRIES = Convert.ToByte(OPT[0]);
                    SLEEP_TENTATIVO = Convert.ToInt32(OPT[1]);
                    TIMEOUT_LETTURA = Convert.ToInt32(OPT[2]);
                }
                else
                {
                    TRIES = 6;
                    TIMEOUT_LETTURA = 8000;
                    SLEEP_TENTATIVO = 3500;
                }
            }

            LibraryClass Lib = new LibraryClass();

            IP = "127.0.0.1";
        }

        /// <summary>
        /// Resolves PORT_R and PORT_S from the database, then starts the ServerClass on PORT_R and
        /// routes its messages to OnIncomingMessage. Sends go to PORT_S, which is 0 until this
        /// runs, so it needs to come before Esegui. A port that is still 0 after all lookups is
        /// used as it is.
        /// </summary>
        public void Connetti()
        {
            ClassDataBase DB = new ClassDataBase(gPercorsoData);
            int i = 0;

            PORT_R = DB.TrovaPortaComunicazioneTCP1((Convert.ToInt32(gIDRete)), PortaPartenza, "R");
            // The lookup is repeated while it returns 0, up to five extra times, with no pause
            // between attempts.
            while (PORT_R == 0 && i < 5)
            {
                PORT_R = DB.TrovaPortaComunicazioneTCP1((Convert.ToInt32(gIDRete)), PortaPartenza, "R");
                i++;
            }

            i = 0;

            PORT_S = DB.TrovaPortaComunicazioneTCP1((Convert.ToInt32(gIDRete)), PortaPartenza, "S");
            while (PORT_S == 0 && i < 5)
            {
                PORT_S = DB.TrovaPortaComunicazioneTCP1((Convert.ToInt32(gIDRete)), PortaPartenza, "S");
                i++;
            }

            Srv = new ServerClass(PORT_R, true);
            Srv.IncomingMessage += new ServerClass.IncomingMessageEventHandler(OnIncomingMessage);
        }

        /// <summary>
        /// Starts DoWork on a new thread. Each call creates a new thread and overwrites
        /// DoWorkthread, so Stop waits only for the latest one.
        /// </summary>
        public void Esegui()
        {
            bContinua = true;

            DoWorkthread = null;
            DoWorkthread = new Thread(DoWork);
            DoWorkthread.Priority = System.Threading.ThreadPriority.Normal;
            
            DoWorkthread.Start();
        }

        /// <summary>
        /// Clears the loop flag and blocks until DoWork returns. That can take a whole polling
        /// cycle, including channel timeouts and any message box left open. Calling it before
        /// Esegui throws, because DoWorkthread is still null.
        /// </summary>
        public void Stop()
        {
            bContinua = false;
            DoWorkthread.Join();
        }

        /// <summary>
        /// Shows frmMessageBox modally, so the calling thread waits until the user closes it; from
        /// SendMessage that is the polling thread, which stops polling meanwhile.
        /// </summary>
        private void MyMessageBox(string sText1, string sText2, string sText3)
        {
            frmMessageBox ErrorBox = new frmMessageBox(sText1, sText2, sText3);
            ErrorBox.ShowDialog();
            ErrorBox = null;
        }

        /// <summary>
        /// Forwards one state value to the local listener, but only when it differs from the value
        /// in StateMonitor for the same key. A key seen for the first time is recorded, and is
        /// forwarded only when its value is not "0", so states that start off or OK cause no
        /// traffic. The message is the key with '*' and the value appended: network "3", panel 5,
        /// template 80001, index 1 and value 1 give "3#5#80001#1*1".
        /// </summary>
        private void SendMessage(string IDRete, string IDCentraleLogica, string IDTemplate, string IDCtr, string ValCtr)
        {
            ClassDataBase DB = new ClassDataBase(gPercorsoData);
            string sID;
            string sKey;
            Boolean bChanged;
            Boolean ret;

            // "#".ToString() is just "#"; the key has the same four fields as the message, without
            // the value.
            sID = IDRete +"#". 
                    ToString() + IDCentraleLogica + "#" + IDTemplate + "#" + IDCtr;
            sKey = ValCtr;
            
            bChanged = false;
            ret = false;
            string sRet = "";
            string sPrecedente = null;

            //State Monitor
            if (StateMonitor.ContainsKey(sID))
            {
                if (StateMonitor[sID] != sKey)
                {
                    sPrecedente = StateMonitor[sID];
                    StateMonitor[sID] = sKey;
                    bChanged = true;
                }
            }
            else
            {
                // Recorded before sending; if the send below fails, the key is removed again so
                // the same value counts as new on the next poll.
                StateMonitor.Add(sID,sKey);
                
                if (sKey != "0")
                {
                    bChanged = true;
                }
                else
                {
                    bChanged = false;
                }
            }

            if (bChanged)
            {
                string s = IDRete + "#" + IDCentraleLogica + "#" + IDTemplate + "#" +
                            IDCtr + "*" + ValCtr;

                try
                {
                    // ret stays false both when the client reports failure and when it throws, so
                    // both paths reach the restore below.
                    ret = Cli.SendMessage(IP, PORT_S, s, ref sRet);

                    // bWarning limits this dialog to the first false result; the exception branch
                    // below shows its dialog every time.
                    if (!ret && !bWarning)
                    {
                        MyMessageBox("SmartLook System Error", "Network " + IDRete + ": Error sending message", "Please reload SmartLook");
                        bWarning = true;
                    }
                }
                catch (Exception)
                {
                    MyMessageBox("SmartLook System Error", "Network " + IDRete + ": Error sending message", "Please reload SmartLook");
                }

                // Invio non riuscito: torna lo stato di prima, così il polling seguente lo rimanda
                if (!ret)
                {
                    if (sPrecedente != null)
                        StateMonitor[sID] = sPrecedente;
                    else
                        StateMonitor.Remove(sID);
                }
            }
        }
        
        /// <summary>
        /// Sends a reply string as it is, with no state key and no change check. An error is shown
        /// in a message box and the message is not sent again.
        /// </summary>
        private void SendControlMessage(string Tipo)
        {
            ClassDataBase DB = new ClassDataBase(gPercorsoData);
            string s = Tipo;
            string sRet ="";

            try
            {
                Cli.SendMessage(IP, PORT_S, s, ref sRet);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error sending message");
            }
        }

        /// <summary>
        /// Static, so every Driver in the process shares one lock around channel access: polling
        /// takes the shared side, while commands and version reads take the exclusive side.
        /// </summary>
        public static Semaforo MioSemaforo = new Semaforo();

        /// <summary>
        /// Reader-writer lock built on Monitor. Any number of readers may hold it while no writer
        /// does, and a writer waits until no reader and no other writer holds it. Each unlock
        /// pulses all waiters, which recheck their condition. It is not re-entrant: a thread
        /// holding the write side that asks for either side again waits forever. A waiting writer
        /// does not stop new readers from entering.
        /// </summary>
        public class Semaforo
        {
            private System.Object MyLock = new System.Object();
            private int readers = 0;
            private bool writing = false;

            public void lockRead()
            {
                lock (MyLock)
                {
                    // A loop rather than an if, because after PulseAll another thread may take the
                    // write side before this one runs again.
                    while (writing)
                    {
                        System.Threading.Monitor.Wait(MyLock);
                    }

                    readers++;
                }
            }

            public void unlockRead()
            {
                lock (MyLock)
                {
                    readers--;
                    System.Threading.Monitor.PulseAll(MyLock);
                }
            }

            public void lockWrite()
            {
                lock (MyLock)
                {
                    while (readers > 0 || writing)
                    {
                        System.Threading.Monitor.Wait(MyLock);
                    }

                    writing = true;
                }
            }

            public void unlockWrite()
            {
                lock (MyLock)
                {
                    writing = false;
                    System.Threading.Monitor.PulseAll(MyLock);
                }
            }
        }

        /// <summary>
        /// Called by the ServerClass for each received message. It turns off the process-wide
        /// cross-thread check on Windows Forms controls, then passes the text synchronously to
        /// ElaboraRichiesta.
        /// </summary>
        private void OnIncomingMessage(ServerClass.InMessEvArgs Args)
        {
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

            ElaboraRichiesta(Args.message);
        }

        /// <summary>
        /// Body of the polling thread. It builds NetStruct, loads entry 0's configuration, then
        /// repeats panel polling and zone polling until bContinua is cleared. An exception in a
        /// cycle is shown in a message box, which holds the loop until it is closed, and polling
        /// then continues. Exceptions from the two setup calls are not caught here.
        /// </summary>
        private void DoWork()
        {
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

            InizializzaStrutturaRete();
            LeggiConfigurazioneRete();

            while (bContinua == true)
            {
                try
                {
                    do_polling_StatoCentrale();
                    do_polling_StatoZone();
                    
                    // Pause between full cycles; bContinua is checked right after it.
                    Thread.Sleep(100);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error sending message");
                }
            }
        }

        /// <summary>
        /// Sends one command over a newly opened command channel, and reports whether
        /// __inviaComando returned a positive value. The channel is closed on every path that
        /// reaches it, including exceptions, and any failure returns false with no message. When
        /// reached from ElaboraRichiesta, the call runs under the write side of MioSemaforo, so
        /// polling cannot use the channel at the same time.
        /// </summary>
        public bool EseguiComando(Byte TipoComando, Byte Destinatario, Byte Valore)
        {
            Boolean ok = false;
            SerialPort Porta = new SerialPort();
            int iRet;

            Channel _chan = new Channel(Porta, 0);

            try
            {
                ok = ApriCanaleComando(ref _chan);
                if (ok)
                {
                    iRet = _chan.__inviaComando((byte)TipoComando, Destinatario, Valore);
                    _chan.close();
                    _chan = null;

                    if (iRet > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    _chan.close();
                    _chan = null;
                    return false;
                }
            }
            catch
            {
                if (_chan != null)
                {
                    _chan.close();
                    _chan = null;
                }

                return false;
            }
        }

        /// <summary>
        /// Turns a command request into EseguiComando arguments, choosing by template ID, then
        /// command group, then command index. Only group "0" is handled for each template, and
        /// unknown values do nothing. The result of EseguiComando is not used here.
        /// </summary>
        private void InviaComando(string IDCentrale, string IDTemplate, string Address, string GruppoComando, string Comando)
        {
            // Template 220: indices 0 to 5 use command types 1, 2, 8 and 4. Indices 6 to 17 use
            // type 5 on destinations 249 to 254, two indices per destination, with value 0 for the
            // even index and 1 for the odd one.
            if (IDTemplate == "220")
            {
                switch (GruppoComando)
                {
                    case "0":
                        //Indice Gruppo del Comando
                        switch (Comando)
                        {
                            //Indice del Comando
                            case "0":
                                EseguiComando(1, 0, 0);
                                break;

                            case "1":
                                EseguiComando(2, 0, 1);
                                break;

                            case "2":
                                EseguiComando(2, 0, 0);
                                break;

                            case "3":
                                EseguiComando(8, 16, 255);
                                break;

                            case "4":
                                EseguiComando(4, 0, 1);
                                break;

                            case "5":
                                EseguiComando(4, 0, 0);
                                break;

                            case "6":
                                EseguiComando(5, 249, 0);
                                break;

                            case "7":
                                EseguiComando(5, 249, 1);
                                break;

                            case "8":
                                EseguiComando(5, 250, 0);
                                break;

                            case "9":
                                EseguiComando(5, 250, 1);
                                break;

                            case "10":
                                EseguiComando(5, 251, 0);
                                break;

                            case "11":
                                EseguiComando(5, 251, 1);
                                break;

                            case "12":
                                EseguiComando(5, 252, 0);
                                break;

                            case "13":
                                EseguiComando(5, 252, 1);
                                break;

                            case "14":
                                EseguiComando(5, 253, 0);
                                break;

                            case "15":
                                EseguiComando(5, 253, 1);
                                break;

                            case "16":
                                EseguiComando(5, 254, 0);
                                break;

                            case "17":
                                EseguiComando(5, 254, 1);
                                break;
                        }

                        break;
                } 
            } //Centrale Principale

            if (IDTemplate == "230")
            {
                //Zona Convenzionale
                switch (GruppoComando)
                {
                    case "0":
                        //Indice Gruppo del Comando
                        switch (Comando)
                        {
                            //Indice del Comando
                            case "0":
                                // The destination is the address minus 80100, the same base that
                                // notifica_evento_zona uses for ZoneC IDs, so address 80103 (zone
                                // 4 in polling) gives destination 3. Index 0 sends value 1 and
                                // index 1 sends value 0. A non-numeric address, or one outside
                                // 80100 to 80355, makes Convert throw; the exception leaves
                                // ElaboraRichiesta after its finally releases the write lock.
                                EseguiComando(5, (Convert.ToByte(Convert.ToInt32(Address) - 80100)), 1);
                                break;

                            case "1":
                                EseguiComando(5, (Convert.ToByte(Convert.ToInt32(Address) - 80100)), 0);
                                break;
                        }

                        break;
                }   //Zona Convenzionale
            }

            if (IDTemplate == "240")
            {
                //Zona Analogica
                switch (GruppoComando)
                {
                    case "0":
                        //Indice Gruppo del Comando
                        switch (Comando)
                        {
                            //Indice del Comando
                            case "0":
                                // Same scheme with base 81100, matching the ZoneIO IDs: address
                                // 81100 gives destination 0.
                                EseguiComando(5, (Convert.ToByte(Convert.ToInt32(Address) - 81100)), 1);
                                break;

                            case "1":
                                EseguiComando(5, (Convert.ToByte(Convert.ToInt32(Address) - 81100)), 0);
                                break;
                        }

                        break;
                }   //Zona Analogica
            }
        }

        /// <summary>
        /// Parses a message from the listener. With seven or more '#'-separated fields it is a
        /// command request CMD#panel#template#address#group#command#..., carried out under the
        /// write side of MioSemaforo. The seventh field is not read, and a first field other than
        /// "CMD" is ignored. Shorter messages are compared as a whole with LOOPBACK and LOOPBACK1.
        /// Example: "CMD#1#230#80103#0#0#x" results in EseguiComando(5, 3, 1).
        /// </summary>
        private void ElaboraRichiesta(String MSG)
        {
            String[] DATI = MSG.Split('#');

            string CMD = "";
            string IDCentrale = "";
            string IDTemplate = "";
            string Address = "";
            string GruppoComando = "";
            string Comando = "";
            string Versione = "";

            if (DATI.Length >= 7)
            {
                CMD = DATI[0];
                IDCentrale = DATI[1];
                IDTemplate = DATI[2];
                Address = DATI[3];
                GruppoComando = DATI[4];
                Comando = DATI[5];

                if (CMD == "CMD")
                {
                    // The finally releases the lock even when a bad address makes Convert throw,
                    // so polling is not left waiting.
                    MioSemaforo.lockWrite();
                    try
                    {
                        InviaComando(IDCentrale, IDTemplate, Address, GruppoComando, Comando);
                    }
                    finally
                    {
                        MioSemaforo.unlockWrite();
                    }
                }
            }
            else
            {
                switch (MSG)
                {
                    case "LOOPBACK":
                        // Replies at once without using the channel.
                        SendControlMessage("LOOPBACK_OK");
                        break;

                    case "LOOPBACK1":
                        // LeggiVersioneCentrale catches exceptions raised while opening, reading
                        // and closing the channel, so the unlock below is reached in those cases.
                        MioSemaforo.lockWrite();
                        Versione = LeggiVersioneCentrale();
                        MioSemaforo.unlockWrite();

                        // The reply carries an empty version when the read failed.
                        SendControlMessage("LOOPBACK1#" + Versione);
                        break;
                }
            }
        }

        /// <summary>
        /// The high nibble is the major number and the low nibble the minor, joined with a dot:
        /// 0x23 gives "2.3", and 0x2A gives "2.10" because the minor is not padded. A high nibble
        /// of 0 gives "1.00" whatever the low nibble is.
        /// </summary>
        public string byteToStrRev(byte Rev)
        {
            byte RevMaggiore = 0;
            byte RevMinore = 0;

            RevMaggiore = Convert.ToByte((Rev & 0xF0) >> 4);
            RevMinore = Convert.ToByte((Rev & 0x0F));

            if (RevMaggiore == 0)
                return "1.00";
            else
                return (RevMaggiore).ToString() + "." + RevMinore.ToString();
        }

        /// <summary>
        /// Opens the command channel, reads four bytes with the given delay argument, and turns
        /// byte 1 of the reply into a version string through byteToStrRev. It returns an empty
        /// string when the channel does not open, when the read returns 0 or less, or when an
        /// exception is caught. The channel is closed after a successful open and on exceptions.
        /// </summary>
        private string LeggiVersioneCentrale()
        {
            bool ok = false;
            uint Delay = 0xFED2;
            SerialPort Porta = new SerialPort();
            string VersioneCentrale = "";
            // len starts at the buffer length, 4, and is passed by reference to read.
            byte[] levodati = new byte[4];
            int len = levodati.Length;
            int iRet;

            Channel _chan = new Channel(Porta, 0);

            try
            {
                ok = ApriCanaleComando(ref _chan);
                if (ok)
                {
                    iRet = _chan.read(ref levodati, ref len, Delay, 0);
                    if (iRet > 0)
                    {
                        VersioneCentrale = byteToStrRev(levodati[1]);
                    }

                    _chan.close();
                    _chan = null;
                }
            }
            catch
            {
                if (_chan != null)
                {
                    _chan.close();
                    _chan = null;
                }
            }

            return VersioneCentrale;
        }

        public static bool EsistonoOggettiInRete(bool[] Oggetto)
        {
            return false;
        }

        /// <summary>
        /// Reports a failed poll for a panel: it sends communication KO, then OFF for each of the
        /// other 14 panel states. Zone and ESTINZIONE states are left unchanged. Only values that
        /// differ from StateMonitor are forwarded, so after the first failure, further failures
        /// send nothing until a state changes. Both panel and zone poll failures call this.
        /// </summary>
        public void notifica_evento_comunicazione(Int32 IDCentraleLogica)
        {
            try
            {
                // All panel states use template ID 80001, as in notifica_evento_centrale.
                Int32 IDCentrale = 80001;
                //comunicazione ko
                SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_COMUNICAZIONE).ToString(), ((byte)Driver.CENTRALE_STATO_COMUNICAZIONE_VAL_KO).ToString());
                IDCentrale = 80001;
                SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_ALLARME).ToString(), ((byte)Driver.CENTRALE_STATO_ALLARME_VAL_OFF).ToString());
                IDCentrale = 80001;
                SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_ALLARMEGAS).ToString(), ((byte)Driver.CENTRALE_STATO_ALLARMEGAS_VAL_OFF).ToString());
                IDCentrale = 80001;
                SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_PREALLARME).ToString(), ((byte)Driver.CENTRALE_STATO_PREALLARME_VAL_OFF).ToString());
                IDCentrale = 80001;
                SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_PREALLARMEGAS).ToString(), ((byte)Driver.CENTRALE_STATO_PREALLARMEGAS_VAL_OFF).ToString());
                IDCentrale = 80001;
                SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_GUASTO).ToString(), ((byte)Driver.CENTRALE_STATO_GUASTO_VAL_OFF).ToString());
                IDCentrale = 80001;
                SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_ESCLUSIONE).ToString(), ((byte)Driver.CENTRALE_STATO_ESCLUSIONE_VAL_OFF).ToString());
                IDCentrale = 80001;
                SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_TEST).ToString(), ((byte)Driver.CENTRALE_STATO_TEST_VAL_OFF).ToString());
                IDCentrale = 80001;
                SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_WATERFLOW).ToString(), ((byte)Driver.CENTRALE_STATO_WATERFLOW_VAL_OFF).ToString());
                IDCentrale = 80001;
                SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_SUPERVISORY).ToString(), ((byte)Driver.CENTRALE_STATO_SUPERVISORY_VAL_OFF).ToString());
                IDCentrale = 80001;
                SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_CLASSCHANGE).ToString(), ((byte)Driver.CENTRALE_STATO_CLASSCHANGE_VAL_OFF).ToString());
                IDCentrale = 80001;
                SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_SILENCE).ToString(), ((byte)Driver.CENTRALE_STATO_SILENCE_VAL_OFF).ToString());
                IDCentrale = 80001;
                SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_ESCLDIALLER).ToString(), ((byte)Driver.CENTRALE_STATO_ESCLDIALLER_VAL_OFF).ToString());
                IDCentrale = 80001;
                SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_DAYNIGHT).ToString(), ((byte)Driver.CENTRALE_STATO_DAYNIGHT_VAL_OFF).ToString());
                IDCentrale = 80001;
                SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_MAINFAULT).ToString(), ((byte)Driver.CENTRALE_STATO_MAINFAULT_VAL_OFF).ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the panel status by requesting number 0 from the channel, and copies the first
        /// four reply bytes into SCentrale, which must hold at least four bytes. IDCentraleFisica
        /// is not used in the request. It returns true only when the read returns a positive count;
        /// a failed read or a caught exception returns false, which the caller reports as a
        /// communication loss.
        /// </summary>
        public Boolean do_polling_centrale(int IDCentraleFisica, ref byte[] SCentrale)
        {
            Boolean ok = false;
            SerialPort Porta = new SerialPort();
            byte[] PCentrale = new Byte[256];

            Channel _chan = new Channel(Porta, 0);

            try
            {
                ok = ApriCanale(ref _chan);
                if (ok)
                {
                    // Number 0 here; do_polling_zona makes the same call with zone numbers 1 to
                    // 36.
                    int retLeggiStatoZone = _chan.__leggiStatoZone(0, ref PCentrale);

                    if (retLeggiStatoZone > 0)
                    {
                        // Only the first four of the 256 bytes are copied; the decoders read
                        // exactly bytes 0 to 3.
                        SCentrale[0] = PCentrale[0];
                        SCentrale[1] = PCentrale[1];
                        SCentrale[2] = PCentrale[2];
                        SCentrale[3] = PCentrale[3];

                        _chan.close();
                        _chan = null;
                        return true;
                    }
                    else
                    {
                        _chan.close();
                        _chan = null;
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                if (_chan != null)
                {
                    _chan.close();
                    _chan = null;
                }

                return false;
            }
        }

        /// <summary>
        /// Decodes the four panel bytes and sends every flag through SendMessage, with
        /// communication OK first. Byte 1, bits 0 to 7, gives Allarme, PreAllarme, PreAllarmeGas,
        /// Guasto, Esclusione, Test, WaterFlow and Supervisory. Byte 0, bits 0 to 5, gives
        /// ClassChange, AllarmeGas, Silence, EscDialler, DayNight and MainFault. Example: byte 1 =
        /// 0x09 sets Allarme and Guasto. An exception is shown in a message box and rethrown to
        /// DoWork, which shows it again.
        /// </summary>
        public void notifica_evento_centrale(Int32 IDCentraleLogica, Byte[] SCentrale)
        {
            Driver.PanelState S = default(Driver.PanelState);
            Driver.ExtinsionState E = default(Driver.ExtinsionState);

            try
            {
                // Bit numbers count from the least significant bit, since SetBit shifts 1 left by
                // them.
                S.Allarme = IsBitSet(SCentrale[1], 0);
                S.PreAllarme = IsBitSet(SCentrale[1], 1);
                S.PreAllarmeGas = IsBitSet(SCentrale[1], 2);
                S.Guasto = IsBitSet(SCentrale[1], 3);
                S.Esclusione = IsBitSet(SCentrale[1], 4);
                S.Test = IsBitSet(SCentrale[1], 5);
                S.WaterFlow = IsBitSet(SCentrale[1], 6);
                S.Supervisory = IsBitSet(SCentrale[1], 7);

                S.ClassChange = IsBitSet(SCentrale[0], 0);
                S.AllarmeGas = IsBitSet(SCentrale[0], 1);
                S.Silence = IsBitSet(SCentrale[0], 2);
                S.EscDialler = IsBitSet(SCentrale[0], 3);
                S.DayNight = IsBitSet(SCentrale[0], 4);
                S.MainFault = IsBitSet(SCentrale[0], 5);

                // The board flag of entry 0 is used whatever panel is being reported. Byte 3, bits
                // 1 to 3, and byte 2, bits 0 to 7, hold these states; bit 0 of byte 3 is not read.
                if(NetStruct[0].SchedaEstinzione == true)
                {
                    //Solo se la scheda di Estinzione è presente
                    E.Estinzione = IsBitSet(SCentrale[3], 1);
                    E.PreEstinzione = IsBitSet(SCentrale[3], 2);
                    E.Guasto = IsBitSet(SCentrale[3], 3);
                    E.EsclusioneEstinzione = IsBitSet(SCentrale[2], 0);
                    E.EsclusioneEstinzioneManuale = IsBitSet(SCentrale[2], 1);
                    E.EsclusioneEstinzioneAutomatica = IsBitSet(SCentrale[2], 2);
                    E.Pressostato = IsBitSet(SCentrale[2], 3);
                    E.FlussoRilevato = IsBitSet(SCentrale[2], 4);
                    E.ConfermaEstinzione = IsBitSet(SCentrale[2], 5);
                    E.EstinzioneManuale = IsBitSet(SCentrale[2], 6);
                    E.BloccoEstinsioone = IsBitSet(SCentrale[2], 7);
                }

                #region Questa parte vuole essere transazionale
                //comunicazione ok
                Int32 IDCentrale = 80001;
                // Each SendMessage call restores only its own key when it fails; states sent
                // earlier in this sequence stay recorded, so the sequence is not undone as a
                // whole.
                SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_COMUNICAZIONE).ToString(), ((byte)Driver.CENTRALE_STATO_COMUNICAZIONE_VAL_OK).ToString());

                //Allarme
                if (S.Allarme)
                {
                    IDCentrale = 80001;
                    // Each state is sent in both branches, whether on or off; the change check in
                    // SendMessage keeps unchanged states from being forwarded.
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_ALLARME).ToString(), ((byte)Driver.CENTRALE_STATO_ALLARME_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_ALLARME).ToString(), ((byte)Driver.CENTRALE_STATO_ALLARME_VAL_OFF).ToString());
                }

                //AllarmeGas
                if (S.AllarmeGas)
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_ALLARMEGAS).ToString(), ((byte)Driver.CENTRALE_STATO_ALLARMEGAS_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_ALLARMEGAS).ToString(), ((byte)Driver.CENTRALE_STATO_ALLARMEGAS_VAL_OFF).ToString());
                }

                //PreAllarme
                if (S.PreAllarme)
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_PREALLARME).ToString(), ((byte)Driver.CENTRALE_STATO_PREALLARME_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_PREALLARME).ToString(), ((byte)Driver.CENTRALE_STATO_PREALLARME_VAL_OFF).ToString());
                }

                //PreAllarmeGas
                if (S.PreAllarmeGas)
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_PREALLARMEGAS).ToString(), ((byte)Driver.CENTRALE_STATO_PREALLARMEGAS_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_PREALLARMEGAS).ToString(), ((byte)Driver.CENTRALE_STATO_PREALLARMEGAS_VAL_OFF).ToString());
                }

                //Guasto
                if (S.Guasto)
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_GUASTO).ToString(), ((byte)Driver.CENTRALE_STATO_GUASTO_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_GUASTO).ToString(), ((byte)Driver.CENTRALE_STATO_GUASTO_VAL_OFF).ToString());
                }

                //Esclusione
                if (S.Esclusione)
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_ESCLUSIONE).ToString(), ((byte)Driver.CENTRALE_STATO_ESCLUSIONE_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_ESCLUSIONE).ToString(), ((byte)Driver.CENTRALE_STATO_ESCLUSIONE_VAL_OFF).ToString());
                }

                //Test
                if (S.Test)
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_TEST).ToString(), ((byte)Driver.CENTRALE_STATO_TEST_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_TEST).ToString(), ((byte)Driver.CENTRALE_STATO_TEST_VAL_OFF).ToString());
                }

                //WaterFlow
                if (S.WaterFlow)
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_WATERFLOW).ToString(), ((byte)Driver.CENTRALE_STATO_WATERFLOW_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_WATERFLOW).ToString(), ((byte)Driver.CENTRALE_STATO_WATERFLOW_VAL_OFF).ToString());
                }

                //Supervisory
                if (S.Supervisory)
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_SUPERVISORY).ToString(), ((byte)Driver.CENTRALE_STATO_SUPERVISORY_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_SUPERVISORY).ToString(), ((byte)Driver.CENTRALE_STATO_SUPERVISORY_VAL_OFF).ToString());
                }

                //ClassChange
                if (S.ClassChange)
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_CLASSCHANGE).ToString(), ((byte)Driver.CENTRALE_STATO_CLASSCHANGE_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_CLASSCHANGE).ToString(), ((byte)Driver.CENTRALE_STATO_CLASSCHANGE_VAL_OFF).ToString());
                }

                //Silence
                if (S.Silence)
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_SILENCE).ToString(), ((byte)Driver.CENTRALE_STATO_SILENCE_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_SILENCE).ToString(), ((byte)Driver.CENTRALE_STATO_SILENCE_VAL_OFF).ToString());
                }

                //EscDialler
                if (S.EscDialler)
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_ESCLDIALLER).ToString(), ((byte)Driver.CENTRALE_STATO_ESCLDIALLER_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_ESCLDIALLER).ToString(), ((byte)Driver.CENTRALE_STATO_ESCLDIALLER_VAL_OFF).ToString());
                }

                //DayNight
                if (S.DayNight)
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_DAYNIGHT).ToString(), ((byte)Driver.CENTRALE_STATO_DAYNIGHT_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_DAYNIGHT).ToString(), ((byte)Driver.CENTRALE_STATO_DAYNIGHT_VAL_OFF).ToString());
                }

                //MainFault
                if (S.MainFault)
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_MAINFAULT).ToString(), ((byte)Driver.CENTRALE_STATO_MAINFAULT_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80001;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_MAINFAULT).ToString(), ((byte)Driver.CENTRALE_STATO_MAINFAULT_VAL_OFF).ToString());
                }
            
                //EstinzioneE
                if (NetStruct[0].SchedaEstinzione == true)
                {
                    //Estinzione
                    if (E.Estinzione)
                    {
                        // These states go under template 82000 instead of 80001.
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_ESTINZIONE).ToString(), ((byte)Driver.ESTINZIONE_STATO_ESTINZIONE_VAL_ON).ToString());
                    }
                    else
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_ESTINZIONE).ToString(), ((byte)Driver.ESTINZIONE_STATO_ESTINZIONE_VAL_OFF).ToString());
                    }

                    //PreEstinzione
                    if (E.PreEstinzione)
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_PREESTINZIONE).ToString(), ((byte)Driver.ESTINZIONE_STATO_PREESTINZIONE_VAL_ON).ToString());
                    }
                    else
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_PREESTINZIONE).ToString(), ((byte)Driver.ESTINZIONE_STATO_PREESTINZIONE_VAL_OFF).ToString());
                    }

                    //Guasto
                    if (E.Guasto)
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_GUASTO).ToString(), ((byte)Driver.ESTINZIONE_STATO_GUASTO_VAL_ON).ToString());
                    }
                    else
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_GUASTO).ToString(), ((byte)Driver.ESTINZIONE_STATO_GUASTO_VAL_OFF).ToString());
                    }

                    //Pressostato
                    if (E.Pressostato)
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_PRESSOSTATO).ToString(), ((byte)Driver.ESTINZIONE_STATO_PRESSOSTATO_VAL_ON).ToString());
                    }
                    else
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_PRESSOSTATO).ToString(), ((byte)Driver.ESTINZIONE_STATO_PRESSOSTATO_VAL_OFF).ToString());
                    }

                    //EsclusioneEstinzione
                    if (E.EsclusioneEstinzione)
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_ESCLESTINZIONE).ToString(), ((byte)Driver.ESTINZIONE_STATO_ESCLESTINZIONE_VAL_ON).ToString());
                    }
                    else
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_ESCLESTINZIONE).ToString(), ((byte)Driver.ESTINZIONE_STATO_ESCLESTINZIONE_VAL_OFF).ToString());
                    }

                    //EsclusioneEstinzioneManuale
                    if (E.EsclusioneEstinzioneManuale)
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_ESCLESTINZIONEMANUALE).ToString(), ((byte)Driver.ESTINZIONE_STATO_ESCLESTINZIONEMANUALE_VAL_ON).ToString());
                    }
                    else
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_ESCLESTINZIONEMANUALE).ToString(), ((byte)Driver.ESTINZIONE_STATO_ESCLESTINZIONEMANUALE_VAL_OFF).ToString());
                    }

                    //EsclusioneEstinzioneAutomatica
                    if (E.EsclusioneEstinzioneAutomatica)
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_ESCLESTINZIONEAUTOMATICA).ToString(), ((byte)Driver.ESTINZIONE_STATO_ESCLESTINZIONEAUTOMATICA_VAL_ON).ToString());
                    }
                    else
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_ESCLESTINZIONEAUTOMATICA).ToString(), ((byte)Driver.ESTINZIONE_STATO_ESCLESTINZIONEAUTOMATICA_VAL_OFF).ToString());
                    }

                    //FlussoRilevato
                    if (E.FlussoRilevato)
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_FLUSSORILEVATO).ToString(), ((byte)Driver.ESTINZIONE_STATO_FLUSSORILEVATO_VAL_ON).ToString());
                    }
                    else
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_FLUSSORILEVATO).ToString(), ((byte)Driver.ESTINZIONE_STATO_FLUSSORILEVATO_VAL_OFF).ToString());
                    }

                    //ConfermaEstinzione
                    if (E.ConfermaEstinzione)
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_CONFERMAESTINZIONE).ToString(), ((byte)Driver.ESTINZIONE_STATO_CONFERMAESTINZIONE_VAL_ON).ToString());
                    }
                    else
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_CONFERMAESTINZIONE).ToString(), ((byte)Driver.ESTINZIONE_STATO_CONFERMAESTINZIONE_VAL_OFF).ToString());
                    }

                    //EstinzioneManuale
                    if (E.EstinzioneManuale)
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_ESTINZIONEMANUALE).ToString(), ((byte)Driver.ESTINZIONE_STATO_ESTINZIONEMANUALE_VAL_ON).ToString());
                    }
                    else
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_ESTINZIONEMANUALE).ToString(), ((byte)Driver.ESTINZIONE_STATO_ESTINZIONEMANUALE_VAL_OFF).ToString());
                    }

                    //BloccoEstinsioone
                    if (E.BloccoEstinsioone)
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_BLOCCOESTINZIONE).ToString(), ((byte)Driver.ESTINZIONE_STATO_BLOCCOESTINZIONE_VAL_ON).ToString());
                    }
                    else
                    {
                        IDCentrale = 82000;
                        SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ESTINZIONE_STATO_BLOCCOESTINZIONE).ToString(), ((byte)Driver.ESTINZIONE_STATO_BLOCCOESTINZIONE_VAL_OFF).ToString());
                    }
                }
            #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Polls each entry marked StatoCentrale, then reports either its decoded state or a
        /// communication loss. The read lock is held only around the channel read, so a command
        /// waiting for the write side can run while the notifications are sent. do_polling_centrale
        /// catches exceptions from the channel, so unlockRead is reached after a failed read too.
        /// </summary>
        public void do_polling_StatoCentrale()
        {
            Boolean ok = false;

            for (int i = 0; i < NetStruct.Length; i++)
            {
                if (NetStruct[i].StatoCentrale == true)
                {
                    // A new four-byte buffer for each panel; do_polling_centrale fills it only on
                    // success.
                    byte[] SCentrale = new byte[4];

                    MioSemaforo.lockRead();

                    ok = do_polling_centrale(NetStruct[i].DeviceAddress, ref SCentrale);

                    MioSemaforo.unlockRead();

                    if (ok == true)
                    {
                        // DeviceAddress becomes the logical panel ID in the message keys.
                        notifica_evento_centrale(NetStruct[i].DeviceAddress, SCentrale);
                    }
                    if (ok == false)
                    {
                        notifica_evento_comunicazione(NetStruct[i].DeviceAddress);
                    }

                    SCentrale = null;
                }
            }
        }

        /// <summary>
        /// Works like do_polling_centrale but for one zone number, 1 to 36 when called from
        /// do_polling_StatoZone. It copies the first four reply bytes into SZona, and returns true
        /// only when the read result is positive.
        /// </summary>
        public Boolean do_polling_zona(Byte IDZona, ref byte[] SZona)
        {
            Boolean ok = false;
            SerialPort Porta = new SerialPort();
            byte[] PZona = new Byte[256];

            Channel _chan = new Channel(Porta, 0);

            try
            {
                ok = ApriCanale(ref _chan);
                if (ok)
                {
                    int retLeggiStatoZone = _chan.__leggiStatoZone(IDZona, ref PZona);

                    if (retLeggiStatoZone > 0)
                    {
                        SZona[0] = PZona[0];
                        SZona[1] = PZona[1];
                        SZona[2] = PZona[2];
                        SZona[3] = PZona[3];

                        _chan.close();
                        _chan = null;
                        return true;
                    }
                    else
                    {
                        _chan.close();
                        _chan = null;
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                if (_chan != null)
                {
                    _chan.close();
                    _chan = null;
                }

                return false;
            }
        }

        /// <summary>
        /// Decodes one zone reply into its ZoneC part (bytes 1 and 0) and its ZoneIO part (bytes 3
        /// and 2). Both parts use the panel's bit layout for their ten states. It then sends
        /// communication OK and all twenty flags. Both parts are sent whenever the zone is polled,
        /// even if only one of them is configured.
        /// </summary>
        public void notifica_evento_zona(Int32 IDCentraleLogica, Byte nZona, Byte[] SZonaC)
        {
            Driver.ZoneCState SZC = default(Driver.ZoneCState);
            Driver.ZoneIOState SZIO = default(Driver.ZoneIOState);

            try
            {
                //Zona C
                SZC.Allarme = IsBitSet(SZonaC[1], 0);
                SZC.PreAllarme = IsBitSet(SZonaC[1], 1);
                SZC.PreAllarmeGas = IsBitSet(SZonaC[1], 2);
                SZC.Guasto = IsBitSet(SZonaC[1], 3);
                SZC.Esclusione = IsBitSet(SZonaC[1], 4);
                SZC.Test = IsBitSet(SZonaC[1], 5);
                SZC.WaterFlow = IsBitSet(SZonaC[1], 6);
                SZC.Supervisory = IsBitSet(SZonaC[1], 7);

                SZC.ClassChange = IsBitSet(SZonaC[0], 0);
                SZC.AllarmeGas = IsBitSet(SZonaC[0], 1);

                //Zona IO
                SZIO.Allarme = IsBitSet(SZonaC[3], 0);
                SZIO.PreAllarme = IsBitSet(SZonaC[3], 1);
                SZIO.PreAllarmeGas = IsBitSet(SZonaC[3], 2);
                SZIO.Guasto = IsBitSet(SZonaC[3], 3);
                SZIO.Esclusione = IsBitSet(SZonaC[3], 4);
                SZIO.Test = IsBitSet(SZonaC[3], 5);
                SZIO.WaterFlow = IsBitSet(SZonaC[3], 6);
                SZIO.Supervisory = IsBitSet(SZonaC[3], 7);

                SZIO.ClassChange = IsBitSet(SZonaC[2], 0);
                SZIO.AllarmeGas = IsBitSet(SZonaC[2], 1);

                #region Questa parte prima vuole essere transazionale
                //comunicazione ok
                Int32 IDCentrale = 80001;
                // Sends the panel's communication OK as well, so a successful zone poll clears a
                // KO left by an earlier failure.
                SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.CENTRALE_STATO_COMUNICAZIONE).ToString(), ((byte)Driver.CENTRALE_STATO_COMUNICAZIONE_VAL_OK).ToString());
                
                //Zona C

                //Allarme
                if (SZC.Allarme)
                {
                    // ZoneC IDs are 80100 + nZona - 1, so zone 1 gives 80100 and zone 36 gives
                    // 80135; InviaComando subtracts the same base for template 230.
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_ALLARME).ToString(), ((byte)Driver.ZONAC_STATO_ALLARME_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_ALLARME).ToString(), ((byte)Driver.ZONAC_STATO_ALLARME_VAL_OFF).ToString());
                }

                //AllarmeGas
                if (SZC.AllarmeGas)
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_ALLARMEGAS).ToString(), ((byte)Driver.ZONAC_STATO_ALLARMEGAS_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_ALLARMEGAS).ToString(), ((byte)Driver.ZONAC_STATO_ALLARMEGAS_VAL_OFF).ToString());
                }

                //PreAllarme
                if (SZC.PreAllarme)
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_PREALLARME).ToString(), ((byte)Driver.ZONAC_STATO_PREALLARME_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_PREALLARME).ToString(), ((byte)Driver.ZONAC_STATO_PREALLARME_VAL_OFF).ToString());
                }

                //PreAllarmeGas
                if (SZC.PreAllarmeGas)
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_PREALLARMEGAS).ToString(), ((byte)Driver.ZONAC_STATO_PREALLARMEGAS_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_PREALLARMEGAS).ToString(), ((byte)Driver.ZONAC_STATO_PREALLARMEGAS_VAL_OFF).ToString());
                }

                //Guasto
                if (SZC.Guasto)
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_GUASTO).ToString(), ((byte)Driver.ZONAC_STATO_GUASTO_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_GUASTO).ToString(), ((byte)Driver.ZONAC_STATO_GUASTO_VAL_OFF).ToString());
                }

                //Esclusione
                if (SZC.Esclusione)
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_ESCLUSIONE).ToString(), ((byte)Driver.ZONAC_STATO_ESCLUSIONE_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_ESCLUSIONE).ToString(), ((byte)Driver.ZONAC_STATO_ESCLUSIONE_VAL_OFF).ToString());
                }

                //Test
                if (SZC.Test)
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_TEST).ToString(), ((byte)Driver.ZONAC_STATO_TEST_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_TEST).ToString(), ((byte)Driver.ZONAC_STATO_TEST_VAL_OFF).ToString());
                }

                //WaterFlow
                if (SZC.WaterFlow)
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_WATERFLOW).ToString(), ((byte)Driver.ZONAC_STATO_WATERFLOW_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_WATERFLOW).ToString(), ((byte)Driver.ZONAC_STATO_WATERFLOW_VAL_OFF).ToString());
                }

                //Supervisory
                if (SZC.Supervisory)
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_SUPERVISORY).ToString(), ((byte)Driver.ZONAC_STATO_SUPERVISORY_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_SUPERVISORY).ToString(), ((byte)Driver.ZONAC_STATO_SUPERVISORY_VAL_OFF).ToString());
                }

                //ClassChange
                if (SZC.ClassChange)
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_CLASSCHANGE).ToString(), ((byte)Driver.ZONAC_STATO_CLASSCHANGE_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 80100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAC_STATO_CLASSCHANGE).ToString(), ((byte)Driver.ZONAC_STATO_CLASSCHANGE_VAL_OFF).ToString());
                }

                //Zona IO
                //Allarme
                if (SZIO.Allarme)
                {
                    // ZoneIO IDs use base 81100 in the same way, so zone 3 gives 81102; for
                    // template 240, InviaComando subtracts this base.
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_ALLARME).ToString(), ((byte)Driver.ZONAIO_STATO_ALLARME_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_ALLARME).ToString(), ((byte)Driver.ZONAIO_STATO_ALLARME_VAL_OFF).ToString());
                }

                //AllarmeGas
                if (SZIO.AllarmeGas)
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_ALLARMEGAS).ToString(), ((byte)Driver.ZONAIO_STATO_ALLARMEGAS_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_ALLARMEGAS).ToString(), ((byte)Driver.ZONAIO_STATO_ALLARMEGAS_VAL_OFF).ToString());
                }

                //PreAllarme
                if (SZIO.PreAllarme)
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_PREALLARME).ToString(), ((byte)Driver.ZONAIO_STATO_PREALLARME_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_PREALLARME).ToString(), ((byte)Driver.ZONAIO_STATO_PREALLARME_VAL_OFF).ToString());
                }

                //PreAllarmeGas
                if (SZIO.PreAllarmeGas)
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_PREALLARMEGAS).ToString(), ((byte)Driver.ZONAIO_STATO_PREALLARMEGAS_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_PREALLARMEGAS).ToString(), ((byte)Driver.ZONAIO_STATO_PREALLARMEGAS_VAL_OFF).ToString());
                }

                //Guasto
                if (SZIO.Guasto)
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_GUASTO).ToString(), ((byte)Driver.ZONAIO_STATO_GUASTO_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_GUASTO).ToString(), ((byte)Driver.ZONAIO_STATO_GUASTO_VAL_OFF).ToString());
                }

                //Esclusione
                if (SZIO.Esclusione)
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_ESCLUSIONE).ToString(), ((byte)Driver.ZONAIO_STATO_ESCLUSIONE_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_ESCLUSIONE).ToString(), ((byte)Driver.ZONAIO_STATO_ESCLUSIONE_VAL_OFF).ToString());
                }

                //Test
                if (SZIO.Test)
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_TEST).ToString(), ((byte)Driver.ZONAIO_STATO_TEST_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_TEST).ToString(), ((byte)Driver.ZONAIO_STATO_TEST_VAL_OFF).ToString());
                }

                //WaterFlow
                if (SZIO.WaterFlow)
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_WATERFLOW).ToString(), ((byte)Driver.ZONAIO_STATO_WATERFLOW_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_WATERFLOW).ToString(), ((byte)Driver.ZONAIO_STATO_WATERFLOW_VAL_OFF).ToString());
                }

                //Supervisory
                if (SZIO.Supervisory)
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_SUPERVISORY).ToString(), ((byte)Driver.ZONAIO_STATO_SUPERVISORY_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_SUPERVISORY).ToString(), ((byte)Driver.ZONAIO_STATO_SUPERVISORY_VAL_OFF).ToString());
                }

                //ClassChange
                if (SZIO.ClassChange)
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_CLASSCHANGE).ToString(), ((byte)Driver.ZONAIO_STATO_CLASSCHANGE_VAL_ON).ToString());
                }
                else
                {
                    IDCentrale = 81100 + nZona - 1;
                    SendMessage(gIDRete, IDCentraleLogica.ToString(), IDCentrale.ToString(), ((byte)Driver.ZONAIO_STATO_CLASSCHANGE).ToString(), ((byte)Driver.ZONAIO_STATO_CLASSCHANGE_VAL_OFF).ToString());
                }
            #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// For every panel entry, polls zones 1 to 36 that have either flag set, under the read
        /// lock, and reports each result. A failed zone read is reported as a communication loss
        /// for the whole panel, which sends OFF for its panel states through
        /// notifica_evento_comunicazione.
        /// </summary>
        public void do_polling_StatoZone()
        {
            Boolean ok = false;

            for (int i = 0; i < NetStruct.Length; i++)
            {
                // j starts at 1 so it can be passed as the zone number, while the flag arrays are
                // read at j - 1.
                for (Byte j = 1; j <= NetStruct[i].ZoneC.Length; j++)
                {
                    if (NetStruct[i].ZoneC[j - 1] == true || NetStruct[i].ZoneIO[j - 1] == true)
                    {
                        byte[] SZona = new byte[4];

                        MioSemaforo.lockRead();

                        ok = do_polling_zona(j, ref SZona);

                        MioSemaforo.unlockRead();
                       
                        // Notifications run after the read lock is released, as in
                        // do_polling_StatoCentrale.
                        if (ok == true)
                        {
                            notifica_evento_zona(NetStruct[i].DeviceAddress, j, SZona);
                        }
                        if (ok == false)
                        {
                            notifica_evento_comunicazione(NetStruct[i].DeviceAddress);
                        }

                        SZona = null;
                    }
                }
            }
        }
    }
}
