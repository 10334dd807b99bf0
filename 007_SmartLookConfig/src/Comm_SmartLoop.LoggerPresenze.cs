/*
 * Decodes fixed-layout byte blocks, filled by calls to a.read at MappaRam addresses plus fixed
 * offsets, into fields of _SP_RAM, logger element arrays and string lists, and encodes the same
 * fields into blocks handed to a.write. Multi-byte values are big-endian throughout. The per-panel
 * nodeinfo_address, which among these methods only LeggiHornet sets, is the target address used by
 * LeggiDataOra, LeggiZoneCoincidenti, ScriviZoneCoincidenti and ScriviFestivi, so it has to be
 * filled for each panel first. Readers generally report failure when a result is zero or less, and
 * each writer mirrors the layout of its reader.
 */
using System;
using System.Collections;

namespace SmartLookConfig
{
	/// <summary>
	/// Descrizione di riepilogo per Comm_SmartLoop.
	/// </summary>
	internal partial class Comm_SmartLoop
	{
		/// <summary>
		/// Picks a node, then reads four blocks from it. Every present panel with a nonzero
		/// nodeinfo_address is asked for one byte at _time_keeper. The loop does not stop on a
		/// match, so the last panel whose byte equals 85 wins. If no panel matches, addr stays 0
		/// and all later reads go to address 0. Only the four-byte read at _SecondiDal2000 decides
		/// the return value.
		/// </summary>
		public bool LeggiDataOra(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM)
		{
			byte[] ora=new byte[256];
			int	n,result;
			int	addr = 0;

			for(int p=0;p<30;p++)
			{
				if((_SP_RAM.ConfigurazionePannelli[p].IsPresente) && (_SP_RAM.LoggerFilters[p].nodeinfo_address!=0))
				{
					// Cleared before each read so that a value left from an earlier panel's read
					// cannot match 85 again.
					ora[0]=0;
					n=1;
					result=a.read(ref ora,ref n,MappaRam._time_keeper,_SP_RAM.LoggerFilters[p].nodeinfo_address, _DatiSeriale.TimeOut, rewr_delay, 0);
					if (ora[0] == 85)
					{
						addr=_SP_RAM.LoggerFilters[p].nodeinfo_address;
					}
				}
			}
			_SP_RAM.Sistema.DataOra.TimeKeeper=(byte)addr;
			n=4;
			result=a.read(ref ora,ref n,MappaRam._SecondiDal2000, (byte)addr, _DatiSeriale.TimeOut, rewr_delay, 0);
			if (result <= 0)
			{
				return false;
			}
			_SP_RAM.Sistema.DataOra.Secondidal2000 = 0;
			// Big-endian assembly of the four bytes: for 00 01 00 02 the total is 65536 + 2 =
			// 65538.
			_SP_RAM.Sistema.DataOra.Secondidal2000 += (ulong)(ora[0] * 256 * 256 * 256);
			_SP_RAM.Sistema.DataOra.Secondidal2000 += (ulong)(ora[1] * 256 * 256);
			_SP_RAM.Sistema.DataOra.Secondidal2000 += (ulong)(ora[2] * 256);
			_SP_RAM.Sistema.DataOra.Secondidal2000 += ora[3];

			n=1;
			result=a.read(ref ora,ref n,MappaRam._Panel_Time_Mode, (byte)addr, _DatiSeriale.TimeOut, rewr_delay, 0);
			_SP_RAM.Sistema.DataOra.Panel_time_mode=ora[0];
			
			// 82 bytes: bytes 0 and 1 go to the two flags, then ten 8-byte table entries fill
			// bytes 2 to 81.
			n=82;
			result=a.read(ref ora,ref n,MappaRam._OraLegale, (byte)addr, _DatiSeriale.TimeOut, rewr_delay, 0);
			_SP_RAM.Sistema.DataOra.OraLegale.oralegale        = ora[0];
			_SP_RAM.Sistema.DataOra.OraLegale.OraInizioFine    = ora[1];
			int	j=0;
			// Entry i starts at byte 2 + 8*i, with its eight bytes in the field order below; entry
			// 3, for example, uses bytes 26 to 33.
			for(int i=0;i<10;i++)
			{
				_SP_RAM.Sistema.DataOra.OraLegale.TabellaOraLegale[i].GiornoInizio =ora[2+j];
				_SP_RAM.Sistema.DataOra.OraLegale.TabellaOraLegale[i].MeseInizio   =ora[3+j];
				_SP_RAM.Sistema.DataOra.OraLegale.TabellaOraLegale[i].AnnoInizio   =ora[4+j];
				_SP_RAM.Sistema.DataOra.OraLegale.TabellaOraLegale[i].OraInizio    =ora[5+j];
				_SP_RAM.Sistema.DataOra.OraLegale.TabellaOraLegale[i].GiornoFine   =ora[6+j];
				_SP_RAM.Sistema.DataOra.OraLegale.TabellaOraLegale[i].MeseFine     =ora[7+j];
				_SP_RAM.Sistema.DataOra.OraLegale.TabellaOraLegale[i].AnnoFine     =ora[8+j];
				_SP_RAM.Sistema.DataOra.OraLegale.TabellaOraLegale[i].OraFine      =ora[9+j];
				j+=8;
			}
			return true;
		}

