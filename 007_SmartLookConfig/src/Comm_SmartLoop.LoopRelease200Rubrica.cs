using System;
using System.Text;

namespace SmartLookConfig
{
	
	internal partial class Comm_SmartLoop
	{
		public bool LeggiLoopsGenerale_200(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel, byte _NumLoop, byte FromDevice, byte HowManyDevice)
		{
			ASCIIEncoding ASCIIEncoding2 = new ASCIIEncoding();
			// Zero devices still reads one device, but flag records that the caller asked for
			// none, so no progress bar is started for it.
			bool flag = !(HowManyDevice == 0);
			HowManyDevice = ((HowManyDevice == 0) ? (byte)1 : HowManyDevice);
			byte[] array = new byte[17138];
			byte[] array2 = new byte[256];
			bool flag2 = true;
			bool flag3 = false;
			int num = 70;
			int num2 = 20;
			int num3 = 241 * num + num2 + 3;
			// 255 means read the whole loop: every one of the 241 devices plus the loop label and
			// trailer, in a single read.
			if (HowManyDevice == 255)
			{
				this.init_pb(17861, 0, 0);
				HowManyDevice = 241;
				flag3 = true;
			}
			else if (flag)
			{
				this.init_pb((int)(HowManyDevice * (byte)num), 0, 0);
			}
			if (flag2)
			{
				if (flag3)
				{
					flag2 &= (this.LeggiLoopTotale_200(ref array, panel, _NumLoop) > 0);
				}
				else
				{
					flag2 &= (this.LeggiLoopParziale_200(ref array, panel, _NumLoop, FromDevice, HowManyDevice) > 0);
					flag2 &= (this.LeggiLoopEmergParz_200(ref array2, panel, _NumLoop, FromDevice, HowManyDevice) > 0);
				}
			}
			if (flag2)
			{
				if (flag3)
				{
					_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Label = ASCIIEncoding2.GetString(array, 0, 20);
					for (int i = 0; i < 241; i++)
					{
						if (_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device != null)
						{
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Descrizione = ASCIIEncoding2.GetString(array, num2, 20);
							num2 += 20;
							// The enrolled bit is tested at offset num2 + 28 after num2 has
							// already skipped the 20-byte description, so it reads the status byte
							// of this device's record; line 82 repeats the same assignment.
							if ((array[num2 + 28] & 128) == 128)
							{
								_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Status.Enrolled = true;
							}
							else
							{
								_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Status.Enrolled = false;
							}
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].MaskPanel = (ushort)(array[num2] * 256 + (int)array[num2 + 1]);
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].MaskZona_A = (ushort)(array[num2 + 2] * 256 + (int)array[num2 + 3]);
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].MaskZona_B = (ushort)(array[num2 + 4] * 256 + (int)array[num2 + 5]);
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].AllZones = (ushort)(array[num2 + 6] * 256 + (int)array[num2 + 7]);
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].MaskGroup1 = (ushort)(array[num2 + 8] * 256 + (int)array[num2 + 9]);
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].MaskGroup2 = (ushort)(array[num2 + 10] * 256 + (int)array[num2 + 11]);
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].MaskGroup3 = (ushort)(array[num2 + 12] * 256 + (int)array[num2 + 13]);
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].OutMaskPanel = (ushort)(array[num2 + 14] * 256 + (int)array[num2 + 15]);
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].OutMaskZona_A = (ushort)(array[num2 + 16] * 256 + (int)array[num2 + 17]);
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].OutMaskZona_B = (ushort)(array[num2 + 18] * 256 + (int)array[num2 + 19]);
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].PointMask = (ushort)(array[num2 + 20] * 256 + (int)array[num2 + 21]);
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Endurance = (ushort)(array[num2 + 22] * 256 + (int)array[num2 + 23]);
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].OutputOption = array[num2 + 24];
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].InputOption = array[num2 + 25];
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].SpecialAction = array[num2 + 26];
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].FollowSignal = array[num2 + 27];
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Status.Enrolled = ((array[num2 + 28] & 128) == 128);
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Status.Typology = (byte)((array[num2 + 28] & 112) >> 4);
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Type = array[num2 + 29];
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].DaySensitivity = array[num2 + 30];
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].NightSensitivity = array[num2 + 31];
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].EWSensitivity = array[num2 + 32];
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Zona_A = array[num2 + 33];
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Zona_B = array[num2 + 34];
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Zona_C = array[num2 + 35];
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Group1 = array[num2 + 36];
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Group2 = array[num2 + 37];
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Group3 = array[num2 + 38];
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].PointTrigger = array[num2 + 39];
							_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].LoopTrigger = array[num2 + 40];
							num3++;
							// Each device record is num (70) bytes: 20 of description, then 50 of
							// settings, so after the +20 above this advances by 50 to the next
							// record; for device 2 the description starts at 20 + 2 * 70 = 160.
							num2 += num - 20;
						}
					}
					// The loop trailer follows 241 device records after the 20-byte loop label:
					// 241 * 70 + 20 = 16890, holding enrolled flag, loop type and board options.
					num2 = 241 * num + 20;
					_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Status.Enrolled = ((array[num2] & 128) == 128);
					_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Type = array[num2 + 1];
					_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].BoardOptions = (byte)(array[num2 + 2] & 1);
					for (int j = 0; j < 241; j++)
					{
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].EmergencyConfig[j] = array[num2 + 3 + j];
					}
					// Firmware and limits sit after a further 241 + 3 bytes: 16890 + 244 = 17134,
					// so the last byte read is 17136, inside the 17138-byte buffer.
					num2 = 241 * num + 20 + 241 + 3;
					_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Firmware = array[num2];
					_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].MaxNumLedOn = array[num2 + 1];
					_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].MaxNumRemoteOn = array[num2 + 2];
					num2 = 241 * num + 20 + 241 + 3;
				}
				else
				{
					num2 = 0;
					num3 = 0;
					// Partial reads are packed from offset 0 with no loop label, so record k of
					// the buffer belongs to device FromDevice + k; the emergency bytes come one
					// per device in array2, indexed by num3 alongside.
					for (int i = (int)FromDevice; i < (int)(FromDevice + HowManyDevice); i++)
					{
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Descrizione = ASCIIEncoding2.GetString(array, num2, 20);
						num2 += 20;
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].MaskPanel = (ushort)(array[num2] * 256 + (int)array[num2 + 1]);
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].MaskZona_A = (ushort)(array[num2 + 2] * 256 + (int)array[num2 + 3]);
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].MaskZona_B = (ushort)(array[num2 + 4] * 256 + (int)array[num2 + 5]);
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].AllZones = (ushort)(array[num2 + 6] * 256 + (int)array[num2 + 7]);
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].MaskGroup1 = (ushort)(array[num2 + 8] * 256 + (int)array[num2 + 9]);
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].MaskGroup2 = (ushort)(array[num2 + 10] * 256 + (int)array[num2 + 11]);
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].MaskGroup3 = (ushort)(array[num2 + 12] * 256 + (int)array[num2 + 13]);
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].OutMaskPanel = (ushort)(array[num2 + 14] * 256 + (int)array[num2 + 15]);
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].OutMaskZona_A = (ushort)(array[num2 + 16] * 256 + (int)array[num2 + 17]);
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].OutMaskZona_B = (ushort)(array[num2 + 18] * 256 + (int)array[num2 + 19]);
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].PointMask = (ushort)(array[num2 + 20] * 256 + (int)array[num2 + 21]);
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Endurance = (ushort)(array[num2 + 22] * 256 + (int)array[num2 + 23]);
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].OutputOption = array[num2 + 24];
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].InputOption = array[num2 + 25];
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].SpecialAction = array[num2 + 26];
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].FollowSignal = array[num2 + 27];
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Status.Enrolled = ((array[num2 + 28] & 128) == 128);
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Status.Typology = (byte)((array[num2 + 28] & 112) >> 4);
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Type = array[num2 + 29];
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].DaySensitivity = array[num2 + 30];
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].NightSensitivity = array[num2 + 31];
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].EWSensitivity = array[num2 + 32];
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Zona_A = array[num2 + 33];
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Zona_B = array[num2 + 34];
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Zona_C = array[num2 + 35];
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Group1 = array[num2 + 36];
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Group2 = array[num2 + 37];
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].Group3 = array[num2 + 38];
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].PointTrigger = array[num2 + 39];
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].Device[i].LoopTrigger = array[num2 + 40];
						// The partial path takes EmergencyConfig from array2; a full read takes it
						// from the bytes after the loop trailer.
						_SP_RAM.Loops[(int)_NumCentrale].Loop[(int)_NumLoop].EmergencyConfig[i] = array2[num3];
						num3++;
						num2 += num - 20;
					}
				}
			}
			return flag2;
		}

		public bool LeggiLoopsGenerale(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel, byte _NumLoop, byte FromDevice, byte HowManyDevice, string Firmware)
		{
			string text;
			// Only the first three characters choose the decoder: "1.0" uses the older layout,
			// "2.0" and anything else use the 2.0 layout. Firmware must be at least three
			// characters long or Substring throws.
			if ((text = Firmware.Substring(0, 3)) != null)
			{
				if (!(text == "1.0"))
				{
					if (text == "2.0")
					{
						return this.LeggiLoopsGenerale_200(ref _SP_RAM, _NumCentrale, panel, _NumLoop, FromDevice, HowManyDevice);
					}
				}
				else
				{
					return this.LeggiLoopsGenerale_100(ref _SP_RAM, _NumCentrale, panel, _NumLoop, FromDevice, HowManyDevice);
				}
			}
			return this.LeggiLoopsGenerale_200(ref _SP_RAM, _NumCentrale, panel, _NumLoop, FromDevice, HowManyDevice);
		}

		/// <summary>
		/// Returns true when the device type code swTipo belongs to the range allowed for loop type
		/// TipoLoop; code 200 is accepted for every loop type.
		/// </summary>
		private bool ControllaRangeDispositivi(byte TipoLoop, byte swTipo)
		{
			bool result = false;
			if (swTipo == 200)
			{
				result = true;
			}
			if (TipoLoop == 2)
			{
				if (swTipo >= 77 && swTipo <= 134)
				{
					result = true;
				}
			}
			else if (TipoLoop == 0)
			{
				if (swTipo >= 31 && swTipo <= 56)
				{
					result = true;
				}
			}
			else if (TipoLoop == 1 && swTipo >= 155 && swTipo <= 160)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Writes the tree as 3-byte entries (sel, ord, liv). A header of three bytes with the
		/// entry count (low byte first) followed by 255 goes first, then the entries start three
		/// bytes further on.
		/// </summary>
		public bool ScriviStrutturaAlbero(ref general_SmartLoop.T_SoftData _SwData, byte struttura, byte panel)
		{
			int num = 3;
			byte[] array = new byte[3000 * num];
			int num2 = 0;
			for (int i = 0; i < 3000; i++)
			{
				array[i * num] = _SwData.SwData[(int)struttura].SwDataTree[i].sel;
				array[1 + i * num] = _SwData.SwData[(int)struttura].SwDataTree[i].ord;
				array[2 + i * num] = _SwData.SwData[(int)struttura].SwDataTree[i].liv;
				// An entry of 255,255,255 ends the tree; num2 is its index, and the terminator
				// itself is included in the num * (num2 + 1) bytes written below. If no terminator
				// is found in 3000 entries, num2 stays 0 and only the first entry is written.
				if (_SwData.SwData[(int)struttura].SwDataTree[i].sel == 255 && _SwData.SwData[(int)struttura].SwDataTree[i].ord == 255 && _SwData.SwData[(int)struttura].SwDataTree[i].liv == 255)
				{
					num2 = i;
					break;
				}
			}
			byte[] array2 = new byte[]
			{
				(byte)num2,
				(byte)((uint)num2 >> 8),
				byte.MaxValue
			};
			// The header is written first; if it fails, the entries are not sent.
			int num3 = this.a.write(ref array2, ref num, this.MappaRam._SwDataPrg, panel, (ushort)this._DatiSeriale.TimeOut, this.rewr_delay, 0);
			bool result;
			if (num3 > 0)
			{
				int bufflenout = num * (num2 + 1);
				num3 = this.a.write(ref array, ref bufflenout, this.MappaRam._SwDataPrg + (uint)((long)num), panel, (ushort)this._DatiSeriale.TimeOut, this.rewr_delay, 0);
				result = (num3 > 0);
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool LeggiStrutturaAlbero(ref general_SmartLoop.T_SoftData _SwData, byte panel, byte struttura)
		{
			int num = 3;
			int num2 = num * 2999;
			byte[] array = new byte[num2];
			bool result = true;
			num = 3;
			int buflenout = this.a.read(ref array, ref num, this.MappaRam._SwDataPrg, panel, (ushort)this._DatiSeriale.TimeOut, this.rewr_delay, 0);
			ushort num3 = 0;
			if (buflenout > 0)
			{
				// The count is stored low byte first; a count of 65535 means nothing is stored,
				// and the tree is left untouched while the method still returns true.
				num3 = (ushort)((int)array[0] + ((int)array[1] << 8));
			}
			if (num3 != 65535)
			{
				num = 3;
				// The buffer holds 2999 entries, so a count above 2999 would ask for more bytes
				// than the buffer has.
				num2 = num * (int)num3;
				buflenout = this.a.read(ref array, ref num2, this.MappaRam._SwDataPrg + (uint)((long)num), panel, (ushort)this._DatiSeriale.TimeOut, this.rewr_delay, 0);
				if (buflenout > 0)
				{
					for (int i = 0; i < (int)num3; i++)
					{
						_SwData.SwData[(int)struttura].SwDataTree[i].sel = array[i * num];
						_SwData.SwData[(int)struttura].SwDataTree[i].ord = array[1 + i * num];
						_SwData.SwData[(int)struttura].SwDataTree[i].liv = array[2 + i * num];
						if (_SwData.SwData[(int)struttura].SwDataTree[i].sel == 255 && _SwData.SwData[(int)struttura].SwDataTree[i].ord == 255 && _SwData.SwData[(int)struttura].SwDataTree[i].liv == 255)
						{
							break;
						}
					}
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		private int LeggiUnaRubricaTelefonica(ref byte[] temp, byte panel)
		{
			int buflenout = 1504;
			return this.a.read(ref temp, ref buflenout, this.MappaRam._RubricaTelefonica, panel, (ushort)this._DatiSeriale.TimeOut, this.rewr_delay, 0);
		}

		/// <summary>
		/// Phone book records are 47 bytes each, so a partial access covers howmany * 47 bytes
		/// starting at from * 47; the full book is 1504 bytes, room for 32 records (1504 bytes).
		/// </summary>
		private int LeggiParzRubricaTelefonica(ref byte[] temp, byte panel, byte from, byte howmany)
		{
			int num = 47;
			int buflenout = num * (int)howmany;
			int num2 = num * (int)from;
			return this.a.read(ref temp, ref buflenout, this.MappaRam._RubricaTelefonica + (uint)num2, panel, (ushort)this._DatiSeriale.TimeOut, this.rewr_delay, 0);
		}

		private int ScriviUnaRubricaTelefonica(ref byte[] temp, byte panel)
		{
			int bufflenout = 1504;
			return this.a.write(ref temp, ref bufflenout, this.MappaRam._RubricaTelefonica, panel, (ushort)this._DatiSeriale.TimeOut, this.rewr_delay, 0);
		}

		private int ScriviParzRubricaTelefonica(ref byte[] temp, byte panel, byte from, byte howmany)
		{
			int num = 47;
			int bufflenout = num * (int)howmany;
			int num2 = num * (int)from;
			return this.a.write(ref temp, ref bufflenout, this.MappaRam._RubricaTelefonica + (uint)num2, panel, (ushort)this._DatiSeriale.TimeOut, this.rewr_delay, 0);
		}

		private int LeggiOpzioniTelefoniche(ref byte[] temp, byte panel)
		{
			int buflenout = 2;
			return this.a.read(ref temp, ref buflenout, this.MappaRam._OpzioniTelefoniche, panel, (ushort)this._DatiSeriale.TimeOut, this.rewr_delay, 0);
		}

		private int ScriviOpzioniTelefoniche(ref byte[] temp, byte panel)
		{
			int bufflenout = 2;
			return this.a.write(ref temp, ref bufflenout, this.MappaRam._OpzioniTelefoniche, panel, (ushort)this._DatiSeriale.TimeOut, this.rewr_delay, 0);
		}

		public bool LeggiRubricaTelefonica(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel, byte FromNum, byte HowManyNum)
		{
			bool flag = true;
			byte[] array = new byte[1504];
			byte[] array2 = new byte[2];
			ASCIIEncoding ASCIIEncoding2 = new ASCIIEncoding();
			byte b = 0;
			bool flag2 = false;
			this.init_pb(1504, 0, 0);
			// 255 means the whole book: all 32 entries plus the two option bytes. Otherwise
			// entries FromNum up to FromNum + HowManyNum - 1 are read; the byte sum wraps if it
			// passes 255.
			if (HowManyNum == 255)
			{
				flag2 = true;
				b = 32;
			}
			else
			{
				b = (byte)(FromNum + HowManyNum);
			}
			if (flag2)
			{
				flag &= (this.LeggiUnaRubricaTelefonica(ref array, panel) > 0);
			}
			else
			{
				flag &= (this.LeggiParzRubricaTelefonica(ref array, panel, FromNum, HowManyNum) > 0);
			}
			if (flag)
			{
				for (int i = (int)FromNum; i < (int)b; i++)
				{
					int num;
					if (flag2)
					{
						// A full read places entry i at i * 47; a partial read starts at the
						// buffer origin, so entry i sits at (i - FromNum) * 47.
						num = i * 47;
					}
					else
					{
						num = (i - (int)FromNum) * 47;
					}
					_SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica[i].Descrizione = ASCIIEncoding2.GetString(array, num, 20);
					_SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica[i].Numero = "";
					_SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica[i].CodiceCliente = "";
					// Number digits occupy bytes 20 to 39: 0 to 9 are digits, 14 is '*', 15 is
					// '#', 44 is ','; any other value, including the 255 filler, is skipped.
					for (int j = 20; j < 40; j++)
					{
						if (array[j + num] >= 0 && array[j + num] <= 9)
						{
							general_SmartLoop.T_numero_rubrica_telefonica[] rubrica = _SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica;
							int num2 = i;
							rubrica[num2].Numero += array[j + num].ToString();
						}
						else if (array[j + num] == 14)
						{
							general_SmartLoop.T_numero_rubrica_telefonica[] rubrica2 = _SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica;
							int num3 = i;
							rubrica2[num3].Numero += "*";
						}
						else if (array[j + num] == 15)
						{
							general_SmartLoop.T_numero_rubrica_telefonica[] rubrica3 = _SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica;
							int num4 = i;
							rubrica3[num4].Numero += "#";
						}
						else if (array[j + num] == 44)
						{
							general_SmartLoop.T_numero_rubrica_telefonica[] rubrica4 = _SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica;
							int num5 = i;
							rubrica4[num5].Numero += ",";
						}
					}
					// Customer code digits occupy bytes 40 to 45 as hex nibbles 0 to 15 shown as 0
					// to 9 and A to F; byte 46 is the protocol.
					for (int j = 40; j < 46; j++)
					{
						if (array[j + num] >= 0 && array[j + num] <= 9)
						{
							general_SmartLoop.T_numero_rubrica_telefonica[] rubrica5 = _SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica;
							int num6 = i;
							rubrica5[num6].CodiceCliente += array[j + num].ToString();
						}
						else if (array[j + num] == 10)
						{
							general_SmartLoop.T_numero_rubrica_telefonica[] rubrica6 = _SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica;
							int num7 = i;
							rubrica6[num7].CodiceCliente += "A";
						}
						else if (array[j + num] == 11)
						{
							general_SmartLoop.T_numero_rubrica_telefonica[] rubrica7 = _SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica;
							int num8 = i;
							rubrica7[num8].CodiceCliente += "B";
						}
						else if (array[j + num] == 12)
						{
							general_SmartLoop.T_numero_rubrica_telefonica[] rubrica8 = _SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica;
							int num9 = i;
							rubrica8[num9].CodiceCliente += "C";
						}
						else if (array[j + num] == 13)
						{
							general_SmartLoop.T_numero_rubrica_telefonica[] rubrica9 = _SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica;
							int num10 = i;
							rubrica9[num10].CodiceCliente += "D";
						}
						else if (array[j + num] == 14)
						{
							general_SmartLoop.T_numero_rubrica_telefonica[] rubrica10 = _SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica;
							int num11 = i;
							rubrica10[num11].CodiceCliente += "E";
						}
						else if (array[j + num] == 15)
						{
							general_SmartLoop.T_numero_rubrica_telefonica[] rubrica11 = _SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica;
							int num12 = i;
							rubrica11[num12].CodiceCliente += "F";
						}
					}
					_SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica[i].Protocollo = array[num + 46];
				}
			}
			// Dialler options are read only with the full book, and are stored even if that read
			// fails.
			if (flag2)
			{
				flag &= (this.LeggiOpzioniTelefoniche(ref array2, panel) > 0);
				_SP_RAM.SchedaTelefonica[(int)_NumCentrale].OpzioniTelefoniche.Opzioni = array2[0];
				_SP_RAM.SchedaTelefonica[(int)_NumCentrale].OpzioniTelefoniche.RitardoStart = array2[1];
			}
			return flag;
		}

		public bool ScriviRubricaTelefonica(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel, byte FromNum, byte HowManyNum)
		{
			byte[] array = new byte[1504];
			byte[] array2 = new byte[2];
			ASCIIEncoding ASCIIEncoding2 = new ASCIIEncoding();
			bool flag = true;
			byte b = 0;
			bool flag2 = false;
			this.init_pb(1504, 0, 0);
			if (HowManyNum == 255)
			{
				flag2 = true;
				b = 32;
			}
			else
			{
				b = (byte)(FromNum + HowManyNum);
			}
			for (int i = (int)FromNum; i < (int)b; i++)
			{
				int num;
				if (flag2)
				{
					num = i * 47;
				}
				else
				{
					num = (i - (int)FromNum) * 47;
				}
				// Each record is cleared first: description to spaces, number and code bytes to
				// 255, so shorter strings leave 255 after their last digit.
				for (int j = 0; j < 20; j++)
				{
					array[j + num] = 32;
					array[j + 20 + num] = byte.MaxValue;
				}
				for (int k = 0; k < 6; k++)
				{
					array[k + 40 + num] = byte.MaxValue;
				}
				// The description is copied whole; one longer than 20 bytes overruns into the
				// number field, and one that runs past the buffer end throws.
				ASCIIEncoding2.GetBytes(_SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica[i].Descrizione, 0, _SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica[i].Descrizione.Length, array, num);
				int num2;
				// j is advanced via num2 = j then j = num2 + 1, so each character of Numero lands
				// at byte 20 + position; characters that are not digits or '*', '#', ',' become
				// 255. A number longer than 20 characters spills into the customer code bytes.
				for (int j = 20; j < _SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica[i].Numero.Length + 20; j = num2 + 1)
				{
					string text = _SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica[i].Numero.Substring(j - 20, 1);
					int num3;
					try
					{
						num3 = Convert.ToInt32(text);
					}
					catch
					{
						num3 = 255;
					}
					if (num3 >= 0 && num3 <= 9)
					{
						array[j + num] = (byte)num3;
					}
					else if (text.Equals("*"))
					{
						array[j + num] = 14;
					}
					else if (text.Equals("#"))
					{
						array[j + num] = 15;
					}
					else if (text.Equals(","))
					{
						array[j + num] = 44;
					}
					else
					{
						array[j + num] = byte.MaxValue;
					}
					num2 = j;
				}
				// Customer code characters map case-insensitively from 0-9 and A-F to 0 to 15,
				// others to 255; more than 6 characters overwrite the protocol byte before it is
				// set below.
				for (int j = 40; j < _SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica[i].CodiceCliente.Length + 40; j = num2 + 1)
				{
					string text2 = _SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica[i].CodiceCliente.Substring(j - 40, 1);
					int num4;
					try
					{
						num4 = Convert.ToInt32(text2);
					}
					catch
					{
						num4 = 255;
					}
					if (num4 >= 0 && num4 <= 9)
					{
						array[j + num] = (byte)num4;
					}
					else if (text2.ToLower().Equals("a"))
					{
						array[j + num] = 10;
					}
					else if (text2.ToLower().Equals("b"))
					{
						array[j + num] = 11;
					}
					else if (text2.ToLower().Equals("c"))
					{
						array[j + num] = 12;
					}
					else if (text2.ToLower().Equals("d"))
					{
						array[j + num] = 13;
					}
					else if (text2.ToLower().Equals("e"))
					{
						array[j + num] = 14;
					}
					else if (text2.ToLower().Equals("f"))
					{
						array[j + num] = 15;
					}
					else
					{
						array[j + num] = byte.MaxValue;
					}
					num2 = j;
				}
				array[46 + num] = _SP_RAM.SchedaTelefonica[(int)_NumCentrale].Rubrica[i].Protocollo;
			}
			if (flag2)
			{
				flag &= (this.ScriviUnaRubricaTelefonica(ref array, panel) > 0);
			}
			else
			{
				flag &= (this.ScriviParzRubricaTelefonica(ref array, panel, FromNum, HowManyNum) > 0);
			}
			if (flag2)
			{
				array2[0] = _SP_RAM.SchedaTelefonica[(int)_NumCentrale].OpzioniTelefoniche.Opzioni;
				array2[1] = _SP_RAM.SchedaTelefonica[(int)_NumCentrale].OpzioniTelefoniche.RitardoStart;
				flag &= (this.ScriviOpzioniTelefoniche(ref array2, panel) > 0);
			}
			return flag;
		}

		/// <summary>
		/// Decodes call number conta from buffer, each call being LEN_CALL_EMERGENCY bytes long;
		/// e.g. call 3 with length 32 starts at 96.
		/// </summary>
		private void BufferToStructEmergency(byte conta, byte[] buffer, ref general_SmartLoop.T_call_emergency UnaChiamata, byte LEN_CALL_EMERGENCY)
		{
			int num = (int)(conta * LEN_CALL_EMERGENCY);
			UnaChiamata.NumeroTelefonico = "";
			UnaChiamata.CodiceCliente = "";
			for (int i = 0; i < 20; i++)
			{
				if (buffer[i + num] >= 0 && buffer[i + num] <= 9)
				{
					UnaChiamata.NumeroTelefonico += buffer[i + num].ToString();
				}
				else if (buffer[i + num] == 14)
				{
					UnaChiamata.NumeroTelefonico += "*";
				}
				else if (buffer[i + num] == 15)
				{
					UnaChiamata.NumeroTelefonico += "#";
				}
				else if (buffer[i + num] == 44)
				{
					UnaChiamata.NumeroTelefonico += ",";
				}
			}
			// Byte 20 of the record is not read; the protocol is byte 21.
			UnaChiamata.Protocollo = buffer[21 + num];
			// The customer code is bytes 22 to 27, each shown as one hex digit, ending early at
			// the first 255.
			for (int i = 22; i < 28; i++)
			{
				if (buffer[i + num] == 255)
				{
					break;
				}
				UnaChiamata.CodiceCliente += buffer[i + num].ToString("X1");
			}
			// The last four bytes, 28 to 31, are copied raw into CodiceEvento, which must hold at
			// least four entries.
			for (int i = 28; i < 32; i++)
			{
				UnaChiamata.CodiceEvento[i - 28] = buffer[i + num];
			}
		}
	}
}
