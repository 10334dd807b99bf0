/*
 * Moves panel settings between the in-memory global image `_SP_RAM` and a panel, using two routes.
 * I/O expansion records and date/time settings are packed into byte buffers and written to panel
 * memory addresses through `this.a.write`. Visible-panel and net-fault masks are read back through
 * `this.a.read`. LAN network, DNS and mailer settings travel as text files: they are built or
 * parsed in the local folder `DatiGlobali.path_data` and moved with `JanusFTP`, which is opened
 * before `getfile`/`sendfile` and closed afterwards. SD card mount and unmount are requested by
 * uploading small marker files, and the transfer methods advance the shared `progress_bar` after
 * `init_pb`.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Janus_SmartLoop;

namespace SmartLookConfig
{
    internal partial class Comm_SmartLoop
    {
	#region Scrive H/H+ in RAM

		/// <summary>
		/// Packs the I/O expansion entry `_NumCentrale` into one buffer: a 20-byte description,
		/// byte 22 set to 128, then six 48-byte line records. The buffer is written to
		/// `_ExpansionIOPrg` on `panel`, then the single trigger byte follows. It returns false as
		/// soon as either write reports zero or less, and true only after both succeed.
		/// </summary>
		public bool ScriviSchedaIO(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
		{
			// The array size must stay 312 and match dimDati below, or the last line record will
			// not fit. Line 5 starts at 24 + 5*48 = 264 and its tipology byte is at 264 + 46 = 310.
			byte[] datiIO = new byte[312];
			int dimDati = 312;
			int dimLinea = 48;
			this.init_pb(312, 0, 0);
			// Spaces are prefilled because `GetBytes` only overwrites as many bytes as the string
			// has, so a short description ends in spaces rather than zeros.
			for (int i = 0; i < 20; i++)
			{
				datiIO[i] = 32; // Spazi in descrizione
			}

				System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
				// ASCII encoding gives one byte per character and turns non-ASCII characters into
				// '?'. The description must stay within 20 characters to remain inside its field.
				asciiEncoding.GetBytes(_SP_RAM.ExpansionIO[_NumCentrale].Descrizione, 0, _SP_RAM.ExpansionIO[_NumCentrale].Descrizione.Length, datiIO, 0);//Copia il primo parametro nel secondo 

			//Copia la descrizione sul buffer
		datiIO[22] = 128; //shorted
			// Line records start right after the header. The offset grows by dimLinea (48) per
			// line, so line j starts at 24 + j*48. For example, line 2 starts at 120.
			int pos = 24;
			for (int j = 0; j < 6; j++)
			{
				// A line tipology of 0 selects the `ByNac` layout and any other value selects the
				// `ByInput` layout. Bytes that neither layout writes keep the zero they got at
				// allocation: bytes 45 and 47 for `ByNac`, and bytes 43 to 45 and 47 for
				// `ByInput`.
				if (_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].tipology == 0)
				{
					for (int k = 0; k < 20; k++)
					{
						datiIO[pos + k] = 32;
					}
					// After the description, the 32-bit `MaskPattern` fills bytes 20 to 23 high
					// byte first. For example, 0x12345678 is stored as 0x12, 0x34, 0x56, 0x78.
					asciiEncoding.GetBytes(_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.Descrizione, 0, _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.Descrizione.Length, datiIO, pos);//Copia il primo parametro nel secondo 
					//Copia la descrizione sul buffer
					datiIO[pos + 20] =  (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.MaskPattern >> 24) & 0xFF));
					datiIO[pos + 21] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.MaskPattern >> 16) & 0xFF));
					datiIO[pos + 22] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.MaskPattern >> 8) & 0xFF));
					datiIO[pos + 23] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.MaskPattern >> 0) & 0xFF));

					// The 16-bit masks, `PointMask` and `Endurance` take two bytes each, high byte
					// first, in bytes 24 to 33. For example, an `OutMaskPanel` of 0x0102 is stored
					// as 0x01 then 0x02.
					datiIO[pos + 24] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.OutMaskPanel >> 8) & 0xFF));
					datiIO[pos + 25] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.OutMaskPanel >> 0) & 0xFF));
					datiIO[pos + 26] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.OutMaskZona_A >> 8) & 0xFF));
					datiIO[pos + 27] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.OutMaskZona_A >> 0) & 0xFF));
					datiIO[pos + 28] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.OutMaskZona_B >> 8) & 0xFF));
					datiIO[pos + 29] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.OutMaskZona_B >> 0) & 0xFF));

					datiIO[pos + 30] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.PointMask >> 8) & 0xFF));
					datiIO[pos + 31] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.PointMask >> 0) & 0xFF));
					datiIO[pos + 32] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.Endurance >> 8) & 0xFF));
					datiIO[pos + 33] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.Endurance >> 0) & 0xFF));
					// The single-byte fields from `GroupPattern` to `LoopTrigger` are copied
					// unchanged into bytes 34 to 44.
					datiIO[pos + 34] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.GroupPattern;
					datiIO[pos + 35] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.OutputOption;
					datiIO[pos + 36] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.FollowSignal;
					datiIO[pos + 37] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.Zona_A;
					datiIO[pos + 38] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.Zona_B;
					datiIO[pos + 39] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.Zona_C;
					datiIO[pos + 40] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.Group1;
					datiIO[pos + 41] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.Group2;
					datiIO[pos + 42] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.Group3;
					datiIO[pos + 43] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.PointTrigger;
					datiIO[pos + 44] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByNac.LoopTrigger;
				}
				else
				{
					for (int l = 0; l < 20; l++)
					{
						datiIO[pos + l] = 32;
					}
					// The input layout also starts with a space-padded 20-byte description. Seven
					// 16-bit masks follow in bytes 20 to 33, each high byte first.
					asciiEncoding.GetBytes(_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.Descrizione, 0, _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.Descrizione.Length, datiIO, pos);//Copia il primo parametro nel secondo 
					//Copia la descrizione sul buffer
					datiIO[pos + 20] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.MaskPanel >> 8) & 0xFF));
					datiIO[pos + 21] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.MaskPanel >> 0) & 0xFF));
					datiIO[pos + 22] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.MaskZona_A >> 8) & 0xFF));
					datiIO[pos + 23] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.MaskZona_A >> 0) & 0xFF));
					datiIO[pos + 24] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.MaskZona_B >> 8) & 0xFF));
					datiIO[pos + 25] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.MaskZona_B >> 0) & 0xFF));
					datiIO[pos + 26] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.AllZones >> 8) & 0xFF));
					datiIO[pos + 27] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.AllZones >> 0) & 0xFF));
					datiIO[pos + 28] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.MaskGroup1 >> 8) & 0xFF));
					datiIO[pos + 29] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.MaskGroup1 >> 0) & 0xFF));
					datiIO[pos + 30] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.MaskGroup2 >> 8) & 0xFF));
					datiIO[pos + 31] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.MaskGroup2 >> 0) & 0xFF));
					datiIO[pos + 32] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.MaskGroup3 >> 8) & 0xFF));
					datiIO[pos + 33] = (byte)(((_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.MaskGroup3 >> 0) & 0xFF));
					// Single-byte input fields fill bytes 34 to 42. The input's own `Tipology`
					// lands at byte 36, separate from the line tipology written at byte 46.
					datiIO[pos + 34] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.InputOption;
					datiIO[pos + 35] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.SpecialAction;
				    datiIO[pos + 36] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.Tipology;
				    datiIO[pos + 37] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.Zona_A;
					datiIO[pos + 38] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.Zona_B;
					datiIO[pos + 39] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.Zona_C;
					datiIO[pos + 40] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.Group1;
					datiIO[pos + 41] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.Group2;
					datiIO[pos + 42] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].ByInput.Group3;
				}
				// This byte is written for both layouts, so each record carries the value that
				// chose how its bytes 0 to 45 were filled.
				datiIO[pos + 46] = _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[j].tipology;
			
				// Advancing by 48 six times ends at 312, exactly the buffer length.
				pos +=dimLinea;
			}
			 //Scrivo il buffer
			int i_Result=this.a.write(ref datiIO, ref dimDati, this.MappaRam._ExpansionIOPrg, panel, _DatiSeriale.TimeOut, this.rewr_delay);
			// A result of zero or less from the first write ends the method before the trigger
			// byte is sent.
			if (i_Result <= 0)
			{
				return false;
			}
			// Only after the whole image has been stored, the value 5 is written as one byte to
			// _ExpansionIORt. dimDati is set to 1 so only datiIO[0] is sent.
			datiIO[0] = 5;
			dimDati = 1;
			i_Result = this.a.write(ref datiIO, ref dimDati, this.MappaRam._ExpansionIORt, panel, _DatiSeriale.TimeOut, this.rewr_delay);
			if (i_Result <= 0)
			{
				return false;
			}
			return true;
		}
		#endregion
		#region Leggi Descrizioni centrali
		/// <summary>
		/// Reads 8 bytes at `_nodeinfo` + 1323 from `panel` into two 32-bit masks. When
		/// `strutturasw` is set, it also reads the tree structure through `LeggiStrutturaAlbero`.
		/// It returns false when the read returns zero or less, or when the tree read fails. Only 8
		/// of the 25600 buffer bytes are requested.
		/// </summary>
		public bool LeggiCentraliInConfigurazione(byte panel, ref uint PanelViewed, ref uint PanelNetfault, ref general_SmartLoop.T_SoftData _SwData, byte struttura, bool strutturasw)
		{
			byte[] dati = new byte[25600];
			int byteDaLeggere = 8;
			int letti = this.a.read(ref dati, ref byteDaLeggere, this.MappaRam._nodeinfo + 1323u, panel, _DatiSeriale.TimeOut, this.rewr_delay, 0);
			if (letti > 0)
			{
				// Both values are little-endian, with byte 0 lowest. For example, bytes 05 00 00
				// 00 give 5 and bytes 00 01 00 00 give 256. The `256u` factors keep the arithmetic
				// unsigned.
				PanelViewed = (dati[3] * 256u * 256u * 256u + dati[2] * 256u * 256u + dati[1] * 256u + dati[0]);
				PanelNetfault = (dati[7] * 256u * 256u * 256u + dati[6] * 256u * 256u + dati[5] * 256u + dati[4]);
				// Without `strutturasw`, the two masks are set and true is returned without the
				// tree read.
				if (strutturasw)
				{
					if (this.LeggiStrutturaAlbero(ref _SwData, panel, struttura))
					{
						return true;
					}
				else
					return false;
				}
				return true;
			}
			else
				return false;
		}
		#endregion
/// <summary>
/// The result reflects only whether an FTP connection to `_DatiSeriale.IPAddress` opens: any
/// exception from open gives false, otherwise the connection is closed and true is returned.
/// </summary>
private bool SD_Card_ispresent()
		{
			JanusFTP jF=new JanusFTP(_DatiSeriale.IPAddress);

			try
			{
				jF.open();
			}
			catch (Exception)
			{
				return false;
			}                  

			jF.close();
			return true;
		}
		#region SDCard mount and umount
		public bool MontaSDCard(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, globaldatatype DatiGlobali)
		{
			int stato;  
			// With `TipoComm` 0, false is returned before any file is created or any connection is
			// made.
			if (_DatiSeriale.TipoComm==0)
			{
				return false;
			}              
			JanusFTP jF=new JanusFTP(_DatiSeriale.IPAddress);
				
			// An exception from open is caught and ignored, so the upload below is still attempted
			// and its status decides the result.
			try
			{
				jF.open();
			}
			catch (Exception)
			{
			}                

			//Creo il file per il mounting          
			StreamWriter str_mount=new StreamWriter(new FileStream(DatiGlobali.path_data+"mount", FileMode.Create, FileAccess.Write));
			// The marker's content is the single character "0". It is written locally under
			// `path_data` and then uploaded.
			str_mount.Write("0");
			str_mount.Close();
			
			// A negative status from `sendfile` returns false, and close is reached only on
			// success.
			stato=jF.sendfile(DatiGlobali.path_data+"mount", "/var/tmp", 0);
			if (stato<0)
				return false;						
			jF.close();
			
			return true;
		}

		/// <summary>
		/// Follows the same steps as `MontaSDCard`, but the uploaded marker file is named umount
		/// instead of mount.
		/// </summary>
		public bool SmontaSDCard(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, globaldatatype DatiGlobali)
		{
			int stato;              
			if (_DatiSeriale.TipoComm==0)
			{
				return false;
			}              
			JanusFTP jF=new JanusFTP(_DatiSeriale.IPAddress);
				
			try
			{
				jF.open();
			}
			catch (Exception)
			{
			}                

			//Creo il file per lo smontaggio          
			StreamWriter str_mount=new StreamWriter(new FileStream(DatiGlobali.path_data+"umount", FileMode.Create, FileAccess.Write));
			str_mount.Write("0");
			str_mount.Close();
			
			stato=jF.sendfile(DatiGlobali.path_data+"umount", "/var/tmp", 0);
			if (stato<0)
				return false;						
			jF.close();
			
			return true;
		}


		#endregion

		#region Lettura/Scrittura configurazione scheda LAN
       
		/// <summary>
		/// Downloads net.eth0 and resolv.conf.def, both required, plus smist.ini. It parses the
		/// first two with regular expressions into `SchedeEthernet[panel]`, then reads mailer,
		/// IP-target and action settings from smist.ini. Finally it reopens FTP to fetch up to 50
		/// body files. `init_pb(54)` covers the three configuration files plus the 50 bodies.
		/// </summary>
		public bool LeggiSchedaLAN(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte panel, globaldatatype DatiGlobali)
		{   
			int stato;
			if (_DatiSeriale.TipoComm==0)
			{
				return false;
			}              
			JanusFTP jF=new JanusFTP(_DatiSeriale.IPAddress);
				
			try
			{
				jF.open();
			}
			catch (Exception)
			{
			}                

			init_pb(54,0,0);

			//Dowload del file Congifurazione Scheda Lan
				stato=jF.getfile("net.eth0", "/etc/conf.d", DatiGlobali.path_data + "/net.eth0",0);
				// A negative status from either of the first two downloads closes the connection
				// and returns false. The smist.ini download's status is not checked.
				if (stato<0)
				{
					jF.close();
					return false;
				}
				progress_bar.Value=progress_bar.Value+1;
				progress_bar.Refresh();
				stato=jF.getfile("resolv.conf.def", "/etc", DatiGlobali.path_data + "/resolv.conf.def",0);
				if (stato<0)
				{
					jF.close();
					return false;
				}
				progress_bar.Value=progress_bar.Value+1;
				progress_bar.Refresh();
				jF.getfile("smist.ini", "/etc/mailer", DatiGlobali.path_data + "/smist.ini",0);                            
				progress_bar.Value=progress_bar.Value+1;                
				progress_bar.Refresh();
				jF.close();

			//Scansione del file di configurazione locale
				StreamReader str = new StreamReader(new FileStream(DatiGlobali.path_data + "net.eth0", FileMode.Open, FileAccess.Read));
				string riga = str.ReadToEnd();
				StreamReader str_dns = new StreamReader(new FileStream(DatiGlobali.path_data + "resolv.conf.def", FileMode.Open, FileAccess.Read));
				string riga_dns = str_dns.ReadToEnd();
				str.Close();
				str_dns.Close();

				// In these patterns the dot between groups is unescaped, so it matches any
				// character. `Match.ToString` yields the whole matched text, or an empty string on
				// no match, which then becomes the stored field. For example, the text IP=
				// followed by a quoted dotted number is reduced to the bare dotted number.
				string str_ip="IP=\"(\\d+).(\\d+).(\\d+).(\\d+)\"";
				string str_mask="NETMASK=\"(\\d+).(\\d+).(\\d+).(\\d+)\"";
				string str_gate="GATEWAY=\"(\\d+).(\\d+).(\\d+).(\\d+)\"";
				string str_prot="BOOTPROTO=\"([a-zA-Z]+)\"";
				string str_dns1="nameserver (\\d+).(\\d+).(\\d+).(\\d+)";

				//Lettura del IP dal file di configurazione
				Match m_ip = Regex.Match(riga, str_ip);
				_SP_RAM.SchedeEthernet[panel].IP_Address=m_ip.ToString().Replace("\"","").Replace("IP=","");
				//Lettura del Netmask dal file di configurazione
				Match m_mask = Regex.Match(riga, str_mask);                
				_SP_RAM.SchedeEthernet[panel].NetMask=m_mask.ToString().Replace("\"","").Replace("NETMASK=","");
				//Lettura del Gateway dal file di configurazione
				Match m_gate = Regex.Match(riga, str_gate);
				_SP_RAM.SchedeEthernet[panel].Gateway=m_gate.ToString().Replace("\"","").Replace("GATEWAY=","");
				//Lettura del NameServer dal file di configurazione
				Match m3 = Regex.Match(riga_dns, str_dns1);
				_SP_RAM.SchedeEthernet[panel].DNS=m3.ToString().Replace("\"","").Replace("nameserver ","");
				//Lettura del Protocollo di comunicazione dal file di configurazione
				Match m5 = Regex.Match(riga, str_prot);       
				// Only an exact lowercase "dhcp" sets `Protocollo` to 1. Any other value, or no
				// match, sets it to 0.
				if (m5.ToString().Replace("\"","").Replace("BOOTPROTO=","")=="dhcp")
					_SP_RAM.SchedeEthernet[panel].Protocollo=1;
				else
					_SP_RAM.SchedeEthernet[panel].Protocollo=0;
				
				//Lettura del file di configurazione
				IniFile ini=new IniFile(DatiGlobali.path_data + "/smist.ini");
				   // A non-numeric port makes `Convert.ToInt32` throw. The catch then clears
				   // server, port and from, while user and pass keep whatever they held before
				   // this call because they were never reached.
				   try
					{
						_SP_RAM.SchedeEthernet[panel].server=ini.IniReadValue("connection","server");
						_SP_RAM.SchedeEthernet[panel].port=Convert.ToInt32(ini.IniReadValue("connection","port"));
						_SP_RAM.SchedeEthernet[panel].from=ini.IniReadValue("connection","from");
						_SP_RAM.SchedeEthernet[panel].MailServerNomeUtente=ini.IniReadValue("connection","user");
						_SP_RAM.SchedeEthernet[panel].MailServerPassword=ini.IniReadValue("connection","pass");
					}
					catch
					{
						_SP_RAM.SchedeEthernet[panel].server="";
						_SP_RAM.SchedeEthernet[panel].port=0;
						_SP_RAM.SchedeEthernet[panel].from="";
					}
					
				// The connection was closed after the first downloads, so it is reopened here.
				// Unlike the first open, an exception here is not caught.
				jF.open();
				for (int i=0;i<50;i++)
				{                                
					string cont="";
					// The index becomes a two-digit suffix: 7 gives "07" and 23 gives "23".
					if (i<10)
						cont="0"+i.ToString();
					else
						cont=cont+i.ToString();

					// Only a status of 0 loads the body text. When the download fails, `obj` keeps
					// its previous value.
					if (jF.getfile("body"+cont, "/etc/mailer", DatiGlobali.path_data + "/body"+cont,1)==0)
					{
						StreamReader str_obj = new StreamReader(new FileStream(DatiGlobali.path_data + "body"+cont, FileMode.Open, FileAccess.Read));
						_SP_RAM.SchedeEthernet[panel].AzioniPrg[i].obj=str_obj.ReadToEnd();
						str_obj.Close();
					}
					progress_bar.Value=progress_bar.Value+1;
					progress_bar.Refresh();
					_SP_RAM.SchedeEthernet[panel].AzioniPrg[i].file=ini.IniReadValue ("email"+cont,"file");                        
					string mail=ini.IniReadValue ("email"+cont,"addr");
					string [] email;
					
					// Addresses are comma separated. Each one is trimmed and stored by position,
					// so two entries fill `emails[0]` and `emails[1]` and later slots keep their
					// old values. An empty addr value still yields one empty entry.
					email=mail.Split(',');
					for (int j=0;j<email.Length;j++)
					{
						_SP_RAM.SchedeEthernet[panel].AzioniPrg[i].emails[j]=email[j].Trim();
						
					}                       
					
					_SP_RAM.SchedeEthernet[panel].AzioniPrg[i].subj=ini.IniReadValue("email"+cont,"subj");                                            
					// This loop does not depend on `i`, so each of the 50 passes reads the same
					// twenty ipNN sections into the same fields.
					for(int j=0;j<20;j++)
					{
						string cont2="";
						if (j<10)
							cont2="0"+j.ToString();
						else
							cont2=cont2+j.ToString();

						_SP_RAM.SchedeEthernet[panel].ip[j]=ini.IniReadValue("ip"+cont2,"addr");
						// A proto of "udp" in any letter case gives 1, and anything else, tcp or
						// missing, gives 0.
						if (ini.IniReadValue("ip"+cont2,"proto").ToLower()=="udp")
							_SP_RAM.SchedeEthernet[panel].protocollo[j]=1;
						else
							_SP_RAM.SchedeEthernet[panel].protocollo[j]=0;
						// A missing or non-numeric port is stored as 0.
						try
						{
							_SP_RAM.SchedeEthernet[panel].porta[j]=Convert.ToInt32(ini.IniReadValue("ip"+cont2,"port"));
						}
						catch
						{
							_SP_RAM.SchedeEthernet[panel].porta[j]=0;
						}                            
					}

					for (int j=0;j<20;j++)
					{
						string cont2="";
						if (j<10)
							cont2="0"+j.ToString();
						else
							cont2=cont2+j.ToString();

						// The comNN section has one key per IP target: "yes" in any case marks
						// target `j` for action `i` with 1, anything else with 0.
						string _val= ini.IniReadValue("com"+cont,"ip"+cont2);
						if (_val.ToLower()=="yes")
							_SP_RAM.SchedeEthernet[panel].AzioniPrg[i].ip[j]=1;
						else
							_SP_RAM.SchedeEthernet[panel].AzioniPrg[i].ip[j]=0;
					}
				}      

				jF.close();                                  
			
			return true;
		}       

		/// <summary>
		/// Builds every file locally first (the two DNS files, net.eth0, smist.ini and fifty body
		/// files), then uploads them. The first failed upload among the four configuration files
		/// returns false. When `resetta` is set, a reset marker is sent after everything else.
		/// </summary>
		public bool ScriviSchedaLAN(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte panel, globaldatatype DatiGlobali, bool resetta)
		{ int stato;
			// The same one-line nameserver text is written to both files. They are uploaded to
			// different remote folders below.
			StreamWriter dns = new StreamWriter(new FileStream(DatiGlobali.path_data + "resolv.conf", FileMode.Create, FileAccess.Write));
			StreamWriter dnsdef = new StreamWriter(new FileStream(DatiGlobali.path_data + "resolv.conf.def", FileMode.Create, FileAccess.Write));
			string dns_str="nameserver "+_SP_RAM.SchedeEthernet[panel].DNS+"\n";
			dns.Write(dns_str);
			dnsdef.Write(dns_str);
			dns.Close();
			dnsdef.Close();
			string protocollo="";
			
			//Scrivo il file di configurazione
			if (_SP_RAM.SchedeEthernet[panel].Protocollo==1)
				protocollo="dhcp";
			else
				protocollo="none";
			
			string ibrd="";
			string [] ip=new string[4];
			string [] mask=new string[4];
			string IP= _SP_RAM.SchedeEthernet[panel].IP_Address;
			ip=IP.Split('.');
			string net =_SP_RAM.SchedeEthernet[panel].NetMask;
			mask = net.Split('.');
			// The broadcast address is built octet by octet as ip OR the inverted mask byte. For
			// example, ip octet 10 with mask octet 240 gives 10 OR 15 = 15, and a mask octet "0"
			// gives 255 directly. If either string has fewer than four parts, `ibrd` stays empty.
			// Non-numeric parts parse as 0.
			for(int i = 0 ; i < 4 && ip.Length >= 4 && mask.Length >= 4 ; i++ )
			{
				if(mask[i]=="0")
				{
					if (ibrd=="")
						ibrd="255";
					else
						ibrd=ibrd+".255";
				}
				else
				{
					int ipb, maskb;
					int.TryParse(ip[i], out ipb);
					int.TryParse(mask[i], out maskb);
					if (ibrd=="")
						ibrd=(ipb | (~maskb & 255)).ToString();
					else
						ibrd=ibrd+"."+(ipb | (~maskb & 255)).ToString();
				}
			}

			// Each value is quoted and each line ends in "\n". This is the same form the regular
			// expressions in `LeggiSchedaLAN` expect for IP, NETMASK, GATEWAY and BOOTPROTO.
			string content=("BOOTPROTO=\""+protocollo+"\"\n"+"DHCP_CLIENT=\"/sbin/udhcpc -i eth0\"\nMEDIA=\"auto\"\nIP=\""+_SP_RAM.SchedeEthernet[panel].IP_Address+"\"\nNETMASK=\""+_SP_RAM.SchedeEthernet[panel].NetMask+"\"\nBROADCAST=\""+ibrd+"\"\nGATEWAY=\""+_SP_RAM.SchedeEthernet[panel].Gateway+"\"\n");
			StreamWriter str = new StreamWriter(new FileStream(DatiGlobali.path_data + "net.eth0", FileMode.Create, FileAccess.Write));
			str.Write(content); 
			str.Close();

			//File Configurazione SMTP
			IniFile ini=new IniFile(DatiGlobali.path_data + "/smist.ini");
			// The port is stored as decimal text, which `LeggiSchedaLAN` turns back into a number
			// with `Convert.ToInt32`.
			ini.IniWriteValue("connection","server",_SP_RAM.SchedeEthernet[panel].server);
			ini.IniWriteValue("connection","port",_SP_RAM.SchedeEthernet[panel].port.ToString());
			ini.IniWriteValue("connection","from",_SP_RAM.SchedeEthernet[panel].from);
			// User and password are written only when a user name is set; otherwise they are removed.
			if (_SP_RAM.SchedeEthernet[panel].MailServerNomeUtente!="")
			{
				ini.IniWriteValue("connection","user",_SP_RAM.SchedeEthernet[panel].MailServerNomeUtente);
				ini.IniWriteValue("connection","pass",_SP_RAM.SchedeEthernet[panel].MailServerPassword);				
			}
			else
			{
				ini.IniWriteValue("connection","user",null);
				ini.IniWriteValue("connection","pass",null);
			}
			//Configuro i 20 indirizzi IP
			for (int y=0;y<20;y++)
			{
				string cont="";
				if (y<10)
					cont="0"+y.ToString();
				else
					cont=cont+y.ToString();

				// A `protocollo` value of 0 writes tcp and any other value writes udp, which the
				// reader maps back to 0 and 1.
				ini.IniWriteValue("ip"+cont,"addr",_SP_RAM.SchedeEthernet[panel].ip[y]);
				ini.IniWriteValue("ip"+cont,"port",_SP_RAM.SchedeEthernet[panel].porta[y].ToString());

				if (_SP_RAM.SchedeEthernet[panel].protocollo[y]==0)
					ini.IniWriteValue("ip"+cont,"proto","tcp");
				else
					ini.IniWriteValue("ip"+cont,"proto","udp");
			}


			//Configuro le azioni programmabili
			for (int y=0;y<50;y++)
			{
				string cont="";
				if (y<10)
					cont="0"+y.ToString();
				else
					cont=cont+y.ToString();

				string indirizzi="";
				// Non-empty trimmed addresses are joined with ", ", and the trailing two
				// characters are cut below. For example, two addresses A and B give "A, B, " and
				// then "A, B". Because the test requires length over 3, a single one-character
				// address ("x, ", length 3) is treated as no address.
				for (int j=0;j< _SP_RAM.SchedeEthernet[panel].AzioniPrg[y].emails.Length;j++)
				{
					if (_SP_RAM.SchedeEthernet[panel].AzioniPrg[y].emails[j].Trim().Length!=0)
						indirizzi=indirizzi+_SP_RAM.SchedeEthernet[panel].AzioniPrg[y].emails[j].Trim()+", ";
				}
				
				// With no address, the string is empty and the addr/file/subj keys of this action
				// are removed. The com section is still written.
				if (indirizzi.Length>3)
				{
					indirizzi=indirizzi.Remove(indirizzi.Length-2,2);

					ini.IniWriteValue("email"+cont,"addr",indirizzi);
					// An empty `file` value removes the key instead of writing an empty one.
					if (_SP_RAM.SchedeEthernet[panel].AzioniPrg[y].file.Length!=0)
						ini.IniWriteValue("email"+cont,"file",_SP_RAM.SchedeEthernet[panel].AzioniPrg[y].file);
					else
						ini.IniWriteValue("email"+cont,"file",null);
					ini.IniWriteValue("email"+cont,"subj",_SP_RAM.SchedeEthernet[panel].AzioniPrg[y].subj);
				}
				else
				{
					ini.IniWriteValue("email"+cont,"addr",null);
					ini.IniWriteValue("email"+cont,"file",null);
					ini.IniWriteValue("email"+cont,"subj",null);
				}
				
				for (int j=0;j<20;j++)
				{
					string cont2="";
					if (j<10)
						cont2="0"+j.ToString();
					else
						cont2=cont2+j.ToString();

					// Only the value 1 writes yes. Any other value writes no, matching the
					// reader's yes test.
					if (_SP_RAM.SchedeEthernet[panel].AzioniPrg[y].ip[j]==1)
						ini.IniWriteValue("com"+cont,"ip"+cont2,"yes");
					else
						ini.IniWriteValue("com"+cont,"ip"+cont2,"no");
				}
				// A body file is written for each of the 50 actions, even when the action has no
				// text.
				StreamWriter str_body = new StreamWriter(new FileStream(DatiGlobali.path_data + "body"+cont, FileMode.Create, FileAccess.Write));
				str_body.Write(_SP_RAM.SchedeEthernet[panel].AzioniPrg[y].obj);
				str_body.Close();
			}
			JanusFTP jF=new JanusFTP(_DatiSeriale.IPAddress);
			
			// An open exception is ignored here as well, and the upload statuses below decide the
			// result.
			try
			{
				jF.open();
			}
			catch (Exception)
			{
			}                
			

			// The range 54 equals the four configuration files plus 50 body files sent below.
			init_pb(54,0,0);
			// Uploads run in a fixed order: net.eth0, resolv.conf, resolv.conf.def, then
			// smist.ini. The first negative status ends the method with false, and the files after
			// it are not sent.
			stato=jF.sendfile(DatiGlobali.path_data + "net.eth0", "/etc/conf.d",0);
			if (stato<0)
				return false;	
			progress_bar.Value=progress_bar.Value+1;
			progress_bar.Refresh();

			stato=jF.sendfile(DatiGlobali.path_data + "resolv.conf", "/var/lib",0);
			if (stato<0)
				return false;	
			progress_bar.Value=progress_bar.Value+1;
			progress_bar.Refresh();

			stato=jF.sendfile(DatiGlobali.path_data + "resolv.conf.def", "/etc",0);
			if (stato<0)
				return false;	
			progress_bar.Value=progress_bar.Value+1;
			progress_bar.Refresh();

			stato=jF.sendfile(DatiGlobali.path_data + "smist.ini", "/etc/mailer",0);
			if (stato<0)
				return false;	
			progress_bar.Value=progress_bar.Value+1;
			progress_bar.Refresh();

			for (int i=0;i<50;i++)
			{
				string cont="";
				if (i<10)
					cont="0"+i.ToString();
				else
					cont=cont+i.ToString();
				// The body uploads' statuses are not checked, so a failed body does not change the
				// result.
				jF.sendfile(DatiGlobali.path_data + "body"+cont, "/etc/mailer",0);
				progress_bar.Value=progress_bar.Value+1;
				progress_bar.Refresh();
			}
			// The reset marker, containing "RESET", is uploaded only after all configuration
			// files, and only when `resetta` is true.
			if (resetta)
			{
				StreamWriter str_reset = new StreamWriter(new FileStream(DatiGlobali.path_data + "reset", FileMode.Create, FileAccess.Write));
				str_reset.Write("RESET");
				str_reset.Close();   
				stato=jF.sendfile(DatiGlobali.path_data + "reset", "/var/tmp",0);
				if (stato<0)
					return false;	

			}
			jF.close();
			return true;
		}
		#endregion

		#region DataOra
		//Scrive Data / Ora
		public int ScriviDataOra(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte i)
		{
			// Writes date and time settings to the node at `LoggerFilters[i].nodeinfo_address`. It
			// writes the time-keeper flag, the time mode, seconds since 2000, then the
			// daylight-saving table. It returns the negated node address only when the flag write
			// returns -2, after closing `a`. Otherwise it returns 0, and the other write results
			// are not checked.
			byte[] buffer = new byte[256];
			int dimDati = 1;
			int i_Result;
			// The flag write is skipped for address 0, but the remaining writes still go out with
			// that address.
			if (_SP_RAM.LoggerFilters[i].nodeinfo_address != 0)
			{
				
				// The flag is 85 when this node is the system's time keeper and 0 otherwise.
				if (_SP_RAM.Sistema.DataOra.TimeKeeper==_SP_RAM.LoggerFilters[i].nodeinfo_address)
					buffer[0] = 85;
				else
					buffer[0] = 0;
				dimDati = 1;
				i_Result = this.a.write(ref buffer, ref dimDati, this.MappaRam._time_keeper, _SP_RAM.LoggerFilters[i].nodeinfo_address, _DatiSeriale.TimeOut, this.rewr_delay);
				if (i_Result == -2)
				{
					a.close();
					return -_SP_RAM.LoggerFilters[i].nodeinfo_address;
				}
			}
			dimDati = 1;
			buffer[0] = _SP_RAM.Sistema.DataOra.Panel_time_mode;
			i_Result = this.a.write(ref buffer, ref dimDati, this.MappaRam._Panel_Time_Mode, _SP_RAM.LoggerFilters[i].nodeinfo_address, _DatiSeriale.TimeOut, this.rewr_delay);
			dimDati = 4;
			// The seconds count is stored high byte first: 0x01020304 is sent as 01 02 03 04.
			buffer[0] = (byte)(((ulong)_SP_RAM.Sistema.DataOra.Secondidal2000 >> 24) & 255UL);
			buffer[1] = (byte)(((ulong)_SP_RAM.Sistema.DataOra.Secondidal2000 >> 16) & 255UL);
			buffer[2] = (byte)(((ulong)_SP_RAM.Sistema.DataOra.Secondidal2000 >> 8) & 255UL);
			buffer[3] = (byte)(((ulong)_SP_RAM.Sistema.DataOra.Secondidal2000 >> 0) & 255UL);
			i_Result = this.a.write(ref buffer, ref dimDati, this.MappaRam._SecondiDal2000, _SP_RAM.LoggerFilters[i].nodeinfo_address, _DatiSeriale.TimeOut, this.rewr_delay);
			// 82 bytes are 2 header bytes plus ten entries of 8 bytes. Entry `j` starts at 2 +
			// 8·j, so entry 3 starts at byte 26.
			dimDati = 82;
			buffer[0] = _SP_RAM.Sistema.DataOra.OraLegale.oralegale;
			buffer[1] = _SP_RAM.Sistema.DataOra.OraLegale.OraInizioFine;
			int pos = 0;
			for (int j = 0; j < 10; j++)
			{
				buffer[2 + pos] = _SP_RAM.Sistema.DataOra.OraLegale.TabellaOraLegale[j].GiornoInizio;
				buffer[3 + pos] = _SP_RAM.Sistema.DataOra.OraLegale.TabellaOraLegale[j].MeseInizio;
				buffer[4 + pos] = _SP_RAM.Sistema.DataOra.OraLegale.TabellaOraLegale[j].AnnoInizio;
				buffer[5 + pos] = _SP_RAM.Sistema.DataOra.OraLegale.TabellaOraLegale[j].OraInizio;
				buffer[6 + pos] = _SP_RAM.Sistema.DataOra.OraLegale.TabellaOraLegale[j].GiornoFine;
				buffer[7 + pos] = _SP_RAM.Sistema.DataOra.OraLegale.TabellaOraLegale[j].MeseFine;
				buffer[8 + pos] = _SP_RAM.Sistema.DataOra.OraLegale.TabellaOraLegale[j].AnnoFine;
				buffer[9 + pos] = _SP_RAM.Sistema.DataOra.OraLegale.TabellaOraLegale[j].OraFine;
				pos += 8;
			}
			i_Result = this.a.write(ref buffer, ref dimDati, this.MappaRam._OraLegale, _SP_RAM.LoggerFilters[i].nodeinfo_address, _DatiSeriale.TimeOut, this.rewr_delay);
			return 0;
		}
	#endregion
    }
}
