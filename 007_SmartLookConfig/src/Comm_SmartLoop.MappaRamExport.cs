/*
 * RamMap holds per-release numeric locations, and the methods here pass them to a.write and a.read
 * to write the access-code block and to change a node's network address. InitRamMap must have
 * filled the MappaRam fields for the right release before ScriviCodici or CambiaIndirizzo run.
 * ExportCentrale uses only the in-memory configuration. It turns every present panel into a
 * FileApp whose lines are built by the three Codifica helpers from a point kind (1 to 10) and an
 * ordinal.
 */
using System;
using System.Windows.Forms;
using System.Text;


namespace SmartLookConfig
{
	internal partial class Comm_SmartLoop
	{		
		public class RamMap
		{
			public uint _SecondiDal2000;
			public uint _time_keeper;
			public uint _ZonePrg;
			public uint _AutoSilenceTime;
			public uint _PanelPrg;
			public uint _SbloccoTacitazione;
			public uint _testo_aggiuntivo;
			public uint _TestoAggiuntivoONLogger;
			public uint _UserTimers;
			public uint _GroupsPrg;
			public uint _NacsPrg;
			public uint _PatternPrg;
			public uint _MimicLedPrg;
			public uint _LoopsPrg;
			public uint _LoopsRt;
			public uint _RubricaTelefonica;
			public uint _OpzioniTelefoniche;
			public uint _CallLostCentrale;
			public uint _CallEmergencyAlarm;
			public uint _AzioniTelefonichePrg;
			public uint _LogDataSuPrinterPrg;
			public uint _ExpansionIOPrg;
			public uint _ExpansionIORt;
			public uint _SwDataPrg;
			public uint _nodeinfo;
			public uint _Language;
			public uint _Panel_Time_Mode;
			public uint _OraLegale;
			public uint _TelecomInConfig;
			public uint _janus_status;
			public uint _LinkZoneCondivise;
			public uint _BellMap;
			public uint _EnaBroadcastGroupsStatus;
			public uint _ListaGiorniFestivi;
			public uint _Logger;
			public byte _LEN_LOGGER_ELEMENT;
			public uint _LoggerFilters;
			public uint _Codes;
			public uint _MaskSoundPrg;
			public uint _FaultDatePrg;
			public uint _ConsolePrg;
			public uint _BloccoToken;
			
			public RamMap()
			{
				
			}
			
