/*
 * Moves configuration data between a panel and the in-memory Tag_RAM_Globale image, over a
 * Channel_SmartLoop built on either a serial port or an IP address. A session runs open, then
 * init_com_rw to take the token and read the firmware release (and, for writes, enter
 * programming), then the Leggi/Scrivi block methods, then finish_com_rw and close. Each block
 * helper calls a.read or a.write at an address from MappaRam with that block's size, passing
 * _DatiSeriale.TimeOut and rewr_delay, and counts a result above zero as success. Multi-byte
 * numbers travel most significant byte first, and labels and texts are space-padded ASCII. The
 * channel, settings and progress bar are instance state set up by open and used by every later
 * call.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Data;
using System.Windows.Forms;
using static SmartLookConfig.globaldatatype;
using static SmartLookConfig.general_SmartLoop;

namespace SmartLookConfig
{
    partial class Comm_SmartLoop
    {
        #region Costanti
        /// <summary>
        /// Value that both open overloads return once _open has run.
        /// </summary>
        public const byte COMM_OK = 0;
        public const byte COMM_ERROR = 3;

        /// <summary>
        /// Modes for init_com_rw: MODE_READ makes it return 0 once the firmware read succeeds,
        /// while MODE_WRITE also enters programming through a.go_prog.
        /// </summary>
        public const byte MODE_READ = 0;
        public const byte MODE_WRITE = 1;
        #endregion Costanti

        #region Variabili
        /// <summary>
        /// Static, so shared by every instance; cleared by the constructor and by both open
        /// overloads.
        /// </summary>
        public static bool fl_stop;
        /// <summary>
        /// Port object handed to each new channel in _open; only its PortName is set in this class.
        /// </summary>
        private SerialPort mySerial = new SerialPort();

        /// <summary>
        /// Connection settings kept by _open; TipoComm selects serial or IP, and TimeOut is passed
        /// to every read and write below.
        /// </summary>
        private SerialTCPSettings _DatiSeriale;
        private StringheGlobaliType _StringheGlobali;
        /// <summary>
        /// Channel created anew by each _open; every read, write, token and close call goes through
        /// it, so open must run before any of them.
        /// </summary>
        private Channel_SmartLoop a;
        /// <summary>
        /// Set only by the first open overload; init_pb adjusts it and _open hands it to the
        /// channel.
        /// </summary>
        private ProgressBar progress_bar;
        /// <summary>
        /// Source of every panel address used by the block helpers.
        /// </summary>
        private RamMap MappaRam = new RamMap();
        

        /// <summary>
        /// Global RAM image given to the constructor; passed to each channel and filled with
        /// firmware data by init_com_rw when NumCentrale is not 255.
        /// </summary>
        protected Tag_RAM_Globale Suck_RAM;
        #endregion Variabili

        public const uint _FirmaHardware_RAM_1 = 0x00200000;

        #region Costruttori
        public Comm_SmartLoop(Tag_RAM_Globale ram)
        {
            Suck_RAM = ram;

            fl_stop = false;
        }
        #endregion Costruttori

        #region Metodi
        public int read_timeout = 30000;
        /// <summary>
        /// Delay passed with every a.read and a.write call in this class.
        /// </summary>
        public int rewr_delay = 100;

        /// <summary>
        /// Apertura porta seriale
        /// </summary>
        /// <param name="pb">Oggetto progress bar</param>
        /// <returns>COMM_OK</returns>
        public int open(SerialTCPSettings DatiSeriale, StringheGlobaliType StringheGlobali,
					ProgressBar pb, byte panel, byte NumCentrale)
		{
			// Assigned before _open because _open passes progress_bar to the new channel's
			// constructor.
			progress_bar = pb;
			progress_bar.Value = 0;

			this._open(DatiSeriale, StringheGlobali);
			
			// Attaching Event_Handler lets the channel's RefreshEvent pump window messages through
			// Application.DoEvents while it works; the handler is added to the channel that _open
			// has just created.
			a.RefreshEvent  += new RefreshEventHandler(Event_Handler);
			fl_stop = false;

			// Maximum is widened to int.MaxValue so any Value up to that limit is accepted until
			// init_pb sets a real range.
			if (progress_bar != null)
				progress_bar.Maximum = int.MaxValue;

			return COMM_OK;
		}

		/// <summary>
		/// Apertura porta seriale
		/// </summary>
		/// <returns>COMM_OK</returns>
		public int open(SerialTCPSettings DatiSeriale, StringheGlobaliType StringheGlobali)
		{
            // Unlike the other overload, progress_bar is left as it was, so the channel receives
            // whatever bar an earlier open stored, or null.
            this._open(DatiSeriale, StringheGlobali);
			
			a.RefreshEvent  += new RefreshEventHandler(Event_Handler);
			fl_stop = false;

			return COMM_OK;
		}


		/// <summary>
		/// Gestore eventi
		/// </summary>
		/// <param name="source">Oggetto del TLC</param>
		/// <returns>Nulla</returns>
		public void Event_Handler(object source)
		{
			/* Ceck system messages and retrieve input */
			Application.DoEvents();
		}


		/// <summary>
		/// Inizializzazione della progress bar
		/// </summary>
		/// <param name="max">Massimo</param>
		/// <param name="min">Minimo</param>
		/// <param name="value">Valore</param>
		/// <returns>Nulla</returns>
		public void init_pb(int max, int min, int value)
		{
			// Any exception, such as from a null progress_bar or a value outside min..max, is
			// swallowed, so the transfer goes on without a progress display.
			try
			{
				progress_bar.Maximum = max;
				progress_bar.Minimum = min;
				progress_bar.Value = value;
			}
			catch{}
		}

       

        /// <summary>
        /// Operazione di apertura della comunicazione
        /// </summary>
        /// <returns>Nulla</returns>
        private void _open(SerialTCPSettings DatiSeriale, StringheGlobaliType StringheGlobali)
        {
            _DatiSeriale = DatiSeriale;
            _StringheGlobali = StringheGlobali;

            // SerialPort throws on a null or empty name or when the name is changed on an open
            // port; in those cases the port falls back to COM1.
            try
            {
                mySerial.PortName = _DatiSeriale.SerialeLocale.NumPorta;
            }
            catch
            {
                mySerial.PortName = "COM1";
            }

            // A fresh channel replaces any earlier one; the previous channel is not closed here.
            a = new Channel_SmartLoop(mySerial, 0, progress_bar, Suck_RAM);
            // TipoComm 0 opens by the serial port name with MaxTent and LenFrame cast to byte, and
            // its result is not checked; any other value opens by IPAddress, and a negative result
            // closes the channel at once.
            if (_DatiSeriale.TipoComm == 0)
                a.open(0, _DatiSeriale.SerialeLocale.NumPorta, _DatiSeriale.MaxTent, (byte)_DatiSeriale.LenFrame);
            else
            {
                if (a.open(1, _DatiSeriale.IPAddress, _DatiSeriale.MaxTent, (byte)_DatiSeriale.LenFrame) < 0)
                {
                    a.close();
                   
                }
            }
        }

        /// <summary>
        /// Requires a prior open, since a is only created in _open.
        /// </summary>
        public void close()
        {
            a.close();
        }

       
        /// <summary>
        /// Prepares a session: takes the token, reads the firmware release and, for MODE_WRITE,
        /// enters programming. Returns 0 on success, -2 or -3 from the token step, or the error
        /// code from LeggiReleaseFirmware or a.go_prog; a firmware read error also closes the
        /// channel.
        /// </summary>
        public int init_com_rw(byte panel, byte NumCentrale, int mode, bool codice, ref string InfoVersione, ref string Firmware)
        {
            int ret = 1;

            // codice chooses between a.__blocco_token and a.__blocco_token_noCode; both results
            // are handled the same way below.
            if (codice)
            {
                //  verifica password  
                ret = a.__blocco_token(panel);
            }
            else
            {
                //  verifica password  
                ret = a.__blocco_token_noCode(panel);
            }

            // -2: the token is released again and -2 returned before any firmware read.
            if (ret == -2)
            {
                a.__sblocco_token(panel);

                return -2;
            }

            // -3: the firmware is read from panel 0 into a throwaway record; if that succeeds and
            // a._leggi_blocco_token(0, MappaRam) is true, -3 is returned, and if it is false the
            // normal path below continues. A failed firmware read closes the channel and returns
            // its code.
            if (ret == -3)
            {
                T_FirmaHardware Firma = new T_FirmaHardware();

                //  legge i parametri della centrale e del firmware
                ret = LeggiReleaseFirmware(ref Firma, 0);
                if (ret == 0)
                {
                    if (a._leggi_blocco_token(0, MappaRam))
                    {
                        return -3;
                    }
                }
                else
                {
                    close();
                    return ret;
                }
            }

            //  legge i parametri della centrale e del firmware
            if (NumCentrale == 255)
            {
                // NumCentrale 255 reads into a local record, so Suck_RAM is left untouched;
                // InfoVersione is BR, a dash, then FW.
                T_FirmaHardware Firma = new T_FirmaHardware();
                ret = LeggiReleaseFirmware(ref Firma, panel);
                InfoVersione = Firma.BR + "-" + Firma.FW;
                Firmware = Firma.FW;
            }
            else
            {
                // Otherwise the release is stored in Suck_RAM.FirmaHardware at NumCentrale, which
                // must be a valid index there.
                ret = LeggiReleaseFirmware(ref Suck_RAM.FirmaHardware[NumCentrale], panel);
                InfoVersione = Suck_RAM.FirmaHardware[NumCentrale].BR + "-" + Suck_RAM.FirmaHardware[NumCentrale].FW;
                Firmware = Suck_RAM.FirmaHardware[NumCentrale].FW;
            }

            // Any nonzero firmware result closes the channel and is returned as is.
            if (ret != 0)
            {
                close();
                return ret;
            }

            // Write mode only: a.go_prog enters programming, and on a nonzero result the token is
            // released and that code is returned.
            if (mode == MODE_WRITE)
            {
                //  entra in programmazione
                ret = a.go_prog(panel);
                if (ret != 0)
                {
                    a.__sblocco_token(panel);
                }

            }

            // Read mode reports 0 here; a mode that is neither read nor write returns ret, which
            // is 0 after a successful firmware read.
            if (mode == MODE_READ)
                return 0;

            return ret;
        }

       
        /// <summary>
        /// Default overload that passes sblocca = true to the channel.
        /// </summary>
        public int finish_com_rw(byte panel, int mode)
        {
            return finish_com_rw(panel, mode, true);
        }

        /// <summary>
        /// Delegates to the channel with panel, mode and sblocca.
        /// </summary>
        public int finish_com_rw(byte panel, int mode, bool sblocca)
        {
            //  in base all'operazione occorrente esce o meno dalla programmazione
            return a.finish_com_rw(panel, mode, sblocca);
        }

        public int enter_prog(byte panel)
        {
            return 1;
        }

        public int exit_prog(byte panel)
        {
            return 1;
        }

        /// <summary>
        /// Reads only the panel label, using mode 0 of LeggiLabelCentrale, and stores its first 19
        /// bytes; returns false when the read does not report more than zero.
        /// </summary>
        public bool LeggiDescrizioneCentrale(ref Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
        {
            ASCIIEncoding ascii = new ASCIIEncoding();
            byte[] tmp = new byte[256];

            bool ret = true;

            ret &= LeggiLabelCentrale(ref tmp, panel, 0) > 0;
            if (ret)
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].Label = ascii.GetString(tmp, 0, 19);
            else
                return false;

            if (ret)
                return true;

            return false;
        }

        

        /// <summary>
        /// Reads the general block in a fixed order (label, auto silence, lock, post-reset filter,
        /// clear silence, sounds, fault date) and returns false at the first failed read. Fields
        /// read before a failure stay stored in _SP_RAM.
        /// </summary>
        public bool LeggiDatiGenerale(ref Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
        {
            int tot_pb = 26;

            init_pb(tot_pb, 0, 0);

            ASCIIEncoding ascii = new ASCIIEncoding();

            byte[] tmp = new byte[256];
            bool ret = true;


            // mode 1 is forwarded to the channel read, unlike the mode 0 used by
            // LeggiDescrizioneCentrale; 19 of the 20 bytes read become the label.
            ret &= LeggiLabelCentrale(ref tmp, panel, 1) > 0;
            if (ret)
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].Label = ascii.GetString(tmp, 0, 19);
            else
                return false;

            // Two bytes, most significant first: tmp[0]=0x01 and tmp[1]=0x2C give 1*256+44 = 300.
            // The next three settings decode the same way.
            ret &= LeggiAutoSilenceTime(ref tmp, panel) > 0;
            if (ret)
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].AutoSilenceTime = (ushort)(tmp[0] * 256 + tmp[1]);
            else
                return false;

            ret &= LeggiBloccoTacitazione(ref tmp, panel) > 0;
            if (ret)
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].LockSilenceTime = (ushort)(tmp[0] * 256 + tmp[1]);
            else
                return false;

            ret &= LeggiFiltroPostReset(ref tmp, panel) > 0;
            if (ret)
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].PostResetQuietTime = (ushort)(tmp[0] * 256 + tmp[1]);
            else
                return false;

            ret &= LeggiSbloccoTacitazione(ref tmp, panel) > 0;
            if (ret)
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].ClearSilenceTime = (ushort)(tmp[0] * 256 + tmp[1]);
            else
                return false;

            // LeggiSuonerie returns bool directly; its 18 bytes map one to one onto MaskSoundPrg
            // fields, in the same order that ScriviDatiGenerale writes them.
            ret &= LeggiSuonerie(ref tmp, panel);
            if (ret)
            {
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndFire = tmp[0];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndDoubleFire = tmp[1];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndEvacuate = tmp[2];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndExtinction = tmp[3];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndInhibit = tmp[4];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndRelease = tmp[5];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndPreAlarm = tmp[6];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndWaterFlow = tmp[7];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndEarlyWarning = tmp[8];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndFault = tmp[9];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndSupervisory = tmp[10];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndMonitor = tmp[11];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndDrill = tmp[12];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndVoice = tmp[13];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndDisable = tmp[14];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndTest = tmp[15];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndGroup = tmp[16];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndSignal = tmp[17];

                // Reads into the same tmp buffer, so it must come after the sound bytes are copied
                // or tmp[0..3] would already be overwritten.
                ret &= LeggiFaultDate(ref tmp, panel);
            }
            // ret here also reflects a failed LeggiSuonerie, which skips the fault-date read and
            // returns false.
            if (ret)
            {
                // Four bytes big-endian; the int sum wraps when tmp[0] >= 128 and the uint cast
                // restores the bits, e.g. 80 00 00 01 hex gives 2147483649.
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].EventoManutenzione = (uint)(tmp[0] * 256 * 256 * 256 + tmp[1] * 256 * 256 + tmp[2] * 256 + tmp[3]);

            }
            else
                return false;

            return ret;
        }

        /// <summary>
        /// Bool wrapper: true when a.read reports more than zero; the 4 bytes land in temp for the
        /// caller to decode.
        /// </summary>
        private bool LeggiFaultDate(ref byte[] temp, byte panel)
        {
            int size = 4;
            int ret = a.read(ref temp, ref size, MappaRam._FaultDatePrg, panel, _DatiSeriale.TimeOut, rewr_delay);

            if (ret > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Writes the first 4 bytes of temp, which ScriviDatiGenerale fills most significant first.
        /// </summary>
        private bool ScriviFaultDate(ref byte[] temp, byte panel)
        {
            int size = 4;
            int ret = a.write(ref temp, ref size, MappaRam._FaultDatePrg, panel, _DatiSeriale.TimeOut, rewr_delay);

            if (ret > 0)
                return true;
            return false;
        }


        /// <summary>
        /// 18 bytes at _MaskSoundPrg, one per sound setting.
        /// </summary>
        private bool LeggiSuonerie(ref byte[] temp, byte panel)
        {
            int size = 18;
            int ret = a.read(ref temp, ref size, MappaRam._MaskSoundPrg, panel, _DatiSeriale.TimeOut, rewr_delay);

            if (ret > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Counterpart of LeggiSuonerie with the same address and 18-byte size.
        /// </summary>
        private bool ScriviSuonerie(ref byte[] temp, byte panel)
        {
            int size = 18;
            int ret = a.write(ref temp, ref size, MappaRam._MaskSoundPrg, panel, _DatiSeriale.TimeOut, rewr_delay);

            if (ret > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Writes the general block; the order differs from LeggiDatiGenerale (clear silence before
        /// post-reset filter), and the first failure ends the sequence without undoing earlier
        /// writes.
        /// </summary>
        public bool ScriviDatiGenerale(ref Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
        {
            int tot_pb = 26;
            init_pb(tot_pb, 0, 0);

            bool ret = true;
            ret &= ScriviLabelCentrale(_SP_RAM.ConfigurazionePannelli[_NumCentrale].Label, panel) > 0;

            if (ret)
                ret &= ScriviAutoSilenceTime(_SP_RAM.ConfigurazionePannelli[_NumCentrale].AutoSilenceTime, panel) > 0;
            else
                return false;

            if (ret)
                ret &= ScriviBloccoTacitazione(_SP_RAM.ConfigurazionePannelli[_NumCentrale].LockSilenceTime, panel) > 0;
            else
                return false;

            if (ret)
                ret &= ScriviSbloccoTacitazione(_SP_RAM.ConfigurazionePannelli[_NumCentrale].ClearSilenceTime, panel) > 0;
            else
                return false;

            if (ret)
                ret &= ScriviFiltroPostReset(_SP_RAM.ConfigurazionePannelli[_NumCentrale].PostResetQuietTime, panel) > 0;
            else
                return false;

            if (ret)
            {
                // Built in the same byte order LeggiDatiGenerale decodes, so a read followed by a
                // write sends the 18 settings back unchanged.
                byte[] tmp_buff = new byte[256];
                tmp_buff[0] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndFire;
                tmp_buff[1] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndDoubleFire;
                tmp_buff[2] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndEvacuate;
                tmp_buff[3] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndExtinction;
                tmp_buff[4] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndInhibit;
                tmp_buff[5] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndRelease;
                tmp_buff[6] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndPreAlarm;
                tmp_buff[7] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndWaterFlow;
                tmp_buff[8] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndEarlyWarning;
                tmp_buff[9] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndFault;
                tmp_buff[10] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndSupervisory;
                tmp_buff[11] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndMonitor;
                tmp_buff[12] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndDrill;
                tmp_buff[13] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndVoice;
                tmp_buff[14] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndDisable;
                tmp_buff[15] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndTest;
                tmp_buff[16] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndGroup;
                tmp_buff[17] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].MaskSoundPrg.SndSignal;
                ret &= ScriviSuonerie(ref tmp_buff, panel);
            }
            
            if (ret)
            {
                byte[] tmp_buff = new byte[256];
                // The 32-bit value goes out most significant byte first; 300 becomes 00 00 01 2C.
                tmp_buff[0] = (byte)(_SP_RAM.ConfigurazionePannelli[_NumCentrale].EventoManutenzione >> 24);
                tmp_buff[1] = (byte)(_SP_RAM.ConfigurazionePannelli[_NumCentrale].EventoManutenzione  >> 16);
                tmp_buff[2] = (byte)(_SP_RAM.ConfigurazionePannelli[_NumCentrale].EventoManutenzione  >> 8);
                tmp_buff[3] = (byte)(_SP_RAM.ConfigurazionePannelli[_NumCentrale].EventoManutenzione );
                ret &= ScriviFaultDate(ref tmp_buff, panel);
            }

            return ret;
        }

        /// <summary>
        /// Reads 20 bytes at 54 below _ZonePrg; mode is forwarded to a.read as its last argument,
        /// and the result is a.read's own return value.
        /// </summary>
        private int LeggiLabelCentrale(ref byte[] temp, byte panel, int mode)
        {
            int size = 20;
            int res;

            //  lettura
            res = a.read(ref temp, ref size, MappaRam._ZonePrg - 54 , panel, _DatiSeriale.TimeOut, rewr_delay, mode);

            return res;
        }

        #region TimeKeeeper
        /// <summary>
        /// Reads one byte at _time_keeper; used by Find_Time_keeper.
        /// </summary>
        private int LeggiTimeKeeper(ref byte[] temp, byte panel)
        {
            int size = 1;
            int res;

            //  lettura
            res = a.read(ref temp, ref size, MappaRam._time_keeper, panel, _DatiSeriale.TimeOut, rewr_delay);

            return res;
        }
        #endregion TimeKeeeper

        #region secondi dal 2000
        /// <summary>
        /// Four bytes at _SecondiDal2000, decoded by LeggiSecondiDal2000.
        /// </summary>
        private int Leggisecondi(ref byte[] temp, byte panel)
        {
            int size = 4;
            int res;

            //  lettura
            res = a.read(ref temp, ref size, MappaRam._SecondiDal2000, panel, _DatiSeriale.TimeOut, rewr_delay);

            return res;
        }
        /// <summary>
        /// Decodes the four bytes most significant first, e.g. 00 00 01 00 gives 256, and leaves
        /// Secondidal2000 unchanged when the read fails.
        /// </summary>
        public bool LeggiSecondiDal2000(ref Tag_RAM_Globale _SP_RAM, byte panel)
        {
            byte[] tmp = new byte[4];
            bool ret = true;

            ret &= Leggisecondi(ref tmp, panel) > 0;
            if (ret)
                _SP_RAM.Sistema.DataOra.Secondidal2000 = (ulong)(tmp[0] * 256 * 256 * 256 + tmp[1] * 256 * 256 + tmp[2] * 256 + tmp[3]);

            return ret;
        }
        #endregion secondi dal 2000

        #region Time_keeper
        /// <summary>
        /// Scans indexes 1 to 29 of panel, skipping index 0, and queries only entries equal to 1;
        /// the first whose time-keeper byte reads 85 is returned, and 0 means none matched. panel
        /// needs at least 30 elements.
        /// </summary>
        public byte Find_Time_keeper(byte[] panel)
        {
            byte[] tmp = new byte[1];
            byte ret = 0;

            for (int i = 1; i < 30; i++)
            {
                if (panel[i] == (byte)(1))
                {
                    // Only tmp[0] is tested afterwards, and the same one-byte tmp is shared by
                    // every pass of the loop.
                    LeggiTimeKeeper(ref tmp, Convert.ToByte(i));
                    if (tmp[0] == (byte)(85))
                    {
                        ret = Convert.ToByte(i);
                        break;
                    }
                }
            }
            return ret;
        }
        #endregion Time_keeper

        /// <summary>
        /// Fills 20 bytes with spaces, then copies at most 19 characters, so byte 19 stays a space;
        /// "ABC" gives ABC plus 17 spaces. Non-ASCII characters come out as '?'. Uses the same
        /// address as LeggiLabelCentrale.
        /// </summary>
        private int ScriviLabelCentrale(string label, byte panel)
        {
            byte[] temp = new byte[20];
            int size = 20;

            for (int i = 0; i < 20; i++)
            {
                temp[i] = 0x20;
            }
            ASCIIEncoding ascii = new ASCIIEncoding();

            ascii.GetBytes(label, 0, Math.Min(label.Length,(int)(19)), temp, 0);
            
            //  scrittura
            return a.write(ref temp, ref size, MappaRam._ZonePrg - 54 , panel, _DatiSeriale.TimeOut, rewr_delay);

        }

        /// <summary>
        /// Two bytes at _AutoSilenceTime, decoded by LeggiDatiGenerale.
        /// </summary>
        private int LeggiAutoSilenceTime(ref byte[] temp, byte panel)
        {
            int size = 2;
            int res;

            //  lettura
            res = a.read(ref temp, ref size, MappaRam._AutoSilenceTime, panel, _DatiSeriale.TimeOut, rewr_delay);

            return res;
        }

        /// <summary>
        /// Sends value most significant byte first and keeps only its low 16 bits, e.g. 300 becomes
        /// 01 2C and 65537 becomes 00 01.
        /// </summary>
        private int ScriviAutoSilenceTime(int value, byte panel)
        {
            byte[] temp = new byte[256];
            int size = 2;

            temp[0] = (byte)(value >> 8);
            temp[1] = (byte)(value);

            //  scrittura
            return a.write(ref temp, ref size, MappaRam._AutoSilenceTime, panel, _DatiSeriale.TimeOut, rewr_delay);

        }

        /// <summary>
        /// Two bytes at the start of _PanelPrg; LeggiFiltroPostReset reads 10 bytes further into
        /// the same area.
        /// </summary>
        private int LeggiBloccoTacitazione(ref byte[] temp, byte panel)
        {
            int size = 2;
            int res;

            //  lettura
            res = a.read(ref temp, ref size, MappaRam._PanelPrg, panel, _DatiSeriale.TimeOut, rewr_delay);

            return res;
        }

        private int ScriviBloccoTacitazione(int value, byte panel)
        {
            byte[] temp = new byte[256];
            int size = 2;

            temp[0] = (byte)(value >> 8);
            temp[1] = (byte)(value);

            //  scrittura
            return a.write(ref temp, ref size, MappaRam._PanelPrg, panel, _DatiSeriale.TimeOut, rewr_delay);
        }

        /// <summary>
        /// Two bytes at _SbloccoTacitazione.
        /// </summary>
        private int LeggiSbloccoTacitazione(ref byte[] temp, byte panel)
        {
            int size = 2;
            int res;

            //  lettura
            res = a.read(ref temp, ref size, MappaRam._SbloccoTacitazione, panel, _DatiSeriale.TimeOut, rewr_delay);

            return res;
        }
        
        /// <summary>
        /// Reads two bytes at _PanelPrg + 10; a _PanelPrg of 0x100 would give address 0x10A.
        /// </summary>
        private int LeggiFiltroPostReset(ref byte[] temp, byte panel)
        {
            int size = 2;
            int res;
            byte offs=10;

            //  lettura
            res = a.read(ref temp, ref size, (uint)(MappaRam._PanelPrg+offs), panel, _DatiSeriale.TimeOut, rewr_delay);

            return res;
        }

        /// <summary>
        /// Same 16-bit big-endian encoding as ScriviAutoSilenceTime.
        /// </summary>
        private int ScriviSbloccoTacitazione(int value, byte panel)
        {
            byte[] temp = new byte[256];
            int size = 2;

            temp[0] = (byte)(value >> 8);
            temp[1] = (byte)(value);

            //  scrittura
            return a.write(ref temp, ref size, MappaRam._SbloccoTacitazione, panel, _DatiSeriale.TimeOut, rewr_delay);
        }

        /// <summary>
        /// Writes the pair that LeggiFiltroPostReset reads, at _PanelPrg + 10.
        /// </summary>
        private int ScriviFiltroPostReset(int value, byte panel)
        {
            byte[] temp = new byte[256];
            int size = 2;
            byte offs = 10;

            temp[0] = (byte)(value >> 8);
            temp[1] = (byte)(value);

            //  scrittura
            return a.write(ref temp, ref size, (uint)(MappaRam._PanelPrg + offs), panel, _DatiSeriale.TimeOut, rewr_delay);
        }

        /// <summary>
        /// Reads ten 160-byte texts and then the 7 on-logger flags. Because ret &amp;= still
        /// evaluates its right side, the remaining reads run after a failure but their data is not
        /// stored, and the method returns false.
        /// </summary>
        public bool LeggiTesti(ref Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
        {
            init_pb(1607, 0, 0);

            ASCIIEncoding ascii = new ASCIIEncoding();

            byte[] tmp = new byte[160];
            bool ret = true;

            for (int i = 0; i < 10; i++)
            {
                ret &= LeggiTestiAggiuntivi(ref tmp, i, panel) > 0;
                // GetString decodes all 160 bytes, so the trailing space padding stays part of the
                // stored text.
                if (ret)
                    _SP_RAM.TestiAggiuntivi[_NumCentrale].Testo[i].Testo = ascii.GetString(tmp);
            }

            // Reuses tmp; only its first 7 bytes are meaningful after this read.
            ret &= LeggiTestiAggiuntiviOnLogger(ref tmp, panel) > 0;
            if (ret)
            {
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].TestoAggiuntivoOnLogger.TestoONAlarm = tmp[0];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].TestoAggiuntivoOnLogger.TestoONFault = tmp[1];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].TestoAggiuntivoOnLogger.TestoONPrealarm = tmp[2];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].TestoAggiuntivoOnLogger.TestoONEarlyWarning = tmp[3];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].TestoAggiuntivoOnLogger.TestoONWaterflow = tmp[4];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].TestoAggiuntivoOnLogger.TestoONEvacuate = tmp[5];
                _SP_RAM.ConfigurazionePannelli[_NumCentrale].TestoAggiuntivoOnLogger.TestoONSupervisory = tmp[6];
            }
            else
                return false;

            return ret;
        }

        /// <summary>
        /// Writes the ten texts, stopping at the first failure, then the 7 on-logger flags in the
        /// order LeggiTesti reads them.
        /// </summary>
        public bool ScriviTesti(ref Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel)
        {
            init_pb(1607, 0, 0);
            bool ret = true;
            byte[] temp = new byte[256];

            for (int i = 0; i < 10; i++)
            {
                ret &= ScriviTestiAggiuntivi(_SP_RAM.TestiAggiuntivi[_NumCentrale].Testo[i].Testo, i, panel) > 0;
                if (!ret)
                    break;
            }

            if (ret)
            {
                temp[0] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].TestoAggiuntivoOnLogger.TestoONAlarm;
                temp[1] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].TestoAggiuntivoOnLogger.TestoONFault;
                temp[2] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].TestoAggiuntivoOnLogger.TestoONPrealarm;
                temp[3] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].TestoAggiuntivoOnLogger.TestoONEarlyWarning;
                temp[4] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].TestoAggiuntivoOnLogger.TestoONWaterflow;
                temp[5] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].TestoAggiuntivoOnLogger.TestoONEvacuate;
                temp[6] = _SP_RAM.ConfigurazionePannelli[_NumCentrale].TestoAggiuntivoOnLogger.TestoONSupervisory;
                ret &= ScriviTestiAggiuntiviOnLogger(temp, panel) > 0;
            }

            return ret;
        }

        /// <summary>
        /// Text quale lives at _testo_aggiuntivo + quale*160; text 2 starts 320 bytes in.
        /// </summary>
        private int LeggiTestiAggiuntivi(ref byte[] temp, int quale, byte panel)
        {
            int size = 160;
            int res;

            res = a.read(ref temp, ref size, (uint)(MappaRam._testo_aggiuntivo + quale * 160), panel, _DatiSeriale.TimeOut, rewr_delay);

            return res;
        }

        /// <summary>
        /// Pads 160 bytes with spaces and copies the whole label; GetBytes throws if the label
        /// needs more than 160 bytes, so labels must fit.
        /// </summary>
        private int ScriviTestiAggiuntivi(string label, int quale, byte panel)
        {
            byte[] temp = new byte[160];

            for (int i = 0; i < 160; i++)
            {
                temp[i] = 0x20;
            }

            int size = 160;

            ASCIIEncoding ascii = new ASCIIEncoding();

            ascii.GetBytes(label, 0, label.Length, temp, 0);

            //  scrittura
            return a.write(ref temp, ref size, (uint)(MappaRam._testo_aggiuntivo + quale * 160), panel, _DatiSeriale.TimeOut, rewr_delay);
        }

        /// <summary>
        /// Seven bytes at _TestoAggiuntivoONLogger.
        /// </summary>
        private int LeggiTestiAggiuntiviOnLogger(ref byte[] temp, byte panel)
        {
            int size = 7;
            int res;

            //  lettura
            res = a.read(ref temp, ref size, MappaRam._TestoAggiuntivoONLogger, panel, _DatiSeriale.TimeOut, rewr_delay);

            return res;
        }

        /// <summary>
        /// Counterpart of LeggiTestiAggiuntiviOnLogger, writing the first 7 bytes of temp.
        /// </summary>
        private int ScriviTestiAggiuntiviOnLogger(byte[] temp, byte panel)
        {
            int size = 7;

            //  scrittura
            int res = a.write(ref temp, ref size, MappaRam._TestoAggiuntivoONLogger, panel, _DatiSeriale.TimeOut, rewr_delay);

            return res;
        }

        /// <summary>
        /// Reads groups from FromGruppo up to but not including i_to into Gruppi[_NumCentrale].
        /// Each group is 542 bytes: 256 type/value pairs (bytes 0-511), a 20-byte label at 512,
        /// four big-endian 16-bit values at 532-539 and a flag byte at 540.
        /// </summary>
        public bool LeggiGruppo(ref Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel, byte FromGruppo, byte HowManyGruppi)
        {
            bool ret = true;
            byte[] tmp = new byte[542];
            ASCIIEncoding ascii = new ASCIIEncoding();

            byte i_to=0;

            // 255 means every group from FromGruppo up to 64, and only this case sets the progress
            // range. Otherwise the sum is cast to byte: FromGruppo 10 with 5 gives groups 10-14,
            // while 200 with 100 wraps to 44 and reads nothing.
            if (HowManyGruppi == 255)
            {
                i_to = 64;
                init_pb(542 * 64, 0, 0);
            }
            else
            {
                i_to = (byte)(FromGruppo + HowManyGruppi);
            }

            for (int i = FromGruppo; i < i_to; i++)
            {
                // As in LeggiTesti, later groups are still read after a failure but not stored.
                ret &= LeggiUnGruppo(ref tmp, i, panel) > 0;
                if (ret)
                {
                    int j;
                    for (j = 0; j < 256; j++)
                    {
                        _SP_RAM.Gruppi[_NumCentrale].Gruppo[i].equation[j].itype = tmp[j * 2];
                        _SP_RAM.Gruppi[_NumCentrale].Gruppo[i].equation[j].ivalue = tmp[j * 2 + 1];
                    }
                    int index = 512;
                    
                    _SP_RAM.Gruppi[_NumCentrale].Gruppo[i].Label = ascii.GetString(tmp, index, 20);
                    index += 20;
                    // Decoded high byte first: bytes 0x00 and 0x1E at offsets 532-533 give
                    // activation_time 30.
                    _SP_RAM.Gruppi[_NumCentrale].Gruppo[i].activation_time = (ushort)(tmp[index + 1] + tmp[index] * 256);
                    _SP_RAM.Gruppi[_NumCentrale].Gruppo[i].deactivation_time = (ushort)(tmp[index + 3] + tmp[index + 2] * 256);
                    _SP_RAM.Gruppi[_NumCentrale].Gruppo[i].FunzSuAttivazione.funz = (ushort)(tmp[index + 5] + tmp[index + 4] * 256);
                    _SP_RAM.Gruppi[_NumCentrale].Gruppo[i].FunzSuDisattivazione.funz = (ushort)(tmp[index + 7] + tmp[index + 6] * 256);
                    // Flag byte 540: bit 0 is force_deactivation and bit 1 is enabled; a value of
                    // 3 sets both.
                    _SP_RAM.Gruppi[_NumCentrale].Gruppo[i].Flags.force_deactivation = ((tmp[index+8] & (byte)(1)) != 0) ? true : false;
                    _SP_RAM.Gruppi[_NumCentrale].Gruppo[i].Flags.enabled = ((tmp[index+8] & (byte)(2)) != 0) ? true : false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Group quale starts at _GroupsPrg + quale*542, e.g. group 3 at offset 1626.
        /// </summary>
        private int LeggiUnGruppo(ref byte[] temp, int quale, byte panel)
        {
            int size = 542;
            int res;

            //  lettura
            res = a.read(ref temp, ref size, (uint)(MappaRam._GroupsPrg + quale * 542), panel, _DatiSeriale.TimeOut, rewr_delay);

            return res;
        }

        /// <summary>
        /// Inverse of LeggiGruppo with the same range rule, including the 255 case and the byte
        /// wrap of FromGruppo + HowManyGruppi. Unlike ScriviTesti it does not stop on failure:
        /// every group in range is written, and the result is false if any write failed.
        /// </summary>
        public bool ScriviGruppo(ref Tag_RAM_Globale _SP_RAM, byte _NumCentrale, byte panel, byte FromGruppo, byte HowManyGruppi)
        {
            // Shared by all groups in the loop; byte 541 is never set and stays 0.
            byte[] temp = new byte[542];
            bool ret = true;

            ASCIIEncoding ascii = new ASCIIEncoding();

            byte i_to = 0;

            if (HowManyGruppi == 255)
            {
                i_to = 64;
                init_pb(542 * 64, 0, 0);
            }
            else
            {
                i_to = (byte)(FromGruppo + HowManyGruppi);
            }


            for (int i = FromGruppo; i < i_to; i++)
            {
                int j;
                for (j = 0; j < 256; j++)
                {
                    temp[j * 2] = _SP_RAM.Gruppi[_NumCentrale].Gruppo[i].equation[j].itype;
                    temp[j * 2 + 1] = _SP_RAM.Gruppi[_NumCentrale].Gruppo[i].equation[j].ivalue;
                }
                int index = 512;

                // Re-padded on every group so a shorter label does not keep the previous group's
                // tail; the label itself is then copied in full, not cut to 20 characters.
                for (int k = index; k < index + 20; k++)
                {
                    temp[k] = 32;
                }
                
                ascii.GetBytes(_SP_RAM.Gruppi[_NumCentrale].Gruppo[i].Label, 0, _SP_RAM.Gruppi[_NumCentrale].Gruppo[i].Label.Length,temp,index);
                index += 20;
                temp[index] = (byte)(_SP_RAM.Gruppi[_NumCentrale].Gruppo[i].activation_time >> 8);
                temp[index + 1] = (byte)(_SP_RAM.Gruppi[_NumCentrale].Gruppo[i].activation_time % 256);
                temp[index + 2] = (byte)(_SP_RAM.Gruppi[_NumCentrale].Gruppo[i].deactivation_time >> 8);
                temp[index + 3] = (byte)(_SP_RAM.Gruppi[_NumCentrale].Gruppo[i].deactivation_time % 256);
                temp[index + 4] = (byte)(_SP_RAM.Gruppi[_NumCentrale].Gruppo[i].FunzSuAttivazione.funz >> 8);
                temp[index + 5] = (byte)(_SP_RAM.Gruppi[_NumCentrale].Gruppo[i].FunzSuAttivazione.funz % 256);
                temp[index + 6] = (byte)(_SP_RAM.Gruppi[_NumCentrale].Gruppo[i].FunzSuDisattivazione.funz >> 8);
                temp[index + 7] = (byte)(_SP_RAM.Gruppi[_NumCentrale].Gruppo[i].FunzSuDisattivazione.funz % 256);
                // Rebuilt from zero for each group so bits from the previous group do not carry
                // over.
                temp[index + 8] = 0;
                if (_SP_RAM.Gruppi[_NumCentrale].Gruppo[i].Flags.force_deactivation)
                    temp[index + 8] |= (byte)(1);
                if (_SP_RAM.Gruppi[_NumCentrale].Gruppo[i].Flags.enabled)
                    temp[index + 8] |= (byte)(2);

                ret &= ScriviUnGruppo(temp, i, panel) > 0;
            }

            return ret;
        }

        /// <summary>
        /// Writes all 542 bytes of one group at the same address LeggiUnGruppo reads.
        /// </summary>
        private int ScriviUnGruppo(byte[] temp, int quale, byte panel)
        {
            int size = 542;

            int res = a.write(ref temp, ref size, (uint)(MappaRam._GroupsPrg + quale * 542), panel, _DatiSeriale.TimeOut, rewr_delay);

            return res;
        }

        #endregion Metodi
    }
}
