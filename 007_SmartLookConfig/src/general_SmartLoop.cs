/*
 * Sizes and fills, for up to N_CENTRALI panels, the nested tables of a panel-configuration image.
 * InizializzaRAMGlobale must run on an already constructed Tag_RAM_Globale before any per-panel,
 * per-loop or per-zone element is indexed, because that class's constructor leaves every array
 * null. Static helpers turn raw bytes into ASCII text, test and set single bits, and map an error
 * code and node number to a localized message. The structs are plain field containers whose nested
 * arrays are allocated only by InizializzaRAMGlobale or, for the software tree, by T_SoftData's
 * constructor. Creating an instance also resets the static Release table.
 */
using System;
using System.Text;

namespace SmartLookConfig
{
    /// <summary>
    /// Immagine della RAM delle centrali SmartLoop (fino a 30 centrali in rete), gemella di general_SmartLine.
    /// </summary>
    internal class general_SmartLoop
    {
        /// <summary>
        /// Sets the first dimension of every per-panel table allocated below and in T_SoftData, so
        /// changing it resizes them all.
        /// </summary>
        public const int N_CENTRALI = 30;

        /// <summary>
        /// Static and shared by every user of the class; null until the first instance is created.
        /// </summary>
        public static string[,] Release;

        /// <summary>
        /// Come in general_SmartLine, ogni istanza riscrive la tabella statica delle release accettate.
        /// </summary>
        public general_SmartLoop()
        {
            // Two rows of two strings; each new instance replaces the whole table, so any change
            // made to it after construction is lost at the next new general_SmartLoop().
            Release = new string[2, 2];
            Release[0, 0] = "1.00";
            Release[0, 1] = "1.00";
            Release[1, 0] = "2.00";
            Release[1, 1] = "2.00";
        }

        /// <summary>
        /// len byte di buf da start, un carattere ASCII per byte.
        /// </summary>
        public static void byteToStr(byte[] buf, int start, int len, ref string stringa)
        {
            // With Encoding.ASCII, bytes above 0x7F decode as '?', and start plus len past the end
            // of buf throws. Example: {0x41, 0x42, 0x43} with start 1 and len 2 gives "BC".
            stringa = Encoding.ASCII.GetString(buf, start, len);
        }

        /// <summary>
        /// Example: valore 0x08 gives true for bit 3 and false for bit 2; bits 8 to 31 always give
        /// false, because the mask falls outside the byte.
        /// </summary>
        public static bool IsBitSet(byte valore, int bit)
        {
            return (valore & (1 << bit)) != 0;
        }

        /// <summary>
        /// The 1u keeps the mask unsigned so that bit 31 works; C# uses only the low five bits of
        /// the shift count, so bit 32 tests bit 0.
        /// </summary>
        public static bool IsBitSet32(uint valore, int bit)
        {
            return (valore & (1u << bit)) != 0;
        }

        /// <summary>
        /// The int result is cast back to byte. Example: 0x05 with bit 1 on gives 0x07, and 0x07
        /// with bit 0 off gives 0x06.
        /// </summary>
        public static byte SetBit(byte valore, int bit, bool On)
        {
            return On ? (byte)(valore | (1 << bit)) : (byte)(valore & ~(1 << bit));
        }

        /// <summary>
        /// true solo per l'errore 0; altrimenti false con il testo in Messaggio, preceduto dal nodo se non è 0:
        /// -2 accesso rifiutato dalla centrale, -3 centrale impegnata da un altro collegamento, -4 release non supportata.
        /// </summary>
        public static bool err_manager(int error, byte panel, ref globaldatatype _DatiGlobali, ref string Messaggio)
        {
            // Any code not listed, positive or negative, falls through to the generic message.
            switch (error)
            {
                case 0:
                    return true;
                case -2:
                    Messaggio = StringheFunct.CercaStringa(20003, _DatiGlobali.StringheGlobali, 162);
                    break;
                case -3:
                    Messaggio = StringheFunct.CercaStringa(20003, _DatiGlobali.StringheGlobali, 141);
                    break;
                case -4:
                    Messaggio = StringheFunct.CercaStringa(20003, _DatiGlobali.StringheGlobali, 161);
                    break;
                default:
                    Messaggio = StringheFunct.CercaStringa(20003, _DatiGlobali.StringheGlobali, 142);
                    break;
            }
            // Example: error -3 on panel 5 gives "05 - " followed by the busy-panel text, and
            // panel 0 leaves the text bare; error 0 never reaches here, so Messaggio stays as
            // passed.
            if (panel != 0)
                Messaggio = panel.ToString("00") + " - " + Messaggio;
            return false;
        }

