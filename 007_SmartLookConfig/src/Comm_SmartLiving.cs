/*
 * Reads a device's memory over one of three native transports and turns what it reads into
 * semicolon-separated export lines. The constructor parses a "mode-address" string and opens the
 * link, and read_d_d and write_d_d then pick the serial library (mode "0"), the socket library
 * (mode "1") or the second TCP library (mode "2"). LeggiRevisioneFirmware reads the revision block
 * and, from its firmware and model fields, sets the address and size fields that every later read
 * uses. InizializzaRam sizes the T_Ram arrays from those sizes, so it must follow a successful
 * revision read; the Leggi* readers then fill the arrays, and ExportCentrale formats them. Status
 * travels as COMM_* bytes, and the public readers show a MessageBox on failure and return false.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace SmartLookConfig
{
	/// <summary>
	/// Descrizione di riepilogo per Comm_SL.
	/// </summary>
	internal class Comm_SmartLiving
	{
		#region Variabili private
		
		//Dati IP
		private string _TipoConnessione = "";
		/// <summary>
		/// Text after the single '-' in the connection string: a serial port name such as "COM3"
		/// for mode "0", or "host" or "host:port" for modes "1" and "2". _TipoConnessione, declared
		/// just above, holds the mode text before the '-'.
		/// </summary>
		private string _Address = "";
		private string _UserName = "";
		private string _Password = "";
		/// <summary>
		/// _Par0 and _Par1 are used only by mode "2" reads and writes: _Par0 equal to "1" turns on
		/// the two encrypt bytes passed to read_w/write_w, and _Par1 supplies up to four digits
		/// from which those bytes are derived.
		/// </summary>
		private string _Par0 = "";
		private string _Par1 = "";
		
		/// <summary>
		/// Device selectors for the Device argument of the reads; the revision and pointer reads
		/// pass 0 (the RAM value) and the layout-table reads pass 255 (the EEPROM value) as
		/// literals.
		/// </summary>
		const Byte EEPROM = 255;
		const Byte EEFLASH = 254;
		const Byte RAM = 0;

		const Byte PROXY = 1;
		const Byte TASTIERA = 2;
		const Byte EXPANDER = 3;

		/// <summary>
		/// Fixed byte counts for the revision block and for the three presence bitmaps; unlike the
		/// MAX_NUM_* fields they don't vary with firmware or model.
		/// </summary>
		const int MAX_STRUCT_REVISION = 12;
		const int MAX_NUM_STRUCT_TASTIERE_PRESENTI = 2;
		const int MAX_NUM_STRUCT_PROXI_PRESENTI = 6;
		const int MAX_NUM_STRUCT_EXPANDER_PRESENTI = 6;

		//Indirizzi di lettura
		const int k_revision = 0x4000;

		/// <summary>
		/// Status codes returned by read_d_d/write_d_d and the helper readers, and switched on by
		/// MessaggioErrore. Only COMM_TUTTAPPOSTO means success; COMM_INIZIALIZZATA (255) is also
		/// what ImpostaSeriale returns for an unusable port name, which then stops the readers
		/// through their _PortaSeriale != 255 checks.
		/// </summary>
		const Byte COMM_TUTTAPPOSTO = 0;
		const Byte COMM_ERRORE = 1;
		const Byte COMM_ASSENTE = 2;
		const Byte COMM_VERSIONE = 3;
		const Byte COMM_ERROR_TIPOCENTR = 4;
		const Byte COMM_LOCKED = 5;
		const Byte COMM_INIZIALIZZATA = 255;
		#endregion

		/// <summary>
		/// Five-character model codes compared against characters 5 to 9 of the revision block to
		/// pick one of the TALMENEX_* model bytes below.
		/// </summary>
		const string MODELLO_0   = "00515";
		const string MODELLO_1   = "01050";
		const string MODELLO_2   = "10100";

		/// <summary>
		/// Inclusive firmware ranges, parsed with '.' as the decimal separator: each pair selects
		/// one InizializzaRam_x layout, e.g. 2.05 falls in REV_20..REV_209 and 2.15 in
		/// REV_21..REV_219.
		/// </summary>
		const string REV_10 = "1.00";
		const string REV_109 = "1.09";
		const string REV_20 = "2.00"; 
		const string REV_209 = "2.09";
		const string REV_21 = "2.10";
		const string REV_219 = "2.19"; 
		const string REV_30 = "3.00"; 
		const string REV_309 = "3.09";
		const string REV_40 = "4.00";
		const string REV_409 = "4.09";

		/// <summary>
		/// Port number from ImpostaSeriale, set only in mode "0"; in modes "1" and "2" it keeps its
		/// default 0, so the != 255 guards in the readers pass. read_d_d hands it to read_d as the
		/// seriale argument.
		/// </summary>
		private byte _PortaSeriale;
		/// <summary>
		/// The net_sl_open result in mode "1", passed to every net_sl_read/net_sl_write, or the
		/// open_w result in mode "2". The retry loops overwrite it after each reconnect.
		/// </summary>
		private int fd;
		/// <summary>
		/// ASCII host bytes and credentials built by ApriConnessione and reused by every reconnect
		/// in the retry loops; User is filled only in mode "1".
		/// </summary>
		private byte[] ipaddress;
		private byte[] User;
		private byte[] Pass;
		private int porta;

		/// <summary>
		/// Model indices chosen by LeggiRevisioneFirmware, used as switch cases in InizializzaRam_x
		/// and compared in the description readers; LeggiRevisioneFirmware uses 255 when no model
		/// code matched.
		/// </summary>
		const byte TALMENEX_SMARTLIVING_515 = 0;
		const byte TALMENEX_SMARTLIVING_1050 = 1;
		const byte TALMENEX_SMARTLIVING_10100 = 2;

		//Indirizzi delle interfacce utente configurate sulla centrale
		int eep_tast_presenti;
		/// <summary>
		/// Layout fields, all set together by one InizializzaRam_x call from
		/// LeggiRevisioneFirmware: addresses of the presence bitmaps and the terminal tables. Until
		/// that call they are 0, so a reader run before a successful revision read uses address 0.
		/// </summary>
		int eep_lett_presenti;
		int eep_exp_presenti;
		int eep_prg_term_cent;
		int eep_prg_terminals;
		int eep_prg_term_onboard;

		/// <summary>
		/// Addresses of two-byte little-endian pointers to the description tables, read on device
		/// 0; every firmware and model sets the same four values.
		/// </summary>
		int k_sw_str_expander;
		int k_sw_str_tastiere;
		int k_sw_str_proxi;
		int k_sw_str_aree;

		/// <summary>
		/// Start addresses of the logical-terminal descriptions (2×16 bytes per terminal) and of
		/// the 16-byte fixed-output descriptions.
		/// </summary>
		int AddressZONE;
		int AddressRELE;

		/// <summary>
		/// Per-model counts that size both the reads and the T_Ram arrays. As bytes they must stay
		/// at most 255, and the byte loop counters that run up to them rely on that; the largest
		/// value set is 0xF0 (240) physical terminals.
		/// </summary>
		byte MAX_NUM_TERMINALI;
		byte MAX_NUM_TERMINALI_FISICI;
		byte MAX_NUM_TERMINALI_LOGICI;
		byte MAX_NUM_DATI_TERMINALI;
		byte MAX_NUM_USCITE_FISSE;
		byte MAX_NUM_EXPANDER;
		byte MAX_NUM_TASTIERE;
		byte MAX_NUM_PROXI;
		byte MAX_NUM_AREE;

		/// <summary>
		/// Serial transport for mode "0"; it returns a status byte that read_d_d passes back
		/// unchanged as a COMM_* code. The StdCall convention here, like the Cdecl ones below, must
		/// match the native export.
		/// </summary>
		[DllImport("panel_com.dll",SetLastError=true,CallingConvention=CallingConvention.StdCall)]
		private static extern byte read_d(byte[] Punt,
			int len,
			int AddrStart,
			int Num,
			byte Device,
			byte num_dev,
			byte seriale,
			byte modem,
			byte PackLen,
			byte NTent,
			uint LimiteByte);

		/// <summary>
		/// Mode "0" write counterpart of read_d, with the same argument layout.
		/// </summary>
		[DllImport("panel_com.dll",SetLastError=true,CallingConvention=CallingConvention.StdCall)]
		private static extern byte write_d(byte[] Punt,
			int len,
			int AddrStart,
			int Num,
			byte Device,
			byte num_dev,
			byte seriale,
			byte modem,
			byte PackLen,
			byte NTent,
			uint LimiteByte);

		/// <summary>
		/// Mode "1" socket open and close; the code treats the open result as a handle, and
		/// TestConnection counts a value greater than 0 as success.
		/// </summary>
		[DllImport("smartliving.dll",SetLastError=true,CallingConvention=CallingConvention.Cdecl)]		
		private static extern int net_sl_open(Byte[] IPAdress,int port);

		[DllImport("smartliving.dll",SetLastError=true,CallingConvention=CallingConvention.Cdecl)]		
		private static extern int net_sl_close(int fd);

		/// <summary>
		/// Mode "1" transfers take host, port, the open handle and the 16-byte user and password
		/// arrays on every call; the retry loops treat a negative return as failure.
		/// </summary>
		[DllImport("smartliving.dll",SetLastError=true,CallingConvention=CallingConvention.Cdecl)]
		private static extern int net_sl_read(byte [] Punt ,
			int AddrStart,
			int Num,
			byte Device,
			byte NumDevice,
			byte [] IPAdress,
			int port,
			int sockfd,
			byte [] user,
			byte [] Pass
			);

		[DllImport("smartliving.dll",SetLastError=true,CallingConvention=CallingConvention.Cdecl)]
		private static extern int net_sl_write(byte [] Punt ,
			int AddrStart,
			int Num,
			byte Device,
			byte NumDevice,
			byte [] IPAdress,
			int port,
			int sockfd,
			byte [] user,
			byte [] Pass
			);

		[DllImport("smartliving.dll",SetLastError=true,CallingConvention=CallingConvention.Cdecl)]
		private static extern int sl_net_no_block (int Socket);


		/// <summary>
		/// Mode "2" open; the native library keeps the connection itself, so close_w takes no
		/// handle. ApriConnessione and TestConnection treat a return of 0 as success.
		/// </summary>
		[DllImport("transfer.dll",SetLastError=true,CallingConvention=CallingConvention.Cdecl)]
		private static extern int open_w(byte[] IPAdress,byte[] pass, int port);

		[DllImport("transfer.dll",SetLastError=true,CallingConvention=CallingConvention.Cdecl)]
		private static extern int close_w();

		/// <summary>
		/// Mode "2" transfers; encrypt_in/encrypt_out receive the two bytes derived from
		/// _Par0/_Par1, Times is passed as 1, and a negative return counts as failure.
		/// </summary>
		[DllImport("transfer.dll",SetLastError=true,CallingConvention=CallingConvention.Cdecl)]
		private static extern int read_w(byte [] Punt,
			int AddrStart,
			int Num,
			byte Device,
			byte NumDevice,
			byte encrypt_in,
			byte encrypt_out,
			byte Times);

		[DllImport("transfer.dll",SetLastError=true,CallingConvention=CallingConvention.Cdecl)]
		private static extern int write_w(byte [] Punt,
			int AddrStart,
			int Num,
			byte Device,
			byte NumDevice,
			byte encrypt_in,
			byte encrypt_out,
			byte Times);


		/// <summary>
		/// Parses the connection string, stores credentials and the extra parameters, then opens
		/// the link at once, so the object is connected, or holds a failed result in fd, as soon as
		/// it exists. Credentials are stored before ApriConnessione because that call encodes them.
		/// </summary>
		public Comm_SmartLiving(string TipoConnessione,string UserName,string Password,string Par0,string Par1)
		{			
			CodificaComunicazione(TipoConnessione);
			_UserName = UserName;
			_Password = Password;
			_Par0= Par0;
			_Par1= Par1;
			ApriConnessione();
		}

		/// <summary>
		/// Creates an instance with no connection: _TipoConnessione stays "", so read_d_d and
		/// write_d_d match no case. The static bit helpers and TestConnection, which parses its own
		/// string, need no state.
		/// </summary>
		public Comm_SmartLiving()
		{		
		}

		/// <summary>
		/// Splits "mode-address" on '-': "2-host:6000" yields mode "2" and address "host:6000". A
		/// string without exactly one '-' falls back to mode "0" on "COM1"; that includes an empty
		/// string and a host name that itself contains a hyphen.
		/// </summary>
		private void CodificaComunicazione(string TipoConnessione)
		{
			string[] MyString;
			MyString = TipoConnessione.Split('-');
			if(MyString.Length == 2)
			{
				_TipoConnessione = MyString[0].Trim();
				_Address = MyString[1].Trim();
			}
			else
			{
				_TipoConnessione = "0";
				_Address = "COM1";
			}
		}

		/// <summary>
		/// Drops the first three characters and converts the rest: "COM3" gives 3, "COM12" gives
		/// 12, and "COM" alone gives 1. An empty name, or one shorter than three characters,
		/// returns 255, which the readers treat as no port. A non-numeric suffix, or one above 255,
		/// makes Convert.ToByte throw.
		/// </summary>
		public byte ImpostaSeriale(string seriale)
		{
			string _seriale = "";
			if(seriale == "" || seriale.Length < 3)
				return COMM_INIZIALIZZATA;
			_seriale = seriale.Substring(3);
			if(_seriale != "")
				return System.Convert.ToByte(_seriale);
			else
				return 1;
		}
		
		/// <summary>
		/// Opens the link for the stored mode. Mode "0" only resolves the port number, since read_d
		/// and write_d receive it on every transfer; modes "1" and "2" encode host and credentials
		/// as ASCII, take the port after ':' (default 5004) and store the open result in fd. An
		/// unknown mode opens nothing.
		/// </summary>
		public void ApriConnessione()
		{
			string[] MyString;
			System.Text.Encoding _Encode;

			switch (_TipoConnessione)
			{
				case "0":
					_PortaSeriale = ImpostaSeriale(_Address);
					break;
				case "1":
					_Encode = new System.Text.ASCIIEncoding();
					MyString = _Address.Split(':');
					// In mode "1" the host bytes are not padded, so the array is exactly as long
					// as the trimmed host text.
					ipaddress = _Encode.GetBytes(MyString[0].Trim());	
					User = new byte[16]; 					
					Pass = new Byte[16]; 
					// User name and password are padded with NULs to 16 characters before
					// encoding; PadRight doesn't truncate, so a longer trimmed value yields a
					// longer array.
					User = _Encode.GetBytes(_UserName.Trim().PadRight(16,'\0'));
					Pass = _Encode.GetBytes(_Password.Trim().PadRight(16,'\0'));

					if(MyString.Length > 1)
					{
						// A non-numeric port after ':' makes Convert.ToInt32 throw here, and the
						// constructor doesn't catch it.
						porta = System.Convert.ToInt32(MyString[1].Trim());
					}
					else
					{
						porta = 5004;
					}
					fd = net_sl_open(ipaddress,porta);
					break;
				case "2":
					_Encode = new System.Text.ASCIIEncoding();
					MyString = _Address.Split(':');
					// Mode "2" pads the host text with NULs to 250 characters before encoding, so
					// open_w always gets at least 250 bytes; mode "1" passes the bare host.
					ipaddress = _Encode.GetBytes(MyString[0].Trim().PadRight(250,'\0'));	
					Pass = new Byte[16]; 
					Pass = _Encode.GetBytes(_Password.Trim().PadRight(16,'\0'));
					if(MyString.Length > 1)
					{
						porta = System.Convert.ToInt32(MyString[1].Trim());
					}
					else
					{
						porta = 5004;
					}
					
					fd = open_w(ipaddress , Pass, porta);
					// A non-zero open_w result counts as failure: the library is closed, one
					// second passes, and the open is tried once more. The second result goes into
					// fd whatever it is.
					if (fd != 0)
					{
						close_w();
						System.Threading.Thread.Sleep(1000);
						fd = open_w(ipaddress , Pass, porta);
					}
					break;
			}
		}

		/// <summary>
		/// Mode "0" holds nothing open, so only modes "1" and "2" close something; mode "2" closes
		/// the library's own connection and doesn't use fd.
		/// </summary>
		public void ChiudiConnessione()
		{
			switch (_TipoConnessione)
			{
				case "0":
					break;
				case "1":
					net_sl_close(fd);
					break;
				case "2":
					close_w();
					break;
			}
		}

		/// <summary>
		/// Shows one MessageBox for each known failure code; COMM_TUTTAPPOSTO, COMM_INIZIALIZZATA
		/// and any other value show nothing. Callers pass the first failing status of a read.
		/// </summary>
		public void MessaggioErrore(byte mess,byte lett_scr)
		{
			String strerrore = "";
			
			switch (mess)
			{
				case COMM_ASSENTE:
					MessageBox.Show("Errore apertura porta seriale");
					break;
				case COMM_ERRORE:
					MessageBox.Show("Errore Lettura/Scrittura");
					break;
				case COMM_VERSIONE:
					MessageBox.Show("Release firmware non congruente!");
					break;
				case COMM_ERROR_TIPOCENTR:
					MessageBox.Show("Tipo centrale non congruente!");
					break;
				case COMM_LOCKED:
					MessageBox.Show("Impossibile accedere alla centrale.");
					break;
			}
			if (strerrore != "")
				MessageBox.Show(strerrore);
		}

		/// <summary>
		/// Builds the string one character per byte through Convert.ToChar, so byte n becomes the
		/// char with code n (0–255) with no text decoding. The revision parser relies on this
		/// position-for-position mapping when it takes Substring(0,4) and Substring(5,5). length
		/// must not exceed data.Length.
		/// </summary>
		public void byteToStr(byte[] data,int length,ref string stringa)
		{
			char[] stranomi;
			stranomi = new char[length];
			stringa = "";
			for(int i = 0;i<length;i++)
			{
				stranomi[i] = System.Convert.ToChar(data[i]);
				stringa = stringa + stranomi[i].ToString();
			}
		}

		/// <summary>
		/// Read entry point for every reader: fills Punt with len bytes from AddrStart on device
		/// Device over the current mode's transport and returns a COMM_* code. Num, seriale and
		/// modem reach only the serial call; the network modes use len as the count. Any exception
		/// in the network branches becomes COMM_ERRORE, and an unknown mode makes no transfer.
		/// </summary>
		byte read_d_d(
			byte[] Punt,
			int len,
			int AddrStart,
			int Num,
			byte Device,
			byte num_dev,
			byte seriale,
			byte modem
			)
		{
			byte ret = COMM_TUTTAPPOSTO;
			int sockfd = 0;
			byte[] Vettore;
			int AddrStart_supp = 0;
			int sockfd_supp = 0;
			byte conta = 0;
			int i = 0;
			
			switch (_TipoConnessione)
			{
				case "0":
					// The serial read gets PackLen 64, NTent 3 and LimiteByte len+1, e.g. 13 for
					// the 12-byte revision read; its status byte is returned as it is.
					ret = read_d(Punt,
						len,
						AddrStart,
						Num,
						Device,
						num_dev,
						seriale,
						modem,
						64,
						3,
						System.Convert.ToUInt32(len+1));
					break;
				case "1":
					try{
					
						// Reads above 2000 bytes are split into 2000-byte chunks plus a remainder.
						// For len 3200 (the 10100 layout's terminal descriptions, 100×32) nCiclo
						// is 1 and nResettori 1200: addresses AddrStart and AddrStart+2000,
						// landing at Punt offsets 0 and 2000. Exactly 2000 bytes takes the
						// single-call path.
						if(len > 2000)
						{
							int nLetturaMax = 2000;
							int nCiclo = (int)(len / nLetturaMax);
							int nResettori = (int)(len % nLetturaMax);
							for(i = 0; i < nCiclo; i++)
							{
								Vettore = new byte[nLetturaMax];
								AddrStart_supp = AddrStart + i*nLetturaMax;
								sockfd_supp = -1;
								conta = 0;
								// Up to three attempts per chunk; after each failed attempt the
								// socket is closed, 200 ms pass and a fresh handle replaces fd,
								// which the next attempt and every later chunk use.
								while(sockfd_supp < 0 && conta < 3)
								{
									sockfd_supp = net_sl_read(Vettore,
										AddrStart_supp,
										nLetturaMax,
										Device,
										num_dev,
										this.ipaddress,
										this.porta,
										this.fd,
										this.User,
										this.Pass);
									if(sockfd_supp < 0)
									{
										net_sl_close(this.fd);
										Thread.Sleep(200);
										this.fd = net_sl_open(this.ipaddress, this.porta);
										conta++;
									}
								}

								// A chunk that fails every attempt marks the whole read
								// COMM_ERRORE, yet the loop goes on with the remaining chunks;
								// nothing in this path sets ret back to success, so one failed
								// chunk decides the result.
								if (sockfd_supp < 0)
									ret = COMM_ERRORE;

								// Each chunk lands at its own offset, including a chunk whose read
								// failed, so callers must check ret before using Punt.
								Vettore.CopyTo(Punt, i*nLetturaMax);
							}

							if(nResettori > 0)
							{
								Vettore = new byte[nResettori];
								AddrStart_supp = AddrStart + i*nLetturaMax;
								sockfd_supp = -1;
								conta = 0;
								while(sockfd_supp < 0 && conta < 3)
								{
									sockfd_supp = net_sl_read(Vettore,
										AddrStart_supp,
										nResettori,
										Device,
										num_dev,
										this.ipaddress,
										this.porta,
										this.fd,
										this.User,
										this.Pass);
									if(sockfd_supp < 0)
									{
										net_sl_close(this.fd);
										Thread.Sleep(200);
										this.fd = net_sl_open(this.ipaddress, this.porta);
										conta++;
									}
								}

								if (sockfd_supp < 0)
									ret = COMM_ERRORE;

								// After the loop i equals nCiclo, so i*nLetturaMax is the offset
								// just past the full chunks; in the 3200-byte example the 1200
								// remainder bytes go to offset 2000, as does their address at
								// AddrStart+2000.
								Vettore.CopyTo(Punt, i*nLetturaMax);
							}
						}
						else
						{
							// Up to 2000 bytes go in one net_sl_read straight into Punt, with the
							// same three-attempt reconnect; here the last attempt alone sets the
							// status.
							sockfd_supp = -1;
							conta = 0;
							
							while(sockfd_supp < 0 && conta < 3)
							{
								sockfd_supp = net_sl_read(Punt,
									AddrStart,
									len,
									Device,
									num_dev,
									this.ipaddress,
									this.porta,
									this.fd,
									this.User,
									this.Pass);
								if(sockfd_supp < 0)
								{
									net_sl_close(this.fd);
									Thread.Sleep(200);
									this.fd = net_sl_open(this.ipaddress, this.porta);
									conta++;
								}
							}

							if (sockfd_supp < 0)
								ret = COMM_ERRORE;
							else
								ret = COMM_TUTTAPPOSTO;
						}
					}
					catch
					{
						ret = COMM_ERRORE;
					}
					break;
				case "2":
					try{
						byte Encoding_1 = 0;
						byte Encoding_2 = 0;

						// Encrypt bytes for mode "2" are 0/0 unless _Par0 is "1". Then four digits
						// in _Par1 give the pair, and a shorter or empty _Par1 gives the fixed
						// pair 75/217. Only the first four characters count, and each must be a
						// digit or Convert.ToByte throws, which the catch turns into COMM_ERRORE.
						if(_Par0 == "1")
						{
							if(_Par1 != "")
							{
								if(_Par1.Length >= 4)
								{
									Byte[] _Encode = new Byte[4];
									_Encode[0] = System.Convert.ToByte(_Par1.Substring(0,1));
									_Encode[1] = System.Convert.ToByte(_Par1.Substring(1,1));
									_Encode[2] = System.Convert.ToByte(_Par1.Substring(2,1));
									_Encode[3] = System.Convert.ToByte(_Par1.Substring(3,1));
									// Each byte is 96 plus the sum of two digits: _Par1 "1234"
									// gives 96+1+2 = 99 and 96+3+4 = 103, so the values range from
									// 96 to 114.
									Encoding_1 = (byte)(96 + _Encode[0] + _Encode[1]);
									Encoding_2 = (byte)(96 + _Encode[2] + _Encode[3]);
								}
								else
								{
									Encoding_1 = 75;
									Encoding_2 = 217;
								}
							}
							else
							{
								Encoding_1 = 75;
								Encoding_2 = 217;
							}
						}
						else
						{
							Encoding_1 = 0;
							Encoding_2 = 0;
						}

						sockfd = -1;
						conta = 0;

						// Mode "2" allows two attempts, one fewer than mode "1"; after a failure
						// close_w, a 200 ms pause and open_w with the stored host and password
						// reconnect before the retry. Nothing is chunked here, so read_w gets len
						// whole.
						while(sockfd < 0 && conta < 2)
						{
							sockfd = read_w(Punt,
								AddrStart,
								len,
								Device,
								num_dev,
								Encoding_1,
								Encoding_2,
								1);
							if(sockfd < 0)
							{
								close_w();
								Thread.Sleep(200);
								this.fd = open_w(this.ipaddress, this.Pass, this.porta);
								conta++;
							}
						}

						if (sockfd < 0)
							ret = COMM_ERRORE;
						else
							ret = COMM_TUTTAPPOSTO;
						
					}
					catch
					{
						ret = COMM_ERRORE;
					}
					break;
			}
			return(ret);
		}

        /// <summary>
        /// Write counterpart of read_d_d: same mode switch, same 2000-byte chunking and reconnect
        /// rules, returning a COMM_* code. Punt must hold at least len bytes, since the chunked
        /// path indexes it directly.
        /// </summary>
        byte write_d_d(
            byte[] Punt,
            int len,
            int AddrStart,
            int Num,
            byte Device,
            byte num_dev,
            byte seriale,
            byte modem
            )
        {
            byte ret = COMM_TUTTAPPOSTO;
            int sockfd = 0, AddrStart_supp = 0, sockfd_supp = 0, i, j, k;
            byte conta = 0;
            byte[] Vettore;

            switch (_TipoConnessione)
            {
                case "0":
                    // Serial write with the same PackLen 64, NTent 3 and LimiteByte len+1 as the
                    // read.
                    ret = write_d(Punt,
                        len,
                        AddrStart,
                        Num,
                        Device,
                        num_dev,
                        seriale,
                        modem,
                        64,
                        3,
                        System.Convert.ToUInt32(len + 1));
                    break;
                case "1":
                    try
                    {
                        if (len > 2000)
                        { //Se maggiore di 2000, divido la scrittura in più blocchi
                            int nScrittaMax = 2000;
                            int nCiclo = (int)(len / nScrittaMax);
                            int nResettori = (int)(len % nScrittaMax);
                            for (i = 0; i < nCiclo; i++)
                            {
                                Vettore = new byte[nScrittaMax];
                                // Chunk i copies Punt[i*2000] to Punt[i*2000+1999] into its own
                                // buffer; for a 4500-byte write the chunks start at 0 and 2000 and
                                // the 500-byte remainder at 4000, each sent to AddrStart plus the
                                // same offset.
                                for (j = 0; j < nScrittaMax; j++)
                                {
                                    Vettore[j] = Punt[i * nScrittaMax + j];
                                }
                                AddrStart_supp = AddrStart + i * nScrittaMax;
                                sockfd_supp = -1;
                                conta = 0;
                                while (sockfd_supp < 0 && conta < 3)
                                {
                                    sockfd_supp = net_sl_write(Vettore,
                                            AddrStart_supp,
                                            nScrittaMax,
                                            Device,
                                            num_dev,
                                            this.ipaddress,
                                            this.porta,
                                            this.fd,
                                            this.User,
                                            this.Pass);
                                    if(sockfd_supp < 0)
                                    {
                                        net_sl_close(this.fd);
                                        Thread.Sleep(200);
                                        this.fd = net_sl_open(this.ipaddress, this.porta);
                                        conta++;
                                    }
                                }

                                // As in the read, a chunk that runs out of attempts sets
                                // COMM_ERRORE while later chunks are still sent, so a failed write
                                // can leave the target partly updated.
                                if (sockfd_supp < 0)
                                    ret = COMM_ERRORE;
                            }

                            if (nResettori > 0)
                            {
                                Vettore = new byte[nResettori];
                                for (k = 0; k < nResettori; k++)
                                {
                                    Vettore[k] = Punt[i * nScrittaMax + k];
                                }
                                // i equals nCiclo after the loop, so the remainder's address and
                                // source offset both start right after the last full chunk.
                                AddrStart_supp = AddrStart + i * nScrittaMax;
                                sockfd_supp = -1;
                                conta = 0;
                                while (sockfd_supp < 0 && conta < 3)
                                {
                                    sockfd_supp = net_sl_write(Vettore,
                                            AddrStart_supp,
                                            nResettori,
                                            Device,
                                            num_dev,
                                            this.ipaddress,
                                            this.porta,
                                            this.fd,
                                            this.User,
                                            this.Pass);
                                    if(sockfd_supp < 0)
                                    {
                                        net_sl_close(this.fd);
                                        Thread.Sleep(200);
                                        this.fd = net_sl_open(this.ipaddress, this.porta);
                                        conta++;
                                    }
                                }

                                if (sockfd_supp < 0)
                                    ret = COMM_ERRORE;
                            }
                        }
                        else
                        {
                            sockfd_supp = -1;
                            conta = 0;
                            // Writes up to 2000 bytes in a single net_sl_write, retried up to
                            // three times with reconnects as in the read.
                            while (sockfd_supp < 0 && conta < 3)
                            {
                                sockfd_supp = net_sl_write(Punt,
                                                AddrStart,
                                                len,
                                                Device,
                                                num_dev,
                                                this.ipaddress,
                                                this.porta,
                                                this.fd,
                                                this.User,
                                                this.Pass);
                                if (sockfd_supp < 0)
                                {
                                    net_sl_close(this.fd);
                                    Thread.Sleep(200);
                                    this.fd = net_sl_open(this.ipaddress, this.porta);
                                    conta++;
                                }
                            }

                            if (sockfd_supp < 0)
                                ret = COMM_ERRORE;
                            else
                                ret = COMM_TUTTAPPOSTO;
                        }
                    }
                    catch
                    {
                        ret = COMM_ERRORE;
                    }
                    break;
                case "2":
                    try
                    {
                        byte Encoding_1 = 0;
                        byte Encoding_2 = 0;

                        // Same encrypt-byte rule as in read_d_d; a change to it has to be made in
                        // both places to keep reads and writes using the same pair for the same
                        // _Par1.
                        if (_Par0 == "1")
                        {
                            if (_Par1 != "")
                            {
                                if (_Par1.Length >= 4)
                                {
                                    Byte[] _Encode = new Byte[4];
                                    _Encode[0] = System.Convert.ToByte(_Par1.Substring(0, 1));
                                    _Encode[1] = System.Convert.ToByte(_Par1.Substring(1, 1));
                                    _Encode[2] = System.Convert.ToByte(_Par1.Substring(2, 1));
                                    _Encode[3] = System.Convert.ToByte(_Par1.Substring(3, 1));
                                    Encoding_1 = (byte)(96 + _Encode[0] + _Encode[1]);
                                    Encoding_2 = (byte)(96 + _Encode[2] + _Encode[3]);
                                }
                                else
                                {
                                    Encoding_1 = 75;
                                    Encoding_2 = 217;
                                }
                            }
                            else
                            {
                                Encoding_1 = 75;
                                Encoding_2 = 217;
                            }
                        }
                        else
                        {
                            Encoding_1 = 0;
                            Encoding_2 = 0;
                        }

                        sockfd = -1;
                        conta = 0;
                        // Two write_w attempts with a close_w/open_w reconnect between them, as in
                        // the mode "2" read.
                        while (sockfd < 0 && conta < 2)
                        {
                            sockfd = write_w(Punt,
                                AddrStart,
                                len,
                                Device,
                                num_dev,
                                Encoding_1,
                                Encoding_2,
                                1);
                            if(sockfd < 0)
                            {
                                close_w();
                                Thread.Sleep(200);
                                this.fd = open_w(this.ipaddress, this.Pass, this.porta);
                                conta++;
                            }
                        }

                        if (sockfd < 0)
                            ret = COMM_ERRORE;
                        else
                            ret = COMM_TUTTAPPOSTO;
                        
                    }
                    catch
                    {
                        ret = COMM_ERRORE;
                    }
                    break;
            }
            return (ret);
        }

		/// <summary>
		/// Stamps firmware and model into Ram, clears the three presence masks and allocates every
		/// array from the MAX_NUM_* sizes set by the last LeggiRevisioneFirmware; on a fresh
		/// instance without that call the arrays have length 0. It must run before LeggiTerminali
		/// and the description readers, which write into these arrays by index.
		/// </summary>
		public void InizializzaRam(ref frmCaricaCentraleCentrale.T_Ram Ram,string Firmware,byte Modello)
		{	
			//Inizializzo la Ram.
			Ram.Firmware = Firmware;
			Ram.Modello = Modello;			
			Ram.TastiereConfigurate = 0;
			Ram.ExpanderConfigurati = 0;
			Ram.ProxiConfigurati = 0;
			
			Ram.VettoreTerminaliFisici = new Byte[MAX_NUM_TERMINALI_FISICI];
			// Sized by MAX_NUM_TERMINALI (40 for the 515 layout), while LeggiTerminali fills the
			// first MAX_NUM_TERMINALI_LOGICI (20) entries.
			Ram.Terminali_TipoTerm = new Byte[MAX_NUM_TERMINALI];
			// Twice the logical count: ExportCentrale looks up a double terminal's second name at
			// t + MAX_NUM_TERMINALI_LOGICI.
			Ram.DescrizioniLogici = new string[2*MAX_NUM_TERMINALI_LOGICI];
			Ram.DescrizioniUsciteFisse= new string[MAX_NUM_USCITE_FISSE];
			Ram.DescrizioniExpander = new string[MAX_NUM_EXPANDER];
			Ram.DescrizioniTastiere = new string[MAX_NUM_TASTIERE];
			Ram.DescrizioniProxi = new string[MAX_NUM_PROXI];
			Ram.DescrizioniAree = new string[MAX_NUM_AREE];
		}


		/// <summary>
		/// Reads the 12-byte revision block at k_revision on device 0, derives the model byte and
		/// the firmware text, and calls the matching InizializzaRam_x so all later addresses and
		/// sizes fit that layout. Returns false without a message when the port is 255, and with
		/// one when the read fails. A non-numeric firmware field makes Double.Parse throw out of
		/// this method.
		/// </summary>
		public bool LeggiRevisioneFirmware(ref string Firmware,ref byte Modello)
		{
			byte[] ret_data;
			ret_data = new byte[MAX_STRUCT_REVISION];
			string S_struct;
			byte ret;
			
			S_struct = "";
			if(_PortaSeriale != 255)
			{
				// len and Num are both 12, device 0, modem 0.
				ret = read_d_d(ret_data, MAX_STRUCT_REVISION,k_revision, MAX_STRUCT_REVISION, 0, 0, _PortaSeriale, 0);
				if (ret == COMM_TUTTAPPOSTO)
				{
					byteToStr(ret_data, MAX_STRUCT_REVISION, ref S_struct);
					// Starts at 255, so a model code matching none of the three constants leaves
					// it there; with 255 no InizializzaRam_x case matches and the layout fields
					// keep their previous values.
					Modello = 255;
					if(S_struct.Substring(5,5) == MODELLO_0)
						Modello = TALMENEX_SMARTLIVING_515;
					if(S_struct.Substring(5,5) == MODELLO_1)
						Modello = TALMENEX_SMARTLIVING_1050;
					if(S_struct.Substring(5,5) == MODELLO_2)
						Modello = TALMENEX_SMARTLIVING_10100;
					// A private NumberFormatInfo with '.' as separator makes Double.Parse ignore
					// the machine's culture, so "2.10" parses as 2.1 even where ',' is the decimal
					// mark.
					System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
					nfi.NumberDecimalSeparator = ".";					
					double firmware = 0.0;					
					firmware = Double.Parse(S_struct.Substring(0,4),nfi);
					// The ranges are inclusive and don't overlap; a firmware between them (e.g.
					// 1.50) or above 4.09 calls no initializer, and the method still returns true.
					if(firmware >= Double.Parse(REV_10,nfi) && firmware <= Double.Parse(REV_109,nfi))
						InizializzaRam_1_00(Modello);
					if(firmware >= Double.Parse(REV_20,nfi) && firmware <= Double.Parse(REV_209,nfi))
						InizializzaRam_2_00(Modello);
					if(firmware >= Double.Parse(REV_21,nfi) && firmware <= Double.Parse(REV_219,nfi))
						InizializzaRam_2_10(Modello);
					if(firmware >= Double.Parse(REV_30,nfi) && firmware <= Double.Parse(REV_309,nfi))
						InizializzaRam_3_00(Modello);
					if(firmware >= Double.Parse(REV_40,nfi) && firmware <= Double.Parse(REV_409,nfi))
						InizializzaRam_4_00(Modello);

					// Rebuilds a four-character text from the parsed number. Convert.ToString
					// follows the current culture, so ',' is turned back into '.'. 2.00 parses to
					// 2 and becomes "2", then "2.00"; 2.10 becomes "2.1", then "2.10"; 2.09 stays
					// "2.09". The description readers compare its first three characters.
					Firmware = Convert.ToString(firmware).Replace(',','.');
					if(Firmware.Length == 1)
					{
						Firmware = Firmware + ".";
						Firmware = Firmware.PadRight(4,'0');
					}

					if(Firmware.Length == 3)
						Firmware = Firmware.PadRight(4,'0');
				}
				else
				{
					MessaggioErrore(ret,0);
					return(false);
				}
			}
			else
				return(false);
			return(true);
		}

		/// <summary>
		/// Same revision read without messages and without layout setup: Modello comes back as the
		/// raw five-character code and Firmware as the four-character text. The address and size
		/// fields are untouched, so this call can't stand in for LeggiRevisioneFirmware before the
		/// table readers.
		/// </summary>
		public bool LeggiRevisioneFirmwareNoMsg(ref string Firmware,ref string Modello)
		{
			byte[] ret_data;
			ret_data = new byte[MAX_STRUCT_REVISION];
			string S_struct;
			byte ret;
			
			S_struct = "";
			if(_PortaSeriale != 255)
			{
				ret = read_d_d(ret_data, MAX_STRUCT_REVISION,k_revision, MAX_STRUCT_REVISION, 0, 0, _PortaSeriale, 0);
				if (ret == COMM_TUTTAPPOSTO)
				{
					byteToStr(ret_data, MAX_STRUCT_REVISION, ref S_struct);
					Modello = S_struct.Substring(5,5);
					System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
					nfi.NumberDecimalSeparator = ".";					
					double firmware = 0.0;					
					firmware = Double.Parse(S_struct.Substring(0,4),nfi);
					Firmware = Convert.ToString(firmware).Replace(',','.');
					if(Firmware.Length == 1)
					{
						Firmware = Firmware + ".";
						Firmware = Firmware.PadRight(4,'0');
					}

					if(Firmware.Length == 3)
						Firmware = Firmware.PadRight(4,'0');
				}
				else
				{
					return(false);
				}
			}
			else
				return(false);
			return(true);
		}

		/// <summary>
		/// Layout for firmware 1.00–1.09: sets every address and size field for the chosen model,
		/// and an unmatched model byte sets nothing. The three models differ in table addresses and
		/// in counts (20, 50 or 100 logical terminals), while the k_sw_str_* pointer addresses are
		/// shared.
		/// </summary>
		private void InizializzaRam_1_00(Byte Modello)
		{
			switch(Modello)
			{
				case TALMENEX_SMARTLIVING_515:
					// In this layout the keyboard and expander bitmaps sit at 0x0C and 0x06; from
					// firmware 2.00 on they move to 0x0A and 0x04.
					eep_tast_presenti	= 0x0C;
					eep_lett_presenti	= 0x000;
					eep_exp_presenti	= 0x06;
					eep_prg_term_cent   = 0x2000;
					eep_prg_terminals	= 0x11aa;
					eep_prg_term_onboard	= 0x129A;

					k_sw_str_expander	= 0x401E;
					k_sw_str_tastiere	= 0x401C;
					k_sw_str_proxi	= 0x401A;
					k_sw_str_aree	= 0x4014;
						
					AddressZONE = 0x6AD0;
					AddressRELE = 0x7730;
					
					MAX_NUM_TERMINALI		= 0x28;
					MAX_NUM_TERMINALI_FISICI= 0x46;
					MAX_NUM_TERMINALI_LOGICI= 0x14;
					MAX_NUM_DATI_TERMINALI	= 0x0C;
					MAX_NUM_USCITE_FISSE	= 0x03;
					MAX_NUM_EXPANDER		= 0x0A;
					MAX_NUM_TASTIERE		= 0x05;
					MAX_NUM_PROXI			= 0x0A;
					MAX_NUM_AREE			= 0x05;
					break;
				case TALMENEX_SMARTLIVING_1050:
					eep_tast_presenti	= 0x0C;
					eep_lett_presenti	= 0x000;
					eep_exp_presenti	= 0x06;
					eep_prg_term_cent   = 0x3c28;
					eep_prg_terminals		= 0x224E;
					eep_prg_term_onboard		= 0x24A6;

					k_sw_str_expander	= 0x401E;
					k_sw_str_tastiere	= 0x401C;
					k_sw_str_proxi	= 0x401A;
					k_sw_str_aree	= 0x4014;
                    
					AddressZONE = 0x6B20;
					AddressRELE = 0x8130;
					
					MAX_NUM_TERMINALI		= 0x64;
					MAX_NUM_TERMINALI_FISICI= 0x82;
					MAX_NUM_TERMINALI_LOGICI= 0x32;				
					MAX_NUM_DATI_TERMINALI	= 0x0C;
					MAX_NUM_USCITE_FISSE	= 0x03;
					MAX_NUM_EXPANDER		= 0x14;
					MAX_NUM_TASTIERE		= 0x0A;
					MAX_NUM_PROXI			= 0x14;
					MAX_NUM_AREE			= 0x0A;             
					break;
				case TALMENEX_SMARTLIVING_10100:
					eep_tast_presenti	= 0x0C;
					eep_lett_presenti	= 0x000;
					eep_exp_presenti	= 0x06;
					eep_prg_term_cent	= 0x66F0;
					eep_prg_terminals	= 0x3A4A;
					eep_prg_term_onboard= 0x3EFA;

					k_sw_str_expander	= 0x401E;
					k_sw_str_tastiere	= 0x401C;
					k_sw_str_proxi	= 0x401A;
					k_sw_str_aree	= 0x4014;
						
					AddressZONE = 0x6B70;
					AddressRELE = 0x9030;
						
					MAX_NUM_TERMINALI		= 0xC8;
					MAX_NUM_TERMINALI_FISICI= 0xF0;
					MAX_NUM_TERMINALI_LOGICI= 0x64;
					MAX_NUM_DATI_TERMINALI	= 0x0C;
					MAX_NUM_USCITE_FISSE	= 0x03;
					MAX_NUM_EXPANDER		= 0x28;
					MAX_NUM_TASTIERE		= 0x0F;
					MAX_NUM_PROXI			= 0x1E;
					MAX_NUM_AREE			= 0x0F;
					break;
			}
		}

		/// <summary>
		/// Layout for firmware 2.00–2.09; InizializzaRam_2_10 sets the same values for every model,
		/// so the two ranges share one memory map.
		/// </summary>
		private void InizializzaRam_2_00(Byte Modello)
		{
			switch(Modello)
			{
				case TALMENEX_SMARTLIVING_515:	
					eep_tast_presenti	 = 0x000A;
					eep_lett_presenti	 = 0x000;
					eep_exp_presenti	 = 0x0004;
					eep_prg_term_cent	 = 0x214A;
					eep_prg_terminals	 = 0x11a8;
					eep_prg_term_onboard = 0x1298;

					k_sw_str_expander	= 0x401E;
					k_sw_str_tastiere	= 0x401C;
					k_sw_str_proxi	= 0x401A;
					k_sw_str_aree	= 0x4014;
						
					AddressZONE		= 0x2550;
					AddressRELE		= 0x31b0;
					
					MAX_NUM_TERMINALI		= 0x28;
					MAX_NUM_TERMINALI_FISICI= 0x46;
					MAX_NUM_TERMINALI_LOGICI= 0x14;
					MAX_NUM_DATI_TERMINALI	= 0x0C;
					MAX_NUM_USCITE_FISSE	= 0x03;
					MAX_NUM_EXPANDER		= 0x0A;
					MAX_NUM_TASTIERE		= 0x05;
					MAX_NUM_PROXI			= 0x0A;
					MAX_NUM_AREE			= 0x05;				
					break;
				case TALMENEX_SMARTLIVING_1050:
					eep_tast_presenti	= 0x000A;
					eep_lett_presenti	= 0x000;
					eep_exp_presenti	= 0x0004;	
					eep_prg_term_cent	= 0x3E9C;
					eep_prg_terminals	= 0x224C;
					eep_prg_term_onboard= 0x24A4;
					k_sw_str_expander	= 0x401E;
					k_sw_str_tastiere	= 0x401C;
					k_sw_str_proxi	= 0x401A;
					k_sw_str_aree	= 0x4014;
						
					AddressZONE	= 0x43A0;
					AddressRELE	= 0x59B0;
					
					MAX_NUM_TERMINALI		= 0x64;
					MAX_NUM_TERMINALI_FISICI= 0x82;
					MAX_NUM_TERMINALI_LOGICI= 0x32;					
					MAX_NUM_DATI_TERMINALI	= 0x0C;
					MAX_NUM_USCITE_FISSE	= 0x03;
					MAX_NUM_EXPANDER		= 0x14;
					MAX_NUM_TASTIERE		= 0x0A;
					MAX_NUM_PROXI			= 0x14;
					MAX_NUM_AREE			= 0x0A;		
					break;
				case TALMENEX_SMARTLIVING_10100:
					eep_tast_presenti	= 0x000A;
					eep_lett_presenti	= 0x000;
					eep_exp_presenti	= 0x0004;
					eep_prg_term_cent	= 0x6A96;
					eep_prg_terminals	= 0x3A48;
					eep_prg_term_onboard= 0x3EF8;
					k_sw_str_expander	= 0x401E;
					k_sw_str_tastiere	= 0x401C;
					k_sw_str_proxi	= 0x401A;
					k_sw_str_aree	= 0x4014;
						
					AddressZONE	= 0x70F0;
					AddressRELE	= 0x95B0;
					
					MAX_NUM_TERMINALI		= 0xC8;
					MAX_NUM_TERMINALI_FISICI= 0xF0;
					MAX_NUM_TERMINALI_LOGICI= 0x64;					
					MAX_NUM_DATI_TERMINALI	= 0x0C;
					MAX_NUM_USCITE_FISSE	= 0x03;
					MAX_NUM_EXPANDER		= 0x28;
					MAX_NUM_TASTIERE		= 0x0F;
					MAX_NUM_PROXI			= 0x1E;
					MAX_NUM_AREE			= 0x0F;
					break;
			}
		}

		/// <summary>
		/// Layout for firmware 2.10–2.19, identical value for value to InizializzaRam_2_00; a
		/// change meant for both ranges has to be made in both methods.
		/// </summary>
		private void InizializzaRam_2_10(Byte Modello)
		{
			switch(Modello)
			{
				case TALMENEX_SMARTLIVING_515:	
					eep_tast_presenti	= 0x000A;
					eep_lett_presenti	= 0x000;
					eep_exp_presenti	= 0x0004;
					eep_prg_term_cent	= 0x214A;
					eep_prg_terminals	= 0x11a8;
					eep_prg_term_onboard= 0x1298;
					k_sw_str_expander	= 0x401E;
					k_sw_str_tastiere	= 0x401C;
					k_sw_str_proxi	= 0x401A;
					k_sw_str_aree	= 0x4014;
						
					AddressZONE	= 0x2550;
					AddressRELE	= 0x31b0;
					
					MAX_NUM_TERMINALI		= 0x28;
					MAX_NUM_TERMINALI_FISICI= 0x46;
					MAX_NUM_TERMINALI_LOGICI= 0x14;
					MAX_NUM_DATI_TERMINALI	= 0x0C;
					MAX_NUM_USCITE_FISSE	= 0x03;
					MAX_NUM_EXPANDER		= 0x0A;
					MAX_NUM_TASTIERE		= 0x05;
					MAX_NUM_PROXI			= 0x0A;
					MAX_NUM_AREE			= 0x05;					
					break;                
					
				case TALMENEX_SMARTLIVING_1050:		
					eep_tast_presenti	= 0x000A;
					eep_lett_presenti	= 0x000;
					eep_exp_presenti	= 0x0004;	
					eep_prg_term_cent	= 0x3E9C;
					eep_prg_terminals	= 0x224C;
					eep_prg_term_onboard= 0x24A4;
					k_sw_str_expander	= 0x401E;
					k_sw_str_tastiere	= 0x401C;
					k_sw_str_proxi	= 0x401A;
					k_sw_str_aree	= 0x4014;
						
					AddressZONE	= 0x43A0;
					AddressRELE	= 0x59B0;
					
					MAX_NUM_TERMINALI		= 0x64;
					MAX_NUM_TERMINALI_FISICI= 0x82;
					MAX_NUM_TERMINALI_LOGICI= 0x32;					
					MAX_NUM_DATI_TERMINALI	= 0x0C;
					MAX_NUM_USCITE_FISSE	= 0x03;
					MAX_NUM_EXPANDER		= 0x14;
					MAX_NUM_TASTIERE		= 0x0A;
					MAX_NUM_PROXI			= 0x14;
					MAX_NUM_AREE			= 0x0A;	
					break;


				case TALMENEX_SMARTLIVING_10100:

					eep_tast_presenti	= 0x000A;
					eep_lett_presenti	= 0x000;
					eep_exp_presenti	= 0x0004;
					eep_prg_term_cent	= 0x6A96;
					eep_prg_terminals	= 0x3A48;
					eep_prg_term_onboard= 0x3EF8;
					k_sw_str_expander	= 0x401E;
					k_sw_str_tastiere	= 0x401C;
					k_sw_str_proxi	= 0x401A;
					k_sw_str_aree	= 0x4014;
						
					AddressZONE	= 0x70F0;
					AddressRELE	= 0x95B0;
					
					MAX_NUM_TERMINALI		= 0xC8;
					MAX_NUM_TERMINALI_FISICI= 0xF0;
					MAX_NUM_TERMINALI_LOGICI= 0x64;					
					MAX_NUM_DATI_TERMINALI	= 0x0C;
					MAX_NUM_USCITE_FISSE	= 0x03;
					MAX_NUM_EXPANDER		= 0x28;
					MAX_NUM_TASTIERE		= 0x0F;
					MAX_NUM_PROXI			= 0x1E;
					MAX_NUM_AREE			= 0x0F;		
					break;
			}
		}

		/// <summary>
		/// Layout for firmware 3.00–3.09. For the 10100 model AddressZONE and AddressRELE exceed
		/// 0xFFFF, and the description readers add 0x10000 to the pointers they read for this
		/// firmware and model.
		/// </summary>
		private void InizializzaRam_3_00(Byte Modello)
		{
			switch(Modello)
			{
				case TALMENEX_SMARTLIVING_515:
					eep_tast_presenti	= 0x000A;
					eep_lett_presenti	= 0x000;
					eep_exp_presenti	= 0x0004;
					eep_prg_term_cent	= 0x2F00;
					eep_prg_terminals	= 0x1C16;
					eep_prg_term_onboard= 0x1D06;
					k_sw_str_expander	= 0x401E;
					k_sw_str_tastiere	= 0x401C;
					k_sw_str_proxi	= 0x401A;
					k_sw_str_aree	= 0x4014;
						
					AddressZONE	= 0x3790;
					AddressRELE	= 0x43F0;
					
					MAX_NUM_TERMINALI		= 0x28;
					MAX_NUM_TERMINALI_FISICI= 0x46;
					MAX_NUM_TERMINALI_LOGICI= 0x14;
					MAX_NUM_DATI_TERMINALI	= 0x0C;
					MAX_NUM_USCITE_FISSE	= 0x03;
					MAX_NUM_EXPANDER		= 0x0A;
					MAX_NUM_TASTIERE		= 0x05;
					MAX_NUM_PROXI			= 0x0A;
					MAX_NUM_AREE			= 0x05;					
					break;                
					
				case TALMENEX_SMARTLIVING_1050:			
					eep_tast_presenti	= 0x000A;
					eep_lett_presenti	= 0x000;
					eep_exp_presenti	= 0x0004;
					eep_prg_term_cent	= 0x5602;
					eep_prg_terminals	= 0x3642;
					eep_prg_term_onboard= 0x389A;
					k_sw_str_expander	= 0x401E;
					k_sw_str_tastiere	= 0x401C;
					k_sw_str_proxi	= 0x401A;
					k_sw_str_aree	= 0x4014;
						
					AddressZONE	= 0x61A0;
					AddressRELE	= 0x77B0;
					
					MAX_NUM_TERMINALI		= 0x64;
					MAX_NUM_TERMINALI_FISICI= 0x82;
					MAX_NUM_TERMINALI_LOGICI= 0x32;					
					MAX_NUM_DATI_TERMINALI	= 0x0C;
					MAX_NUM_USCITE_FISSE	= 0x03;
					MAX_NUM_EXPANDER		= 0x14;
					MAX_NUM_TASTIERE		= 0x0A;
					MAX_NUM_PROXI			= 0x14;
					MAX_NUM_AREE			= 0x0A;	
					break;

				case TALMENEX_SMARTLIVING_10100:
					eep_tast_presenti	= 0x000A;
					eep_lett_presenti	= 0x000;
					eep_exp_presenti	= 0x0004;
					eep_prg_term_cent	= 0x9638;
					eep_prg_terminals	= 0x5D16;
					eep_prg_term_onboard= 0x61C6;
					k_sw_str_expander	= 0x401E;
					k_sw_str_tastiere	= 0x401C;
					k_sw_str_proxi	= 0x401A;
					k_sw_str_aree	= 0x4014;
						
					AddressZONE	= 0x100F0;
					AddressRELE	= 0x12650;
					
					MAX_NUM_TERMINALI		= 0xC8;
					MAX_NUM_TERMINALI_FISICI= 0xF0;
					MAX_NUM_TERMINALI_LOGICI= 0x64;					
					MAX_NUM_DATI_TERMINALI	= 0x0C;
					MAX_NUM_USCITE_FISSE	= 0x03;
					MAX_NUM_EXPANDER		= 0x28;
					MAX_NUM_TASTIERE		= 0x0F;
					MAX_NUM_PROXI			= 0x1E;
					MAX_NUM_AREE			= 0x0F;		
					break;
			}
		}

		/// <summary>
		/// Layout for firmware 4.00–4.09; the counts match the earlier layouts and only the
		/// addresses move, with the 10100 model again placing its description tables above 0xFFFF.
		/// </summary>
		private void InizializzaRam_4_00(Byte Modello)
		{
			switch(Modello)
			{
				case TALMENEX_SMARTLIVING_515:
					eep_tast_presenti	= 0x000A;
					eep_lett_presenti	= 0x000;
					eep_exp_presenti	= 0x0004;
					eep_prg_term_cent	= 0x3720;
					eep_prg_terminals	= 0x2341;
					eep_prg_term_onboard= 0x2431;
					k_sw_str_expander	= 0x401E;
					k_sw_str_tastiere	= 0x401C;
					k_sw_str_proxi	= 0x401A;
					k_sw_str_aree	= 0x4014;
						
					AddressZONE	= 0x7970;
					AddressRELE	= 0x8620;
					
					MAX_NUM_TERMINALI		= 0x28;
					MAX_NUM_TERMINALI_FISICI= 0x46;
					MAX_NUM_TERMINALI_LOGICI= 0x14;
					MAX_NUM_DATI_TERMINALI	= 0x0C;
					MAX_NUM_USCITE_FISSE	= 0x03;
					MAX_NUM_EXPANDER		= 0x0A;
					MAX_NUM_TASTIERE		= 0x05;
					MAX_NUM_PROXI			= 0x0A;
					MAX_NUM_AREE			= 0x05;					
					break;                
					
				case TALMENEX_SMARTLIVING_1050:
					eep_tast_presenti	= 0x000A;
					eep_lett_presenti	= 0x000;
					eep_exp_presenti	= 0x0004;
					eep_prg_term_cent	= 0x639E;
					eep_prg_terminals	= 0x43CB;
					eep_prg_term_onboard= 0x4623;
					k_sw_str_expander	= 0x401E;
					k_sw_str_tastiere	= 0x401C;
					k_sw_str_proxi	= 0x401A;
					k_sw_str_aree	= 0x4014;
						
					AddressZONE	= 0x79C0;
					AddressRELE	= 0x9020;
					
					MAX_NUM_TERMINALI		= 0x64;
					MAX_NUM_TERMINALI_FISICI= 0x82;
					MAX_NUM_TERMINALI_LOGICI= 0x32;					
					MAX_NUM_DATI_TERMINALI	= 0x0C;
					MAX_NUM_USCITE_FISSE	= 0x03;
					MAX_NUM_EXPANDER		= 0x14;
					MAX_NUM_TASTIERE		= 0x0A;
					MAX_NUM_PROXI			= 0x14;
					MAX_NUM_AREE			= 0x0A;	
					break;

				case TALMENEX_SMARTLIVING_10100:
					eep_tast_presenti	= 0x000A;
					eep_lett_presenti	= 0x000;
					eep_exp_presenti	= 0x0004;
					eep_prg_term_cent	= 0xAF12;
					eep_prg_terminals	= 0x7319;
					eep_prg_term_onboard= 0x77C9;
					k_sw_str_expander	= 0x401E;
					k_sw_str_tastiere	= 0x401C;
					k_sw_str_proxi	= 0x401A;
					k_sw_str_aree	= 0x4014;
						
					AddressZONE	= 0x100F0;
					AddressRELE	= 0x126A0;
					
					MAX_NUM_TERMINALI		= 0xC8;
					MAX_NUM_TERMINALI_FISICI= 0xF0;
					MAX_NUM_TERMINALI_LOGICI= 0x64;					
					MAX_NUM_DATI_TERMINALI	= 0x0C;
					MAX_NUM_USCITE_FISSE	= 0x03;
					MAX_NUM_EXPANDER		= 0x28;
					MAX_NUM_TASTIERE		= 0x0F;
					MAX_NUM_PROXI			= 0x1E;
					MAX_NUM_AREE			= 0x0F;		
					break;
			}
		}
		
		/// <summary>
		/// Reads the three presence bitmaps in a fixed order and stops at the first failure, after
		/// that reader has shown any message; MyRam keeps whatever the earlier readers stored.
		/// </summary>
		public bool LeggiConfigurazioneHW(ref frmCaricaCentraleCentrale.T_Ram MyRam)
		{
			if(!LeggiTastiereConfigurate(ref MyRam))
				return false;
			if(!LeggiProxiConfigurati(ref MyRam))
				return false;
			if(!LeggiExpanderConfigurati(ref MyRam))
				return false;
			return true;
		}

		/// <summary>
		/// Reads two bytes at eep_tast_presenti from device 255 and stores them as a little-endian
		/// 16-bit mask, one bit per keyboard: bytes {0x05, 0x00} give 5, marking keyboards 0 and 2.
		/// ExportCentrale tests the bits with IsBitSet16.
		/// </summary>
		public bool LeggiTastiereConfigurate(ref frmCaricaCentraleCentrale.T_Ram MyRam)
		{
			byte   ret;
			byte[] punt = new byte[MAX_NUM_STRUCT_TASTIERE_PRESENTI];   
				
			if(_PortaSeriale != 255)
			{
				ret = read_d_d(punt,MAX_NUM_STRUCT_TASTIERE_PRESENTI,eep_tast_presenti,MAX_NUM_STRUCT_TASTIERE_PRESENTI,255,0,_PortaSeriale,0);
				if (ret == COMM_TUTTAPPOSTO)			
					MyRam.TastiereConfigurate = (System.UInt16)(punt[0] + (punt[1] << 8));
				else
				{
					MessaggioErrore(ret,0);
					return(false);
				}
			}
			else
				return(false);
			return(true);
		}

		/// <summary>
		/// Reads six bytes at eep_lett_presenti and widens them to a 64-bit mask by copying them
		/// into punt1, whose top two bytes stay 0. BitConverter follows the machine's byte order,
		/// so on a little-endian machine byte 0 supplies bits 0–7: {0x03, 0, 0, 0, 0, 0} gives 3,
		/// flagging entries 0 and 1.
		/// </summary>
		public bool LeggiProxiConfigurati(ref frmCaricaCentraleCentrale.T_Ram MyRam)
		{
			byte   ret;
			byte[] punt = new byte[MAX_NUM_STRUCT_PROXI_PRESENTI+2];
			byte[] punt1 = new byte[8];   
			if(_PortaSeriale != 255)
			{
				// len and Num are both 6 while punt has room for 8; only the first six bytes are
				// widened below.
				ret = read_d_d(punt,MAX_NUM_STRUCT_PROXI_PRESENTI,eep_lett_presenti,MAX_NUM_STRUCT_PROXI_PRESENTI,255,0,_PortaSeriale,0);
				if (ret == COMM_TUTTAPPOSTO)
				{
					for(byte i=0;i<MAX_NUM_STRUCT_PROXI_PRESENTI;i++)
						punt1[i] = punt[i];
					MyRam.ProxiConfigurati = System.BitConverter.ToUInt64(punt1, 0);
				}
				else
				{
					MessaggioErrore(ret,0);
					return(false);
				}
			}
			else
				return(false);
			return(true);
		}

		/// <summary>
		/// Same six-byte to 64-bit widening as LeggiProxiConfigurati, for the expander mask at
		/// eep_exp_presenti; 48 bits are available against at most 40 expanders in the largest
		/// layout.
		/// </summary>
		public bool LeggiExpanderConfigurati(ref frmCaricaCentraleCentrale.T_Ram MyRam)
		{
			byte   ret;
			byte[] punt = new byte[MAX_NUM_STRUCT_EXPANDER_PRESENTI];
			byte[] punt1 = new byte[8];   

			if(_PortaSeriale != 255)
			{
				ret = read_d_d(punt,MAX_NUM_STRUCT_EXPANDER_PRESENTI,eep_exp_presenti,MAX_NUM_STRUCT_EXPANDER_PRESENTI,255,0,_PortaSeriale,0);
				if (ret == COMM_TUTTAPPOSTO)
				{
					for(byte i=0;i<MAX_NUM_STRUCT_EXPANDER_PRESENTI;i++)
						punt1[i] = punt[i];
					MyRam.ExpanderConfigurati = System.BitConverter.ToUInt64(punt1, 0);
				}
				else
				{
					MessaggioErrore(ret,0);
					return(false);
				}
			}
			else
				return(false);
			return(true);
		}

		/// <summary>
		/// Reads one byte per physical terminal (70, 130 or 240 depending on the model);
		/// ExportCentrale takes each value as a logical-terminal index, with 255 for none. temp is
		/// replaced by a new buffer, so callers need not allocate.
		/// </summary>
		private byte LeggiTerminaliFisici(ref byte[] temp)
		{
			byte ret = COMM_TUTTAPPOSTO;   

			temp = new byte[MAX_NUM_TERMINALI_FISICI];
			ret = read_d_d(temp,MAX_NUM_TERMINALI_FISICI,eep_prg_term_cent,MAX_NUM_TERMINALI_FISICI,255,0,_PortaSeriale,0);
			return ret;
		}

		/// <summary>
		/// Reads MAX_NUM_DATI_TERMINALI (12) bytes per logical terminal at eep_prg_terminals, e.g.
		/// 20×12 = 240 bytes for the 515 layout; LeggiTerminali keeps byte 11 of each record as the
		/// terminal type.
		/// </summary>
		private byte LeggiTerminaliLogici(ref byte[] temp)
		{
			byte ret = COMM_TUTTAPPOSTO;   

			temp = new byte[MAX_NUM_TERMINALI_LOGICI*MAX_NUM_DATI_TERMINALI];
			ret = read_d_d(temp,MAX_NUM_TERMINALI_LOGICI*MAX_NUM_DATI_TERMINALI,
				eep_prg_terminals,
				MAX_NUM_TERMINALI_LOGICI*MAX_NUM_DATI_TERMINALI,
				255,0,_PortaSeriale,0);
			return ret;
		}

		//Modalità zone
		private byte LeggiTerminaliDescr(ref byte[] temp)
		{
			byte ret = COMM_TUTTAPPOSTO;   

			// Two 16-byte descriptions per logical terminal from AddressZONE: 20×32 = 640 bytes
			// for the 515 layout and 3200 for the 10100 one, which the mode "1" read splits into
			// chunks.
			temp = new byte[MAX_NUM_TERMINALI_LOGICI*(2*16)];
			ret = read_d_d(temp,MAX_NUM_TERMINALI_LOGICI*(2*16),
				AddressZONE,
				MAX_NUM_TERMINALI_LOGICI*(2*16),
				255,0,_PortaSeriale,0);
			return ret;
		}

		//Modalità uscite
		private byte LeggiUsciteFisse(ref byte[] temp)
		{

			byte ret = COMM_TUTTAPPOSTO;   
			// Two bytes per fixed output, 3×2 = 6 bytes at eep_prg_term_onboard; LeggiTerminali
			// uses this read's status to decide whether to go on.
			temp = new byte[MAX_NUM_USCITE_FISSE*2];
			ret = read_d_d(temp,MAX_NUM_USCITE_FISSE*2,
				eep_prg_term_onboard,
				MAX_NUM_USCITE_FISSE*2,
				255,0,_PortaSeriale,0);
			return ret;
		}

		/// <summary>
		/// One 16-byte description per fixed output at AddressRELE, 48 bytes in all.
		/// </summary>
		private byte LeggiUsciteDescr(ref byte[] temp)
		{
			byte ret = COMM_TUTTAPPOSTO;   

			temp = new byte[MAX_NUM_USCITE_FISSE*16];
			ret = read_d_d(temp,MAX_NUM_USCITE_FISSE*16,
				AddressRELE,
				MAX_NUM_USCITE_FISSE*16,
				255,0,_PortaSeriale,0);
			return ret;
		}

		/// <summary>
		/// Passes the slice to Char_set.MyGetString and returns its result; the description readers
		/// call it with 16-byte slices at offsets i*16.
		/// </summary>
		public string MyGetString(Byte[] buffer,int index,int count)
		{
			string stringa = "";
			Char_set m = new Char_set();
			stringa = m.MyGetString(buffer,index,count);
			m = null;
			return stringa;
		}

		/// <summary>
		/// Runs five reads in sequence, each only if every earlier one succeeded, then copies their
		/// results into the arrays InizializzaRam allocated. On failure it shows the message for
		/// the first failing read only and returns false without touching MyRam.
		/// </summary>
		public bool LeggiTerminali(ref frmCaricaCentraleCentrale.T_Ram MyRam)
		{
			System.Text.Encoding Encode = new System.Text.ASCIIEncoding();
			byte recFis = COMM_TUTTAPPOSTO;
			byte recLog = COMM_TUTTAPPOSTO;
			byte recDescrTerm = COMM_TUTTAPPOSTO;
			byte recOutFix = COMM_TUTTAPPOSTO;
			byte recDescrOut = COMM_TUTTAPPOSTO;
			byte i = 0;
			byte[] TempTerminaliFisici = null;
			byte[] TempTerminaliLogici = null;
			byte[] TempTerminaliDescr = null;
			byte[] TempUsciteFisse = null;
			byte[] TempUsciteDescr = null;

			recFis = LeggiTerminaliFisici(ref TempTerminaliFisici);
			if(recFis == COMM_TUTTAPPOSTO)
				recLog = LeggiTerminaliLogici(ref TempTerminaliLogici);
			if(recFis == COMM_TUTTAPPOSTO && recLog == COMM_TUTTAPPOSTO)
				recDescrTerm = LeggiTerminaliDescr(ref TempTerminaliDescr);
			if(recFis == COMM_TUTTAPPOSTO && recLog == COMM_TUTTAPPOSTO && recDescrTerm == COMM_TUTTAPPOSTO)
				recOutFix = LeggiUsciteFisse(ref TempUsciteFisse);
			if(recFis == COMM_TUTTAPPOSTO && recLog == COMM_TUTTAPPOSTO && recDescrTerm == COMM_TUTTAPPOSTO && recOutFix == COMM_TUTTAPPOSTO)
				recDescrOut = LeggiUsciteDescr(ref TempUsciteDescr);
			if(recFis == COMM_TUTTAPPOSTO && recLog == COMM_TUTTAPPOSTO && recDescrTerm == COMM_TUTTAPPOSTO && recOutFix == COMM_TUTTAPPOSTO && recDescrOut == COMM_TUTTAPPOSTO)
			{
				//Metto in sicurezza la conta
				i = 0;

				//Terminali Fisici su Morsetti
				for(;i<MAX_NUM_TERMINALI_FISICI;i++)
				{
					// Copies the physical map as read; the logical indices it holds are used
					// unchecked by ExportCentrale.
					MyRam.VettoreTerminaliFisici[i] = TempTerminaliFisici[i];
				}
							
				//Terminali Logici Campo di terminali
				i = 0;
				for(;i<MAX_NUM_TERMINALI_LOGICI;i++)
				{
					// Byte 11 of each 12-byte record is the type, e.g.
					// TempTerminaliLogici[3*12+11] = [47] for logical terminal 3. ExportCentrale
					// lists types 0, 2 and 3 as inputs, with 3 as a double input, and types 1 and
					// 2 as outputs.
					MyRam.Terminali_TipoTerm[i] = TempTerminaliLogici[i * MAX_NUM_DATI_TERMINALI + 11];
				}
							
				//Terminali Logici Descrizioni
				i = 0;
				for(;i<MAX_NUM_TERMINALI_LOGICI*2;i++)
				{
					// Slot i comes from offset i*16, so the buffer is read as
					// MAX_NUM_TERMINALI_LOGICI first descriptions followed by as many second ones;
					// that is why ExportCentrale takes a double terminal's second name at t +
					// MAX_NUM_TERMINALI_LOGICI.
					MyRam.DescrizioniLogici[i] = MyGetString(TempTerminaliDescr,i*16, 16);
				}

				//Descrizioni Uscite Fisse
				i=0;
				for(;i<MAX_NUM_USCITE_FISSE;i++)
				{
					MyRam.DescrizioniUsciteFisse[i] = MyGetString(TempUsciteDescr,i*16, 16);
				}
			}
			else
			{
				// Only the first failing status is reported; later reads were skipped and still
				// hold COMM_TUTTAPPOSTO.
				if (recFis != COMM_TUTTAPPOSTO)
					MessaggioErrore(recFis,0);
				else if (recLog != COMM_TUTTAPPOSTO)
					MessaggioErrore(recLog,0);
				else if (recDescrTerm != COMM_TUTTAPPOSTO)
					MessaggioErrore(recDescrTerm,0);
				else if (recOutFix != COMM_TUTTAPPOSTO)
					MessaggioErrore(recOutFix,0);
				else if (recDescrOut != COMM_TUTTAPPOSTO)
					MessaggioErrore(recDescrOut,0);
				return(false);
			}
			return true;
		}

		/// <summary>
		/// Two-step read: a two-byte little-endian pointer at k_sw_str_expander on device 0, then
		/// MAX_NUM_EXPANDER 16-byte descriptions at that address on device 255. MyRam.Firmware must
		/// have at least three characters and DescrizioniExpander must be allocated, so
		/// InizializzaRam runs first. The keyboard, Proxi and area readers below follow the same
		/// steps with their own pointer and count.
		/// </summary>
		public bool LeggiDescrizioniExpander(ref frmCaricaCentraleCentrale.T_Ram MyRam)
		{
			byte RetFunzione = COMM_TUTTAPPOSTO;
			System.Text.Encoding Encode = new System.Text.ASCIIEncoding();
			byte[] buffer = new byte[MAX_NUM_EXPANDER*16];
			byte[] puntat = new byte[2];
			int risultato = 0;
			int ind_magg = 0;

			if(_PortaSeriale != 255)
			{
				// For firmware 3.0x and 4.0x on the 10100 model the tables lie above 0xFFFF, so
				// 0x10000 is added to the 16-bit pointer; the test uses the formatted text, so
				// "3.05" matches "3.0".
				if(MyRam.Firmware.Substring(0,3) == "3.0" || MyRam.Firmware.Substring(0,3) == "4.0")
				{
					if(MyRam.Modello == TALMENEX_SMARTLIVING_10100)
						ind_magg = 0x00010000;
				}
				RetFunzione = read_d_d(puntat,2,k_sw_str_expander,2,0,0,_PortaSeriale,0);
				if (RetFunzione == COMM_TUTTAPPOSTO)
				{
					// Pointer bytes {0x00, 0x20} give 0x2000, or 0x12000 with the offset added.
					risultato = puntat[0] + (puntat[1] << 8) + ind_magg;
					RetFunzione = read_d_d(buffer,MAX_NUM_EXPANDER*16,risultato,MAX_NUM_EXPANDER*16,255,0,_PortaSeriale,0);
					if (RetFunzione == COMM_TUTTAPPOSTO)
					{
						// Description i comes from buffer offset i*16; 40 expanders need 640
						// bytes, under the 2000-byte chunk limit.
						for(byte i = 0;i < MAX_NUM_EXPANDER;i++)
						{
							MyRam.DescrizioniExpander[i] = MyGetString(buffer,i*16, 16);
						}
					}
					else
					{
						MessaggioErrore(RetFunzione,0);
						return(false);
					}
				}
				else
				{
					MessaggioErrore(RetFunzione,0);
					return(false);
				}
			}
			else
				return(false);
			return(true);
		}

		/// <summary>
		/// Keyboard descriptions, read through the k_sw_str_tastiere pointer in the same two steps
		/// as LeggiDescrizioniExpander, MAX_NUM_TASTIERE (5, 10 or 15) entries of 16 bytes.
		/// </summary>
		public bool LeggiDescrizioniTastiere(ref frmCaricaCentraleCentrale.T_Ram MyRam)
		{
			byte RetFunzione = COMM_TUTTAPPOSTO;
			System.Text.Encoding Encode = new System.Text.ASCIIEncoding();
			byte[] buffer = new byte[MAX_NUM_TASTIERE*16];
			byte[] puntat = new byte[2];
			int risultato = 0;
			int ind_magg = 0;

			if(_PortaSeriale != 255)
			{
				if(MyRam.Firmware.Substring(0,3) == "3.0" || MyRam.Firmware.Substring(0,3) == "4.0")
				{
					if(MyRam.Modello == TALMENEX_SMARTLIVING_10100)
						ind_magg = 0x00010000;
				}
				RetFunzione = read_d_d(puntat,2,k_sw_str_tastiere,2,0,0,_PortaSeriale,0);
				if (RetFunzione == COMM_TUTTAPPOSTO)
				{
					risultato = puntat[0] + (puntat[1] << 8) + ind_magg;
					RetFunzione = read_d_d(buffer,MAX_NUM_TASTIERE*16,risultato,MAX_NUM_TASTIERE*16,255,0,_PortaSeriale,0);
					if (RetFunzione == COMM_TUTTAPPOSTO)
					{
						for(byte i = 0;i < MAX_NUM_TASTIERE;i++)
						{
							MyRam.DescrizioniTastiere[i] = MyGetString(buffer,i*16, 16);
						}
					}
					else
					{
						MessaggioErrore(RetFunzione,0);
						return(false);
					}
				}
				else
				{
					MessaggioErrore(RetFunzione,0);
					return(false);
				}
			}
			else
				return(false);
			return(true);
		}

		/// <summary>
		/// Proxi descriptions through the k_sw_str_proxi pointer, MAX_NUM_PROXI entries of 16
		/// bytes, with the same 0x10000 rule.
		/// </summary>
		public bool LeggiDescrizioniProxi(ref frmCaricaCentraleCentrale.T_Ram MyRam)
		{
			byte RetFunzione = COMM_TUTTAPPOSTO;
			System.Text.Encoding Encode = new System.Text.ASCIIEncoding();
			byte[] buffer = new byte[MAX_NUM_PROXI*16];
			byte[] puntat = new byte[2];
			int risultato = 0;
			int ind_magg = 0;

			if(_PortaSeriale != 255)
			{
				if(MyRam.Firmware.Substring(0,3) == "3.0" || MyRam.Firmware.Substring(0,3) == "4.0")
				{
					if(MyRam.Modello == TALMENEX_SMARTLIVING_10100)
						ind_magg = 0x00010000;
				}
				RetFunzione = read_d_d(puntat,2,k_sw_str_proxi,2,0,0,_PortaSeriale,0);
				if (RetFunzione == COMM_TUTTAPPOSTO)
				{
					risultato = puntat[0] + (puntat[1] << 8) + ind_magg;
					RetFunzione = read_d_d(buffer,MAX_NUM_PROXI*16,risultato,MAX_NUM_PROXI*16,255,0,_PortaSeriale,0);
					if (RetFunzione == COMM_TUTTAPPOSTO)
					{
						for(byte i = 0;i < MAX_NUM_PROXI;i++)
						{
							MyRam.DescrizioniProxi[i] = MyGetString(buffer,i*16, 16);							
						}
					}
					else
					{
						MessaggioErrore(RetFunzione,0);
						return(false);
					}
				}
				else
				{
					MessaggioErrore(RetFunzione,0);
					return(false);
				}
			}
			else
				return(false);
			return(true);
		}

		/// <summary>
		/// Area descriptions through the k_sw_str_aree pointer; ExportCentrale lists every area
		/// whether or not it is configured.
		/// </summary>
		public bool LeggiDescrizioniAree(ref frmCaricaCentraleCentrale.T_Ram MyRam)
		{
			byte RetFunzione = COMM_TUTTAPPOSTO;
			System.Text.Encoding Encode = new System.Text.ASCIIEncoding();
			byte[] buffer = new byte[MAX_NUM_AREE*16];
			byte[] puntat = new byte[2];
			int risultato = 0;
			int ind_magg = 0;

			if(_PortaSeriale != 255)
			{
				if(MyRam.Firmware.Substring(0,3) == "3.0" || MyRam.Firmware.Substring(0,3) == "4.0")
				{
					if(MyRam.Modello == TALMENEX_SMARTLIVING_10100)
						ind_magg = 0x00010000;
				}
				RetFunzione = read_d_d(puntat,2,k_sw_str_aree,2,0,0,_PortaSeriale,0);
				if (RetFunzione == COMM_TUTTAPPOSTO)
				{
					risultato = puntat[0] + (puntat[1] << 8) + ind_magg;
					RetFunzione = read_d_d(buffer,MAX_NUM_AREE*16,risultato,MAX_NUM_AREE*16,255,0,_PortaSeriale,0);
					if (RetFunzione == COMM_TUTTAPPOSTO)
					{
						for(byte i = 0;i < MAX_NUM_AREE;i++)
						{
							MyRam.DescrizioniAree[i] = MyGetString(buffer,i*16, 16);
						}
					}
					else
					{
						MessaggioErrore(RetFunzione,0);
						return(false);
					}
				}
				else
				{
					MessaggioErrore(RetFunzione,0);
					return(false);
				}
			}
			else
				return(false);
			return(true);
		}


		/// <summary>
		/// Maps an I/O class code and ordinal to the number in the first export column; each class
		/// has its own base, e.g. code 4 with ord 3 gives "104" and code 8 with ord 5 gives "1006".
		/// Codes 1 and 2 give fixed numbers and ignore ord; unknown codes give "0".
		/// </summary>
		private string CodificaNumeroIO(int codice, int ord)
		{
			switch(codice)
			{			
				case 1:
					return "1";
				case 2:
					return "2";
				case 3:
					return (11 + ord).ToString();
				case 4:
					/*Espansioni*/					
					return (101 + ord).ToString();
				case 5:
					/*Tastiere*/
					return (201 + ord).ToString();
				case 6:
					/*Lettori Proximity*/
					return (301 + ord).ToString();
				case 7:
					/*Aree*/
                    return (401 + ord).ToString();
				case 8:
					/*Terminali*/
					return (1001 + ord).ToString();
				case 9:
					/*Terminali Doppi*/
					return (2001 + ord).ToString();
				case 10:
					/*Uscite*/
					return (3001 + ord).ToString();
				default:
					return "0";
			}
		}		
		
		/// <summary>
		/// Returns the name for the second column: codes 1–3 come from StringheFunct.CercaStringa
		/// with keys 147–149, codes 4–10 from the T_Ram description arrays at index ord. An ord
		/// past an array's end throws IndexOutOfRangeException, which ExportCentrale catches as a
		/// failed export.
		/// </summary>
		private string CodificaNomeIO(frmCaricaCentraleCentrale.T_Ram MyRam, int codice, int ord,globaldatatype _DatiGlobali)
		{		
			switch(codice)
			{
				case 1:
					return StringheFunct.CercaStringa(20003, _DatiGlobali.StringheGlobali,147,true);
				case 2:
					return StringheFunct.CercaStringa(20003, _DatiGlobali.StringheGlobali,148,true);
				case 3:
					return StringheFunct.CercaStringa(20003, _DatiGlobali.StringheGlobali,149,true);
				case 4:
					//Espansioni
					return MyRam.DescrizioniExpander[ord];
				case 5:
					//Tastiere
					return MyRam.DescrizioniTastiere[ord];
				case 6:
					//Proxi Card
					return MyRam.DescrizioniProxi[ord];
				case 7:
					//Aree
					return MyRam.DescrizioniAree[ord];
				case 8:
					//Terminali
					return MyRam.DescrizioniLogici[ord];
				// Double terminals share DescrizioniLogici; the caller passes t +
				// MAX_NUM_TERMINALI_LOGICI to reach the second-zone name.
				case 9:
					//Terminali Doppi
					return MyRam.DescrizioniLogici[ord];
				case 10:
					//Uscite a onboard su scheda
					return MyRam.DescrizioniUsciteFisse[ord];
				default:
					return "";
			}
		}

		/// <summary>
		/// Returns the fixed type identifier for the third column; ord is ignored, and codes 8 and
		/// 9 share one identifier.
		/// </summary>
		private string CodificaIDTipoIO(int codice, byte ord)
		{
			switch(codice)
			{
				case 1:
					return "300830031";
				case 2:
					return "300830032";
				case 3:
					return "300850022";
				case 4:
					//Espansioni
					return "300830033";
				case 5:
					//Tastiere
					return "300830034";
				case 6:
					//Proxi Card
					return "300830035";
				case 7:
					//Aree
					return "300830036";
				case 8:
					//Terminali
					return "300830037";
				case 9:
					//Terminali Doppi
					return "300830037";
				case 10:
					//Uscite
					return "300830038";
				default:
					return "0";
			} 
		}

		/// <summary>
		/// Sets or clears bit quale of a byte: SetBit(0x05, 1, true) gives 0x07 and SetBit(0x07, 0,
		/// false) gives 0x06. quale must be 0–7; at 8 or more the shifted mask falls out of the
		/// byte and becomes 0.
		/// </summary>
		public static byte SetBit( byte thebyte, byte quale, bool On )
		{
			Byte mask = 1; // Create a mask.
			mask <<= quale; // Move the bit that we are setting to the left.
			if ( On ) // Are we turning it on?
				return (byte)(thebyte | mask); // Use the 'or' operator to flip the value.
			mask = (Byte)~mask; // Not the mask.
			return (byte)(thebyte & mask); // Use the 'and' operator to clear the bit.
		}

		/// <summary>
		/// Picks the byte holding the bit and the bit's place within it: theword 0x0205 with quale
		/// 9 tests bit 1 of the high byte 0x02 and returns true. For the keyboard mask quale stays
		/// below MAX_NUM_TASTIERE, at most 15.
		/// </summary>
		public static bool IsBitSet16(UInt16 theword, byte quale)
		{
			byte b;
			if( quale <= 7 )
			{
				b = (byte)theword; // Leave only low byte
			}
			else
			{
				b = (byte)(theword >> 8);
				quale = (byte)(quale - 8);
			}
			byte mask = 0;
			mask = SetBit(mask, quale, true);
			if((mask & b)==mask)
				return true;
			return false;
		}

		/// <summary>
		/// Same byte-then-bit test across a 64-bit value: quale 18 selects valore &gt;&gt; 16 and
		/// bit 2 of that byte. For the expander and Proxi masks quale stays below 40.
		/// </summary>
		public static bool IsBitSet64( System.UInt64 valore, byte quale )
		{
			byte b;
			if ( quale < 8 )
				b = (byte)valore; // LowByte
			else if ( quale < 16 )
			{
				b = (byte)(valore >> 8);
				quale = (byte)(quale - 8);
			}
			else if ( quale < 24 )
			{
                b = (byte)(valore >> 16);
				quale = (byte)(quale - 16);
			}
			else if ( quale < 32 )
			{
				b = (byte)(valore >> 24);
				quale = (byte)(quale - 24);
			}
			else if ( quale < 40 )
			{
				b = (byte)(valore >> 32);
				quale = (byte)(quale - 32);
			}
			else if ( quale < 48 )
			{
				b = (byte)(valore >> 40);
				quale = (byte)(quale - 40);
			}
			else if ( quale < 56 )
			{
				b = (byte)(valore >> 48);
				quale = (byte)(quale - 48);
			}
			else
			{
				b = (byte)(valore >> 56);
				quale = (byte)(quale - 56);
			}
			byte mask = 0;
			mask = SetBit(mask, quale, true);
			if((mask & b)==mask)
				return true;
			return false; 
		}

		/// <summary>
		/// Fills FileAppoggio from index 0 with one line per exported item and returns 0 on success
		/// or 1 if anything throws, such as an index past the end of FileAppoggio, which the caller
		/// must size for the largest possible count. Order: the two fixed items, configured
		/// expanders, keyboards, Proxi entries, every area, terminals as inputs, fixed outputs,
		/// terminals as outputs.
		/// </summary>
		public byte ExportCentrale(ref string[] FileAppoggio,frmCaricaCentraleCentrale.T_Ram MyRam,globaldatatype _DatiGlobali)
		{
			int j;
			byte i;
			int m;
			byte t;
			byte n;

			try
			{
				j = 0;
				
				// Each line is the number padded to 10 characters, ';', the name padded to 40,
				// ';', the type id right-aligned in 10, then the tail ";''; -1; -1;".
				FileAppoggio[j] = CodificaNumeroIO(1, ((byte)0)).PadRight(10, ' ') + ";" + CodificaNomeIO(MyRam, 1,((byte)0), _DatiGlobali).PadRight(40, ' ') + ";" + CodificaIDTipoIO(1, ((byte)0)).PadLeft(10, ' ') + ";''; -1; -1;";
				j++;
			
				FileAppoggio[j] = CodificaNumeroIO(2, ((byte)0)).PadRight(10, ' ') + ";" + CodificaNomeIO(MyRam, 2, ((byte)0), _DatiGlobali).PadRight(40, ' ') + ";" + CodificaIDTipoIO(2, ((byte)0)).PadLeft(10, ' ') + ";''; -1; -1;";
				j++;

				//i Espansioni		
                for (i = 0; i < MAX_NUM_EXPANDER; i++)
				{
					// Only expanders whose bit is set are listed; expander 2 with its bit set
					// gives number "103" and DescrizioniExpander[2] as name.
					if(IsBitSet64(MyRam.ExpanderConfigurati, i))
					{
						FileAppoggio[j] = CodificaNumeroIO(4, System.Convert.ToInt32(i)).PadRight(10, ' ') + ";" + CodificaNomeIO(MyRam, 4, System.Convert.ToInt32(i), _DatiGlobali).PadRight(40, ' ') + ";" + CodificaIDTipoIO(4, 0).PadLeft(10, ' ') + ";''; -1; -1;";
						j++;
					}
				}

				//i Tastiere		
				for(i = 0; i < MAX_NUM_TASTIERE; i++)
				{
					// Keyboards are tested against the 16-bit mask through IsBitSet16.
					if(IsBitSet16(MyRam.TastiereConfigurate, i))
					{
						FileAppoggio[j] = CodificaNumeroIO(5, System.Convert.ToInt32(i)).PadRight(10, ' ') + ";" + CodificaNomeIO(MyRam, 5, System.Convert.ToInt32(i), _DatiGlobali).PadRight(40, ' ') + ";" + CodificaIDTipoIO(5, 0).PadLeft(10, ' ') + ";''; -1; -1;";
						j++;
					}
				}

				//i Proxy		
				for(i = 0; i < MAX_NUM_PROXI; i++)
				{
					if(IsBitSet64(MyRam.ProxiConfigurati, i))
					{
						FileAppoggio[j] = CodificaNumeroIO(6, System.Convert.ToInt32(i)).PadRight(10, ' ') + ";" + CodificaNomeIO(MyRam, 6, System.Convert.ToInt32(i), _DatiGlobali).PadRight(40, ' ') + ";" + CodificaIDTipoIO(6, 0).PadLeft(10, ' ') + ";''; -1; -1;";
						j++;
					}
				}

				//i Aree		
				for(i = 0; i < MAX_NUM_AREE; i++)
				{
					// Areas have no presence mask, so all MAX_NUM_AREE entries are written.
					FileAppoggio[j] = CodificaNumeroIO(7, System.Convert.ToInt32(i)).PadRight(10, ' ') + ";" + CodificaNomeIO(MyRam, 7, System.Convert.ToInt32(i), _DatiGlobali).PadRight(40, ' ') + ";" + CodificaIDTipoIO(7, 0).PadLeft(10, ' ') + ";''; -1; -1;";
					j++;
				}             

				//i Terminali
				for(m = 0; m < MAX_NUM_TERMINALI_FISICI; m++)
				{
					//Controllo eventuale assenza di terminali
					if(MyRam.VettoreTerminaliFisici[m] != 255)
					{
						// m is the physical position and t the logical terminal it maps to: the
						// number comes from m, the name and type from t. Physical 4 mapped to
						// logical 7 of type 3 in the 515 layout gives "1005" named
						// DescrizioniLogici[7] and "2005" named DescrizioniLogici[27].
						t = MyRam.VettoreTerminaliFisici[m];
						if( (MyRam.Terminali_TipoTerm[t] == (byte)0) || (MyRam.Terminali_TipoTerm[t] == (byte)2) || (MyRam.Terminali_TipoTerm[t] == (byte)3) )
						{
							FileAppoggio[j] = CodificaNumeroIO(8, m).PadRight(10, ' ') + ";" + CodificaNomeIO(MyRam, 8, System.Convert.ToInt32(t), _DatiGlobali).PadRight(40, ' ') + ";" + CodificaIDTipoIO(8, 0).PadLeft(10, ' ') + ";''; -1; -1;";
							j++;

							//Terminale doppio: seconda zona
							if(MyRam.Terminali_TipoTerm[t] == (byte)3)
							{
								FileAppoggio[j] = CodificaNumeroIO(9, m).PadRight(10, ' ') + ";" + CodificaNomeIO(MyRam, 9, t + MAX_NUM_TERMINALI_LOGICI, _DatiGlobali).PadRight(40, ' ') + ";" + CodificaIDTipoIO(9, 0).PadLeft(10, ' ') + ";''; -1; -1;";
								j++;
							}
						}
					}
				}

				//i Uscite fisse su corpo della centrale
				for(m = 0; m < MAX_NUM_USCITE_FISSE; m++)
				{
					// The fixed outputs are listed whether or not they are described, numbered
					// 3001 to 3003.
					FileAppoggio[j] = CodificaNumeroIO(10, m).PadRight(10, ' ') + ";" + CodificaNomeIO(MyRam, 10, System.Convert.ToInt32(m), _DatiGlobali).PadRight(40, ' ') + ";" + CodificaIDTipoIO(10, 0).PadLeft(10, ' ') + ";''; -1; -1;";
					j++;
				}

				//i Terminali usati come uscite
				for(m = 0; m < MAX_NUM_TERMINALI_FISICI; m++)
				{
					//Controllo eventuale assenza di terminali
					if(MyRam.VettoreTerminaliFisici[m] != 255)
					{
						t = MyRam.VettoreTerminaliFisici[m];
						// Types 1 and 2 are listed again as outputs, numbered 3001+m like the
						// fixed outputs and named through code 9, which reads
						// DescrizioniLogici[t]; a type 2 terminal thus appears both as input and
						// as output.
						if(MyRam.Terminali_TipoTerm[t] == (byte)1 || MyRam.Terminali_TipoTerm[t] == (byte)2)
						{
							FileAppoggio[j] = CodificaNumeroIO(10, m).PadRight(10, ' ') + ";" + CodificaNomeIO(MyRam, 9, System.Convert.ToInt32(t), _DatiGlobali).PadRight(40, ' ') + ";" + CodificaIDTipoIO(10, 0).PadLeft(10, ' ') + ";''; -1; -1;";
							j++;
						}
					}
				}
				n = 0;
			}
			catch
			{
				// Any exception ends the export; lines already written stay in FileAppoggio.
				n = 1;
			}
			return n;
		}

		/// <summary>
		/// Checks a connection string without touching the instance: the locals shadow
		/// _TipoConnessione, _Address and porta, and the link is opened and closed at once. Mode
		/// "0", including any string that falls back to it, is reported reachable without opening
		/// anything, and an unknown mode returns false.
		/// </summary>
		public bool TestConnection(string StringaConnessione,string MyPassword)
		{
			byte[] punt;
			byte[] passwd;
			int porta = 0;
			int sockfd = 0;
			string[] MyString;
			string _TipoConnessione = "";
			string _Address = "";
			System.Text.Encoding Encode;
			bool resp = false;

			// Same "mode-address" parsing and fallback as CodificaComunicazione.
			MyString = StringaConnessione.Split('-');
			if(MyString.Length == 2)
			{
				_TipoConnessione = MyString[0].Trim();
				_Address = MyString[1].Trim();
			}
			else
			{
				_TipoConnessione = "0";
				_Address = "COM1";
			}

			switch (_TipoConnessione)
			{
				case "0":
					resp = true;
					break;
				case "1":
					Encode = new System.Text.ASCIIEncoding();
					MyString = _Address.Split(':');
					punt = Encode.GetBytes(MyString[0].Trim());
					if(MyString.Length > 1)
					{
						porta = System.Convert.ToInt32(MyString[1].Trim());
					}
					else
					{
						porta = 5004;
					}
					sockfd = net_sl_open(punt,porta);
					net_sl_close(sockfd);
					// net_sl_close runs even when the open failed; success is a handle greater
					// than 0.
					resp = (sockfd>0);
					break;
				case "2":
					Encode = new System.Text.ASCIIEncoding();
					MyString = _Address.Split(':');
					punt = Encode.GetBytes(MyString[0].Trim().PadRight(250, '\0'));
					passwd = new Byte[16]; 
					passwd = Encode.GetBytes(MyPassword.Trim().PadRight(16,'\0'));
					if(MyString.Length > 1)
					{
						porta = System.Convert.ToInt32(MyString[1].Trim());
					}
					else
					{
						porta = 5004;
					}
					sockfd = open_w(punt , passwd, porta);
					close_w();
					// Success here is an open_w result of 0, the same test ApriConnessione uses
					// before its retry; close_w runs either way.
					resp = (sockfd == 0);
					break;
			}
			return resp;
		}
	}
}
