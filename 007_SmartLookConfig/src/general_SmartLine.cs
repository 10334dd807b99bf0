/*
 * Builds the default in-memory configuration for a SmartLine panel and maps panel error codes to
 * localized messages. InizializzaRAMGlobale is the entry point. It fills the Centrale struct in
 * place. It then replaces each zone array with a new one whose labels join lookup string 7045 with
 * a running zone number, so the four base zones and four groups of eight expansion zones are
 * numbered 1 to 36 without gaps. Label and message text come from the caller's string table
 * through StringheFunct.CercaStringa. err_manager shares no state with the initializers.
 */
using System;
using System.IO.Ports;
using System.Runtime.InteropServices;

using BeldaZa;
using TalmenexNetLib;

using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.ReportSource;

using CrystalDecisions.Shared;
using System.Drawing.Printing;
using Personal;

namespace SmartLookConfig
{
    internal class general_SmartLine
    {
        /// <summary>
        /// Static table shared by all instances; every construction of general_SmartLine overwrites
        /// it with the same four values.
        /// </summary>
        public static string[,] Release;

        public general_SmartLine()
        {
            Release = new string[2, 2];
            Release[0, 0] = "1.00";
            Release[0, 1] = "1.00";
            Release[1, 0] = "2.00";
            Release[1, 1] = "2.00";
        }


        /// <summary>
        /// Writes defaults into the caller's T_Centrale through ref, so the struct is changed in
        /// place rather than a copy. DataOra takes the current local time. Both mask arrays are
        /// newly allocated with five zeroed bytes each, replacing any arrays the caller held.
        /// </summary>
        public void InizializzaCentrale(ref T_Centrale Centrale, globaldatatype.StringheGlobaliType Stringhe)
        {
            personalSettings Settings;

            Settings = new personalSettings();


            Centrale.DataOra = DateTime.Now;
            Centrale.TimedFault = new DateTime(2010, 12, 31, 00, 00, 00);
            Centrale.DelayMain = 2;
            Centrale.TimeMode = 0;
            Centrale.ZeroAuxOnMask = 0;
            Centrale.LogZoneByPassed = 0;
            Centrale.DelayDialer = 6;
            Centrale.LockTime = 0;
            Centrale.NightSilenceTime = 6;
            Centrale.BusConfig = 0;
            Centrale.ResetTime = 5;
            Centrale.PostResetIgnoreTime = 5;
            Centrale.ExtBusConfig = 0;
            Centrale.ZoneMask = new byte[5];
            Centrale.ZoneMask[0] = 0x00;
            Centrale.ZoneMask[1] = 0x00;
            Centrale.ZoneMask[2] = 0x00;
            Centrale.ZoneMask[3] = 0x00;
            Centrale.ZoneMask[4] = 0x00;
            Centrale.ViewRTMask = new byte[5];
            Centrale.ViewRTMask[0] = 0x00;
            Centrale.ViewRTMask[1] = 0x00;
            Centrale.ViewRTMask[2] = 0x00;
            Centrale.ViewRTMask[3] = 0x00;
            Centrale.ViewRTMask[4] = 0x00;
            Centrale.ConsoleRTView = 0;
            Centrale.Blocco = "";
        }


        /// <summary>
        /// Allocates eight zones and numbers them by an offset that follows the four base zones:
        /// Esp 1 gives 5 to 12, Esp 2 gives 13 to 20, Esp 3 gives 21 to 28, Esp 4 gives 29 to 36.
        /// For example, Esp 3 with a = 0 yields label number 21. Any other Esp value leaves all
        /// eight labels null, because T_Zona is a struct with default fields.
        /// </summary>
        public static void InizializzaZoneEspanzione(ref T_Zona[] Zone, globaldatatype.StringheGlobaliType Stringhe, int Esp)
        {
            int a;
            Zone = new T_Zona[8];
            for (a = 0; a <= 7; a++)
            {
                switch (Esp)
                {
                    case 1:
                        Zone[a].Label = StringheFunct.CercaStringa(7045, Stringhe) + (a + 5).ToString();
                        break;
                    case 2:
                        Zone[a].Label = StringheFunct.CercaStringa(7045, Stringhe) + (a + 13).ToString();
                        break;
                    case 3:
                        Zone[a].Label = StringheFunct.CercaStringa(7045, Stringhe) + (a + 21).ToString();
                        break;
                    case 4:
                        Zone[a].Label = StringheFunct.CercaStringa(7045, Stringhe) + (a + 29).ToString();
                        break;
                }
            }
        }




