/*
 * Holds the program's branding and configuration values as public instance fields that all start
 * from their initializers: the update and home addresses, the print header lines, help-menu
 * entries, panel and model names, help-file locations, and 172 boolean switches that choose which
 * sensors, modules and device groups are shown. There are no methods or constructor, so each new
 * instance starts with exactly these defaults. No field is readonly or const, so any code holding
 * an instance can overwrite a value, and the change affects only that instance. Fields written
 * without an initializer start as null, not as an empty string.
 */
using System.Windows.Forms;

namespace Personal
{
    /// <summary>
    /// Instance class rather than static, so every value read elsewhere depends on which instance
    /// is passed around; two separately created instances can drift apart once either is modified.
    /// </summary>
    public class personalSettings
    {
        /// <summary>
        /// The full address of the XML file used for software updates. It is a complete URL
        /// including the file name, unlike URL below, which is only the site root.
        /// </summary>
        public string XML_DEFAULT = "http://www.vendor.example/latest.xml";                                                         // Sorgente del file XML per Aggiornamento software
        /// <summary>
        /// Site root with no trailing slash, so any path joined to it needs its own leading slash.
        /// </summary>
        public string URL = "http://www.vendor.example";


        //******************************************        VARIABILI STAMPA         ******************************************//
        // Stringhe presenti nel file rpt () per cambiare alcuni parametri di stampa quali:
        // - Logo produttore
        // - Intestazione deitados del tecnico (Ragione Sociale, Telefono, Fax, Sito Internet)

        public string Print_PrintImage = "";                                                                                    // Percorso del logo del produttore parte fissa
        /// <summary>
        /// The four rigaint strings are the header lines for printing, in top-to-bottom order of
        /// their numbers; each is a finished display string, so prefixes such as the telephone
        /// label are part of the value rather than added at print time.
        /// </summary>
        public string Print_rigaint1 = "TALMENEX ELECTRONICS s.r.l.";
        public string Print_rigaint2 = "Tel. +39 0123 456789";
        public string Print_rigaint3 = "Fax  +39 0123 456780";
        /// <summary>
        /// The trailing space is part of the string and will be carried into any text built from
        /// it.
        /// </summary>
        public string Print_rigaint4 = "www.vendor.example ";

        //***************************************        VARIABILI MENU AIUTO         ***************************************//
        // Stringhe presenti nel menu Aiuto:
        // - Voce help in linea html
        // - Voce help in linea,
        // - Voce sito web produttore,
        // - Voce sito web supporto tecnico

        public string menu_help = "";                                                                                   // Url della pagina web dell'help in linea
        /// <summary>
        /// Despite the existing note, this value is display text for the web-site entry, while the
        /// address beside it in menu_registrazione has no scheme prefix.
        /// </summary>
        public string menu_web = "Talmenex Electronics Home Page";                                                                 // Voce menu Help in linea
        /// <summary>
        /// Stored without a scheme, so anything that opens it as a link must accept or add one
        /// itself.
        /// </summary>
        public string menu_registrazione = "www.vendor.example/customers/register.html";                                      // Indirizzo sito internet del produttore
        /// <summary>
        /// No initializer, so it is null until assigned, unlike menu_help, which starts as an empty
        /// string; readers must handle both cases differently.
        /// </summary>
        public string menu_about;


        //*************************************      VARIABILI CENTRALE E TELECOMANDI         *************************************//
        public string nomeapplicazione = "SmartLeague";

        /// <summary>
        /// Each panel name field pairs with its numbered _modN fields, which hold only the model
        /// suffix; the full model label would combine the two.
        /// </summary>
        public string nomecentrale1 = "SmartLink";                                                                      // Nome commerciale della centrale1
        public string nomecentrale1_mod1 = "G";                                                                           // Modello 1 della centrale1
        public string nomecentrale1_mod2 = "GP";                                                                          // Modello 2 della centrale1