			/// <summary>
			/// Only "1.00" and "2.00" assign anything; any other release leaves every field as it
			/// was, which is 0 on a new instance. Each case assigns the base values before applying
			/// the += offsets, so calling it again does not accumulate them.
			/// </summary>
			public void InitRamMap(string release)
			{
				switch (release)
				{
					case "1.00":
						_SecondiDal2000 = 2342724;
						_time_keeper = 2342386;

						_ZonePrg = 2218882;
						_PanelPrg = 2231896;
						_testo_aggiuntivo = 2297824;
						_TestoAggiuntivoONLogger = 2342370;
						_UserTimers = 2299532;
						_GroupsPrg = 2234216;
						_NacsPrg = 2233766;
						_PatternPrg = 2299424;
						_LoopsPrg = 2097202;
						_MimicLedPrg = 2231912;
						_LoopsRt = 2497956;
						_RubricaTelefonica = 2301270;
						_OpzioniTelefoniche = 2301268;
						_AzioniTelefonichePrg = 2302774;
						_CallLostCentrale = 2325224;
						_CallEmergencyAlarm = 2325352;
						_LogDataSuPrinterPrg = 2342378;
						_ExpansionIOPrg = 2233904;
						_ExpansionIORt = 2575682;
						_SwDataPrg = 2304540;
						_nodeinfo = 2489732;
						_Language = 2325566;
						_Panel_Time_Mode = 2342369;
						_OraLegale = 2325484;
						_TelecomInConfig = 2342382;
						_janus_status = 2575955;
						_LinkZoneCondivise = 2300908;
			            _BellMap = 2268904;
						_EnaBroadcastGroupsStatus = 2342381;
						_ListaGiorniFestivi = 2300748;
						_Logger = 2342728;
						_LoggerFilters = 2299440;
						_Codes = 2304274;
						_MaskSoundPrg = 2233748;
						_FaultDatePrg = 2304536;
						_ConsolePrg = 2342388;
						_BloccoToken = 2567688;
						
						// Derived values, traced for "1.00": _ZonePrg goes from 2218882 to
						// 2218936, _AutoSilenceTime is 2231896 + 2 = 2231898, _SbloccoTacitazione
						// is 2231900 and _ExpansionIORt is 2575764. The derived lines must follow
						// the base assignments they read.
						_ZonePrg += 54;
						_AutoSilenceTime = _PanelPrg + 2;
						_SbloccoTacitazione = _AutoSilenceTime + 2;
						_ExpansionIORt += 82;
						_LEN_LOGGER_ELEMENT = 70;

						break;

					case "2.00":
						_SecondiDal2000 = 2376826;
			            _time_keeper = 2376334;
			            
			            _ZonePrg = 2234306;
			            _PanelPrg = 2247320;
			            _testo_aggiuntivo = 2314676;
			            _TestoAggiuntivoONLogger = 2376318;
			            _UserTimers = 2316384;
			            _GroupsPrg = 2251068;
			            _NacsPrg = 2250618;
			            _PatternPrg = 2316276;
			            _LoopsPrg = 2097202;
			            _MimicLedPrg = 2247336;
						_LoopsRt = 2532058;
			            _RubricaTelefonica = 2318122;
			            _OpzioniTelefoniche = 2318120;
			            _AzioniTelefonichePrg = 2319626;
			            _CallLostCentrale = 2342076;
			            _CallEmergencyAlarm = 2342204;
			            _LogDataSuPrinterPrg = 2376326;
			            _ExpansionIOPrg = 2250756;
			            _ExpansionIORt = 2614594;
			            _SwDataPrg = 2321392;
			            _nodeinfo = 2523834;
			            _Language = 2359014;
			            _Panel_Time_Mode = 2376317;
			            _OraLegale = 2342336;
			            _TelecomInConfig = 2376330;
			            _janus_status = 2614974;
			            _LinkZoneCondivise = 2317760;
			            _BellMap = 2285756;
			            _EnaBroadcastGroupsStatus = 2376329;
			            _ListaGiorniFestivi = 2317600;
			            _Logger = 2376830;
			            _LoggerFilters = 2316292;
			            _Codes = 2321126;
			            _MaskSoundPrg = 2250600;
			            _FaultDatePrg = 2321388;
			            _ConsolePrg = 2376336;
			            _BloccoToken = 2601854;
  
			            _ZonePrg += 54;
			            _AutoSilenceTime = _PanelPrg + 2;
			            _SbloccoTacitazione = _AutoSilenceTime + 2;
			            _ExpansionIORt += 82;
			            _LEN_LOGGER_ELEMENT = 70;

						break;


				}
				
				
			}
		}
	