		/// <summary>
		/// Rebuilds the shared-zone groups from a 300-byte table read at node 0, then refreshes
		/// each present panel's broadcast flag. The table holds 60 records of 5 bytes: two
		/// panel/zone pairs and a flag byte whose bit 0 opens a new group. Each pair is kept as
		/// panel*256+zone in its group's list, without duplicates. If reading any panel's flag
		/// fails, the method returns false, and earlier panels keep their updated values.
		/// </summary>
		public bool LeggiZoneCoincidenti(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM)
		{
			byte[] zone	= new byte[300];
			byte[] ZoneCoincidenti	= new byte[1];
			int				n,result;

			n=300;
			result=a.read(ref zone,ref n,MappaRam._LinkZoneCondivise,(byte)0, _DatiSeriale.TimeOut, rewr_delay, 0);
			if (result <= 0)
			{
				return false;
			}
			
			int            j=-1, k=0;
			ArrayList[]     am;
			
			am = new ArrayList[60];
			
			for (int i = 0; i < 60; i++)
			{
				am[i] = new ArrayList();
			}

			for (int i = 0; i < 60; i++)
			{
				// A record opens a new group only when bit 0 is set, fewer than 60 groups exist
				// and at least one of its two panel bytes is not 0xFF; otherwise its pairs join
				// the current group. Once 60 groups exist, later opening records also join group
				// 59.
				if ((zone[k+4] & 0x1) == 0x1)
				{
					if ((j < 60-1))
					{
						if ((zone[k] != (byte)0xff) || (zone[k+2] != (byte)0xff))
						{
							j++;
						}
					}
				}
				// j can be -1 here only on the first record, so a table whose first record opens
				// no group yields no groups, and no link slots in _SP_RAM are changed.
				if (j == -1)
				{
					break;
				}

				uint		p;
				
				// A pair whose panel byte is 0xFF gives a p of 65280 or more and is dropped; panel
				// 3, zone 17 gives 3*256+17 = 785.
				p=(uint)zone[k] * 256 + zone[k + 1];
				if ((!am[j].Contains(p)) && (p<65280))
				{
					am[j].Add(p);
				}

				p=(uint)zone[k + 2] * 256 + zone[k + 3];
				if ((!am[j].Contains(p))&&(p<65280))
				{
					am[j].Add(p);
				}

				k += 5;
			}

			// Only groups 0..j, and only the first Count links of each, are written; all other
			// LinkZoneCondivise slots keep their previous contents. Panel is the high byte and
			// Zona the low byte, so 785 splits back into 3 and 17.
			for (int i = 0; i <= j; i++)
			{
				for (int l = 0; l < am[i].Count; l++)
				{
					uint t = (uint)am[i][l];
					_SP_RAM.Sistema.LinkZoneCondivise[i].Link[l].Panel = (byte)(t >> 8);
					_SP_RAM.Sistema.LinkZoneCondivise[i].Link[l].Zona  = (byte)(uint)am[i][l];
				}
			}
			
			for(int i=0;i<30;i++)
			{
				if(_SP_RAM.ConfigurazionePannelli[i].IsPresente)
				{
					n=1;
					result=a.read(ref ZoneCoincidenti,ref n,MappaRam._EnaBroadcastGroupsStatus,_SP_RAM.LoggerFilters[i].nodeinfo_address, _DatiSeriale.TimeOut, rewr_delay, 0);
					if (result <= 0)
					{
						return false;
					}
					// Convert.ToByte on a bool stores 1 for any nonzero byte and 0 otherwise.
					_SP_RAM.ConfigurazionePannelli[i].EnaBroadcastGroupStatus=Convert.ToByte(ZoneCoincidenti[0]!=0);
				}
			}
			return true;
		}