        /// <summary>
        /// The second panel has no model fields at all, so any code that looks models up by panel
        /// number has nothing to find here.
        /// </summary>
        public string nomecentrale2 = "SmartLoop";

        public string nomecentrale3 = "SmartLight";
        public string nomecentrale3_mod1 = "G";
        public string nomecentrale3_mod2 = "S";

        public string nomecentrale4 = "SmartLine";
        public string nomecentrale4_mod1 = "2Z";
        public string nomecentrale4_mod2 = "4Z+";

        /// <summary>
        /// The fifth panel is the only one with three models; the others have two or none.
        /// </summary>
        public string nomecentrale5 = "SmartLiving";
        public string nomecentrale5_mod1 = "5-15";
        public string nomecentrale5_mod2 = "10-50";
        public string nomecentrale5_mod3 = "10-100";
        //***************************************        VARIABILI MENU HELP E FAQ         ***************************************//
        // Variabili per il menu di Help Faq
        // si possono municire di tutti i percorsi che si vogliono, l'importante è settarli bene
        // es: path_file_help_it = "file:///C:/Program files/NomeProgramma/help_it.chm";

        public string helpCentrale1_prog = "";                                                                                  // Url della pagina web dell'help di programmazione
        /// <summary>
        /// Help locations may be web pages or local files, as in the file-path example above; an
        /// empty string means no entry has been configured.
        /// </summary>
        public string helpCentrale1_inst = "";                                                                                  // Url della pagina web dell'help di installazione

        /// <summary>
        /// The help fields per panel are not uniform: the first panel has programming and
        /// installation entries, the second has programming, installation and user entries, and the
        /// third to fifth have only user and installation entries.
        /// </summary>
        public string helpCentrale2_prog = "";
        public string helpCentrale2_inst = "";
        public string helpCentrale2_user = "";

        /// <summary>
        /// Code that builds help entries by panel number cannot assume every kind exists for every
        /// panel; a missing field must be handled, not just an empty one.
        /// </summary>
        public string helpCentrale3_user = "";
        public string helpCentrale3_inst = "";

        public string helpCentrale4_user = "";
        public string helpCentrale4_inst = "";

        public string helpCentrale5_inst = "";
        public string helpCentrale5_user = "";

        /// <summary>
        /// The suggestion and info entries are mail links with their scheme included, while
        /// faq_link, like menu_registrazione, has none.
        /// </summary>
        public string suggestion_link = "mailto:suggestion@vendor.example";
        public string info_link = "mailto:info@vendor.example";
        public string faq_link = "www.vendor.example/faq.html";
        /// <summary>
        /// Only the first panel has PDF names set; they are bare file names with no folder, so the
        /// directory they are opened from must be supplied elsewhere.
        /// </summary>
        public string centrale1_pdf_inst_ita = "smartlink_inst_ita.pdf";
        public string centrale1_pdf_prog_ita = "smartlink_prog_ita.pdf";
        public string centrale1_pdf_inst_eng = "smartlink_inst_eng.pdf";
        public string centrale1_pdf_prog_eng = "smartlink_prog_eng.pdf";

        /// <summary>
        /// These four have no initializer and so are null, not empty; a check written only for
        /// empty strings will not catch them.
        /// </summary>
        public string centrale2_pdf_inst_ita;
        public string centrale2_pdf_prog_ita;
        public string centrale2_pdf_inst_eng;
        public string centrale2_pdf_prog_eng;

        // FONDAMENTALE, SERVE PER LA RICERCA DELLE VARIABILI PER IL NOME DEI FILE
        public string intMess = "TALMENEX S_LINK";


