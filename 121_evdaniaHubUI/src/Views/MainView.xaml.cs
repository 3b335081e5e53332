/*
 * Code-behind for the main window. It binds a new MainViewModel, registers the window as the
 * application's main window and places it in a corner of the work area chosen by the taskbar's
 * side. Closing the window hides it, unless the App reports that it is shutting down.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Markup;
using evdania.Hub.UI.Util;
using evdania.Hub.UI.ViewModels;
using Serilog;

namespace evdania.Hub.UI.Views;

public partial class MainView
{
    public MainView()
    {
        Log.Debug("Creating MainView");
        this.InitializeComponent();
        Log.Verbose("Initialized MainView");

        // Gives XAML bindings and formatting the current UI culture instead of WPF's en-US
        // default.
        Language = XmlLanguage.GetLanguage(CultureInfo.CurrentUICulture.IetfLanguageTag);

        var viewModel = new MainViewModel(this);
        DataContext = viewModel;
        Application.Current.MainWindow = this;

        PlaceWindowByTaskbarLocation();

        Loaded += (_, _) => { Log.Debug("Loaded MainView"); };
        Closing += MainView_Closing;
    }

    /// <summary>
    /// This hides the base method rather than overriding it, so a call made through a Window
    /// reference skips the logging here.
    /// </summary>
    new public void Show()
    {
        Log.Debug("Showing MainView");
        base.Show();
    }

    public new bool? ShowDialog()
    {
        Log.Verbose("Showing MainView as dialog");
        return base.ShowDialog();
    }

    private void MainView_Closing(object sender, CancelEventArgs e)
    {
        if (((App)Application.Current).IsShutdown)
        {
            Log.Debug("App is shutting down. Not hiding MainView");
        }
        else
        {
            Log.Debug("Sender for closing event: {Sender} ", sender);
            // Cancelling keeps the window object and its view model alive, so it can be shown
            // again later.
            e.Cancel = true; // Cancel the closing event
            Visibility = Visibility.Hidden; // Hide instead of close
            Log.Verbose("Setting Visibility of MainView to {Visibility}", Visibility);
        }
    }

    /// <summary>
    /// Uses the work area, which excludes the taskbar. With a 1920×1040 work area at origin and a
    /// 400×600 window, bottom is 440 and right is 1520. A top taskbar puts the window top-right, a
    /// left taskbar bottom-left, and a bottom or right taskbar bottom-right; any other result
    /// leaves the position unchanged.
    /// </summary>
    private void PlaceWindowByTaskbarLocation()
    {
        double top = SystemParameters.WorkArea.Top;
        double bottom = SystemParameters.WorkArea.Height - Height;

        double left = SystemParameters.WorkArea.Left;
        double right = SystemParameters.WorkArea.Width - Width;

        // Set the window position
        switch (TaskbarLocator.GetTaskBarLocation())
        {
            case TaskbarLocator.TaskBarLocation.Top:
                Top = top;
                Left = right;
                break;
            case TaskbarLocator.TaskBarLocation.Bottom:
                Top = bottom;
                Left = right;
                break;
            case TaskbarLocator.TaskBarLocation.Left:
                Top = bottom;
                Left = left;
                break;
            case TaskbarLocator.TaskBarLocation.Right:
                Top = bottom;
                Left = right;
                break;
        }

        Log.Verbose("Place MainView position by taskbar location");
    }
}