        /// <summary>
        /// Alloca tutte le tabelle delle 30 centrali; NAC, timer, zone e gruppi ricevono il nome di default
        /// (quello che ExportCentrale esporta se la centrale non viene letta). tipo e modello non sono usati.
        /// </summary>
        public void InizializzaRAMGlobale(ref Tag_RAM_Globale R, ref globaldatatype.StringheGlobaliType StrGlob, int tipo, int modello)
        {
            // The default names are read once, before the loop, and reused for all N_CENTRALI
            // panels.
            string sNac = StringheFunct.CercaStringa(20003, StrGlob, 155, true);
            string sTimer = StringheFunct.CercaStringa(20003, StrGlob, 156, true);
            string sZona = StringheFunct.CercaStringa(20003, StrGlob, 157, true);
            string sGruppo = StringheFunct.CercaStringa(20003, StrGlob, 158, true);

            // R must already exist, because only its fields are assigned and its constructor
            // leaves them all null; each table gets one element per panel.
            R.ConfigurazionePannelli = new T_ConfigurazionePannello[N_CENTRALI];
            R.LoggerFilters = new T_LoggerFilters[N_CENTRALI];
            R.Loops = new T_Loops[N_CENTRALI];
            R.Zone = new T_Zone[N_CENTRALI];
            R.BellMap = new T_BellMaps[N_CENTRALI];
            R.Timers = new T_Timers[N_CENTRALI];
            R.Nacs = new T_Nacs[N_CENTRALI];
            R.Patterns = new T_Patterns[N_CENTRALI];
            R.SchedeLed = new T_SchedeLed[N_CENTRALI];
            R.Gruppi = new T_Gruppi[N_CENTRALI];
            R.TestiAggiuntivi = new T_TestiAggiuntivi[N_CENTRALI];
            R.SchedaTelefonica = new T_SchedaTelefonica[N_CENTRALI];
            R.ExpansionIO = new T_ExpansionIO[N_CENTRALI];
            R.Printer = new T_Printer[N_CENTRALI];
            R.SchedeEthernet = new T_SchedaEthernet[N_CENTRALI];
            R.FirmaHardware = new T_FirmaHardware[N_CENTRALI];
            // Codes are per panel, while the daylight-saving rules, holidays and shared-zone links
            // below are single system-wide tables. Sistema is a struct field, not a property, so
            // these chained assignments change R itself rather than a copy.
            R.Sistema.Codici = new T_Codici[N_CENTRALI];
            R.Sistema.DataOra.OraLegale.TabellaOraLegale = new T_RegolaOraLegale[10];
            R.Sistema.GiorniFestivi = new T_GiornoFestivo[32];
            R.Sistema.LinkZoneCondivise = new T_LinkZoneCondivise[60];
            // 60 shared-zone groups, each with room for one link per panel.
            for (int i = 0; i < R.Sistema.LinkZoneCondivise.Length; i++)
            {
                // Panel 0xff chiude l'elenco dei collegamenti del gruppo (ScriviZoneCoincidenti).
                R.Sistema.LinkZoneCondivise[i].Link = new T_Link[N_CENTRALI];
                for (int k = 0; k < N_CENTRALI; k++) R.Sistema.LinkZoneCondivise[i].Link[k].Panel = 0xff;
            }

            // Array elements of struct type are assigned in place, so chains such as
            // R.Loops[c].Loop[l] fill R's own tables, not copies.
            for (int c = 0; c < N_CENTRALI; c++)
            {
                // Each panel keeps one byte per network panel in each of these three tables.
                R.LoggerFilters[c].LoggerInputFilter = new byte[N_CENTRALI];
                R.LoggerFilters[c].ResetPanleDaRete = new byte[N_CENTRALI];
                R.LoggerFilters[c].TacitazionePanelDaRete = new byte[N_CENTRALI];

                // 8 loops per panel, each with 241 Device slots and 241 EmergencyConfig bytes.
                R.Loops[c].Loop = new T_Loop[8];
                for (int l = 0; l < 8; l++)
                {
                    R.Loops[c].Loop[l].Device = new T_Device[241];
                    R.Loops[c].Loop[l].EmergencyConfig = new byte[241];
                }

                // Zones and bell maps share the count of 240, and each bell-map entry gets 120
                // ForcedZones bytes.
                R.Zone[c].Zona = new T_Zona[240];
                R.BellMap[c].BellMap = new T_BellMap[240];
                for (int z = 0; z < 240; z++)
                {
                    // Labels are numbered from 1 with at least two digits: index 6 gets the zone
                    // text, a space and "07", while index 239 gets "240".
                    R.Zone[c].Zona[z].Label = sZona + " " + (z + 1).ToString("00");
                    R.BellMap[c].BellMap[z].ForcedZones = new byte[120];
                }

                R.Timers[c].Timers = new T_Timer[32];
                // 32 timers per panel, labelled the same way from "01" to "32".
                for (int t = 0; t < 32; t++) R.Timers[c].Timers[t].Label = sTimer + " " + (t + 1).ToString("00");

                R.Nacs[c].Nac = new T_Nac[3];
                // NAC names have no space and no zero padding: index 0 gives the NAC text directly
                // followed by "1".
                for (int n = 0; n < 3; n++) R.Nacs[c].Nac[n].Descrizione = sNac + (n + 1);

                // 4 patterns per panel; their fields stay 0.
                R.Patterns[c].pattern = new T_Pattern[4];

                R.SchedeLed[c].SchedeLed = new T_SchedaLed[9];
                // 9 LED boards of 51 LEDs each; Description stays null.
                for (int s = 0; s < 9; s++) R.SchedeLed[c].SchedeLed[s].SchedaLed = new T_Led[51];

                R.Gruppi[c].Gruppo = new T_Gruppo[64];
                for (int g = 0; g < 64; g++)
                {
                    R.Gruppi[c].Gruppo[g].Label = sGruppo + " " + (g + 1).ToString("00");
                    // 64 groups per panel, each with a 256-term equation table of zeroed
                    // itype/ivalue pairs.
                    R.Gruppi[c].Gruppo[g].equation = new T_Equazione[256];
                }

                R.TestiAggiuntivi[c].Testo = new T_Testo[10];

                // CallLostCentrale and CallEmergencyAlarm get 4 entries each, and every entry gets
                // a 4-byte CodiceEvento; their strings stay null.
                R.SchedaTelefonica[c].CallLostCentrale = new T_call_emergency[4];
                R.SchedaTelefonica[c].CallEmergencyAlarm = new T_call_emergency[4];
                for (int e = 0; e < 4; e++)
                {
                    R.SchedaTelefonica[c].CallLostCentrale[e].CodiceEvento = new byte[4];
                    R.SchedaTelefonica[c].CallEmergencyAlarm[e].CodiceEvento = new byte[4];
                }
                R.SchedaTelefonica[c].Rubrica = new T_numero_rubrica_telefonica[32];
                R.SchedaTelefonica[c].AzioneTelefonica = new T_AzioneTelefonica[50];
                // Actions hold CodiceEvento as 4 chars, unlike the byte codes of the call tables.
                for (int a = 0; a < 50; a++) R.SchedaTelefonica[c].AzioneTelefonica[a].CodiceEvento = new char[4];

                // 6 programmable lines per IO board, each holding both the output and the input
                // form described by T_LinePrg.
                R.ExpansionIO[c].LinePrg = new T_LinePrg[6];

                R.Sistema.Codici[c].Codice = new T_Codice[10];
                // 10 codes per panel with 5 digit bytes each; level and Label keep their defaults.
                for (int k = 0; k < 10; k++) R.Sistema.Codici[c].Codice[k].digit = new byte[5];

                // Three 20-entry tables of equal length, then 50 email actions with 20 ip bytes
                // and 10 address slots each; the address strings stay null.
                R.SchedeEthernet[c].ip = new string[20];
                R.SchedeEthernet[c].protocollo = new byte[20];
                R.SchedeEthernet[c].porta = new int[20];
                R.SchedeEthernet[c].AzioniPrg = new T_AzioneEmail[50];
                for (int a = 0; a < 50; a++)
                {
                    R.SchedeEthernet[c].AzioniPrg[a].ip = new byte[20];
                    R.SchedeEthernet[c].AzioniPrg[a].emails = new string[10];
                }
            }
        }

