/*
 * A plain user control whose bound header fields all come from InitializeComponent.
 */
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public partial class UcRechenlaufKopf : UserControl
    {
        public UcRechenlaufKopf()
        {
            InitializeComponent();
        }
    }
}