        /// <summary>
        /// Replaces the array with four zones labelled with string 7045 followed by 1 to 4.
        /// </summary>
        public void InizializzaZoneBase(ref T_Zona[] Zone, globaldatatype.StringheGlobaliType Stringhe)
        {
            int a;
            Zone = new T_Zona[4];
            for (a = 0; a <= 3; a++) Zone[a].Label = StringheFunct.CercaStringa(7045, Stringhe) + (a + 1).ToString();
        }



        /// <summary>
        /// Each ref argument is a field of the RAMGlobale object, so the called initializers write
        /// straight into that object. FirmaHardware is not touched here.
        /// </summary>
        public void InizializzaRAMGlobale(ref Tag_RAM_Globale RAMGlobale, ref globaldatatype.StringheGlobaliType StrGlob, short tipo, short modello)
        {
            InizializzaCentrale(ref RAMGlobale.Centrale, StrGlob);
            InizializzaZoneBase(ref RAMGlobale.ZoneBase, StrGlob);
            InizializzaZoneEspanzione(ref RAMGlobale.ZoneEsp1, StrGlob, 1);
            InizializzaZoneEspanzione(ref RAMGlobale.ZoneEsp2, StrGlob, 2);
            InizializzaZoneEspanzione(ref RAMGlobale.ZoneEsp3, StrGlob, 3);
            InizializzaZoneEspanzione(ref RAMGlobale.ZoneEsp4, StrGlob, 4);
        }



        /// <summary>
        /// Returns true only for code 0, and in that case leaves Messaggio untouched. Codes -4, -5
        /// and -6 pick entries 139, 140 and 141 of string group 20003. Any other code, positive or
        /// negative, picks 142. Every nonzero code returns false.
        /// </summary>
        public static bool err_manager(int error, globaldatatype _DatiGlobali, ref string Messaggio)
        {
            bool retFun;
            retFun = false;

            switch (error)
            {
                case 0:
                    return true;
                case -4:
                    Messaggio = StringheFunct.CercaStringa(20003, _DatiGlobali.StringheGlobali, 139);
                    break;
                case -5:
                    Messaggio = StringheFunct.CercaStringa(20003, _DatiGlobali.StringheGlobali, 140);
                    break;
                case -6:
                    Messaggio = StringheFunct.CercaStringa(20003, _DatiGlobali.StringheGlobali, 141);
                    break;
                default:
                    Messaggio = StringheFunct.CercaStringa(20003, _DatiGlobali.StringheGlobali, 142);
                    break;
            }
            return retFun;
        }




        /// <summary>
        /// Sequential layout keeps fields in declaration order. N_ZONE_BASE and N_ZONE_ESP equal
        /// the array sizes the initializers allocate, though those methods use literal loop bounds.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class Tag_RAM_Globale
        {

            public const byte N_ZONE_BASE = 4;
            public const byte N_ZONE_ESP = 8;
            //ZONE
            public T_Zona[] ZoneBase;
            public T_Zona[] ZoneEsp1;
            public T_Zona[] ZoneEsp2;
            public T_Zona[] ZoneEsp3;
            public T_Zona[] ZoneEsp4;

            public T_Centrale Centrale;

            public T_FirmaHardware FirmaHardware;

            public Tag_RAM_Globale() { }

        }






        /// <summary>
        /// Value type: copies are independent except ZoneMask and ViewRTMask, which are arrays and
        /// so stay shared between copies.
        /// </summary>
        public struct T_Centrale
        {

            public System.DateTime DataOra, TimedFault;
            public UInt32 ProtectedCode;
            public UInt32 DelayMain;
            public int TimeMode;
            public int ZeroAuxOnMask;
            public int LogZoneByPassed;
            public int DelayDialer;
            public Byte LockTime, NightSilenceTime, BusConfig, ResetTime, PostResetIgnoreTime, ExtBusConfig;
            public byte[] ZoneMask;
            public byte[] ViewRTMask;
            public byte ConsoleRTView;
            public string Blocco;

        }

        public struct T_FirmaHardware
        {

            public byte Tipo;
            public string Release;
            public byte Lingua;
            public byte Marchio;
            public byte Modello;
        }



        /// <summary>
        /// Value type, so a new T_Zona array starts with every Label null until an initializer sets
        /// it.
        /// </summary>
        public struct T_Zona
        {

            public string Label;

        }
    }
}