        /// <summary>
        /// A class, so it is passed by reference and filled in place; its empty constructor
        /// allocates nothing, and InizializzaRAMGlobale must run before any table is indexed.
        /// </summary>
        public class Tag_RAM_Globale
        {
            public T_ConfigurazionePannello[] ConfigurazionePannelli;
            public T_LoggerFilters[] LoggerFilters;
            public T_Loops[] Loops;
            public T_Zone[] Zone;
            public T_BellMaps[] BellMap;
            public T_Timers[] Timers;
            public T_Nacs[] Nacs;
            public T_Patterns[] Patterns;
            public T_SchedeLed[] SchedeLed;
            public T_Gruppi[] Gruppi;
            public T_TestiAggiuntivi[] TestiAggiuntivi;
            public T_SchedaTelefonica[] SchedaTelefonica;
            public T_ExpansionIO[] ExpansionIO;
            public T_Printer[] Printer;
            /// <summary>
            /// A single struct for the whole network rather than one per panel; the per-panel part
            /// lives in its Codici array.
            /// </summary>
            public T_Sistema Sistema;
            public T_SchedaEthernet[] SchedeEthernet;
            public T_FirmaHardware[] FirmaHardware;

            public Tag_RAM_Globale() { }
        }

        #region Centrale
        /// <summary>
        /// One element per panel, allocated but not filled by InizializzaRAMGlobale, so its strings
        /// start null and its numbers 0.
        /// </summary>
        public struct T_ConfigurazionePannello
        {
            public string Label;
            public bool IsPresente;
            // Mappe della rete lette da _nodeinfo + 1323: bit i = nodo i + 1.
            public uint panel_viewed, panel_netfault;
            public ushort AutoSilenceTime, LockSilenceTime, ClearSilenceTime, PostResetQuietTime;
            public ushort DelayMissingMain, DelayedBatteryTest;
            public uint EventoManutenzione;
            public byte PanelOptions, EnaBroadcastGroupStatus;
            public T_MaskSound MaskSoundPrg;
            public T_TestoAggiuntivoOnLogger TestoAggiuntivoOnLogger;
        }

