/*
 * Code-behind for the assistant window; the constructor only loads the XAML, and the view model
 * and commands are attached from outside.
 */
using Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung.ViewModels;
using System.Windows;

namespace Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung.Views
{
    /// <summary>
    /// Interaktionslogik für WndAssistentRisikoklassenZuordnung.xaml
    /// </summary>
    public partial class WndAssistentRisikoklassenZuordnung : Window
    {
        public WndAssistentRisikoklassenZuordnung()
        {
            InitializeComponent();
        }
    }
}
