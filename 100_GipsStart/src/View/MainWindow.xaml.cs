/*
 * Code-behind of the selection window: it creates its view model with the window's base URI and
 * swaps the close-button image between black while active, red on hover and grey while inactive.
 * Pressing the text block drags the window, and pressing the close image closes it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Gips.Start.ViewModel;

namespace Gips.Start.View
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private MainWindowViewModel vm 
            => this.DataContext as MainWindowViewModel;

        public MainWindow():base()
        {
            this.InitializeComponent();
            // Program.ShowMainWindow reads this DataContext right after construction to fill in
            // the program list.
            this.DataContext = new MainWindowViewModel(BaseUriHelper.GetBaseUri(this));
            this.Deactivated += this.MainWindow_Deactivated;
            this.Activated += this.MainWindow_Activated;
        }

        private void MainWindow_Activated(object sender, EventArgs e)
        {
            (this.DataContext as MainWindowViewModel).CloseImage = vm.ImageXBlack;
        }

        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void ImgX_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void ImgX_MouseEnter(object sender, MouseEventArgs e)
        {
            vm.CloseImage = vm.ImageXRed;
        }

        private void ImgX_MouseLeave(object sender, MouseEventArgs e)
        {
            // On leaving the image, it goes back to black only while the window is active,
            // otherwise to grey.
            vm.CloseImage = this.IsActive ? vm.ImageXBlack : vm.ImageXGrey;
        }

        private void MainWindow_Deactivated(object sender, EventArgs e)
        {
            vm.CloseImage = vm.ImageXGrey;
        }
    }
}