		/// <summary>
		/// Encodes the groups in _SP_RAM into the same 5-byte record table that
		/// LeggiZoneCoincidenti decodes. It writes that table to panel cent's node address, then
		/// writes that panel's broadcast flag. A result of -2 from the table write calls a.close
		/// and returns the negated node address; every other path returns 0.
		/// </summary>
		public int ScriviZoneCoincidenti(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM,byte cent)
		{
			byte[] zone	= new byte[300];
			byte[] ZoneCoincidenti	= new byte[1];
			int	n,result;

			n=300;
			// Unused records stay all 0xFF: both panel bytes are 0xFF, so a reader opens no group
			// and keeps no pairs from them.
			for(int h=0;h<300;h++)
			{
				zone[h]=(byte)0xff;
			}
			int	j=0;
			bool first;
			for(int	i=0;i<_SP_RAM.Sistema.LinkZoneCondivise.Length;i++)
			{
				first=true;
				// Within a group, links are taken until the first Panel of 0xFF, and every
				// unordered pair of them becomes one record: links A, B and C give A-B, A-C and
				// B-C. A group with a single link produces no record. The 300-byte buffer holds 60
				// records; more pairs than that would index past its end.
				for(int k=0;k<_SP_RAM.Sistema.LinkZoneCondivise[i].Link.Length;k++)
				{
					if (_SP_RAM.Sistema.LinkZoneCondivise[i].Link[k].Panel == (byte)0xff)
					{
						break;
					}
					
					for(int l=k+1;l<_SP_RAM.Sistema.LinkZoneCondivise[0].Link.Length;l++)
					{
						if (_SP_RAM.Sistema.LinkZoneCondivise[i].Link[l].Panel == (byte)0xff)
						{
							break;
						}

						zone[j]=_SP_RAM.Sistema.LinkZoneCondivise[i].Link[k].Panel;       j++;
						zone[j]=_SP_RAM.Sistema.LinkZoneCondivise[i].Link[k].Zona;        j++;
						zone[j]=_SP_RAM.Sistema.LinkZoneCondivise[i].Link[l].Panel;       j++;
						zone[j]=_SP_RAM.Sistema.LinkZoneCondivise[i].Link[l].Zona;        j++;
						
						// The first record of each group carries flag 1 and the rest carry 0,
						// matching the bit 0 the reader uses to start a new group.
						if (first)
						{
							zone[j] = (byte)1;    j++;
							first = false;
						}
						else
						{
							zone[j] = (byte)0;    j++;
						}
					}
				}
			}
			n=300;
			result=a.write(ref zone,ref n,MappaRam._LinkZoneCondivise,_SP_RAM.LoggerFilters[cent].nodeinfo_address, _DatiSeriale.TimeOut, rewr_delay);//zc

			if (result == -2)
			{
				a.close();
				return -_SP_RAM.LoggerFilters[cent].nodeinfo_address;
			}

			ZoneCoincidenti[0] = _SP_RAM.ConfigurazionePannelli[cent].EnaBroadcastGroupStatus;
			n=1;
			result=a.write(ref ZoneCoincidenti,ref n,MappaRam._EnaBroadcastGroupsStatus,_SP_RAM.LoggerFilters[cent].nodeinfo_address, _DatiSeriale.TimeOut, rewr_delay);//zc

			return 0;
		}
		/// <summary>
		/// Packs 32 entries of 5 bytes each, in the field order below, into 160 bytes and writes
		/// them to panel cent's node address. As in ScriviZoneCoincidenti, a result of -2 calls
		/// a.close and returns the negated node address; any other result returns 0.
		/// </summary>
		public int ScriviFestivi(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM,byte cent)
		{
			byte[] ZoneCoincidenti=new byte[160];
			int	n,result;

			n=160;

			int ct=0;

			for(int i=0;i<32;i++)
			{
				ZoneCoincidenti[ct]			=_SP_RAM.Sistema.GiorniFestivi[i].GiornoSettimana;
				ZoneCoincidenti[ct+1]		=_SP_RAM.Sistema.GiorniFestivi[i].GiornoMese;
				ZoneCoincidenti[ct+2]		=_SP_RAM.Sistema.GiorniFestivi[i].Mese;
				ZoneCoincidenti[ct+3]		=_SP_RAM.Sistema.GiorniFestivi[i].Anno;
				ZoneCoincidenti[ct+4]		=_SP_RAM.Sistema.GiorniFestivi[i].Durata;
				ct += 5;
			}

			result=a.write(ref ZoneCoincidenti,ref n,MappaRam._ListaGiorniFestivi,_SP_RAM.LoggerFilters[cent].nodeinfo_address, _DatiSeriale.TimeOut, rewr_delay);//zc
			if (result == -2)
			{
				a.close();
				return -_SP_RAM.LoggerFilters[cent].nodeinfo_address;
			}

			if (result <= 0)
			{
				return 0;
			}
			return 0;
		}
		
		/// <summary>
		/// Reverse of ScriviFestivi, but reading from node 0. Entry i comes from bytes 5*i to
		/// 5*i+4, so entry 2 uses bytes 10 to 14. When the read fails, it returns false without
		/// touching _SP_RAM.
		/// </summary>
		public bool LeggiFestivi(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM)
		{
			byte[] zone	= new byte[160];
			int				n=160,result;
			result=a.read(ref zone,ref n,MappaRam._ListaGiorniFestivi,(byte)0, _DatiSeriale.TimeOut, rewr_delay, 0);

			if(result<=0) return false;

			int j=0;

			for(int i=0;i<32;i++)
			{
				_SP_RAM.Sistema.GiorniFestivi[i].GiornoSettimana   = zone[j];
				_SP_RAM.Sistema.GiorniFestivi[i].GiornoMese		   = zone[j+1];
				_SP_RAM.Sistema.GiorniFestivi[i].Mese			   = zone[j+2];
				_SP_RAM.Sistema.GiorniFestivi[i].Anno			   = zone[j+3];
				_SP_RAM.Sistema.GiorniFestivi[i].Durata			   = zone[j+4];
				j+=5;
			}
			
			return true;
		}

