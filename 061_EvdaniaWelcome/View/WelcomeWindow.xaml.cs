using System.Windows;
using System.Windows.Input;
using Evdania.Welcome.ViewModel;

namespace Evdania.Welcome
{
    /// <summary>
    /// The welcome window: shows the features of a definition one by one (written from its view
    /// model, which takes the window's rich text box and media element).
    /// </summary>
    public partial class WelcomeWindow : Window
    {
        public WelcomeWindow(WelcomeWindowDefinition definition)
        {
            InitializeComponent();
            ViewModel = new WelcomeWindowViewModel(this, definition);
            DataContext = ViewModel;
        }

        public WelcomeWindowViewModel ViewModel { get; }

        private void CloseImage_MouseEnter(object sender, MouseEventArgs e) => ViewModel.CloseImage = ViewModel.ImageXRed;

        private void CloseImage_MouseLeave(object sender, MouseEventArgs e) => ViewModel.CloseImage = ViewModel.ImageXDarkGrey;

        private void CloseImage_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) => Close();

        private void MediaElement_MediaEnded(object sender, RoutedEventArgs e)
        {
            mediaElement.Position = System.TimeSpan.Zero;
            ViewModel.RestartVideo();
        }
    }
}
