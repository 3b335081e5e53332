/*
 * Application startup parses the command-line arguments, sets the UI culture, WPF language and
 * help file path, and then chooses between two paths. When both a model path and a parameter set
 * are supplied, a simulation is started directly without the start window. Otherwise the start
 * window is shown. Unhandled dispatcher exceptions are logged and displayed. The exit code reports
 * 1 while SimulationNotFinished is still true. UIServices shows a wait cursor until the dispatcher
 * next becomes idle.
 */
using System;
using System.IO;
using System.Reflection;
using System.Timers;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Gui.Controls;
using BelsaRix.ViewModels;
using BelsaRix.Views;

using Point = System.Windows.Point;

namespace BelsaRix;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public partial class App : Application
{
    /// <summary>
    /// Starts true, so the app exits with code 1 unless this flag has been cleared by the time the
    /// app exits.
    /// </summary>
    public static bool SimulationNotFinished = true;

    private void App_OnStartup(object sender, StartupEventArgs e)
    {
        EvdaniaSystem.MessageReceiver = new MessageBoxMessageReceiver();
        LoggerForExtran2D.InitLogForExtran2DSimulation();
        HelperClassBase.StartupPath = System.Windows.Forms.Application.StartupPath;

        string cultureParameter;
        string modelDbPath;
        string paramset;
        // Each output stays null when its flag is absent.
        HandleArgs(e.Args, out cultureParameter, out modelDbPath, out paramset);

        string helpFileName = "hystemextran{0}.chm";
        // Only "en" switches the UI culture and selects "hystemextran.en.chm"; any other or
        // missing value keeps the current culture and uses "hystemextran.chm".
        if (cultureParameter == "en")
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureParameter);
            helpFileName = string.Format(helpFileName, ".en");
        }
        else
        {
            helpFileName = string.Format(helpFileName, string.Empty);
        }

        // Makes WPF bindings format numbers and dates with the current culture instead of the
        // en-US default. It uses CurrentCulture, not the UI culture set above.
        FrameworkElement.LanguageProperty.OverrideMetadata(
            typeof(FrameworkElement),
            new FrameworkPropertyMetadata(
                XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));

        EvdaniaHelp.HelpFile = Path.Combine(Path.GetDirectoryName(Assembly.GetAssembly(typeof(App)).Location), helpFileName);

        // Both values must be non-empty to bypass the start window; a single one is ignored.
        if (!string.IsNullOrEmpty(modelDbPath) && !string.IsNullOrEmpty(paramset))
        {
            var vm = new SimulationViewmodel()
            {
                ModelDbPath = modelDbPath,
                ParametersatzAusgewaehlt = paramset,
            };

            vm.StartSimulation();

            return;
        }

        new MainWindow().Show();
    }

    private void HandleArgs(string[] args, out string lang, out string modelDbPath, out string param)
    {
        lang = null;
        modelDbPath = null;
        param = null;

        string currentParam = string.Empty;
        foreach (var arg in args)
        {
            // A "--" argument selects which output the following values go to; a later value for
            // the same flag overwrites the earlier one.
            if (arg.StartsWith("--"))
            {
                currentParam = arg;
                continue;
            }

            if (currentParam == "--lang")
            {
                lang = arg;
                continue;
            }

            if (currentParam == "--modelDbPath")
            {
                modelDbPath = arg;
                continue;
            }

            if (currentParam == "--param")
            {
                param = arg;
                continue;
            }

            // A value given before any flag, or after an unrecognised flag, throws with that
            // flag's text (empty if no flag was given).
            throw new NotImplementedException(currentParam);
        }
    }

    private void App_OnDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
    {
        LoggerForExtran2D.Log(e.Exception.ToString());
        // Handled is left false, so WPF still treats the exception as unhandled after the message
        // box is closed.
        MessageBox.Show(e.Exception.ToString());
    }

    private void App_OnExit(object sender, ExitEventArgs e)
    {
        if (SimulationNotFinished)
        {
            e.ApplicationExitCode = 1;
        }
    }
}

/// <summary>Class for static, global helper methods in conjunction with the UI.</summary>
public static class UIServices
{
    /// <summary>
    /// Guards against setting the cursor or creating a timer again while a busy state is already
    /// pending.
    /// </summary>
    private static bool IsBusy;

    public static void SetBusyState()
    {
        SetBusyState(true);
    }

    private static void SetBusyState(bool busy)
    {
        if (busy != IsBusy)
        {
            IsBusy = busy;
            Mouse.OverrideCursor = busy ? Cursors.Wait : null;

            if (IsBusy)
            {
                // This constructor starts the timer immediately, and it ticks only at
                // ApplicationIdle priority. As a result, the wait cursor stays until all
                // higher-priority dispatcher work queued after the call has run.
                new System.Windows.Threading.DispatcherTimer(TimeSpan.FromSeconds(0), System.Windows.Threading.DispatcherPriority.ApplicationIdle, dispatcherTimer_Tick, Application.Current.Dispatcher);
            }
        }
    }

    private static void dispatcherTimer_Tick(object sender, EventArgs e)
    {
        var dispatcherTimer = sender as System.Windows.Threading.DispatcherTimer;

        if (dispatcherTimer != null)
        {
            // Clears the busy state on the first idle tick and stops the timer so it fires only
            // once.
            SetBusyState(false);
            dispatcherTimer.Stop();
        }
    }
}