		/// <summary>
		/// Sends the code block of one entry in Codici to MappaRam._Codes, then sends the single
		/// marker byte. Returns true only when both a.write results are above zero.
		/// </summary>
		public bool ScriviCodici(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
		{
			
			// 262 bytes = 2 header bytes + 10 codes of 26 bytes each (5 digit bytes, 1 level byte,
			// 20 label bytes); p walks this layout, ending at 262.
			byte[] msg = new byte[262];
			int msglen = 262;
			
			ASCIIEncoding asciiEnc = new ASCIIEncoding();
			
			init_pb(msglen + 1, 0, 0);
			
			msg[0] = _SP_RAM.Sistema.Codici[_NumCentrale].BloccoCodici;
			msg[1] = 0;
			
			int p = 2;
			int i, jj, kk;
			 
			for( i = 0; i < 10; i++) {
				for(jj = 0; jj < 5; jj++) {
					msg[p + jj] = _SP_RAM.Sistema.Codici[_NumCentrale].Codice[i].digit[jj];
				}
				p += 5;
				msg[p] = _SP_RAM.Sistema.Codici[_NumCentrale].Codice[i].level;
				p += 1;
				for(kk = 0; kk < 20; kk++) {
					// The label slot is pre-filled with spaces so that a shorter label ends up
					// space padded. Only labels of at most 20 characters fit their slot, and
					// ASCIIEncoding writes non-ASCII characters as '?'.
					msg[p + kk] = 0x20;  //in ASCII il carattere 32 è lo spazio e va quindi messo nel campo Label
				}
				//Converte il testo in ASCII
				asciiEnc.GetBytes(_SP_RAM.Sistema.Codici[_NumCentrale].Codice[i].Label,0,_SP_RAM.Sistema.Codici[_NumCentrale].Codice[i].Label.Length,msg,p);
				
				p += 20;
				
			}

			int ret = a.write(ref msg,ref msglen, MappaRam._Codes, panel, _DatiSeriale.TimeOut, rewr_delay, 0);
			if(ret > 0)
			{
				// The marker is sent only after the block write succeeded, reusing msg with a
				// length of 1.
				msg[0] = 0xAC;  // se i codici sono cambiati va scritto questo marcatore, altrimenti il loop li cancella dalla memoria flash ad ogni reset.
				msglen = 1;
				ret = a.write(ref msg,ref msglen, MappaRam._Codes + 1, panel, _DatiSeriale.TimeOut, rewr_delay, 0);
				if(ret > 0) return true; else return false;
			}
			return false;
		}
				
		
		/// <summary>
		/// Asks for a new network address, then polls until the node reports completion or t_max
		/// seconds pass; for example, indirizzo 3 gives 7*3 + 20 = 41 seconds. If the request was
		/// accepted but no completion was seen, the address is set back to 0.
		/// </summary>
		public bool CambiaIndirizzo(byte indirizzo, byte panel)
		{
			bool ok = false;
			int j = 3;
			int r = 0;
			byte[] buf = new byte[j];
				
			DateTime t0 = DateTime.Now;
			int t_max = (7 * indirizzo) + 20;
			
			if(a.set_net_address(indirizzo, panel) == 0)
			{
				while(true)
				{
					if(DateTime.Now.Subtract(t0).TotalSeconds > t_max) break; // se la config dura piu di t_max secondi esco.
					
					// j goes by ref, so it is set again before every read.
					j = 2;
					r = a.read( ref buf, ref j, MappaRam._nodeinfo + 2, 0, _DatiSeriale.TimeOut , rewr_delay);
					
					// A failed first read ends polling at once instead of retrying; only the two
					// 'continue' paths retry, and each retry checks the timeout again first.
					if(r > 0)
					{
						// test che il loop non sia rimasto in local mode.
						if(buf[0] == 0 || buf[1] == 0) continue;
						
						j = 1;
						r = a.read( ref buf, ref j, MappaRam._nodeinfo + 1300, 0, _DatiSeriale.TimeOut, rewr_delay);
	                    if (r > 0)
	                    {
	                        // Any value other than 0x02 means polling goes on; a failed read here
	                        // breaks out with ok still false.
	                        if (buf[0] != 0x02) continue;
	                        ok = true;
	                    }
						break;
						
					}
					else break;

				}
				if(!ok) 
				{   // in caso di fallimento reset del loop.
					a.set_net_address(0,panel);
				}
			}
			
			return ok;
		}
		
		
		/// <summary>
		/// Gives the point number column: kinds 1 to 4 are fixed, kinds 5 to 9 add ord to 10, 20,
		/// 40, 100 or 500, and kind 10 gives Loop*1000 + ord, so loop 2, device 15 gives "2015".
		/// Any other kind gives "0".
		/// </summary>
		private string CodificaNumeroIO(int codice, byte ord, byte Loop)
		{
			switch(Convert.ToInt32(codice)){
					case 1:
						return "1";
					case 2:
						return "2";
					case 3:
						return "3";
					case 4:
						return "4";
					case 5:
						return (10 + ord).ToString();
					case 6:
						return (20 + ord).ToString();
					case 7:
						return (40 + ord).ToString();
					case 8:
						return (100 + ord).ToString();
					case 9:
						return (500 + ord).ToString();
					case 10:
						return (Loop * 1000 + ord).ToString();
					default:
						return "0";
			}
		}
		
		
		/// <summary>
		/// Builds the name column from CercaStringa texts 150 to 160. Kind 5 adds a space and ord,
		/// kind 6 appends ord with no space, kinds 7 to 9 add a two-digit ord such as "05", and
		/// kind 10 combines two texts with Loop and ord.
		/// </summary>
		private string CodificaNomeIO(int codice, byte ord, byte Loop, globaldatatype.StringheGlobaliType _StringheGlob)
		{
			switch (Convert.ToInt32(codice)){
					case 1:
						return StringheFunct.CercaStringa(20003, _StringheGlob, 150, true);
					case 2:
						return StringheFunct.CercaStringa(20003, _StringheGlob, 151, true);
					case 3:
						return StringheFunct.CercaStringa(20003, _StringheGlob, 152, true);
					case 4:
						return StringheFunct.CercaStringa(20003, _StringheGlob, 153, true);
					case 5:
						return StringheFunct.CercaStringa(20003, _StringheGlob, 154, true) + " " +ord;
					case 6:
						return StringheFunct.CercaStringa(20003, _StringheGlob, 155, true) + ord;
					case 7:
						return StringheFunct.CercaStringa(20003, _StringheGlob, 156, true) + " "+ ord.ToString("00");
					case 8:
						return StringheFunct.CercaStringa(20003, _StringheGlob, 157, true) + " "+ ord.ToString("00");
					case 9:
						return StringheFunct.CercaStringa(20003, _StringheGlob, 158, true) + " " + ord.ToString("00");
					case 10:
						return StringheFunct.CercaStringa(20003, _StringheGlob, 159, true) + " " + Loop + " " + StringheFunct.CercaStringa(20003, _StringheGlob, 160,  true) + " "  + ord;
					default:
						return "";
			}
		}
		
		
		/// <summary>
		/// Gives the fixed type-id column for each kind from 1 to 10, or "0" for any other.
		/// </summary>
		private string CodificaIDTipoIO(int codice, byte ord)
		{
			switch (Convert.ToInt32(codice)){
					case 1:
						return "300850001";
					case 2:
						return"300850002";
					case 3:
						return "300850003";
					case 4:
						return "300850004";
					case 5:
						return "300850006";
					case 6:
						return "300850007";
					case 7:
						return "300850009";
					case 8:
						return "300850010";
					case 9:
						return "300850011";
					case 10:
						return "300850012";
					default:
						return "0";
			}
		}
		
		/// <summary>
		/// Fills StrutturaAppoggio from index 0 with one FileApp per present panel among the 30
		/// slots, so entries are packed and a FileApp's index differs from its panel slot when
		/// earlier slots are absent. The caller's array must hold at least as many entries as there
		/// are present panels.
		/// </summary>
		public void ExportCentrale(ref frmCaricaCentraleCentrale.FileApp[] StrutturaAppoggio, general_SmartLoop.Tag_RAM_Globale _SP_RAMGlobale, ref System.Windows.Forms.ProgressBar Pb, globaldatatype.StringheGlobaliType _StringheGlob)
		{
			int risultato = 0;
			int Cont = 0;
			int Cont2 = 0;
			int Cont3 = 0;
			
			// The bar counts panel slots and advances once per slot, whether the panel is present
			// or not.
			Pb.Minimum = (0);
			Pb.Maximum = (30);
			Pb.Value = (0);
			Pb.Refresh();
			
			for(int Cont1 = 0; Cont1 < 30; Cont1++) {
				
				if(_SP_RAMGlobale.ConfigurazionePannelli[Cont1].IsPresente == true) {
					Cont = 0;
					
					StrutturaAppoggio[risultato] = new frmCaricaCentraleCentrale.FileApp();
					StrutturaAppoggio[risultato].DescrizioneCentrale = _SP_RAMGlobale.ConfigurazionePannelli[Cont1].Label;
					StrutturaAppoggio[risultato].IndirizzoCentrale = Convert.ToString(_SP_RAMGlobale.LoggerFilters[Cont1].nodeinfo_address);

					// Each line is the number padded to 10, the name to 40, the type id
					// left-padded to 10, then '', a zone and -1. PadRight does not truncate, so
					// longer names widen their field. Unused slots of the 2500 stay null.
					StrutturaAppoggio[risultato].FAppoggio = new string[2500];
					// Lines are written in this order: 4 fixed entries, each qualifying loop
					// followed by its enrolled devices, then 3 NACs, 32 timers, 240 zones and 64
					// groups. That makes 343 lines on every present panel, plus the loop and
					// device lines.
					StrutturaAppoggio[risultato].FAppoggio[Cont] = CodificaNumeroIO(1,0,0).PadRight(10) + ";" + CodificaNomeIO(1,0,0,_StringheGlob).PadRight(40) + ";" + CodificaIDTipoIO(1,0).PadLeft(10) + ";''; -1; -1;";
					Cont ++;
					StrutturaAppoggio[risultato].FAppoggio[Cont] = CodificaNumeroIO(2,0,0).PadRight(10) + ";" + CodificaNomeIO(2,0,0,_StringheGlob).PadRight(40) + ";" + CodificaIDTipoIO(2,0).PadLeft(10) + ";''; -1; -1;";
					Cont ++;
					StrutturaAppoggio[risultato].FAppoggio[Cont] = CodificaNumeroIO(3,0,0).PadRight(10) + ";" + CodificaNomeIO(3,0,0,_StringheGlob).PadRight(40) + ";" + CodificaIDTipoIO(3,0).PadLeft(10) + ";''; -1; -1;";
					Cont ++;
					StrutturaAppoggio[risultato].FAppoggio[Cont] = CodificaNumeroIO(4,0,0).PadRight(10) + ";" + CodificaNomeIO(4,0,0,_StringheGlob).PadRight(40) + ";" + CodificaIDTipoIO(4,0).PadLeft(10) + ";''; -1; -1;";
					Cont ++;
					
					for(Cont2 = 0; Cont2 < 8; Cont2++) {
						
						// A loop is exported only if it is enabled, enrolled and has a label; its
						// devices are skipped along with it.
						if (_SP_RAMGlobale.Loops[Cont1].Loop[Cont2].Status.Enabled == true
						    && _SP_RAMGlobale.Loops[Cont1].Loop[Cont2].Status.Enrolled == true 
						    && _SP_RAMGlobale.Loops[Cont1].Loop[Cont2].Label != null) {
							StrutturaAppoggio[risultato].FAppoggio[Cont] = CodificaNumeroIO(5,System.Convert.ToByte(Cont2 + 1), 0X0).PadRight(10) + ";" + _SP_RAMGlobale.Loops[Cont1].Loop[Cont2].Label.PadRight(40) + ";" + CodificaIDTipoIO(5,System.Convert.ToByte(Cont2 + 1)).PadLeft(10) + ";''; -1; -1;";
							Cont ++;
							for(Cont3 = 0; Cont3 < _SP_RAMGlobale.Loops[Cont1].Loop[Cont2].Device.Length; Cont3++) {
								if (_SP_RAMGlobale.Loops[Cont1].Loop[Cont2].Device[Cont3].Status.Enrolled == true) {
									// Devices are numbered from Cont3 starting at 0, while loops
									// use Cont2 + 1. Loop 1 (Cont2 0), device 7 gives "1007".
									// Device lines are the only ones that put a zone, Zona_A, in
									// place of the first -1.
									StrutturaAppoggio[risultato].FAppoggio[Cont] = CodificaNumeroIO(10,System.Convert.ToByte(Cont3), System.Convert.ToByte(Cont2 + 1)).PadRight(10) + ";" + _SP_RAMGlobale.Loops[Cont1].Loop[Cont2].Device[Cont3].Descrizione.PadRight(40) + ";" + CodificaIDTipoIO(10,System.Convert.ToByte(Cont3)).PadLeft(10) + ";''; " + _SP_RAMGlobale.Loops[Cont1].Loop[Cont2].Device[Cont3].Zona_A + "; -1;";
									Cont ++;
								}
							}
						}
					}
					for(Cont2 = 0; Cont2 < 3; Cont2++) {
						// Unlike the loop labels, these NAC, timer, zone and group labels are not
						// checked for null before PadRight.
						StrutturaAppoggio[risultato].FAppoggio[Cont] = CodificaNumeroIO(6,System.Convert.ToByte(Cont2 + 1), 0X0).PadRight(10) + ";" + _SP_RAMGlobale.Nacs[Cont1].Nac[Cont2].Descrizione.PadRight(40)  + ";" + CodificaIDTipoIO(6,System.Convert.ToByte(Cont2 + 1)).PadLeft(10) + ";''; -1; -1;";
						Cont ++;
					}
					for(Cont2 = 0; Cont2 < 32; Cont2++) {
						StrutturaAppoggio[risultato].FAppoggio[Cont] = CodificaNumeroIO(7,System.Convert.ToByte(Cont2 + 1), 0X0).PadRight(10) + ";" + _SP_RAMGlobale.Timers[Cont1].Timers[Cont2].Label.PadRight(40) + ";" + CodificaIDTipoIO(7,System.Convert.ToByte(Cont2 + 1)).PadLeft(10) + ";''; -1; -1;";
						Cont ++;
					}
					for(Cont2 = 0; Cont2 < 240; Cont2++) {
						StrutturaAppoggio[risultato].FAppoggio[Cont] = CodificaNumeroIO(8,System.Convert.ToByte(Cont2 + 1), 0X0).PadRight(10) + ";" + _SP_RAMGlobale.Zone[Cont1].Zona[Cont2].Label.PadRight(40) + ";" + CodificaIDTipoIO(8,System.Convert.ToByte(Cont2 + 1)).PadLeft(10) + ";''; -1; -1;";
						Cont ++;
					}
					for(Cont2 = 0; Cont2 < 64; Cont2++) {
						StrutturaAppoggio[risultato].FAppoggio[Cont] = CodificaNumeroIO(9,System.Convert.ToByte(Cont2 + 1), 0X0).PadRight(10) + ";" + _SP_RAMGlobale.Gruppi[Cont1].Gruppo[Cont2].Label.PadRight(40) + ";" + CodificaIDTipoIO(9,System.Convert.ToByte(Cont2 + 1)).PadLeft(10) + ";''; -1; -1;";
						Cont ++;
					}
					
					
					risultato ++;
				}
				
				Pb.Value += 1;
				Pb.Refresh();
			}
		}
	}

}
