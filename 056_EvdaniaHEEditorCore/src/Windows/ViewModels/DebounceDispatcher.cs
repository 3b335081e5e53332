namespace Evdania.HE_Editor.Core.Windows.ViewModels
{
  using System;
  using System.Windows.Threading;

  /// <summary>
  /// Runs an action once, after a call to Debounce is followed by interval milliseconds with no
  /// further call.
  /// </summary>
  internal class DebounceDispatcher
  {
    private DispatcherTimer timer;
    private DateTime timerStarted { get; set; } = DateTime.UtcNow.AddYears(-1);

    /// <summary>
    /// interval is in milliseconds. param is passed to action as it is.
    /// </summary>
    public void Debounce(int interval, Action<object> action, object param = null,
    DispatcherPriority priority = DispatcherPriority.ApplicationIdle,
    Dispatcher disp = null)
    {
      // kill pending timer and pending ticks
      timer?.Stop();
      timer = null;

      if (disp == null)
      {
        // Uses the calling thread's dispatcher, so a call from the UI thread runs the action on
        // the UI thread.
        disp = Dispatcher.CurrentDispatcher;
      }

      // timer is recreated for each event and effectively
      // resets the timeout. Action only fires after timeout has fully
      // elapsed without other events firing in between
      timer = new DispatcherTimer(TimeSpan.FromMilliseconds(interval), priority, (s, e) =>
      {
        if (timer == null)
        {
          return;
        }

        timer?.Stop();
        // Cleared before the action runs, so one timer invokes the action at most once.
        timer = null;
        action.Invoke(param);

      }, disp);

      timer.Start();
    }
  }
}
