/*
 * Modal dialog that creates or edits one user record and that user's per-map rights, through the
 * ClassAnagraficaUtenti, ClassAnagraficaMappe and ClassAnagraficaUtentiMappe data classes. The
 * constructor loads the user's stored rights, fills the role combo and the info fields. Each combo
 * value change fires cmbRuolo_ValueChanged, which rebuilds the map grid from the full map list and
 * those stored rights. Saving validates logon, name and password, writes the user, then deletes
 * and rewrites the user's map rights, and role 100 keeps none. The Logon passed in decides new
 * versus existing throughout: empty means a new user until the first successful save fills it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;

namespace SmartLookConfig
{
  public class frmSchedaUtente : System.Windows.Forms.Form
  {
    private System.Windows.Forms.TabControl tabScheda;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.TextBox txtInfo5;
    private System.Windows.Forms.TextBox txtInfo4;
    private System.Windows.Forms.TextBox txtInfo3;
    private System.Windows.Forms.TextBox txtInfo2;
    private System.Windows.Forms.TextBox txtInfo1;
    private System.Windows.Forms.TextBox txtPassword;
    private System.Windows.Forms.TextBox txtNome;
    private System.Windows.Forms.TextBox txtLogon;
    private System.Windows.Forms.Label lblInfo5;
    private System.Windows.Forms.Label lblInfo4;
    private System.Windows.Forms.Label lblInfo3;
    private System.Windows.Forms.Label lblInfo2;
    private System.Windows.Forms.Label lblInfo1;
    private System.Windows.Forms.Label lblRuolo;
    private System.Windows.Forms.Label lblPassword;
    private System.Windows.Forms.Label lblNome;
    private System.Windows.Forms.Label lblLogon;
    private System.Windows.Forms.TabPage tabPage2;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnShowPwd;
    /// <summary>
    /// Role selector holding the values 1, 99 and 100 added by CaricaCombo; role 100 makes every
    /// map cell indeterminate and read-only and stores no map rows.
    /// </summary>
    private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbRuolo;
    private Infragistics.Win.UltraWinGrid.UltraGrid ugMappe;
    /// <summary>
    /// The grid is bound to this source, whose band columns Sel, IDMappa and Mappa must match the
    /// order of the three-element rows added in CaricaSchedaUtenteMAPPE.
    /// </summary>
    private Infragistics.Win.UltraWinDataSource.UltraDataSource udMappe;
    private System.Windows.Forms.Label lblInfoDirMappa;
    private System.Windows.Forms.Button btnSalva;
    private System.Windows.Forms.Button btnAnnulla;
    /// <summary>
    /// Logon of the user being edited; empty means a new user, and SalvaSchedaUtente fills it after
    /// the first save so SalvaMappeUtente has a key.
    /// </summary>
    private string _Logon = "";
    private SmartLookConfig.globaldatatype _DatiGlobali;
    /// <summary>
    /// Stored rights of the edited user, loaded once in the constructor; it stays null for a new
    /// user, which CodificaDirittiMappe uses to pick defaults.
    /// </summary>
    private System.Data.DataSet _dsMappeUtente;
    private System.Windows.Forms.GroupBox grpPassLogout;
    private System.Windows.Forms.Button btnShowPwdLogoff;

    public frmSchedaUtente(SmartLookConfig.globaldatatype DatiGlobali,  string Logon)
    {
      try
      {
        ClassAnagraficaUtenti oBase = new ClassAnagraficaUtenti();

        InitializeComponent();

        _Logon = Logon;
        _DatiGlobali = DatiGlobali;
        
        if (_Logon != "")
        {
          // Must be loaded before CaricaCombo, because setting the combo value below rebuilds the
          // map grid, which reads these rights.
          _dsMappeUtente = oBase.CaricaDatasetMappeUtenti(_Logon);
        }

        // Sets role 1, which fires cmbRuolo_ValueChanged and fills the grid; CaricaSchedaUtente
        // then sets the stored role and the grid is filled again.
        CaricaCombo("RUOLI", ref cmbRuolo, 1);
        CaricaSchedaUtente();

        // The comparison ignores case, so "admin" also locks the role; for a new user Logon is
        // empty and the role stays editable.
        if (Logon.ToUpper() == "ADMIN")
        {
          cmbRuolo.ReadOnly = true;
        }
        else
        {
          cmbRuolo.ReadOnly = false;
        }
      }
      catch (Exception excErr)
      {
        // Any failure while loading is only shown; the constructor still returns, with whatever
        // was filled so far.
        MessageBox.Show(excErr.Message);
      }
    }

    /// <summary>
    /// Runs from the Load handler, after InitializeComponent, and replaces the design-time captions
    /// with text looked up by section and index in the global string table; the logoff group and
    /// its label use section 20026, the rest 20019.
    /// </summary>
    public void CaricaLingua()
    {
      this.Text = StringheFunct.CercaStringa(20019, _DatiGlobali.StringheGlobali, 100, true);
      btnSalva.Text = StringheFunct.CercaStringa(20019, _DatiGlobali.StringheGlobali, 101, true);
      btnAnnulla.Text = StringheFunct.CercaStringa(20019, _DatiGlobali.StringheGlobali, 102, true);
      tabPage1.Text = StringheFunct.CercaStringa(20019, _DatiGlobali.StringheGlobali, 103, true);
      tabPage2.Text = StringheFunct.CercaStringa(20019, _DatiGlobali.StringheGlobali, 104, true);
      lblLogon.Text = StringheFunct.CercaStringa(20019, _DatiGlobali.StringheGlobali, 105, true);
      lblNome.Text = StringheFunct.CercaStringa(20019, _DatiGlobali.StringheGlobali, 106, true);
      lblPassword.Text = StringheFunct.CercaStringa(20019, _DatiGlobali.StringheGlobali, 107, true);
      lblRuolo.Text = StringheFunct.CercaStringa(20019, _DatiGlobali.StringheGlobali, 108, true);
      lblInfo1.Text = StringheFunct.CercaStringa(20019, _DatiGlobali.StringheGlobali, 109, true);
      lblInfo2.Text = StringheFunct.CercaStringa(20019, _DatiGlobali.StringheGlobali, 110, true);
      lblInfo3.Text = StringheFunct.CercaStringa(20019, _DatiGlobali.StringheGlobali, 111, true);
      lblInfo4.Text = StringheFunct.CercaStringa(20019, _DatiGlobali.StringheGlobali, 112, true);
      // Relies on the grid layout already holding a band with a Mappa column, which
      // InitializeComponent creates.
      this.ugMappe.DisplayLayout.Bands[0].Columns["Mappa"].Header.Caption = StringheFunct.CercaStringa(20019, _DatiGlobali.StringheGlobali, 114, true);
      grpPassLogout.Text = StringheFunct.CercaStringa(20026, _DatiGlobali.StringheGlobali, 100, true);
      lblInfo5.Text = StringheFunct.CercaStringa(20026, _DatiGlobali.StringheGlobali, 101, true);
    }
        
    private void frmSchedaUtente_Load(object sender, System.EventArgs e)
    {
      CaricaLingua();
    }
    
    /// <summary>
    /// Only the RUOLI mode is handled; any other mode leaves the combo untouched. Assigning Value
    /// at the end can fire ValueChanged and so a grid rebuild.
    /// </summary>
    private void CaricaCombo(string mode, ref Infragistics.Win.UltraWinEditors.UltraComboEditor cmb, int sel)
    {
      switch (mode)
      {
          // Ruoli
        case "RUOLI":
          // Clearing first keeps repeated calls from adding the three roles twice.
          cmb.Items.Clear();
          cmb.Items.Add(1, StringheFunct.CercaStringa(20011, _DatiGlobali.StringheGlobali, 108, true));
          cmb.Items.Add(99, StringheFunct.CercaStringa(20011, _DatiGlobali.StringheGlobali, 109, true));
          cmb.Items.Add(100, StringheFunct.CercaStringa(20011, _DatiGlobali.StringheGlobali, 110, true));
          cmb.Value = sel;
          break;
      }
    }
    
    /// <summary>
    /// INFO must come first: it sets the stored role, and MAPPE uses that role to lock and encode
    /// the Sel column.
    /// </summary>
    private void CaricaSchedaUtente()
    {
      CaricaSchedaUtenteINFO();
      CaricaSchedaUtenteMAPPE();
    }

    /// <summary>
    /// Resetting to role 1 can fire cmbRuolo_ValueChanged and rebuild the grid.
    /// </summary>
    private void PulisciCampiINFO()
    {
      txtLogon.Text = "";
      txtNome.Text = "";
      txtPassword.Text = "";
      cmbRuolo.Value = 1;
      txtInfo1.Text = "";
      txtInfo2.Text = "";
      txtInfo3.Text = "";
      txtInfo4.Text = "";
      txtInfo5.Text = "";
    }
        
    /// <summary>
    /// Fills the info tab from the first row returned by ClassAnagraficaUtenti.Carica; a logon that
    /// is not found is treated like a new user, with cleared fields.
    /// </summary>
    private void CaricaSchedaUtenteINFO()
    {
      try
      {
        bool Trovato = false;

        if (_Logon != "")
        {
          ClassAnagraficaUtenti oBase = new ClassAnagraficaUtenti();

          Trovato = oBase.Carica(_Logon);
                        
          if (Trovato)
          {
            // Logon is the record key, so an existing user can't rename it here; VerificaLogon
            // also skips the duplicate check in this case.
            txtLogon.ReadOnly = true;
            txtLogon.Text = oBase.AnagraficaUtenti.Tables[0].Rows[0]["Logon"].ToString();
            txtNome.Text = oBase.AnagraficaUtenti.Tables[0].Rows[0]["Nome"].ToString();
            txtPassword.Text = oBase.AnagraficaUtenti.Tables[0].Rows[0]["Password"].ToString();
            // Setting the stored role triggers the grid rebuild with that role.
            cmbRuolo.Value = Convert.ToInt32 ( oBase.AnagraficaUtenti.Tables[0].Rows[0]["Ruolo"] );
            txtInfo1.Text = oBase.AnagraficaUtenti.Tables[0].Rows[0]["Info1"].ToString();
            txtInfo2.Text = oBase.AnagraficaUtenti.Tables[0].Rows[0]["Info2"].ToString();
            txtInfo3.Text = oBase.AnagraficaUtenti.Tables[0].Rows[0]["Info3"].ToString();
            txtInfo4.Text = oBase.AnagraficaUtenti.Tables[0].Rows[0]["Info4"].ToString();
            txtInfo5.Text = oBase.AnagraficaUtenti.Tables[0].Rows[0]["Info5"].ToString();
            txtNome.Focus();
          }
          else
          {
            PulisciCampiINFO();
            txtLogon.Focus();
          }
        }
        else
        {
          PulisciCampiINFO();
          txtLogon.Focus();
          txtLogon.BackColor = Color.White;
        }
      }
      catch (Exception excErr)
      {
        MessageBox.Show(excErr.Message);
      }
    }
    
    /// <summary>
    /// Rebuilds the map grid from every map returned by ClassAnagraficaMappe.Carica(0), discarding
    /// any unsaved checkbox edits; rows keep the order returned.
    /// </summary>
    private void CaricaSchedaUtenteMAPPE()
    {
      try
      {
        ClassAnagraficaMappe oBase = new ClassAnagraficaMappe();
        bool Trovato = false;

        // The grid starts hidden in InitializeComponent and is shown on the first load.
        ugMappe.Visible = true;
        udMappe.Rows.Clear();

        // Sempre abilitato tranne per i clienti di "sola impostazione"
        if ( Convert.ToInt32(cmbRuolo.Value) == 100  )
        {
          // Role 100 locks the checkboxes so the all-indeterminate values from
          // CodificaDirittiMappe can't be changed.
          udMappe.Band.Columns["Sel"].ReadOnly = Infragistics.Win.DefaultableBoolean.True;
        }
        else
        {
          udMappe.Band.Columns["Sel"].ReadOnly = Infragistics.Win.DefaultableBoolean.False;
        }

        Trovato = oBase.Carica(0);

        if (Trovato)
        {
          object [] oData;
          for (int i = 0; i < oBase.AnagraficaMappe.Tables[0].Rows.Count; i++ )
          {
            oData = new object[3];
            // Each row is Sel, IDMappa, Descrizione, matching the udMappe columns Sel, IDMappa,
            // Mappa, so the description shows under the Mappa header.
            oData[0] = CodificaDirittiMappe ( oBase.AnagraficaMappe.Tables[0].Rows[i]["IDMappa"].ToString () );
            oData[1] = oBase.AnagraficaMappe.Tables[0].Rows[i]["IDMappa"].ToString ();
            oData[2] = oBase.AnagraficaMappe.Tables[0].Rows[i]["Descrizione"].ToString ();
            udMappe.Rows.Add(oData);
          }
        }
        oBase = null;
      }
      catch (Exception excErr)
      {
        MessageBox.Show(excErr.Message);
      }
    }

    /// <summary>
    /// Returns the tri-state cell value for a map. A stored right "1" gives 1, "2" gives "", and no
    /// record gives 0. Only a new user, who has no records yet, sees map "1" as 1 and the others as 0.
    /// </summary>
    private object CodificaDirittiMappe ( string IDMappa )
    {
      // The Select filter is built by concatenation, so IDMappa is used as a numeric literal; a
      // failure anywhere gives the indeterminate value.
      try
      {
        object sReturn = 0;

        if ( Convert.ToInt32(cmbRuolo.Value) == 100  )
        {
          sReturn = "";
        }
        else
        {
          // Default before the lookup; a stored record whose Diritto is neither "1" nor "2" leaves
          // the value chosen here in place.
          if ( IDMappa == "1" )
          {
            sReturn = 1;
          }

          if ( _dsMappeUtente != null )
          {
            // Example: an existing user with a record IDMappa=3, Diritto "2" gets "" for map 3,
            // and a map with no record gets 0.
            System.Data.DataRow[] oRows = _dsMappeUtente.Tables[0].Select("IDMappa=" + IDMappa );
            if ( oRows.Length > 0 )
            {
              switch ( oRows[0]["Diritto"].ToString() )
              {
                case "1":
                  sReturn = 1;
                  break;
                case "2":
                  sReturn = "";
                  break;
              }
            }
            else
            {
              sReturn = 0;
            }
          }
        }
        return sReturn;
      }
      catch
      {
        return "";
      }
    }

    /// <summary>
    /// Cancel closes without saving anything.
    /// </summary>
    private void btnAnnulla_Click(object sender, System.EventArgs e)
    {
      this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.Close();
    }

    /// <summary>
    /// Returns true for a non-empty logon that is either new and not yet stored, or belongs to the
    /// user already being edited; empty, duplicate or a lookup error give false. Once a new user is
    /// saved _Logon is set, so later saves from the same dialog skip the duplicate lookup.
    /// </summary>
    private bool VerificaLogon ( string Logon )
    {
      try
      {
        if ( Logon != "" )
        {
          if ( _Logon == "")
          {
            ClassAnagraficaUtenti oUtenti = new ClassAnagraficaUtenti();

            if ( oUtenti.Carica ( Logon ) )
            {
              return false;
            }
            else
            {
              return true;
            }
          }
          else
          {
            return true;
          }
        }
        return false;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Only the empty string is rejected; whitespace passes.
    /// </summary>
    private bool VerificaNomeUtente ( string NomeUtente )
    {
      if ( NomeUtente != "" )
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Only the empty string is rejected; whitespace passes.
    /// </summary>
    private bool VerificaPassword ( string Password )
    {
      if ( Password != "" )
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Checks run in the order logon, name, password; the first failure shows its localized message
    /// and stops, so one save attempt shows at most one message.
    /// </summary>
    private bool VerificaSchedaUtente ()
    {
      if ( VerificaLogon(txtLogon.Text) == false )
      {
        // Logon utente non valido o già esistente. Reimmettere.
        MessageBox.Show ( StringheFunct.CercaStringa ( 20019, _DatiGlobali.StringheGlobali, 115, true ) );
        return false;
      }

      // Nome utente non valido. Reimmettere.
      if ( VerificaNomeUtente(txtNome.Text) == false )
      {
        MessageBox.Show ( StringheFunct.CercaStringa ( 20019, _DatiGlobali.StringheGlobali, 116, true ) );
        return false;
      }

      if ( VerificaPassword(txtPassword.Text) == false )
      {
        MessageBox.Show ( StringheFunct.CercaStringa ( 20019, _DatiGlobali.StringheGlobali, 117, true ) );
        return false;
      }

      return true;
    }

    /// <summary>
    /// Writes all info fields through ClassAnagraficaUtenti.Salva and returns true; there is no
    /// try/catch here, so an exception from Salva propagates out of btnSalva_Click.
    /// </summary>
    private bool SalvaSchedaUtente()
    {
      if ( VerificaSchedaUtente () )
      {
        ClassAnagraficaUtenti oUtenti = new ClassAnagraficaUtenti();
        ClassAnagraficaUtenti.UDT_AnagraficaUtenti UDT;

        UDT = new ClassAnagraficaUtenti.UDT_AnagraficaUtenti();

        UDT.Logon = txtLogon.Text;
        UDT.Nome = txtNome.Text;
        UDT.Password = txtPassword.Text;
        UDT.Ruolo = Convert.ToInt32 ( cmbRuolo.Value );
        UDT.Info1 = txtInfo1.Text;
        UDT.Info2 = txtInfo2.Text;
        UDT.Info3 = txtInfo3.Text;
        UDT.Info4 = txtInfo4.Text;
        UDT.Info5 = txtInfo5.Text;
                            
        oUtenti.UDTAnagraficaUtenti = UDT;
        oUtenti.Salva ( "" );
        if ( _Logon == "" )
        {
          // Needed before SalvaMappeUtente, which keys every map row by _Logon; it also turns
          // later saves from this dialog into edits.
          _Logon = txtLogon.Text;
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// Replaces the user's map rights: all existing rows are deleted, then one row is inserted per
    /// grid row not set to denied. Round trip: a cell shown indeterminate because the stored
    /// Diritto was "2" is written back as "2".
    /// </summary>
    private void SalvaMappeUtente()
    {
      try
      {
        ClassAnagraficaUtentiMappe oBase = new ClassAnagraficaUtentiMappe ();
        ClassAnagraficaUtentiMappe.UDT_AnagraficaUtentiMappe UDT;
        string Diritto = "";
        
        // Sempre abilitato tranne per i clienti di "sola impostazione"
        // per cui si eliminano tutti i record delle mappe
        if ( Convert.ToInt32(cmbRuolo.Value) == 100  )
        {
          // Role 100 keeps no map rows at all.
          oBase.EliminaUtente(_Logon);
        }
        else
        {
          // Inserisce le mappe abilitate
          oBase.EliminaUtente(_Logon);
          for ( int i = 0; i < this.ugMappe.Rows.Count; i++ )
          {
            // Cell values are compared as text: a byte 1 gives "1", and a null or empty value
            // gives "" and is stored as right "2".
            switch ( Convert.ToString ( this.ugMappe.Rows[i].Cells["Sel"].Value ))
            {
              case "":
                Diritto = "2";
                break;
              case "0":
                Diritto = "0";
                break;
              case "1":
                Diritto = "1";
                break;
            }
                        
            // Denied maps are not stored. A missing record reads back as 0.
            if ( Diritto != "0" )
            {
              UDT = new ClassAnagraficaUtentiMappe.UDT_AnagraficaUtentiMappe();
              UDT.Logon = _Logon;
              // The map key comes from the hidden IDMappa column.
              UDT.IDMappa = Convert.ToInt32 ( this.ugMappe.Rows[i].Cells["IDMappa"].Value );
              UDT.Diritto = Diritto;
              oBase.UDTAnagraficaUtentiMappe = UDT;
              oBase.Salva ("");
            }
          }
        }
      }
      catch (Exception excErr)
      {
        MessageBox.Show(excErr.Message);
      }
    }

    private void btnSalva_Click(object sender, System.EventArgs e)
    {
      // Salvataggio delle info
      bool OK = SalvaSchedaUtente();

      // Salvataggio delle mappe disponibili (solo se l'utente è stato salvato: un nuovo utente non
      // ancora valido non ha logon)
      if ( OK )
        this.SalvaMappeUtente ();

      // Setting DialogResult on a form shown with ShowDialog closes it; after a failed validation
      // the form stays open for correction.
      if ( OK )
      {
        this.DialogResult = System.Windows.Forms.DialogResult.OK;
      }
    }

    /// <summary>
    /// Convert.ToChar(0) is the null character, which turns masking off; the next click restores
    /// '*'.
    /// </summary>
    private void btnShowPwd_Click(object sender, System.EventArgs e)
    {
      if (txtPassword.PasswordChar == '*')
      {
        txtPassword.PasswordChar = Convert.ToChar(0);
      }
      else
      {
        txtPassword.PasswordChar = '*';
      }
      txtPassword.Refresh();
    }

    /// <summary>
    /// Shows the active row's map description followed by a localized text for the state "", "0" or
    /// "1"; any other value leaves the label unchanged. Callers check that ActiveRow is not null.
    /// </summary>
    private void CaricaInfoMappa(string SelValue)
    {
      switch (SelValue)
      {
        case "":
          this.lblInfoDirMappa.Text = ((object)this.ugMappe.ActiveRow.Cells["Mappa"].Value).ToString() + " - " + StringheFunct.CercaStringa ( 20019, _DatiGlobali.StringheGlobali, 118, true );
          break;
        case "0":
          this.lblInfoDirMappa.Text = ((object)this.ugMappe.ActiveRow.Cells["Mappa"].Value).ToString() + " - " + StringheFunct.CercaStringa ( 20019, _DatiGlobali.StringheGlobali, 119, true );
          break;
        case "1":
          this.lblInfoDirMappa.Text = ((object)this.ugMappe.ActiveRow.Cells["Mappa"].Value).ToString() + " - " + StringheFunct.CercaStringa ( 20019, _DatiGlobali.StringheGlobali, 120, true );
          break;
        default:
          break;
      }

    }

    /// <summary>
    /// Fires while the cell is being edited, so it reads the cell's Text rather than its committed
    /// Value; edits to other columns are ignored.
    /// </summary>
    private void ugMappe_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
    {
      if ( this.ugMappe.ActiveCell.Column.Key == "Sel" )
      {
        if ((object)this.ugMappe.ActiveRow != null)
        {
          CaricaInfoMappa(this.ugMappe.ActiveCell.Text);
        }
        else
        {
          this.lblInfoDirMappa.Text = "";
        }
      }
    }

    /// <summary>
    /// Every role change, including those set in code by CaricaCombo, PulisciCampiINFO and
    /// CaricaSchedaUtenteINFO, rebuilds the grid from _dsMappeUtente, so unsaved checkbox edits are
    /// lost.
    /// </summary>
    private void cmbRuolo_ValueChanged(object sender, System.EventArgs e)
    {
      CaricaSchedaUtenteMAPPE ();
    }

    /// <summary>
    /// Reads the committed Sel value: a byte gives "0" or "1", and an empty value gives the
    /// indeterminate text.
    /// </summary>
    private void ugMappe_AfterRowActivate(object sender, System.EventArgs e)
    {
      if ((object)this.ugMappe.ActiveRow != null)
      {
        CaricaInfoMappa(((object)this.ugMappe.ActiveRow.Cells["Sel"].Value).ToString());
      }
      else
      {
        this.lblInfoDirMappa.Text = "";
      }

    }

    /// <summary>
    /// Same toggle as btnShowPwd_Click, for the Info5 field inside the logoff group.
    /// </summary>
    private void btnShowPwdLogoff_Click(object sender, System.EventArgs e)
    {
      if (txtInfo5.PasswordChar == '*')
      {
        txtInfo5.PasswordChar = Convert.ToChar(0);
      }
      else
      {
        txtInfo5.PasswordChar = '*';
      }
      txtInfo5.Refresh();
    }

    /// <summary>
    /// Releases the designer's component container before the base form cleanup.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer-built layout: Sel is a tri-state checkbox column of type byte, IDMappa is a hidden
    /// read-only int, the grid starts hidden, and btnSalva is the AcceptButton so Enter triggers a
    /// save. Handlers are wired here, so ValueChanged is already live when the constructor fills
    /// the combo.
    /// </summary>
    private void InitializeComponent()
    {
      Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Sel");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IDMappa");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Mappa");
      Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion1 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
      Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion2 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
      Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion3 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
      Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion4 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
      Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion5 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
      Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion6 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
      Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion7 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
      Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion8 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(338);
      Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion9 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(-3898);
      Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Sel");
      Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("IDMappa");
      Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Mappa");
      this.tabScheda = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.grpPassLogout = new System.Windows.Forms.GroupBox();
      this.btnShowPwdLogoff = new System.Windows.Forms.Button();
      this.txtInfo5 = new System.Windows.Forms.TextBox();
      this.lblInfo5 = new System.Windows.Forms.Label();
      this.cmbRuolo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
      this.btnShowPwd = new System.Windows.Forms.Button();
      this.txtInfo4 = new System.Windows.Forms.TextBox();
      this.txtInfo3 = new System.Windows.Forms.TextBox();
      this.txtInfo2 = new System.Windows.Forms.TextBox();
      this.txtInfo1 = new System.Windows.Forms.TextBox();
      this.txtPassword = new System.Windows.Forms.TextBox();
      this.txtNome = new System.Windows.Forms.TextBox();
      this.txtLogon = new System.Windows.Forms.TextBox();
      this.lblInfo4 = new System.Windows.Forms.Label();
      this.lblInfo3 = new System.Windows.Forms.Label();
      this.lblInfo2 = new System.Windows.Forms.Label();
      this.lblInfo1 = new System.Windows.Forms.Label();
      this.lblRuolo = new System.Windows.Forms.Label();
      this.lblPassword = new System.Windows.Forms.Label();
      this.lblNome = new System.Windows.Forms.Label();
      this.lblLogon = new System.Windows.Forms.Label();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.lblInfoDirMappa = new System.Windows.Forms.Label();
      this.ugMappe = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.udMappe = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
      this.btnSalva = new System.Windows.Forms.Button();
      this.btnAnnulla = new System.Windows.Forms.Button();
      this.tabScheda.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.grpPassLogout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmbRuolo)).BeginInit();
      this.tabPage2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ugMappe)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.udMappe)).BeginInit();
      this.SuspendLayout();
      // 
      // tabScheda
      // 
      this.tabScheda.Controls.Add(this.tabPage1);
      this.tabScheda.Controls.Add(this.tabPage2);
      this.tabScheda.Location = new System.Drawing.Point(0, 0);
      this.tabScheda.Name = "tabScheda";
      this.tabScheda.SelectedIndex = 0;
      this.tabScheda.Size = new System.Drawing.Size(342, 362);
      this.tabScheda.TabIndex = 1;
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.grpPassLogout);
      this.tabPage1.Controls.Add(this.cmbRuolo);
      this.tabPage1.Controls.Add(this.btnShowPwd);
      this.tabPage1.Controls.Add(this.txtInfo4);
      this.tabPage1.Controls.Add(this.txtInfo3);
      this.tabPage1.Controls.Add(this.txtInfo2);
      this.tabPage1.Controls.Add(this.txtInfo1);
      this.tabPage1.Controls.Add(this.txtPassword);
      this.tabPage1.Controls.Add(this.txtNome);
      this.tabPage1.Controls.Add(this.txtLogon);
      this.tabPage1.Controls.Add(this.lblInfo4);
      this.tabPage1.Controls.Add(this.lblInfo3);
      this.tabPage1.Controls.Add(this.lblInfo2);
      this.tabPage1.Controls.Add(this.lblInfo1);
      this.tabPage1.Controls.Add(this.lblRuolo);
      this.tabPage1.Controls.Add(this.lblPassword);
      this.tabPage1.Controls.Add(this.lblNome);
      this.tabPage1.Controls.Add(this.lblLogon);
      this.tabPage1.Location = new System.Drawing.Point(4, 22);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage1.Size = new System.Drawing.Size(334, 336);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "Info cliente";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // grpPassLogout
      // 
      this.grpPassLogout.Controls.Add(this.btnShowPwdLogoff);
      this.grpPassLogout.Controls.Add(this.txtInfo5);
      this.grpPassLogout.Controls.Add(this.lblInfo5);
      this.grpPassLogout.Location = new System.Drawing.Point(6, 270);
      this.grpPassLogout.Name = "grpPassLogout";
      this.grpPassLogout.Size = new System.Drawing.Size(322, 60);
      this.grpPassLogout.TabIndex = 10;
      this.grpPassLogout.TabStop = false;
      this.grpPassLogout.Text = "_Richiesta password di Logoff";
      // 
      // btnShowPwdLogoff
      // 
      this.btnShowPwdLogoff.Location = new System.Drawing.Point(292, 32);
      this.btnShowPwdLogoff.Name = "btnShowPwdLogoff";
      this.btnShowPwdLogoff.Size = new System.Drawing.Size(26, 23);
      this.btnShowPwdLogoff.TabIndex = 11;
      this.btnShowPwdLogoff.Text = "...";
      this.btnShowPwdLogoff.UseVisualStyleBackColor = true;
      this.btnShowPwdLogoff.Click += new System.EventHandler(this.btnShowPwdLogoff_Click);
      // 
      // txtInfo5
      // 
      this.txtInfo5.Location = new System.Drawing.Point(110, 34);
      this.txtInfo5.Name = "txtInfo5";
      this.txtInfo5.PasswordChar = '*';
      this.txtInfo5.Size = new System.Drawing.Size(176, 20);
      this.txtInfo5.TabIndex = 10;
      // 
      // lblInfo5
      // 
      this.lblInfo5.Location = new System.Drawing.Point(3, 35);
      this.lblInfo5.Name = "lblInfo5";
      this.lblInfo5.Size = new System.Drawing.Size(100, 17);
      this.lblInfo5.TabIndex = 9;
      this.lblInfo5.Text = "_Password";
      // 
      // cmbRuolo
      // 
      this.cmbRuolo.AutoSize = true;
      this.cmbRuolo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
      this.cmbRuolo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmbRuolo.Location = new System.Drawing.Point(114, 113);
      this.cmbRuolo.Name = "cmbRuolo";
      this.cmbRuolo.Size = new System.Drawing.Size(214, 21);
      this.cmbRuolo.TabIndex = 4;
      this.cmbRuolo.ValueChanged += new System.EventHandler(this.cmbRuolo_ValueChanged);
      // 
      // btnShowPwd
      // 
      this.btnShowPwd.Location = new System.Drawing.Point(298, 77);
      this.btnShowPwd.Name = "btnShowPwd";
      this.btnShowPwd.Size = new System.Drawing.Size(26, 23);
      this.btnShowPwd.TabIndex = 3;
      this.btnShowPwd.Text = "...";
      this.btnShowPwd.UseVisualStyleBackColor = true;
      this.btnShowPwd.Click += new System.EventHandler(this.btnShowPwd_Click);
      // 
      // txtInfo4
      // 
      this.txtInfo4.Location = new System.Drawing.Point(114, 244);
      this.txtInfo4.Name = "txtInfo4";
      this.txtInfo4.Size = new System.Drawing.Size(212, 20);
      this.txtInfo4.TabIndex = 8;
      // 
      // txtInfo3
      // 
      this.txtInfo3.Location = new System.Drawing.Point(114, 212);
      this.txtInfo3.Name = "txtInfo3";
      this.txtInfo3.Size = new System.Drawing.Size(212, 20);
      this.txtInfo3.TabIndex = 7;
      // 
      // txtInfo2
      // 
      this.txtInfo2.Location = new System.Drawing.Point(114, 178);
      this.txtInfo2.Name = "txtInfo2";
      this.txtInfo2.Size = new System.Drawing.Size(212, 20);
      this.txtInfo2.TabIndex = 6;
      // 
      // txtInfo1
      // 
      this.txtInfo1.Location = new System.Drawing.Point(114, 145);
      this.txtInfo1.Name = "txtInfo1";
      this.txtInfo1.Size = new System.Drawing.Size(212, 20);
      this.txtInfo1.TabIndex = 5;
      // 
      // txtPassword
      // 
      this.txtPassword.Location = new System.Drawing.Point(114, 79);
      this.txtPassword.Name = "txtPassword";
      this.txtPassword.PasswordChar = '*';
      this.txtPassword.Size = new System.Drawing.Size(178, 20);
      this.txtPassword.TabIndex = 2;
      // 
      // txtNome
      // 
      this.txtNome.Location = new System.Drawing.Point(114, 46);
      this.txtNome.Name = "txtNome";
      this.txtNome.Size = new System.Drawing.Size(212, 20);
      this.txtNome.TabIndex = 1;
      // 
      // txtLogon
      // 
      this.txtLogon.Location = new System.Drawing.Point(114, 11);
      this.txtLogon.Name = "txtLogon";
      this.txtLogon.Size = new System.Drawing.Size(212, 20);
      this.txtLogon.TabIndex = 0;
      // 
      // lblInfo4
      // 
      this.lblInfo4.Location = new System.Drawing.Point(8, 245);
      this.lblInfo4.Name = "lblInfo4";
      this.lblInfo4.Size = new System.Drawing.Size(100, 17);
      this.lblInfo4.TabIndex = 7;
      this.lblInfo4.Text = "Info 4";
      // 
      // lblInfo3
      // 
      this.lblInfo3.Location = new System.Drawing.Point(8, 213);
      this.lblInfo3.Name = "lblInfo3";
      this.lblInfo3.Size = new System.Drawing.Size(100, 17);
      this.lblInfo3.TabIndex = 6;
      this.lblInfo3.Text = "Info 3";
      // 
      // lblInfo2
      // 
      this.lblInfo2.Location = new System.Drawing.Point(8, 178);
      this.lblInfo2.Name = "lblInfo2";
      this.lblInfo2.Size = new System.Drawing.Size(100, 17);
      this.lblInfo2.TabIndex = 5;
      this.lblInfo2.Text = "Info 2";
      // 
      // lblInfo1
      // 
      this.lblInfo1.Location = new System.Drawing.Point(8, 146);
      this.lblInfo1.Name = "lblInfo1";
      this.lblInfo1.Size = new System.Drawing.Size(100, 17);
      this.lblInfo1.TabIndex = 4;
      this.lblInfo1.Text = "Info 1";
      // 
      // lblRuolo
      // 
      this.lblRuolo.Location = new System.Drawing.Point(8, 113);
      this.lblRuolo.Name = "lblRuolo";
      this.lblRuolo.Size = new System.Drawing.Size(100, 17);
      this.lblRuolo.TabIndex = 3;
      this.lblRuolo.Text = "Ruolo";
      // 
      // lblPassword
      // 
      this.lblPassword.Location = new System.Drawing.Point(8, 81);
      this.lblPassword.Name = "lblPassword";
      this.lblPassword.Size = new System.Drawing.Size(100, 17);
      this.lblPassword.TabIndex = 2;
      this.lblPassword.Text = "Password";
      // 
      // lblNome
      // 
      this.lblNome.Location = new System.Drawing.Point(8, 47);
      this.lblNome.Name = "lblNome";
      this.lblNome.Size = new System.Drawing.Size(100, 17);
      this.lblNome.TabIndex = 1;
      this.lblNome.Text = "Nome utente";
      // 
      // lblLogon
      // 
      this.lblLogon.Location = new System.Drawing.Point(8, 12);
      this.lblLogon.Name = "lblLogon";
      this.lblLogon.Size = new System.Drawing.Size(100, 17);
      this.lblLogon.TabIndex = 0;
      this.lblLogon.Text = "Logon";
      // 
      // tabPage2
      // 
      this.tabPage2.Controls.Add(this.lblInfoDirMappa);
      this.tabPage2.Controls.Add(this.ugMappe);
      this.tabPage2.Location = new System.Drawing.Point(4, 22);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage2.Size = new System.Drawing.Size(334, 336);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = "Mappe cliente";
      this.tabPage2.UseVisualStyleBackColor = true;
      // 
      // lblInfoDirMappa
      // 
      this.lblInfoDirMappa.Location = new System.Drawing.Point(5, 303);
      this.lblInfoDirMappa.Name = "lblInfoDirMappa";
      this.lblInfoDirMappa.Size = new System.Drawing.Size(329, 37);
      this.lblInfoDirMappa.TabIndex = 36;
      this.lblInfoDirMappa.Text = "aaa";
      // 
      // ugMappe
      // 
      this.ugMappe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ugMappe.DataSource = this.udMappe;
      appearance24.BackColor = System.Drawing.Color.White;
      this.ugMappe.DisplayLayout.Appearance = appearance24;
      ultraGridColumn1.Header.Caption = "";
      ultraGridColumn1.Header.VisiblePosition = 0;
      ultraGridColumn1.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.TriStateCheckBox;
      ultraGridColumn2.Header.VisiblePosition = 1;
      ultraGridColumn2.Hidden = true;
      ultraGridColumn3.Header.VisiblePosition = 2;
      ultraGridColumn3.Width = 288;
      ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3});
      this.ugMappe.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
      this.ugMappe.DisplayLayout.ColScrollRegions.Add(colScrollRegion1);
      this.ugMappe.DisplayLayout.ColScrollRegions.Add(colScrollRegion2);
      this.ugMappe.DisplayLayout.ColScrollRegions.Add(colScrollRegion3);
      this.ugMappe.DisplayLayout.ColScrollRegions.Add(colScrollRegion4);
      this.ugMappe.DisplayLayout.ColScrollRegions.Add(colScrollRegion5);
      this.ugMappe.DisplayLayout.ColScrollRegions.Add(colScrollRegion6);
      this.ugMappe.DisplayLayout.ColScrollRegions.Add(colScrollRegion7);
      this.ugMappe.DisplayLayout.ColScrollRegions.Add(colScrollRegion8);
      this.ugMappe.DisplayLayout.ColScrollRegions.Add(colScrollRegion9);
      this.ugMappe.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
      this.ugMappe.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
      appearance25.BorderColor = System.Drawing.Color.White;
      appearance25.BorderColor3DBase = System.Drawing.Color.White;
      this.ugMappe.DisplayLayout.Override.CellAppearance = appearance25;
      appearance26.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
      appearance26.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
      this.ugMappe.DisplayLayout.Override.RowAppearance = appearance26;
      this.ugMappe.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      this.ugMappe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ugMappe.Location = new System.Drawing.Point(0, 0);
      this.ugMappe.Name = "ugMappe";
      this.ugMappe.Size = new System.Drawing.Size(334, 300);
      this.ugMappe.TabIndex = 35;
      this.ugMappe.Visible = false;
      this.ugMappe.AfterRowActivate += new System.EventHandler(this.ugMappe_AfterRowActivate);
      this.ugMappe.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugMappe_CellChange);
      // 
      // udMappe
      // 
      ultraDataColumn1.DataType = typeof(byte);
      ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
      ultraDataColumn2.DataType = typeof(int);
      ultraDataColumn2.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
      ultraDataColumn3.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
      this.udMappe.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3});
      // 
      // btnSalva
      // 
      this.btnSalva.Location = new System.Drawing.Point(349, 22);
      this.btnSalva.Name = "btnSalva";
      this.btnSalva.Size = new System.Drawing.Size(75, 23);
      this.btnSalva.TabIndex = 10;
      this.btnSalva.Text = "Salva";
      this.btnSalva.UseVisualStyleBackColor = true;
      this.btnSalva.Click += new System.EventHandler(this.btnSalva_Click);
      // 
      // btnAnnulla
      // 
      this.btnAnnulla.Location = new System.Drawing.Point(349, 51);
      this.btnAnnulla.Name = "btnAnnulla";
      this.btnAnnulla.Size = new System.Drawing.Size(75, 23);
      this.btnAnnulla.TabIndex = 11;
      this.btnAnnulla.Text = "Annulla";
      this.btnAnnulla.UseVisualStyleBackColor = true;
      this.btnAnnulla.Click += new System.EventHandler(this.btnAnnulla_Click);
      // 
      // frmSchedaUtente
      // 
      this.AcceptButton = this.btnSalva;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(432, 362);
      this.Controls.Add(this.tabScheda);
      this.Controls.Add(this.btnSalva);
      this.Controls.Add(this.btnAnnulla);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmSchedaUtente";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Scheda";
      this.Load += new System.EventHandler(this.frmSchedaUtente_Load);
      this.tabScheda.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabPage1.PerformLayout();
      this.grpPassLogout.ResumeLayout(false);
      this.grpPassLogout.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmbRuolo)).EndInit();
      this.tabPage2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ugMappe)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.udMappe)).EndInit();
      this.ResumeLayout(false);

    }
	}
}
