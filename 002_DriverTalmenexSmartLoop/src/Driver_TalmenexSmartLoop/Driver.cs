/*
 * Polls the fire panels of one network through a Channel built on a SerialPort and opened in mode
 * 0 or 1 according to gTipoConnessione, decodes the bit masks it reads for loop points, zones,
 * groups and panel status, and reports each state as a text message that Cli sends to a listener
 * on PORT_S. Esegui starts a thread running DoWork, which sizes NetStruct, fills it from the
 * database, and then repeats the point, zone, group and panel pollers until Stop clears bContinua.
 * SendMessage keeps the last value for each object and control in StateMonitor, so only changes go
 * out, and it restores the old value when a send fails. Commands arrive on the server that
 * Connetti creates on PORT_R and pass through ElaboraRichiesta and InviaComando, which turn them
 * into five-byte panel commands. gbBusyChannel is raised while a command holds the mode 0 channel,
 * and the polling reads step aside while it is set. Connetti must run before Esegui because it
 * sets both ports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO.Ports;
using TalmenexNetLib;

namespace Driver_TalmenexSmartLoop
{
    class Driver
    {
        #region "CostantiStati"

        #region PUNTI

        /// <summary>
        /// Each object kind below has control numbers (the ..._STATO_X constants, sent as IDCtr)
        /// and, under each control, the values it can take (the ..._VAL_ constants, sent as
        /// ValCtr). SendMessage turns both into decimal text. For points, notifica_evento_punti
        /// sends controls 0 to 4 with the point number as the template. For example, control 3 with
        /// value 3 means a point in fire alarm.
        /// </summary>
        public const byte PUNTO_STATO_GUASTO = 0;

        /// <summary>
        /// Fault values for points. When any of the eight fault bits that notifica_evento_punti
        /// checks is set, it sends exactly one of the values 1 to 7, chosen by priority. When none
        /// is set, it sends 0.
        /// </summary>
        public const byte PUNTO_STATO_GUASTO_VAL_OFF = 0;
        public const byte PUNTO_STATO_GUASTO_VAL_GUASTOGENERALE = 1;
        public const byte PUNTO_STATO_GUASTO_VAL_PUNTOASSENTE = 2;
        public const byte PUNTO_STATO_GUASTO_VAL_SPORCO = 3;
        public const byte PUNTO_STATO_GUASTO_VAL_BATTERIASCARICA = 4;
        public const byte PUNTO_STATO_GUASTO_VAL_MANOMISSIONE = 5;
        public const byte PUNTO_STATO_GUASTO_VAL_MANCANZATENSIONE = 6;
        public const byte PUNTO_STATO_GUASTO_VAL_GUASTOUSCITA = 7;

        public const byte PUNTO_STATO_STATO = 1;

        public const byte PUNTO_STATO_STATO_VAL_ABILITATO = 0;
        public const byte PUNTO_STATO_STATO_VAL_DISABILITATO = 1;
        public const byte PUNTO_STATO_STATO_VAL_USCITAON = 2;
        public const byte PUNTO_STATO_STATO_VAL_ZONAOFF = 3;

        public const byte PUNTO_STATO_TEST = 2;

        /// <summary>
        /// Test values for points. ON is sent only when the Test activation bit of the sensor is
        /// set.
        /// </summary>
        public const byte PUNTO_STATO_TEST_VAL_OFF = 0;
        public const byte PUNTO_STATO_TEST_VAL_ON = 1;

        public const byte PUNTO_STATO_ALLARME = 3;

        public const byte PUNTO_STATO_ALLARME_VAL_OFF = 0;
        /// <summary>
        /// Alarm values for points. Their numbering differs from the zone alarm values: monitor is
        /// 5 here and 1 for zones, and early warning is 1 here and 4 for zones. The two sets must
        /// not be swapped.
        /// </summary>
        public const byte PUNTO_STATO_ALLARME_VAL_AVVISO = 1;
        public const byte PUNTO_STATO_ALLARME_VAL_PREALLARME = 2;
        public const byte PUNTO_STATO_ALLARME_VAL_ALLARME = 3;
        public const byte PUNTO_STATO_ALLARME_VAL_SUPERVISIONE = 4;
        public const byte PUNTO_STATO_ALLARME_VAL_MONITOR = 5;

        public const byte PUNTO_STATO_INFO = 4;

        public const byte PUNTO_STATO_INFO_VAL_OFF = 0;
        public const byte PUNTO_STATO_INFO_VAL_AGGIORNATE = 1;
        public const byte PUNTO_STATO_INFO_VAL_ERRORE = 2;

        /// <summary>
        /// TrovaDigit maps characters to the DIGIT_VAL values, and each DIGIT_VAL equals the digit
        /// in its name.
        /// </summary>
        public const byte PUNTO_STATO_DIGIT3 = 5;

        public const byte PUNTO_STATO_DIGIT2 = 6;

        public const byte PUNTO_STATO_DIGIT1 = 7;

        public const byte PUNTO_STATO_DIGIT_VAL_0 = 0;
        public const byte PUNTO_STATO_DIGIT_VAL_1 = 1;
        public const byte PUNTO_STATO_DIGIT_VAL_2 = 2;
        public const byte PUNTO_STATO_DIGIT_VAL_3 = 3;
        public const byte PUNTO_STATO_DIGIT_VAL_4 = 4;
        public const byte PUNTO_STATO_DIGIT_VAL_5 = 5;
        public const byte PUNTO_STATO_DIGIT_VAL_6 = 6;
        public const byte PUNTO_STATO_DIGIT_VAL_7 = 7;
        public const byte PUNTO_STATO_DIGIT_VAL_8 = 8;
        public const byte PUNTO_STATO_DIGIT_VAL_9 = 9;



        #endregion

        #region ZONE

        /// <summary>
        /// notifica_evento_zone sends the zone controls with the zone number, 101 to 340, as the
        /// template.
        /// </summary>
        public const byte ZONA_STATO_GUASTO = 0;

        public const byte ZONA_STATO_GUASTO_VAL_OFF = 0;
        public const byte ZONA_STATO_GUASTO_VAL_GUASTOGENERALE = 1;

        public const byte ZONA_STATO_STATO = 1;

        /// <summary>
        /// For zones, the enabled state is value 0 and the disabled state is 1.
        /// notifica_evento_zone sends ON when the zone's Disable bit is clear.
        /// </summary>
        public const byte ZONA_STATO_STATO_VAL_ON = 0;
        public const byte ZONA_STATO_STATO_VAL_OFF = 1;
        public const byte ZONA_STATO_STATO_VAL_USCITAATTIVA = 2;

        public const byte ZONA_STATO_TEST = 2;

        public const byte ZONA_STATO_TEST_VAL_OFF = 0;
        public const byte ZONA_STATO_TEST_VAL_ON = 1;

        public const byte ZONA_STATO_ALLARME = 3;

        /// <summary>
        /// In notifica_evento_zone, evacuation takes priority over fire alarm, then prealarm,
        /// supervision, monitor and early warning. One value is sent per zone on each pass.
        /// </summary>
        public const byte ZONA_STATO_ALLARME_VAL_OFF = 0;
        public const byte ZONA_STATO_ALLARME_VAL_MONITOR = 1;
        public const byte ZONA_STATO_ALLARME_VAL_GAS = 2;
        public const byte ZONA_STATO_ALLARME_VAL_SUPERVISIONE = 3;
        public const byte ZONA_STATO_ALLARME_VAL_AVVISO = 4;
        public const byte ZONA_STATO_ALLARME_VAL_PREALLARME = 5;
        public const byte ZONA_STATO_ALLARME_VAL_ALLARME = 6;
        public const byte ZONA_STATO_ALLARME_VAL_EVACUAZIONE = 7;
        #endregion

        #region GRUPPI

        /// <summary>
        /// Group control, sent for templates 501 to 564. The value is ON when the group's bit in
        /// the eight group bytes is set.
        /// </summary>
        public const byte GRUPPO_STATO_STATO = 0;

        public const byte GRUPPO_STATO_STATO_VAL_OFF = 0;
        public const byte GRUPPO_STATO_STATO_VAL_ON = 1;
        #endregion

        #region CENTRALE

        /// <summary>
        /// Panel controls, sent with template 1 by notifica_evento_centrale. Controls 0 to 7 follow
        /// the order of the blocks in that method.
        /// </summary>
        public const byte CENTRALE_STATO_MODALITA_GG_NN = 0;

        public const byte CENTRALE_STATO_MODALITA_G_N_VAL_GG = 0;
        public const byte CENTRALE_STATO_MODALITA_G_N_VAL_NN = 1;

        public const byte CENTRALE_STATO_MODALITA_TEST = 1;

        public const byte CENTRALE_STATO_MODALITA_TEST_VAL_OFF = 0;
        public const byte CENTRALE_STATO_MODALITA_TEST_VAL_ON = 1;

        public const byte CENTRALE_STATO_MODALITA_PROGRAMMAZIONE = 2;

        public const byte CENTRALE_STATO_MODALITA_PROGRAMMAZIONE_VAL_OFF = 0;
        public const byte CENTRALE_STATO_MODALITA_PROGRAMMAZIONE_VAL_CONSOLE = 1;
        public const byte CENTRALE_STATO_MODALITA_PROGRAMMAZIONE_VAL_SMARTLEAGUE = 2;
        public const byte CENTRALE_STATO_MODALITA_PROGRAMMAZIONE_VAL_WEB = 3;

        public const byte CENTRALE_STATO_JUMPER_PROGRAMMAZIONE = 3;

        public const byte CENTRALE_STATO_JUMPER_PROGRAMMAZIONE_VAL_DISINSERITO = 0;
        public const byte CENTRALE_STATO_JUMPER_PROGRAMMAZIONE_VAL_INSERITO = 1;

        public const byte CENTRALE_STATO_LIVELLO_UTENTE = 4;

        public const byte CENTRALE_STATO_LIVELLO_UTENTE_VAL_NESSUNO = 0;

        /// <summary>
        /// The access level comes from the raw level byte by range: below 10 gives SOLOVISIONE, 10
        /// to 29 gives CHIAVEBLOCCATA, 30 to 39 gives MANUTENZIONE, and 40 or more gives
        /// PROGRAMMAZIONE.
        /// </summary>
        public const byte CENTRALE_STATO_LIVELLO_UTENTE_VAL_SOLOVISIONE = 1;
        public const byte CENTRALE_STATO_LIVELLO_UTENTE_VAL_CHIAVEBLOCCATA = 2;
        public const byte CENTRALE_STATO_LIVELLO_UTENTE_VAL_MANUTENZIONE = 3;
        public const byte CENTRALE_STATO_LIVELLO_UTENTE_VAL_PROGRAMMAZIONE = 4;

        public const byte CENTRALE_STATO_COMUNICATORE_TELEFONICO = 5;

        /// <summary>
        /// Communicator values. When several communicator bits are set, the first one in the order
        /// GUASTO, DISABILITATO, COMALLARME, COMGUASTO, COMGENERICA is reported.
        /// </summary>
        public const byte CENTRALE_STATO_COMUNICATORE_TELEFONICO_VAL_OK = 0;
        public const byte CENTRALE_STATO_COMUNICATORE_TELEFONICO_VAL_GUASTO = 1;
        public const byte CENTRALE_STATO_COMUNICATORE_TELEFONICO_VAL_DISABILITATO = 2;
        public const byte CENTRALE_STATO_COMUNICATORE_TELEFONICO_VAL_COMALLARME = 3;
        public const byte CENTRALE_STATO_COMUNICATORE_TELEFONICO_VAL_COMGUASTO = 4;
        public const byte CENTRALE_STATO_COMUNICATORE_TELEFONICO_VAL_COMGENERICA = 5;

        public const byte CENTRALE_STATO_SILENZIATA = 6;

        /// <summary>
        /// Silence values. notifica_evento_centrale chooses between OFF and SILENZIATA from the
        /// TacitazioneAttiva bit of status byte 0.
        /// </summary>
        public const byte CENTRALE_STATO_SILENZIATA_VAL_OFF = 0;
        public const byte CENTRALE_STATO_SILENZIATA_VAL_RICOGNIZIONE = 1;
        public const byte CENTRALE_STATO_SILENZIATA_VAL_SILENZIATA = 2;

        public const byte CENTRALE_STATO_RESET = 7;

        /// <summary>
        /// Reset values, taken from bit 4 of status byte 0.
        /// </summary>
        public const byte CENTRALE_STATO_RESET_VAL_OFF = 0;
        public const byte CENTRALE_STATO_RESET_VAL_INCORSO = 1;
        #endregion

        #region TIMER

        /// <summary>
        /// Timer control, sent with template 41 plus the timer index. Timers 0 to 31 use templates
        /// 41 to 72, which matches the Identificatore range that LeggiConfigurazioneRete reads for
        /// timers.
        /// </summary>
        public const byte TIMER_STATO = 0;

        public const byte TIMER_STATO_VAL_OFF = 0;
        public const byte TIMER_STATO_VAL_ON = 1;
        #endregion

        #region STATOCENTRALE

        /// <summary>
        /// Summary controls, sent with template 2 by notifica_evento_zone and
        /// notifica_evento_comunicazione. Control 0 with template 2 is the same StateMonitor key
        /// that the point, zone, group and panel notifications send first with value 0, so every
        /// successful poll sets COMUNICAZIONE back to OK.
        /// </summary>
        public const byte STATOCENTRALE_STATO_COMUNICAZIONE = 0;

        public const byte STATOCENTRALE_STATO_COMUNICAZIONE_VAL_OK = 0;
        public const byte STATOCENTRALE_STATO_COMUNICAZIONE_VAL_KO = 1;

        public const byte STATOCENTRALE_STATO_DISINSERIMENTI = 1;

        public const byte STATOCENTRALE_STATO_DISINSERIMENTI_VAL_NO = 0;
        public const byte STATOCENTRALE_STATO_DISINSERIMENTI_VAL_SI = 1;

        public const byte STATOCENTRALE_STATO_GUASTI = 2;

        public const byte STATOCENTRALE_STATO_GUASTI_VAL_NO = 0;
        public const byte STATOCENTRALE_STATO_GUASTI_VAL_SI = 1;
        public const byte STATOCENTRALE_STATO_GUASTI_VAL_RETEHORNET = 2;

        public const byte STATOCENTRALE_STATO_ALLARMIGAS = 3;

        public const byte STATOCENTRALE_STATO_ALLARMIGAS_VAL_NO = 0;
        public const byte STATOCENTRALE_STATO_ALLARMIGAS_VAL_SI = 1;

        public const byte STATOCENTRALE_STATO_ALLARMESUPERVISIONE = 4;

        public const byte STATOCENTRALE_STATO_ALLARMESUPERVISIONE_VAL_NO = 0;
        public const byte STATOCENTRALE_STATO_ALLARMESUPERVISIONE_VAL_SI = 1;

        public const byte STATOCENTRALE_STATO_AVVISIINCENDIO = 5;

        public const byte STATOCENTRALE_STATO_AVVISIINCENDIO_VAL_NO = 0;
        public const byte STATOCENTRALE_STATO_AVVISIINCENDIO_VAL_SI = 1;

        public const byte STATOCENTRALE_STATO_PREALLARMEINCENDIO = 6;

        public const byte STATOCENTRALE_STATO_PREALLARMEINCENDIO_VAL_NO = 0;
        public const byte STATOCENTRALE_STATO_PREALLARMEINCENDIO_VAL_SI = 1;

        public const byte STATOCENTRALE_STATO_ALLARMEINCENDIO = 7;

        public const byte STATOCENTRALE_STATO_ALLARMEINCENDIO_VAL_NO = 0;
        public const byte STATOCENTRALE_STATO_ALLARMEINCENDIO_VAL_SI = 1;

        public const byte STATOCENTRALE_STATO_ALLARMEEVACUAZIONE = 8;

        public const byte STATOCENTRALE_STATO_ALLARMEEVACUAZIONE_VAL_NO = 0;
        public const byte STATOCENTRALE_STATO_ALLARMEEVACUAZIONE_VAL_SI = 1;
        #endregion

        #region ALIMENTAZIONI

        /// <summary>
        /// Power controls, sent with template 3 by notifica_evento_centrale.
        /// </summary>
        public const byte ALIMENTAZIONI_STATO_RETE = 0;

        /// <summary>
        /// Mains values. The RT bit gives the short-period value and the filtered bit the
        /// long-period one. The RT bit is checked first.
        /// </summary>
        public const byte ALIMENTAZIONI_STATO_RETE_VAL_OK = 0;
        public const byte ALIMENTAZIONI_STATO_RETE_VAL_MANCANZABREVEPERIODO = 1;
        public const byte ALIMENTAZIONI_STATO_RETE_VAL_MANCANZALUNGOPERIODO = 2;

        public const byte ALIMENTAZIONI_STATO_BATTERIA = 1;

        /// <summary>
        /// Battery values. The low-level bit is checked before the inefficient bit.
        /// </summary>
        public const byte ALIMENTAZIONI_STATO_BATTERIA_VAL_OK = 0;
        public const byte ALIMENTAZIONI_STATO_BATTERIA_VAL_LIVELLOBASSO = 1;
        public const byte ALIMENTAZIONI_STATO_BATTERIA_VAL_LIVELLOINEFFICIENTE = 2;

        public const byte ALIMENTAZIONI_STATO_ALIMENTATORECENTRALE = 2;

        /// <summary>
        /// Power supply values, checked in the order external supply fault, AUX short, AUX_R short.
        /// </summary>
        public const byte ALIMENTAZIONI_STATO_ALIMENTATORECENTRALE_VAL_OK = 0;
        public const byte ALIMENTAZIONI_STATO_ALIMENTATORECENTRALE_VAL_GUASTOALIMSUPPL = 1;
        public const byte ALIMENTAZIONI_STATO_ALIMENTATORECENTRALE_VAL_GUASTOAUX = 2;
        public const byte ALIMENTAZIONI_STATO_ALIMENTATORECENTRALE_VAL_GUASTOAUXR = 3;

        public const byte ALIMENTAZIONI_STATO_DISPERSIONEDITERRA = 3;

        /// <summary>
        /// Earth leakage values, taken from bit 3 of status byte 1.
        /// </summary>
        public const byte ALIMENTAZIONI_STATO_DISPERSIONEDITERRA_VAL_OK = 0;
        public const byte ALIMENTAZIONI_STATO_DISPERSIONEDITERRA_VAL_GUASTOTERRA = 1;
        #endregion

        #region INFORMAZIONI AGGIUNTIVE

        /// <summary>
        /// Additional-information controls, sent with template 4 by notifica_evento_zone from the
        /// panel-wide activation mask. Monitor, FireDrill, Voice, ReleaseDoorHolder, WaterFlow,
        /// InhibitExtinction and Extinction feed controls 0 to 6, in that order.
        /// </summary>
        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_MONITORING = 0;

        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_MONITORING_VAL_NO = 0;
        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_MONITORING_VAL_SI = 1;

        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_CAMBIOCLASSE = 1;

        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_CAMBIOCLASSE_VAL_NO = 0;
        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_CAMBIOCLASSE_VAL_SI = 1;

        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_ALLARMIVOCALI = 2;

        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_ALLARMIVOCALI_VAL_NO = 0;
        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_ALLARMIVOCALI_VAL_SI = 1;

        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_PORTETAGLIAFUOCO = 3;

        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_PORTETAGLIAFUOCO_VAL_NO = 0;
        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_PORTETAGLIAFUOCO_VAL_SI = 1;

        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_SEGNALIOSPRINKLER = 4;

        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_SEGNALIOSPRINKLER_VAL_NO = 0;
        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_SEGNALIOSPRINKLER_VAL_SI = 1;

        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_INIBIZIONEESTINZIONE = 5;

        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_INIBIZIONEESTINZIONE_VAL_NO = 0;
        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_INIBIZIONEESTINZIONE_VAL_SI = 1;

        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_ESTINZIONE = 6;

        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_ESTINZIONE_VAL_NO = 0;
        public const byte INFORMAZIONI_AGGIUNTIVE_STATO_ESTINZIONE_VAL_SI = 1;
        #endregion

        #region LOOP

        /// <summary>
        /// Loop fault control, sent with templates 11 to 18 for loops 0 to 7. When several bits are
        /// set for a loop, open is reported first, then short out, then short in.
        /// </summary>
        public const byte LOOP_STATO_GUASTO = 0;

        public const byte LOOP_STATO_GUASTO_VAL_OK = 0;
        public const byte LOOP_STATO_GUASTO_VAL_GUASTOAPERTURA = 1;
        public const byte LOOP_STATO_GUASTO_VAL_CCOUT = 2;
        public const byte LOOP_STATO_GUASTO_VAL_CCIN = 3;
        #endregion

        #region NAC

        /// <summary>
        /// NAC controls, sent with templates 21, 22 and 23 for the three NAC outputs.
        /// </summary>
        public const byte NAC_STATO_GUASTO = 0;

        public const byte NAC_STATO_GUASTO_VAL_OK = 0;
        public const byte NAC_STATO_GUASTO_VAL_GUASTOGENERALE = 1;

        public const byte NAC_STATO_STATO = 1;

        /// <summary>
        /// NAC state values. When both bits are set, the disabled bit takes priority over the
        /// active bit.
        /// </summary>
        public const byte NAC_STATO_STATO_VAL_ABILITATO = 0;
        public const byte NAC_STATO_STATO_VAL_DISABILITATO = 1;
        public const byte NAC_STATO_STATO_VAL_USCITAON = 2;

        #endregion

        #endregion

        #region Variabili

        //Struttura contenente le variabili di stato della centrale
        public struct PanelState
        {
            /// <summary>
            /// notifica_evento_centrale fills this struct from the 30-byte status reply. Byte 0
            /// holds this flag and the next seven as bits 0 to 7, byte 1 holds the next eight, and
            /// byte 2 holds the eight communicator flags.
            /// </summary>
            public bool NightMode;
            public bool JumperPRG;
            public bool TacitazioneAttiva;
            public bool Ricognizione;
            public bool Reset;
            public bool MancanzaReteRT;
            public bool MAncanzaReteFiltrata;
            public bool BatteriaBassa;
            public bool BatteriaIneff;     
            public bool CortoAUX_R;
            public bool CortoAUX;
            public bool DifettoTerra;
            public bool NETFault;
            public bool NETLinkFault;
            public bool NETEmergencyFault;
            public bool ExtPowerFault;   
            public bool Comunicatore_Guasto;
            public bool Comunicatore_Disabilitato;
            public bool Comunicatore_ComunicazioneAllarme;
            public bool Comunicatore_ComunicazioneGuasto;
            public bool Comunicatore_ComunicazioneGenerica;
            public bool Comunicatore_DisComunicatoreAllarme;
            public bool Comunicatore_DisComunicatoreGuasto;
            public bool Comunicatore_GuastoManutenzione;
            /// <summary>
            /// Raw bytes 3 and 4 of the reply, used whole. The level is classified by range, and a
            /// ProgrammingOrigin of 255 means no programming session.
            /// </summary>
            public byte LivelloAccessoAttivoCentrale;
            public byte ProgrammingOrigin;
            /// <summary>
            /// Raw bytes 5 to 12 of the reply. In the four loop bytes, bit i stands for loop i.
            /// </summary>
            public byte LoopsAperti;
            public byte LoopsShortOUT;
            public byte LoopsShortIN;
            public byte LoopsMissing;
            public byte ScomparsaPeriferiche;
            public byte ScomparsaRepeater;
            public byte ScomparsaStazAlim;
            public byte GuastiStazAlim;
            /// <summary>
            /// Bytes 13 to 18 hold four flags per output, in the order active, short, open,
            /// disabled. Each byte holds two outputs, low nibble first: NAC1 is bits 0 to 3 of byte
            /// 13 and NAC2 is bits 4 to 7.
            /// </summary>
            public bool NAC1Attiva;
            public bool NAC1Corto;
            public bool NAC1Aperto;
            public bool NAC1Disabilitato;
            public bool NAC2Attiva;
            public bool NAC2Corto;
            public bool NAC2Aperto;
            public bool NAC2Disabilitato;
            public bool NAC3Attiva;
            public bool NAC3Corto;
            public bool NAC3Aperto;
            public bool NAC3Disabilitato;
            public bool AlarmNACAttiva;
            public bool AlarmNACCorto;
            public bool AlarmNACAperto;
            public bool AlarmNACDisabilitato;
            public bool FaultNACAttiva;
            public bool FaultNACCorto;
            public bool FaultNACAperto;
            public bool FaultNACDisabilitato;
            public bool IOOutput1Attiva;
            public bool IOOutput1Corto;
            public bool IOOutput1Aperto;
            public bool IOOutput1Disabilitato;
            public bool IOOutput2Attiva;
            public bool IOOutput2Corto;
            public bool IOOutput2Aperto;
            public bool IOOutput2Disabilitato;
            public bool IOOutput3Attiva;
            public bool IOOutput3Corto;
            public bool IOOutput3Aperto;
            public bool IOOutput3Disabilitato;
            public bool IOOutput4Attiva;
            public bool IOOutput4Corto;
            public bool IOOutput4Aperto;
            public bool IOOutput4Disabilitato;
            public bool IOOutput5Attiva;
            public bool IOOutput5Corto;
            public bool IOOutput5Aperto;
            public bool IOOutput5Disabilitato;
            public bool IOOutput6Attiva;
            public bool IOOutput6Corto;
            public bool IOOutput6Aperto;
            public bool IOOutput6Disabilitato;
            /// <summary>
            /// 32 timer flags taken from bytes 19 to 22, eight per byte, starting at bit 0.
            /// </summary>
            public bool[] Timer;
        }

        //Struttura contenente le variabili di configurazione della rete
        public struct NetConf
        {
            /// <summary>
            /// The physical address is used when reading from the panel; the logical address is the
            /// second part of every message key. Both stay at -1 until LeggiConfigurazioneRete
            /// finds a row for the panel.
            /// </summary>
            public Int16 DevicePhiAddress;
            public Int16 DeviceLogAddress;
            /// <summary>
            /// Set to true by Identificatore values 1 to 4 in LeggiConfigurazioneRete.
            /// </summary>
            public bool ModalitaCentrale;
            public bool StatoCentrale;
            public bool AlimentazioneCentrale;
            public bool InfoCentrale;
            /// <summary>
            /// Per-object flags sized by InizializzaStrutturaRete: 8 loops, 3 NACs, 6 channels and
            /// 32 timers. True means the database lists that object.
            /// </summary>
            public bool[] Loop;
            public bool[] Nacs;
            public bool[] Channel;
            public bool[] Timer;
            /// <summary>
            /// Punti holds 48 blocks (8 loops by 6 categories of 50 sensors), Zone holds 2 blocks
            /// of 120 zones, and Gruppi holds 64 groups. A poller reads a block only when at least
            /// one entry in it is flagged.
            /// </summary>
            public strPunti[] Punti;
            public strZone[] Zone;
            public strGruppi[] Gruppi;
        }
        /// <summary>
        /// One entry per panel counted by DB.NumeroCentraliSuRete. Entries are filled in database
        /// row order, not by panel address.
        /// </summary>
        public NetConf[] NetStruct;

        //Struttura per la definizione delle mappe di stato dei punti
        public struct StatoPunti
        {
            /// <summary>
            /// Raw reply bytes for one sensor, taken from offsets 4i to 4i + 3 of the point reply.
            /// notifica_evento_punti decodes them bit by bit.
            /// </summary>
            public byte ActivationMask_High;
            public byte ActivationMask_Low;
            public byte FaultMask_High;
            public byte FaultMask_Low;
        }

        //Struttura per la definizione delle mappa di stato delle zone
        public struct StatoZone
        {
            /// <summary>
            /// Raw bytes for one zone, or for the panel-wide mask at the start of the zone reply,
            /// two bytes per entry.
            /// </summary>
            public byte ActivationMask_High;
            public byte ActivationMask_Low;
        }

        //Struttura per la definizione dell'activation mask dei punti
        public struct ActivationMaskPunti
        {
            /// <summary>
            /// Decoded activation bits. FireAlarm is bit 7 of the high byte, down to WaterFlow at
            /// bit 0. EarlyWarning is bit 7 of the low byte, down to Test at bit 0. The field order
            /// matches this bit order.
            /// </summary>
            public bool FireAlarm;
            public bool DoubleAlarm;
            public bool Evacuate;
            public bool Extinction;
            public bool InhibitExtinction;
            public bool ReleaseDoorHolder;
            public bool PreAlarm;
            public bool WaterFlow;
            public bool EarlyWarning;
            public bool Fault;
            public bool Supervisory;
            public bool Monitor;
            public bool FireDrill;
            public bool Voice;
            public bool Disable;
            public bool Test;
        }

        //Struttura per la definizione dell'activation mask delle zone
        public struct ActivationMaskZone
        {
            /// <summary>
            /// Same bit layout as ActivationMaskPunti. It is used for each zone and for the
            /// panel-wide mask in the zone reply.
            /// </summary>
            public bool FireAlarm;
            public bool DoubleAlarm;
            public bool Evacuate;
            public bool Extinction;
            public bool InhibitExtinction;
            public bool ReleaseDoorHolder;
            public bool PreAlarm;
            public bool WaterFlow;
            public bool EarlyWarning;
            public bool Fault;
            public bool Supervisory;
            public bool Monitor;
            public bool FireDrill;
            public bool Voice;
            public bool Disable;
            public bool Test;
        }

        //Struttura per la definizione del fault mask dei punti
        public struct FaultMaskPunti
        {
            /// <summary>
            /// Decoded fault bits. The field order here does not follow the bit order. Missing is
            /// bit 7 of the high byte, then GenericFault, Short, Double, Contamined, Timing, Code
            /// and Short_IO at bit 0. Open_IO is bit 7 of the low byte, down to MasterChanged at
            /// bit 0.
            /// </summary>
            public bool Missing;
            public bool SagittariusFault;
            public bool Short;
            public bool Double;
            public bool Contamined;
            public bool Timing;
            public bool Code;
            public bool Short_IO;
            public bool Open_IO;
            public bool Supply;
            public bool MainBattery;
            public bool BackupBattery;
            public bool Tamper;
            public bool Interference;
            public bool GenericFault;
            public bool MasterChanged;
        }

        //Struttura per la gestione degli stati delle zone verso la console
        public ActivationMaskZone[] gActivationMaskZ = new ActivationMaskZone[240];

        //Struttura per la gestione degli stati dei punti verso la console
        public Dictionary<string, string> StateMonitor = new Dictionary<string, string>();

        /// <summary>
        /// Configuration of one block of 50 sensors. Punto[t] flags slot t of the block.
        /// notifica_evento_punti reads ID1[t] as a 1-based zone position (zone number minus 100) to
        /// check that zone's Disable bit. ID1 and ID2 start at -1 and -2 and become 0 for points
        /// listed in the database.
        /// </summary>
        public struct strPunti
        {
            /// <summary>
            /// For block i, InizializzaStrutturaRete sets IDLoop to i / 6 (range 0 to 7) and IDCat
            /// to i % 6 (range 0 to 5).
            /// </summary>
            public byte IDLoop;
            public byte IDCat;
            public bool[] Punto;
            public int[] ID1;
            public int[] ID2;
        }

        /// <summary>
        /// Zone block. IDCat 0 covers zones 101 to 220 and IDCat 1 covers zones 221 to 340. Zona[t]
        /// is the flag for the t-th zone of the block.
        /// </summary>
        public struct strZone
        {
            public byte IDCat;
            public bool[] Zona;
        }

        public struct strGruppi
        {
            /// <summary>
            /// Gruppi[i] flags group 501 + i. do_polling_StatoGruppi1 reads a panel's groups only
            /// when at least one of these flags is set.
            /// </summary>
            public bool Gruppo;
        }

        /// <summary>
        /// Receive and send ports found by Connetti. The server listens on PORT_R, and every
        /// outgoing message, including loopback replies, goes to PORT_S.
        /// </summary>
        public int PORT_R;
        public int PORT_S;

        //Flag utilizzata per evitare di inviare troppi messagebox in caso di errore invio
        public bool bWarning;

        /// <summary>
        /// Every ClassDataBase created in this class receives this database path. gIDRete is the
        /// network id: it is the first part of every message key and it is passed to the database
        /// queries.
        /// </summary>
        private string gPercorsoData = "";
        private string gIDRete = "";

        /// <summary>
        /// Retry count, read timeout and pause between tries, passed to every Channel.open call.
        /// The constructor replaces them from OptCom.
        /// </summary>
        public byte TRIES = 6;
        public int TIMEOUT_LETTURA = 8000;
        public int SLEEP_TENTATIVO = 3500;

        /// <summary>
        /// Command codes sent as the first byte to EseguiComando or EseguiComandoLetturaInfo.
        /// InviaComando picks one from GruppoComando and Comando.
        /// </summary>
        private byte CMD_COMANDO_DISABLE = 23;
        private byte CMD_COMANDO_ENABLE = 24;
        private byte CMD_COMANDO_TESTON = 25;
        private byte CMD_COMANDO_TESTOFF = 26;
        private byte CMD_COMANDO_LEDON = 28;
        private byte CMD_COMANDO_LEDOFF = 29;
        private byte CMD_COMANDO_USCITAON = 30;
        private byte CMD_COMANDO_USCITAOFF = 31;
        private byte CMD_COMANDO_REQUEST_LETTURAVALORIRT = 32;
        private byte CMD_COMANDO_LETTURAVALORIRT = 33;
        private byte CMD_COMANDO_CENTRALE = 27; // Passa_modo_GG, Passa_modo_NN, Attiva_tacitazione, Disattiva_tacitazione, RiarmoCentrale		

        /// <summary>
        /// Sub-codes sent as the third byte of CMD_COMANDO_CENTRALE, with the fourth and fifth
        /// bytes both 0xFF.
        /// </summary>
        private byte CMD_COMANDO_PASSA_MODO_GG = 0;
        private byte CMD_COMANDO_PASSA_MODO_NN = 1;
        private byte CMD_COMANDO_ATTIVA_TACITAZIONE = 2;
        private byte CMD_COMANDO_DISATTIVA_TACITAZIONE = 3;
        private byte CMD_COMANDO_RICOGNIZIONE = 4;
        private byte CMD_COMANDO_EVACUAZIONE = 5;
        private byte CMD_COMANDO_RIARMO = 6;

        /// <summary>
        /// A value of 0 makes both channel openers use mode 0 with the gbBusyChannel handshake, and
        /// ApriCanaleComando also repeats the open. Any other value opens in mode 1 with neither
        /// the handshake nor the repeated open.
        /// </summary>
        public byte gTipoConnessione;
        public string gAddrConnessione;

        //Indirizzo IP
        private string IP = "";
        /// <summary>
        /// Starting port passed to the database lookup of PORT_R and PORT_S.
        /// </summary>
        private int PortaPartenza = 5020;

        /// <summary>
        /// Polling loop flag. Esegui sets it and Stop clears it. DoWork checks it only between full
        /// polling cycles.
        /// </summary>
        private bool bContinua = true;

        /// <summary>
        /// On the mode 0 path, ApriCanaleComando sets this flag while a command holds the channel,
        /// and the command method clears it after closing. While it is set, ApriCanale refuses to
        /// open, so a poll on the other thread steps aside. It is a plain field read and written by
        /// both the server thread and the polling thread.
        /// </summary>
        private bool gbBusyChannel;

        /// <summary>
        /// Polling thread, started by Esegui and joined by Stop.
        /// </summary>
        private System.Threading.Thread DoWorkthread;

        /// <summary>
        /// TCP client used for every outgoing message. The server created in Connetti raises
        /// OnIncomingMessage.
        /// </summary>
        ClientClass Cli = new ClientClass();
        ServerClass Srv;
        #endregion

        #region Utility
        /// <summary>
        /// Builds a one-bit mask with SetBit and tests whether that bit is set in thebyte. For
        /// example, quale 3 gives mask 0x08, so thebyte 0x0C returns true and 0x04 returns false.
        /// Callers in this class pass bit numbers 0 to 7.
        /// </summary>
        public bool IsBitSet(byte thebyte, byte quale)
        {
            byte quantobit = 0;
            quantobit = SetBit(quantobit, quale, true);
            if ((quantobit & thebyte) == quantobit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Maps a digit character to its DIGIT_VAL constant, but only when Tipo is 'P'. Any other
        /// Tipo, or any non-digit character, gives DIGIT_VAL_0: 'P' with '7' gives 7, but 'P' with
        /// 'x' gives 0.
        /// </summary>
        public byte TrovaDigit(char Tipo, char Cifra)
        {
            if (Tipo == 'P')
            {
                switch (Cifra)
                {
                    case '0':
                        return PUNTO_STATO_DIGIT_VAL_0;
                    case '1':
                        return PUNTO_STATO_DIGIT_VAL_1;
                    case '2':
                        return PUNTO_STATO_DIGIT_VAL_2;
                    case '3':
                        return PUNTO_STATO_DIGIT_VAL_3;
                    case '4':
                        return PUNTO_STATO_DIGIT_VAL_4;
                    case '5':
                        return PUNTO_STATO_DIGIT_VAL_5;
                    case '6':
                        return PUNTO_STATO_DIGIT_VAL_6;
                    case '7':
                        return PUNTO_STATO_DIGIT_VAL_7;
                    case '8':
                        return PUNTO_STATO_DIGIT_VAL_8;
                    case '9':
                        return PUNTO_STATO_DIGIT_VAL_9;
                    default:
                        return PUNTO_STATO_DIGIT_VAL_0;
                }

            }
            return PUNTO_STATO_DIGIT_VAL_0;

        }

        public void InviaMessaggio(byte Address, Int16 mpNo, byte State, byte Val)
        {
        }

        public void InviaMessaggio(byte Address, Int16 mpNo, byte State, byte Val, string txt1, string txt2, string txt3, string txt4, string txt5)
        {
        }

        /// <summary>
        /// Shifts 1 left by quale, then ORs the mask in to set the bit, or ANDs with its complement
        /// to clear it. For example, 0x0F with bit 2 and On false gives mask 0x04, complement 0xFB,
        /// result 0x0B. The byte casts keep every result within 0 to 255.
        /// </summary>
        public byte SetBit(byte thebyte, byte quale, bool On)
        {
            byte maschera = 1;
            maschera <<= quale;
            if (On)
            {
                return (byte)(thebyte | maschera);
            }
            maschera = (byte)~maschera;
            return (byte)(thebyte & maschera);
        }

        /// <summary>
        /// Opens a channel for a command. On the mode 0 path it raises gbBusyChannel before
        /// opening, so polls on the other thread refuse to open while the command runs. It clears
        /// the flag itself only on failure or exception. On success the caller must clear the flag
        /// after closing the channel, as EseguiComando and LeggiVersioneCentrale do.
        /// </summary>
        private bool ApriCanaleComando(ref Channel Canale)
        {
            try
            {
                if (gTipoConnessione == 0)
                {
                    gbBusyChannel = true;
                    int iRet = -1;
                    int iTentativi = 0;
                    // The post-increment counts calls. With TRIES at 6, counts 0 to 5 pass the
                    // test, so open runs at most six times while it keeps returning a negative
                    // value. Each open call also gets TRIES and the timeouts for its own retries.
                    while (iRet < 0 && iTentativi++ < TRIES)
                    {
                        // The arguments are the mode, the connection address, TRIES, 100,
                        // TIMEOUT_LETTURA and SLEEP_TENTATIVO. Every open call in this class
                        // passes the same set apart from the mode.
                        iRet = Canale.open(0, gAddrConnessione, TRIES, 100, TIMEOUT_LETTURA, SLEEP_TENTATIVO);
                    }
                    if (iRet < 0)
                    {
                        gbBusyChannel = false;
                        return false;
                    }
                }
                else
                {
                    // On this path the busy flag is left alone, and the method returns true unless
                    // open throws.
                    Canale.open(1, gAddrConnessione, TRIES, 100, TIMEOUT_LETTURA, SLEEP_TENTATIVO);
                }
                return true;
            }
            catch (Exception)
            {
                gbBusyChannel = false;
                return false;
            }
        }

        /// <summary>
        /// Opens a channel for a poll. On the mode 0 path it returns false without opening while
        /// gbBusyChannel is set, and the polling loops then report that panel as KO through
        /// notifica_evento_comunicazione. A true result means open was called without throwing.
        /// </summary>
        private bool ApriCanale(ref Channel Canale)
        {
            try
            {
                if (gTipoConnessione == 0)
                {
                    if (!gbBusyChannel)
                    {
                        Canale.open(0, gAddrConnessione, TRIES, 100, TIMEOUT_LETTURA, SLEEP_TENTATIVO);
                    }
                    else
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

        #endregion

        #region Invio Messaggi SmartLook

        /// <summary>
        /// Shows the three-line message form modally. The calling thread, often the polling thread,
        /// stops until the user closes it.
        /// </summary>
        private void MyMessageBox(string sText1, string sText2, string sText3)
        {
            frmMessageBox frmMessageBox = new frmMessageBox(sText1, sText2, sText3);
            frmMessageBox.ShowDialog();
            frmMessageBox = null;
        }

        /// <summary>
        /// Sends a control value only when it differs from the one stored in StateMonitor. A key
        /// seen for the first time is stored, and sent only when its value is not "0", so a first
        /// zero is recorded silently. Example: a first "3" is stored and sent, a second "3" sends
        /// nothing, then "0" is sent and stored.
        /// </summary>
        private void SendMessage(string IDRete, string IDCentraleLogica, string IDTemplate, string IDCtr, string ValCtr)
        {
            ClassDataBase DB = new ClassDataBase(gPercorsoData);
            // The key leaves out the value, so each entry holds the current value of one control
            // of one object on one panel.
            string sStateMonitor = IDRete + '#' + IDCentraleLogica + '#' + IDTemplate + '#' + IDCtr;
            string sVal = ValCtr;
            bool bChanged = false;
            bool bRet = false;
            string sRisposta = "";
            string sMonitorString;
            string sPrecedente = null;
            if (StateMonitor.ContainsKey(sStateMonitor))
            {

                if (StateMonitor[sStateMonitor] != sVal)
                {
                    sPrecedente = StateMonitor[sStateMonitor];
                    StateMonitor[sStateMonitor] = sVal;
                    bChanged = true;
                }
            }
            else
            {
                StateMonitor.Add(sStateMonitor, sVal);
                if (sVal != "0")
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
                // Example: a point 2075 in fire alarm on panel 2 of network 1 produces
                // "1#2#2075#3*3", that is the key, an asterisk and the value.
                sMonitorString = IDRete + '#' + IDCentraleLogica + '#' + IDTemplate + '#' + IDCtr + '*' + ValCtr;
                try
                {
                    // The listener's reply in sRisposta is not examined. Only the boolean result
                    // decides whether the new value is kept.
                    bRet = Cli.SendMessage(IP, PORT_S, sMonitorString, ref sRisposta);
                    if (!bRet)
                    {
                        // A false result shows the error form only while bWarning is still false.
                        // An exception shows the form on every failure.
                        if (bWarning == false)
                        {
                            MyMessageBox("SmartLook System Error", "Network " + IDRete + ": Error sending message", "Please reload SmartLook");
                            bWarning = true;
                        }
                    }

                }
                catch (Exception)
                {
                    MyMessageBox("SmartLook System Error", "Network " + IDRete + ": Error sending message", "Please reload SmartLook");
                }
                // Invio non riuscito: torna lo stato di prima, così il polling seguente lo rimanda
                if (!bRet)
                {
                    if (sPrecedente != null)
                        StateMonitor[sStateMonitor] = sPrecedente;
                    else
                        StateMonitor.Remove(sStateMonitor);
                }
            }
        }

        /// <summary>
        /// Uses the same change detection as the other SendMessage, with Info1 and Info2 appended
        /// after two more '*' separators. Only ValCtr is stored and compared, so new Info1 or Info2
        /// text with an unchanged ValCtr is not sent. InviaComando stores PUNTO_STATO_INFO_VAL_OFF
        /// before each reading, which makes the following AGGIORNATE count as a change.
        /// </summary>
        private void SendMessage(string IDRete, string IDCentraleLogica, string IDTemplate, string IDCtr, string ValCtr, string Info1, string Info2)
        {
            ClassDataBase DB = new ClassDataBase(gPercorsoData);

            string sStateMonitor = IDRete + '#' + IDCentraleLogica + '#' + IDTemplate + '#' + IDCtr;
            string sVal = ValCtr;
            bool bChanged = false;
            bool bRet = false;
            string sRisposta = "";
            string sMonitorString;
            string sPrecedente = null;
            if (StateMonitor.ContainsKey(sStateMonitor))
            {

                if (StateMonitor[sStateMonitor] != sVal)
                {
                    sPrecedente = StateMonitor[sStateMonitor];
                    StateMonitor[sStateMonitor] = sVal;
                    bChanged = true;
                }
            }
            else
            {
                StateMonitor.Add(sStateMonitor, sVal);
                if (sVal != "0")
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
                sMonitorString = IDRete + '#' + IDCentraleLogica + '#' + IDTemplate + '#' + IDCtr + '*' + ValCtr + '*' + Info1 + '*' + Info2;
                try
                {
                    bRet = Cli.SendMessage(IP, PORT_S, sMonitorString, ref sRisposta);
                    if (!bRet)
                    {
                        if (bWarning == false)
                        {
                            MyMessageBox("SmartLook System Error", "Network " + IDRete + ": Error sending message", "Please reload SmartLook");
                            bWarning = true;
                        }
                    }

                }
                catch (Exception)
                {
                    MyMessageBox("SmartLook System Error", "Network " + IDRete + ": Error sending message", "Please reload SmartLook");
                }
                // Invio non riuscito: torna lo stato di prima, così il polling seguente lo rimanda
                if (!bRet)
                {
                    if (sPrecedente != null)
                        StateMonitor[sStateMonitor] = sPrecedente;
                    else
                        StateMonitor.Remove(sStateMonitor);
                }
            }
        }

        /// <summary>
        /// Sends a fixed reply text to PORT_S without going through StateMonitor, so it goes out
        /// every time. The listener's reply is ignored, and an exception shows a message box.
        /// </summary>
        private void SendControlMessage(string Tipo)
        {
            ClassDataBase DB = new ClassDataBase(gPercorsoData);
            string sRisposta = "";
            try
            {
                string sJolly;
                sJolly = Tipo;
                Cli.SendMessage(IP, PORT_S, sJolly, ref sRisposta);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error sending message");
            }
        }
        #endregion

        #region Gestione Messaggi in Arrivo
        /// <summary>
        /// Runs on whatever thread the server raises the event on, so commands can execute
        /// alongside the polling thread, with gbBusyChannel coordinating use of the channel.
        /// Setting CheckForIllegalCrossThreadCalls to false turns off the Windows Forms check for
        /// controls touched from this thread.
        /// </summary>
        private void OnIncomingMessage(ServerClass.InMessEvArgs Args)
        {
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            ElaboraRichiesta(Args.message);

        }

        /// <summary>
        /// Body of the polling thread. InizializzaStrutturaRete must run before
        /// LeggiConfigurazioneRete, which writes into the arrays it allocates. Each cycle polls
        /// points, zones, groups and panel status in that order, with no pause between cycles.
        /// Because zones come after points, notifica_evento_punti sees the zone masks stored during
        /// the previous cycle. An exception ends only the current cycle, and the next cycle starts
        /// after the modal box is closed.
        /// </summary>
        private void DoWork()
        {
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

            //Si inizializza la configurazione delle centrali
            InizializzaStrutturaRete();
            LeggiConfigurazioneRete();

            while (bContinua == true)
            {
                try
                {
                    do_polling_StatoPunti1();
                    do_polling_StatoZone1();
                    do_polling_StatoGruppi1();
                    do_polling_StatoCentrale1();

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error sending message");
                }
            }
        }

        /// <summary>
        /// Sends one five-byte command on a new channel. It returns true only when the channel call
        /// returns more than 0 and byte 2 of the reply is 0. The channel is closed and
        /// gbBusyChannel cleared before the reply is checked. When the open fails,
        /// ApriCanaleComando has already cleared the flag, and the unopened channel is closed here.
        /// </summary>
        public bool EseguiComando(byte Byte0, byte Byte1, byte Byte2, byte Byte3, byte Byte4)
        {
            bool bOK = false;
            SerialPort myCom = new SerialPort();
            byte[] buffer = new byte[512];
            Channel Canale = new Channel(myCom, 0);

            try
            {
                bOK = ApriCanaleComando(ref Canale);
                if (bOK)
                {
                    int iRet = Canale.EseguiComando(ref buffer, Byte0, Byte1, Byte2, Byte3, Byte4, 1000, 100);
                    Canale.close();
                    Canale = null;
                    gbBusyChannel = false;
                    if (iRet > 0)
                    {
                        if (buffer[2] == 0)
                            return true;
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                {
                    Canale.close();
                    Canale = null;
                    return false;
                }
            }
            catch (Exception)
            {
                if (Canale != null)
                {
                    Canale.close();
                    Canale = null;
                }
                gbBusyChannel = false;
                return false;
            }
        }

        /// <summary>
        /// Same flow as EseguiComando, using the information-read call. Reply byte 2 equal to 0
        /// means success, and every other value, including 255, gives false.
        /// </summary>
        public bool EseguiComandoLetturaInfo(byte Byte0, byte Byte1, byte Byte2, byte Byte3, byte Byte4)
        {
            bool bOK = false;
            SerialPort myCom = new SerialPort();
            byte[] buffer = new byte[512];
            Channel Canale = new Channel(myCom, 0);

            try
            {
                bOK = ApriCanaleComando(ref Canale);
                if (bOK)
                {
                    int iRet = Canale.EseguiComandoLetturaInfo(ref buffer, Byte0, Byte1, Byte2, Byte3, Byte4, 1000, 100);
                    Canale.close();
                    Canale = null;
                    gbBusyChannel = false;
                    if (iRet > 0)
                    {
                        switch (buffer[2])
                        {
                            case 0:
                                return true;
                            default:
                            case 255:
                                return false;
                        }
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                if (Canale != null)
                {
                    Canale.close();
                    Canale = null;
                }
                gbBusyChannel = false;
                return false;
            }
        }

        /// <summary>
        /// Reads a measured value. Reply byte 4 is the status. When the status is 0, bytes 10 to 12
        /// are copied to C3, C2 and C1 and bytes 13 to 17 to UM1 through UM5, each byte becoming
        /// the char with that code. Status 1 makes the method wait one second and repeat the whole
        /// open, read, close sequence. Any other status, a non-positive return, a failed open or an
        /// exception gives false.
        /// </summary>
        public bool EseguiComandoLetturaInfo(byte Byte0, byte Byte1, byte Byte2, byte Byte3, byte Byte4, ref char C3, ref char C2, ref char C1,
            ref char UM1, ref char UM2, ref char UM3, ref char UM4, ref char UM5)
        {
            bool bOK = false;
            SerialPort myCom = new SerialPort();
            byte[] buffer = new byte[512];
            Channel Canale = new Channel(myCom, 0);
            int iTentativi = 0;

        Riprova:
            try
            {
                bOK = ApriCanaleComando(ref Canale);
                if (bOK)
                {
                    int iRet = Canale.EseguiComandoLetturaInfo(ref buffer, Byte0, Byte1, Byte2, Byte3, Byte4, 1000, 100);
                    Canale.close();
                    Canale = null;
                    gbBusyChannel = false;
                    if (iRet > 0)
                    {
                        switch (buffer[4])
                        {
                            case 0:
                                C3 = Convert.ToChar(buffer[10]);
                                C2 = Convert.ToChar(buffer[11]);
                                C1 = Convert.ToChar(buffer[12]);
                                UM1 = Convert.ToChar(buffer[13]);
                                UM2 = Convert.ToChar(buffer[14]);
                                UM3 = Convert.ToChar(buffer[15]);
                                UM4 = Convert.ToChar(buffer[16]);
                                UM5 = Convert.ToChar(buffer[17]);
                                return true;
                            case 1:
                                // Ripete fino a che la misura non è corretta, al più TRIES volte
                                if (++iTentativi > TRIES)
                                    return false;
                                // With TRIES at 6, the pre-increment lets counts 1 to 6 through.
                                // Status 1 is therefore retried six times, and a seventh status 1
                                // returns false, after seven reads in all.
                                System.Threading.Thread.Sleep(1000);
                                // The previous Channel was closed and set to null above, so a new
                                // one is built on the same SerialPort before jumping back into the
                                // try block.
                                Canale = new Channel(myCom, 0);
                                goto Riprova;
                            default:
                            case 255:
                                return false;
                        }
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                if (Canale != null)
                {
                    Canale.close();
                    Canale = null;
                }
                gbBusyChannel = false;
                return false;
            }
        }

        /// <summary>
        /// Turns a command from the listener into panel bytes. IDTemplate selects the object kind:
        /// "110" a loop point, "90" a zone, "10" panel mode, "20" panel actions and "60" a NAC.
        /// GruppoComando picks the command family and Comando the variant. Combinations not listed
        /// send nothing, and results are not reported back.
        /// </summary>
        private void InviaComando(string IDCentrale, string IDTemplate, string Address,
            string GruppoComando, string Comando)
        {
            byte Logical;
            byte Address8;
            byte CentPhisical8;

            bool bOK = true;
            // Convert.ToInt16 parses Address for every template. Non-numeric text, or a value
            // above 32767, throws before any command is sent.
            int intAddress = Convert.ToInt16(Address);

            if (IDTemplate == "110")			// PUNTO
            {
                // A point address has the loop number as its first digit and the sensor within the
                // loop as the remainder. For example, 2035 gives Logical 2 and Address8 = 2035 %
                // 2000 = 35. The command then carries category byte 0, loop index Logical - 1 = 1
                // and sensor 35.
                Logical = Convert.ToByte(intAddress.ToString().Substring(0, 1));
                Address8 = Convert.ToByte(intAddress % (Logical * 1000));
                switch (GruppoComando)
                {
                    #region Abilitazione
                    case "0":										// Comando ABILITA
                        switch (Comando)
                        {
                            case "0":
                                bOK = EseguiComando(CMD_COMANDO_DISABLE, Convert.ToByte(Convert.ToInt32(IDCentrale)), 0, Convert.ToByte(Logical - 1), Address8);		// Gestisce l'index dell'array di stato
                                break;
                            case "1":
                                bOK = EseguiComando(CMD_COMANDO_ENABLE, Convert.ToByte(Convert.ToInt32(IDCentrale)), 0, Convert.ToByte(Logical - 1), Address8);		// Gestisce l'index dell'array di stato
                                break;
                        }
                        break;
                    #endregion

                    #region Test
                    case "1":										// Comando TEST
                        switch (Comando)
                        {
                            case "0":
                                bOK = EseguiComando(CMD_COMANDO_TESTOFF, Convert.ToByte(Convert.ToInt32(IDCentrale)), 0, Convert.ToByte(Logical - 1), Address8);		// Gestisce l'index dell'array di stato
                                break;
                            case "1":
                                bOK = EseguiComando(CMD_COMANDO_TESTON, Convert.ToByte(Convert.ToInt32(IDCentrale)), 0, Convert.ToByte(Logical - 1), Address8);		// Gestisce l'index dell'array di stato
                                break;
                        }
                        break;
                    #endregion

                    #region Spegnimento Led
                    case "2":
                        switch (Comando)
                        {
                            case "0":
                                bOK = EseguiComando(CMD_COMANDO_LEDOFF, Convert.ToByte(Convert.ToInt32(IDCentrale)), 0, Convert.ToByte(Logical - 1), Address8);		// Gestisce l'index dell'array di stato
                                break;
                            case "1":
                                bOK = EseguiComando(CMD_COMANDO_LEDON, Convert.ToByte(Convert.ToInt32(IDCentrale)), 0, Convert.ToByte(Logical - 1), Address8);		// Gestisce l'index dell'array di stato
                                break;
                        }
                        break;
                    #endregion

                    #region Uscita
                    case "3":										// Comando Relè
                        switch (Comando)
                        {
                            case "0":
                                bOK = EseguiComando(CMD_COMANDO_USCITAOFF, Convert.ToByte(Convert.ToInt32(IDCentrale)), 0, Convert.ToByte(Logical - 1), Address8);		// Gestisce l'index dell'array di stato
                                break;
                            case "1":
                                bOK = EseguiComando(CMD_COMANDO_USCITAON, Convert.ToByte(Convert.ToInt32(IDCentrale)), 0, Convert.ToByte(Logical - 1), Address8);		// Gestisce l'index dell'array di stato
                                break;
                        }
                        break;
                    #endregion

                    #region Lettura Valori Rt
                    case "4":										// Lettura Valori Rt	
                        switch (Comando)
                        {
                            // Runs two exchanges: a request command, then a read whose bytes 2 to
                            // 4 are the loop index, the sensor and 0xFF. On success, the three
                            // chars C3, C2 and C1 form the first value and the five UM chars the
                            // second, and both are sent as Info1 and Info2 with
                            // INFO_VAL_AGGIORNATE. A failure at either step sends INFO_VAL_ERRORE.
                            case "1":	// Richiesta aggiornamento	
                                char B2 = ' ', B3 = ' ', B4 = ' ', B5 = ' ', B6 = ' ', B7 = ' ', B8 = ' ', B9 = ' ';
                                ClassDataBase DB = new ClassDataBase(gPercorsoData);
                                // The state is stored as OFF before the reading starts. The panel
                                // part of the key comes from DB.TrovaIndirizzoDBCentrale for this
                                // network, not from IDCentrale directly.
                                SendMessage(gIDRete, DB.TrovaIndirizzoDBCentrale(gIDRete, IDCentrale), Convert.ToString(Address), Convert.ToString(PUNTO_STATO_INFO), Convert.ToString(PUNTO_STATO_INFO_VAL_OFF));
                                bOK = EseguiComandoLetturaInfo(CMD_COMANDO_REQUEST_LETTURAVALORIRT, Convert.ToByte(IDCentrale), 0, Convert.ToByte(Logical - 1), Address8);
                                if (bOK)
                                {
                                    bOK = EseguiComandoLetturaInfo(CMD_COMANDO_LETTURAVALORIRT, Convert.ToByte(IDCentrale), Convert.ToByte(Logical - 1), Address8, 0xFF,
                                        ref B2, ref B3, ref B4,
                                        ref B5, ref B6, ref B7, ref B8, ref B9);		// Gestisce l'index dell'array di stato
                                    if (bOK)
                                    {
                                        // For example, chars 'A','B','C' and 'D','E','F','G','H'
                                        // give sValoreRT1 "ABC" and sValoreRT2 "DEFGH".
                                        string sValoreRT1 = Convert.ToString(B2) + Convert.ToString(B3) + Convert.ToString(B4);
                                        string sValoreRT2 = Convert.ToString(B5) + Convert.ToString(B6) + Convert.ToString(B7) + Convert.ToString(B8) + Convert.ToString(B9);
                                        SendMessage(gIDRete, DB.TrovaIndirizzoDBCentrale(gIDRete, IDCentrale), Convert.ToString(Address), Convert.ToString(PUNTO_STATO_INFO), Convert.ToString(PUNTO_STATO_INFO_VAL_AGGIORNATE), sValoreRT1, sValoreRT2);
                                    }
                                    else
                                        SendMessage(gIDRete, DB.TrovaIndirizzoDBCentrale(gIDRete, IDCentrale), Convert.ToString(Address), Convert.ToString(PUNTO_STATO_INFO), Convert.ToString(PUNTO_STATO_INFO_VAL_ERRORE));
                                }
                                else
                                    SendMessage(gIDRete, DB.TrovaIndirizzoDBCentrale(gIDRete, IDCentrale), Convert.ToString(Address), Convert.ToString(PUNTO_STATO_INFO), Convert.ToString(PUNTO_STATO_INFO_VAL_ERRORE));
                                break;
                        }
                        break;
                    #endregion
                }
            }

            else if (IDTemplate == "90")		// ZONA
            {
                // Zone addresses start at 101, so zone 105 becomes zone byte 5. The command
                // carries category byte 1 and a final byte of 0.
                CentPhisical8 = Convert.ToByte(intAddress - 100);
                switch (GruppoComando)
                {
                    #region Abilitazione
                    case "0":										// Comando ABILITA
                        switch (Comando)
                        {
                            case "0":
                                bOK = EseguiComando(CMD_COMANDO_DISABLE, Convert.ToByte(Convert.ToInt32(IDCentrale)), 1, CentPhisical8, 0);	
                                break;
                            case "1":
                                bOK = EseguiComando(CMD_COMANDO_ENABLE, Convert.ToByte(Convert.ToInt32(IDCentrale)), 1, CentPhisical8, 0);		
                                break;
                        }
                        break;
                    #endregion

                    #region Test
                    case "1":										// Comando TEST
                        switch (Comando)
                        {
                            case "0":
                                bOK = EseguiComando(CMD_COMANDO_TESTOFF, Convert.ToByte(Convert.ToInt32(IDCentrale)), 1, CentPhisical8, 0);		
                                break;
                            case "1":
                                bOK = EseguiComando(CMD_COMANDO_TESTON, Convert.ToByte(Convert.ToInt32(IDCentrale)), 1, CentPhisical8, 0);		
                                break;
                        }
                        break;
                    #endregion

                }
            }
            else if (IDTemplate == "10")		// CENTRALE
            {
                #region Gestione Modo GG/NN
                // GruppoComando is not read for the panel-mode template. Comando "0" sends the
                // day-mode sub-code and "1" the night-mode sub-code.
                switch (Comando)
                {
                    case "0": // Passa a modo GG
                        bOK = EseguiComando(CMD_COMANDO_CENTRALE, Convert.ToByte(Convert.ToInt32(IDCentrale)), CMD_COMANDO_PASSA_MODO_GG, 0xFF, 0xFF);	
                        break;
                    case "1": // Passa a modo NN
                        bOK = EseguiComando(CMD_COMANDO_CENTRALE, Convert.ToByte(Convert.ToInt32(IDCentrale)), CMD_COMANDO_PASSA_MODO_NN, 0xFF, 0xFF);		
                        break;
                }
                #endregion
            }
            else if (IDTemplate == "20")		// CONDIZIONE CENTRALE
            {
                // Comando values "0" to "5" each send one CMD_COMANDO_CENTRALE sub-code to the
                // panel in IDCentrale. GruppoComando is not read here.
                switch (Comando)
                {
                    #region Gestione Riarmo
                    case "0":						// Riarmo
                        bOK = EseguiComando(CMD_COMANDO_CENTRALE, Convert.ToByte(Convert.ToInt32(IDCentrale)), CMD_COMANDO_RIARMO, 0xFF, 0xFF);		// Gestisce l'index dell'array di stato
                        break;
                    #endregion

                    #region Gestione Tacitazione
                    case "1":						// Tacitazione
                        bOK = EseguiComando(CMD_COMANDO_CENTRALE, Convert.ToByte(Convert.ToInt32(IDCentrale)), CMD_COMANDO_ATTIVA_TACITAZIONE, 0xFF, 0xFF);		// Gestisce l'index dell'array di stato
                        break;
                    #endregion

                    #region Gestione Ricognizione
                    case "2":						// Ricognizione
                        bOK = EseguiComando(CMD_COMANDO_CENTRALE, Convert.ToByte(Convert.ToInt32(IDCentrale)), CMD_COMANDO_RICOGNIZIONE, 0xFF, 0xFF);		// Gestisce l'index dell'array di stato
                        break;
                    #endregion

                    case "3":
                        bOK = EseguiComando(CMD_COMANDO_CENTRALE, Convert.ToByte(Convert.ToInt32(IDCentrale)), CMD_COMANDO_ATTIVA_TACITAZIONE, 0xFF, 0xFF);		// Gestisce l'index dell'array di stato
                        break;

                    #region Gestione Disattiva Tacitazione
                    case "4":	// Disattiva Tacitazione
                        bOK = EseguiComando(CMD_COMANDO_CENTRALE, Convert.ToByte(Convert.ToInt32(IDCentrale)), CMD_COMANDO_DISATTIVA_TACITAZIONE, 0xFF, 0xFF);
                        break;
                    #endregion

                    #region Gestione Evacuazione
                    case "5":	// Evacuazione
                        bOK = EseguiComando(CMD_COMANDO_CENTRALE, Convert.ToByte(Convert.ToInt32(IDCentrale)), CMD_COMANDO_EVACUAZIONE, 0xFF, 0xFF);
                        break;
                        #endregion
                }
            }
            else if (IDTemplate == "60")		// NAC
            {
                // NAC addresses 21 to 23 become output indexes 0 to 2, sent with category byte 2.
                // GruppoComando "0" enables or disables the output and "2" switches it on or off.
                Logical = Convert.ToByte(intAddress - 21);

                switch (GruppoComando)
                {
                    #region Abilitazione
                    case "0":										// Comando ABILITA
                        switch (Comando)
                        {
                            case "0":
                                bOK = EseguiComando(CMD_COMANDO_DISABLE, Convert.ToByte(Convert.ToInt32(IDCentrale)), 2, Logical, 0);		// Gestisce l'index dell'array di stato
                                break;
                            case "1":
                                bOK = EseguiComando(CMD_COMANDO_ENABLE, Convert.ToByte(Convert.ToInt32(IDCentrale)), 2, Logical, 0);		// Gestisce l'index dell'array di stato
                                break;
                        }
                        break;
                    #endregion

                    #region Uscita
                    case "2":										// Comando Relè
                        switch (Comando)
                        {
                            case "0":
                                bOK = EseguiComando(CMD_COMANDO_USCITAOFF, Convert.ToByte(Convert.ToInt32(IDCentrale)), 2, Logical, 0);		// Gestisce l'index dell'array di stato
                                break;
                            case "1":
                                bOK = EseguiComando(CMD_COMANDO_USCITAON, Convert.ToByte(Convert.ToInt32(IDCentrale)), 2, Logical, 0);		// Gestisce l'index dell'array di stato
                                break;
                        }
                        break;
                    #endregion
                }

            }
        }

        /// <summary>
        /// Splits an incoming text on '#'. Texts with seven or more fields are handled as commands
        /// when the first field is "CMD" and ignored otherwise. For example, "CMD#3#110#2035#0#1#0"
        /// enables point 2035 on panel 3: the fifth field is GruppoComando 0 and the sixth is
        /// Comando 1, and a seventh field must be present. Shorter texts are compared whole with
        /// the two loopback requests, and anything else is ignored.
        /// </summary>
        private void ElaboraRichiesta(string MSG)
        {
            string[] SplitMSG = MSG.Split('#');
            string Parte1 = "";
            string IDCentrale = "";
            string IDTemplate = "";
            string Address = "";
            string GruppoComando = "";
            string Comando = "";
            string Risposta = "";
            if (SplitMSG.Length >= 7)
            {
                Parte1 = SplitMSG[0];
                IDCentrale = SplitMSG[1];
                IDTemplate = SplitMSG[2];
                Address = SplitMSG[3];
                GruppoComando = SplitMSG[4];
                Comando = SplitMSG[5];
                if (Parte1 == "CMD")
                {
                    InviaComando(IDCentrale, IDTemplate, Address, GruppoComando, Comando);
                }
            }
            else
                switch (MSG)
                {
                    case ("LOOPBACK"):
                        // Se è tutto ok si risponde che tutto è come prima
                        SendControlMessage("LOOPBACK_OK");
                        break;
                    case ("LOOPBACK1"):
                        // Se è tutto ok si risponde che tutto è come prima
                        Risposta = LeggiVersioneCentrale();
                        // The reply is "LOOPBACK1#" followed by the version text, which is empty
                        // when the read fails.
                        SendControlMessage("LOOPBACK1" + '#' + Risposta);
                        break;
                }
        } //ElaboraRichiesta

        /// <summary>
        /// Reads four bytes with a fixed read command on a command channel, so polling steps aside
        /// meanwhile. It decodes them as ISO-8859-1, which maps each byte to one char. Any failure
        /// returns an empty string. When the open fails, ApriCanaleComando has already cleared
        /// gbBusyChannel.
        /// </summary>
        private string LeggiVersioneCentrale()
        {
            bool bOK = false;
            uint CMD_COMANDO_VERSIONE = 2097156;

            SerialPort myCom = new SerialPort();
            string S = "";
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("iso-8859-1");

            byte[] buffer = new byte[4];
            int iBytesToRead = 4;
            int iRet;
            Channel Canale = new Channel(myCom, 0);

            try
            {
                //Apri canale di comunicazione
                bOK = ApriCanaleComando(ref Canale);
                if (bOK)
                {
                    iRet = Canale.read(ref buffer, ref iBytesToRead, CMD_COMANDO_VERSIONE, 0, 1000, 100);
                    if (iRet > 0)
                    {
                        S = enc.GetString(buffer);
                    }
                    Canale.close();
                    Canale = null;
                    gbBusyChannel = false;
                }
            }

            catch
            {
                //In caso di eccezione assicurati sempre di riportare allo stato iniziale il canale di comunicazione                
                if (Canale != null)
                {
                    Canale.close();
                    Canale = null;
                }
                gbBusyChannel = false;
            }
            return S;
        }
        #endregion

        #region Costruttore e Distruttore
        /// <summary>
        /// Stores the database path, network id and connection settings. OptCom holds three
        /// '#'-separated numbers in the order TRIES, SLEEP_TENTATIVO, TIMEOUT_LETTURA:
        /// "4#2000#6000" gives 4 tries, a 2000 ms pause and a 6000 ms timeout. A blank OptCom, or
        /// one with a different field count, restores 6, 3500 and 8000. Non-numeric fields make
        /// Convert throw, and a null OptCom fails at Trim.
        /// </summary>
        public Driver(string PercorsoData, string IDRete, byte TipoConnessione, string AddrConnessione, string OptCom)
        {
            gPercorsoData = PercorsoData;
            gIDRete = IDRete;
            gTipoConnessione = TipoConnessione;
            gAddrConnessione = AddrConnessione;

            if (OptCom.Trim() != "")
            {
                string str1 = OptCom;
                string[] strOptCom = str1.Split('#');

                if (strOptCom.Length == 3)
                {
                    TRIES = Convert.ToByte(strOptCom[0]);
                    SLEEP_TENTATIVO = Convert.ToInt32(strOptCom[1]);
                    TIMEOUT_LETTURA = Convert.ToInt32(strOptCom[2]);
                }
                else
                {
                    TRIES = 6;
                    TIMEOUT_LETTURA = 8000;
                    SLEEP_TENTATIVO = 3500;
                }
            }
            else
            {
                TRIES = 6;
                TIMEOUT_LETTURA = 8000;
                SLEEP_TENTATIVO = 3500;
            }
            LibraryClass lib = new LibraryClass();
            // Every outgoing message goes to the local machine, on PORT_S.
            IP = "127.0.0.1";
        }

        /// <summary>
        /// Looks up the receive and send ports for this network. Each lookup is repeated up to five
        /// more times while it returns 0, and a port still 0 after that is used as it is. It then
        /// creates the server on PORT_R and attaches OnIncomingMessage, so commands can arrive
        /// before polling starts. It must run before Esegui because SendMessage uses PORT_S.
        /// </summary>
        public void Connetti()
        {
            ClassDataBase DB = new ClassDataBase(gPercorsoData);
            int count = 0;
            PORT_R = DB.TrovaPortaComunicazioneTCP1(Convert.ToInt32(gIDRete), PortaPartenza, "R");
            while (PORT_R == 0 && count < 5)
            {
                PORT_R = DB.TrovaPortaComunicazioneTCP1(Convert.ToInt32(gIDRete), PortaPartenza, "R");
                count = count + 1;
            }
            count = 0;
            PORT_S = DB.TrovaPortaComunicazioneTCP1(Convert.ToInt32(gIDRete), PortaPartenza, "S");
            while (PORT_S == 0 && count < 5)
            {
                PORT_S = DB.TrovaPortaComunicazioneTCP1(Convert.ToInt32(gIDRete), PortaPartenza, "S");
                count = count + 1;
            }
            Srv = new ServerClass(PORT_R, true);
            Srv.IncomingMessage += new ServerClass.IncomingMessageEventHandler(OnIncomingMessage);
        }

        /// <summary>
        /// Sets bContinua and starts a new polling thread running DoWork at normal priority.
        /// Clearing the old reference does not stop a thread that is still running, so call this
        /// only after Stop.
        /// </summary>
        public void Esegui()
        {
            bContinua = true;
            if (DoWorkthread != null)
            {
                DoWorkthread = null;
            }
            DoWorkthread = new System.Threading.Thread(
                    new System.Threading.ThreadStart(DoWork));
            DoWorkthread.Priority = System.Threading.ThreadPriority.Normal;
            DoWorkthread.Start();
        }

        /// <summary>
        /// Clears bContinua and waits for DoWork to finish its current cycle. That can take a full
        /// round of reads plus the time any open message box stays up. Esegui must have run first,
        /// because DoWorkthread is otherwise null.
        /// </summary>
        public void Stop()
        {
            bContinua = false;
            DoWorkthread.Join();
        }
        #endregion

        #region Acquisizione stati

        #region Settaggio Strutture dipendenti dalla rete

        /// <summary>
        /// Allocates one NetConf per panel counted in the database and clears every flag. Each of
        /// the 48 point blocks has 50 slots whose ID1 and ID2 start at -1 and -2. For example,
        /// block 13 is loop index 2, category 1, covering sensors 51 to 100. Zones get two blocks
        /// of 120 entries and groups get 64. This must run before either configuration reader.
        /// </summary>
        public void InizializzaStrutturaRete()
        {
            ClassDataBase DB = new ClassDataBase(gPercorsoData);
            byte byCat;

            int i;
            int	t;

            int idxC;

            idxC = DB.NumeroCentraliSuRete(gIDRete);
            DB = null;

            NetStruct = new NetConf[idxC];

            for (int Cntrl = 0; Cntrl < idxC; Cntrl++)
            {
                NetStruct[Cntrl].DevicePhiAddress = -1;
                NetStruct[Cntrl].DeviceLogAddress = -1;
                NetStruct[Cntrl].ModalitaCentrale = false;
                NetStruct[Cntrl].StatoCentrale = false;
                NetStruct[Cntrl].AlimentazioneCentrale = false;
                NetStruct[Cntrl].InfoCentrale = false;

                NetStruct[Cntrl].Loop = new bool[8];
                for (i = 0; i < NetStruct[Cntrl].Loop.Length; i++)
                {
                    NetStruct[Cntrl].Loop[i] = false;
                }

                NetStruct[Cntrl].Nacs = new bool[3];
                for (i = 0; i < NetStruct[Cntrl].Nacs.Length; i++)
                {
                    NetStruct[Cntrl].Nacs[i] = false;
                }

                NetStruct[Cntrl].Channel = new bool[6];
                for (i = 0; i < NetStruct[Cntrl].Channel.Length; i++)
                {
                    NetStruct[Cntrl].Channel[i] = false;
                }

                NetStruct[Cntrl].Timer = new bool[32];
                for (i = 0; i < NetStruct[Cntrl].Timer.Length; i++)
                {
                    NetStruct[Cntrl].Timer[i] = false;
                }

                NetStruct[Cntrl].Punti = new strPunti[48];

                for (i = 0; i < NetStruct[Cntrl].Punti.Length; i++)
                {
                    // The chain of ranges gives the same value as i / 6.
                    if (i >= 0 && i < 6)
                        NetStruct[Cntrl].Punti[i].IDLoop = 0;
                    else if (i >= 6 && i < 12)
                        NetStruct[Cntrl].Punti[i].IDLoop = 1;
                    else if (i >= 12 && i < 18)
                        NetStruct[Cntrl].Punti[i].IDLoop = 2;
                    else if (i >= 18 && i < 24)
                        NetStruct[Cntrl].Punti[i].IDLoop = 3;
                    else if (i >= 24 && i < 30)
                        NetStruct[Cntrl].Punti[i].IDLoop = 4;
                    else if (i >= 30 && i < 36)
                        NetStruct[Cntrl].Punti[i].IDLoop = 5;
                    else if (i >= 36 && i < 42)
                        NetStruct[Cntrl].Punti[i].IDLoop = 6;
                    else if (i >= 42 && i < 48)
                        NetStruct[Cntrl].Punti[i].IDLoop = 7;

                    // The category is i % 6, so the categories run 0 to 5 within each loop.
                    byCat = Convert.ToByte( i % 6 );
                    NetStruct[Cntrl].Punti[i].IDCat = byCat;

                    // Slot t of a block stands for sensor TrovaSensorePartenza(IDCat) + t. For
                    // example, slot 24 of a category 1 block is sensor 75.
                    NetStruct[Cntrl].Punti[i].Punto = new bool[50];
                    NetStruct[Cntrl].Punti[i].ID1 = new int[50];
                    NetStruct[Cntrl].Punti[i].ID2 = new int[50];

                    for (t = 0; t < NetStruct[Cntrl].Punti[i].Punto.Length; t++)
                    {
                        NetStruct[Cntrl].Punti[i].Punto[t] = false;
                        NetStruct[Cntrl].Punti[i].ID1[t] = -1;
                        NetStruct[Cntrl].Punti[i].ID2[t] = -2;
                    }
                }

                NetStruct[Cntrl].Zone = new strZone[2];
                for (i = 0; i < 2; i++)
                {
                    byCat = Convert.ToByte( i );
                    NetStruct[Cntrl].Zone[i].IDCat = byCat;
                    NetStruct[Cntrl].Zone[i].Zona = new bool[120];

                    for (t = 0; t < NetStruct[Cntrl].Zone[i].Zona.Length; t++)
                    {
                        NetStruct[Cntrl].Zone[i].Zona[t] = false;
                    }
                }

                NetStruct[Cntrl].Gruppi = new strGruppi[64];
                for (i = 0; i < 64; i++)
				{
                    NetStruct[Cntrl].Gruppi[i].Gruppo = false; 		    
                }
            }
		}

		/// <summary>
		/// Fills the first panel by hand: physical address 0, logical address 2, all four panel
		/// flags, loop index 1, and slots 1 to 4 of block 6 (loop index 1, category 0), which are
		/// point addresses 2002 to 2005. NetStruct must already hold at least one allocated entry.
		/// </summary>
		public void _LeggiConfigurazioneRete()
		{
            int idxC;

            idxC = 0;
            NetStruct[idxC].DevicePhiAddress = 0;
            NetStruct[idxC].DeviceLogAddress = 2;
            NetStruct[idxC].ModalitaCentrale = true;
            NetStruct[idxC].StatoCentrale = true;
            NetStruct[idxC].AlimentazioneCentrale = true;
            NetStruct[idxC].InfoCentrale = true;

            NetStruct[idxC].Loop[1] = true;

            NetStruct[idxC].Punti[6].Punto[1] = true;
            NetStruct[idxC].Punti[6].ID1[1] = 0;
            NetStruct[idxC].Punti[6].ID2[1] = 0;
            NetStruct[idxC].Punti[6].Punto[2] = true;
            NetStruct[idxC].Punti[6].ID1[2] = 0;
            NetStruct[idxC].Punti[6].ID2[2] = 0;
            NetStruct[idxC].Punti[6].Punto[3] = true;
            NetStruct[idxC].Punti[6].ID1[3] = 0;
            NetStruct[idxC].Punti[6].ID2[3] = 0;
            NetStruct[idxC].Punti[6].Punto[4] = true;
            NetStruct[idxC].Punti[6].ID1[4] = 0;
            NetStruct[idxC].Punti[6].ID2[4] = 0;
        }

        /// <summary>
        /// Returns the zone block for a zone number. Zones 101 to 220 give block 0, and every other
        /// value gives block 1, which holds zones 221 to 340.
        /// </summary>
        public static int TrovaIndiceZone(Int16 mpNo)
        {
            if (mpNo >= 101 && mpNo <= 220)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Returns the position of a zone within its block. Zone 105 gives 4, and zone 225 gives
        /// 124 % 120 = 4, the same slot in block 1.
        /// </summary>
        public static int TrovaIndiceZona(Int16 mpNo)
        {
            return ((mpNo - 101) % 120);
        }

        /// <summary>
        /// Returns the point block 6 × loop + category for an address of the form L001 to L255.
        /// Example 2075: loop = 2 - 1 = 1, phyAddCz = 2001, index = 2075 % 2001 = 74, category 1
        /// (50 to 99), result 1 + 5 + 1 = 7. InizializzaStrutturaRete gives block 7 loop index 1,
        /// category 1. Offsets 250 to 254 are category 5, and an offset outside 0 to 254 keeps
        /// category 0.
        /// </summary>
        public static int TrovaIndicePunti(Int16 mpNo)
        {
            int loop = 0;
            int cat = 0;
            int phyAddCz = 0;
            int index = 0;

            loop = (int)(mpNo / 1000) - 1;

            phyAddCz = (loop + 1) * 1000 + 1;
            index = (int)(mpNo % phyAddCz);
            if (index >= 0 && index < 50)
            {
                cat = 0;
            }
            if (index >= 50 && index < 100)
            {
                cat = 1;
            }
            if (index >= 100 && index < 150)
            {
                cat = 2;
            }
            if (index >= 150 && index < 200)
            {
                cat = 3;
            }
            if (index >= 200 && index < 250)
            {
                cat = 4;
            }
            if (index >= 250 && index < 255)
            {
                cat = 5;
            }

            return loop + (5 * loop + cat);
        }

        /// <summary>
        /// Returns the slot of a point inside its 50-sensor block. 2075 gives (2075 % 2001) % 50 =
        /// 74 % 50 = 24, and notifica_evento_punti adds TrovaSensorePartenza(1) = 51 to get back to
        /// sensor 75. An address below L001, such as 3000, gives -1.
        /// </summary>
        public static int TrovaIndicePunto(Int16 mpNo)
        {
            int lastphyAdd = 0;
            int CphyAdd = 0;
            int sPunto = 0;
       

            lastphyAdd = (int)(mpNo / 1000);
            CphyAdd = lastphyAdd * 1000 + 1;
            if (mpNo >= CphyAdd)
            {
                sPunto = (int)((mpNo % CphyAdd) % 50);
            }
            else
            {
                sPunto = -1;
            }

            return sPunto;

        }
		
		/// <summary>
		/// Reads every object of this network from the database and marks it in NetStruct. A new
		/// panel slot is taken each time IDLogCentrale differs from the previous row. Rows must
		/// therefore come grouped by panel, and the number of groups must not exceed the NetStruct
		/// length, or indexing throws. A null DataSet leaves NetStruct as initialised.
		/// </summary>
		public void LeggiConfigurazioneRete()
		{
            DataSet ds = null;

            ClassDataBase DB = new ClassDataBase(gPercorsoData);

            string strIDlogC = "";
            string strIDphyC = "";
            int IDtipo;

            int idxLast = -1;
			
            ds = DB.LeggiOggettiSuRete(gIDRete);
            if ( ds != null )
			{
				for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
				{
                    if (strIDlogC != Convert.ToString(ds.Tables[0].Rows[i]["IDLogCentrale"]))
                        idxLast++;

                    strIDlogC = Convert.ToString(ds.Tables[0].Rows[i]["IDLogCentrale"]);
                    strIDphyC = Convert.ToString(ds.Tables[0].Rows[i]["IDPhiCentrale"]);
					IDtipo = Convert.ToInt32(ds.Tables[0].Rows[i]["Identificatore"]);
				
					// Both addresses are rewritten on every row of the panel, parsed as 16-bit
					// numbers.
					NetStruct[idxLast].DevicePhiAddress = Convert.ToInt16(strIDphyC);
					NetStruct[idxLast].DeviceLogAddress = Convert.ToInt16(strIDlogC);

					// Identificatore ranges: 1 to 4 are the panel flags, 11 to 18 loops 0 to 7, 31
					// to 36 channels 0 to 5, 41 to 72 timers 0 to 31, 101 to 340 zones, 501 to 564
					// groups 0 to 63, and 1001 to 8255 points. For example, 18 % 11 = 7 and 564 %
					// 501 = 63.
					if (IDtipo == 1)
					    NetStruct[idxLast].ModalitaCentrale = true;
					if (IDtipo == 2)
					    NetStruct[idxLast].StatoCentrale = true;
					if (IDtipo == 3)
					    NetStruct[idxLast].AlimentazioneCentrale = true;
					if (IDtipo == 4)
					    NetStruct[idxLast].InfoCentrale = true;
					
					if (IDtipo >= 11 && IDtipo <= 18)
                        NetStruct[idxLast].Loop[IDtipo % 11] = true;

					if (IDtipo >= 21 && IDtipo <= 23)
                        NetStruct[idxLast].Nacs[1] = true;

                    if (IDtipo >= 31 && IDtipo <= 36)
                        NetStruct[idxLast].Channel[IDtipo % 31] = true;

                    if (IDtipo >= 41 && IDtipo <= 72)
                        NetStruct[idxLast].Timer[IDtipo % 41] = true;

                    // For example, zone 230 goes to block 1, slot 129 % 120 = 9.
                    if (IDtipo >= 101 && IDtipo <= 340)
                        NetStruct[idxLast].Zone[TrovaIndiceZone(Convert.ToInt16(IDtipo))].Zona[TrovaIndiceZona(Convert.ToInt16(IDtipo))] = true;

                    if (IDtipo >= 501 && IDtipo <= 564)
                        NetStruct[idxLast].Gruppi[IDtipo % 501].Gruppo = true;

                    // A point address is split by TrovaIndicePunti and TrovaIndicePunto, so 2075
                    // marks block 7, slot 24. Its ID1 and ID2 become 0, and an ID1 of 0 means
                    // notifica_evento_punti does no zone lookup for that point.
                    if (IDtipo >= 1001 && IDtipo <= 8255)
                    {
                        NetStruct[idxLast].Punti[TrovaIndicePunti(Convert.ToInt16(IDtipo))].Punto[TrovaIndicePunto(Convert.ToInt16(IDtipo))] = true;
                        NetStruct[idxLast].Punti[TrovaIndicePunti(Convert.ToInt16(IDtipo))].ID1[TrovaIndicePunto(Convert.ToInt16(IDtipo))] = 0;
                        NetStruct[idxLast].Punti[TrovaIndicePunti(Convert.ToInt16(IDtipo))].ID2[TrovaIndicePunto(Convert.ToInt16(IDtipo))] = 0;
                    }
				}
			}
		}
		
		#endregion
		
		#region Gestione stati punti
		/// <summary>
		/// Returns true as soon as one flag is set; an empty array gives false. The pollers use it
		/// to skip blocks with no configured object.
		/// </summary>
		public static bool EsistonoOggettiInRete(bool[] Oggetto)
		{
			for (int i = 0; i < Oggetto.Length; i++)
			{
				if (Oggetto[i] == true)
				{
					return true;
				}
			}
			return false;
		} // EsistonoOggettiInRete
		
		/// <summary>
		/// Same test applied to the Gruppo flags of one panel.
		/// </summary>
		public static bool EsistonoGruppiInRete(strGruppi[] Gruppi)
		{
			for (int i = 0; i < Gruppi.Length; i++)
			{
				if (Gruppi[i].Gruppo == true)
				{
					return true;
				}
			}
			return false;
		} // EsistonoGruppiInRete
		

        #region gestione eventi comunicazione
        /// <summary>
        /// Sends, under template 2, COMUNICAZIONE KO and NO for the eight summary controls after
        /// it, then pauses 200 ms. SendMessage sends only changes, so repeated failures of the same
        /// panel send these messages once. A later successful poll sends value 0 for control 0
        /// under template 2, which sets COMUNICAZIONE back to OK.
        /// </summary>
        public void notifica_evento_comunicazione(int IDCentraleLogica)
        {
            try
            {
                int indice;

                indice = Convert.ToInt32("2");
                SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_COMUNICAZIONE), Convert.ToString(STATOCENTRALE_STATO_COMUNICAZIONE_VAL_KO));

                indice = Convert.ToInt32("2");
                SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_DISINSERIMENTI), Convert.ToString(STATOCENTRALE_STATO_DISINSERIMENTI_VAL_NO));

                indice = Convert.ToInt32("2");
                SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_GUASTI), Convert.ToString(STATOCENTRALE_STATO_GUASTI_VAL_NO));

                indice = Convert.ToInt32("2");
                SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_ALLARMIGAS), Convert.ToString(STATOCENTRALE_STATO_ALLARMIGAS_VAL_NO));

                indice = Convert.ToInt32("2");
                SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_ALLARMESUPERVISIONE), Convert.ToString(STATOCENTRALE_STATO_ALLARMESUPERVISIONE_VAL_NO));

                indice = Convert.ToInt32("2");
                SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_AVVISIINCENDIO), Convert.ToString(STATOCENTRALE_STATO_AVVISIINCENDIO_VAL_NO));

                indice = Convert.ToInt32("2");
                SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_PREALLARMEINCENDIO), Convert.ToString(STATOCENTRALE_STATO_PREALLARMEINCENDIO_VAL_NO));

                indice = Convert.ToInt32("2");
                SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_ALLARMEINCENDIO), Convert.ToString(STATOCENTRALE_STATO_ALLARMEINCENDIO_VAL_NO));

                indice = Convert.ToInt32("2");
                SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_ALLARMEEVACUAZIONE), Convert.ToString(STATOCENTRALE_STATO_ALLARMEEVACUAZIONE_VAL_NO));

                System.Threading.Thread.Sleep(200);

            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Returns true when none of EarlyWarning, PreAlarm, FireAlarm, Supervisory and Monitor is
        /// set. The other activation bits, Evacuate included, do not count as a point alarm.
        /// </summary>
        public bool isPUNTO_STATO_ALLARME_OFF(ActivationMaskPunti ActivationMaskP) 
		{
            if ((ActivationMaskP.EarlyWarning == false) && (ActivationMaskP.PreAlarm == false) 
                && (ActivationMaskP.FireAlarm == false) && (ActivationMaskP.Supervisory == false)
                    && (ActivationMaskP.Monitor == false))
			{
				return true;
			}
			return false;
		}

        /// <summary>
        /// Returns true when none of the eight fault bits that notifica_evento_punti reports is
        /// set. Short, Double, Timing, Code, BackupBattery, Tamper and the last two low fault bits
        /// do not count.
        /// </summary>
        public bool isPUNTO_STATO_GUASTO_OFF(FaultMaskPunti FaultMaskP)
		{
            if ((FaultMaskP.GenericFault == false) && (FaultMaskP.Missing == false) && (FaultMaskP.Contamined == false) && (FaultMaskP.MainBattery == false)
                 && (FaultMaskP.Interference == false) && (FaultMaskP.Supply == false) && (FaultMaskP.Short_IO == false)
				 && (FaultMaskP.Open_IO == false))
			{
				return true;
			}
			return false ;
		}

        /// <summary>
        /// Returns true unless the point's Disable bit is set.
        /// </summary>
        public bool isPUNTO_STATO_STATO_ABILITATO(ActivationMaskPunti ActivationMaskP) 
		{
            if (ActivationMaskP.Disable != true)
			{
				return true;
			}
			return false;
		}

        /// <summary>
        /// Returns true unless the point's Test bit is set.
        /// </summary>
        public bool isPUNTO_STATO_TEST_OFF(ActivationMaskPunti ActivationMaskP) 
		{
            if (ActivationMaskP.Test != true )
			{
				return true;
			}
			return false;
		}

        /// <summary>
        /// Returns the first sensor number of a category block, 50 × IDCat + 1, so category 3
        /// starts at 151. Values outside 0 to 5 give 1.
        /// </summary>
        public int TrovaSensorePartenza(int IDCat)
        {
            switch (IDCat)
            {
                case 0:
                    return 1;
                case 1:
                    return 1 + 50;
                case 2:
                    return 1 + 100;
                case 3:
                    return 1 + 150;
                case 4:
                    return 1 + 200;
                case 5:
                    return 1 + 250;
                default:
                    return 1;
            }

        }

        /// <summary>
        /// Returns the first zone of a zone block: 1 for block 0, 121 for block 1, and 0 for any
        /// other value. notifica_evento_zone adds 100, giving zone numbers from 101 and from 221.
        /// </summary>
        public static int TrovaZonaPartenza(int IDCat)
        {
            switch (IDCat)
            {
                case 0:
                    return 1;
                case 1:
                    return 1 + 120;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Reads NSensori sensors of one loop, starting at SensorePartenza, and copies four bytes
        /// per sensor into SPunti: activation high and low, then fault high and low. Sensor i uses
        /// buffer bytes 4i to 4i + 3, so 50 sensors fill 200 of the 256 bytes. It returns false
        /// when the open is refused or the read returns 0 or less. Unlike the other pollers, it
        /// rethrows exceptions, which ends the current DoWork cycle.
        /// </summary>
        public bool do_polling_punti(int IDCentraleFisica, int IDLoop, int SensorePartenza, int NSensori, ref StatoPunti[] SPunti, int ByteAttesi)
		{
			bool bOK = false;
            SerialPort myCom = new SerialPort();
			byte[] buffer = new byte[256];
			
			Channel Canale = new Channel(myCom, 0);

			try
			{
                bOK = ApriCanale(ref Canale);
				if (bOK)
				{
					int iRet = Canale.readPunti(ref buffer, IDCentraleFisica, IDLoop, SensorePartenza, NSensori, 1000, 100, ByteAttesi);
					Canale.close();
					Canale = null;
					
					if (iRet > 0)
					{
						for (int i=0; i < NSensori; i++)
						{
                            SPunti[i].ActivationMask_High = buffer[4 * i];
                            SPunti[i].ActivationMask_Low =  buffer[4 * i + 1];
                            SPunti[i].FaultMask_High = buffer[4 * i + 2];
                            SPunti[i].FaultMask_Low = buffer[4 * i + 3];
                        }
						return true;				
					}
					else
						return false;
				}
				else
					return false;
			}
			catch (Exception)
			{
                if (Canale != null)
                {
                    Canale.close();
                    Canale = null;
                }
                throw;
			}
		}
		
        /// <summary>
        /// Decodes the 50 sensors read for one block and sends the fault, state, test and alarm
        /// controls for each, using the point number as the template. The point number is IDLoop +
        /// 1 followed by the three-digit sensor number: IDLoop 1, SensorePartenza 51 and i 24 give
        /// "2" + "075" = 2075. Every sensor of the block is reported, configured or not. The first
        /// message is the template 2, control 0, value 0 key that clears a communication KO.
        /// </summary>
        public void notifica_evento_punti(int IDCentraleWinMag, int IDCentraleLogWinMag, int IDLoop, int SensorePartenza, StatoPunti[] SPunti, int[] ArrayID1)
		{
            ActivationMaskPunti Spunto = new ActivationMaskPunti();
            FaultMaskPunti Sguasto = new FaultMaskPunti();
			
			try
			{
				int indice;

				indice = Convert.ToInt32("2");
			
				SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_GUASTO), Convert.ToString(PUNTO_STATO_GUASTO_VAL_OFF));

                for (int i=0;i<SPunti.Length ;i++)
                {
                    
                    // Spunto and Sguasto are reused for every sensor. Every field is overwritten
                    // on each pass, so nothing carries over from the previous sensor.
                    Spunto.FireAlarm = IsBitSet(SPunti[i].ActivationMask_High, 7);
                    Spunto.DoubleAlarm = IsBitSet(SPunti[i].ActivationMask_High, 6);
                    Spunto.Evacuate = IsBitSet(SPunti[i].ActivationMask_High, 5);
                    Spunto.Extinction = IsBitSet(SPunti[i].ActivationMask_High, 4);
                    Spunto.InhibitExtinction = IsBitSet(SPunti[i].ActivationMask_High, 3);
                    Spunto.ReleaseDoorHolder = IsBitSet(SPunti[i].ActivationMask_High, 2);
                    Spunto.PreAlarm = IsBitSet(SPunti[i].ActivationMask_High, 1);
                    Spunto.WaterFlow = IsBitSet(SPunti[i].ActivationMask_High, 0);
                    Spunto.EarlyWarning = IsBitSet(SPunti[i].ActivationMask_Low, 7);
                    Spunto.Fault = IsBitSet(SPunti[i].ActivationMask_Low, 6);
                    Spunto.Supervisory = IsBitSet(SPunti[i].ActivationMask_Low, 5);
                    Spunto.Monitor = IsBitSet(SPunti[i].ActivationMask_Low, 4);
                    Spunto.FireDrill = IsBitSet(SPunti[i].ActivationMask_Low, 3);
                    Spunto.Voice = IsBitSet(SPunti[i].ActivationMask_Low, 2);
                    Spunto.Disable = IsBitSet(SPunti[i].ActivationMask_Low, 1);
                    Spunto.Test = IsBitSet(SPunti[i].ActivationMask_Low, 0);

                    Sguasto.Missing = IsBitSet(SPunti[i].FaultMask_High, 7);
                    Sguasto.GenericFault = IsBitSet(SPunti[i].FaultMask_High, 6);
                    Sguasto.Short = IsBitSet(SPunti[i].FaultMask_High, 5);
                    Sguasto.Double = IsBitSet(SPunti[i].FaultMask_High, 4);
                    Sguasto.Contamined = IsBitSet(SPunti[i].FaultMask_High, 3);
                    Sguasto.Timing = IsBitSet(SPunti[i].FaultMask_High, 2);
                    Sguasto.Code = IsBitSet(SPunti[i].FaultMask_High, 1);
                    Sguasto.Short_IO = IsBitSet(SPunti[i].FaultMask_High, 0);
                    Sguasto.Open_IO = IsBitSet(SPunti[i].FaultMask_Low, 7);
                    Sguasto.Supply = IsBitSet(SPunti[i].FaultMask_Low, 6);
                    Sguasto.MainBattery = IsBitSet(SPunti[i].FaultMask_Low, 5);
                    Sguasto.BackupBattery = IsBitSet(SPunti[i].FaultMask_Low, 4);
                    Sguasto.Tamper = IsBitSet(SPunti[i].FaultMask_Low, 3);
                    Sguasto.Interference = IsBitSet(SPunti[i].FaultMask_Low, 2);
                    Sguasto.SagittariusFault = IsBitSet(SPunti[i].FaultMask_Low, 1);
                    Sguasto.MasterChanged = IsBitSet(SPunti[i].FaultMask_Low, 0);

                    //Aggiornaemento punto

                        if (isPUNTO_STATO_GUASTO_OFF(Sguasto))
                        {
                            indice = Convert.ToInt32(Convert.ToString(IDLoop + 1) + Convert.ToString((i + SensorePartenza).ToString("000")));
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_GUASTO), Convert.ToString(PUNTO_STATO_GUASTO_VAL_OFF));
                        }
                        else
                        {
                            // Each branch below requires every higher-priority fault to be clear,
                            // so exactly one value is sent. The order is Missing, GenericFault,
                            // Supply, Short_IO or Open_IO, Interference, MainBattery, and
                            // Contamined last. A sensor that is both missing and dirty reports
                            // only PUNTOASSENTE.
                            indice = Convert.ToInt32(Convert.ToString(IDLoop + 1) + Convert.ToString((i + SensorePartenza).ToString("000")));
                            if (Sguasto.Contamined == true && (Sguasto.MainBattery == false && Sguasto.Interference == false && (Sguasto.Short_IO == false && Sguasto.Open_IO == false) && Sguasto.Supply == false && Sguasto.GenericFault == false && Sguasto.Missing == false))
                            {
                                SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_GUASTO), Convert.ToString(PUNTO_STATO_GUASTO_VAL_SPORCO));
                            }
                            if (Sguasto.MainBattery == true && ( Sguasto.Interference == false && (Sguasto.Short_IO == false && Sguasto.Open_IO == false) && Sguasto.Supply == false && Sguasto.GenericFault == false && Sguasto.Missing == false))
                            {
                                SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_GUASTO), Convert.ToString(PUNTO_STATO_GUASTO_VAL_BATTERIASCARICA));
                            }
                            if (Sguasto.Interference == true && ((Sguasto.Short_IO == false && Sguasto.Open_IO == false) && Sguasto.Supply == false && Sguasto.GenericFault == false && Sguasto.Missing == false))
                            {
                                SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_GUASTO), Convert.ToString(PUNTO_STATO_GUASTO_VAL_MANOMISSIONE));
                            }
                            if ((Sguasto.Short_IO == true || Sguasto.Open_IO == true) && (Sguasto.Supply == false && Sguasto.GenericFault == false && Sguasto.Missing == false))
                            {
                                SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_GUASTO), Convert.ToString(PUNTO_STATO_GUASTO_VAL_GUASTOUSCITA));
                            }
                            if (Sguasto.Supply == true && (Sguasto.GenericFault == false && Sguasto.Missing == false))
                            {
                                SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_GUASTO), Convert.ToString(PUNTO_STATO_GUASTO_VAL_MANCANZATENSIONE));
                            }
                            if (Sguasto.GenericFault == true && (Sguasto.Missing == false))
                            {
                                SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_GUASTO), Convert.ToString(PUNTO_STATO_GUASTO_VAL_GUASTOGENERALE));
                            }
                            if (Sguasto.Missing == true)
                            {
                                SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_GUASTO), Convert.ToString(PUNTO_STATO_GUASTO_VAL_PUNTOASSENTE));
                            }
                        }

                        int iZona = 0;
                        Boolean bAbilitaZona = false;
                        // ArrayID1[i] is read as a 1-based zone position. A positive value reads
                        // that zone's Disable bit from gActivationMaskZ, which
                        // notifica_evento_zone stores; 0 or -1 skips the lookup. A disabled zone
                        // overrides the point's own state and sends ZONAOFF.
                        iZona = ArrayID1[i];
                        if (iZona > 0)
                        {
                            bAbilitaZona = gActivationMaskZ[iZona - 1].Disable;
                        }
                        else
                        {
                            bAbilitaZona = false;
                        }

                        if (bAbilitaZona)
                        {
                            indice = Convert.ToInt32(Convert.ToString(IDLoop + 1) + Convert.ToString((i + SensorePartenza).ToString("000")));
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_STATO), Convert.ToString(PUNTO_STATO_STATO_VAL_ZONAOFF));
                        }
                        else if (isPUNTO_STATO_STATO_ABILITATO(Spunto) == true)
                        {
                            indice = Convert.ToInt32(Convert.ToString(IDLoop + 1) + Convert.ToString((i + SensorePartenza).ToString("000")));
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_STATO), Convert.ToString(PUNTO_STATO_STATO_VAL_ABILITATO));
                        }
                        else
                        {
                            indice = Convert.ToInt32(Convert.ToString(IDLoop + 1) + Convert.ToString((i + SensorePartenza).ToString("000")));
                            if (Spunto.Disable == true)
                            {
                                SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_STATO), Convert.ToString(PUNTO_STATO_STATO_VAL_DISABILITATO));
                            }
                        }

                        if (isPUNTO_STATO_TEST_OFF(Spunto) == true)
                        {
                            
                            indice = Convert.ToInt32(Convert.ToString(IDLoop + 1) + Convert.ToString((i + SensorePartenza).ToString("000")));
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_TEST), Convert.ToString(PUNTO_STATO_TEST_VAL_OFF));
                        }
                        else
                        {
                            // Convert.ToInt16 here and Convert.ToInt32 elsewhere give the same
                            // number, because point numbers built here reach at most 8300.
                            indice = Convert.ToInt16(Convert.ToString(IDLoop + 1) + Convert.ToString((i + SensorePartenza).ToString("000")));
                            if (Spunto.Test == true)
                           {
                                SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_TEST), Convert.ToString(PUNTO_STATO_TEST_VAL_ON));
                            }
                        }

                        if (isPUNTO_STATO_ALLARME_OFF(Spunto) == true)
                        {
                            
                            indice = Convert.ToInt32(Convert.ToString(IDLoop + 1) + Convert.ToString((i + SensorePartenza).ToString("000")));
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_ALLARME), Convert.ToString(PUNTO_STATO_ALLARME_VAL_OFF));
                        }
                        else
                        {
                            // Exactly one alarm value is sent, by priority FireAlarm, PreAlarm,
                            // Supervisory, Monitor, EarlyWarning. Reaching this branch means at
                            // least one of those bits is set.
                            indice = Convert.ToInt16(Convert.ToString(IDLoop + 1) + Convert.ToString((i + SensorePartenza).ToString("000")));
                            if (Spunto.EarlyWarning == true && (Spunto.Monitor == false && Spunto.Supervisory == false && Spunto.PreAlarm == false && Spunto.FireAlarm == false) )
                            {
                                SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_ALLARME), Convert.ToString(PUNTO_STATO_ALLARME_VAL_AVVISO));
                            }
                            if (Spunto.Monitor == true && (Spunto.Supervisory == false && Spunto.PreAlarm == false && Spunto.FireAlarm == false))
                            {
                                SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_ALLARME), Convert.ToString(PUNTO_STATO_ALLARME_VAL_MONITOR));
                            }
                            if (Spunto.Supervisory == true && (Spunto.PreAlarm == false && Spunto.FireAlarm == false))
                            {
                                SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_ALLARME), Convert.ToString(PUNTO_STATO_ALLARME_VAL_SUPERVISIONE));
                            }
                            if (Spunto.PreAlarm == true && (Spunto.FireAlarm == false))
                            {
                                SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_ALLARME), Convert.ToString(PUNTO_STATO_ALLARME_VAL_PREALLARME));
                            }
                            if (Spunto.FireAlarm == true )
                            {
                                SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(PUNTO_STATO_ALLARME), Convert.ToString(PUNTO_STATO_ALLARME_VAL_ALLARME));
                            }
                        }
                }
                
			}
			catch (Exception)
			{
				throw;
			}
		} // Notifica_evento_punti

        /// <summary>
        /// For every panel, and for each of its 48 point blocks with a configured sensor, reads all
        /// 50 sensors of the block and passes them to notifica_evento_punti. When the read fails,
        /// it reports a communication KO for the panel instead.
        /// </summary>
        public void do_polling_StatoPunti1()
        {
            bool bOK = true;
            int idxC;
            int idxT;
            // 50 entries match the 50 sensors requested in each block read. The array is reused
            // across blocks and overwritten by each successful read.
            StatoPunti[] SPunti = new StatoPunti[50];

            for (idxC = 0; idxC < NetStruct.Length; idxC++)
            {
                for (idxT = 0; idxT < NetStruct[idxC].Punti.Length; idxT++)
                {
                    if (EsistonoOggettiInRete(NetStruct[idxC].Punti[idxT].Punto))
                    {
                        // Every block read asks for 50 sensors starting at the block's first
                        // sensor, for example sensor 201 for category 4.
                        bOK = do_polling_punti(NetStruct[idxC].DevicePhiAddress,
                            NetStruct[idxC].Punti[idxT].IDLoop,
                            TrovaSensorePartenza(NetStruct[idxC].Punti[idxT].IDCat),
                            50, ref SPunti, 211);

                        if (bOK)
                        {
                            notifica_evento_punti(NetStruct[idxC].DevicePhiAddress, NetStruct[idxC].DeviceLogAddress,
                                NetStruct[idxC].Punti[idxT].IDLoop,
                                TrovaSensorePartenza(NetStruct[idxC].Punti[idxT].IDCat), SPunti, NetStruct[idxC].Punti[idxT].ID1);
                        }
                        if (!bOK)
                        {
                            notifica_evento_comunicazione(NetStruct[idxC].DeviceLogAddress);
                        }
                    }
                }
            }
            SPunti = null;

        }

		
		#endregion
		
		#region Gestione Stati Zone
        /// <summary>
        /// Returns true when the zone's Fault bit is clear. Fault is the only zone fault that gets
        /// reported.
        /// </summary>
        public bool isZONA_STATO_GUASTO_OFF(ActivationMaskZone ActivationMaskZ)
        {
            if (ActivationMaskZ.Fault == false)
            {
                return true;
            }
            return false;
        }
		
        /// <summary>
        /// Returns true when the zone's Disable bit is clear. This corresponds to value 0, ON, for
        /// zones.
        /// </summary>
        public bool isZONA_STATO_STATO_ON(ActivationMaskZone ActivationMaskZ)
        {
            if (ActivationMaskZ.Disable == false)
            {
                return true;
            }
            return false;
        }
		
        /// <summary>
        /// Returns true when the zone's Test bit is clear.
        /// </summary>
        public bool isZONA_STATO_TEST_OFF(ActivationMaskZone ActivationMaskZ)
        {
            if (ActivationMaskZ.Test == false)
            {
                return true;
            }
            return false;
        }
		
        /// <summary>
        /// Counts Evacuate as an alarm, in addition to the five alarm bits used for points.
        /// </summary>
        public bool isZONA_STATO_ALLARME_OFF(ActivationMaskZone ActivationMaskZ)
        {
            if ((ActivationMaskZ.Monitor == false) && (ActivationMaskZ.Supervisory == false) && (ActivationMaskZ.EarlyWarning == false)
                 && (ActivationMaskZ.PreAlarm == false) && (ActivationMaskZ.FireAlarm == false) && (ActivationMaskZ.Evacuate == false))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Reads one block of NZone zones. Bytes 0 and 1 of the reply are the panel-wide activation
        /// mask and are copied to sStatoCentrale. Zone i uses bytes 2i + 2 and 2i + 3, so zone 3 of
        /// the block is at bytes 8 and 9, and 120 zones fill bytes 2 to 241 of the 500-byte buffer.
        /// An exception closes the channel and returns false.
        /// </summary>
        public bool do_polling_zone(int IDCentraleFisica, int ZonaPartenza, int NZone, ref StatoZone[] SZone, ref StatoZone sStatoCentrale, int ByteAttesi)
        {
            bool bOK = false;
            SerialPort myCom = new SerialPort();
            byte[] buffer = new byte[500];

            Channel Canale = new Channel(myCom, 0);

            try
            {
                bOK = ApriCanale(ref Canale);

                if (bOK)
                {
                    int iRet = Canale.readZone(ref buffer, IDCentraleFisica, ZonaPartenza, NZone, 1000, 100, ByteAttesi);

                    if (iRet > 0)
                    {
                        sStatoCentrale.ActivationMask_High = buffer[0];
                        sStatoCentrale.ActivationMask_Low = buffer[1];

                        for (int i = 0; i < NZone; i++)
                        {
                            SZone[i].ActivationMask_High = buffer[2 * i + 2];
                            SZone[i].ActivationMask_Low = buffer[2 * i + 2 + 1];
                        }

                        Canale.close();
                        Canale = null;

                        return true;

                    }
                    else
                    {
                        Canale.close();
                        Canale = null;
                        return false;
                    }
                }
                else
                    return false;
            }
            catch (Exception)
            {
                if (Canale != null)
                {
                    Canale.close();
                    Canale = null;
                }
                return false;
            }
        }

        /// <summary>
        /// Decodes the panel-wide mask and the 120 zones of one block. Each zone mask is stored in
        /// gActivationMaskZ at i + ZonaPartenza - 1 (0 to 119, or 120 to 239) for use by
        /// notifica_evento_punti. Zone controls are sent with template 100 + i + ZonaPartenza,
        /// giving 101 to 220 or 221 to 340. The panel-wide bits then feed the summary controls
        /// under template 2 and the additional information under template 4.
        /// </summary>
        public void notifica_evento_zone(int IDCentraleWinMag, int IDCentraleLogWinMag, int ZonaPartenza, StatoZone[] SZone, StatoZone SCentrale)
        {
            ActivationMaskZone Szona = new ActivationMaskZone();
            ActivationMaskZone SStatoCentrale = new ActivationMaskZone();

            try
            {
                int indice;

                indice = Convert.ToInt32("2");

                SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(ZONA_STATO_GUASTO), Convert.ToString(ZONA_STATO_GUASTO_VAL_OFF));

                SStatoCentrale.FireAlarm = IsBitSet(SCentrale.ActivationMask_High, 7);
                SStatoCentrale.DoubleAlarm = IsBitSet(SCentrale.ActivationMask_High, 6);
                SStatoCentrale.Evacuate = IsBitSet(SCentrale.ActivationMask_High, 5);
                SStatoCentrale.Extinction = IsBitSet(SCentrale.ActivationMask_High, 4);
                SStatoCentrale.InhibitExtinction = IsBitSet(SCentrale.ActivationMask_High, 3);
                SStatoCentrale.ReleaseDoorHolder = IsBitSet(SCentrale.ActivationMask_High, 2);
                SStatoCentrale.PreAlarm = IsBitSet(SCentrale.ActivationMask_High, 1);
                SStatoCentrale.WaterFlow = IsBitSet(SCentrale.ActivationMask_High, 0);
                SStatoCentrale.EarlyWarning = IsBitSet(SCentrale.ActivationMask_Low, 7);
                SStatoCentrale.Fault = IsBitSet(SCentrale.ActivationMask_Low, 6);
                SStatoCentrale.Supervisory = IsBitSet(SCentrale.ActivationMask_Low, 5);
                SStatoCentrale.Monitor = IsBitSet(SCentrale.ActivationMask_Low, 4);
                SStatoCentrale.FireDrill = IsBitSet(SCentrale.ActivationMask_Low, 3);
                SStatoCentrale.Voice = IsBitSet(SCentrale.ActivationMask_Low, 2);
                SStatoCentrale.Disable = IsBitSet(SCentrale.ActivationMask_Low, 1);
                SStatoCentrale.Test = IsBitSet(SCentrale.ActivationMask_Low, 0);


                for (int i = 0; i < SZone.Length ; i++)
                {

                    Szona.FireAlarm = IsBitSet(SZone[i].ActivationMask_High, 7);
                    Szona.DoubleAlarm = IsBitSet(SZone[i].ActivationMask_High, 6);
                    Szona.Evacuate = IsBitSet(SZone[i].ActivationMask_High, 5);
                    Szona.Extinction = IsBitSet(SZone[i].ActivationMask_High, 4);
                    Szona.InhibitExtinction = IsBitSet(SZone[i].ActivationMask_High, 3);
                    Szona.ReleaseDoorHolder = IsBitSet(SZone[i].ActivationMask_High, 2);
                    Szona.PreAlarm = IsBitSet(SZone[i].ActivationMask_High, 1);
                    Szona.WaterFlow = IsBitSet(SZone[i].ActivationMask_High, 0);
                    Szona.EarlyWarning = IsBitSet(SZone[i].ActivationMask_Low, 7);
                    Szona.Fault = IsBitSet(SZone[i].ActivationMask_Low, 6);
                    Szona.Supervisory = IsBitSet(SZone[i].ActivationMask_Low, 5);
                    Szona.Monitor = IsBitSet(SZone[i].ActivationMask_Low, 4);
                    Szona.FireDrill = IsBitSet(SZone[i].ActivationMask_Low, 3);
                    Szona.Voice = IsBitSet(SZone[i].ActivationMask_Low, 2);
                    Szona.Disable = IsBitSet(SZone[i].ActivationMask_Low, 1);
                    Szona.Test = IsBitSet(SZone[i].ActivationMask_Low, 0);

                    gActivationMaskZ[i + ZonaPartenza - 1] = Szona;

                    if (isZONA_STATO_GUASTO_OFF(Szona))
                    {
                        indice = Convert.ToInt32(100 + i + ZonaPartenza);
                        // Formatting with "000" and parsing back leaves the value unchanged, since
                        // zone numbers here are always 101 or more.
                        indice = Convert.ToInt16(indice.ToString("000"));
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(ZONA_STATO_GUASTO), Convert.ToString(ZONA_STATO_GUASTO_VAL_OFF));

                    }
                    else
                    {
                        indice = Convert.ToInt32(100 + i + ZonaPartenza);
                        indice = Convert.ToInt16(indice.ToString("000"));
                        if (Szona.Fault == true)
                        {
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(ZONA_STATO_GUASTO), Convert.ToString(ZONA_STATO_GUASTO_VAL_GUASTOGENERALE));
                        }
                    }

                    if (isZONA_STATO_STATO_ON(Szona) == true)
                    {
                        indice = Convert.ToInt32(100 + i + ZonaPartenza);
                        indice = Convert.ToInt16(indice.ToString("000"));
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(ZONA_STATO_STATO), Convert.ToString(ZONA_STATO_STATO_VAL_ON));
                    }
                    else
                    {
                        indice = Convert.ToInt32(100 + i + ZonaPartenza);
                        indice = Convert.ToInt16(indice.ToString("000"));
                        if (Szona.Disable == true)
                        {
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(ZONA_STATO_STATO), Convert.ToString(ZONA_STATO_STATO_VAL_OFF));
                        }
                    }

                    if (isZONA_STATO_TEST_OFF(Szona) == true)
                    {
                        indice = Convert.ToInt32(100 + i + ZonaPartenza);
                        indice = Convert.ToInt16(indice.ToString("000"));
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(ZONA_STATO_TEST), Convert.ToString(ZONA_STATO_TEST_VAL_OFF));
                    }
                    else
                    {
                        indice = Convert.ToInt32(100 + i + ZonaPartenza);
                        indice = Convert.ToInt16(indice.ToString("000"));
                        if (Szona.Test == true)
                        {
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(ZONA_STATO_TEST), Convert.ToString(ZONA_STATO_TEST_VAL_ON));
                        }
                    }

                    if (isZONA_STATO_ALLARME_OFF(Szona) == true)
                    {
                        indice = Convert.ToInt32(100 + i + ZonaPartenza);
                        indice = Convert.ToInt16(indice.ToString("000"));
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(ZONA_STATO_ALLARME), Convert.ToString(ZONA_STATO_ALLARME_VAL_OFF));
                    }
                    else
                    {
                        // Exactly one alarm value is sent, by priority Evacuate, FireAlarm,
                        // PreAlarm, Supervisory, Monitor, EarlyWarning.
                        indice = Convert.ToInt16((100 + i + ZonaPartenza).ToString("000"));
                        if (Szona.EarlyWarning == true && (Szona.Monitor == false && Szona.Supervisory == false && Szona.PreAlarm == false && Szona.FireAlarm == false && Szona.Evacuate == false) )
                        {
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(ZONA_STATO_ALLARME), Convert.ToString(ZONA_STATO_ALLARME_VAL_AVVISO));
                        }
                        if (Szona.Monitor == true && (Szona.Supervisory == false && Szona.PreAlarm == false && Szona.FireAlarm == false && Szona.Evacuate == false))
                        {
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(ZONA_STATO_ALLARME), Convert.ToString(ZONA_STATO_ALLARME_VAL_MONITOR));
                        }
                        if (Szona.Supervisory == true && (Szona.PreAlarm == false && Szona.FireAlarm == false && Szona.Evacuate == false))
                        {
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(ZONA_STATO_ALLARME), Convert.ToString(ZONA_STATO_ALLARME_VAL_SUPERVISIONE));
                        }
                        if (Szona.PreAlarm == true && (Szona.FireAlarm == false && Szona.Evacuate == false))
                        {
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(ZONA_STATO_ALLARME), Convert.ToString(ZONA_STATO_ALLARME_VAL_PREALLARME));
                        }
                        if (Szona.FireAlarm == true && Szona.Evacuate == false)
                        {
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(ZONA_STATO_ALLARME), Convert.ToString(ZONA_STATO_ALLARME_VAL_ALLARME));
                        }
                        if (Szona.Evacuate == true)
                        {
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(ZONA_STATO_ALLARME), Convert.ToString(ZONA_STATO_ALLARME_VAL_EVACUAZIONE));
                        }
                    }
                    
                }

                // When both zone blocks of a panel are configured, these panel-wide messages are
                // built after each block's read. SendMessage sends only the values that changed.
                if (SStatoCentrale.Disable != true)
                {
                    indice = Convert.ToInt16(2);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_DISINSERIMENTI), Convert.ToString(STATOCENTRALE_STATO_DISINSERIMENTI_VAL_NO));

                }
                else
                {
                    indice = Convert.ToInt16(2);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_DISINSERIMENTI), Convert.ToString(STATOCENTRALE_STATO_DISINSERIMENTI_VAL_SI));

                }

                if (SStatoCentrale.Fault != true)
                {
                    indice = Convert.ToInt16(2);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_GUASTI), Convert.ToString(STATOCENTRALE_STATO_GUASTI_VAL_NO));

                }
                else
                {
                    indice = Convert.ToInt16(2);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_GUASTI), Convert.ToString(STATOCENTRALE_STATO_GUASTI_VAL_SI));

                }

                if (SStatoCentrale.Supervisory != true)
                {
                    indice = Convert.ToInt16(2);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_ALLARMESUPERVISIONE), Convert.ToString(STATOCENTRALE_STATO_ALLARMESUPERVISIONE_VAL_NO));

                }
                else
                {
                    indice = Convert.ToInt16(2);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_ALLARMESUPERVISIONE), Convert.ToString(STATOCENTRALE_STATO_ALLARMESUPERVISIONE_VAL_SI));

                }

                if (SStatoCentrale.EarlyWarning != true)
                {
                    indice = Convert.ToInt16(2);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_AVVISIINCENDIO), Convert.ToString(STATOCENTRALE_STATO_AVVISIINCENDIO_VAL_NO));

                }
                else
                {
                    indice = Convert.ToInt16(2);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_AVVISIINCENDIO), Convert.ToString(STATOCENTRALE_STATO_AVVISIINCENDIO_VAL_SI));

                }

                if (SStatoCentrale.PreAlarm != true)
                {
                    indice = Convert.ToInt16(2);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_PREALLARMEINCENDIO), Convert.ToString(STATOCENTRALE_STATO_PREALLARMEINCENDIO_VAL_NO));

                }
                else
                {
                    indice = Convert.ToInt16(2);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_PREALLARMEINCENDIO), Convert.ToString(STATOCENTRALE_STATO_PREALLARMEINCENDIO_VAL_SI));

                }

                if (SStatoCentrale.FireAlarm != true)
                {
                    indice = Convert.ToInt16(2);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_ALLARMEINCENDIO), Convert.ToString(STATOCENTRALE_STATO_ALLARMEINCENDIO_VAL_NO));

                }
                else
                {
                    indice = Convert.ToInt16(2);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_ALLARMEINCENDIO), Convert.ToString(STATOCENTRALE_STATO_ALLARMEINCENDIO_VAL_SI));

                }

                if (SStatoCentrale.Evacuate != true)
                {
                    indice = Convert.ToInt16(2);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_ALLARMEEVACUAZIONE), Convert.ToString(STATOCENTRALE_STATO_ALLARMEEVACUAZIONE_VAL_NO));

                }
                else
                {
                    indice = Convert.ToInt16(2);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(STATOCENTRALE_STATO_ALLARMEEVACUAZIONE), Convert.ToString(STATOCENTRALE_STATO_ALLARMEEVACUAZIONE_VAL_SI));

                }

                if (SStatoCentrale.Monitor != true)
                {
                    indice = Convert.ToInt16(4);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_MONITORING), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_MONITORING_VAL_NO));

                }
                else
                {
                    indice = Convert.ToInt16(4);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_MONITORING), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_MONITORING_VAL_SI));

                }

                if (SStatoCentrale.FireDrill != true)
                {
                    indice = Convert.ToInt16(4);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_CAMBIOCLASSE), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_CAMBIOCLASSE_VAL_NO));

                }
                else
                {
                    indice = Convert.ToInt16(4);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_CAMBIOCLASSE), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_CAMBIOCLASSE_VAL_SI));

                }

                if (SStatoCentrale.Voice != true)
                {
                    indice = Convert.ToInt16(4);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_ALLARMIVOCALI), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_ALLARMIVOCALI_VAL_NO));

                }
                else
                {
                    indice = Convert.ToInt16(4);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_ALLARMIVOCALI), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_ALLARMIVOCALI_VAL_SI));

                }

                if (SStatoCentrale.ReleaseDoorHolder != true)
                {
                    indice = Convert.ToInt16(4);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_PORTETAGLIAFUOCO), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_PORTETAGLIAFUOCO_VAL_NO));

                }
                else
                {
                    indice = Convert.ToInt16(4);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_PORTETAGLIAFUOCO), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_PORTETAGLIAFUOCO_VAL_SI));

                }

                if (SStatoCentrale.WaterFlow != true)
                {
                    indice = Convert.ToInt16(4);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_SEGNALIOSPRINKLER), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_SEGNALIOSPRINKLER_VAL_NO));

                }
                else
                {
                    indice = Convert.ToInt16(4);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_SEGNALIOSPRINKLER), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_SEGNALIOSPRINKLER_VAL_SI));

                }

                if (SStatoCentrale.InhibitExtinction != true)
                {
                    indice = Convert.ToInt16(4);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_INIBIZIONEESTINZIONE), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_INIBIZIONEESTINZIONE_VAL_NO));

                }
                else
                {
                    indice = Convert.ToInt16(4);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_INIBIZIONEESTINZIONE), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_INIBIZIONEESTINZIONE_VAL_SI));

                }

                if (SStatoCentrale.Extinction != true)
                {
                    indice = Convert.ToInt16(4);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_ESTINZIONE), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_ESTINZIONE_VAL_NO));

                }
                else
                {
                    indice = Convert.ToInt16(4);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_ESTINZIONE), Convert.ToString(INFORMAZIONI_AGGIUNTIVE_STATO_ESTINZIONE_VAL_SI));

                }
            }
            catch (Exception)
            {
                throw;
            }
        } // Notifica_evento_zone

        /// <summary>
        /// For every panel, and for each of its two zone blocks with a configured zone, reads 120
        /// zones from TrovaZonaPartenza and notifies. When the read fails, it reports a
        /// communication KO instead.
        /// </summary>
        public void do_polling_StatoZone1()
        {
            bool bOK = true;
            int idxC;
            int idxT;

            // 120 entries match the 120 zones requested per block read. SZone and SCentrale are
            // reused across blocks and overwritten by each successful read.
            StatoZone[] SZone = new StatoZone[120];
            StatoZone SCentrale = new StatoZone();

            for (idxC = 0; idxC < NetStruct.Length; idxC++)
            {
                for (idxT = 0; idxT < NetStruct[idxC].Zone.Length; idxT++)
                {
                    if (EsistonoOggettiInRete(NetStruct[idxC].Zone[idxT].Zona))
                    {
                        bOK = do_polling_zone(NetStruct[idxC].DevicePhiAddress,
                            TrovaZonaPartenza(NetStruct[idxC].Zone[idxT].IDCat),
                            120,
                            ref SZone, ref SCentrale, 253);

                        if (bOK)
                        {
                            notifica_evento_zone(NetStruct[idxC].DevicePhiAddress, NetStruct[idxC].DeviceLogAddress,
                                TrovaZonaPartenza(NetStruct[idxC].Zone[idxT].IDCat),
                                SZone, SCentrale);
                        }
                        if (!bOK)
                        {
                            notifica_evento_comunicazione(NetStruct[idxC].DeviceLogAddress);
                        }
                    }
                }
            }

            SZone = null;
        }
		#endregion
		
		#region Gestione Stati Gruppi

        /// <summary>
        /// Reads the group states of one panel. An exception closes the channel and returns false.
        /// </summary>
        public bool do_polling_gruppi(int IDCentraleFisica, ref byte[] SGruppi, int ByteAttesi)
        {
            bool bOK = false;
            SerialPort myCom = new SerialPort();
            byte[] buffer = new byte[500];

            Channel Canale = new Channel(myCom, 0);

            try
            {
                bOK = ApriCanale(ref Canale);

                if (bOK)
                {
                    int iRet = Canale.readGruppi(ref buffer, IDCentraleFisica, 1000, 100, ByteAttesi);

                    if (iRet > 0)
                    {
                        // Only the first eight reply bytes are kept, one bit per group, covering
                        // 64 groups.
                        for (int i = 0; i < 8; i++)
                        {
                            SGruppi[i] = buffer[i];
                        }

                        Canale.close();
                        Canale = null;

                        return true;
                    }
                    else
                    {
                        Canale.close();
                        Canale = null;
                        return false;
                    }
                }
                else
                    return false;
            }
            catch (Exception)
            {
                if (Canale != null)
                {
                    Canale.close();
                    Canale = null;
                }
                return false;
            }
        }

        /// <summary>
        /// Sends each of the 64 groups with template 501 + i. Group i is bit i % 8 of byte i / 8,
        /// so i = 10 reads bit 2 of byte 1 and uses template 511. The first message is the template
        /// 2, control 0, value 0 key that clears a communication KO.
        /// </summary>
        public void notifica_evento_gruppi(int IDCentraleWinMag, int IDCentraleLogWinMag, byte[] SGruppi)
		{
            bool bGruppo = false;
            
			try
			{
				int indice;

                indice = Convert.ToInt32("2");

                SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(GRUPPO_STATO_STATO), Convert.ToString(GRUPPO_STATO_STATO_VAL_OFF));

                for (int i = 0; i < 64; i++)
                {
                    // The eight range tests select the same byte as SGruppi[i / 8].
                    if (0 <= i && i <= 7)
                    {
                        bGruppo = IsBitSet(SGruppi[0], Convert.ToByte(i % 8));
                    }
                    if (8 <= i && i <= 15)
                    {
                        bGruppo = IsBitSet(SGruppi[1], Convert.ToByte(i % 8));
                    }
                    if (16 <= i && i <= 23)
                    {
                        bGruppo = IsBitSet(SGruppi[2], Convert.ToByte(i % 8));
                    }
                    if (24 <= i && i <= 31)
                    {
                        bGruppo = IsBitSet(SGruppi[3], Convert.ToByte(i % 8));
                    }
                    if (32 <= i && i <= 39)
                    {
                        bGruppo = IsBitSet(SGruppi[4], Convert.ToByte(i % 8));
                    }
                    if (40 <= i && i <= 47)
                    {
                        bGruppo = IsBitSet(SGruppi[5], Convert.ToByte(i % 8));
                    }
                    if (48 <= i && i <= 55)
                    {
                        bGruppo = IsBitSet(SGruppi[6], Convert.ToByte(i % 8));
                    }
                    if (56 <= i && i <= 63)
                    {
                        bGruppo = IsBitSet(SGruppi[7], Convert.ToByte(i % 8));
                    }

                    if (bGruppo == false)
                    {
                        indice = 501 + i;
                        indice = Convert.ToInt16(indice.ToString("000"));
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(GRUPPO_STATO_STATO), Convert.ToString(GRUPPO_STATO_STATO_VAL_OFF));
                    }
                    else
                    {
                        indice = Convert.ToInt16((501 + i).ToString("000"));
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogWinMag), Convert.ToString(indice), Convert.ToString(GRUPPO_STATO_STATO), Convert.ToString(GRUPPO_STATO_STATO_VAL_ON));
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        } // Notifica_evento_gruppi

        /// <summary>
        /// For each panel with at least one configured group, reads the eight group bytes and
        /// notifies, or reports a communication KO. All 64 groups are sent, configured or not.
        /// </summary>
        public void do_polling_StatoGruppi1()
        {
            bool bOK = true;
            int idxC;


            for (idxC = 0; idxC < NetStruct.Length; idxC++)
            {
                // A new eight-byte array is made for each panel, so a failed read cannot pass on
                // the previous panel's bits.
                byte[] SGruppi = new byte[8];
                if (EsistonoGruppiInRete(NetStruct[idxC].Gruppi))
                {
                    bOK = do_polling_gruppi(NetStruct[idxC].DevicePhiAddress,
                        ref SGruppi,
                        19);

                    if (bOK)
                    {
                        notifica_evento_gruppi(NetStruct[idxC].DevicePhiAddress, NetStruct[idxC].DeviceLogAddress, SGruppi);
                    }
                    if (!bOK)
                    {
                        notifica_evento_comunicazione(NetStruct[idxC].DeviceLogAddress);
                    }

                    SGruppi = null;
                }
            }
        }
		#endregion
		
		#region Gestione Stato Centrale

        /// <summary>
        /// Reads the panel status reply and copies its first 30 bytes into SCentrale, which must
        /// hold at least 30 bytes. An exception closes the channel and returns false.
        /// </summary>
        public bool do_polling_centrale(int IDCentraleFisica, ref byte[] SCentrale, int ByteAttesi)
		{
			bool bOK = false;
            SerialPort myCom = new SerialPort();
			byte[] buffer = new byte[500];
			
			Channel Canale = new Channel(myCom, 0);

			try
			{
                bOK = ApriCanale(ref Canale);

				if (bOK)
				{
                    int iRet = Canale.readCentrale(ref buffer, IDCentraleFisica, 1000, 100, ByteAttesi);
					
					if (iRet > 0)
					{
						for (int i=0; i < 30; i++)
						{
							SCentrale[i] = buffer[i];
						}
						
						Canale.close();
						Canale = null;
						
						return true;
					}
					else
					{
						Canale.close();
						Canale = null;
						return false;
					}
				}
				else
					return false;
			}
			catch (Exception )
			{
				if (Canale != null)
				{
					Canale.close();
					Canale = null;
				}
				return false;
			}
		}

        /// <summary>
        /// Unpacks the 30-byte status into PanelState and sends: panel controls under template 1,
        /// power under template 3, timers under 41 to 72, loop faults under 11 to 18, and NAC fault
        /// and state under 21 to 23. When several bits map to one control, the first in each
        /// if-else chain wins, so at most one value per control is sent on each pass.
        /// </summary>
        public void notifica_evento_centrale(int IDCentraleLogica, byte[] SCentrale)
        {
            PanelState PanelValues=new PanelState();
                
            try
            {
                // Bit 0 of byte 0 is night mode: a byte of 0x01 reports NN, and 0x00 reports GG.
                PanelValues.NightMode = IsBitSet(SCentrale[0], 0);
                PanelValues.JumperPRG = IsBitSet(SCentrale[0], 1);
                PanelValues.TacitazioneAttiva = IsBitSet(SCentrale[0], 2);
                PanelValues.Ricognizione = IsBitSet(SCentrale[0], 3);
                PanelValues.Reset = IsBitSet(SCentrale[0], 4);
                PanelValues.MancanzaReteRT = IsBitSet(SCentrale[0], 5);
                PanelValues.MAncanzaReteFiltrata = IsBitSet(SCentrale[0], 6);
                PanelValues.BatteriaBassa = IsBitSet(SCentrale[0], 7);
                PanelValues.BatteriaIneff = IsBitSet(SCentrale[1], 0);
                PanelValues.CortoAUX = IsBitSet(SCentrale[1], 1);
                PanelValues.CortoAUX_R = IsBitSet(SCentrale[1], 2);
                PanelValues.DifettoTerra = IsBitSet(SCentrale[1], 3);
                PanelValues.NETFault = IsBitSet(SCentrale[1], 4);
                PanelValues.NETLinkFault = IsBitSet(SCentrale[1], 5);
                PanelValues.NETEmergencyFault = IsBitSet(SCentrale[1], 6);
                PanelValues.ExtPowerFault = IsBitSet(SCentrale[1], 7);
                PanelValues.Comunicatore_Guasto = IsBitSet(SCentrale[2], 0);
                PanelValues.Comunicatore_Disabilitato = IsBitSet(SCentrale[2], 1);
                PanelValues.Comunicatore_ComunicazioneAllarme = IsBitSet(SCentrale[2], 2);
                PanelValues.Comunicatore_ComunicazioneGuasto = IsBitSet(SCentrale[2], 3);
                PanelValues.Comunicatore_ComunicazioneGenerica = IsBitSet(SCentrale[2], 4);
                PanelValues.Comunicatore_DisComunicatoreAllarme = IsBitSet(SCentrale[2], 5);
                PanelValues.Comunicatore_DisComunicatoreGuasto = IsBitSet(SCentrale[2], 6);
                PanelValues.Comunicatore_GuastoManutenzione = IsBitSet(SCentrale[2], 7);
                PanelValues.LivelloAccessoAttivoCentrale = SCentrale[3];
                PanelValues.ProgrammingOrigin = SCentrale[4];
                PanelValues.LoopsAperti = SCentrale[5];
                PanelValues.LoopsShortOUT = SCentrale[6];
                PanelValues.LoopsShortIN = SCentrale[7];
                PanelValues.LoopsMissing = SCentrale[8];
                PanelValues.ScomparsaPeriferiche = SCentrale[9];
                PanelValues.ScomparsaRepeater = SCentrale[10];
                PanelValues.ScomparsaStazAlim = SCentrale[11];
                PanelValues.GuastiStazAlim = SCentrale[12];
                PanelValues.NAC1Attiva = IsBitSet(SCentrale[13], 0);
                PanelValues.NAC1Corto = IsBitSet(SCentrale[13], 1);
                PanelValues.NAC1Aperto = IsBitSet(SCentrale[13], 2);
                PanelValues.NAC1Disabilitato = IsBitSet(SCentrale[13], 3);
                PanelValues.NAC2Attiva = IsBitSet(SCentrale[13], 4);
                PanelValues.NAC2Corto = IsBitSet(SCentrale[13], 5);
                PanelValues.NAC2Aperto = IsBitSet(SCentrale[13], 6);
                PanelValues.NAC2Disabilitato = IsBitSet(SCentrale[13], 7);
                PanelValues.NAC3Attiva = IsBitSet(SCentrale[14], 0);
                PanelValues.NAC3Corto = IsBitSet(SCentrale[14], 1);
                PanelValues.NAC3Aperto = IsBitSet(SCentrale[14], 2);
                PanelValues.NAC3Disabilitato = IsBitSet(SCentrale[14], 3);
                PanelValues.AlarmNACAttiva = IsBitSet(SCentrale[14], 4);
                PanelValues.AlarmNACCorto = IsBitSet(SCentrale[14], 5);
                PanelValues.AlarmNACAperto = IsBitSet(SCentrale[14], 6);
                PanelValues.AlarmNACDisabilitato = IsBitSet(SCentrale[14], 7);
                PanelValues.FaultNACAttiva = IsBitSet(SCentrale[15], 0);
                PanelValues.FaultNACCorto = IsBitSet(SCentrale[15], 1);
                PanelValues.FaultNACAperto = IsBitSet(SCentrale[15], 2);
                PanelValues.FaultNACDisabilitato = IsBitSet(SCentrale[15], 3);
                PanelValues.IOOutput1Attiva = IsBitSet(SCentrale[15], 4);
                PanelValues.IOOutput1Corto = IsBitSet(SCentrale[15], 5);
                PanelValues.IOOutput1Aperto = IsBitSet(SCentrale[15], 6);
                PanelValues.IOOutput1Disabilitato = IsBitSet(SCentrale[15], 7);
                PanelValues.IOOutput2Attiva = IsBitSet(SCentrale[16], 0);
                PanelValues.IOOutput2Corto = IsBitSet(SCentrale[16], 1);
                PanelValues.IOOutput2Aperto = IsBitSet(SCentrale[16], 2);
                PanelValues.IOOutput2Disabilitato = IsBitSet(SCentrale[16], 3);
                PanelValues.IOOutput3Attiva = IsBitSet(SCentrale[16], 4);
                PanelValues.IOOutput3Corto = IsBitSet(SCentrale[16], 5);
                PanelValues.IOOutput3Aperto = IsBitSet(SCentrale[16], 6);
                PanelValues.IOOutput3Disabilitato = IsBitSet(SCentrale[16], 7);
                PanelValues.IOOutput4Attiva = IsBitSet(SCentrale[17], 0);
                PanelValues.IOOutput4Corto = IsBitSet(SCentrale[17], 1);
                PanelValues.IOOutput4Aperto = IsBitSet(SCentrale[17], 2);
                PanelValues.IOOutput4Disabilitato = IsBitSet(SCentrale[17], 3);
                PanelValues.IOOutput5Attiva = IsBitSet(SCentrale[17], 4);
                PanelValues.IOOutput5Corto = IsBitSet(SCentrale[17], 5);
                PanelValues.IOOutput5Aperto = IsBitSet(SCentrale[17], 6);
                PanelValues.IOOutput5Disabilitato = IsBitSet(SCentrale[17], 7);
                PanelValues.IOOutput6Attiva = IsBitSet(SCentrale[18], 0);
                PanelValues.IOOutput6Corto = IsBitSet(SCentrale[18], 1);
                PanelValues.IOOutput6Aperto = IsBitSet(SCentrale[18], 2);
                PanelValues.IOOutput6Disabilitato = IsBitSet(SCentrale[18], 3);



                // Timer i is bit i % 8 of byte 19 + i / 8, so timer 11 is bit 3 of byte 20.
                PanelValues.Timer = new bool[32];
                for (int i = 0; i < 8; i++)
                {
                    PanelValues.Timer[i] = IsBitSet(SCentrale[19], Convert.ToByte(i));

                    PanelValues.Timer[i + 8] = IsBitSet(SCentrale[20], Convert.ToByte(i));

                    PanelValues.Timer[i + 16] = IsBitSet(SCentrale[21], Convert.ToByte(i));

                    PanelValues.Timer[i + 24] = IsBitSet(SCentrale[22], Convert.ToByte(i));
                }

                int indice;

                // The template 2, control 0, value 0 message below is the key that
                // notifica_evento_comunicazione sets to KO, so a good status read sets
                // COMUNICAZIONE back to OK.
                indice = Convert.ToInt32("2");



                //--------------------------CENTRALE - MODALITA' GG/NN -  TIPO 1
                SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_MODALITA_GG_NN), Convert.ToString(CENTRALE_STATO_MODALITA_G_N_VAL_GG));

                if (PanelValues.NightMode == false)
                {
                    indice = Convert.ToInt16(1);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_MODALITA_GG_NN), Convert.ToString(CENTRALE_STATO_MODALITA_G_N_VAL_GG));

                }
                else
                {
                    indice = Convert.ToInt16(1);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_MODALITA_GG_NN), Convert.ToString(CENTRALE_STATO_MODALITA_G_N_VAL_NN));

                }

                //--------------------------Modo programmazione - Tipo 2 
                if (PanelValues.ProgrammingOrigin == 255)
                {
                    indice = 1;
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_MODALITA_PROGRAMMAZIONE), Convert.ToString(CENTRALE_STATO_MODALITA_PROGRAMMAZIONE_VAL_OFF));

                }
                else
                {
                    indice = Convert.ToInt16(1);
                    // ProgrammingOrigin 0, 12 and 10 send programming values 1, 2 and 3. A value
                    // of 11, or any value not listed, sends nothing and leaves the last stored
                    // value in place.
                    switch (PanelValues.ProgrammingOrigin)
                    {
                        case 11:
                            break;
                        case 0:  // MODO_PROG_UP_SL
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_MODALITA_PROGRAMMAZIONE), Convert.ToString(CENTRALE_STATO_MODALITA_PROGRAMMAZIONE_VAL_CONSOLE));

                            break;
                        case 12:  // MODO_DWNL_RT_SL
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_MODALITA_PROGRAMMAZIONE), Convert.ToString(CENTRALE_STATO_MODALITA_PROGRAMMAZIONE_VAL_SMARTLEAGUE));

                            break;
                        case 10:
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_MODALITA_PROGRAMMAZIONE), Convert.ToString(CENTRALE_STATO_MODALITA_PROGRAMMAZIONE_VAL_WEB));

                            break;
                    }
                }

                //----------------- CENTRALE JUMPER  -  TIPO 3
                if (PanelValues.JumperPRG == false)
                {
                    indice = Convert.ToInt16(1);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_JUMPER_PROGRAMMAZIONE), Convert.ToString(CENTRALE_STATO_JUMPER_PROGRAMMAZIONE_VAL_DISINSERITO));
                }
                else
                {
                    indice = 1;
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_JUMPER_PROGRAMMAZIONE), Convert.ToString(CENTRALE_STATO_JUMPER_PROGRAMMAZIONE_VAL_INSERITO));
                }

                //----------------- CENTRALE - LIVELLO UTENTE - 	Tipo 4

                if (PanelValues.LivelloAccessoAttivoCentrale >= 0 && PanelValues.LivelloAccessoAttivoCentrale < 10)
                {
                    // The level byte is unsigned, so the test for 0 or more always holds, and
                    // every value falls into one of the four ranges.
                    indice = Convert.ToInt16(1);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_LIVELLO_UTENTE), Convert.ToString(CENTRALE_STATO_LIVELLO_UTENTE_VAL_SOLOVISIONE));

                }
                else
                {
                    indice = Convert.ToInt16(1);
                    if (PanelValues.LivelloAccessoAttivoCentrale >= 10 && PanelValues.LivelloAccessoAttivoCentrale < 30)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_LIVELLO_UTENTE), Convert.ToString(CENTRALE_STATO_LIVELLO_UTENTE_VAL_CHIAVEBLOCCATA));

                    }
                    else if (PanelValues.LivelloAccessoAttivoCentrale >= 30 && PanelValues.LivelloAccessoAttivoCentrale < 40)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_LIVELLO_UTENTE), Convert.ToString(CENTRALE_STATO_LIVELLO_UTENTE_VAL_MANUTENZIONE));

                    }
                    else if (PanelValues.LivelloAccessoAttivoCentrale >= 40)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_LIVELLO_UTENTE), Convert.ToString(CENTRALE_STATO_LIVELLO_UTENTE_VAL_PROGRAMMAZIONE));

                    }
                }

                //----------------- CENTRALE - STATO COMUNICATORE TELEFONICO -- Tipo 5

                if (PanelValues.Comunicatore_Guasto == false && PanelValues.Comunicatore_Disabilitato == false && PanelValues.Comunicatore_ComunicazioneAllarme == false
                    && PanelValues.Comunicatore_ComunicazioneGuasto == false && PanelValues.Comunicatore_ComunicazioneGenerica == false)
                {
                    indice = 1;
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_COMUNICATORE_TELEFONICO), Convert.ToString(CENTRALE_STATO_COMUNICATORE_TELEFONICO_VAL_OK));

                }
                else
                {
                    indice = Convert.ToInt16(1);
                    if (PanelValues.Comunicatore_Guasto)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_COMUNICATORE_TELEFONICO), Convert.ToString(CENTRALE_STATO_COMUNICATORE_TELEFONICO_VAL_GUASTO));

                    }
                    else if (PanelValues.Comunicatore_Disabilitato)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_COMUNICATORE_TELEFONICO), Convert.ToString(CENTRALE_STATO_COMUNICATORE_TELEFONICO_VAL_DISABILITATO));

                    }
                    else if (PanelValues.Comunicatore_ComunicazioneAllarme)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_COMUNICATORE_TELEFONICO), Convert.ToString(CENTRALE_STATO_COMUNICATORE_TELEFONICO_VAL_COMALLARME));

                    }
                    else if (PanelValues.Comunicatore_ComunicazioneGuasto)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_COMUNICATORE_TELEFONICO), Convert.ToString(CENTRALE_STATO_COMUNICATORE_TELEFONICO_VAL_COMGUASTO));

                    }
                    else if (PanelValues.Comunicatore_ComunicazioneGenerica)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_COMUNICATORE_TELEFONICO), Convert.ToString(CENTRALE_STATO_COMUNICATORE_TELEFONICO_VAL_COMGENERICA));

                    }
                }



                //----------------- CENTRALE - SILENZIATA - 	Tipo 6

                if (PanelValues.TacitazioneAttiva == false)
                {
                    indice = Convert.ToInt16(1);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_SILENZIATA), Convert.ToString(CENTRALE_STATO_SILENZIATA_VAL_OFF));

                }
                else
                {
                    indice = Convert.ToInt16(1);
                    if (PanelValues.TacitazioneAttiva == true)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_SILENZIATA), Convert.ToString(CENTRALE_STATO_SILENZIATA_VAL_SILENZIATA));

                    }
                }

                //----------------- CENTRALE - RESET PROCEDURE - 	Tipo 7

                if (PanelValues.Reset == false)
                {
                    indice = Convert.ToInt16(1);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_RESET), Convert.ToString(CENTRALE_STATO_RESET_VAL_OFF));

                }
                else
                {
                    indice = Convert.ToInt16(1);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(CENTRALE_STATO_RESET), Convert.ToString(CENTRALE_STATO_RESET_VAL_INCORSO));

                }

                //----------------------------------------Tipo in Grafica  3 STATO 

                //----------------- ALIMENTAZIONI - RETE 	Tipo 0

                if (PanelValues.MancanzaReteRT == false && PanelValues.MAncanzaReteFiltrata == false)
                {
                    indice = 3;
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(ALIMENTAZIONI_STATO_RETE), Convert.ToString(ALIMENTAZIONI_STATO_RETE_VAL_OK));

                }
                else
                {
                    indice = Convert.ToInt16(3);
                    // MancanzaReteRT maps to MANCANZABREVEPERIODO and takes priority over
                    // MAncanzaReteFiltrata when both are set.
                    if (PanelValues.MancanzaReteRT == true)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(ALIMENTAZIONI_STATO_RETE), Convert.ToString(ALIMENTAZIONI_STATO_RETE_VAL_MANCANZABREVEPERIODO));

                    }
                    else if (PanelValues.MAncanzaReteFiltrata == true)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(ALIMENTAZIONI_STATO_RETE), Convert.ToString(ALIMENTAZIONI_STATO_RETE_VAL_MANCANZALUNGOPERIODO));

                    }
                }

                //----------------- ALIMENTAZIONI - BATTERIA 	Tipo 1

                if (PanelValues.BatteriaBassa == false && PanelValues.BatteriaIneff == false)
                {
                    indice = 3;
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(ALIMENTAZIONI_STATO_BATTERIA), Convert.ToString(ALIMENTAZIONI_STATO_BATTERIA_VAL_OK));

                }
                else
                {
                    indice = Convert.ToInt16(3);
                    // BatteriaBassa takes priority over BatteriaIneff when both bits are set.
                    if (PanelValues.BatteriaBassa == true)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(ALIMENTAZIONI_STATO_BATTERIA), Convert.ToString(ALIMENTAZIONI_STATO_BATTERIA_VAL_LIVELLOBASSO));

                    }
                    else if (PanelValues.BatteriaIneff == true)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(ALIMENTAZIONI_STATO_BATTERIA), Convert.ToString(ALIMENTAZIONI_STATO_BATTERIA_VAL_LIVELLOINEFFICIENTE));

                    }
                }

                //---------------------ALIMENTAZIONI - ALIMENTATORE CENTRALE - 	Tipo 2
                if (PanelValues.ExtPowerFault == false && PanelValues.CortoAUX == false && PanelValues.CortoAUX_R == false)
                {
                    indice = Convert.ToInt16(3);

                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(ALIMENTAZIONI_STATO_ALIMENTATORECENTRALE), Convert.ToString(ALIMENTAZIONI_STATO_ALIMENTATORECENTRALE_VAL_OK));

                }
                else
                {
                    indice = Convert.ToInt16(3);

                    // The supply faults are checked in the order ExtPowerFault, CortoAUX,
                    // CortoAUX_R.
                    if (PanelValues.ExtPowerFault == true)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(ALIMENTAZIONI_STATO_ALIMENTATORECENTRALE), Convert.ToString(ALIMENTAZIONI_STATO_ALIMENTATORECENTRALE_VAL_GUASTOALIMSUPPL));

                    }
                    else if (PanelValues.CortoAUX == true)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(ALIMENTAZIONI_STATO_ALIMENTATORECENTRALE), Convert.ToString(ALIMENTAZIONI_STATO_ALIMENTATORECENTRALE_VAL_GUASTOAUX));

                    }
                    else if (PanelValues.CortoAUX_R == true)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(ALIMENTAZIONI_STATO_ALIMENTATORECENTRALE), Convert.ToString(ALIMENTAZIONI_STATO_ALIMENTATORECENTRALE_VAL_GUASTOAUXR));

                    }
                }

                //------------------------ALIMENTAZIONI - DISPERSIONE DI TERRA - Tipo 3
                if (PanelValues.DifettoTerra == false)
                {
                    indice = Convert.ToInt16(3);

                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(ALIMENTAZIONI_STATO_DISPERSIONEDITERRA), Convert.ToString(ALIMENTAZIONI_STATO_DISPERSIONEDITERRA_VAL_OK));

                }
                else
                {
                    indice = Convert.ToInt16(3);

                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(ALIMENTAZIONI_STATO_DISPERSIONEDITERRA), Convert.ToString(ALIMENTAZIONI_STATO_DISPERSIONEDITERRA_VAL_GUASTOTERRA));

                }

                //------------------------TIMER - Stato - Tipo 0

                for (int i = 0; i < 32; i++)
                {
                    // Timer i is sent with template 41 + i, giving templates 41 to 72. All 32
                    // timers are sent, configured or not.
                    if (PanelValues.Timer[i] == false)
                    {
                        indice = Convert.ToInt16((41 + i).ToString());
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(TIMER_STATO), Convert.ToString(TIMER_STATO_VAL_OFF));

                    }
                    else
                    {
                        indice = Convert.ToInt16((41 + i).ToString());
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(TIMER_STATO), Convert.ToString(TIMER_STATO_VAL_ON));

                    }
                }

                //------------------------LOOP - Stato Guasto - Tipo 0
                for (int i = 0; i < 8; i++)
                {
                    // Loop i reads bit i of the open, short-out and short-in bytes and is sent
                    // with template 11 + i. For example, LoopsAperti 0x04 reports loop 2, template
                    // 13, as an opening fault.
                    if (IsBitSet(PanelValues.LoopsAperti,Convert.ToByte(i)) == false 
						&& (IsBitSet(PanelValues.LoopsShortOUT,Convert.ToByte(i)) == false 
						&& IsBitSet(PanelValues.LoopsShortIN,Convert.ToByte(i)) == false ))
                    {
                        indice = Convert.ToInt16(10 + i + 1);
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(LOOP_STATO_GUASTO), Convert.ToString(LOOP_STATO_GUASTO_VAL_OK));

                    }
                    else
                    {
                        indice = Convert.ToInt16(10 + i + 1);
                        if (IsBitSet(PanelValues.LoopsAperti,Convert.ToByte(i)) == true)
                        {
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(LOOP_STATO_GUASTO), Convert.ToString(LOOP_STATO_GUASTO_VAL_GUASTOAPERTURA));

                        }
                        else if (IsBitSet(PanelValues.LoopsShortOUT, Convert.ToByte(i)) == true)
                        {
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(LOOP_STATO_GUASTO), Convert.ToString(LOOP_STATO_GUASTO_VAL_CCOUT));

                        }
                        else if (IsBitSet(PanelValues.LoopsShortIN, Convert.ToByte(i)) == true)
                        {
                            SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(LOOP_STATO_GUASTO), Convert.ToString(LOOP_STATO_GUASTO_VAL_CCIN));

                        }
                    }
                }

                //------------------------NAC - Stato Guasto - Tipo 0
                if (PanelValues.NAC1Corto == false && PanelValues.NAC1Aperto == false)
                {
                    // NAC1 to NAC3 use templates 21 to 23. A short or an open gives
                    // GUASTOGENERALE. For the state, DISABILITATO takes priority over USCITAON.
                    indice = Convert.ToInt16(21);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(NAC_STATO_GUASTO), Convert.ToString(NAC_STATO_GUASTO_VAL_OK));

                }
                else
                {
                    indice = Convert.ToInt16(21);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(NAC_STATO_GUASTO), Convert.ToString(NAC_STATO_GUASTO_VAL_GUASTOGENERALE));

                }

                //------------------------NAC - Stato Stato - Tipo 1
                if (PanelValues.NAC1Disabilitato == false && PanelValues.NAC1Attiva == false)
                {
                    indice = Convert.ToInt16(21);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(NAC_STATO_STATO), Convert.ToString(NAC_STATO_STATO_VAL_ABILITATO));

                }
                else
                {
                    indice = Convert.ToInt16(21);
                    if (PanelValues.NAC1Disabilitato == true)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(NAC_STATO_STATO), Convert.ToString(NAC_STATO_STATO_VAL_DISABILITATO));

                    }
                    else if (PanelValues.NAC1Attiva == true)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(NAC_STATO_STATO), Convert.ToString(NAC_STATO_STATO_VAL_USCITAON));

                    }
                }

                //------------------------NAC - Stato Guasto - Tipo 0
                if (PanelValues.NAC2Corto == false && PanelValues.NAC2Aperto  == false)
                {
                    indice = Convert.ToInt16(22);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(NAC_STATO_GUASTO), Convert.ToString(NAC_STATO_GUASTO_VAL_OK));

                }
                else
                {
                    indice = Convert.ToInt16(22);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(NAC_STATO_GUASTO), Convert.ToString(NAC_STATO_GUASTO_VAL_GUASTOGENERALE));

                }

                //------------------------NAC - Stato Stato - Tipo 1
                if (PanelValues.NAC2Disabilitato == false && PanelValues.NAC2Attiva == false)
                {
                    indice = Convert.ToInt16(22);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(NAC_STATO_STATO), Convert.ToString(NAC_STATO_STATO_VAL_ABILITATO));

                }
                else
                {
                    indice = Convert.ToInt16(22);
                    if (PanelValues.NAC2Disabilitato == true)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(NAC_STATO_STATO), Convert.ToString(NAC_STATO_STATO_VAL_DISABILITATO));

                    }
                    else if (PanelValues.NAC2Attiva == true)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(NAC_STATO_STATO), Convert.ToString(NAC_STATO_STATO_VAL_USCITAON));

                    }
                }

                //------------------------NAC - Stato Guasto - Tipo 0
                if (PanelValues.NAC3Corto == false && PanelValues.NAC3Aperto == false)
                {
                    indice = Convert.ToInt16(23);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(NAC_STATO_GUASTO), Convert.ToString(NAC_STATO_GUASTO_VAL_OK));
                }
                else
                {
                    indice = Convert.ToInt16(23);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(NAC_STATO_GUASTO), Convert.ToString(NAC_STATO_GUASTO_VAL_GUASTOGENERALE));
                }

                //------------------------NAC - Stato Stato - Tipo 1
                if (PanelValues.NAC3Disabilitato == false && PanelValues.NAC3Attiva == false)
                {
                    indice = Convert.ToInt16(23);
                    SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(NAC_STATO_STATO), Convert.ToString(NAC_STATO_STATO_VAL_ABILITATO));

                }
                else
                {
                    indice = Convert.ToInt16(23);
                    if (PanelValues.NAC3Disabilitato == true)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(NAC_STATO_STATO), Convert.ToString(NAC_STATO_STATO_VAL_DISABILITATO));

                    }
                    else if (PanelValues.NAC3Attiva == true)
                    {
                        SendMessage(gIDRete, Convert.ToString(IDCentraleLogica), Convert.ToString(indice), Convert.ToString(NAC_STATO_STATO), Convert.ToString(NAC_STATO_STATO_VAL_USCITAON));

                    }
                }
            }
            catch (Exception ex)
            {
                // The box appears on the polling thread before the exception continues to DoWork's
                // handler.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                throw;
            }
        } // notifica_evento_centrale

        /// <summary>
        /// Reads the status of every panel that has a physical address, using a new 30-byte array
        /// per panel, then notifies or reports a communication KO. It does not consult
        /// ModalitaCentrale or the other panel flags.
        /// </summary>
        public void do_polling_StatoCentrale1()
		{
			bool bOK = false;
			int idxC;
			
			for (idxC = 0; idxC < NetStruct.Length; idxC++)
			{
				if (NetStruct[idxC].DevicePhiAddress < 0) continue;   // centrale senza oggetti sulla rete
				byte[] SCentrale = new byte[30];
				bOK = do_polling_centrale(NetStruct[idxC].DevicePhiAddress,
					ref SCentrale,
					41);
				
				if(bOK == true)
				{
					notifica_evento_centrale(NetStruct[idxC].DeviceLogAddress, SCentrale);
				}
				if(bOK == false)
				{
					notifica_evento_comunicazione(NetStruct[idxC].DeviceLogAddress);
				}
				SCentrale = null;
			}
		}
		#endregion
		
		#endregion
    }
}
