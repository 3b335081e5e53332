using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// The <see cref="UCLzParamSimVorbSerieEinzel"/> is the user control for predefined simulation parameters for a single event or a series simulation that is derived from <see cref="EvdaniaControlContainer"/>.
    /// 
    /// <list type="table">
    /// <item>
    /// <term>Signature:</term> 
    /// <description>Evdania.HE_Editor.UCLzParamSimVorbSerieEinzel</description>
    /// </item>
    /// <item>
    /// <term>Base class:</term> 
    /// <description>EvdaniaControlContainer</description>
    /// </item>
    /// </list>
    /// </summary>
    public partial class UCLzParamSimVorbSerieEinzel : EvdaniaControlContainer
    {
        #region public Properties
        /// <summary>
        /// Hands out the batch control's validation, so the owner can validate the batch files
        /// through this control.
        /// </summary>
        internal EntityValidated EntityValidated { get { return ucLangzeitBatch1.ValidateBatchfiles; } }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public UCLzParamSimVorbSerieEinzel()
        {
            InitializeComponent();
        }

        #endregion

        #region Initialisierung ...

        internal void Init()
        {
            // Passes the current entity on to the batch control, so call this after CurrentEntity
            // is set.
            ucLangzeitBatch1.EntityChanged(CurrentEntity);
        }

        
        /// <summary>
        /// Runs each time the control is shown. It fills in the default batch file name only while
        /// the name is null or empty, so a name the user entered is kept.
        /// </summary>
        private void UC_VisibleChanged(object sender, System.EventArgs e)
        {
            if (!Visible)
                return;

            // Defaultvorbelegung Batch-Datei
            if (CurrentEntity != null)
            {
                var lp = CurrentEntity as LangzeitParametersatzDO;
                if (string.IsNullOrEmpty(lp.Batchdatei))
                    lp.SetDefaultNameBatchdatei();
            }
        }

        #endregion
    }
}
