/*
 * Converts zone, bell-map, user-timer, NAC, pattern, LED and console records between the _SP_RAM
 * structures of one _NumCentrale and fixed-size byte buffers handed to a.read and a.write. Each
 * public method loops over record indexes. For each record, a private helper passes a buffer, its
 * byte count and an address equal to a MappaRam base plus index times record size, together with
 * panel, _DatiSeriale.TimeOut and rewr_delay; a return above zero counts as success. Text fields
 * take 20 ASCII bytes and numeric fields are stored high byte first, so each decoder mirrors the
 * matching encoder byte for byte. Results are folded into one bool with the non-short-circuit &=,
 * so later calls are still issued after a failure except where LeggiZona returns early, and the
 * public methods first give init_pb the batch's byte total (LeggiZona only for a nonzero count).
 */
using System;

namespace SmartLookConfig
{
    internal partial class Comm_SmartLoop
    {
        //*****************************************************
        // LEGGI TUTTI I DATI RELATIVI ALLE ZONE
        //*****************************************************
        public bool LeggiZona(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel, byte FromZona, byte HowManyZone)
        {
            bool rit = true;
            // fl_all is true for any nonzero count; a zero count means a single zone is read with
            // no init_pb call at the start or at the end.
            bool fl_all = (HowManyZone != 0);

            // A count of 0 becomes 1, so a call with FromZona 7 and HowManyZone 0 reads only zone
            // 7.
            HowManyZone = (HowManyZone == 0) ? (byte)1 : HowManyZone;

            // Buffers sized to one 54-byte zone record and one 120-byte bell map, reused for every
            // zone in the loop.
            byte[] temp = new byte[54];
            byte[] bm = new byte[120];
            System.Text.ASCIIEncoding asciiEncoder = new System.Text.ASCIIEncoding();

            byte howmany = 0;

            // 255 selects every zone from FromZona up to index 239, and init_pb gets 240 * (54 +
            // 120) = 41760 even when FromZona is not zero.
            if (HowManyZone == 255)
            {
                howmany = 240;
                init_pb(54 * howmany + 120 * howmany, 0, 0);
            }
            else
            {
                // Otherwise the loop ends at FromZona + HowManyZone, e.g. 10 and 5 cover zones 10
                // to 14 and give init_pb 5 * 174 = 870.
                howmany = (byte)(FromZona + HowManyZone);

                if (fl_all)
                    init_pb(HowManyZone * 54 + HowManyZone * 120, 0, 0);
            }

            for (int i = FromZona; i < howmany; i++)
            {
                // The &= always runs LeggiUnaZona; a failed read, or fl_stop being set, makes the
                // method return false at once, skipping the closing init_pb call.
                rit &= LeggiUnaZona(ref temp, i, panel) > 0; if (rit && !fl_stop)
                {
                    int k = 0;
                    // carica tabella zone (input)
                    _SP_RAM.Zone[_NumCentrale].Zona[i].Label = asciiEncoder.GetString(temp, 0, 20);
                    k += 20;
                    // Bytes 20-45 hold thirteen 16-bit values, high byte first: bytes 20 and 21
                    // equal to 0x01 and 0x02 give OutGroupMask1 = 2 + 1 * 256 = 258.
                    _SP_RAM.Zone[_NumCentrale].Zona[i].OutGroupMask1 = (ushort)(temp[k + 1] + temp[k] * 256);
                    _SP_RAM.Zone[_NumCentrale].Zona[i].OutGroupMask2 = (ushort)(temp[k + 3] + temp[k + 2] * 256);
                    _SP_RAM.Zone[_NumCentrale].Zona[i].OutGroupMask3 = (ushort)(temp[k + 5] + temp[k + 4] * 256);
                    _SP_RAM.Zone[_NumCentrale].Zona[i].GroupCondMaskInhibit = (ushort)(temp[k + 7] + temp[k + 6] * 256);
                    _SP_RAM.Zone[_NumCentrale].Zona[i].GroupCondMaskActivate = (ushort)(temp[k + 9] + temp[k + 8] * 256);
                    _SP_RAM.Zone[_NumCentrale].Zona[i].PreAlarmTime = (ushort)(temp[k + 11] + temp[k + 10] * 256);
                    _SP_RAM.Zone[_NumCentrale].Zona[i].VerifyTime = (ushort)(temp[k + 13] + temp[k + 12] * 256);
                    _SP_RAM.Zone[_NumCentrale].Zona[i].IgnoreTime = (ushort)(temp[k + 15] + temp[k + 14] * 256);
                    _SP_RAM.Zone[_NumCentrale].Zona[i].RecognizeTime = (ushort)(temp[k + 17] + temp[k + 16] * 256);
                    _SP_RAM.Zone[_NumCentrale].Zona[i].DoubleAlarmWindow = (ushort)(temp[k + 19] + temp[k + 18] * 256);
                    _SP_RAM.Zone[_NumCentrale].Zona[i].DayEvacuateDelay = (ushort)(temp[k + 21] + temp[k + 20] * 256);
                    _SP_RAM.Zone[_NumCentrale].Zona[i].NightEvacuateDelay = (ushort)(temp[k + 23] + temp[k + 22] * 256);
                    _SP_RAM.Zone[_NumCentrale].Zona[i].ExtinguishDelay = (ushort)(temp[k + 25] + temp[k + 24] * 256);

                    // Bytes 46-53 are single-byte fields, the last of them ending the 54-byte
                    // record.
                    _SP_RAM.Zone[_NumCentrale].Zona[i].ZonaRules = temp[k + 26];

                    _SP_RAM.Zone[_NumCentrale].Zona[i].Group1 = temp[k + 27];
                    _SP_RAM.Zone[_NumCentrale].Zona[i].Group2 = temp[k + 28];
                    _SP_RAM.Zone[_NumCentrale].Zona[i].Group3 = temp[k + 29];
                    _SP_RAM.Zone[_NumCentrale].Zona[i].GroupCondition = temp[k + 30];
                    _SP_RAM.Zone[_NumCentrale].Zona[i].InhibitMode = temp[k + 31];

                    _SP_RAM.Zone[_NumCentrale].Zona[i].testo_su_allarme = temp[k + 32];
                    _SP_RAM.Zone[_NumCentrale].Zona[i].testo_su_guasto = temp[k + 33];
                }
                else
                    return false;

                // The bell map of zone i is taken from slot i + 1, not i; ScriviZona uses the same
                // offset, so reads and writes stay aligned.
                rit &= LeggiUnaBellMap(ref bm, i + 1, panel) > 0;
                if (rit)
                {
                    for (int j = 0; j < 120; j++)
                    {
                        _SP_RAM.BellMap[_NumCentrale].BellMap[i].ForcedZones[j] = bm[j];
                    }
                }
                else
                    return false;
            }

            // This closing call pairs with the opening init_pb, so it is skipped for a zero count
            // just as the opening one is.
            if (fl_all)
                init_pb(0, 0, 0);

            return rit;
        }
        /// <summary>
        /// Passes 120 bytes to a.write at _BellMap + quale * 120; ScriviZona passes the zone index
        /// plus one as quale, matching LeggiUnaBellMap.
        /// </summary>
        private int ScriviUnaBellMap(byte[] temp, int quale, byte panel)
        {
            int nb = 120;
            int rit = a.write(ref temp, ref nb, (uint)MappaRam._BellMap + (uint)quale * 120, panel, _DatiSeriale.TimeOut, rewr_delay);
            return rit;
        }
        /// <summary>
        /// Zone slot quale starts at _ZonePrg + quale * 54, so zone 3 is at offset 162, the same
        /// address LeggiUnaZona uses.
        /// </summary>
        private int ScriviUnaZona(byte[] temp, int quale, byte panel)
        {
            int nb = 54;
            int rit = a.write(ref temp, ref nb, (uint)MappaRam._ZonePrg + (uint)quale * 54, panel, _DatiSeriale.TimeOut, rewr_delay);
            return rit;
        }
        /// <summary>
        /// Encodes each zone in the 54-byte layout LeggiZona decodes, then sends its bell map.
        /// Unlike LeggiZona, it never checks fl_stop and never returns early, and a zero count
        /// writes nothing because the loop end equals FromZona.
        /// </summary>
        public bool ScriviZona(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel, byte FromZona, byte HowManyZone)
        {
            byte[] temp = new byte[54];
            byte[] bm = new byte[120];
            bool rit = true;

            System.Text.ASCIIEncoding asciiEncoder = new System.Text.ASCIIEncoding();
            byte howmany = 0;

            if (HowManyZone == 255)
            {
                howmany = 240;
                init_pb(54 * howmany + 120 * howmany, 0, 0);
            }
            else
            {
                howmany = (byte)(FromZona + HowManyZone);
                init_pb(HowManyZone * 54, 0, 0);
            }

            for (int i = FromZona; i < howmany; i++)
            {
                // The label area is filled with spaces first so a shorter Label is space-padded to
                // 20 bytes; since the buffer is reused, a longer label from the previous zone
                // would otherwise leave its tail behind.
                for (int j = 0; j < 20; j++)
                {
                    temp[j] = (byte)' ';
                }
                // A Label over 20 characters spills into bytes rewritten below, so only its first
                // 20 survive; one over 54 characters makes GetBytes throw, a null Label throws on
                // Length, and characters outside ASCII become '?'.
                asciiEncoder.GetBytes(_SP_RAM.Zone[_NumCentrale].Zona[i].Label, 0, _SP_RAM.Zone[_NumCentrale].Zona[i].Label.Length, temp, 0);
                int k = 20;
                // Each 16-bit value is split high byte first: 258 / 256 = 1 and 258 % 256 = 2, the
                // inverse of the temp[k+1] + temp[k] * 256 used when reading.
                temp[k + 0] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].OutGroupMask1 / 256);
                temp[k + 1] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].OutGroupMask1 % 256);
                temp[k + 2] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].OutGroupMask2 / 256);
                temp[k + 3] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].OutGroupMask2 % 256);
                temp[k + 4] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].OutGroupMask3 / 256);
                temp[k + 5] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].OutGroupMask3 % 256);
                temp[k + 6] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].GroupCondMaskInhibit / 256);
                temp[k + 7] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].GroupCondMaskInhibit % 256);
                temp[k + 8] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].GroupCondMaskActivate / 256);
                temp[k + 9] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].GroupCondMaskActivate % 256);
                temp[k + 10] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].PreAlarmTime / 256);
                temp[k + 11] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].PreAlarmTime % 256);
                temp[k + 12] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].VerifyTime / 256);
                temp[k + 13] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].VerifyTime % 256);
                temp[k + 14] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].IgnoreTime / 256);
                temp[k + 15] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].IgnoreTime % 256);
                temp[k + 16] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].RecognizeTime / 256);
                temp[k + 17] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].RecognizeTime % 256);
                temp[k + 18] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].DoubleAlarmWindow / 256);
                temp[k + 19] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].DoubleAlarmWindow % 256);
                temp[k + 20] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].DayEvacuateDelay / 256);
                temp[k + 21] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].DayEvacuateDelay % 256);
                temp[k + 22] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].NightEvacuateDelay / 256);
                temp[k + 23] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].NightEvacuateDelay % 256);
                temp[k + 24] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].ExtinguishDelay / 256);
                temp[k + 25] = (byte)(_SP_RAM.Zone[_NumCentrale].Zona[i].ExtinguishDelay % 256);

                temp[k + 26] = (_SP_RAM.Zone[_NumCentrale].Zona[i].ZonaRules);

                temp[k + 27] = ((byte)_SP_RAM.Zone[_NumCentrale].Zona[i].Group1);
                temp[k + 28] = ((byte)_SP_RAM.Zone[_NumCentrale].Zona[i].Group2);
                temp[k + 29] = ((byte)_SP_RAM.Zone[_NumCentrale].Zona[i].Group3);
                temp[k + 30] = ((byte)_SP_RAM.Zone[_NumCentrale].Zona[i].GroupCondition);
                temp[k + 31] = ((byte)_SP_RAM.Zone[_NumCentrale].Zona[i].InhibitMode);

                temp[k + 32] = _SP_RAM.Zone[_NumCentrale].Zona[i].testo_su_allarme;
                temp[k + 33] = _SP_RAM.Zone[_NumCentrale].Zona[i].testo_su_guasto;

                // A failure is folded into rit but the loop goes on, so later zones and bell maps
                // are still sent.
                rit &= ScriviUnaZona(temp, i, panel) > 0;

                for (int j = 0; j < 120; j++)
                {
                    bm[j] = _SP_RAM.BellMap[_NumCentrale].BellMap[i].ForcedZones[j];
                }
                // Bell map slot i + 1, the same offset LeggiZona reads from.
                rit &= ScriviUnaBellMap(bm, i + 1, panel) > 0;
            }
            return rit;
        }
        /// <summary>
        /// Returns the a.read result unchanged; callers only test whether it is above zero.
        /// </summary>
        private int LeggiUnaZona(ref byte[] temp, int quale, byte panel)
        {
            int nb = 54;
            int rit = a.read(ref temp, ref nb, (uint)MappaRam._ZonePrg + (uint)quale * 54, panel, _DatiSeriale.TimeOut, rewr_delay);
            return rit;
        }
        /// <summary>
        /// Bell map slot quale is 120 bytes at _BellMap + quale * 120; LeggiZona passes the zone
        /// index plus one.
        /// </summary>
        private int LeggiUnaBellMap(ref byte[] temp, int quale, byte panel)
        {
            int nb = 120;
            int rit = a.read(ref temp, ref nb, (uint)MappaRam._BellMap + (uint)quale * 120, panel, _DatiSeriale.TimeOut, rewr_delay);
            return rit;
        }
        //*****************************************************
        // LEGGI TUTTI I DATI RELATIVI AI TIMER
        //*****************************************************
        public bool LeggiTimer(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel, byte FromTimer, byte HowManyTimer)
        {
            bool rit = true;
            byte howmany = 0;
            byte[] temp = new byte[38];
            System.Text.ASCIIEncoding asciiEncoder = new System.Text.ASCIIEncoding();

            // 255 selects timers FromTimer to 31, and init_pb gets 38 * 32 = 1216 whatever
            // FromTimer is.
            if (HowManyTimer == 255)
            {
                howmany = 32;
                init_pb(38 * 32, 0, 0);
            }
            else
            {
                // Otherwise FromTimer 4 and HowManyTimer 3 cover timers 4 to 6; a count of 0 reads
                // nothing.
                howmany = (byte)(FromTimer + HowManyTimer);
                init_pb(38 * HowManyTimer, 0, 0);
            }

            for (int i = FromTimer; i < howmany; i++)
            {
                // Unlike LeggiZona, a failure does not end the loop: the &= keeps issuing reads,
                // but once rit is false, or while fl_stop is set, later timers are read without
                // being decoded.
                rit &= LeggiUnTimer(ref temp, i, panel) > 0; if (rit && !fl_stop)
                {
                    // Record layout: bytes 0-19 label, 20-27 two start/stop hour-minute pairs,
                    // 28-33 three 16-bit values high byte first, 34-36 day, month and year; byte
                    // 37 is not decoded.
                    _SP_RAM.Timers[_NumCentrale].Timers[i].Label = asciiEncoder.GetString(temp, 0, 20);
                    int k = 20;
                    _SP_RAM.Timers[_NumCentrale].Timers[i].Fascia1.OraStart = temp[k];
                    _SP_RAM.Timers[_NumCentrale].Timers[i].Fascia1.MinStart = temp[k + 1];
                    _SP_RAM.Timers[_NumCentrale].Timers[i].Fascia1.OraStop = temp[k + 2];
                    _SP_RAM.Timers[_NumCentrale].Timers[i].Fascia1.MinStop = temp[k + 3];
                    _SP_RAM.Timers[_NumCentrale].Timers[i].Fascia2.OraStart = temp[k + 4];
                    _SP_RAM.Timers[_NumCentrale].Timers[i].Fascia2.MinStart = temp[k + 5];
                    _SP_RAM.Timers[_NumCentrale].Timers[i].Fascia2.OraStop = temp[k + 6];
                    _SP_RAM.Timers[_NumCentrale].Timers[i].Fascia2.MinStop = temp[k + 7];
                    // Bytes 28 = 0x80 and 29 = 0x01 give flags 0x8001 = 32769.
                    _SP_RAM.Timers[_NumCentrale].Timers[i].Flags.flags = (ushort)(temp[k + 9] + temp[k + 8] * 256);
                    _SP_RAM.Timers[_NumCentrale].Timers[i].FunzSuAttivazione.funz = (ushort)(temp[k + 11] + temp[k + 10] * 256);
                    _SP_RAM.Timers[_NumCentrale].Timers[i].FunzSuDisattivazione.funz = (ushort)(temp[k + 13] + temp[k + 12] * 256);
                    _SP_RAM.Timers[_NumCentrale].Timers[i].Giorno = (byte)(temp[k + 14]);
                    _SP_RAM.Timers[_NumCentrale].Timers[i].Mese = (byte)(temp[k + 15]);
                    _SP_RAM.Timers[_NumCentrale].Timers[i].Anno = (byte)(temp[k + 16]);
                }
            }
            return rit;
        }
        private int LeggiUnTimer(ref byte[] temp, int quale, byte panel)
        {
            int nb = 38;
            // Timer slot quale is 38 bytes at _UserTimers + quale * 38, so timer 2 starts at
            // offset 76.
            int rit = a.read(ref temp, ref nb, (uint)MappaRam._UserTimers + (uint)quale * 38, panel, _DatiSeriale.TimeOut, rewr_delay);
            return rit;
        }
        public bool ScriviTimer(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel, byte FromTimer, byte HowManyTimer)
        {
            byte[] temp = new byte[38];
            System.Text.ASCIIEncoding asciiEncoder = new System.Text.ASCIIEncoding();
            bool rit = true;
            byte howmany = 0;

            if (HowManyTimer == 255)
            {
                // 255 writes timers FromTimer to 31; a count of 0 writes nothing, since the loop
                // end equals FromTimer.
                howmany = 32;
                init_pb(38 * 32, 0, 0);
            }
            else
            {
                howmany = (byte)(FromTimer + HowManyTimer);
                init_pb(38 * HowManyTimer, 0, 0);
            }

            for (int i = FromTimer; i < howmany; i++)
            {
                // Space padding for the label area, needed because the buffer is reused from the
                // previous timer.
                for (int j = 0; j < 20; j++)
                {
                    temp[j] = (byte)' ';
                }
                int k = 20;
                // Label follows the same rules as zone labels: only the first 20 characters
                // survive, over 38 characters GetBytes throws, and a null Label throws.
                asciiEncoder.GetBytes(_SP_RAM.Timers[_NumCentrale].Timers[i].Label, 0, _SP_RAM.Timers[_NumCentrale].Timers[i].Label.Length, temp, 0);
                temp[k + 0] = (_SP_RAM.Timers[_NumCentrale].Timers[i].Fascia1.OraStart);
                temp[k + 1] = (_SP_RAM.Timers[_NumCentrale].Timers[i].Fascia1.MinStart);
                temp[k + 2] = (_SP_RAM.Timers[_NumCentrale].Timers[i].Fascia1.OraStop);
                temp[k + 3] = (_SP_RAM.Timers[_NumCentrale].Timers[i].Fascia1.MinStop);
                temp[k + 4] = (_SP_RAM.Timers[_NumCentrale].Timers[i].Fascia2.OraStart);
                temp[k + 5] = (_SP_RAM.Timers[_NumCentrale].Timers[i].Fascia2.MinStart);
                temp[k + 6] = (_SP_RAM.Timers[_NumCentrale].Timers[i].Fascia2.OraStop);
                temp[k + 7] = (_SP_RAM.Timers[_NumCentrale].Timers[i].Fascia2.MinStop);
                temp[k + 8] = (byte)(_SP_RAM.Timers[_NumCentrale].Timers[i].Flags.flags / 256);
                temp[k + 9] = (byte)(_SP_RAM.Timers[_NumCentrale].Timers[i].Flags.flags % 256);
                temp[k + 10] = (byte)(_SP_RAM.Timers[_NumCentrale].Timers[i].FunzSuAttivazione.funz / 256);
                temp[k + 11] = (byte)(_SP_RAM.Timers[_NumCentrale].Timers[i].FunzSuAttivazione.funz % 256);
                temp[k + 12] = (byte)(_SP_RAM.Timers[_NumCentrale].Timers[i].FunzSuDisattivazione.funz / 256);
                temp[k + 13] = (byte)(_SP_RAM.Timers[_NumCentrale].Timers[i].FunzSuDisattivazione.funz % 256);
                temp[k + 14] = (_SP_RAM.Timers[_NumCentrale].Timers[i].Giorno);
                temp[k + 15] = (_SP_RAM.Timers[_NumCentrale].Timers[i].Mese);
                temp[k + 16] = (_SP_RAM.Timers[_NumCentrale].Timers[i].Anno);
                // The final byte is set to zero for every timer, so all 38 bytes are defined on
                // each write; it is not decoded on read.
                temp[37] = (byte)(0);
                // Failures accumulate in rit while the remaining timers are still written.
                rit &= ScriviUnTimer(temp, i, panel) > 0;
            }
            return rit;
        }
        private int ScriviUnTimer(byte[] temp, int quale, byte panel)
        {
            int nb = 38;
            // Same address as LeggiUnTimer for the same quale.
            int rit = a.write(ref temp, ref nb, (uint)(MappaRam._UserTimers + quale * 38), panel, _DatiSeriale.TimeOut, rewr_delay);
            return rit;
        }

        //*****************************************************
        // LEGGI TUTTI I DATI RELATIVI AI NAC
        //*****************************************************
        public bool LeggiNac(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
        {
            bool rit = true;
            byte[] temp = new byte[46];
            System.Text.ASCIIEncoding asciiEncoder = new System.Text.ASCIIEncoding();

            // Exactly three NAC records of 46 bytes, so init_pb gets 138.
            init_pb(3 * 46, 0, 0);

            for (int i = 0; i < 3; i++)
            {
                // After a failed read rit stays false, so the remaining NACs are still requested
                // but not decoded.
                rit &= LeggiUnaNac(ref temp, i, panel) > 0;
                if (rit)
                {
                    int k = 0;
                    _SP_RAM.Nacs[_NumCentrale].Nac[i].Descrizione = asciiEncoder.GetString(temp, 0, 20);
                    k += 20;
                    // Bytes 20-23 form a 32-bit MaskPattern, most significant first: 0x12, 0x34,
                    // 0x56, 0x78 give 0x12345678.
                    _SP_RAM.Nacs[_NumCentrale].Nac[i].MaskPattern = (uint)(temp[k] * 256 * 256 * 256 + temp[k + 1] * 256 * 256 + temp[k + 2] * 256 + temp[k + 3]);
                    // Bytes 24-35 hold six 16-bit values high byte first; bytes 36-44 are single
                    // bytes, and byte 45 is not decoded.
                    _SP_RAM.Nacs[_NumCentrale].Nac[i].OutMaskPanel = (ushort)(temp[k + 4] * 256 + temp[k + 5]);
                    _SP_RAM.Nacs[_NumCentrale].Nac[i].OutMaskZona_A = (ushort)(temp[k + 6] * 256 + temp[k + 7]);
                    _SP_RAM.Nacs[_NumCentrale].Nac[i].OutMaskZona_B = (ushort)(temp[k + 8] * 256 + temp[k + 9]);
                    _SP_RAM.Nacs[_NumCentrale].Nac[i].PointMask = (ushort)(temp[k + 10] * 256 + temp[k + 11]);
                    _SP_RAM.Nacs[_NumCentrale].Nac[i].Endurance = (ushort)(temp[k + 12] * 256 + temp[k + 13]);
                    _SP_RAM.Nacs[_NumCentrale].Nac[i].GroupPattern = (byte)(temp[k + 14]);
                    _SP_RAM.Nacs[_NumCentrale].Nac[i].OutputOption = (byte)(temp[k + 15]);
                    // FollowSignal is kept raw, including the low three bits that ScriviNac
                    // derives from the three groups.
                    _SP_RAM.Nacs[_NumCentrale].Nac[i].FollowSignal = (byte)(temp[k + 16]);
                    _SP_RAM.Nacs[_NumCentrale].Nac[i].Zona_A = (byte)(temp[k + 17]);
                    _SP_RAM.Nacs[_NumCentrale].Nac[i].Zona_B = (byte)(temp[k + 18]);
                    _SP_RAM.Nacs[_NumCentrale].Nac[i].Zona_C = (byte)(temp[k + 19]);
                    _SP_RAM.Nacs[_NumCentrale].Nac[i].Group1 = (byte)(temp[k + 20]);
                    _SP_RAM.Nacs[_NumCentrale].Nac[i].Group2 = (byte)(temp[k + 21]);
                    _SP_RAM.Nacs[_NumCentrale].Nac[i].Group3 = (byte)(temp[k + 22]);
                    _SP_RAM.Nacs[_NumCentrale].Nac[i].PointTrigger = (byte)(temp[k + 23]);
                    _SP_RAM.Nacs[_NumCentrale].Nac[i].LoopTrigger = (byte)(temp[k + 24]);
                }
            }
            return rit;
        }
        private int LeggiUnaNac(ref byte[] temp, int quale, byte panel)
        {
            int nb = 46;
            // NAC slot quale is 46 bytes at _NacsPrg + quale * 46.
            int rit = a.read(ref temp, ref nb, (uint)MappaRam._NacsPrg + (uint)quale * 46, panel, _DatiSeriale.TimeOut, rewr_delay);
            return rit;
        }
        public bool ScriviNac(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
        {
            byte[] temp = new byte[46];
            System.Text.ASCIIEncoding asciiEncoder = new System.Text.ASCIIEncoding();
            bool rit = true;

            init_pb(46 * 3, 0, 0);

            for (int i = 0; i < 3; i++)
            {
                // Space padding for the 20-byte description, needed because the buffer is reused
                // between NACs.
                for (int k = 0; k < 20; k++)
                {
                    temp[k] = (byte)' ';
                }
                asciiEncoder.GetBytes(_SP_RAM.Nacs[_NumCentrale].Nac[i].Descrizione, 0, _SP_RAM.Nacs[_NumCentrale].Nac[i].Descrizione.Length, temp, 0);
                // Each (byte) cast keeps only the low 8 bits of the quotient, so 0x12345678 yields
                // 0x12, 0x34, 0x56 and 0x78 in turn.
                temp[20 + 0] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].MaskPattern / (256 * 256 * 256));
                temp[20 + 1] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].MaskPattern / (256 * 256));
                temp[20 + 2] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].MaskPattern / (256));
                temp[20 + 3] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].MaskPattern % (256));
                temp[20 + 4] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].OutMaskPanel / 256);
                temp[20 + 5] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].OutMaskPanel % 256);
                temp[20 + 6] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].OutMaskZona_A / 256);
                temp[20 + 7] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].OutMaskZona_A % 256);
                temp[20 + 8] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].OutMaskZona_B / 256);
                temp[20 + 9] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].OutMaskZona_B % 256);
                temp[20 + 10] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].PointMask / 256);
                temp[20 + 11] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].PointMask % 256);
                temp[20 + 12] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].Endurance / 256);
                temp[20 + 13] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].Endurance % 256);
                temp[20 + 14] = ((byte)_SP_RAM.Nacs[_NumCentrale].Nac[i].GroupPattern);
                temp[20 + 15] = ((byte)_SP_RAM.Nacs[_NumCentrale].Nac[i].OutputOption);
                temp[20 + 16] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].FollowSignal);
                temp[20 + 17] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].Zona_A);
                temp[20 + 18] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].Zona_B);
                temp[20 + 19] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].Zona_C);
                // The group bytes must already be in temp, because the follow-signal tests below
                // read temp[40] to temp[42].
                temp[20 + 20] = ((byte)_SP_RAM.Nacs[_NumCentrale].Nac[i].Group1);
                temp[20 + 21] = ((byte)_SP_RAM.Nacs[_NumCentrale].Nac[i].Group2);
                temp[20 + 22] = ((byte)_SP_RAM.Nacs[_NumCentrale].Nac[i].Group3);
                // Any group that is not 255 sets a bit in the follow-signal byte: bit 2 for
                // Group1, bit 1 for Group2 and bit 0 for Group3. These bits are cleared from the
                // stored FollowSignal value first, then set again from the groups.
                temp[20 + 16] &= (byte)0xF8;
                // Example: a stored FollowSignal of 0x0F with Group1 5, Group2 255 and Group3 0
                // becomes 0x0F & 0xF8 = 0x08, then bits 2 and 0 are set, giving 0x0D.
                if (temp[20 + 20] != 255)
                    temp[20 + 16] |= (byte)(1 << 2);
                if (temp[20 + 21] != 255)
                    temp[20 + 16] |= (byte)(1 << 1);
                if (temp[20 + 22] != 255)
                    temp[20 + 16] |= (byte)(1 << 0);
                temp[20 + 23] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].PointTrigger);
                temp[20 + 24] = (byte)(_SP_RAM.Nacs[_NumCentrale].Nac[i].LoopTrigger);
                // Byte 45 is never assigned here, so it keeps the zero from the array's creation
                // unless a Descrizione of 46 characters reaches it.
                rit &= ScriviUnaNac(temp, i, panel) > 0;
            }
            return rit;
        }
        private int ScriviUnaNac(byte[] temp, int quale, byte panel)
        {
            int nb = 46;
            int rit = a.write(ref temp, ref nb, (uint)MappaRam._NacsPrg + (uint)quale * 46, panel, _DatiSeriale.TimeOut, rewr_delay);
            return rit;
        }

        //*****************************************************
        // Patterns
        //*****************************************************
        private int LeggiUnPattern(ref byte[] temp, int quale, byte panel)
        {
            // Each pattern is 4 bytes at _PatternPrg + quale * 4.
            int nb = 4;
            int rit = a.read(ref temp, ref nb, (uint)MappaRam._PatternPrg + (uint)quale * 4, panel, _DatiSeriale.TimeOut, rewr_delay);
            return rit;
        }
        public bool LeggiPattern(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
        {
            bool rit = true;
            byte[] temp = new byte[4];

            // Four patterns of 4 bytes, 16 bytes in all.
            init_pb(4 * 4, 0, 0);

            for (int i = 0; i < 4; i++)
            {
                rit &= LeggiUnPattern(ref temp, i, panel) > 0;
                if (rit)
                {
                    // Activation is bytes 0-1, high byte first, and Period is byte 2; byte 3 is
                    // not decoded.
                    _SP_RAM.Patterns[_NumCentrale].pattern[i].Activation = (ushort)(temp[0] * 256 + temp[1]);
                    _SP_RAM.Patterns[_NumCentrale].pattern[i].Period = (byte)((temp[2]));
                }
            }
            return rit;
        }
        private int ScriviUnPattern(byte[] temp, int quale, byte panel)
        {
            int nb = 4;
            int rit = a.write(ref temp, ref nb, (uint)MappaRam._PatternPrg + (uint)quale * 4, panel, _DatiSeriale.TimeOut, rewr_delay);
            return rit;
        }
        public bool ScriviPattern(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
        {
            byte[] temp = new byte[4];
            bool rit = true;

            init_pb(4 * 4, 0, 0);

            for (int i = 0; i < 4; i++)
            {
                // Byte 3 is never assigned, so it goes out as zero for every pattern.
                temp[0] = (byte)(_SP_RAM.Patterns[_NumCentrale].pattern[i].Activation / 256);
                temp[1] = (byte)(_SP_RAM.Patterns[_NumCentrale].pattern[i].Activation % 256);
                temp[2] = ((byte)_SP_RAM.Patterns[_NumCentrale].pattern[i].Period);
                // A failed write is recorded in rit, and the remaining patterns are still sent.
                rit &= ScriviUnPattern(temp, i, panel) > 0;
            }
            return rit;
        }
        private int LeggiUnLed(ref byte[] temp, int quale, byte panel)
        {
            // One LED board holds 51 entries of 4 bytes, 204 bytes, so board 2 starts at
            // _MimicLedPrg + 408.
            int nb = 4 * 51;
            int rit = a.read(ref temp, ref nb, (uint)MappaRam._MimicLedPrg + (uint)quale * 4 * 51, panel, _DatiSeriale.TimeOut, rewr_delay);
            return rit;
        }
        private int LeggiUnaConsole(ref byte[] temp, int quale, byte panel)
        {
            // Console slot quale is 22 bytes at _ConsolePrg + quale * 22, read with the same index
            // as the LED board.
            int nb = 22;
            int rit = a.read(ref temp, ref nb, (uint)MappaRam._ConsolePrg + (uint)quale * 22, panel, _DatiSeriale.TimeOut, rewr_delay);
            return rit;
        }
        public bool LeggiLed(ref general_SmartLoop.Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel, byte quale)
        {
            bool rit = true;
            int k = 0;
            byte[] temp = new byte[4 * 51];
            byte[] dummy = new byte[22];
            System.Text.ASCIIEncoding asciiEncoder = new System.Text.ASCIIEncoding();

            // init_pb gets 204 + 22 = 226 for the single board quale.
            init_pb(4 * 51 + 22, 0, 0);

            // Both requests are issued even if the first fails, because &= does not short-circuit;
            // decoding happens only if both succeed.
            rit &= LeggiUnLed(ref temp, quale, panel) > 0;
            rit &= LeggiUnaConsole(ref dummy, quale, panel) > 0;

            if (rit)
            {
                // Enrolled is 1 when bit 7 of the console's first byte is set and 0 otherwise; the
                // other bits of that byte are ignored.
                _SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].Enrolled = (System.Convert.ToByte((dummy[0] & (1 << 7)) > 0));
                // Description comes from bytes 1-20 and ViewMonitor from byte 21, using all 22
                // console bytes.
                _SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].Description = asciiEncoder.GetString(dummy, 1, 20);
                _SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].ViewMonitor = dummy[21];

                for (int i = 0; i < 51; i++)
                {
                    // Entry i starts at byte 4 * i, e.g. entry 3 uses bytes 12-15: Mask high byte
                    // first, then Type and Point.
                    k = i * 4;
                    _SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].SchedaLed[i].Mask = (ushort)(temp[k] * 256 + temp[k + 1]);
                    _SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].SchedaLed[i].Type = (byte)(temp[k + 2]);
                    _SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].SchedaLed[i].Point = (byte)(temp[k + 3]);
                    // A Type of 255 forces Mask and Point to 0, so the stored bytes of such an
                    // entry are discarded.
                    if (_SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].SchedaLed[i].Type == 255)
                    {
                        _SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].SchedaLed[i].Mask = 0;
                        _SP_RAM.SchedeLed[_NumCentrale].SchedeLed[quale].SchedaLed[i].Point = 0;
                    }
                }
            }
            return rit;
        }
        /// <summary>
        /// Passes the 204-byte board buffer to a.write at the address LeggiUnLed uses for the same
        /// board.
        /// </summary>
        private int ScriviUnLed(ref byte[] temp, int quale, byte panel)
        {
            int nb = 4 * 51;
            int rit = a.write(ref temp, ref nb, (uint)MappaRam._MimicLedPrg + (uint)quale * 4 * 51, panel, _DatiSeriale.TimeOut, rewr_delay);
            return rit;
        }
        /// <summary>
        /// Passes the 22-byte console buffer to a.write at the address LeggiUnaConsole uses for the
        /// same index.
        /// </summary>
        private int ScriviUnaConsole(ref byte[] temp, int quale, byte panel)
        {
            int nb = 22;
            int rit = a.write(ref temp, ref nb, (uint)MappaRam._ConsolePrg + (uint)quale * 22, panel, _DatiSeriale.TimeOut, rewr_delay);
            return rit;
        }

    }
}
