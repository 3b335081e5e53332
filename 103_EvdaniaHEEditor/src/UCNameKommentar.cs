namespace Evdania.HE_Editor
{
    /// <summary>
    /// The <see cref="UCNameKommentar"/> is the user control for the basic data of IFrmLangzeitParametersatz that is derived from <see cref="EvdaniaControlContainer"/>.
    /// 
    /// <list type="table">
    /// <item>
    /// <term>Signature:</term> 
    /// <description>Evdania.HE_Editor.UCNameKommentar</description>
    /// </item>
    /// <item>
    /// <term>Base class:</term> 
    /// <description>EvdaniaControlContainer</description>
    /// </item>
    /// </list>
    /// </summary>
    public partial class UCNameKommentar : Evdania.Gui.Forms.EvdaniaControlContainer
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public UCNameKommentar()
        {
            // No logic here: Name and Kommentar are bound to ElementDO through DataClass and
            // DataMember set in the designer, so renaming those properties breaks the binding.
            InitializeComponent();
        }

        #endregion
    }
}
