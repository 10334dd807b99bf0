/*
 * Moves LED-board and loop configuration between the Tag_RAM_Globale image and a panel, using the
 * `a` object's read/write calls at addresses offset from MappaRam bases. ScriviLed packs 51
 * four-byte LED entries and a 22-byte description record and sends them through ScriviUnLed and
 * ScriviUnaConsole. Loop reads need a handshake first: LoopCanRead/LoopCanWrite write a command
 * byte into a per-loop flag and poll until the panel clears it. Then a whole loop block or a
 * device range is read and decoded into Device entries. The _100 and _200 helpers differ only in
 * record size (62 vs 70 bytes) and block size (15210 vs 17138), and LeggiLoopsGenerale_100 uses
 * only the _100 ones.
 */
using System;
using	System.Text;
using	System.Net.Sockets;
using static SmartLookConfig.general_SmartLoop;

namespace SmartLookConfig
{
	internal partial class Comm_SmartLoop
	{
		#region LED_TASTI
		/// <summary>
		/// Returns true only if both writes report a positive count. Because _SP_RAM is passed by
		/// ref, entries with Type 0xff are also zeroed in the caller's image, not just in the
		/// buffer sent.
		/// </summary>
		public bool ScriviLed(ref Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel, byte quale)
		{
			bool esito = true;
			int Tmp_MaskLed;
			// 51 entries of 4 bytes each: Mask high, Mask low, Type, Point.
			byte[] temp = new byte[204];
			// Layout: byte 0 is the 0x80 marker, bytes 1..20 hold the description, byte 21 holds
			// ViewMonitor.
			byte[] temp2 = new byte[22];
			ASCIIEncoding MyAscii = new ASCIIEncoding();

			// Pre-filling with spaces leaves a description shorter than 20 characters space-padded
			// rather than zero-padded.
			for(int i=1; i<=20; i=i+1)
				temp2[i] = 0x20;
			// 0x80 = Info descrizione led
			temp2[0] = 0x80;
			// ASCIIEncoding replaces non-ASCII characters with '?', and the bytes are written
			// starting at index 1, after the marker.
			MyAscii.GetBytes(_SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].Description,0,_SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].Description.Length,temp2,1);
			temp2[21] = _SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].ViewMonitor;

			for(int cntrl=0; cntrl < 51; cntrl++)
			{
				// Each entry takes 4 bytes, so entry 50 fills bytes 200..203, the end of the
				// 204-byte buffer.
				Tmp_MaskLed = cntrl * 4;
				// Entries marked with Type 0xff have Mask and Point cleared before packing, so
				// they go out as zeros with Type still 0xff.
				if (_SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].SchedaLed[cntrl].Type == 0xff)
				{
					_SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].SchedaLed[cntrl].Mask = 0x00;
					_SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].SchedaLed[cntrl].Point = 0x00;
				}			

				// Mask is sent big-endian: 0x1234 becomes 0x12 then 0x34.
				temp[Tmp_MaskLed] = (byte)(_SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].SchedaLed[cntrl].Mask >> 8);
				temp[Tmp_MaskLed + 1] = (byte)(_SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].SchedaLed[cntrl].Mask);
				temp[Tmp_MaskLed + 2] = _SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].SchedaLed[cntrl].Type;
				temp[Tmp_MaskLed + 3] = _SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].SchedaLed[cntrl].Point;			
			}
			// 226 is the 204 + 22 bytes sent by the two writes below.
			init_pb(226,0,0);
			// The non-short-circuit &= means the console write still runs even when the LED write
			// fails.
			esito &= (ScriviUnLed(ref temp,quale,panel)>0);
			esito &= (ScriviUnaConsole(ref temp2,quale,panel)>0);
		
			return esito;
		}
		#endregion


		#region LOOPS
		/// <summary>
		/// Writes one byte to the loop's flag at _LoopsRt + quale*8716 + 8682; for loop 2 that is
		/// base + 26114. LoopCanRW uses it to post its command.
		/// </summary>
		int ScriviLoopPossibile(ref byte[] temp, byte panel,byte quale)
		{
			int iBytesToRead = 1;

			int dato = a.write(ref temp, ref iBytesToRead, MappaRam._LoopsRt + (uint)(quale*8716) + 8682, panel, _DatiSeriale.TimeOut, rewr_delay);	
			return dato;
		}
	
		/// <summary>
		/// Reads back the same one-byte flag that ScriviLoopPossibile writes; LoopCanRW polls it
		/// until it becomes 0.
		/// </summary>
		int LeggiLoopPossibile(ref byte[] temp, byte panel,byte quale)
		{
			int iBytesToRead = 1;

			int dato = a.read(ref temp, ref iBytesToRead, MappaRam._LoopsRt + (uint)(quale * 8716) + 8682, panel, _DatiSeriale.TimeOut, rewr_delay);	
			return dato;
		}
	
		
		/// <summary>
		/// Reads a loop's entire 15210-byte block from _LoopsPrg + quale*15210, so temp must hold
		/// at least 15210 bytes.
		/// </summary>
		int LeggiLoopTotale_100(ref byte[] temp, byte panel,byte quale)
		{
			int iBytesToRead = 15210;

			int dato = a.read(ref temp, ref iBytesToRead, MappaRam._LoopsPrg + (uint)(quale * 15210), panel, _DatiSeriale.TimeOut, rewr_delay);	
			return dato;
		}

		/// <summary>
		/// Same as LeggiLoopTotale_100 but with the 17138-byte block of the _200 layout.
		/// </summary>
		int LeggiLoopTotale_200(ref byte[] temp, byte panel,byte quale)
		{
			int iBytesToRead = 17138;

			int dato = a.read(ref temp, ref iBytesToRead, MappaRam._LoopsPrg + (uint)(quale * 17138), panel, _DatiSeriale.TimeOut, rewr_delay);	
			return dato;
		}


		/// <summary>
		/// Skips the 20-byte loop header, then 62 bytes per device. Loop 1, FromDevice 10,
		/// HowManyDevice 5 reads 310 bytes at offset 15210 + 20 + 620 = 15850.
		/// </summary>
		int LeggiLoopParziale_100(ref byte[] temp, byte panel,byte quale,byte FromDevice,byte HowManyDevice)
		{
			int singleSize = 62;
			int iBytesToRead = singleSize*HowManyDevice;
			int toRead = 15210*quale + 20 + (singleSize)*FromDevice;

			int dato = a.read(ref temp, ref iBytesToRead, MappaRam._LoopsPrg + (uint)(toRead), panel, _DatiSeriale.TimeOut, rewr_delay);	
			return dato;
		}

		/// <summary>
		/// As LeggiLoopParziale_100 with 70-byte records and 17138-byte loop blocks.
		/// </summary>
		int LeggiLoopParziale_200(ref byte[] temp, byte panel,byte quale,byte FromDevice,byte HowManyDevice)
		{
			int singleSize = 70;
			int iBytesToRead = singleSize*HowManyDevice;
			int toRead = 17138*quale + 20 + (singleSize)*FromDevice;

			int dato = a.read(ref temp, ref iBytesToRead, MappaRam._LoopsPrg + (uint)(toRead), panel, _DatiSeriale.TimeOut, rewr_delay);	
			return dato;
		}


		/// <summary>
		/// Reads one emergency byte per device, starting at the byte for FromDevice. The address is
		/// computed from the loop number and FromDevice.
		/// </summary>
		int LeggiLoopEmergParz_100(ref byte[] temp, byte panel,byte quale,byte FromDevice,byte HowManyDevice)
		{
			int iBytesToRead, toRead;
			// The emergency bytes follow the 241 device records plus 3 bytes: 241*62 + 20 + 3 =
			// 14965 into the loop. For loop 0 and FromDevice 5 the offset is 14970.
			toRead = 15210 * quale + 241 * 62 + 20 + 3 + FromDevice;
			iBytesToRead = HowManyDevice;

			int dato = a.read(ref temp, ref iBytesToRead, MappaRam._LoopsPrg + (uint)toRead, panel, _DatiSeriale.TimeOut, rewr_delay);	
			return dato;
		}

		int LeggiLoopEmergParz_200(ref byte[] temp, byte panel,byte quale,byte FromDevice,byte HowManyDevice)
		{
			int iBytesToRead, toRead;
			// Same layout with 70-byte records: 241*70 + 23 = 16893 into the loop.
			toRead = 17138 * quale + 241 * 70 + 20 + 3 + FromDevice;
			iBytesToRead = HowManyDevice;

			int dato = a.read(ref temp, ref iBytesToRead, MappaRam._LoopsPrg + (uint)toRead, panel, _DatiSeriale.TimeOut, rewr_delay);	
			return dato;
		}

		/// <summary>
		/// Writes ops into the loop flag, then polls every 500 ms until the panel sets it to 0.
		/// Returns false on any failed transfer or after 41 nonzero reads (tentativi &gt; 40),
		/// about 20.5 s of sleeping.
		/// </summary>
		public bool LoopCanRW(ref Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel,byte _NumLoop,byte ops)
		{
			byte[] temp = new byte[1];
			bool esito = true;
			int tentativi = 0;

			temp[0] = ops;
			esito &= (ScriviLoopPossibile(ref temp,panel,_NumLoop)>0);
			if(esito)
			{
				while(true)
				{
					esito &= (LeggiLoopPossibile(ref temp,panel,_NumLoop)>0);
					if(!esito)
						return esito;

					// Zero means the panel has cleared the request, so the loop block may now be
					// accessed.
					if(temp[0] == 0)
						return true;
					System.Threading.Thread.Sleep(500);
					tentativi++;
					if(tentativi > 40)
					return false;
				}
			}
			else
				return esito;
		}
		/// <summary>
		/// Handshake with command byte 0x02; must succeed before LeggiLoopsGenerale_100 reads the
		/// block.
		/// </summary>
		public bool LoopCanRead(ref Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel,byte _NumLoop)
		{			
			return LoopCanRW(ref _SP_RAM,_NumCentrale,panel,_NumLoop,0x02);
		}
		/// <summary>
		/// Same handshake as LoopCanRead but with command byte 0x38.
		/// </summary>
		public bool LoopCanWrite(ref Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel,byte _NumLoop)
		{
			return LoopCanRW(ref _SP_RAM,_NumCentrale,panel,_NumLoop,0x38);
		}


		/// <summary>
		/// HowManyDevice 255 reads the whole loop in one transfer and also decodes the label,
		/// trailer and firmware bytes. Any other value reads that many device records starting at
		/// FromDevice plus their emergency bytes. A value of 0 reads one device.
		/// </summary>
		public bool LeggiLoopsGenerale_100(ref Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel,byte _NumLoop, byte FromDevice, byte HowManyDevice)
		{
			ASCIIEncoding MyAscii = new ASCIIEncoding();
			// Captured before the 0→1 rewrite so that a request for 0 devices skips init_pb.
			bool TotalDevice = (HowManyDevice != 0); 
			HowManyDevice = (HowManyDevice == 0) ? (byte)1 : HowManyDevice;
			byte[] temp = new byte[15210];
			// In the partial path HowManyDevice is at most 254, so one emergency byte per device
			// fits in 256 bytes.
			byte[] toemp = new byte[256];
			bool esito = true;
			bool emergency = false;
			int SingleSize, startAdr, emergAdr;

			SingleSize = 62;
			startAdr = 20;
			// 241*62 + 20 + 3 = 14965, the same offset LeggiLoopEmergParz_100 uses within a loop
			// block.
			emergAdr = 241 * SingleSize + startAdr + 0x03;


			if(HowManyDevice == 255)
			{
				init_pb(15933,0,0);
				HowManyDevice = 241;
				emergency = true;
			}
			else if(TotalDevice)
			{	
				init_pb(HowManyDevice*62,0,0);
			}

			// If the handshake fails, the method returns before any read and leaves _SP_RAM
			// untouched.
			esito &= LoopCanRead(ref _SP_RAM,_NumCentrale, panel , _NumLoop);		
			if(!esito)
				return esito;
			
			// The full block already contains the emergency bytes; a partial read needs a second
			// transfer for them.
			if(emergency)
				esito &= LeggiLoopTotale_100(ref temp,panel,_NumLoop)>0;
			else
			{
				esito &= LeggiLoopParziale_100(ref temp,panel,_NumLoop, FromDevice, HowManyDevice)>0;
				esito &= LeggiLoopEmergParz_100(ref toemp,panel,_NumLoop, FromDevice, HowManyDevice)>0;
			}

			// Decoding runs only when every read succeeded.
			if(esito)
			{
				if(emergency)
				{
					// The first 20 bytes of the block are the loop label.
					_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Label = 
						MyAscii.GetString(temp,0, 20);
						
					// Each 62-byte record holds a 20-byte description and then fields at offsets
					// 0..40 after it, so the record's last byte is not decoded here.
					for(int cntrl=0; cntrl<241; cntrl++)
					{
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Descrizione = MyAscii.GetString(temp,startAdr, 20);
						// After this step startAdr points past the description. The later += 42
						// puts the next record 62 bytes on: device 0's fields are at 40..80 and
						// device 1 starts at 82.
						startAdr += 20 ;
						// 16-bit fields are big-endian: temp[x]*256 + temp[x+1].
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].MaskPanel = 
							(UInt16)(temp[startAdr] * 256 + temp[startAdr + 1]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].MaskZona_A = 
							(UInt16)(temp[startAdr + 2] * 256 + temp[startAdr + 3]) ;
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].MaskZona_B = 
							(UInt16)(temp[startAdr + 4] * 256 + temp[startAdr + 5]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].AllZones = 
							(UInt16)(temp[startAdr + 6] * 256 + temp[startAdr + 7]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].MaskGroup1 = 
							(UInt16)(temp[startAdr + 8] * 256 + temp[startAdr + 9]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].MaskGroup2 = 
							(UInt16)(temp[startAdr + 10] * 256 + temp[startAdr + 11]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].MaskGroup3 = 
							(UInt16)(temp[startAdr + 12] * 256 + temp[startAdr + 13]);

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].OutMaskPanel = 
							(UInt16)(temp[startAdr + 14] * 256 + temp[startAdr + 15]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].OutMaskZona_A = 
							(UInt16)(temp[startAdr + 16] * 256 + temp[startAdr + 17]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].OutMaskZona_B = 
							(UInt16)(temp[startAdr + 18] * 256 + temp[startAdr + 19]);

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].PointMask = 
							(UInt16)(temp[startAdr + 20] * 256 + temp[startAdr + 21]);

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Endurance = 
							(UInt16)(temp[startAdr + 22] * 256 + temp[startAdr + 23]);

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].OutputOption = 
							temp[startAdr + 24];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].InputOption = 
							temp[startAdr + 25];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].SpecialAction = 
							temp[startAdr + 26];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].FollowSignal = 
							temp[startAdr + 27];

						// Byte 28 packs Enrolled in bit 7 and Typology in bits 4..6. For example
						// 0xB0 gives Enrolled true and Typology 3.
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Status.Enrolled = 
							(temp[startAdr + 28] & 0x80) == 0x80;

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Status.Typology = 
							(byte)((temp[startAdr + 28] & 0x70) >> 4);

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Type = 
							temp[startAdr + 29];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].DaySensitivity = 
							temp[startAdr + 30];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].NightSensitivity = 
							temp[startAdr + 31];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].EWSensitivity = 
							temp[startAdr + 32];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Zona_A = 
							temp[startAdr + 33];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Zona_B = 
							temp[startAdr + 34];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Zona_C = 
							temp[startAdr + 35];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Group1 = 
							temp[startAdr + 36];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Group2 = 
							temp[startAdr + 37];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Group3 = 
							temp[startAdr + 38];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].PointTrigger = 
							temp[startAdr + 39];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].LoopTrigger = 
							temp[startAdr + 40];

						// Emergency bytes sit in their own area, one per device in order, starting
						// at 14965.
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].EmergencyConfig[cntrl] = 
							temp[emergAdr];
						emergAdr++;
						startAdr += SingleSize - 20;
					} 
					// Output Loop morsetto
					startAdr = 241 * SingleSize + 20;
					// The trailer after the 241 records starts at 241*62 + 20 = 14962: status
					// byte, loop Type, then bit 0 of the options byte.
					_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Status.Enrolled = 
						(temp[startAdr] & 0x80) == 0x80;

					_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Type = 
						temp[startAdr + 1];

					_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].BoardOptions = 
						(byte)(temp[startAdr + 2] & 0x01);

					// Versione Loop & co
					startAdr += 241 + 3 ;
					// 14962 + 244 = 15206, just past the emergency bytes (14965..15205). Firmware,
					// MaxNumLedOn and MaxNumRemoteOn are at 15206..15208, inside the 15210-byte
					// block.
					_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Firmware = 
						temp[startAdr];
					_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].MaxNumLedOn = 
						temp[startAdr + 1];
					_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].MaxNumRemoteOn = 
						temp[startAdr + 2];
				}
				else
				{
					// The partial buffer begins at FromDevice's record, so offsets restart at 0.
					// The emergency bytes are in toemp, indexed by percorso.
					startAdr = 0;
					emergAdr = 0;
					int percorso = 0;
					// Fills device indices FromDevice through FromDevice + HowManyDevice - 1.
					for(int cntrl=FromDevice; cntrl < FromDevice + HowManyDevice; cntrl++)
					{
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Descrizione = MyAscii.GetString(temp,startAdr, 20);
						startAdr += 20 ;
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].MaskPanel = 
							(UInt16)(temp[startAdr] * 256 + temp[startAdr + 1]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].MaskZona_A = 
							(UInt16)(temp[startAdr + 2] * 256 + temp[startAdr + 3]) ;
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].MaskZona_B = 
							(UInt16)(temp[startAdr + 4] * 256 + temp[startAdr + 5]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].AllZones = 
							(UInt16)(temp[startAdr + 6] * 256 + temp[startAdr + 7]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].MaskGroup1 = 
							(UInt16)(temp[startAdr + 8] * 256 + temp[startAdr + 9]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].MaskGroup2 = 
							(UInt16)(temp[startAdr + 10] * 256 + temp[startAdr + 11]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].MaskGroup3 = 
							(UInt16)(temp[startAdr + 12] * 256 + temp[startAdr + 13]);

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].OutMaskPanel = 
							(UInt16)(temp[startAdr + 14] * 256 + temp[startAdr + 15]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].OutMaskZona_A = 
							(UInt16)(temp[startAdr + 16] * 256 + temp[startAdr + 17]);
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].OutMaskZona_B = 
							(UInt16)(temp[startAdr + 18] * 256 + temp[startAdr + 19]);

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].PointMask = 
							(UInt16)(temp[startAdr + 20] * 256 + temp[startAdr + 21]);

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Endurance = 
							(UInt16)(temp[startAdr + 22] * 256 + temp[startAdr + 23]);

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].OutputOption = 
							temp[startAdr + 24];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].InputOption = 
							temp[startAdr + 25];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].SpecialAction = 
							temp[startAdr + 26];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].FollowSignal = 
							temp[startAdr + 27];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Status.Enrolled = 
							(temp[startAdr + 28] & 0x80) == 0x80;

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Status.Typology = 
							(byte)((temp[startAdr + 28] & 0x70) >> 4);

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Type = 
							temp[startAdr + 29];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].DaySensitivity = 
							temp[startAdr + 30];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].NightSensitivity = 
							temp[startAdr + 31];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].EWSensitivity = 
							temp[startAdr + 32];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Zona_A = 
							temp[startAdr + 33];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Zona_B = 
							temp[startAdr + 34];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Zona_C = 
							temp[startAdr + 35];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Group1 = 
							temp[startAdr + 36];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Group2 = 
							temp[startAdr + 37];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].Group3 = 
							temp[startAdr + 38];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].PointTrigger = 
							temp[startAdr + 39];

						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].Device[cntrl].LoopTrigger = 
							temp[startAdr + 40];

						// percorso counts devices decoded so far, matching the order of bytes in
						// toemp.
						_SP_RAM.Loops[_NumCentrale].Loop[_NumLoop].EmergencyConfig[cntrl] = 
							toemp[percorso];
						percorso++;
						startAdr += SingleSize - 20;
					} 
				}
			}

			// True only if the handshake and every read returned a positive count.
			return esito;		
		}
		#endregion

	}
}
