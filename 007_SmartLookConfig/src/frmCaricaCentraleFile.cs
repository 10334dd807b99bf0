/*
 * Runs a three-page wizard that replaces the stored rows of one central with rows read from a
 * semicolon-separated text file. Load fills the captions through CaricaLingua and shows page 1,
 * and Next and Prev move CurrentPage while Wizard_Page shows the matching panel and button states.
 * Page 2 lets the user pick the file, and entering page 3 calls ElaboraFileImport on that path at
 * once. ElaboraFileImport reads every line, checks that each has exactly seven fields, deletes the
 * central's existing rows and saves one row per line that isInConfFile accepts. isInConfFile
 * splits a line and asks CodificaIDTemplate to turn its type code and number into a template id
 * through a filtered template query.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;


namespace SmartLookConfig
{
	public partial class frmCaricaCentraleFile : System.Windows.Forms.Form
	{
		#region DICHIARAZIONE VARIABILI

		/// <summary>
		/// Numeric id of the central, kept as text; it goes through Convert.ToInt32 for the delete
		/// and for each saved row, so a non-numeric value ends the import through the catch block.
		/// </summary>
		string _IDCentrale;
		/// <summary>
		/// Inserted unquoted as the Tipo term of every template filter built in CodificaIDTemplate.
		/// </summary>
		string _Tipo;
		UltraGrid _ugOggetti;
		/// <summary>
		/// Source of the string table used by CaricaLingua and by the progress messages shown
		/// during the import.
		/// </summary>
		globaldatatype _DatiGlobali;

		#endregion

		#region CONTROLLI DI WIZARD

		/// <summary>
		/// Wizard page on screen, 1 to 3; Next and Prev change it by one and Wizard_Page redraws
		/// from it.
		/// </summary>
		byte CurrentPage = 1;
		
		#endregion

		#region COSTRUTTORE E DISTRUTTORE

		/// <summary>
		/// Stores the arguments before the controls are built; they are only read later, from Load
		/// onward.
		/// </summary>
		public frmCaricaCentraleFile(string IDCentrale, string Tipo, UltraGrid ugOggetti, globaldatatype DatiGlobali)
		{
			_IDCentrale = IDCentrale;
			_ugOggetti = ugOggetti;
			_DatiGlobali = DatiGlobali;
			_Tipo = Tipo;
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the designer container's components before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
				
		#region CONTROLLI DI FORM

		/// <summary>
		/// Also set as the form's CancelButton, so Esc closes the form the same way while the
		/// button is enabled; it is disabled on page 3.
		/// </summary>
		void btnAnnulla_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
        
		/// <summary>
		/// Carica stringhe in lingua
		/// </summary>
		public void CaricaLingua()
		{
			//titolo
			this.Text = StringheFunct.CercaStringa(20004,_DatiGlobali.StringheGlobali,100,true);
			//pulsanti
			btnPrev.Text = StringheFunct.CercaStringa(20004,_DatiGlobali.StringheGlobali,101,true);
			// Button captions come from the same section as the title, keys 101 to 104.
			btnNext.Text = StringheFunct.CercaStringa(20004,_DatiGlobali.StringheGlobali,102,true);
			btnFine.Text = StringheFunct.CercaStringa(20004,_DatiGlobali.StringheGlobali,103,true);
			btnAnnulla.Text = StringheFunct.CercaStringa(20004,_DatiGlobali.StringheGlobali,104,true);
			//msg pagina 1
			lblMsg_1_1.Text = StringheFunct.CercaStringa(20004,_DatiGlobali.StringheGlobali,105,true);
			lblMsg_1_2.Text = StringheFunct.CercaStringa(20004,_DatiGlobali.StringheGlobali,106,true);
			lblMsg_1_3.Text = StringheFunct.CercaStringa(20004,_DatiGlobali.StringheGlobali,107,true);
			//msg pagina 2
			lblMsg_2_2.Text = StringheFunct.CercaStringa(20004,_DatiGlobali.StringheGlobali,108,true);
			// Page 2 reuses key 107, the same closing hint as page 1.
			lblMsg_2_3.Text = StringheFunct.CercaStringa(20004,_DatiGlobali.StringheGlobali,107,true);
			//msg pagina 3
			lblMsg_3_1.Text = StringheFunct.CercaStringa(20004,_DatiGlobali.StringheGlobali,109,true);
			lblMsg_3_2.Text = StringheFunct.CercaStringa(20004,_DatiGlobali.StringheGlobali,110,true);
			lblMsg_3_3.Text = StringheFunct.CercaStringa(20004,_DatiGlobali.StringheGlobali,111,true);
		}

		/// <summary>
		/// Captions are loaded before Wizard_Page so page 1 first appears with them; CurrentPage is
		/// still 1 here.
		/// </summary>
		private void frmCaricaCentraleFile_Load(System.Object sender, System.EventArgs e)
		{
			//carica stringhe
			CaricaLingua();
			//carica il wizard
			Wizard_Page();
		}

		/// <summary>
		/// Returns true only after every line passed the format check and the save loop ran;
		/// returns false on a bad line or on any exception, which is also shown in a message box.
		/// progressBar1 advances once per stage (read, check, save) up to its maximum of 3.
		/// </summary>
		private bool ElaboraFileImport(string NomeFile)
		{
			ClassAnagraficaRigheCentrali QanagraficaRigheCentrali;
			ClassAnagraficaRigheCentrali.UDT_AnagraficaRigheCentrali MyAnagraficaRigheCentrali;

			System.IO.StreamReader MySR;

			string MyStr, MyDescrizione;
			string[] MyRow = null;
			string[] MyRowSplit;

			int MyCount;
			int MyCountRiga;

			int I;

			bool retVal=false;
			try
			{
				QanagraficaRigheCentrali = new ClassAnagraficaRigheCentrali();
				MyAnagraficaRigheCentrali = new ClassAnagraficaRigheCentrali.UDT_AnagraficaRigheCentrali();
				MyStr = "";
				MyDescrizione = "";
				MyCount = 0;
				MyCountRiga = 0;

				//---------------------------------------------------------------------------
				progressBar1.Visible = true;
				progressBar1.Minimum = 0;
				progressBar1.Maximum = 3;
				progressBar1.Value = 0;

				//conta righe
				MySR = new System.IO.StreamReader(NomeFile);
				// The first pass only counts lines: one read happens before the loop and each
				// later read adds one, so a 3-line file reads L1, L2, L3, null and ends with
				// MyCount 3; an empty file gives 0.
				MyStr = MySR.ReadLine();
				while (MyStr != null)
				{
					MyStr = MySR.ReadLine();
					MyCount ++;
				}
				
				MySR.Close();
				MySR = null;
				//carica righe
				MyRow = new string[MyCount];
				// The second pass opens the file again and fills an array sized from that count.
				MySR = new System.IO.StreamReader(NomeFile);

				MyRow[0] = MySR.ReadLine();		
		
				for(I=0;I< MyCount - 1;I++)
				{
					MyRow[I+1] = MySR.ReadLine();				
				}

				MySR.Close();
				MySR = null;

				progressBar1.Value += 1;

				//---------------------------------------------------------------------------
				lblMsg_3_2.Visible = true;
				lblMsg_3_2.Text = StringheFunct.CercaStringa(20004,_DatiGlobali.StringheGlobali,112,true);
				lblMsg_3_2.Refresh();
				//controlla ogni riga il formato
				foreach (string RigaDiTesto in MyRow)
				{
					// Every line, blank ones included, must split into exactly seven fields, that
					// is six semicolons; a blank line gives one field. A single failing line stops
					// the import before anything is deleted.
					MyRowSplit = RigaDiTesto.Split(new Char []{';'});
					if (MyRowSplit.Length!=7)
					{
						progressBar1.Visible = false;
						lblMsg_3_1.Visible = false;
						lblMsg_3_2.Visible = false;
						return false;
					}
				}

				progressBar1.Value += 1;
						
				//---------------------------------------------------------------------------
				//cancella tutte le righe che riguardano quella centrale
				QanagraficaRigheCentrali.Elimina(System.Convert.ToInt32(_IDCentrale));

				// The second bar counts saved rows; its maximum is the line count and only
				// accepted lines move it, so it never passes the maximum.
				progressBar2.Visible = true;
				progressBar2.Minimum = 0;
				progressBar2.Maximum = MyRow.Length;				
				progressBar2.Value = 0;

				//aggiungi
				lblMsg_3_2.Text = StringheFunct.CercaStringa(20004,_DatiGlobali.StringheGlobali,113,true);
				lblMsg_3_2.Refresh();				
				MyCount = 0;
				foreach (string RigaDiTesto in MyRow)
				{
					// Lines whose type and number give no template (id 0) are skipped without any
					// message.
					if (isInConfFile(RigaDiTesto, ref MyDescrizione, ref MyCountRiga))						
					{
						MyAnagraficaRigheCentrali = new ClassAnagraficaRigheCentrali.UDT_AnagraficaRigheCentrali();

						MyAnagraficaRigheCentrali.IDCentrale = System.Convert.ToInt32(_IDCentrale);
						MyAnagraficaRigheCentrali.IDRiga = MyCount;
						MyAnagraficaRigheCentrali.Descrizione = MyDescrizione;
						// The template id is stored as text.
						MyAnagraficaRigheCentrali.IDTemplate = System.Convert.ToString(MyCountRiga);
						
						// One query object is reused: each new record is assigned to it and then
						// saved.
						QanagraficaRigheCentrali.UDTAnagraficaRigheCentrali = MyAnagraficaRigheCentrali;
						QanagraficaRigheCentrali.Salva();
						progressBar2.Value +=1;
						progressBar2.Refresh();
						// DoEvents lets the form repaint the bars between saves, since the import
						// runs on the UI thread inside the Next click.
						Application.DoEvents();
					}
					MyCount++;
				}

				progressBar2.Visible = false;

				QanagraficaRigheCentrali = null;

				progressBar1.Value += 1;
				progressBar1.Visible = false;
				lblMsg_3_1.Visible = false;
				lblMsg_3_2.Visible = false;
				return true;
			}
			catch (Exception ex)
			{
				progressBar1.Visible = false;
				lblMsg_3_1.Visible = false;
				lblMsg_3_2.Visible = false;
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Turns a type code and a number from the file into a template id: each known code fixes a
		/// group and derives the address, mostly by subtracting a fixed offset from the number,
		/// then loads matching templates with CaricaWHERE. Returns the IDTemplate of the first row,
		/// or 0 when the load fails or anything throws, such as a non-numeric number.
		/// </summary>
		private int CodificaIDTemplate(string TipoIO, string NumeroIO)
		{
			ClassAnagraficaTemplate MyQueryAT;
			string MyGruppo;
			string Mysql;
			string MyIdenIOIn;
			string MyAttributi;
			bool MyFlagRetVal;
			int IDTemplate;

			try
			{
				MyQueryAT = new ClassAnagraficaTemplate();
				MyGruppo = "";
				MyIdenIOIn = "";
				Mysql = "";
				MyAttributi = "";
				MyFlagRetVal = false;
				switch(TipoIO)
				{
					case "300830031":
						// AL[120-1]
						MyGruppo = "120";
						MyIdenIOIn = "1";
						// The filter is built as text, with Tipo and IDGruppo as bare numbers and
						// Indirizzo quoted. Here the address is fixed at 1, so the number from the
						// file is not used.
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300830032":
						// ANT BU[130-1] 
						MyGruppo = "130";
						MyIdenIOIn = "1";
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300850022":
						// DC[140-x]
						MyGruppo = "140";
						// Number 15 gives address 15 - 10 = 5 in group 140.
						MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 10);
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300830033":
						// DB [160-X]
						MyGruppo = "160";
						// Same pattern with a larger offset: 105 gives address 5 in group 160; the
						// following cases differ only in group and offset.
						MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 100);
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300830034":
						// DSA [170-X]
						MyGruppo = "170";
						MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 200);
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300830035":
						// DSO [150-X]
						MyGruppo = "150";
						MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 300);
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300830036":
						// DX [180-X]
						MyGruppo = "180";
						MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 400);
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300830037":
						// INT/UNI/ESP [190-X]
						MyGruppo = "190";
						// The leading digit picks the offset and the Identificatore prefix: 1003
						// gives address 3 with Like '70%', while any number not starting with 1
						// subtracts 2000, so 2004 gives address 4 with Like '71%'.
						if (NumeroIO.Substring(0,1)=="1") 
						{
							MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 1000);
							MyAttributi = "Like '70%'";
							Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "') AND (Identificatore " + MyAttributi +")";
							MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
							break;
						}
						else
						{
							MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 2000);
							MyAttributi = "Like '71%'";
							Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "') AND (Identificatore " + MyAttributi +")";
							MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
							break;
						}

					case "300830038":
						// USCITE TECNICHE [210-X]
						MyGruppo = "210";
						MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 3000);
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300850001":
						// C1 [010-X]
						MyGruppo = "10";
						// These groups use a fixed address, 1 to 4, whatever the number is.
						MyIdenIOIn = "1";
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300850002":
						// C2 [020-X]
						MyGruppo = "20";
						MyIdenIOIn = "2";
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300850003":
						// CN4 [030-X]
						MyGruppo = "30";
						MyIdenIOIn = "3";
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300850004":
						// CN5 [040-X]
						MyGruppo = "40";
						MyIdenIOIn = "4";
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300850006":
						// CNPP [050-X]
						MyGruppo = "50";
						MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 10);
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300850007":
						// C6 [060-X]
						MyGruppo = "60";
						MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 20);
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300850009":
						// CNPR [080-X]
						MyGruppo = "80";
						MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 40);
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300850010":
						// DCR [090-X]
						MyGruppo = "90";
						MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 100);
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300850011":
						// APP [100-X]
						MyGruppo = "100";
						MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 500);
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300850012":
						// INT/UNI/ESP [110-X]
						MyGruppo = "110";
						// Each range is open at both ends, so a number exactly on a thousand or
						// outside 1001 to 8999 matches no branch and leaves the address empty;
						// 3012 gives address 12.
						if (System.Convert.ToInt32(NumeroIO) > 1000 && System.Convert.ToInt32(NumeroIO) < 2000 )
						{
							MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 1000);
						}
						if (System.Convert.ToInt32(NumeroIO) > 2000 && System.Convert.ToInt32(NumeroIO) < 3000 ) 
						{
							MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 2000);
						}
						if (System.Convert.ToInt32(NumeroIO) > 3000 && System.Convert.ToInt32(NumeroIO) < 4000 )
						{
							MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 3000);
						}
						if (System.Convert.ToInt32(NumeroIO) > 4000 && System.Convert.ToInt32(NumeroIO) < 5000 )
						{
							MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 4000);
						}
						if (System.Convert.ToInt32(NumeroIO) > 5000 && System.Convert.ToInt32(NumeroIO) < 6000 )
						{
							MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 5000);
						}
						if (System.Convert.ToInt32(NumeroIO) > 6000 && System.Convert.ToInt32(NumeroIO) < 7000 )
						{
							MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 6000);
						}
						if (System.Convert.ToInt32(NumeroIO) > 7000 && System.Convert.ToInt32(NumeroIO) < 8000 )
						{
							MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 7000);
						}
						if (System.Convert.ToInt32(NumeroIO) > 8000 && System.Convert.ToInt32(NumeroIO) < 9000 )
						{
							MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 8000);
						}
						
						// Unlike the other cases, the filter here also requires Identificatore to
						// equal the full original number.
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "') AND (Identificatore " + "='" + NumeroIO +"')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300890001":
						// RT1-RF1-RSD-RAP [220-1]
						MyGruppo = "220";
						MyIdenIOIn = "1";
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300890002":
						// RT2-RF2 [230-X]
						MyGruppo = "230";
						// Offsets here are 9, 99 and 199, so 10, 100 and 200 each map to address 1
						// in their groups.
						MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 9);
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300890003":
						// RT3-RF3 [240-X]
						MyGruppo = "240";
						MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 99);
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

					case "300890004":
						// RT4-RF4 [250-X]
						MyGruppo = "250";
						MyIdenIOIn = System.Convert.ToString(System.Convert.ToInt32(NumeroIO) - 199);
						Mysql = "(Tipo=" + _Tipo + ") AND (IDGruppo=" + MyGruppo + ") AND (Indirizzo='" + MyIdenIOIn + "')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;
					default:
						// Errata definizione
						Mysql="(Tipo=0) AND (IDGruppo=0) AND (Indirizzo='0')";
						MyFlagRetVal = MyQueryAT.CaricaWHERE(Mysql);
						break;

				}
				if (MyFlagRetVal)
				{
					// Only the first row's IDTemplate is used when more than one matches; if the
					// load reports success with no rows, Rows[0] throws and the catch returns 0.
					IDTemplate = System.Convert.ToInt32(MyQueryAT.AnagraficaTemplate.Tables[0].Rows[0]["IDTemplate"]);
				}
				else
				{
					IDTemplate = 0;					
				}
			}
			catch
			{
				IDTemplate = 0;
			}
			return IDTemplate;
		}

		/// <summary>
		/// Splits one line and fills Descrizione and IDTemplate through the ref parameters,
		/// returning true only for a nonzero template id. Field 0 is the number and field 2 the
		/// type code, passed to CodificaIDTemplate in the order type, number. Descrizione is set
		/// even when the result is false, and a line with fewer than three fields throws and gives
		/// false.
		/// </summary>
		private bool isInConfFile(string MyString, ref string Descrizione, ref int IDTemplate)
		{
			string[] MyArray;
			string Rigacentrale, MyTipo;
			
			try
			{
				Rigacentrale = "";
				MyTipo = "";

				MyArray = MyString.Split(new Char[] {';'});
				Rigacentrale = MyArray[0].Trim();
				Descrizione = MyArray[1].Trim();
				MyTipo = MyArray[2].Trim();
				IDTemplate = CodificaIDTemplate(MyTipo, Rigacentrale);
				
				if (IDTemplate != 0)
				{
					return true;
				}
				return false;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region FUNZIONI WIZARD

		/// <summary>
		/// Shows the panel for CurrentPage and sets the buttons to match; a value outside 1 to 3
		/// changes nothing.
		/// </summary>
		private void Wizard_Page()
		{
			switch (CurrentPage)
			{
				case 1:
				{
					panel1.Visible = true;
					panel2.Visible = false;
					panel3.Visible = false;
					btnPrev.Enabled = false;
					btnNext.Enabled = true;
					btnAnnulla.Enabled = true;
					btnFine.Visible = false;
					break;
				}
				case 2:
				{
					// Entering page 2 clears the path, so Next stays disabled until a file is
					// picked again, also after coming back from page 3.
					txtFile.Text = "";
					panel1.Visible = false;
					panel2.Visible = true;
					panel3.Visible = false;
					btnPrev.Enabled = true;
					btnNext.Enabled = false;
					btnAnnulla.Enabled = true;
					btnFine.Visible = false;
					break;
				}
				case 3:
				{
					panel1.Visible = false;
					panel2.Visible = false;
					panel3.Visible = true;
					btnPrev.Enabled = true;
					btnNext.Enabled = false;
					btnAnnulla.Enabled = false;
					btnFine.Visible = true;
					// The import runs synchronously as soon as page 3 is shown, and the page keeps
					// whatever state ElaboraFileImport leaves; Fine, whose DialogResult is Cancel,
					// then closes the form.
					ElaboraFileImport(txtFile.Text);
					break;
				}
			}
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// Convert.ToByte is needed because the addition yields an int; Next is disabled on
			// page 3, so normal use keeps the page within 1 to 3.
			CurrentPage = System.Convert.ToByte(CurrentPage + 1);
			Wizard_Page();
		}

		private void btnPrev_Click(object sender, System.EventArgs e)
		{
			// Prev is disabled on page 1, which keeps the page from going below 1.
			CurrentPage = System.Convert.ToByte(CurrentPage - 1);
			Wizard_Page();
		}

		private void btnOpenFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The dialog opens at the root of drive C each time.
				openFileDialog1.InitialDirectory = "c:\\";
				openFileDialog1.ShowDialog();
				// FileName is read whichever button closed the dialog; Next is enabled only when
				// it is non-blank.
				txtFile.Text = openFileDialog1.FileName;
				if (txtFile.Text.Trim()!="")
				{
					btnNext.Enabled = true;
				}
				else
				{
					btnNext.Enabled = false;
				}
			}
			catch
			{
				// On any error the path is cleared and Next keeps its previous state.
				txtFile.Text = "";
			}
		}
		#endregion 

	}
}
