/*
 * Code-behind that only loads the XAML layout of the contact view.
 */
using System.Windows.Controls;

namespace evdania.Hub.UI.Views
{
    public partial class ContactView : UserControl
    {
        public ContactView()
        {
            InitializeComponent();
        }
    }
}