		/// <summary>
		/// Decodes Quanti consecutive elements of _LEN_LOGGER_ELEMENT bytes each, from the start of
		/// buffer into Logger[Offset] onward. Within an element, bytes 0, 20 and 40 start three
		/// 20-byte ASCII texts, kept with any padding. Bytes 60 to 63 form a big-endian 32-bit
		/// value, and bytes 64 to 69 are single-byte fields. buffer must hold Quanti elements and
		/// Logger must have Offset+Quanti slots. ASCIIEncoding turns bytes above 127 into '?'.
		/// </summary>
		private void DecodificaLogger(ref general_SmartLoop.T_LoggerElement[] Logger, int Quanti, byte[] buffer, int Offset)
		{
			System.Text.ASCIIEncoding pt = new System.Text.ASCIIEncoding();
			for (int i = 0; i < Quanti; i++)
			{
				Logger[i + Offset].Punto            = pt.GetString(buffer, i * MappaRam._LEN_LOGGER_ELEMENT,      20);
				Logger[i + Offset].Zona             = pt.GetString(buffer, 20 + i * MappaRam._LEN_LOGGER_ELEMENT, 20);
				Logger[i + Offset].Centrale         = pt.GetString(buffer, 40 + i * MappaRam._LEN_LOGGER_ELEMENT, 20);
				Logger[i + Offset].OraData          = (UInt32) buffer[60 + i * MappaRam._LEN_LOGGER_ELEMENT] << 24 | (UInt32) buffer[61 + i * MappaRam._LEN_LOGGER_ELEMENT] << 16 | (UInt32) buffer[62 + i * MappaRam._LEN_LOGGER_ELEMENT] << 8 | buffer[63 + i * MappaRam._LEN_LOGGER_ELEMENT];
				Logger[i + Offset].Point            = buffer[64 + i * MappaRam._LEN_LOGGER_ELEMENT];
				Logger[i + Offset].Block            = buffer[65 + i * MappaRam._LEN_LOGGER_ELEMENT];
				Logger[i + Offset].Panel            = buffer[66 + i * MappaRam._LEN_LOGGER_ELEMENT];
				Logger[i + Offset].Zone             = buffer[67 + i * MappaRam._LEN_LOGGER_ELEMENT];
				Logger[i + Offset].TipoEvento       = buffer[68 + i * MappaRam._LEN_LOGGER_ELEMENT];
				Logger[i + Offset].Logdetails       = buffer[69 + i * MappaRam._LEN_LOGGER_ELEMENT];
			}
		}

		/// <summary>
		/// Reads the 2000-element ring from panel. A two-byte big-endian value at a fixed offset
		/// past _Logger gives start, and IsBitSet on a byte at another offset, with index 7,
		/// selects the wrapped branch. In that branch, elements after start come first, followed by
		/// 0..start. Returns true only when every read succeeds; a failed second read in the
		/// wrapped branch leaves Logger partly filled.
		/// </summary>
		public bool LeggiLogger(byte panel, ref general_SmartLoop.T_LoggerElement[] Logger)
		{
			bool traduci = false;
			bool ritorno = false;

			int start = 0;
			int lung = 2;
			byte[] buffer=new byte[lung];
			int result;
			result = a.read(ref buffer,ref lung,MappaRam._Logger + 140032u, panel, _DatiSeriale.TimeOut, rewr_delay);
			if (result > 0)
			{
				start = (buffer[0] << 8) + buffer[1];
				lung=1;
				result=a.read(ref buffer, ref lung, MappaRam._Logger + 140052u, panel, _DatiSeriale.TimeOut, rewr_delay);
				if (result > 0)
				{
					traduci=general_SmartLoop.IsBitSet(buffer[0],7);
					if (traduci && (start == 1999)) traduci = false;  // Start era all'ultima posizione, lo devo riportare a zero
					
					if(traduci)
					{
						init_pb(MappaRam._LEN_LOGGER_ELEMENT * 2000, 0, 0);
						int l = 2000 - start - 1;
						lung = MappaRam._LEN_LOGGER_ELEMENT * l;
						buffer = new byte[lung];
						result = a.read(ref buffer, ref lung, (uint)(MappaRam._Logger + MappaRam._LEN_LOGGER_ELEMENT * (start + 1)), panel, _DatiSeriale.TimeOut, rewr_delay);
						if (result > 0)
						{
							DecodificaLogger(ref Logger, l, buffer, 0);
							lung = MappaRam._LEN_LOGGER_ELEMENT * (start + 1);
							buffer = new byte[lung];
							result = a.read(ref buffer, ref lung, MappaRam._Logger, panel, _DatiSeriale.TimeOut, rewr_delay);
							if (result > 0)
							{
								DecodificaLogger(ref Logger, (start + 1), buffer, l);
								ritorno = true;
							}
						}
					}
					else
					{
						// Not wrapped: only elements 0..start are read, so start = 9 reads 10
						// elements and marks Logger[10]. Logger needs start + 2 slots, or 2000
						// when start is 1999.
						init_pb(MappaRam._LEN_LOGGER_ELEMENT * (start + 1), 0, 0);
						lung = MappaRam._LEN_LOGGER_ELEMENT * (start + 1);
						buffer = new byte[lung];

						result=a.read(ref buffer, ref lung, MappaRam._Logger, panel, _DatiSeriale.TimeOut, rewr_delay);
						if (result > 0)
						{
							DecodificaLogger(ref Logger, start + 1, buffer, 0);
							if (start < 1999)
							{
								Logger[start + 1].TipoEvento = (byte)255;  // Faccio in modo che il programma percepisca che da qui in poi non ci sono eventi
							}
							ritorno = true;
						}
					}
				}
			}
			return ritorno;
		}

