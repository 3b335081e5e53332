/*
 * Shows the Hystem and Extran values of the current series parameter set each time the control
 * becomes visible, and passes the current entity and the validation callback on to the embedded
 * batch control. Init must be called after CurrentEntity is set so the batch control works on the
 * same entity. The visibility handler then fills the two info boxes.
 */
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core.LangzeitControls
{
    /// <summary>
    /// Für den Aufruf einer Serienbiliothek
    /// </summary>
    public partial class UCLzParamSimVorbSerie : EvdaniaControlContainer
    {
        internal EntityValidated EntityValidated
        {
            get { return this.ucLangzeitBatch1.ValidateBatchfiles; }
        }
        public UCLzParamSimVorbSerie()
        {
            InitializeComponent();
        }

        internal void Init()
        {
            this.ucLangzeitBatch1.EntityChanged(this.CurrentEntity);
        }

        private void UC_VisibleChanged(object sender, System.EventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }
            this.tbInfoHystem.Text = "";
            this.tbInfoExtran.Text = "";
            // Both boxes were cleared first, so any other entity type leaves them empty instead of
            // showing text from the previous entity.
            SerienParametersatzDO spsDO = this.CurrentEntity as SerienParametersatzDO;
            if (spsDO != null)
            {
                if (string.IsNullOrEmpty(spsDO.Batchdatei))
                {
                    spsDO.SetDefaultNameBatchdatei();
                }
                this.tbInfoHystem.Text = spsDO.Hystem ;
                this.tbInfoExtran.Text = spsDO.Extran ;
            }
        }
    }
}
