/*
 * Keeps a long-term parameter set's simulation type (Art) and three radio buttons in step in both
 * directions. InitArt checks the button that matches the entity's Art. Checking a button, whether
 * by the user or by InitArt, fires the shared rb_CheckedChanged handler. That handler writes the
 * chosen Art back to the entity and passes the button's text to the parent form. InitArt does
 * nothing until CurrentEntity is set.
 */
#region using

using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

#endregion

namespace Evdania.HE_Editor
{
    /// <summary>
    ///    The  <see cref="UCLzParamSimArt" /> is the userControl of the Simulation-RadioButtons for an Element
    ///    that is derived from <see cref="EvdaniaControlContainer" />
    /// 
    ///    <list type="table">
    ///        <item><term>Signature:</term> <description>Evdania.HE_Editor.UCLzParamSimArt</description></item>
    ///        <item><term>Base class:</term> <description>EvdaniaControlContainer</description></item>
    ///    </list>
    /// 
    /// </summary>
    public partial class UCLzParamSimArt : EvdaniaControlContainer
    {
        #region Constructor

        /// <summary>
        ///     Constructor
        /// </summary>
        public UCLzParamSimArt()
        {
            InitializeComponent();
        }

        #endregion

        #region Initialisierung ...

        internal void InitArt()
        {
            if (CurrentEntity != null)
            {
                var lzps = CurrentEntity as LangzeitParametersatzDO;

                // Any Art value outside these three cases leaves every button unchanged.
                switch (lzps.Art)
                {
                    case ELangzeitArt.Hystem:
                        rbHEserie.Checked = true;
                        break;
                    case ELangzeitArt.Extran:
                        rbHEeinzel.Checked = true;
                        break;
                    case ELangzeitArt.Beide:
                        rbZebev.Checked = true;
                        break;
                }
            }
        }

        internal void rb_CheckedChanged(object sender, System.EventArgs e)
        {
            // Stays empty when there is no entity or no button is checked, so the parent form then
            // receives an empty text.
            string sim = "";

            if (CurrentEntity != null)
            {
                var lzps = CurrentEntity as LangzeitParametersatzDO;

                // The handler runs for the button losing its check as well as the one gaining it,
                // so it reads the checked states rather than the sender.
                if (rbHEserie.Checked)
                {
                    lzps.Art = ELangzeitArt.Hystem;
                    sim = rbHEserie.Text;
                }
                else if (rbHEeinzel.Checked)
                {
                    lzps.Art = ELangzeitArt.Extran;
                    sim = rbHEeinzel.Text;
                }
                else if (rbZebev.Checked)
                {
                    lzps.Art = ELangzeitArt.Beide;
                    sim = rbZebev.Text;
                }


            }

            (ParentForm as IFrmLangzeitParametersatz).SetInfoLabelSimulationsart(sim);

        }

        #endregion

    }
}