		/// <summary>
		/// Reads a range of the same 2000-element ring as LeggiLogger, taking two big-endian
		/// indexes ss and ee from buffer after a.__logger_request with dt1 and dt2. If both are
		/// 0xFFFF, the end mark is put in Logger[0] and the method returns true. Otherwise elements
		/// ss..ee are read, in two parts when ss &gt; ee, and 255 is put in TipoEvento after the
		/// last element when there is room.
		/// </summary>
		public bool LeggiLoggerDaA(byte panel,  ref general_SmartLoop.T_LoggerElement[] Logger, uint dt1, uint dt2)
		{
			bool ritorno = false;
			bool traduci = false;
			byte[] buffer = new byte[256];

			int result = a.__logger_request(ref buffer, panel, dt1, dt2);
			if (result > 0)
			{
				int ss = (buffer[0] << 8) + buffer[1];
				int ee = (buffer[2] << 8) + buffer[3];
				if ((ss == 0xffff) && (ee == 0xffff))
				{
					Logger[0].TipoEvento = 0xff;
					ritorno = true;
				}
				else
				{
					traduci = ss > ee;
					if (traduci)
					{
						// Wrapped: ss = 1990 and ee = 9 give l = 10. Elements 1990..1999 go into
						// Logger[0..9], elements 0..9 into Logger[10..19], and the end mark goes
						// at Logger[20]. The mark is skipped when ll is 1999 or more.
						init_pb(MappaRam._LEN_LOGGER_ELEMENT * 2000, 0, 0);
						int l = 2000 - ss;
						int lung = MappaRam._LEN_LOGGER_ELEMENT * l;
						buffer = new byte[lung];
						result = a.read(ref buffer, ref lung, (uint)(MappaRam._Logger + MappaRam._LEN_LOGGER_ELEMENT * ss), panel, _DatiSeriale.TimeOut, rewr_delay);
						if (result > 0)
						{
							DecodificaLogger(ref Logger, l, buffer, 0);
							lung = MappaRam._LEN_LOGGER_ELEMENT * (ee + 1);
							buffer = new byte[lung];
							result = a.read(ref buffer, ref lung, MappaRam._Logger, panel, _DatiSeriale.TimeOut, rewr_delay);
							if (result > 0)
							{
								DecodificaLogger(ref Logger, ee + 1, buffer, l);
								int ll=l + ee+1;
								if (ll < 1999)
								{
									Logger[ll].TipoEvento = (byte)255;  // Faccio in modo che il programma percepisca che da qui in poi non ci sono eventi
								}
								ritorno = true;
							}
						}
					}
					else
					{
						// ss = 100 and ee = 149 give l = 49, so 50 elements are read into
						// Logger[0..49]; ss equal to ee reads one element.
						int l = ee - ss;
						init_pb(MappaRam._LEN_LOGGER_ELEMENT * (l + 1), 0, 0);
						int lung = MappaRam._LEN_LOGGER_ELEMENT * (l + 1);
						buffer = new byte[lung];

						result = a.read(ref buffer, ref lung, MappaRam._Logger + (UInt32) (ss * MappaRam._LEN_LOGGER_ELEMENT), panel, _DatiSeriale.TimeOut, rewr_delay);
						if (result > 0)
						{
							DecodificaLogger(ref Logger, l + 1, buffer, 0);
							// The end mark is written past the last entry when Logger has room
							// for it.
							if (l + 1 < Logger.Length)
							{
								Logger[l + 1].TipoEvento = (byte)255;  // Faccio in modo che il programma percepisca che da qui in poi non ci sono eventi
							}
							ritorno = true;
						}
					}
				}
			}
			return ritorno;
		}
         
		/// <summary>
		/// Each row of T_Stringhe gives a count and a fixed byte length. The sum of count*length
		/// bytes is read in one block at _Language and cut into strings in row order. Rows {3,20}
		/// and {2,10} read 80 bytes: three strings at bytes 0, 20 and 40, then two at 60 and 70.
		/// Stringhe is replaced before the read, so on failure it comes back empty with false.
		/// </summary>
		public bool LeggiStringhe(byte[,] T_Stringhe, byte panel, ref ArrayList Stringhe)
		{
			System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();

			Stringhe = new ArrayList();
			byte	num = 0, lunm=0;
			int		lung = 0;
			int		i;

			for (i = 0; i < T_Stringhe.GetLength(0); i++)
			{
				lung += T_Stringhe[i, 0] * T_Stringhe[i, 1];
			}

			init_pb(lung, 0, 0);

			byte[]	buffer = new byte[lung];

			int		result=0;

			result = a.read(ref buffer, ref lung, MappaRam._Language, panel, _DatiSeriale.TimeOut, rewr_delay);
			if(result>0)
			{

				int ll = 0;

				for (int j = 0; j < T_Stringhe.GetLength(0); j++)
				{
					num = T_Stringhe[j, 0];
					lunm = T_Stringhe[j, 1];
					lung = num * lunm;
					for (i = 0; i < num; i++)
					{
						Stringhe.Add(enc.GetString(buffer, ll + i * lunm, lunm));	
					}
					ll += lung;
				}
			}
			else return false;
			return true;
		}

