/*
 * Holds the bound inputs for the dry-weather series of a long-term parameter set and enables the
 * generate button and the dry-weather group from the current entity, while a click hands series
 * generation to the parent form.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using System;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// User Control zur Erfassung der Trockenwetterabflussserienparameter
    /// </summary>
    public partial class UCLzParamEAuswahlTrocken : EvdaniaControlContainer
    {
        /// <summary>
        /// initialisiert die Instanz
        /// </summary>
        public UCLzParamEAuswahlTrocken()
        {
            InitializeComponent(); 
        }

        /// <summary>
        /// initialisiert den Erzeugen Button
        /// </summary>
        internal void InitButtonErzeugen()
        {
            if (CurrentEntity != null)
            {
                LangzeitParametersatzDO lzp = (CurrentEntity as LangzeitParametersatzDO);

                // The button needs at least one series flag and an Extran reference; for example,
                // TWRegelserie true with ExtranRef null leaves it disabled.
                btnErzeugenSerie.Enabled = ((lzp.TWRegelserie || lzp.TWTrockenserie) && lzp.ExtranRef != null);
                grpTrockenwetter.Enabled = lzp.TWTrockenserie;
            }
            else
            {
                // Without a current entity, both the button and the group stay disabled.
                btnErzeugenSerie.Enabled = false;
                grpTrockenwetter.Enabled = false;
            }
        }

        /// <summary>
        /// The parent form must implement IFrmLangzeitParametersatz, which does the actual
        /// generation.
        /// </summary>
        private void btnErzeugenSerie_Click(object sender, EventArgs e)
        {
            (ParentForm as IFrmLangzeitParametersatz).DoSerieErzeugen();
        }
    }
}
