using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.Extran.Simulation;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Alle Datenfelder für die Eingabe der Längen, Höhen usw. eines Versickerungselements
    /// </summary>
    public partial class UCVersickerungselementVolume : EvdaniaControlContainer
    {
        #region constructors
        public UCVersickerungselementVolume() 
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Rechteck (a trench) shows length, width, height and storage coefficient; Zylinder (a shaft) shows only the
        /// diameter. Tabelle (volumes from the table) hides the whole panel.
        /// </summary>
        public void EnableControls(EVersickerungselement typ)
        {
            if (typ == EVersickerungselement.Rechteck)
            {
                ucHoehe.Visible = ucSpeicherkoeffizient.Visible = ucBreite.Visible = ucLaenge.Visible = true;
            }
            else
            {
                ucHoehe.Visible = ucSpeicherkoeffizient.Visible = ucBreite.Visible = ucLaenge.Visible = false;
            }

            ucDurchmesser.Visible = (typ == EVersickerungselement.Zylinder);

            this.Visible = (typ != EVersickerungselement.Tabelle);
        }

        
    }
}