        public struct T_MaskSound
        {
            public byte SndFire, SndDoubleFire, SndEvacuate, SndExtinction, SndInhibit, SndRelease, SndPreAlarm, SndWaterFlow, SndEarlyWarning;
            public byte SndFault, SndSupervisory, SndMonitor, SndDrill, SndVoice, SndDisable, SndTest, SndGroup, SndSignal;
        }

        public struct T_TestoAggiuntivoOnLogger
        {
            public byte TestoONAlarm, TestoONFault, TestoONPrealarm, TestoONEarlyWarning, TestoONWaterflow, TestoONEvacuate, TestoONSupervisory;
        }

        public struct T_LoggerFilters
        {
            public byte nodeinfo_address;
            public byte LoggerFilterFlagProg, LoggerOutputFilter;
            /// <summary>
            /// Three tables of N_CENTRALI bytes each, allocated for every panel by
            /// InizializzaRAMGlobale.
            /// </summary>
            public byte[] LoggerInputFilter, ResetPanleDaRete, TacitazionePanelDaRete;
        }

        public struct T_FirmaHardware
        {
            /// <summary>
            /// Left null by InizializzaRAMGlobale, which allocates only the array of these records.
            /// </summary>
            public string FW, PROT, ID, BR, L;
        }

        public struct T_Printer
        {
            public byte data1, data2, LoggerFilter;
        }
        #endregion