        // VARIABILI DEI SENSORI DA VISUALIZZARE
        //
        //                      SENSORI
        //
        // SmartLink G
        public bool SP_ST = true;                                                                             // Sensori Speciali Centrali SmartLink/SmartLoop
        /// <summary>
        /// Flags for the G model of the first panel; this group and the GP group below have the
        /// same three suffixes and are read independently.
        /// </summary>
        public bool SP_PN = true;                                                                             // Sensori Speciali Periferiche 
        public bool SP_CI = true;
        // SmartLink GP
        public bool SP_1_ST = true;                                                                           // Sensori Speciali Centrali SmartLink/SmartLoop
        /// <summary>
        /// GP model counterparts of the three flags above; changing one group does not affect the
        /// other.
        /// </summary>
        public bool SP_1_PN = true;                                                                           // Sensori Speciali Periferiche 
        public bool SP_1_CI = true;
        /// <summary>
        /// Includes the leading dot, so appending it directly to a base name such as help gives
        /// help.str with no separator added.
        /// </summary>
        public string lngExt = ".str";                                                 // Estensioni se unica estensione LIWIN (.str) se per lingua (.eng, .ita, .fre, .ger ecc)

        /// <summary>
        /// The brand settings do not share a type: the second panel uses a string, the third and
        /// fourth use a byte, so they cannot be handled as one list.
        /// </summary>
        public string BR_Centrale2 = "Talmenex";         // Definizione BrandName Centrale 2
        /// <summary>
        /// A byte code with no meaning defined in this class.
        /// </summary>
        public byte BR_Centrale3 = 0;               // Definizione BrandName Centrale 3

        // SmartLoop is the "0" Team
        public byte BR_Centrale4 = 0;               // Definizione BrandName Centrale 4

        /// <summary>
        /// Set to 0x80, only the high bit; other code must interpret it.
        /// </summary>
        public byte Tipo_Centrale4 = 0x80;          // Definisce il tipo di Centrale

        //
        // PRODOTTI ARGUS
        //

