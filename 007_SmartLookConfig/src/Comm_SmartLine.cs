/*
 * Talks to a SmartLine fire panel over a serial or network channel, reads its configuration out of
 * panel RAM, and builds text export lines for its inputs and outputs. The call order matters. open
 * creates the channel `a` and stores the settings that later calls read. LeggiReleaseFirmware,
 * usually reached through init_com_rw, must run next: it fills MappaRam with the addresses for the
 * detected firmware, and until then every address in the map is zero. The read methods then fill
 * the caller's structures. ExportCentrale turns an already-filled RAM structure into
 * semicolon-separated lines.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using Infragistics;
using TalmenexNetLib;
using BeldaZa;
using CrystalDecisions.CrystalReports.Engine;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinListBar;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Windows.Forms;
using System.Web.Services.Protocols;
using System.CodeDom;
using Microsoft.CSharp;
using Microsoft.VisualBasic;
using System.CodeDom.Compiler;
using System.ComponentModel.Design.Serialization;
using Object=System.Object;
using TalmenexNetLib.clsXmlDataSet;
using System.Security.Permissions;
using System.Security.Principal;
using System.Management;

namespace SmartLookConfig
{
	//======  Inizio classe SmartLine =================================
	internal class Comm_SmartLine
	{
		/// <summary>
		/// Return codes and modes for init_com_rw. Only COMM_OK and MODE_READ are checked in the
		/// shown code.
		/// </summary>
		public const byte COMM_OK = 0;
		public const byte COMM_ERROR = 3;
		public const byte MODE_READ = 0;
		public const byte MODE_WRITE = 1;

		/// <summary>
		/// Connection settings saved by open. Every read takes its timeout from here, so a read
		/// before open gets no valid timeout.
		/// </summary>
		private globaldatatype.SerialTCPSettings _DatiSeriale;
		private globaldatatype.StringheGlobaliType _StringheGlobali;
		public int read_timeout = 30000;
		/// <summary>
		/// Delay passed to every channel read and write, together with the timeout from
		/// _DatiSeriale.
		/// </summary>
		public int rewr_delay = 100;
		/// <summary>
		/// Channel object that is created again on each open call. Every read, command and close
		/// goes through it, so calling any of them before open fails.
		/// </summary>
		private TalmenexNetLib.Channel_SmartLine a;

		/// <summary>
		/// Fixed RAM address of the firmware signature. It is read before MappaRam is known, so it
		/// cannot depend on the release.
		/// </summary>
		public const uint _FirmaHardware_RAM_1 = 0xFED2;

		/// <summary>
		/// Static stop flag shared by all instances. The constructor and openComm both reset it to
		/// false.
		/// </summary>
		public static bool fl_stop;

		private ToolStripProgressBar progress_bar;
		protected general_SmartLine.Tag_RAM_Globale Suck_RAM;

		private globaldatatype _datiglob;

		private System.IO.Ports.SerialPort mySerial = new System.IO.Ports.SerialPort();

		/// <summary>
		/// RAM addresses for the detected firmware release. They stay zero until
		/// LeggiReleaseFirmware calls InitRamMap with a recognised release.
		/// </summary>
		private RamMap MappaRam = new RamMap();

		/// <summary>
		/// Only stores the RAM structure and the global data. No connection is opened here.
		/// </summary>
		public Comm_SmartLine(general_SmartLine.Tag_RAM_Globale ram, globaldatatype DatiGlobali)
		{
			Suck_RAM = ram;
			_datiglob = DatiGlobali;
			fl_stop = false;
		}

		/// <summary>
		/// Overload that ignores panel and NumCentrale. It returns 0 even when the channel failed
		/// to open.
		/// </summary>
		public int open(globaldatatype.SerialTCPSettings DatiSeriale, globaldatatype.StringheGlobaliType StringheGlobali, byte panel, byte NumCentrale)
		{
			open(DatiSeriale,StringheGlobali);
			return 0 ;
		}

		/// <summary>
		/// Same as open, but also clears the shared stop flag. It returns 0 whatever happened.
		/// </summary>
		public int openComm(globaldatatype.SerialTCPSettings DatiSeriale, globaldatatype.StringheGlobaliType StringheGlobali)
		{
			open(DatiSeriale,StringheGlobali);
			fl_stop = false;
			return 0 ;
		}

		/// <summary>
		/// Saves the settings, then builds a new channel over mySerial. With TipoComm 0 it opens by
		/// port name; with any other value it opens by IP address and closes the channel again if
		/// open returns a negative value.
		/// </summary>
		public void open(globaldatatype.SerialTCPSettings DatiSeriale, globaldatatype.StringheGlobaliType StringheGlobali)
		{
			_DatiSeriale = DatiSeriale;
			_StringheGlobali = StringheGlobali;
			try
			{
				// If assigning the configured port name throws, the catch falls back to COM1 so
				// the channel can still be built.
				mySerial.PortName = _DatiSeriale.SerialeLocale.NumPorta;
			}
			catch(System.Exception excep)
			{
				mySerial.PortName = "COM1";
			}
			a = new Channel_SmartLine(mySerial,2);
			if (_DatiSeriale.TipoComm == 0)
			{
				a.open(0, _DatiSeriale.SerialeLocale.NumPorta, _DatiSeriale.MaxTent, System.Convert.ToByte(_DatiSeriale.LenFrame));
			}
			else
			{
				if (a.open(1, _DatiSeriale.IPAddress, _DatiSeriale.MaxTent, System.Convert.ToByte(_DatiSeriale.LenFrame)) < 0)
				{
					a.close();
				}
			}
		}
		public void close()
		{
			a.close();
		}

		/// <summary>
		/// Reads the firmware signature and closes the channel when that read fails, returning
		/// LeggiReleaseFirmware's negative code. On success res is 0, so both modes return 0.
		/// </summary>
		public int init_com_rw(int mode, bool codice, ref general_SmartLine.T_FirmaHardware release)
		{
			int res = 1;

			res = LeggiReleaseFirmware(ref release, 0);
			if (res != 0)
			{
				close();
				return res;
			}

			if (mode == MODE_READ)
			{
				return COMM_OK;
			}
			return res;
		}

		/// <summary>
		/// Start addresses of each RAM area for each supported firmware release. Releases 1 and 2
		/// differ only in _Modello and _Logger, which move up by 2 (2740/2742 become 2742/2744).
		/// </summary>
		public class RamMap
		{
			public uint _Centrale;
			public uint _DataOra;
			public uint _Festivita;
			public uint _Timers;
			public uint _Equazioni;
			public uint _Zone;
			public uint _OUT;
			public uint _SchedaEstinzione;
			public uint _Varie;
			public uint _Blocco;
			public int _BloccoLenght;
			public uint _Modello;
			public uint _Logger;
			public byte _LEN_LOGGER_ELEMENT;
			public uint _SmartLanF;

			public RamMap(){}

			/// <summary>
			/// Only the exact strings "1", "1.0", "1.00", "2", "2.0" and "2.00" match. Any other
			/// release, such as "1.2", leaves every field at its previous value, which is zero on a
			/// new instance.
			/// </summary>
			public void InitRamMap(string release)
			{
				switch (release)
				{
					case "1":
					case "1.0":
					case "1.00":
						_Centrale = 10800;
						_DataOra = 2048;
						_Festivita = 10829;
						_Timers = 10656;
						_Equazioni = 10904;
						_Zone = 9216;
						_OUT = 11023;
						_SchedaEstinzione = 0;
						_Varie = 11248;
						_Blocco = 10804;
						_BloccoLenght = 4;
						_Modello = 2740;
						_Logger = 2742;
						_LEN_LOGGER_ELEMENT = 7;
						_SmartLanF = 11234;
						break;

					case "2":
					case "2.0":
					case "2.00":
						_Centrale = 10800;
						_DataOra = 2048;
						_Festivita = 10829;
						_Timers = 10656;
						_Equazioni = 10904;
						_Zone = 9216;
						_OUT = 11023;
						_SchedaEstinzione = 0;
						_Varie = 11248;
						_Blocco = 10804;
						_BloccoLenght = 4;
						_Modello = 2742;
						_Logger = 2744;
						_LEN_LOGGER_ELEMENT = 7;
						_SmartLanF = 11234;
						break;
				}
	
			}
		};


		/// <summary>
		/// Splits the revision byte into nibbles: the high nibble is the whole part and the low
		/// nibble is the decimal part. For example, 0x20 gives "2.0" and 0x12 gives "1.2". A high
		/// nibble of 0 always gives "1.00".
		/// </summary>
		public string byteToStrRev(byte Rev)
		{
			byte p_int = 0;
			byte p_float = 0;

			p_int = System.Convert.ToByte((Rev & 0xF0)>>4);
			p_float = System.Convert.ToByte(Rev & 0x0F);
			if(p_int == 0)
				return "1.00";
			else
				return p_int.ToString() + "." + p_float.ToString();
		}
		
		/// <summary>
		/// Returns 0 on success. It returns -1 when the read fails or the brand does not match
		/// personal settings, and -5 when the panel type does not match. Layout: buf[0] is the
		/// type, buf[1] the revision, buf[2] the language and buf[3] the brand.
		/// </summary>
		public int LeggiReleaseFirmware(ref general_SmartLine.T_FirmaHardware FirmaHardware, byte panel)
		{
			byte[] buf = new byte[50];
			int r = 4;
			int res;
			string sEdito = "";

			// r asks for 4 bytes; buf is larger than needed. Any positive result counts as a
			// successful read.
			res = a.read(ref buf, ref r, _FirmaHardware_RAM_1, panel, _DatiSeriale.TimeOut, rewr_delay);
			if (res > 0)
			{
				sEdito = byteToStrRev(buf[1]);
				System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
				nfi.NumberDecimalSeparator = ".";
				Double iEdito = Double.Parse(sEdito, nfi);
				Personal.personalSettings personal = new Personal.personalSettings();

				// This must come before LeggiModello below, because that call reads at
				// MappaRam._Modello, which this line sets.
				MappaRam.InitRamMap(sEdito);

				FirmaHardware.Release = sEdito;
				FirmaHardware.Tipo = buf[0];
				FirmaHardware.Lingua = buf[2];
				FirmaHardware.Marchio = buf[3];
				// Release, type, language and brand are already written into FirmaHardware before
				// these checks. The caller sees them even when -1 or -5 is returned.
				if (FirmaHardware.Marchio != personal.BR_Centrale4)
				{
					return -1;
				}
				if (FirmaHardware.Tipo != personal.Tipo_Centrale4)
				{
					return -5;
				}
				
				// A model byte of 2 maps to Modello 0 (2 base zones); 36 or anything else maps to
				// 1 (4 base zones plus expansions). LeggiModello returns 0 on failure, so a failed
				// read also gives Modello 1.
				switch (LeggiModello())
				{
					case 2:
						FirmaHardware.Modello = 0;
						break;
					case 36:
						FirmaHardware.Modello = 1;
						break;
					default:
						FirmaHardware.Modello = 1;
						break;
				}
				return 0;
			}
			else
				return -1;
		}


		/// <summary>
		/// Reads the single byte at _Centrale + 0x11. This is the same byte LeggiCentrale stores in
		/// ExtBusConfig from its two-byte read at +0x10.
		/// </summary>
		public bool LeggiExtBusConfig(byte panel, ref general_SmartLine.T_Centrale Centrale, globaldatatype.StringheGlobaliType Stringhe)
		{
			try
			{
				bool Success = false;
				int lenght = 1;
				int res = 0;
				byte[] buf = new byte[lenght];

				lenght = 1;
				buf = new byte[lenght];
				res = a.read(ref buf, ref lenght, MappaRam._Centrale + 0x10 + 1, panel, _DatiSeriale.TimeOut, rewr_delay);
				if (res > 0)
				{
					Centrale.ExtBusConfig = buf[0];
					Success = true;
				}
				return Success;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Performs eight independent reads and moves the progress bar one step per read, from 0 to
		/// 8. Success becomes true when any read succeeds and is never set back to false. Fields
		/// whose read failed keep their old values. Any exception returns false.
		/// </summary>
		public bool LeggiCentrale(byte panel, ref general_SmartLine.T_Centrale Centrale, globaldatatype.StringheGlobaliType Stringhe, ref System.Windows.Forms.ProgressBar pb)
		{
			try
			{
				bool Success = false;

				uint ora_ram;

				int lenght = 1;
				int res = 0;
				byte[] buf = new byte[lenght];

				pb.Minimum = 0;
				pb.Maximum = 8;
				pb.Value = 0;
				pb.Refresh();

				lenght = 4;
				buf = new byte[lenght];
				res = a.read(ref buf, ref lenght, MappaRam._DataOra, panel, _DatiSeriale.TimeOut, rewr_delay);
				if (res > 0)
				{
					// Builds the 4 bytes little-endian into seconds counted from 2000-01-01. For
					// example, bytes 10 0E 00 00 give 0x0E10 = 3600 seconds, which is 01:00 on
					// that day.
					ora_ram = System.Convert.ToUInt32((System.Convert.ToUInt32(buf[3]) << 24) | (System.Convert.ToUInt32(buf[2]) << 16) | (System.Convert.ToUInt32(buf[1]) << 8) | System.Convert.ToUInt32(buf[0]));
					Centrale.DataOra = DateAndTime.DateSerial(2000, 1, 1);
					Centrale.DataOra = Centrale.DataOra.AddSeconds(ora_ram);
					Success = true;
				}

				pb.Value = pb.Value +1;
				pb.Refresh();

				lenght = 4;
				buf = new byte[lenght];
				res = a.read(ref buf, ref lenght, MappaRam._Centrale, panel, _DatiSeriale.TimeOut, rewr_delay);
				if (res > 0)
				{
					ora_ram = System.Convert.ToUInt32((System.Convert.ToUInt32(buf[3]) << 24) | (System.Convert.ToUInt32(buf[2]) << 16) | (System.Convert.ToUInt32(buf[1]) << 8) | System.Convert.ToUInt32(buf[0]));
					Centrale.TimedFault = DateAndTime.DateSerial(2000, 1, 1);
					Centrale.TimedFault = Centrale.TimedFault.AddSeconds(ora_ram);
					Success = true;
				}

				pb.Value = pb.Value +1;
				pb.Refresh();
				
				

				lenght = 1;
				buf = new byte[lenght];
				res = a.read(ref buf, ref lenght, MappaRam._Centrale + 0x0A, panel, _DatiSeriale.TimeOut, rewr_delay);
				if (res > 0)
				{
					// The low two bits give TimeMode and bit 3 gives LogZoneByPassed as 1 or 0.
					// For example, 0x0B gives TimeMode 3 and LogZoneByPassed 1.
					Centrale.TimeMode = buf[0] & 3;
					Centrale.LogZoneByPassed  = System.Convert.ToInt32((buf[0] & 8) == 8);
					Success = true;
				}

				pb.Value = pb.Value +1;
				pb.Refresh();
				

				lenght = 2;
				buf = new byte[lenght];
				res = a.read(ref buf, ref lenght, MappaRam._Centrale + 0x0D, panel, _DatiSeriale.TimeOut, rewr_delay);
				if (res > 0)
				{
					// The two consecutive bytes at +0x0D and +0x0E are read in one request.
					Centrale.NightSilenceTime = buf[0];
					Centrale.BusConfig = buf[1];
					Success = true;
				}

				pb.Value = pb.Value +1;
				pb.Refresh();
				

				lenght = 1;
				buf = new byte[lenght];
				res = a.read(ref buf, ref lenght, MappaRam._Centrale + 0x0F, panel, _DatiSeriale.TimeOut, rewr_delay);
				if (res > 0)
				{
					Centrale.ResetTime = buf[0];
					Success = true;
				}

				pb.Value = pb.Value +1;
				pb.Refresh();
				
				lenght = 2;
				buf = new byte[lenght];
				res = a.read(ref buf, ref lenght, MappaRam._Centrale + 0x10, panel, _DatiSeriale.TimeOut, rewr_delay);
				if (res > 0)
				{
					Centrale.PostResetIgnoreTime = buf[0];
					Centrale.ExtBusConfig = buf[1];
					Success = true;
				}
				
				pb.Value = pb.Value +1;
				pb.Refresh();

				// Five mask bytes at +0x17 to +0x1B are copied one by one into ViewRTMask, which
				// must already hold at least five elements.
				lenght = 5;
				buf = new byte[lenght];
				res = a.read(ref buf, ref lenght, MappaRam._Centrale + 0x17, panel, _DatiSeriale.TimeOut, rewr_delay);
				if (res > 0)
				{
					Centrale.ViewRTMask[0] = buf[0];
					Centrale.ViewRTMask[1] = buf[1];
					Centrale.ViewRTMask[2] = buf[2];
					Centrale.ViewRTMask[3] = buf[3];
					Centrale.ViewRTMask[4] = buf[4];
					Success = true;
				}

				pb.Value = pb.Value +1;
				pb.Refresh();

				lenght = 1;
				buf = new byte[lenght];
				res = a.read(ref buf, ref lenght, MappaRam._Centrale + 0x1C, panel, _DatiSeriale.TimeOut, rewr_delay);
				if (res > 0)
				{
					Centrale.ConsoleRTView = buf[0];
					Success = true;
				}

				pb.Value = pb.Value +1;
				pb.Refresh();
				


				return Success;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Each zone record is 40 bytes and starts with a 16-byte label. For example, IDZona 5
		/// reads at _Zone + 200, which is 9416 with either shown map. The label keeps any padding
		/// bytes, which is why CodificaNomeIO trims it.
		/// </summary>
		public bool LeggiZona(byte panel, ref general_SmartLine.T_Zona Zona, int IDZona, globaldatatype.StringheGlobaliType Stringhe)
		{
			try
			{
				bool Success = false;
				int offset = 0;
				int lenght = 1;
				int res = 0;
				byte[] buf = new byte[lenght];
				// Labels are decoded as ISO-8859-7, one character per byte, so 16 bytes always
				// give a 16-character string.
				System.Text.Encoding MyEncoding = System.Text.Encoding.GetEncoding("iso-8859-7");

				offset = IDZona * 40;
				
				lenght = 0x10;
				buf = new byte[lenght];
				res = a.read(ref buf, ref lenght, System.Convert.ToUInt32(MappaRam._Zone + offset), panel, _DatiSeriale.TimeOut, rewr_delay);
				if (res > 0)
				{
					Zona.Label = MyEncoding.GetString(buf, 0, 0x10);
					Success = true;
				}
				return Success;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Model 0 reads zones 0 to 1 and any other model reads zones 0 to 3 into ZoneBase.
		/// BusConfig bits 4 to 7 select the expansion boards, whose zone IDs start at 4, 12, 20 and
		/// 28, with 8 zones each. Success holds the result of the most recent LeggiZona call. The
		/// progress bar goes from 0 to 5.
		/// </summary>
		public bool LeggiZone(byte panel, byte BusConfig, ref general_SmartLine.T_Zona[] ZoneBase, ref general_SmartLine.T_Zona[] ZoneExp1, ref general_SmartLine.T_Zona[] ZoneExp2, ref general_SmartLine.T_Zona[] ZoneExp3, ref general_SmartLine.T_Zona[] ZoneExp4, globaldatatype.StringheGlobaliType Stringhe, byte Modello, ref System.Windows.Forms.ProgressBar pb)
		{
			bool Success = true;

			try
			{
				int i;
				int max_exp;

				if (Modello == 0)
				{
					max_exp = 2;
					i = 0;
				}
				else
				{
					max_exp = 4;
					i = 4;
				}
				
				pb.Minimum = 0;
				pb.Maximum = 5;
				pb.Value = 0;
				pb.Refresh();

				//Centrale
				for (i = 0; i < max_exp; i++) 
				{
					Success = LeggiZona(panel, ref ZoneBase[i], i, Stringhe);
				}

				pb.Value = pb.Value +1;
				pb.Refresh();
				
				//Esp 1
				if (i == 4 && general_SmartLoop.IsBitSet(BusConfig, 4)) 
				{
					// Expansion 1 is read only when the base loop ended with i at 4, which happens
					// when max_exp is 4, that is, for models other than 0.
					for (i=0; i < 8; i++) 
					{
						Success = LeggiZona(panel, ref ZoneExp1[i], 4 + i, Stringhe);
					}
				}
				
				pb.Value = pb.Value +1;
				pb.Refresh();

				//Esp 2
				if (general_SmartLoop.IsBitSet(BusConfig, 5)) 
				{
					// The checks for expansions 2 to 4 test only the BusConfig bit, not the model.
					for (i=0; i < 8; i++) 
					{
						Success = LeggiZona(panel, ref ZoneExp2[i], 12 + i, Stringhe);
					}
				}

				pb.Value = pb.Value +1;
				pb.Refresh();

				//Esp 3
				if (general_SmartLoop.IsBitSet(BusConfig, 6)) 
				{
					for (i=0; i < 8; i++) 
					{
						Success = LeggiZona(panel, ref ZoneExp3[i], 20 + i, Stringhe);
					}
				}

				pb.Value = pb.Value +1;
				pb.Refresh();

				//Esp 4
				if (general_SmartLoop.IsBitSet(BusConfig, 7)) 
				{
					for (i=0; i < 8; i++) 
					{
						Success = LeggiZona(panel, ref ZoneExp4[i], 28 + i, Stringhe);
					}
				}


				pb.Value = pb.Value +1;
				pb.Refresh();



				return Success;
			}
			catch
			{
				return false;
			}
		}
		

	/// <summary>
	/// Passes the command straight to the channel. A negative channel result or any exception gives
	/// false; anything else gives true.
	/// </summary>
	public bool InviaComando(
			byte TipoComando,
			byte Destinatario,
			byte Valore
			)
		{
	
			int res = 0;

			try
			{
				res = a.__inviaComando(TipoComando, Destinatario, Valore);
				if (res < 0)
					return false;
				else
					return true;
				
			}
			catch
			{
				return false;				
			}		
		
		}
		
	
	/// <summary>
	/// Always reads panel 0, one byte at the release-specific _Modello address. Failure or an
	/// exception returns 0.
	/// </summary>
	public byte LeggiModello()
		{
			try
			{
				byte retval = 0;
				int res = 0;
				int lenght = 1;
				byte[] buf = new byte[1];

				res = a.read(ref buf, ref lenght, MappaRam._Modello, 0, _DatiSeriale.TimeOut, rewr_delay);
				if (res > 0)
				{
					retval = buf[0];
				}
				
				return retval;
			}
			catch
			{
				return 0;
			}
		}	


		/// <summary>
		/// Maps an IO code and order to the number shown in the export. Code 2 gives 10 + ord (ord
		/// 15 gives "25"), code 3 gives 100 + ord, code 1 gives "1", code 4 gives "200", and
		/// anything else gives "0".
		/// </summary>
		private string CodificaNumeroIO(int codice, int ord)
		{
			int codice_io_dis = codice;
			switch(codice_io_dis)
			{
					//Uscita Sirena 1 centrale
				case 1:
					return "1";

					//uscite zone centrale e schede 4 zone, ordine 1
				case 2:
					int UscitaNo6;
					UscitaNo6 = 10 + ord;
					return UscitaNo6.ToString();

					//uscite zone su schede di espansione, ordine 1
				case 3:
					return (100 + ord).ToString();

				case 4:
					return "200";


				default:
					return "0";
			}

		}
		/// <summary>
		/// Builds the display name from localized strings in _datiglob. For zone codes 2 to 6, ord
		/// indexes the matching zone array of MyRam and Opt picks one of two suffix strings (Opt 0
		/// or any other value). An ord beyond the array size throws, which ExportCentrale catches.
		/// </summary>
		private string CodificaNomeIO(general_SmartLine.Tag_RAM_Globale MyRam, int codice, int ord, byte Opt)
		{
			int codice_io_dis = codice;
			switch(codice_io_dis)
			{
				//SIRENA 1
				case 1:
					return StringheFunct.CercaStringa(20003, _datiglob.StringheGlobali, 143, true);
					
					//ZONE Centrale
				case 2:
					if (Opt == 0)
					{
						return MyRam.ZoneBase[ord].Label.Trim() + " " + StringheFunct.CercaStringa(20003, _datiglob.StringheGlobali, 144, true);
					}
					else
					{
						return MyRam.ZoneBase[ord].Label.Trim() + " " + StringheFunct.CercaStringa(20003, _datiglob.StringheGlobali, 145, true);
					}					
					
					//zone espansioni 1
				case 3:
					if (Opt == 0)
						return MyRam.ZoneEsp1[ord].Label.Trim() + " " + StringheFunct.CercaStringa(20003, _datiglob.StringheGlobali, 144, true);
					else
						return MyRam.ZoneEsp1[ord].Label.Trim() + " " + StringheFunct.CercaStringa(20003, _datiglob.StringheGlobali, 145, true);
					
					//zone espansioni 2 (8)
					case 4:
					if (Opt == 0)
						return MyRam.ZoneEsp2[ord].Label.Trim() + " " + StringheFunct.CercaStringa(20003, _datiglob.StringheGlobali, 144, true);
					else
						return MyRam.ZoneEsp2[ord].Label.Trim() + " " + StringheFunct.CercaStringa(20003, _datiglob.StringheGlobali, 145, true);

					//zone espansioni 3 (8)
					case 5:
					if (Opt == 0)
						return MyRam.ZoneEsp3[ord].Label.Trim() + " " + StringheFunct.CercaStringa(20003, _datiglob.StringheGlobali, 144, true);
					else
						return MyRam.ZoneEsp3[ord].Label.Trim() + " " + StringheFunct.CercaStringa(20003, _datiglob.StringheGlobali, 145, true);

					//zone espansioni 4 (8)
					case 6:
					if (Opt == 0)
						return MyRam.ZoneEsp4[ord].Label.Trim() + " " + StringheFunct.CercaStringa(20003, _datiglob.StringheGlobali, 144, true);
					else
						return MyRam.ZoneEsp4[ord].Label.Trim() + " " + StringheFunct.CercaStringa(20003, _datiglob.StringheGlobali, 145, true);
					
					//Sirene 2
					case 7:
							return StringheFunct.CercaStringa(20003, _datiglob.StringheGlobali, 146, true);
					

				default:
					return "";
			}
		}
		/// <summary>
		/// Returns a fixed type ID string per code; ord plays no part. Codes outside 1 to 4 give
		/// "0".
		/// </summary>
		private string CodificaIDTipoIO(int codice, byte ord)
		{
			int codice_io_dis = codice;
			switch(codice_io_dis)
			{
					//Sirene
				case 1:
					return "300890001";

					//zone centrale
				case 2:
					return "300890002";

					//zone espansioni 
				case 3:
					return "300890003";


					//sirena 2
				case 4:
					return "300890004";


				default:
					return "0";
			}
		}


		
			/// <summary>
			/// Fills FileAppoggio from index 0. Each line is number (padded right to 10), name
			/// (padded right to 40) and type ID (padded left to 10), followed by a fixed tail. The
			/// progress bar goes from 0 to 6. Returns 0 on success and 1 on any exception,
			/// including an array too short for the lines written.
			/// </summary>
			public byte ExportCentrale(ref string[] FileAppoggio,
			general_SmartLine.Tag_RAM_Globale _SP_RAMGlobale, ref System.Windows.Forms.ProgressBar Pb)
			{
				int linea = 0;
				byte MaxEspansioni = 0;
				byte res;

				try
				{

					Pb.Minimum = 0;
					Pb.Maximum = 6;
					Pb.Value = 0;
					Pb.Refresh();

					// The first line is always siren 1 with number "1".
					FileAppoggio[linea] = CodificaNumeroIO(1, 0).PadRight(10, ' ') + ";" + CodificaNomeIO(_SP_RAMGlobale, 1, 0, 0).PadRight(40, ' ') + ";" + CodificaIDTipoIO(1, 0).PadLeft(10, ' ') + ";''; -1; -1;";
					linea += 1;

					// Model 0 exports 2 base zones; any other value exports 4. Expansions below
					// are exported only when Modello is exactly 1, so the most lines is 1 + 4 + 32
					// + 4 + 32 + 1 = 74.
					if (_SP_RAMGlobale.FirmaHardware.Modello == 0)
					{
						MaxEspansioni = 2;
					}
					else
					{
						MaxEspansioni = 4;
					}


					Pb.Value = Pb.Value + 1;
					Pb.Refresh();

					// Base zones use code 2, so zone i gets number 10 + i and name suffix Opt 0.
					for (byte i = 0; i < MaxEspansioni; i++)
					{
						FileAppoggio[linea] = CodificaNumeroIO(2, System.Convert.ToInt32(i)).PadRight(10, ' ') + ";" + CodificaNomeIO(_SP_RAMGlobale, 2, System.Convert.ToInt32(i), 0).PadRight(40, ' ') + ";" + CodificaIDTipoIO(2, 0).PadLeft(10, ' ') + ";''; -1; -1;";
						linea += 1;
					}

					Pb.Value = Pb.Value + 1;
					Pb.Refresh();

					// Expansion zone numbers continue from the base ones. For example, expansion 2
					// zone 3 passes 12 + 3 = 15 and gets "25". The name, however, indexes that
					// expansion's own array with i.
					if (_SP_RAMGlobale.FirmaHardware.Modello == 1)
					{
							if (general_SmartLoop.IsBitSet(_SP_RAMGlobale.Centrale.BusConfig, 4))
							{
								for (byte i = 0; i < 8; i++)
								{
									FileAppoggio[linea] = CodificaNumeroIO(2, System.Convert.ToInt32(4 + i)).PadRight(10, ' ') + ";" + CodificaNomeIO(_SP_RAMGlobale, 3, System.Convert.ToInt32(i), 0).PadRight(40, ' ') + ";" + CodificaIDTipoIO(2, 0).PadLeft(10, ' ') + ";''; -1; -1;";
									linea += 1;
								}
							}

							if (general_SmartLoop.IsBitSet(_SP_RAMGlobale.Centrale.BusConfig, 5))
							{
								for (byte i = 0; i < 8; i++)
								{
									FileAppoggio[linea] = CodificaNumeroIO(2, System.Convert.ToInt32(12 + i)).PadRight(10, ' ') + ";" + CodificaNomeIO(_SP_RAMGlobale, 4, System.Convert.ToInt32(i), 0).PadRight(40, ' ') + ";" + CodificaIDTipoIO(2, 0).PadLeft(10, ' ') + ";''; -1; -1;";
									linea += 1;
								}
							}

							if (general_SmartLoop.IsBitSet(_SP_RAMGlobale.Centrale.BusConfig, 6))
							{
								for (byte i = 0; i < 8; i++)
								{
									FileAppoggio[linea] = CodificaNumeroIO(2, System.Convert.ToInt32(20 + i)).PadRight(10, ' ') + ";" + CodificaNomeIO(_SP_RAMGlobale, 5, System.Convert.ToInt32(i), 0).PadRight(40, ' ') + ";" + CodificaIDTipoIO(2, 0).PadLeft(10, ' ') + ";''; -1; -1;";
									linea += 1;
								}
							}

							if (general_SmartLoop.IsBitSet(_SP_RAMGlobale.Centrale.BusConfig, 7))
							{
								for (byte i = 0; i < 8; i++)
								{
									FileAppoggio[linea] = CodificaNumeroIO(2, System.Convert.ToInt32(28 + i)).PadRight(10, ' ') + ";" + CodificaNomeIO(_SP_RAMGlobale, 6, System.Convert.ToInt32(i), 0).PadRight(40, ' ') + ";" + CodificaIDTipoIO(2, 0).PadLeft(10, ' ') + ";''; -1; -1;";
									linea += 1;
								}
							}
					}
					Pb.Value = Pb.Value + 1;
					Pb.Refresh();

					// The second pass covers the same zones with code 3: numbers become 100 +
					// index, the name suffix uses Opt 1, and the type ID changes.
					for (byte i = 0; i < MaxEspansioni; i++)
					{
						FileAppoggio[linea] = CodificaNumeroIO(3, System.Convert.ToInt32(i)).PadRight(10, ' ') + ";" + CodificaNomeIO(_SP_RAMGlobale, 2, System.Convert.ToInt32(i), 1).PadRight(40, ' ') + ";" + CodificaIDTipoIO(3, 0).PadLeft(10, ' ') + ";''; -1; -1;";
						linea += 1;
					}

					Pb.Value = Pb.Value + 1;
					Pb.Refresh();

					if (_SP_RAMGlobale.FirmaHardware.Modello == 1)
					{

								if (general_SmartLoop.IsBitSet(_SP_RAMGlobale.Centrale.BusConfig, 4))
								{
									for (byte i = 0; i < 8; i++)
									{
										FileAppoggio[linea] = CodificaNumeroIO(3, System.Convert.ToInt32(4 + i)).PadRight(10, ' ') + ";" + CodificaNomeIO(_SP_RAMGlobale, 3, System.Convert.ToInt32(i), 1).PadRight(40, ' ') + ";" + CodificaIDTipoIO(3, 0).PadLeft(10, ' ') + ";''; -1; -1;";
										linea += 1;
									}
								}

								if (general_SmartLoop.IsBitSet(_SP_RAMGlobale.Centrale.BusConfig, 5))
								{
									for (byte i = 0; i < 8; i++)
									{
										FileAppoggio[linea] = CodificaNumeroIO(3, System.Convert.ToInt32(12 + i)).PadRight(10, ' ') + ";" + CodificaNomeIO(_SP_RAMGlobale, 4, System.Convert.ToInt32(i), 1).PadRight(40, ' ') + ";" + CodificaIDTipoIO(3, 0).PadLeft(10, ' ') + ";''; -1; -1;";
										linea += 1;
									}
								}

								if (general_SmartLoop.IsBitSet(_SP_RAMGlobale.Centrale.BusConfig, 6))
								{
									for (byte i = 0; i < 8; i++)
									{
										FileAppoggio[linea] = CodificaNumeroIO(3, System.Convert.ToInt32(20 + i)).PadRight(10, ' ') + ";" + CodificaNomeIO(_SP_RAMGlobale, 5, System.Convert.ToInt32(i), 1).PadRight(40, ' ') + ";" + CodificaIDTipoIO(3, 0).PadLeft(10, ' ') + ";''; -1; -1;";
										linea += 1;
									}
								}

								if (general_SmartLoop.IsBitSet(_SP_RAMGlobale.Centrale.BusConfig, 7))
								{
									for (byte i = 0; i < 8; i++)
									{
										FileAppoggio[linea] = CodificaNumeroIO(3, System.Convert.ToInt32(28 + i)).PadRight(10, ' ') + ";" + CodificaNomeIO(_SP_RAMGlobale, 6, System.Convert.ToInt32(i), 1).PadRight(40, ' ') + ";" + CodificaIDTipoIO(3, 0).PadLeft(10, ' ') + ";''; -1; -1;";
										linea += 1;
									}
								}
					}

					Pb.Value = Pb.Value + 1;
					Pb.Refresh();

					// BusConfig bit 0 adds one final line for siren 2, with number "200".
					if (general_SmartLoop.IsBitSet(_SP_RAMGlobale.Centrale.BusConfig, 0))
					{
						FileAppoggio[linea] = CodificaNumeroIO(4, 0).PadRight(10, ' ') + ";" + CodificaNomeIO(_SP_RAMGlobale, 7, 0, 0).PadRight(40, ' ') + ";" + CodificaIDTipoIO(4, 0).PadLeft(10, ' ') + ";''; -1; -1;";
						linea += 1;
					}

					Pb.Value = Pb.Value + 1;
					Pb.Refresh();

					res = 0;
				}
				catch
				{
					// The lines written before the exception stay in FileAppoggio, and linea is
					// not returned, so the caller cannot tell how many are valid.
					res = 1;
				}

				return res;

			}
	}
		//======  Fine classe SmartLine =================================
}
