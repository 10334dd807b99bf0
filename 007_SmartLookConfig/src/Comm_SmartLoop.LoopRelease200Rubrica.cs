/*
 * Reads and writes smart-loop panel configuration through the read and write calls on `a`, at
 * addresses taken from MappaRam, and decodes or encodes the raw bytes into _SP_RAM or _SwData.
 * Loop reads unpack fixed 70-byte device records, either for a whole loop in one read or for a
 * device range. LeggiLoopsGenerale chooses the release decoder from the first three characters of
 * the firmware string. Phone book reads and writes use 47-byte entries, with digits stored as
 * small values rather than ASCII, and touch the two telephone option bytes only when the whole
 * book is handled. Tree data is sent as a 3-byte count header followed by 3-byte entries, and read
 * back in the same two steps.
 */
using System;
using System.Text;

namespace SmartLookConfig
{
	
	internal partial class Comm_SmartLoop
	{
		/// <summary>
		/// Fills Loop[_NumLoop] of panel _NumCentrale in _SP_RAM. HowManyDevice 255 means the whole
		/// loop: one read brings the label, 241 device records, the loop trailer and the emergency
		/// bytes. Any other value reads HowManyDevice records from FromDevice, plus their emergency
		/// bytes in a second read. Returns false if any read returned zero or less, and then
		/// nothing in _SP_RAM is changed.
		/// </summary>
		public bool LeggiLoopsGenerale_200(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel, byte _NumLoop, byte FromDevice, byte HowManyDevice)
		{
			ASCIIEncoding ascii = new ASCIIEncoding();
			// Zero devices still reads one device, but conAvanzamento records that the caller asked
			// for none, so no progress bar is started for it.
			bool conAvanzamento = !(HowManyDevice == 0);
			HowManyDevice = ((HowManyDevice == 0) ? (byte)1 : HowManyDevice);
			// In a full read the highest offset used is 241 * 70 + 20 + 241 + 3 + 2 = 17136, so
			// this buffer holds the whole image; a partial read fills it from offset 0.
			byte[] datiLoop = new byte[17138];
			byte[] datiEmergenza = new byte[256];
			bool esito = true;
			bool loopIntero = false;
			int dimDispositivo = 70;
			int pos = 20;
			// 241 * 70 + 20 + 3 = 16893 is where the per-device emergency bytes start in a
			// full-loop image, the same offset the pos + 3 + j reads use below.
			int posEmergenza = 241 * dimDispositivo + pos + 3;
			if (HowManyDevice == 255)
			{
				// A whole-loop read sets HowManyDevice to 241, the number of device records per
				// loop that every fixed offset in this method assumes.
				this.init_pb(17861, 0, 0);
				HowManyDevice = 241;
				loopIntero = true;
			}
			else if (conAvanzamento)
			{
				// byte * byte is promoted to int in C#, so the progress total cannot wrap: 200
				// devices give 200 * 70 = 14000.
				this.init_pb((int)(HowManyDevice * (byte)dimDispositivo), 0, 0);
			}
			if (esito)
			{
				if (loopIntero)
				{
					// The read helpers return a count, and anything above zero counts as success;
					// &= keeps esito false once any step has failed.
					esito &= (this.LeggiLoopTotale_200(ref datiLoop, panel, _NumLoop) > 0);
				}
				else
				{
					esito &= (this.LeggiLoopParziale_200(ref datiLoop, panel, _NumLoop, FromDevice, HowManyDevice) > 0);
					// Compound &= evaluates its right side every time, so the emergency read is
					// still sent even when the record read has already failed.
					esito &= (this.LeggiLoopEmergParz_200(ref datiEmergenza, panel, _NumLoop, FromDevice, HowManyDevice) > 0);
				}
			}
			if (esito)
			{
				if (loopIntero)
				{
					// Bytes 0 to 19 of a full image are the loop label, decoded as ASCII with any
					// padding kept.
					_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Label = ascii.GetString(datiLoop, 0, 20);
					for (int i = 0; i < 241; i++)
					{
						// If the Device array is null, no record is decoded and pos stays at 20;
						// the trailer reads below use absolute offsets, so they are not affected.
						if (_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device != null)
						{
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Descrizione = ascii.GetString(datiLoop, pos, 20);
							pos += 20;
							// The enrolled bit is tested at offset pos + 28 after pos has
							// already skipped the 20-byte description, so it reads the status byte
							// of this device's record; a line further down repeats the same assignment.
							if ((datiLoop[pos + 28] & 128) == 128)
							{
								_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Status.Enrolled = true;
							}
							else
							{
								_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Status.Enrolled = false;
							}
							// Masks are big-endian 16-bit values, high byte first: bytes 0x01,
							// 0x02 give 258.
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].MaskPanel = (ushort)(datiLoop[pos] * 256 + datiLoop[pos + 1]);
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].MaskZona_A = (ushort)(datiLoop[pos + 2] * 256 + datiLoop[pos + 3]);
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].MaskZona_B = (ushort)(datiLoop[pos + 4] * 256 + datiLoop[pos + 5]);
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].AllZones = (ushort)(datiLoop[pos + 6] * 256 + datiLoop[pos + 7]);
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].MaskGroup1 = (ushort)(datiLoop[pos + 8] * 256 + datiLoop[pos + 9]);
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].MaskGroup2 = (ushort)(datiLoop[pos + 10] * 256 + datiLoop[pos + 11]);
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].MaskGroup3 = (ushort)(datiLoop[pos + 12] * 256 + datiLoop[pos + 13]);
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].OutMaskPanel = (ushort)(datiLoop[pos + 14] * 256 + datiLoop[pos + 15]);
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].OutMaskZona_A = (ushort)(datiLoop[pos + 16] * 256 + datiLoop[pos + 17]);
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].OutMaskZona_B = (ushort)(datiLoop[pos + 18] * 256 + datiLoop[pos + 19]);
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].PointMask = (ushort)(datiLoop[pos + 20] * 256 + datiLoop[pos + 21]);
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Endurance = (ushort)(datiLoop[pos + 22] * 256 + datiLoop[pos + 23]);
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].OutputOption = datiLoop[pos + 24];
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].InputOption = datiLoop[pos + 25];
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].SpecialAction = datiLoop[pos + 26];
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].FollowSignal = datiLoop[pos + 27];
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Status.Enrolled = ((datiLoop[pos + 28] & 128) == 128);
							// One status byte holds two fields. Bit 7 is the enrolled flag and
							// bits 4 to 6 are the typology: 0xB0 gives Enrolled true and Typology
							// (0xB0 & 0x70) >> 4 = 3.
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Status.Typology = (byte)((datiLoop[pos + 28] & 112) >> 4);
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Type = datiLoop[pos + 29];
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].DaySensitivity = datiLoop[pos + 30];
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].NightSensitivity = datiLoop[pos + 31];
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].EWSensitivity = datiLoop[pos + 32];
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Zona_A = datiLoop[pos + 33];
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Zona_B = datiLoop[pos + 34];
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Zona_C = datiLoop[pos + 35];
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Group1 = datiLoop[pos + 36];
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Group2 = datiLoop[pos + 37];
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Group3 = datiLoop[pos + 38];
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].PointTrigger = datiLoop[pos + 39];
							_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].LoopTrigger = datiLoop[pos + 40];
							posEmergenza++;
							// Each device record is dimDispositivo (70) bytes: 20 of description,
							// then 50 of settings, so after the +20 above this advances by 50 to
							// the next record; for device 2 the description starts at 20 + 2 * 70 =
							// 160.
							pos += dimDispositivo - 20;
						}
					}
					// The loop trailer follows the last record at 241 * 70 + 20 = 16890. It holds
					// the loop status (bit 7 enrolled), the loop type, and the board options, of
					// which only bit 0 is kept.
					pos = 241 * dimDispositivo + 20;
					_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Status.Enrolled = ((datiLoop[pos] & 128) == 128);
					_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Type = datiLoop[pos + 1];
					_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].BoardOptions = (byte)(datiLoop[pos + 2] & 1);
					// EmergencyConfig receives one byte per device, taken from offsets 16893 to
					// 17133.
					for (int j = 0; j < 241; j++)
					{
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].EmergencyConfig[j] = datiLoop[pos + 3 + j];
					}
					// After the 241 emergency bytes, at 17134, come the firmware byte and the two
					// maximum counts.
					pos = 241 * dimDispositivo + 20 + 241 + 3;
					_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Firmware = datiLoop[pos];
					_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].MaxNumLedOn = datiLoop[pos + 1];
					_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].MaxNumRemoteOn = datiLoop[pos + 2];
					pos = 241 * dimDispositivo + 20 + 241 + 3;
				}
				else
				{
					pos = 0;
					posEmergenza = 0;
					// Partial reads are packed from offset 0 with no loop label, so record k of
					// the buffer belongs to device FromDevice + k; the emergency bytes come one
					// per device in datiEmergenza, indexed by posEmergenza alongside.
					for (int i = (int)FromDevice; i < (int)(FromDevice + HowManyDevice); i++)
					{
						// Nothing checks the range here, so FromDevice + HowManyDevice must stay
						// within the Device and EmergencyConfig arrays or indexing throws. For
						// FromDevice 10 and HowManyDevice 5, devices 10 to 14 are read from buffer
						// offsets 0, 70, 140, 210 and 280.
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Descrizione = ascii.GetString(datiLoop, pos, 20);
						pos += 20;
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].MaskPanel = (ushort)(datiLoop[pos] * 256 + datiLoop[pos + 1]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].MaskZona_A = (ushort)(datiLoop[pos + 2] * 256 + datiLoop[pos + 3]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].MaskZona_B = (ushort)(datiLoop[pos + 4] * 256 + datiLoop[pos + 5]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].AllZones = (ushort)(datiLoop[pos + 6] * 256 + datiLoop[pos + 7]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].MaskGroup1 = (ushort)(datiLoop[pos + 8] * 256 + datiLoop[pos + 9]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].MaskGroup2 = (ushort)(datiLoop[pos + 10] * 256 + datiLoop[pos + 11]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].MaskGroup3 = (ushort)(datiLoop[pos + 12] * 256 + datiLoop[pos + 13]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].OutMaskPanel = (ushort)(datiLoop[pos + 14] * 256 + datiLoop[pos + 15]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].OutMaskZona_A = (ushort)(datiLoop[pos + 16] * 256 + datiLoop[pos + 17]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].OutMaskZona_B = (ushort)(datiLoop[pos + 18] * 256 + datiLoop[pos + 19]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].PointMask = (ushort)(datiLoop[pos + 20] * 256 + datiLoop[pos + 21]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Endurance = (ushort)(datiLoop[pos + 22] * 256 + datiLoop[pos + 23]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].OutputOption = datiLoop[pos + 24];
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].InputOption = datiLoop[pos + 25];
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].SpecialAction = datiLoop[pos + 26];
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].FollowSignal = datiLoop[pos + 27];
						// The status byte is decoded exactly as in the full-loop branch: bit 7 is
						// Enrolled and bits 4 to 6 are Typology.
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Status.Enrolled = ((datiLoop[pos + 28] & 128) == 128);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Status.Typology = (byte)((datiLoop[pos + 28] & 112) >> 4);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Type = datiLoop[pos + 29];
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].DaySensitivity = datiLoop[pos + 30];
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].NightSensitivity = datiLoop[pos + 31];
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].EWSensitivity = datiLoop[pos + 32];
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Zona_A = datiLoop[pos + 33];
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Zona_B = datiLoop[pos + 34];
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Zona_C = datiLoop[pos + 35];
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Group1 = datiLoop[pos + 36];
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Group2 = datiLoop[pos + 37];
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].Group3 = datiLoop[pos + 38];
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].PointTrigger = datiLoop[pos + 39];
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[i].LoopTrigger = datiLoop[pos + 40];
						// The partial path takes EmergencyConfig from datiEmergenza; a full read
						// takes it from the bytes after the loop trailer.
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].EmergencyConfig[i] = datiEmergenza[posEmergenza];
						posEmergenza++;
						pos += dimDispositivo - 20;
					}
				}
			}
			return esito;
		}

		/// <summary>
		/// Dispatches on the first three characters of Firmware. "1.0" goes to
		/// LeggiLoopsGenerale_100, and "2.0" and every other value go to LeggiLoopsGenerale_200, so
		/// "2.05" and "3.1" both use the 2.0 layout. A string shorter than three characters makes
		/// Substring throw.
		/// </summary>
		public bool LeggiLoopsGenerale(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel, byte _NumLoop, byte FromDevice, byte HowManyDevice, string Firmware)
		{
			string release;
			if ((release = Firmware.Substring(0, 3)) != null)
			{
				if (!(release == "1.0"))
				{
					if (release == "2.0")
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
		/// Returns true if swTipo is 200, whatever the loop type. Otherwise swTipo must fall in the
		/// inclusive range for TipoLoop: 31 to 56 for type 0, 155 to 160 for type 1, 77 to 134 for
		/// type 2. Other loop types accept only 200, so TipoLoop 0 with swTipo 60 returns false.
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
		/// Packs tree entry i of SwData[struttura] into bytes 3i to 3i + 2 as sel, ord, liv. It
		/// writes a 3-byte header at _SwDataPrg and the entries right after it, and returns false
		/// if either write returns zero or less.
		/// </summary>
		public bool ScriviStrutturaAlbero(ref general_SmartLoop.T_SoftData _SwData, byte struttura, byte panel)
		{
			int dimVoce = 3;
			byte[] datiAlbero = new byte[3000 * dimVoce];
			int ultimaVoce = 0;
			for (int i = 0; i < 3000; i++)
			{
				datiAlbero[i * dimVoce] = _SwData.SwData[struttura].SwDataTree[i].sel;
				datiAlbero[1 + i * dimVoce] = _SwData.SwData[struttura].SwDataTree[i].ord;
				datiAlbero[2 + i * dimVoce] = _SwData.SwData[struttura].SwDataTree[i].liv;
				// An entry of 255,255,255 ends the tree; ultimaVoce is its index, and the
				// terminator itself is included in the dimVoce * (ultimaVoce + 1) bytes written
				// below. If no terminator is found in 3000 entries, ultimaVoce stays 0 and only the
				// first entry is written.
				if (_SwData.SwData[struttura].SwDataTree[i].sel == 255 && _SwData.SwData[struttura].SwDataTree[i].ord == 255 && _SwData.SwData[struttura].SwDataTree[i].liv == 255)
				{
					ultimaVoce = i;
					break;
				}
			}
			// The header holds the terminator index little-endian, then 0xFF. A terminator at
			// index 300 gives 0x2C, 0x01, 0xFF.
			byte[] intestazione = new byte[]
			{
				(byte)ultimaVoce,
				(byte)((uint)ultimaVoce >> 8),
				byte.MaxValue
			};
			// dimVoce is used here as the header length, because the header and a tree entry are
			// both 3 bytes long.
			int esitoScrittura = this.a.write(ref intestazione, ref dimVoce, this.MappaRam._SwDataPrg, panel, (ushort)this._DatiSeriale.TimeOut, this.rewr_delay, 0);
			bool result;
			// The entries are written only after the header write succeeds, so a failed header
			// leaves the entry area untouched.
			if (esitoScrittura > 0)
			{
				int bufflenout = dimVoce * (ultimaVoce + 1);
				// Entries start right after the 3-byte header. A terminator at index 300 means 3 *
				// 301 = 903 bytes, terminator included.
				esitoScrittura = this.a.write(ref datiAlbero, ref bufflenout, this.MappaRam._SwDataPrg + (uint)dimVoce, panel, (ushort)this._DatiSeriale.TimeOut, this.rewr_delay, 0);
				result = (esitoScrittura > 0);
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Reads the 3-byte header at _SwDataPrg, takes the little-endian count from its first two
		/// bytes, then reads 3 * count bytes from _SwDataPrg + 3 into SwDataTree of
		/// SwData[struttura]. A count of 65535 (header bytes 0xFF, 0xFF) leaves the tree unchanged
		/// and returns true.
		/// </summary>
		public bool LeggiStrutturaAlbero(ref general_SmartLoop.T_SoftData _SwData, byte panel, byte struttura)
		{
			int dimVoce = 3;
			int byteDaLeggere = dimVoce * 2999;
			byte[] datiAlbero = new byte[byteDaLeggere];
			bool result = true;
			dimVoce = 3;
			// The header read reuses datiAlbero, and only its first bytes matter. If this read
			// fails, numeroVoci stays 0 and the code still goes on to the entry read, asking for
			// zero bytes.
			int buflenout = this.a.read(ref datiAlbero, ref dimVoce, this.MappaRam._SwDataPrg, panel, (ushort)this._DatiSeriale.TimeOut, this.rewr_delay, 0);
			ushort numeroVoci = 0;
			if (buflenout > 0)
			{
				// The low byte comes first: header bytes 0x2C, 0x01 give 300.
				numeroVoci = (ushort)(datiAlbero[0] + (datiAlbero[1] << 8));
			}
			if (numeroVoci != 65535)
			{
				dimVoce = 3;
				byteDaLeggere = dimVoce * (int)numeroVoci;
				buflenout = this.a.read(ref datiAlbero, ref byteDaLeggere, this.MappaRam._SwDataPrg + (uint)dimVoce, panel, (ushort)this._DatiSeriale.TimeOut, this.rewr_delay, 0);
				if (buflenout > 0)
				{
					// Entries 0 to numeroVoci - 1 are decoded, stopping early at the first 255,
					// 255, 255 triplet; entries from numeroVoci on keep their old values.
					for (int i = 0; i < (int)numeroVoci; i++)
					{
						_SwData.SwData[struttura].SwDataTree[i].sel = datiAlbero[i * dimVoce];
						_SwData.SwData[struttura].SwDataTree[i].ord = datiAlbero[1 + i * dimVoce];
						_SwData.SwData[struttura].SwDataTree[i].liv = datiAlbero[2 + i * dimVoce];
						if (_SwData.SwData[struttura].SwDataTree[i].sel == 255 && _SwData.SwData[struttura].SwDataTree[i].ord == 255 && _SwData.SwData[struttura].SwDataTree[i].liv == 255)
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

		/// <summary>
		/// The whole book is 32 entries of 47 bytes, or 1504 bytes, read from _RubricaTelefonica in
		/// one call.
		/// </summary>
		private int LeggiUnaRubricaTelefonica(ref byte[] temp, byte panel)
		{
			int buflenout = 1504;
			return this.a.read(ref temp, ref buflenout, this.MappaRam._RubricaTelefonica, panel, (ushort)this._DatiSeriale.TimeOut, this.rewr_delay, 0);
		}

		/// <summary>
		/// Reads howmany entries starting at entry from. For from 3 and howmany 2, that is 94 bytes
		/// at offset 141, placed at the start of temp.
		/// </summary>
		private int LeggiParzRubricaTelefonica(ref byte[] temp, byte panel, byte from, byte howmany)
		{
			int dimVoce = 47;
			int buflenout = dimVoce * (int)howmany;
			int inizio = dimVoce * (int)from;
			return this.a.read(ref temp, ref buflenout, this.MappaRam._RubricaTelefonica + (uint)inizio, panel, (ushort)this._DatiSeriale.TimeOut, this.rewr_delay, 0);
		}

		/// <summary>
		/// Writes the full 1504-byte image back to _RubricaTelefonica.
		/// </summary>
		private int ScriviUnaRubricaTelefonica(ref byte[] temp, byte panel)
		{
			int bufflenout = 1504;
			return this.a.write(ref temp, ref bufflenout, this.MappaRam._RubricaTelefonica, panel, (ushort)this._DatiSeriale.TimeOut, this.rewr_delay, 0);
		}

		/// <summary>
		/// Writes howmany packed entries from the start of temp to offset 47 * from, the
		/// counterpart of LeggiParzRubricaTelefonica.
		/// </summary>
		private int ScriviParzRubricaTelefonica(ref byte[] temp, byte panel, byte from, byte howmany)
		{
			int dimVoce = 47;
			int bufflenout = dimVoce * (int)howmany;
			int inizio = dimVoce * (int)from;
			return this.a.write(ref temp, ref bufflenout, this.MappaRam._RubricaTelefonica + (uint)inizio, panel, (ushort)this._DatiSeriale.TimeOut, this.rewr_delay, 0);
		}

		/// <summary>
		/// The two option bytes hold Opzioni and RitardoStart, in that order.
		/// </summary>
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

		/// <summary>
		/// Decodes phone book entries into SchedaTelefonica[_NumCentrale].Rubrica. Each 47-byte
		/// entry holds a 20-byte ASCII description (bytes 0 to 19), 20 number bytes (20 to 39), 6
		/// customer code bytes (40 to 45) and a protocol byte (46). HowManyNum 255 reads the whole
		/// book and the option bytes. Any other value reads only entries FromNum to FromNum +
		/// HowManyNum - 1.
		/// </summary>
		public bool LeggiRubricaTelefonica(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel, byte FromNum, byte HowManyNum)
		{
			bool esito = true;
			byte[] datiRubrica = new byte[1504];
			byte[] opzioni = new byte[2];
			ASCIIEncoding ascii = new ASCIIEncoding();
			byte fine = 0;
			bool rubricaIntera = false;
			this.init_pb(1504, 0, 0);
			if (HowManyNum == 255)
			{
				rubricaIntera = true;
				fine = 32;
			}
			else
			{
				// fine is a byte, so the sum wraps: 250 + 10 gives 4, and then the decode loop
				// runs zero times.
				fine = (byte)(FromNum + HowManyNum);
			}
			if (rubricaIntera)
			{
				esito &= (this.LeggiUnaRubricaTelefonica(ref datiRubrica, panel) > 0);
			}
			else
			{
				esito &= (this.LeggiParzRubricaTelefonica(ref datiRubrica, panel, FromNum, HowManyNum) > 0);
			}
			if (esito)
			{
				// A full read still starts decoding at FromNum. Entries before it are read from
				// the panel but not stored.
				for (int i = (int)FromNum; i < (int)fine; i++)
				{
					int pos;
					if (rubricaIntera)
					{
						pos = i * 47;
					}
					else
					{
						pos = (i - (int)FromNum) * 47;
					}
					_SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].Descrizione = ascii.GetString(datiRubrica, pos, 20);
					_SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].Numero = "";
					_SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].CodiceCliente = "";
					for (int j = 20; j < 40; j++)
					{
						// Number bytes map to text as follows: 0 to 9 become digits, 14 becomes
						// '*', 15 becomes '#', 44 becomes ','. Any other value, such as the 255
						// filler, is skipped, so the number is only as long as its valid bytes.
						if (datiRubrica[j + pos] >= 0 && datiRubrica[j + pos] <= 9)
						{
							_SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].Numero += datiRubrica[j + pos].ToString();
						}
						else if (datiRubrica[j + pos] == 14)
						{
							_SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].Numero += "*";
						}
						else if (datiRubrica[j + pos] == 15)
						{
							_SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].Numero += "#";
						}
						else if (datiRubrica[j + pos] == 44)
						{
							_SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].Numero += ",";
						}
					}
					// Customer code bytes 0 to 15 map to hex characters, and other values are
					// skipped: 1, 2, 10, 255 gives "12A".
					for (int j = 40; j < 46; j++)
					{
						if (datiRubrica[j + pos] >= 0 && datiRubrica[j + pos] <= 9)
						{
							_SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].CodiceCliente += datiRubrica[j + pos].ToString();
						}
						else if (datiRubrica[j + pos] == 10)
						{
							_SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].CodiceCliente += "A";
						}
						else if (datiRubrica[j + pos] == 11)
						{
							_SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].CodiceCliente += "B";
						}
						else if (datiRubrica[j + pos] == 12)
						{
							_SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].CodiceCliente += "C";
						}
						else if (datiRubrica[j + pos] == 13)
						{
							_SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].CodiceCliente += "D";
						}
						else if (datiRubrica[j + pos] == 14)
						{
							_SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].CodiceCliente += "E";
						}
						else if (datiRubrica[j + pos] == 15)
						{
							_SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].CodiceCliente += "F";
						}
					}
					_SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].Protocollo = datiRubrica[pos + 46];
				}
			}
			// The option bytes are read and copied only for a full-book read, and this happens
			// even when the entry read has failed.
			if (rubricaIntera)
			{
				esito &= (this.LeggiOpzioniTelefoniche(ref opzioni, panel) > 0);
				_SP_RAM.SchedaTelefonica[_NumCentrale].OpzioniTelefoniche.Opzioni = opzioni[0];
				_SP_RAM.SchedaTelefonica[_NumCentrale].OpzioniTelefoniche.RitardoStart = opzioni[1];
			}
			return esito;
		}

		/// <summary>
		/// Builds the same 47-byte layout that LeggiRubricaTelefonica decodes, then writes it. It
		/// sends the whole book and the options when HowManyNum is 255, and otherwise only the
		/// packed range starting at FromNum. Returns false if any write returns zero or less.
		/// </summary>
		public bool ScriviRubricaTelefonica(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel, byte FromNum, byte HowManyNum)
		{
			byte[] datiRubrica = new byte[1504];
			byte[] opzioni = new byte[2];
			ASCIIEncoding ascii = new ASCIIEncoding();
			bool esito = true;
			byte fine = 0;
			bool rubricaIntera = false;
			this.init_pb(1504, 0, 0);
			if (HowManyNum == 255)
			{
				rubricaIntera = true;
				fine = 32;
			}
			else
			{
				fine = (byte)(FromNum + HowManyNum);
			}
			for (int i = (int)FromNum; i < (int)fine; i++)
			{
				int pos;
				if (rubricaIntera)
				{
					pos = i * 47;
				}
				else
				{
					pos = (i - (int)FromNum) * 47;
				}
				// Before the fields are copied in, each entry is pre-filled: spaces for the
				// description, 255 for the number and customer code. Unused positions therefore
				// end up as filler that the reader skips.
				for (int j = 0; j < 20; j++)
				{
					datiRubrica[j + pos] = 32;
					datiRubrica[j + 20 + pos] = byte.MaxValue;
				}
				for (int k = 0; k < 6; k++)
				{
					datiRubrica[k + 40 + pos] = byte.MaxValue;
				}
				// ASCIIEncoding turns non-ASCII characters into '?'. A description shorter than 20
				// characters keeps the trailing space padding.
				ascii.GetBytes(_SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].Descrizione, 0, _SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].Descrizione.Length, datiRubrica, pos);
				// Each character of Numero lands at byte 20 + position; characters that are not
				// digits or '*', '#', ',' become 255. A number longer than 20 characters spills
				// into the customer code bytes.
				for (int j = 20; j < _SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].Numero.Length + 20; j++)
				{
					string carattere = _SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].Numero.Substring(j - 20, 1);
					int cifra;
					try
					{
						// Convert.ToInt32 throws on "*", "#", "," or a letter, and the catch turns
						// that into 255, so those characters fall through to the comparisons
						// below; "7" simply becomes 7.
						cifra = Convert.ToInt32(carattere);
					}
					catch
					{
						cifra = 255;
					}
					if (cifra >= 0 && cifra <= 9)
					{
						datiRubrica[j + pos] = (byte)cifra;
					}
					else if (carattere.Equals("*"))
					{
						datiRubrica[j + pos] = 14;
					}
					else if (carattere.Equals("#"))
					{
						datiRubrica[j + pos] = 15;
					}
					else if (carattere.Equals(","))
					{
						datiRubrica[j + pos] = 44;
					}
					else
					{
						datiRubrica[j + pos] = byte.MaxValue;
					}
				}
				// Customer code characters are hex digits, case-insensitive thanks to ToLower:
				// "12aF" is stored as 1, 2, 10, 15, with the last two bytes left at 255.
				for (int j = 40; j < _SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].CodiceCliente.Length + 40; j++)
				{
					string carattere = _SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].CodiceCliente.Substring(j - 40, 1);
					int cifra;
					try
					{
						cifra = Convert.ToInt32(carattere);
					}
					catch
					{
						cifra = 255;
					}
					if (cifra >= 0 && cifra <= 9)
					{
						datiRubrica[j + pos] = (byte)cifra;
					}
					else if (carattere.ToLower().Equals("a"))
					{
						datiRubrica[j + pos] = 10;
					}
					else if (carattere.ToLower().Equals("b"))
					{
						datiRubrica[j + pos] = 11;
					}
					else if (carattere.ToLower().Equals("c"))
					{
						datiRubrica[j + pos] = 12;
					}
					else if (carattere.ToLower().Equals("d"))
					{
						datiRubrica[j + pos] = 13;
					}
					else if (carattere.ToLower().Equals("e"))
					{
						datiRubrica[j + pos] = 14;
					}
					else if (carattere.ToLower().Equals("f"))
					{
						datiRubrica[j + pos] = 15;
					}
					else
					{
						datiRubrica[j + pos] = byte.MaxValue;
					}
				}
				datiRubrica[46 + pos] = _SP_RAM.SchedaTelefonica[_NumCentrale].Rubrica[i].Protocollo;
			}
			// A partial write sends only the 47 * HowManyNum packed bytes; the rest of the
			// 1504-byte buffer is not sent.
			if (rubricaIntera)
			{
				esito &= (this.ScriviUnaRubricaTelefonica(ref datiRubrica, panel) > 0);
			}
			else
			{
				esito &= (this.ScriviParzRubricaTelefonica(ref datiRubrica, panel, FromNum, HowManyNum) > 0);
			}
			// The option bytes are written only for a full-book write, and this is attempted even
			// when the entry write has failed.
			if (rubricaIntera)
			{
				opzioni[0] = _SP_RAM.SchedaTelefonica[_NumCentrale].OpzioniTelefoniche.Opzioni;
				opzioni[1] = _SP_RAM.SchedaTelefonica[_NumCentrale].OpzioniTelefoniche.RitardoStart;
				esito &= (this.ScriviOpzioniTelefoniche(ref opzioni, panel) > 0);
			}
			return esito;
		}

		/// <summary>
		/// Decodes emergency call record number conta, with LEN_CALL_EMERGENCY bytes per record.
		/// Bytes 0 to 19 are the phone number, in the same encoding as the phone book. Byte 21 is
		/// the protocol. Bytes 22 to 27 are the customer code, ending at the first 255. Bytes 28 to
		/// 31 are copied into CodiceEvento, which must hold at least four elements.
		/// </summary>
		private void BufferToStructEmergency(byte conta, byte[] buffer, ref general_SmartLoop.T_call_emergency UnaChiamata, byte LEN_CALL_EMERGENCY)
		{
			// byte * byte is computed as int, so the record offset does not wrap: conta 10 with a
			// length of 32 gives 320.
			int pos = (int)(conta * LEN_CALL_EMERGENCY);
			UnaChiamata.NumeroTelefonico = "";
			UnaChiamata.CodiceCliente = "";
			for (int i = 0; i < 20; i++)
			{
				if (buffer[i + pos] >= 0 && buffer[i + pos] <= 9)
				{
					UnaChiamata.NumeroTelefonico += buffer[i + pos].ToString();
				}
				else if (buffer[i + pos] == 14)
				{
					UnaChiamata.NumeroTelefonico += "*";
				}
				else if (buffer[i + pos] == 15)
				{
					UnaChiamata.NumeroTelefonico += "#";
				}
				else if (buffer[i + pos] == 44)
				{
					UnaChiamata.NumeroTelefonico += ",";
				}
			}
			UnaChiamata.Protocollo = buffer[21 + pos];
			for (int i = 22; i < 28; i++)
			{
				if (buffer[i + pos] == 255)
				{
					break;
				}
				// "X1" formats the byte as uppercase hex with at least one digit: 10 gives "A",
				// while a value above 15 gives two characters, for example 0x1F gives "1F".
				UnaChiamata.CodiceCliente += buffer[i + pos].ToString("X1");
			}
			for (int i = 28; i < 32; i++)
			{
				UnaChiamata.CodiceEvento[i - 28] = buffer[i + pos];
			}
		}
	}
}
