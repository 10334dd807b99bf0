/*
 * Converts one panel's telephone, RS-232 printer and I/O expansion settings between the
 * Tag_RAM_Globale image (indexed by _NumCentrale) and fixed-layout byte buffers. These buffers are
 * passed to a.read and a.write together with a MappaRam address, the panel number, the serial
 * timeout and rewr_delay. Each Leggi method decodes its buffer into the image only when the a.read
 * call returns a positive value. Each Scrivi method first encodes the image into a new buffer and
 * then calls a.write. Multi-byte numbers are stored most significant byte first, and digits or hex
 * codes take one byte each, with 255 marking an unused position. LeggiReleaseFirmware checks the
 * firmware release against the ranges in general_SmartLoop.Release before passing it to
 * MappaRam.InitRamMap.
 */
using System;
using System.Text;
using Personal;

namespace SmartLookConfig
{
    partial class Comm_SmartLoop
    {
        /// <summary>
        /// mette in un buffer la struttura della chiamata di emergenza
        /// </summary>
        /// <param name="conta"></param>
        /// <param name="UnaChiamata"></param>
        private void StructToBufferEmergency(byte conta, ref byte[] buffer, general_SmartLoop.T_call_emergency UnaChiamata, byte LEN_CALL_EMERGENCY)
        {
            // Each record takes LEN_CALL_EMERGENCY bytes starting at conta times that length; with
            // the 32 passed by the callers, record 2 starts at byte 64. Within a record, bytes
            // 0-19 hold the phone number, 20 is zero, 21 is the protocol, 22-27 the customer code
            // and 28-31 the event code.
            int i = conta * LEN_CALL_EMERGENCY;
            // All 20 phone positions are preset to 255, so positions past the end of a shorter
            // number stay marked unused.
            for (int x = 0; x < 20; x++)
                buffer[x + i] = 255;
            // Each character becomes one byte: digits keep their value, '*' becomes 14, '#'
            // becomes 15, ',' becomes 44 and anything else 255. For "12*" the bytes are 1, 2, 14,
            // and then 255 up to position 19.
            for (int x = 0; x < UnaChiamata.NumeroTelefonico.Length; x++)
            {
                string s = UnaChiamata.NumeroTelefonico.Substring(x, 1);
                Int32 y;
                // Convert.ToInt32 throws for a non-numeric character such as '*' or ','. The catch
                // turns that into 255, so the symbol checks below decide the byte.
                try
                {
                    y = Convert.ToInt32(s);
                }
                catch
                { y = 255; }
                if ((y >= 0) && (y <= 9))
                    buffer[x + i] = (byte)y;
                else if (s.Equals("*"))
                    buffer[x + i] = 14;
                else if (s.Equals("#"))
                    buffer[x + i] = 15;
                else if (s.Equals(","))
                    buffer[x + i] = 44;
                else
                    buffer[x + i] = 255;
            }
            // Byte 20 is always written as zero, and byte 21 carries the protocol value cast to a
            // byte.
            buffer[20 + i] = 0;
            buffer[21 + i] = (byte)UnaChiamata.Protocollo;
            // The six customer-code positions are cleared to 0 first, so a code shorter than six
            // characters leaves zeros, not 255, in the remaining positions.
            for (int x = 22; x < 28; x++)
                buffer[x + i] = 0;
            // Customer-code characters are read as hex digits regardless of case: '0'-'9' give
            // 0-9, 'a'-'f' or 'A'-'F' give 10-15, and anything else gives 255. For example "1A"
            // becomes 1, 10, 0, 0, 0, 0.
            for (int x = 22; x < UnaChiamata.CodiceCliente.Length + 22; x++)
            {
                string s = UnaChiamata.CodiceCliente.Substring(x - 22, 1);
                Int32 y;
                try
                {
                    y = Convert.ToInt32(s);
                }
                catch
                { y = 255; }

                if ((y >= 0) && (y <= 9))
                    buffer[x + i] = (byte)y;
                else if (s.ToLower().Equals("a"))
                    buffer[x + i] = 10;
                else if (s.ToLower().Equals("b"))
                    buffer[x + i] = 11;
                else if (s.ToLower().Equals("c"))
                    buffer[x + i] = 12;
                else if (s.ToLower().Equals("d"))
                    buffer[x + i] = 13;
                else if (s.ToLower().Equals("e"))
                    buffer[x + i] = 14;
                else if (s.ToLower().Equals("f"))
                    buffer[x + i] = 15;
                else
                    buffer[x + i] = 255;
            }
            // Bytes 28-31 are preset to 255 and then all four are overwritten from CodiceEvento,
            // so CodiceEvento must have at least four elements.
            for (int x = 28; x < 32; x++)
                buffer[x + i] = 255;
            for (int x = 28; x < 32; x++)
                buffer[x + i] = UnaChiamata.CodiceEvento[x - 28];
        }


