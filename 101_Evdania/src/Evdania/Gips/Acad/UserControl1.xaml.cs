using System.Windows;
using System.Windows.Controls;

namespace Evdania.Gips.Acad
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        public UserControl1()
        {
            // Loads the page's text, screenshot and layout from UserControl1.xaml.
            InitializeComponent();
        }
    }
}