		/// <summary>
		/// Inverse of LeggiStringhe. Stringhe must hold, in the same order, at least as many
		/// strings as the counts in T_Stringhe add up to. Each string is ASCII-encoded, then cut to
		/// its row's length or padded with spaces (32). The whole block is written at _Language in
		/// one call.
		/// </summary>
		public bool ScriviStringhe(byte[,] T_Stringhe, byte panel, ref ArrayList Stringhe)
		{
			System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
			byte	num = 0, lunm=0;
			int		lung = 0;
			int		i;


			for (i = 0; i < T_Stringhe.GetLength(0); i++)
			{
				lung += T_Stringhe[i, 0] * T_Stringhe[i, 1];
			}

			init_pb(lung, 0, 0);

			byte[]	buffer = new byte[lung];

			int		nn = 0;
			int		ll = 0;
			byte[]	b = new byte[lunm];

			for (int j = 0; j < T_Stringhe.GetLength(0); j++)
			{
				num = T_Stringhe[j, 0];
				lunm = T_Stringhe[j, 1];
				b = new byte[lunm];
				for (i = 0; i < num; i++)
				{
					// ll counts the strings of earlier rows, so row j takes its strings from index
					// ll onward; nn is the byte position in buffer.
					string nuova = Stringhe[i + ll].ToString();
					b = enc.GetBytes(nuova);

					for (int h = 0; h < lunm; h++)
					{
						if (b.Length > h)
						{
							buffer[nn+h] = b[h];
						}
						else
						{
							buffer[nn+h] = 32;
						}
					}

						nn+=lunm;
				}
				ll += num;
			}
			int result=0;

			result = a.write(ref buffer, ref lung, MappaRam._Language, panel, _DatiSeriale.TimeOut, rewr_delay);
			if(result<=0) return false;
			return true;
		}

		/// <summary>
		/// Tests bit 7 of one byte at _ConsolePrg plus 22 bytes per quale: set gives 0, clear gives
		/// 1, and a failed read gives 255. The loop checks further down map bit 7 the opposite way.
		/// </summary>
		public byte LeggiPresenzaRepeater(byte panel, byte quale)
		{
			int				n=1;
			byte[]          presenza=new byte[n];

			int             result=a.read(ref presenza,ref n,(uint)(MappaRam._ConsolePrg+quale*22), panel, _DatiSeriale.TimeOut, rewr_delay, 0);
			if (result > 0)
			{
				if ((presenza[0] & 0x80) != 0)
				{
					return 0;
				}
				return 1;
			}
			return 255;
		}

		/// <summary>
		/// A nonzero byte gives 0, a zero byte gives 1, and a failed read gives 255.
		/// </summary>
		public byte LeggiPresenzaSchedaPSTN(byte panel)
		{
			int				n=1;
			byte[]          presenza=new byte[n];
			int             result=a.read(ref presenza,ref n, MappaRam._TelecomInConfig, panel, _DatiSeriale.TimeOut, rewr_delay, 0);
			if (result > 0)
			{
				if (presenza[0] != (byte)0)
				{
					return 0;
				}
				return 1;
			}
			return 255;
		}

		/// <summary>
		/// Two bytes are read starting one before _janus_status, and only the second, the byte at
		/// _janus_status itself, is tested. Nonzero gives 0, zero gives 1, and a failed read gives
		/// 255.
		/// </summary>
		public byte LeggiPresenzaSchedaLAN(byte panel)
		{
			int				n=2;
			byte[]          presenza=new byte[n];
			int             result=a.read(ref presenza,ref n,MappaRam._janus_status-1u , panel, _DatiSeriale.TimeOut, rewr_delay, 0);
			if (result > 0)
			{
				if (presenza[1] != (byte)0)
				{
					return 0;
				}
				return 1;
			}
			return 255;
		}

		/// <summary>
		/// Tests bit 7 of the byte 22 past _ExpansionIOPrg, with the same 0/1/255 mapping as
		/// LeggiPresenzaRepeater.
		/// </summary>
		public byte LeggiPresenzaSchedaIO(byte panel)
		{
			int				n=1;
			byte[]          presenza=new byte[n];
			int             result=a.read(ref presenza,ref n,MappaRam._ExpansionIOPrg+22u , panel, _DatiSeriale.TimeOut, rewr_delay, 0);
			if (result > 0)
			{
				if ((presenza[0] & 0x80) != 0)
				{
					return 0;
				}
				return 1;
			}
			return 255;
		}

		/// <summary>
		/// Bit 6 of the byte at _LogDataSuPrinterPrg sets type to 1 or 0, and bit 7 gives the 0/1
		/// result as in LeggiPresenzaRepeater. On a failed read, type is left unchanged and 255 is
		/// returned.
		/// </summary>
		public byte LeggiPresenzaStampante(byte panel, ref byte type)
		{
			int				n=1;
			byte[]          presenza=new byte[n];
			int             result=a.read(ref presenza,ref n,MappaRam._LogDataSuPrinterPrg, panel, _DatiSeriale.TimeOut, rewr_delay, 0);
			if(result>0)
			{
				if ((presenza[0] & 0x40) != 0)
				{
					type = 1;
				}
				else
				{
					type = 0;
				}
				if ((presenza[0] & 0x80) != 0)
				{
					return 0;
				}
				return 1;
			}
			return 255;
		}

