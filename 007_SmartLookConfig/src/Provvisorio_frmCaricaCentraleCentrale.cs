// Provvisorio (issue 8): frmCaricaCentraleCentrale.cs non è ancora nella build (lettura da centrale, issue successiva);
// questo segnaposto tiene compilabile il pulsante Leggi di frmConfReti. Da cancellare quando entra il form vero.
using System.Windows.Forms;

namespace SmartLookConfig
{
    public class frmCaricaCentraleCentrale : Form
    {
        public frmCaricaCentraleCentrale(string TipoConnessione, string UserName, string Pass, string Par0, string Par1,
            string IDRete, string IDCentrale, string Tipo, Infragistics.Win.UltraWinGrid.UltraGrid ugOggetti, globaldatatype DatiGlobali)
        {
        }
    }
}
