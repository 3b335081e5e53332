using System.ComponentModel;

namespace Evdania.Gui.Controls
{
    public partial class CtrlDateiname
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox txtDateiname;
        private System.Windows.Forms.Button btnFile;
        private System.Windows.Forms.OpenFileDialog dialog;
    }
}
