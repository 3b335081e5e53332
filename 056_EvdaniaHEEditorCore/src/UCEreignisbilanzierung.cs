/*
 * Groups five fields bound to WehrDO for event balancing. Init enables or disables them according
 * to the flags of the current entity.
 */
using System.Windows.Forms;
using Evdania.Extran.Simulation.Netzobjekte;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    ///  Steuerelement zum Einstellen der Ereignisbilanzierung.
    /// </summary>
    public partial class UCEreignisbilanzierung : EvdaniaControlContainer
    {
        #region constructor

        /// <summary>
        /// constructor
        /// </summary>
        public UCEreignisbilanzierung()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialisiere Steuerelemente.
        /// </summary>
        public void Init()
        {
            // With no current entity, the enabled states stay as they are.
            if (this.CurrentEntity != null)
            {
                IEreignisbilanzierung mItem = this.CurrentEntity as IEreignisbilanzierung;
                ucIndividuell.Enabled = mItem.Ereignisbilanzierung;
                // The start, end and separation fields need both flags. For example, with
                // Ereignisbilanzierung true and EreignisIndividuell false, only ucIndividuell is
                // enabled.
                ucBeginnDurchfluss.Enabled = mItem.Ereignisbilanzierung && mItem.EreignisIndividuell;
                ucEndeDurchfluss.Enabled = mItem.Ereignisbilanzierung && mItem.EreignisIndividuell;
                ucTrenndauer.Enabled = mItem.Ereignisbilanzierung && mItem.EreignisIndividuell;
            }
        }

        #endregion
    }
}