		/// <summary>
		/// Loop entries are 15210 bytes apart, and the tested byte is 14962 into each, so numloop 2
		/// reads _LoopsPrg + 45382. Bit 7 set gives 1, clear gives 0, and a failed read gives 255.
		/// </summary>
		public byte LeggiPresenzaLoop_100(byte panel, byte numloop)
		{
			int				n=1;
			byte[]          presenza=new byte[n];
			uint			addr;
			addr=(uint)(MappaRam._LoopsPrg+14962u+15210*numloop);
			int             result=a.read(ref presenza,ref n,addr, panel, _DatiSeriale.TimeOut, rewr_delay, 0);

			if(result>0)
			{
				if ((presenza[0] & 0x80) != 0)
				{
					return (Byte)1;
				}
				return (Byte)0;
			}
			return (Byte)255;
		}

		/// <summary>
		/// Same test, with entries 17138 bytes apart and the byte 16890 into each, so numloop 1
		/// reads _LoopsPrg + 34028.
		/// </summary>
		public byte LeggiPresenzaLoop_200(byte panel, byte numloop)
		{
			int				n=1;
			byte[]          presenza=new byte[n];
			uint			addr,prg;
			prg=16890;
			addr=MappaRam._LoopsPrg+(prg+17138u*numloop);
			int             result=a.read(ref presenza,ref n,addr, panel, _DatiSeriale.TimeOut, rewr_delay, 0);
			if(result>0)
			{
				if ((presenza[0] & 0x80) == 0x80)
				{
					return (Byte)1;
				}
				return (Byte)0;
			}
			return 255;
		}

		public byte LeggiPresenzaLoop(byte panel, byte numloop, string Firmware)
		{
			// Only the first three characters of Firmware choose the layout: "1.0" uses the
			// 15210-byte stride, and anything else, "2.0" included, uses the 17138-byte one. A
			// Firmware shorter than three characters makes Substring throw
			// ArgumentOutOfRangeException.
			switch (Firmware.Substring(0, 3))
			{
				case "1.0":
					return LeggiPresenzaLoop_100(panel, numloop);
				case "2.0":
					return LeggiPresenzaLoop_200(panel, numloop);
				default:
					return LeggiPresenzaLoop_200(panel, numloop);
			}
		}
				
		/// <summary>
		/// Builds a mask with bit i set for each of loops 0..7 whose check returns 0, that is, bit
		/// 7 clear. Results of 1 and 255 leave the bit clear. Loops 0 and 2 returning 0 give 5.
		/// </summary>
		public byte LeggiPresenzaSchedeExpLoop(byte panel, string Firmware)
		{
			byte	schede = 0;
			for (int i = 0; i < 8; i++)
			{
				if (LeggiPresenzaLoop(panel, (byte)i, Firmware) == 0)
				{
					schede += (byte)(1 << (byte)i);
				}
			}
			return schede;
		}

