/*
 * A Label that owns an ErrorProvider and exposes the error text set for itself through Meldung. In
 * design mode an empty or null text is replaced by the placeholder "Fehlertext", so the label
 * always has a visible error there; at run time that placeholder is turned back into null, which
 * clears the error. Error lets callers swap in another provider.
 */
using System.ComponentModel;
using System.Windows.Forms;


namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Beschreibung für ErrorProviderLabel.
    /// </summary>

    public class ErrorProviderLabel : System.Windows.Forms.Label
    {
        #region Felder ---------------------------------------------------

        private System.Windows.Forms.ErrorProvider errorProvider;

        #endregion

        #region Eigenschaften --------------------------------------------

        public System.Windows.Forms.ErrorProvider Error
        {
            get { return errorProvider; }
            set { errorProvider = value; }
        }

        public string Meldung
        {
            // Reads the text from whichever provider Error currently holds, so it changes when
            // Error is replaced.
            get { return errorProvider.GetError(this); }
            set
            {
                if (this.DesignMode)
                {
                    if (value == "" || value == null)
                    {
                        value = "Fehlertext";
                    }
                }
                else if (value == "Fehlertext")
                {
                    value = null;
                }

                errorProvider.SetError(this, value);
            }
        }

        #endregion

        #region Konstruktoren --------------------------------------------

        /// <summary>
        /// Erzeugt eine neue Instanz des Labels.
        /// </summary>
        public ErrorProviderLabel()
        {
            errorProvider = new ErrorProvider();
        }

        /// <summary>
        /// Erzeugt eine neue Instanz des Labels.
        /// </summary>
        public ErrorProviderLabel(ErrorProvider error)
            : this()
        {
            // The chained this() first creates a provider, which is replaced here, so the label
            // ends up using the caller's provider.
            errorProvider = error;
        }

        #endregion

        #region Komponenten-Designer-generierter Code -----------------

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
