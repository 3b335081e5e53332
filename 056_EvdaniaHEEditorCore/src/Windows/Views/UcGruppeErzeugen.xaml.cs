using System.Windows.Controls;

namespace Evdania.HE_Editor.Core.Windows.Views
{
    /// <summary>
    /// Interaction logic for UcGruppeErzeugen.xaml
    /// </summary>
    public partial class UcGruppeErzeugen : UserControl
    {
        /// <summary>
        /// Holds no logic of its own; the content comes entirely from the markup.
        /// </summary>
        public UcGruppeErzeugen()
        {
            InitializeComponent();
        }
    }
}
