// Missing from the first commit: the window of the WPF wizards (see AssistentView.xaml).
namespace Evdania.HE_Editor.Core
{
    public partial class AssistentView
    {
        public AssistentView()
        {
            InitializeComponent();
        }
    }
}
