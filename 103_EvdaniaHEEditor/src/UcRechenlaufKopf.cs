/*
 * User control hosting designer-built name, user name and comment fields.
 */
using System.Windows.Forms;

namespace Evdania.HE_Editor
{
    public partial class UcRechenlaufKopf : UserControl
    {
        public UcRechenlaufKopf()
        {
            InitializeComponent();
        }
    }
}