        public bool SP_ARGUS_V100 = true;
        /// <summary>
        /// The first product block holds 26 device flags, all starting true, followed by a spare
        /// block.
        /// </summary>
        public bool SP_ARGUS_V200 = true;
        public bool SP_ARGUS_V300 = true;
        public bool SP_ARGUS_V400 = true;
        public bool SP_ARGUS_VCP100 = true;
        public bool SP_ARGUS_VMI100 = true;
        public bool SP_ARGUS_VMMI100 = true;
        public bool SP_ARGUS_VMC100 = true;
        public bool SP_ARGUS_VMMC100 = true;
        public bool SP_ARGUS_VMC120 = true;
        public bool SP_ARGUS_VMMC120 = true;
        public bool SP_ARGUS_VMIC100 = true;
        public bool SP_ARGUS_VMMIC100 = true;
        public bool SP_ARGUS_VMIC120 = true;
        public bool SP_ARGUS_VMMIC120 = true;
        public bool SP_ARGUS_VSL100 = true;
        public bool SP_ARGUS_SG100 = true;
        public bool SP_ARGUS_SG200 = true;
        public bool SP_ARGUS_SG300 = true;
        public bool SP_ARGUS_SG400 = true;
        public bool SP_ARGUS_SGMI100 = true;
        public bool SP_ARGUS_SGMC100 = true;
        public bool SP_ARGUS_SGCP100 = true;
        public bool SP_ARGUS_SGKS100 = true;
        public bool SP_ARGUS_SGW2W_MASTER = true;
        public bool SP_ARGUS_SGW2W_SLAVE = true;
        //
        //	19 ELEMENTI NON UTILIZZATI PER I SENSORI PRESENTI NEGLI EEPROM ARGUS (44 BYTES PRESENTI)
        //
        public bool SP_ARGUS_UNUSED1 = true;
        /// <summary>
        /// The spare block has 19 numbered flags plus one TAPPO flag at the end, so it contains 20
        /// fields, not 19.
        /// </summary>
        public bool SP_ARGUS_UNUSED2 = true;
        public bool SP_ARGUS_UNUSED3 = true;
        public bool SP_ARGUS_UNUSED4 = true;
        public bool SP_ARGUS_UNUSED5 = true;
        public bool SP_ARGUS_UNUSED6 = true;
        public bool SP_ARGUS_UNUSED7 = true;
        public bool SP_ARGUS_UNUSED8 = true;
        public bool SP_ARGUS_UNUSED9 = true;
        public bool SP_ARGUS_UNUSED10 = true;
        public bool SP_ARGUS_UNUSED11 = true;
        public bool SP_ARGUS_UNUSED12 = true;
        public bool SP_ARGUS_UNUSED13 = true;
        public bool SP_ARGUS_UNUSED14 = true;
        public bool SP_ARGUS_UNUSED15 = true;
        public bool SP_ARGUS_UNUSED16 = true;
        public bool SP_ARGUS_UNUSED17 = true;
        public bool SP_ARGUS_UNUSED18 = true;
        public bool SP_ARGUS_UNUSED19 = true;
        public bool SP_ARGUS_UNUSED_TAPPO = true;
        //
        // PRODOTTI TALMENEX SMOKE&FIRE - APOLLO
        //
        public bool SP_APOLLO_XP95_MULTISENSOR_DET = true;
        /// <summary>
        /// The second product block holds 58 device flags, from the first XP95 multisensor entry
        /// through the dual-channel protocol translator, all starting true.
        /// </summary>
        public bool SP_APOLLO_XP95_OPTICAL_SMOKE = true;
        public bool SP_APOLLO_XP95_IONISATION_DET = true;
        public bool SP_APOLLO_XP95_HEAT_DET_STAND = true;
        public bool SP_APOLLO_XP95_HEAT_DET_HIGH = true;
        public bool SP_APOLLO_XP95_IS_SMOKE = true;
        public bool SP_APOLLO_XP95_IS_HEAT = true;
        public bool SP_APOLLO_XP95_IS_IONISATION = true;
        public bool SP_APOLLO_DISC_OPTICAL_SMOKE = true;
        public bool SP_APOLLO_DISC_HEAT_DETECTOR = true;
        public bool SP_APOLLO_DISC_MULTISENSOR_DET = true;
        public bool SP_APOLLO_DISC_CARBON_MONOXIDE = true;
        public bool SP_APOLLO_DISC_IONISATION_SMOKE = true;
        public bool SP_APOLLO_XP95_MCP_SURFACE_MOUN = true;
        public bool SP_APOLLO_XP95_MCP_FLUSH_MOUN = true;
        public bool SP_APOLLO_XP95_IS_MCP = true;
        public bool SP_APOLLO_DISC_MCP_ESTERNO = true;
        public bool SP_APOLLO_DISC_MCP_INCASSO = true;
        public bool SP_APOLLO_LOOP_POWERED_SOUNDER = true;
        public bool SP_APOLLO_WEATHERPROOF_LOOP_POW = true;
        public bool SP_APOLLO_INTELLIGENT_BASE_SOUND = true;
        public bool SP_APOLLO_LOOP_POWERED_BEACON = true;
        public bool SP_APOLLO_LOOP_POWERED_SOUNDER_FLA = true;
        public bool SP_APOLLO_XP95_SWITCH_MON_PLUS = true;
        public bool SP_APOLLO_XP95_SWITCH_MON = true;
        public bool SP_APOLLO_XP95_ZONE_MONITOR = true;
        public bool SP_APOLLO_XP95_IN_OUT_MODULE = true;
        public bool SP_APOLLO_XP95_OUT_MODULE = true;
        public bool SP_APOLLO_XP95_SOUNDER_CONTROL = true;
        public bool SP_APOLLO_XP95_MAINS_SWITCH = true;
        public bool SP_APOLLO_XP95_MINI_SWITCH_INT = true;
        public bool SP_APOLLO_XP95_MINI_SWITCH = true;
        public bool SP_APOLLO_XP95_DIN_RAIL_IN_OUT = true;
        public bool SP_APOLLO_XP95_DIN_RAIL_OUT = true;
        public bool SP_APOLLO_XP95_DIN_RAIL_SW_MON_PLUS = true;
        public bool SP_APOLLO_XP95_DIN_RAIL_SW_MON = true;
        public bool SP_APOLLO_XP95_DIN_RAIL_ZONE_MON = true;
        public bool SP_APOLLO_XP95_DIN_RAIL_SOUND = true;
        public bool SP_APOLLO_XP95_DIN_RAIL_DUAL_ISO = true;
        public bool SP_APOLLO_XP95_SWITCH_MON_PLUS_ISOL = true;
        public bool SP_APOLLO_XP95_SWITCH_MON_ISOL = true;
        public bool SP_APOLLO_XP95_ZONE_MON_ISOL = true;
        public bool SP_APOLLO_XP95_IN_OUT = true;
        public bool SP_APOLLO_XP95_OUT_ISOL = true;
        public bool SP_APOLLO_XP95_SOUND_CONTROL_ISOL = true;
        public bool SP_APOLLO_XP95_ISOLATOR = true;
        public bool SP_APOLLO_FLAME_DETECTOR = true;
        public bool SP_APOLLO_STANDARD_HEAT_DETECTOR = true;
        public bool SP_APOLLO_HIGH_TEMPERATURE_HEAT_DETECTOR = true;
        public bool SP_APOLLO_OPTICAL_SMOKE_DETECTOR = true;
        public bool SP_APOLLO_XPLORER_MANUAL_CALL_POINT = true;
        public bool SP_APOLLO_XPLORER_OUTPUT_UNIT = true;
        public bool SP_APOLLO_XPLORER_SWITCH_MONITOR = true;
        public bool SP_APOLLO_XP95_BEAM_DETECTOR = true;
        public bool SP_APOLLO_INTELLIGENT_REFLECTIVE_BEAM_DETECTOR_50 = true;
        public bool SP_APOLLO_INTELLIGENT_REFLECTIVE_BEAM_DETECTOR_100 = true;
        public bool SP_APOLLO_XP95_PROTOCOL_TRANSLATOR = true;
        public bool SP_APOLLO_XP95_PROTOCOL_TRANSLATOR_DUAL_CHANNEL = true;
        //
        //	19 ELEMENTI NON UTILIZZATI PER I SENSORI APOLLO PRESENTI NEGLI EEPROM (44 BYTES PRESENTI)
        //
        public bool SP_APOLLO_UNUSED_1 = true;
        /// <summary>
        /// This spare block has the same layout as the first: 19 numbered flags and a final TAPPO
        /// flag, 20 fields in all.
        /// </summary>
        public bool SP_APOLLO_UNUSED_2 = true;
        public bool SP_APOLLO_UNUSED_3 = true;
        public bool SP_APOLLO_UNUSED_4 = true;
        public bool SP_APOLLO_UNUSED_5 = true;
        public bool SP_APOLLO_UNUSED_6 = true;
        public bool SP_APOLLO_UNUSED_7 = true;
        public bool SP_APOLLO_UNUSED_8 = true;
        public bool SP_APOLLO_UNUSED_9 = true;
        public bool SP_APOLLO_UNUSED_10 = true;
        public bool SP_APOLLO_UNUSED_11 = true;
        public bool SP_APOLLO_UNUSED_12 = true;
        public bool SP_APOLLO_UNUSED_13 = true;
        public bool SP_APOLLO_UNUSED_14 = true;
        public bool SP_APOLLO_UNUSED_15 = true;
        public bool SP_APOLLO_UNUSED_16 = true;
        public bool SP_APOLLO_UNUSED_17 = true;
        public bool SP_APOLLO_UNUSED_18 = true;
        public bool SP_APOLLO_UNUSED_19 = true;
        public bool SP_APOLLO_UNUSED_TAPPO = true;
        //
        // PRODOTTI TALMENEX SMOKE&FIRE - WIZARD
        //
        public bool SP_WIZMART_SMOKE_DETECTOR = true;
        /// <summary>
        /// The third product block has only 6 device flags, three detector types, each with and
        /// without the remote LED output variant.
        /// </summary>
        public bool SP_WIZMART_SMOKE_DETECTOR_USCITA_LED_REMOTO = true;
        public bool SP_WIZMART_SMOKE_HEAT_DETECTOR = true;
        public bool SP_WIZMART_SMOKE_HEAT_DETECTOR_USCITA_LED_REMOTO = true;
        public bool SP_WIZMART_HEAT_DETECTOR = true;
        public bool SP_WIZMART_HEAT_DETECTOR_USCITA_LED_REMOTO = true;
        //
        //	19 ELEMENTI NON UTILIZZATI PER I SENSORI WIZARD PRESENTI NEGLI EEPROM (44 BYTES PRESENTI)
        //
        public bool SP_WIZMART_UNUSED_1 = true;
        /// <summary>
        /// This spare block again has 19 numbered flags and a TAPPO flag. Because its length is the
        /// same as that of the other two spare blocks while the product lists before them differ,
        /// the three blocks differ in total size.
        /// </summary>
        public bool SP_WIZMART_UNUSED_2 = true;
        public bool SP_WIZMART_UNUSED_3 = true;
        public bool SP_WIZMART_UNUSED_4 = true;
        public bool SP_WIZMART_UNUSED_5 = true;
        public bool SP_WIZMART_UNUSED_6 = true;
        public bool SP_WIZMART_UNUSED_7 = true;
        public bool SP_WIZMART_UNUSED_8 = true;
        public bool SP_WIZMART_UNUSED_9 = true;
        public bool SP_WIZMART_UNUSED_10 = true;
        public bool SP_WIZMART_UNUSED_11 = true;
        public bool SP_WIZMART_UNUSED_12 = true;
        public bool SP_WIZMART_UNUSED_13 = true;
        public bool SP_WIZMART_UNUSED_14 = true;
        public bool SP_WIZMART_UNUSED_15 = true;
        public bool SP_WIZMART_UNUSED_16 = true;
        public bool SP_WIZMART_UNUSED_17 = true;
        public bool SP_WIZMART_UNUSED_18 = true;
        public bool SP_WIZMART_UNUSED_19 = true;
        /// <summary>
        /// Last of the spare flags; as with every flag in these blocks it starts true.
        /// </summary>
        public bool SP_WIZMART_UNUSED_TAPPO = true;

