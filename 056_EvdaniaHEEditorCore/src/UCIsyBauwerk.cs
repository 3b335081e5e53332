using System.Windows.Forms;
using Evdania.Business.Framework;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Im User Control werden dynamisch GUI-Elementen für die Klasse IsyBauwerk-Eigenschaften erzeugt.
    /// </summary>
    public partial class UCIsyBauwerk : Evdania.Gui.Forms.EvdaniaControlContainer
    {
        /// <summary>
        /// Konstruktor des Klasse UCIsyBauwerk.
        /// </summary>
        public UCIsyBauwerk()
        {
            //
            // Erforderlich für die Windows.Forms-Klassenkompatibilität
            //
            this.InitializeComponent();
        }

        /// <summary>
        /// Bereinigen aller verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing"> true, wenn verwaltete Ressourcen gelöscht werden sollen, andernfalls false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The container owns components the designer added with it; the child controls are
                // released separately by the base Control disposal.
                components.Dispose();
            }
            // The base call must still run when the container is null, because it disposes the
            // child controls and the window handle.
            base.Dispose(disposing);
        }
    }
}
