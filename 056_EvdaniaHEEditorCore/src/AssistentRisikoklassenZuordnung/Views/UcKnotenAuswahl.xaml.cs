/*
 * Code-behind for the node-selection user control; the constructor only loads the XAML markup
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung.Views
{
    /// <summary>
    /// Interaktionslogik für UcKnotenAuswahl.xaml
    /// </summary>
    public partial class UcKnotenAuswahl : UserControl
    {
        public UcKnotenAuswahl()
        {
            InitializeComponent();
        }
    }
}