        /// <summary>
        /// Legge le chiamate di emergenza 
        /// </summary>
        /// <param name="_SP_RAM"></param>
        /// <param name="_NumCentrale"></param>
        /// <param name="panel"></param>
        /// <returns></returns>
        public Boolean LeggiChiamateEmergenza(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
        {
            // a.read is called for two 128-byte blocks, each holding four 32-byte call records.
            // _CallLostCentrale is decoded into CallLostCentrale and then _CallEmergencyAlarm into
            // CallEmergencyAlarm of SchedaTelefonica[_NumCentrale].
            Boolean result = true;
            Int32 l = 128;
            Byte[] temp = new Byte[l];
            init_pb(l, 0, 0);
            // A positive return from a.read counts as success; on any other value the first group
            // of records is left as it was.
            result = (a.read(ref temp, ref l, MappaRam._CallLostCentrale, panel, _DatiSeriale.TimeOut, rewr_delay) > 0);
            if (result)
                for (byte i = 0; i < 4; i++)
                {
                    // The element is copied to a local, filled by BufferToStructEmergency through
                    // ref and then stored back. This keeps the update in the array even when the
                    // element type is a value type.
                    general_SmartLoop.T_call_emergency tt = _SP_RAM.SchedaTelefonica[_NumCentrale].CallLostCentrale[i];
                    BufferToStructEmergency(i, temp, ref tt, 32);
                    _SP_RAM.SchedaTelefonica[_NumCentrale].CallLostCentrale[i] = tt;
                }

            // l is passed by ref, so it is reset to the full block length in case the first call
            // changed it.
            l = 128;
            // The second block is read only when the first read succeeded, so the method returns
            // true only when both blocks were read.
            result = result && (a.read(ref temp, ref l, MappaRam._CallEmergencyAlarm, panel, _DatiSeriale.TimeOut, rewr_delay) > 0);
            if (result)
                for (byte i = 0; i < 4; i++)
                {
                    general_SmartLoop.T_call_emergency tt = _SP_RAM.SchedaTelefonica[_NumCentrale].CallEmergencyAlarm[i];
                    BufferToStructEmergency(i, temp, ref tt, 32);
                    _SP_RAM.SchedaTelefonica[_NumCentrale].CallEmergencyAlarm[i] = tt;
                }
            return result;

        }

        /// <summary>
        /// Scrive le chiamate di emergenza 
        /// </summary>
        /// <param name="_SP_RAM"></param>
        /// <param name="_NumCentrale"></param>
        /// <param name="panel"></param>
        /// <returns></returns>
        public Boolean ScriviChiamateEmergenza(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
        {
            // Both blocks are encoded with StructToBufferEmergency, with four 32-byte records
            // filling the 128-byte buffer. _CallEmergencyAlarm is attempted only when the a.write
            // for _CallLostCentrale returned a positive value.
            Boolean result = true;
            Int32 l = 128;
            Byte[] temp = new Byte[l];
            init_pb(l, 0, 0);
            for (byte i = 0; i < 4; i++)
                StructToBufferEmergency(i, ref temp, _SP_RAM.SchedaTelefonica[_NumCentrale].CallLostCentrale[i], 32);
            result = (a.write(ref temp, ref l, MappaRam._CallLostCentrale, panel, _DatiSeriale.TimeOut, rewr_delay) > 0);

            if (result)
            {
                // The same buffer is reused for the second block; each StructToBufferEmergency
                // call writes bytes 0-31 of its own record.
                l = 128;
                for (byte i = 0; i < 4; i++)
                    StructToBufferEmergency(i, ref temp, _SP_RAM.SchedaTelefonica[_NumCentrale].CallEmergencyAlarm[i], 32);
                result = (a.write(ref temp, ref l, MappaRam._CallEmergencyAlarm, panel, _DatiSeriale.TimeOut, rewr_delay) > 0);
            }
            return result;

        }


        /// <summary>
        /// lettura delle azioni da remoto
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="panel"></param>
        /// <returns></returns>
        private Int32 LeggiAzioniTelefoniche(ref Byte[] temp, byte panel)
        {
            // The whole table is 50 records of 30 bytes, so l is 1500 at _AzioniTelefonichePrg.
            // The raw a.read result goes back to the caller, which tests it for a positive value.
            Int32 l = 30 * 50;
            Int32 result = a.read(ref temp, ref l, MappaRam._AzioniTelefonichePrg, panel, _DatiSeriale.TimeOut, rewr_delay);
            return result;
        }

        /// <summary>
        /// lettura parziale delle azioni da remoto
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="panel"></param>
        /// <returns></returns>
        private Int32 LeggiParzAzioniTelefoniche(ref Byte[] temp, byte panel, byte from, byte howmany)
        {
            // Records are 30 bytes, so the address is moved by from times 30 and the length is
            // howmany times 30. For example, from 3 and howmany 2 give offset 90 and a length of
            // 60 bytes.
            Int32 StructLen = 30;
            Int32 l = StructLen * howmany;
            Int32 off = StructLen * from;
            Int32 result = a.read(ref temp, ref l, MappaRam._AzioniTelefonichePrg + (uint)off, panel, _DatiSeriale.TimeOut, rewr_delay);
            return result;
        }
        /// <summary>
        /// scrittura parziale delle azioni su centrale remota
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="panel"></param>
        /// <returns></returns>
        private Int32 ScriviParzAzioniTelefoniche(ref Byte[] temp, byte panel, byte from, byte howmany)
        {
            // l covers the first howmany*30 bytes of temp and the address is _AzioniTelefonichePrg
            // plus from*30, so the caller must pack the selected records from the start of temp.
            Int32 StructLen = 30;
            Int32 l = StructLen * howmany;
            Int32 off = StructLen * from;
            Int32 result = a.write(ref temp, ref l, MappaRam._AzioniTelefonichePrg + (uint)off, panel, _DatiSeriale.TimeOut, rewr_delay);
            return result;
        }
        /// <summary>
        /// scrittura delle azioni su centrale remota
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="panel"></param>
        /// <returns></returns>
        private Int32 ScriviAzioniTelefoniche(ref Byte[] temp, byte panel)
        {
            // This is the full-table counterpart: l covers all 1500 bytes of temp at the start of
            // the table.
            Int32 l = 30 * 50;
            Int32 result = a.write(ref temp, ref l, MappaRam._AzioniTelefonichePrg, panel, _DatiSeriale.TimeOut, rewr_delay);
            return result;
        }

        /// <summary>
        /// Legge le azioni telefoniche
        /// </summary>
        /// <param name="_SP_RAM"></param>
        /// <param name="_NumCentrale"></param>
        /// <param name="panel"></param>
        /// <returns></returns>
        public Boolean LeggiAzioneTelefonica(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel, byte FromAzione, byte HowManyAzioni)
        {
            // Decodes telephone actions into AzioneTelefonica of SchedaTelefonica[_NumCentrale].
            // Nothing in the image changes when the a.read call does not return a positive value.
            Boolean result = true;
            Byte[] temp = new Byte[30 * 50];
            byte quante_azioni = 0;
            bool letturatotale = false;

            init_pb(30, 0, 0);

            // HowManyAzioni 255 means the whole 50-record table; any other value selects
            // FromAzione up to, but not including, quante_azioni. For example, FromAzione 3 and
            // HowManyAzioni 2 give an end index of 5.
            if (HowManyAzioni == 255)
            {
                letturatotale = true;
                quante_azioni = 50;
            }
            else
                quante_azioni = (byte)(FromAzione + HowManyAzioni);
            
            // The full branch requests all 1500 bytes, while the partial branch requests only the
            // selected records from their offset in the table.
            if (letturatotale)
                result = result && (LeggiAzioniTelefoniche(ref temp, panel) > 0);
            else
                result = result && (LeggiParzAzioniTelefoniche(ref temp, panel, FromAzione, HowManyAzioni) > 0);
            
            if (result)
                for (int i = FromAzione; i < quante_azioni; i++)
                {
                    int position;
                    // In a full read, record i sits at its table offset i*30. A partial buffer
                    // starts at record FromAzione, so FromAzione 3 puts record 3 at 0 and record 4
                    // at 30. In a full read the loop still starts at FromAzione, so earlier
                    // records are in the buffer but are not decoded.
                    if(letturatotale)
                        position = i * 30;
                    else
                        position = (i - FromAzione) * 30;
                    // Byte 19 is the Trigger value and selects the layout of bytes 0-16: zero
                    // means the Logica block and anything else the xEvento block.
                    int flag = temp[19 + position];
                    if (flag == 0)
                    {
                        // The 16-bit masks are big-endian byte pairs; bytes 0x12 and 0x34 give
                        // MaskPanel 0x1234. Bytes 8-16 are single values, and byte 17 is not
                        // decoded in either layout.
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.MaskPanel = (UInt16)(temp[0 + position] * 0x100 + temp[1 + position]);
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.MaskZona_A = (UInt16)(temp[2 + position] * 0x100 + temp[3 + position]);
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.MaskZona_B = (UInt16)(temp[4 + position] * 0x100 + temp[5 + position]);
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.PointMask = (UInt16)(temp[6 + position] * 0x100 + temp[7 + position]);
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.FollowSignal = temp[8 + position];
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.Zona_A = temp[9 + position];
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.Zona_B = temp[10 + position];
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.Zona_C = temp[11 + position];
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.Group1 = temp[12 + position];
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.Group2 = temp[13 + position];
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.Group3 = temp[14 + position];
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.PointTrigger = temp[15 + position];
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.LoopTrigger = temp[16 + position];

                    }
                    else
                    {
                        // In the event layout, bytes 0-6 are single values, byte 7 is skipped, and
                        // bytes 8-11 form DaCentrali as a big-endian 32-bit value; 00 00 01 02
                        // gives 0x102.
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.IDEventoDa = temp[0 + position];
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.IDEventoA = temp[1 + position];
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.ZonaDa = temp[2 + position];
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.ZonaA = temp[3 + position];
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.LoopPunto = temp[4 + position];
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.PuntoDa = temp[5 + position];
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.PuntoA = temp[6 + position];
                        _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.DaCentrali = temp[8 + position] * 0x100u * 0x100u * 0x100u + temp[9 + position] * 0x100u * 0x100u + temp[10 + position] * 0x100u + temp[11 + position];
                    }
                    // Bytes 18-29 have the same layout whatever the trigger: Opzioni, Trigger, a
                    // big-endian 32-bit MaskNumeri at 20-23, four event-code digits at 24-27,
                    // CIDClassCode at 28 and MaskMessaggiVocali at 29.
                    _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].Opzioni = temp[18 + position];
                    _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].Trigger = temp[19 + position];
                    _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].MaskNumeri = temp[20 + position] * 0x100u * 0x100u * 0x100u + temp[21 + position] * 0x100u * 0x100u + temp[22 + position] * 0x100u + temp[23 + position];
                    // Event-code bytes become characters: 0-9 map to '0'-'9' by adding 0x30, other
                    // values add 0x37 so 10-15 give 'A'-'F', and 255 becomes (char)255 as the
                    // unused marker. Only as many positions as CodiceEvento holds are filled.
                    for (int x = 0; x < 4; x++)
                    {
                        if (_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].CodiceEvento.Length > x)
                            if (temp[24 + position + x] != 255)
                            {
                                if ((temp[24 + position + x] >= 0) && (temp[24 + position + x] <= 9))
                                    _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].CodiceEvento[x] = (char)(temp[24 + position + x] + 0x30);
                                else
                                    _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].CodiceEvento[x] = (char)(temp[24 + position + x] + 0x37);

                            }
                            else
                                _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].CodiceEvento[x] = (char)255;
                    }
                    _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].CIDClassCode = temp[28 + position];
                    _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].MaskMessaggiVocali = temp[29 + position];
                }
            // False means the a.read call did not return a positive value and AzioneTelefonica was
            // not touched.
            return result;

        }
        /// <summary>
        ///  scrive nelle memorie della centrale le azioni telefoniche
        /// </summary>
        /// <param name="_SP_RAM"></param>
        /// <param name="_NumCentrale"></param>
        /// <param name="panel"></param>
        /// <returns></returns>
        public Boolean ScriviAzioneTelefonica(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel, byte FromAzione, byte HowManyAzioni)
        {

            // Encodes the selected records into a new zeroed 1500-byte buffer using the same
            // layout that LeggiAzioneTelefonica decodes. With HowManyAzioni 255 all 1500 bytes are
            // passed to a.write, but records before FromAzione are not encoded and stay zero in
            // the buffer.
            Boolean result = true;
            Byte[] temp = new Byte[30 * 50];
            byte quante_azioni = 0;
            bool letturatotale = false;

            init_pb(30, 0, 0);

            // The selection rule is the same as for the read: 255 means all 50 records, otherwise
            // quante_azioni is FromAzione plus HowManyAzioni as an exclusive end.
            if (HowManyAzioni == 255)
            {
                letturatotale = true;
                quante_azioni = 50;
            }
            else
                quante_azioni = (byte)(FromAzione + HowManyAzioni);

            for (int i = FromAzione; i < quante_azioni; i++)
            {
                int position;
                // In a partial write the records are packed from offset 0, matching the address
                // offset that ScriviParzAzioniTelefoniche adds.
                if (letturatotale)
                    position = i * 30;
                else
                    position = (i - FromAzione) * 30;
                // Trigger decides which activation block is encoded. It is the same value written
                // to byte 19 below, which the read uses to pick the layout back.
                if (_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].Trigger == 0)
                {
                    // 16-bit masks are split high byte first, so MaskPanel 0x1234 gives 0x12 at
                    // byte 0 and 0x34 at byte 1. Byte 17 is never set and stays 0.
                    temp[0 + position] = (byte)(_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.MaskPanel >> 8);
                    temp[1 + position] = (byte)(_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.MaskPanel);
                    temp[2 + position] = (byte)(_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.MaskZona_A >> 8);
                    temp[3 + position] = (byte)(_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.MaskZona_A);
                    temp[4 + position] = (byte)(_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.MaskZona_B >> 8);
                    temp[5 + position] = (byte)(_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.MaskZona_B);
                    temp[6 + position] = (byte)(_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.PointMask >> 8);
                    temp[7 + position] = (byte)(_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.PointMask);
                    temp[8 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.FollowSignal;
                    temp[9 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.Zona_A;
                    temp[10 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.Zona_B;
                    temp[11 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.Zona_C;
                    temp[12 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.Group1;
                    temp[13 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.Group2;
                    temp[14 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.Group3;
                    temp[15 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.PointTrigger;
                    temp[16 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.Logica.LoopTrigger;


                }
                else
                {
                    // Byte 7 is left at 0 in this layout, and DaCentrali is split into bytes 8-11,
                    // most significant first.
                    temp[0 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.IDEventoDa;
                    temp[1 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.IDEventoA;
                    temp[2 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.ZonaDa;
                    temp[3 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.ZonaA;
                    temp[4 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.LoopPunto;
                    temp[5 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.PuntoDa;
                    temp[6 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.PuntoA;
                    temp[8 + position] = (byte)(_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.DaCentrali >> 24);
                    temp[9 + position] = (byte)(_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.DaCentrali >> 16);
                    temp[10 + position] = (byte)(_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.DaCentrali >> 8);
                    temp[11 + position] = (byte)(_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].attivazione.xEvento.DaCentrali);

                }
                // The common tail at bytes 18-29 mirrors the read, with MaskNumeri split most
                // significant byte first.
                temp[18 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].Opzioni;
                temp[19 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].Trigger;
                temp[20 + position] = (byte)(_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].MaskNumeri >> 24);
                temp[21 + position] = (byte)(_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].MaskNumeri >> 16);
                temp[22 + position] = (byte)(_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].MaskNumeri >> 8);
                temp[23 + position] = (byte)(_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].MaskNumeri);

                // Characters '0'-'9' become 0-9, other characters subtract 0x37 so 'A'-'F' give
                // 10-15, and (char)255 becomes 255. Positions beyond the length of CodiceEvento
                // stay 0.
                for (int x = 0; x < 4; x++)
                {
                    if (_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].CodiceEvento.Length > x)
                        if ((_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].CodiceEvento[x]) != ((char)255))
                        {
                            if ((_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].CodiceEvento[x] >= '0') && (_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].CodiceEvento[x] <= '9'))
                                temp[24 + position + x] = (byte)(_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].CodiceEvento[x] - 0x30);
                            else
                                temp[24 + position + x] = (byte)(_SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].CodiceEvento[x] - 0x37);
                        }
                        else
                            temp[24 + position + x] = 255;
                }
                temp[28 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].CIDClassCode;
                temp[29 + position] = _SP_RAM.SchedaTelefonica[_NumCentrale].AzioneTelefonica[i].MaskMessaggiVocali;
            }
            // Only the a.write result decides the return value; the image itself is not modified
            // by this method.
            if(letturatotale)
                result = result && (ScriviAzioniTelefoniche(ref temp, panel) > 0);
            else
                result = result && (ScriviParzAzioniTelefoniche(ref temp, panel, FromAzione, HowManyAzioni) > 0);
            return result;
        }
        /// <summary>
        /// Lettura release firmware da Centrale
        /// </summary>
        /// <param name="FirmaHardware"></param>
        /// <param name="panel"></param>
        /// <returns></returns>
        public Int32 LeggiReleaseFirmware(ref general_SmartLoop.T_FirmaHardware FirmaHardware, byte panel)
        {
            // Returns 0 when the firmware is accepted and -4 when its release falls outside both
            // accepted ranges. It returns -1 when a.read does not return a positive value, and
            // also when the BR string differs from BR_Centrale2 in the personal settings.
            Byte[] temp = new Byte[50];
            Int32 l = 0x32;
            Int32 result;
            String FirmaHardware_FW = "";
            // This call passes an extra trailing 0 and uses _FirmaHardware_RAM_1 instead of a
            // MappaRam address; the RAM map is initialised only further down.
            result = a.read(ref temp, ref l, _FirmaHardware_RAM_1, panel, _DatiSeriale.TimeOut, rewr_delay, 0);
            if (result > 0)
            {
                // The release is the 4 characters at offset 4, parsed with '.' as the decimal
                // separator whatever the current culture. A string that is not a number makes
                // Double.Parse throw, and nothing here catches it.
                general_SmartLoop.byteToStr(temp, 4, 4, ref FirmaHardware_FW);
                System.Globalization.NumberFormatInfo DecimalFormatPoint = new System.Globalization.NumberFormatInfo();
                DecimalFormatPoint.NumberDecimalSeparator = ".";
                double tmp = Double.Parse(FirmaHardware_FW, DecimalFormatPoint);
                // Each row of Release is an inclusive range, with the lower bound in column 0 and
                // the upper in column 1. The release must fall within row 0 or row 1.
                if (((tmp >= Double.Parse(general_SmartLoop.Release[0, 0], DecimalFormatPoint)) && (tmp <= Double.Parse(general_SmartLoop.Release[0, 1], DecimalFormatPoint))) || ((tmp >= Double.Parse(general_SmartLoop.Release[1, 0], DecimalFormatPoint)) && (tmp <= Double.Parse(general_SmartLoop.Release[1, 1], DecimalFormatPoint))))
                {
                    personalSettings myPers = new personalSettings();
                    // The RAM map is initialised from the release string before the identity
                    // fields are copied and before the BR check.
                    MappaRam.InitRamMap(FirmaHardware_FW);
                    FirmaHardware.FW = FirmaHardware_FW;
                    // The identity fields come from fixed offsets: PROT at 14-21, ID at 26-35, BR
                    // at 39-46 and L at 47.
                    general_SmartLoop.byteToStr(temp, 14, 8, ref FirmaHardware.PROT);
                    general_SmartLoop.byteToStr(temp, 26, 10, ref FirmaHardware.ID);
                    general_SmartLoop.byteToStr(temp, 39, 8, ref FirmaHardware.BR);
                    general_SmartLoop.byteToStr(temp, 47, 1, ref FirmaHardware.L);
                    // A BR mismatch returns -1, the same code as a failed read, even though FW,
                    // PROT, ID, BR and L are already filled and the RAM map is already
                    // initialised.
                    if (FirmaHardware.BR.Trim() != myPers.BR_Centrale2)
                        return -1;

                    return 0;
                }
                else
                    return -4;
            }
            else
                return -1;
        }

        /// <summary>
        /// Comandi relativi alla stampante RS 232
        /// </summary>
        /// <param name="_SP_RAM"></param>
        /// <param name="_NumCentrale"></param>
        /// <param name="panel"></param>
        /// <returns></returns>
        public Boolean LeggiRS232Printer(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
        {
            // The printer settings are three bytes at _LogDataSuPrinterPrg: data1, data2 and
            // LoggerFilter, in that order.
            Byte[] temp = new Byte[3];
            Int32 l = 3;
            init_pb(3, 0, 0);
            Int32 result = a.read(ref temp, ref l, MappaRam._LogDataSuPrinterPrg, panel, _DatiSeriale.TimeOut, rewr_delay);
            // When a.read does not return a positive value, Printer[_NumCentrale] is left
            // untouched and false is returned.
            if (result > 0)
            {
                _SP_RAM.Printer[_NumCentrale].data1 = temp[0];
                _SP_RAM.Printer[_NumCentrale].data2 = temp[1];
                _SP_RAM.Printer[_NumCentrale].LoggerFilter = temp[2];
            }
            else
                return false;
            return true;
        }


        /// <summary>
        /// Comandi relativi alla scrittura dei parametri sulla stampante RS 232
        /// </summary>
        /// <param name="_SP_RAM"></param>
        /// <param name="_NumCentrale"></param>
        /// <param name="panel"></param>
        /// <returns></returns>
        public Boolean ScriviRS232Printer(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
        {
            // Fills the three bytes in the order LeggiRS232Printer decodes them and returns true
            // only for a positive a.write result.
            Byte[] temp = new Byte[3];
            Int32 l = 3;
            init_pb(3, 0, 0);
            temp[0] = _SP_RAM.Printer[_NumCentrale].data1;
            temp[1] = _SP_RAM.Printer[_NumCentrale].data2;
            temp[2] = _SP_RAM.Printer[_NumCentrale].LoggerFilter;
            Int32 result = a.write(ref temp, ref l, MappaRam._LogDataSuPrinterPrg, panel, _DatiSeriale.TimeOut, rewr_delay);
            if (result > 0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// Legge le IO espansione 
        /// </summary>
        /// <param name="_SP_RAM"></param>
        /// <param name="_NumCentrale"></param>
        /// <param name="panel"></param>
        /// <returns></returns>
        public Boolean LeggiSchedaIO(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
        {

            // The block is 0x138 = 312 bytes. It has a 24-byte header (a 20-character description,
            // with the enrolled flag in bit 7 of byte 22) followed by six 48-byte line records
            // from 0x18, since 24 + 6 * 48 = 312.
            Byte[] temp = new Byte[0x138];
            Int32 l = 0x138;
            // q is the size of one line record and is used to step j from record to record.
            int q = 48;
            int result;

            ASCIIEncoding myAsciiEncoder = new ASCIIEncoding();
            init_pb(0x138, 0, 0);
            result = a.read(ref temp, ref l, MappaRam._ExpansionIOPrg, panel, _DatiSeriale.TimeOut, rewr_delay);
            if (result > 0)
            {
                // GetString keeps all 20 bytes, including any padding, and ASCIIEncoding replaces
                // bytes above 0x7F with '?'.
                _SP_RAM.ExpansionIO[_NumCentrale].Descrizione = myAsciiEncoder.GetString(temp, 0, 20);
                // Lines are decoded only for an enrolled expansion; otherwise LinePrg keeps its
                // previous content and the method still returns true.
                _SP_RAM.ExpansionIO[_NumCentrale].Enrolled = ((temp[22] & 0x80) == 0x80);
                int j = 0x18;
                if (_SP_RAM.ExpansionIO[_NumCentrale].Enrolled)
                    for (int i = 0; i < 6; i++)
                    {
                        _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].tipology = temp[46 + j];
                        if (_SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].tipology == 0)
                        {
                            // In the NAC layout, the description is at 0-19, MaskPattern is a
                            // big-endian 32-bit value at 20-23, five big-endian 16-bit values sit
                            // at 24-33, and single bytes follow at 34-44.
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByNac.Descrizione = myAsciiEncoder.GetString(temp, j, 20);
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByNac.MaskPattern = temp[20 + j] * 0x100u * 0x100u * 0x100u + temp[21 + j] * 0x100u * 0x100u + temp[22 + j] * 0x100u + temp[23 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByNac.OutMaskPanel = (UInt16)(temp[24 + j] * 0x100 + temp[25 + j]);
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByNac.OutMaskZona_A = (UInt16)(temp[26 + j] * 0x100 + temp[27 + j]);
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByNac.OutMaskZona_B = (UInt16)(temp[28 + j] * 0x100 + temp[29 + j]);
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByNac.PointMask = (UInt16)(temp[30 + j] * 0x100 + temp[31 + j]);
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByNac.Endurance = (UInt16)(temp[32 + j] * 0x100 + temp[33 + j]);
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByNac.GroupPattern = temp[34 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByNac.OutputOption = temp[35 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByNac.FollowSignal = temp[36 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByNac.Zona_A = temp[37 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByNac.Zona_B = temp[38 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByNac.Zona_C = temp[39 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByNac.Group1 = temp[40 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByNac.Group2 = temp[41 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByNac.Group3 = temp[42 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByNac.PointTrigger = temp[43 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByNac.LoopTrigger = temp[44 + j];
                        }
                        else
                        {
                            // In the input layout, the description is at 0-19, seven big-endian
                            // 16-bit values sit at 20-33 and single bytes at 34-42. Bytes 43-45
                            // and 47 of the record are not decoded.
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByInput.Descrizione = myAsciiEncoder.GetString(temp, j, 20);
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByInput.MaskPanel = (UInt16)(temp[20 + j] * 0x100 + temp[21 + j]);
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByInput.MaskZona_A = (UInt16)(temp[22 + j] * 0x100 + temp[23 + j]);
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByInput.MaskZona_B = (UInt16)(temp[24 + j] * 0x100 + temp[25 + j]);
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByInput.AllZones = (UInt16)(temp[26 + j] * 0x100 + temp[27 + j]);
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByInput.MaskGroup1 = (UInt16)(temp[28 + j] * 0x100 + temp[29 + j]);
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByInput.MaskGroup2 = (UInt16)(temp[30 + j] * 0x100 + temp[31 + j]);
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByInput.MaskGroup3 = (UInt16)(temp[32 + j] * 0x100 + temp[33 + j]);
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByInput.InputOption = temp[34 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByInput.SpecialAction = temp[35 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByInput.Tipology = temp[36 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByInput.Zona_A = temp[37 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByInput.Zona_B = temp[38 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByInput.Zona_C = temp[39 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByInput.Group1 = temp[40 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByInput.Group2 = temp[41 + j];
                            _SP_RAM.ExpansionIO[_NumCentrale].LinePrg[i].ByInput.Group3 = temp[42 + j];
                        }
                        // Moves to the next 48-byte record, so line i starts at 24 + i * 48.
                        j += q;
                    }
            }
            else
                return false;

            return true;

        }
    }
}
