using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Usercontrol für das Einrichten von EVDANIA-Properties-Panels
    /// (Attribute <i>SchachtLangzeitExt_*</i> der Klasse <i>SchachtDO</i>).
    /// </summary>
    public partial class UCSchachtLangzeitExt : EvdaniaControlContainer
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="UCSchachtLangzeitExt" /> class.
        /// </summary>
        public UCSchachtLangzeitExt()
        {
            // Builds every field and binds each panel to its SchachtDO attribute; the risk class
            // is a reference combobox that cannot be cleared.
            InitializeComponent();
        }
        #endregion
    }
}
