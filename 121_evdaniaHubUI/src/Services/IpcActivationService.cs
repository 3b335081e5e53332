/*
 * Enforces a single running instance through a named mutex and lets instances signal each other
 * through two named semaphores. IsFirstInstance takes the mutex. If another process already holds
 * it, IsFirstInstance wakes that process's activation listener and returns false. Otherwise it
 * starts a background loop that shows and activates the main window on each signal, plus a
 * one-shot listener that shuts the app down on a close signal. SendCloseRequest is the sending
 * side of that close signal.
 */
using System;
using System.Net.Mime;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using evdania.Hub.UI.ViewModels;
using Serilog;

namespace evdania.Hub.UI.Services;

public class IpcActivationService
{
    /// <summary>
    /// Static so that SkipCheck, which is static, can set it before any instance exists;
    /// IsFirstInstance clears it once it owns the mutex.
    /// </summary>
    private static bool _skipCheck;
    private readonly bool _running = true;

    public void SendCloseRequest()
    {
        try
        {
            // TryOpenExisting succeeds only while some instance has created this semaphore in
            // WaitForCloseRequest, so with no running instance only a warning is logged.
            if (Semaphore.TryOpenExisting("evdania.Hub.UI.CloseRequest", out var closeSemaphore))
            {
                closeSemaphore.Release();
                Log.Logger.Information("Sent close request to other instances");
            }
            else
            {
                Log.Logger.Warning("Could not find other instances");
            }
        }
        catch (Exception ex)
        {
            Log.Logger.Error(ex, "Could not send close request");
        }
    }

    private void WaitForCloseRequest()
    {
        Task.Run(() =>
        {
            // Count starts at 0, so WaitOne blocks until SendCloseRequest releases it; the wait
            // happens once, so a single signal ends this instance.
            var closeSemaphore = new Semaphore(0, 1, "evdania.Hub.UI.CloseRequest");
            closeSemaphore.WaitOne();
            Log.Logger.Warning("Got close signal from semaphore");

            // Runs on the UI thread, where the window and view model live; without a MainViewModel
            // as DataContext the process is ended with exit code 0.
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (Application.Current.MainWindow?.DataContext is MainViewModel viewModel)
                {
                    viewModel.ExitApplication();
                }
                else
                {
                    Log.Logger.Warning("Could not get ViewModel");
                    Environment.Exit(0);
                }
            });
        });
    }

    public bool IsFirstInstance()
    {
        Mutex mutex;
        while (true)
        {
            // The name is the entry assembly name, so copies of the same executable compete for
            // it; initiallyOwned true makes this thread the owner when createdNew is true.
            mutex = new Mutex(true, Assembly.GetEntryAssembly()?.GetName().Name, out var createdNew);
            if (createdNew)
            {
                _skipCheck = false;
                break;
            }

            mutex.Dispose();

            // After SkipCheck, failed attempts are retried once a second until the old process
            // releases the mutex, instead of deferring to it.
            if (!_skipCheck)
            {
                Log.Information("An instance of the application is already running");
                ActivateOtherInstance();
                return false;
            }

            Thread.Sleep(1000);
            Log.Logger.Debug("Creating mutex after file restart");
        }

        Task.Run(() =>
        {
            Log.Logger.Debug("Start waiting for activation messages");
            // Maximum count 1 collapses repeated activation signals into one pending wake-up; a
            // further Release in ActivateOtherInstance throws SemaphoreFullException.
            var activationSemaphore = new Semaphore(0, 1, "evdania.Hub.UI.Services.IpcActivationService");
            while (_running)
            {
                activationSemaphore.WaitOne();
                Log.Logger.Debug("Activated from other instance");
                Application.Current.Dispatcher.Invoke(() =>
                {
                    Application.Current.MainWindow?.Dispatcher.Invoke(() =>
                    {
                        Application.Current.MainWindow.Visibility = Visibility.Visible;
                        Application.Current.MainWindow.Activate();
                    });
                });
            }
            mutex.Dispose();
            activationSemaphore.Dispose();
        });

        // The close listener is started only in the instance that owns the mutex, so only that
        // instance answers SendCloseRequest.
        WaitForCloseRequest();
        return true;
    }

    private void ActivateOtherInstance()
    {
        if (Semaphore.TryOpenExisting("evdania.Hub.UI.Services.IpcActivationService", out var activationSemaphore))
        {
            Log.Logger.Debug("Sending message to other instance");
            try
            {
                activationSemaphore.Release();
            }
            catch (SemaphoreFullException)
            {
                Log.Logger.Debug("Activation already pending in other instance");
            }
        }
        else
        {
            Log.Logger.Debug("No other instance found");
        }
    }

    /// <summary>
    /// Makes the next IsFirstInstance wait for the mutex instead of returning false, and the flag
    /// is cleared once the mutex is taken.
    /// </summary>
    public static void SkipCheck()
    {
        _skipCheck = true;
    }
}