        #region Loop e punti
        public struct T_Loops
        {
            public T_Loop[] Loop;
        }

        /// <summary>
        /// Copying a T_Loop copies the struct but keeps the same Device and EmergencyConfig arrays,
        /// so a write through either copy lands in one shared table.
        /// </summary>
        public struct T_Loop
        {
            public string Label;
            public T_StatoLoop Status;
            public byte Type, BoardOptions, Firmware, MaxNumLedOn, MaxNumRemoteOn;
            public T_Device[] Device;
            public byte[] EmergencyConfig;
        }

        public struct T_StatoLoop
        {
            public bool Enabled, Enrolled;
        }

        /// <summary>
        /// Status is a nested struct stored inside each device slot, so it needs no allocation of
        /// its own.
        /// </summary>
        public struct T_Device
        {
            public string Descrizione;
            public ushort MaskPanel, MaskZona_A, MaskZona_B, AllZones, MaskGroup1, MaskGroup2, MaskGroup3;
            public ushort OutMaskPanel, OutMaskZona_A, OutMaskZona_B, PointMask, Endurance;
            public byte OutputOption, InputOption, SpecialAction, FollowSignal, Type, DaySensitivity, NightSensitivity, EWSensitivity;
            public byte Zona_A, Zona_B, Zona_C, Group1, Group2, Group3, PointTrigger, LoopTrigger;
            public T_StatoDevice Status;
        }

        public struct T_StatoDevice
        {
            public bool Enrolled;
            public byte Typology;
        }
        #endregion

        #region Zone, timer, NAC, pattern, LED, gruppi, testi
        public struct T_Zone
        {
            public T_Zona[] Zona;
        }

        /// <summary>
        /// Label is the only field given a default; all times, masks and group numbers start at 0.
        /// </summary>
        public struct T_Zona
        {
            public string Label;
            public ushort OutGroupMask1, OutGroupMask2, OutGroupMask3, GroupCondMaskInhibit, GroupCondMaskActivate;
            public ushort PreAlarmTime, VerifyTime, IgnoreTime, RecognizeTime, DoubleAlarmWindow, DayEvacuateDelay, NightEvacuateDelay, ExtinguishDelay;
            public byte ZonaRules, Group1, Group2, Group3, GroupCondition, InhibitMode, testo_su_allarme, testo_su_guasto;
        }

        public struct T_BellMaps
        {
            public T_BellMap[] BellMap;
        }

        public struct T_BellMap
        {
            public byte[] ForcedZones;
        }

        public struct T_Timers
        {
            public T_Timer[] Timers;
        }

        /// <summary>
        /// Fascia1, Fascia2, Flags and the two T_Funzione fields are nested structs stored inline,
        /// so a timer needs no allocation beyond its array.
        /// </summary>
        public struct T_Timer
        {
            public string Label;
            public T_Fascia Fascia1, Fascia2;
            public T_FlagsTimer Flags;
            public T_Funzione FunzSuAttivazione, FunzSuDisattivazione;
            public byte Giorno, Mese, Anno;
        }

        public struct T_Fascia
        {
            public byte OraStart, MinStart, OraStop, MinStop;
        }

        public struct T_FlagsTimer
        {
            public ushort flags;
        }

        public struct T_Funzione
        {
            public ushort funz;
        }

        public struct T_Nacs
        {
            public T_Nac[] Nac;
        }

        /// <summary>
        /// Uscita NAC, anche linea di uscita della scheda IO (ByNac).
        /// </summary>
        public struct T_Nac
        {
            /// <summary>
            /// Descrizione is set during initialization only for the three NACs of each panel; a
            /// T_Nac used as ByNac of an IO line starts with a null Descrizione.
            /// </summary>
            public string Descrizione;
            public uint MaskPattern;
            public ushort OutMaskPanel, OutMaskZona_A, OutMaskZona_B, PointMask, Endurance;
            public byte GroupPattern, OutputOption, FollowSignal, Zona_A, Zona_B, Zona_C, Group1, Group2, Group3, PointTrigger, LoopTrigger;
        }