		/// <summary>
		/// The four bytes 6 past _PanelPrg hold two big-endian 16-bit values; bytes 01 2C give 300.
		/// </summary>
		public bool LeggiAlimentatore(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
		{
			int						n=4;
			byte[]					buffer=new byte[n];
			ushort					addr=6;
			int						result;

			init_pb(n, 0, 0);
			result = a.read(ref buffer, ref n, MappaRam._PanelPrg + addr, panel, _DatiSeriale.TimeOut, rewr_delay);
			init_pb(0, 0, 0);

			if(result<=0)return false;

			_SP_RAM.ConfigurazionePannelli[_NumCentrale].DelayMissingMain		=  (ushort)(buffer[0]*256+buffer[1]);
			_SP_RAM.ConfigurazionePannelli[_NumCentrale].DelayedBatteryTest     =  (ushort)(buffer[2]*256+buffer[3]);
			return true;
		}

		public bool ScriviAlimentatore(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
		{
			int						n=4;
			byte[]					buffer=new byte[n];
			ushort					addr=6;
			int						result;

			// The high byte goes first, matching how LeggiAlimentatore rebuilds each value.
			buffer[1]				=(byte)_SP_RAM.ConfigurazionePannelli[_NumCentrale].DelayMissingMain;
			buffer[0]				=(byte)(_SP_RAM.ConfigurazionePannelli[_NumCentrale].DelayMissingMain >> 8);
			buffer[3]				=(byte)_SP_RAM.ConfigurazionePannelli[_NumCentrale].DelayedBatteryTest;
			buffer[2]				=(byte)(_SP_RAM.ConfigurazionePannelli[_NumCentrale].DelayedBatteryTest >> 8);
			init_pb(n, 0, 0);
			result = a.write(ref buffer, ref n, MappaRam._PanelPrg + addr, panel, _DatiSeriale.TimeOut, rewr_delay);
			init_pb(0, 0, 0);

			if(result<=0)return false;

			return true;
		}

		/// <summary>
		/// Reads a 92-byte block at _LoggerFilters: bytes 0 and 1, then three 30-byte per-panel
		/// arrays at 2, 32 and 62. Next it stores single bytes read 14 past _PanelPrg and 1 past
		/// _nodeinfo; the latter becomes nodeinfo_address, the target used by the zone, holiday and
		/// node-selection methods above. It stops with false at the first failed read, leaving
		/// fields read before it updated.
		/// </summary>
		public bool LeggiHornet(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
		{
			byte[]					buffer=new byte[92];
			int						n=92;
			int						offset=0,result;

			init_pb(n+1, 0, 0);
			result = a.read(ref buffer, ref n, MappaRam._LoggerFilters, panel, _DatiSeriale.TimeOut, rewr_delay);
			if(result>0)
			{
				_SP_RAM.LoggerFilters[_NumCentrale].LoggerFilterFlagProg		 = buffer[0];
				_SP_RAM.LoggerFilters[_NumCentrale].LoggerOutputFilter			 = buffer[1];
				offset=2;
				for(int i=0;i<30;i++)
				{
					_SP_RAM.LoggerFilters[_NumCentrale].LoggerInputFilter[i]     = buffer[i+offset];
				}
				offset+=30;
				for(int i=0;i<30;i++)
				{
					_SP_RAM.LoggerFilters[_NumCentrale].ResetPanleDaRete[i]   = buffer[i+offset];
				
				}
				offset+=30;
				for(int i=0;i<30;i++)
				{
					_SP_RAM.LoggerFilters[_NumCentrale].TacitazionePanelDaRete[i]   = buffer[i+offset];				
				}
			}
			else return false;
			n=1;
			result= a.read(ref buffer, ref n, MappaRam._PanelPrg + 14, panel, _DatiSeriale.TimeOut, rewr_delay);
			if(result>0)
			{
				_SP_RAM.ConfigurazionePannelli[_NumCentrale].PanelOptions=buffer[0];
			}
			else return false;

			n=1;
			result=a.read(ref buffer,ref n,MappaRam._nodeinfo + 1u,panel,_DatiSeriale.TimeOut,rewr_delay);
			init_pb(0, 0, 0);
			if(result>0)
			{
				_SP_RAM.LoggerFilters[_NumCentrale].nodeinfo_address=buffer[0];
			}
			else return false;
			
			return true;
		}

		/// <summary>
		/// Writes the same 92-byte layout that LeggiHornet reads, then PanelOptions at _PanelPrg +
		/// 14; nodeinfo_address is not written back. Returns false as soon as a write result is
		/// zero or less.
		/// </summary>
		public bool ScriviHornet(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
		{
			bool					ok=true;
			byte[]					buffer=new byte[92];
			int						n=0,result;
			int						bufsize = 92;

			buffer[0]=_SP_RAM.LoggerFilters[_NumCentrale].LoggerFilterFlagProg;
			buffer[1]=_SP_RAM.LoggerFilters[_NumCentrale].LoggerOutputFilter;
			init_pb(bufsize + 1, 0, 0);
			n=2;
			for(int i=0;i<30;i++)
			{
				buffer[i+n]     =_SP_RAM.LoggerFilters[_NumCentrale].LoggerInputFilter[i];
			}
			n+=30;
			for(int i=0;i<30;i++)
			{
				buffer[i+n]     =_SP_RAM.LoggerFilters[_NumCentrale].ResetPanleDaRete[i];
			}
			n+=30;
			for(int i=0;i<30;i++)
			{
				buffer[i+n]     =_SP_RAM.LoggerFilters[_NumCentrale].TacitazionePanelDaRete[i];
			}
			n=bufsize;
			result=a.write(ref buffer,ref n,MappaRam._LoggerFilters,panel, _DatiSeriale.TimeOut, rewr_delay);
			ok&=result>0;
			if(!ok) return false;

			n=1;
			buffer[0]=_SP_RAM.ConfigurazionePannelli[_NumCentrale].PanelOptions;
			result= a.write(ref buffer, ref n, MappaRam._PanelPrg + 14, panel, _DatiSeriale.TimeOut, rewr_delay);
			ok&=result>0;
			if(!ok) return false;

			return true;
		}

		/// <summary>
		/// Decodes 262 bytes at _Codes: byte 0 is BloccoCodici, byte 1 is skipped, then ten 26-byte
		/// records each hold five digit bytes, one level byte and a 20-byte ASCII label. Record 3
		/// starts at 2 + 3*26 = 80, with digits at 80..84, level at 85 and label at 86..105.
		/// </summary>
		public bool LeggiCodici(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
		{
			byte[]					buffer = new byte[262];
			System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
			int						n = 262;
			int						result;

			init_pb(n + 1, 0, 0);
			result = a.read(ref buffer, ref n, MappaRam._Codes, panel, _DatiSeriale.TimeOut, rewr_delay);
			if(result<=0)return false;
			
			_SP_RAM.Sistema.Codici[_NumCentrale].BloccoCodici = buffer[0];
			int k = 2;
			for(int j=0;j<10;j++)
			{
				for (int i = 0; i < 5; i++)
				{
					_SP_RAM.Sistema.Codici[_NumCentrale].Codice[j].digit[i] = buffer[k+i];
				}
				k += 5;
				_SP_RAM.Sistema.Codici[_NumCentrale].Codice[j].level = buffer[k];
				k++;
				_SP_RAM.Sistema.Codici[_NumCentrale].Codice[j].Label = enc.GetString(buffer, k, 20);
				k += 20;
			}
			return true;
		}
	}
}