        //
        // VARIABILI TIPOLOGIA DI PERIFERICHE RILEVATE
        //
        // CENTRALE 4 ARGUS
        //
        public bool Arg_Sensori = true;
        /// <summary>
        /// Device-group switches for panel 4: one each for sensors, modules and radio devices. They
        /// are stored apart from the per-device SP_ flags, so turning a group off leaves those
        /// flags unchanged.
        /// </summary>
        public bool Arg_Moduli = true;
        public bool Arg_Radio_Devices = true;
        //
        // CENTRALE 5 APOLLO
        //
        public bool Apo_Sensori = true;
        /// <summary>
        /// For panel 5 there is a general sensor flag and a general module flag, each with four
        /// family flags; the module side also has a DIN flag, giving 11 fields. None of these
        /// fields is tied to another, so setting Apo_Sensori false leaves the family flags true.
        /// </summary>
        public bool Apo_Sensori_XP95 = true;
        public bool Apo_Sensori_Discovery = true;
        public bool Apo_Sensori_Xplorer = true;
        public bool Apo_Sensori_IS = true;
        public bool Apo_Moduli = true;
        public bool Apo_Moduli_XP95 = true;
        public bool Apo_Moduli_Discovery = true;
        public bool Apo_Moduli_Xplorer = true;
        public bool Apo_Moduli_IS = true;
        public bool Apo_Moduli_DIN = true;
        //
        // CENTRALE 8 WIZARD
        //
        public bool Wiz_Sensori = true;
        /// <summary>
        /// Panel 8 has just two switches, for sensors and modules, with no per-family flags.
        /// </summary>
        public bool Wiz_Moduli = true;
    }
}