        public struct T_Patterns
        {
            public T_Pattern[] pattern;
        }

        public struct T_Pattern
        {
            public ushort Activation;
            public byte Period;
        }

        public struct T_SchedeLed
        {
            public T_SchedaLed[] SchedeLed;
        }

        public struct T_SchedaLed
        {
            public string Description;
            public byte Enrolled, ViewMonitor;
            public T_Led[] SchedaLed;
        }

        public struct T_Led
        {
            public ushort Mask;
            public byte Type, Point;
        }

        public struct T_Gruppi
        {
            public T_Gruppo[] Gruppo;
        }

        public struct T_Gruppo
        {
            public string Label;
            public T_Equazione[] equation;
            public ushort activation_time, deactivation_time;
            public T_Funzione FunzSuAttivazione, FunzSuDisattivazione;
            public T_FlagsGruppo Flags;
        }

        public struct T_Equazione
        {
            public byte itype, ivalue;
        }

        public struct T_FlagsGruppo
        {
            public bool enabled, force_deactivation;
        }

        public struct T_TestiAggiuntivi
        {
            public T_Testo[] Testo;
        }

        public struct T_Testo
        {
            public string Testo;
        }
        #endregion

        #region Scheda telefonica
        public struct T_SchedaTelefonica
        {
            public T_call_emergency[] CallLostCentrale, CallEmergencyAlarm;
            public T_numero_rubrica_telefonica[] Rubrica;
            public T_OpzioniTelefoniche OpzioniTelefoniche;
            public T_AzioneTelefonica[] AzioneTelefonica;
        }

        public struct T_call_emergency
        {
            public string NumeroTelefonico, CodiceCliente;
            public byte Protocollo;
            public byte[] CodiceEvento;
        }

        public struct T_numero_rubrica_telefonica
        {
            public string Descrizione, Numero, CodiceCliente;
            public byte Protocollo;
        }

        public struct T_OpzioniTelefoniche
        {
            public byte Opzioni, RitardoStart;
        }

        /// <summary>
        /// Both activation forms are stored side by side, so writing one leaves the other's fields
        /// as they were.
        /// </summary>
        public struct T_AzioneTelefonica
        {
            public T_Attivazione attivazione;
            public byte Opzioni, Trigger, CIDClassCode, MaskMessaggiVocali;
            public uint MaskNumeri;
            public char[] CodiceEvento;
        }

        /// <summary>
        /// Trigger 0 usa Logica, ogni altro valore xEvento.
        /// </summary>
        public struct T_Attivazione
        {
            public T_Logica Logica;
            public T_xEvento xEvento;
        }

        public struct T_Logica
        {
            public ushort MaskPanel, MaskZona_A, MaskZona_B, PointMask;
            public byte FollowSignal, Zona_A, Zona_B, Zona_C, Group1, Group2, Group3, PointTrigger, LoopTrigger;
        }

        public struct T_xEvento
        {
            public byte IDEventoDa, IDEventoA, ZonaDa, ZonaA, LoopPunto, PuntoDa, PuntoA;
            public uint DaCentrali;
        }
        #endregion

        #region Scheda IO
        public struct T_ExpansionIO
        {
            public string Descrizione;
            public bool Enrolled;
            public T_LinePrg[] LinePrg;
        }

        /// <summary>
        /// tipology 0: linea di uscita (ByNac), altrimenti di ingresso (ByInput).
        /// </summary>
        public struct T_LinePrg
        {
            public byte tipology;
            public T_Nac ByNac;
            public T_Input ByInput;
        }

        /// <summary>
        /// Used inline as ByInput of each T_LinePrg; Descrizione stays null after initialization.
        /// </summary>
        public struct T_Input
        {
            public string Descrizione;
            public ushort MaskPanel, MaskZona_A, MaskZona_B, AllZones, MaskGroup1, MaskGroup2, MaskGroup3;
            public byte InputOption, SpecialAction, Tipology, Zona_A, Zona_B, Zona_C, Group1, Group2, Group3;
        }
        #endregion

