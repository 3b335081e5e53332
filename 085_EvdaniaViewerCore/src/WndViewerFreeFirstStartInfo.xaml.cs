/*
 * Window whose close button opens a contact web page and then closes the window.
 */
using System.Windows;
using System.Diagnostics;


namespace Evdania.Viewer.Core
{
  public partial class WndViewerFreeFirstStartInfo : Window
  {
    public WndViewerFreeFirstStartInfo()
    {
      InitializeComponent();
    }

    private void CloseButton_Click(object sender, RoutedEventArgs e)
    {
      // UseShellExecute lets the shell open the address in the default browser.
      ProcessStartInfo psi = new ProcessStartInfo { FileName = "https://vendor.example/de/kontakt/", UseShellExecute = true, };
      Process.Start(psi);
      Close();
    }
  }
}