        #region Sistema
        public struct T_Sistema
        {
            public T_Codici[] Codici;
            public T_DataOra DataOra;
            public T_GiornoFestivo[] GiorniFestivi;
            public T_LinkZoneCondivise[] LinkZoneCondivise;
        }

        /// <summary>
        /// One T_Codici per panel, each holding 10 codes.
        /// </summary>
        public struct T_Codici
        {
            public byte BloccoCodici;
            public T_Codice[] Codice;
        }

        public struct T_Codice
        {
            public byte[] digit;
            public byte level;
            public string Label;
        }

        public struct T_DataOra
        {
            public byte TimeKeeper, Panel_time_mode;
            public ulong Secondidal2000;
            public T_OraLegale OraLegale;
        }

        public struct T_OraLegale
        {
            public byte oralegale, OraInizioFine;
            public T_RegolaOraLegale[] TabellaOraLegale;
        }

        /// <summary>
        /// Ten of these rules are allocated for the whole system.
        /// </summary>
        public struct T_RegolaOraLegale
        {
            public byte GiornoInizio, MeseInizio, AnnoInizio, OraInizio, GiornoFine, MeseFine, AnnoFine, OraFine;
        }

        /// <summary>
        /// 32 holidays are allocated for the whole system.
        /// </summary>
        public struct T_GiornoFestivo
        {
            public byte GiornoSettimana, GiornoMese, Mese, Anno, Durata;
        }

        public struct T_LinkZoneCondivise
        {
            public T_Link[] Link;
        }

        /// <summary>
        /// Every slot of every shared-zone group starts with Panel 0xff and Zona 0.
        /// </summary>
        public struct T_Link
        {
            public byte Panel, Zona;
        }
        #endregion

        #region Scheda LAN
        public struct T_SchedaEthernet
        {
            public string IP_Address, NetMask, Gateway, DNS;
            public byte Protocollo;
            public string server, from, MailServerNomeUtente, MailServerPassword;
            public int port;
            /// <summary>
            /// Allocated with 20 entries, the same length as protocollo and porta.
            /// </summary>
            public string[] ip;
            public byte[] protocollo;
            public int[] porta;
            public T_AzioneEmail[] AzioniPrg;
        }

        /// <summary>
        /// For each of the 50 actions per panel, ip is allocated with 20 bytes and emails with 10
        /// slots.
        /// </summary>
        public struct T_AzioneEmail
        {
            public string obj, file, subj;
            public string[] emails;
            public byte[] ip;
        }
        #endregion

        #region Albero software e logger
        /// <summary>
        /// Albero software delle 30 centrali, 3000 voci ciascuna; alloca da sé le tabelle.
        /// </summary>
        public class T_SoftData
        {
            /// <summary>
            /// Allocated by the constructor, unlike the tables of Tag_RAM_Globale.
            /// </summary>
            public T_SwData[] SwData;

            public T_SoftData()
            {
                SwData = new T_SwData[N_CENTRALI];
                // Assigning through SwData[i] writes into the array element itself, because
                // T_SwData is a struct held in an array.
                for (int i = 0; i < N_CENTRALI; i++) SwData[i].SwDataTree = new T_SwDataTree[3000];
            }
        }

        public struct T_SwData
        {
            public T_SwDataTree[] SwDataTree;
        }

        /// <summary>
        /// Three bytes per tree entry, all starting at 0.
        /// </summary>
        public struct T_SwDataTree
        {
            public byte sel, ord, liv;
        }

        /// <summary>
        /// Has no nested arrays, so a default T_LoggerElement is usable as it is, with null strings
        /// and zero numbers.
        /// </summary>
        public struct T_LoggerElement
        {
            public string Punto, Zona, Centrale;
            public uint OraData;
            public byte Point, Block, Panel, Zone, TipoEvento, Logdetails;
        }
        #endregion
    }
}
