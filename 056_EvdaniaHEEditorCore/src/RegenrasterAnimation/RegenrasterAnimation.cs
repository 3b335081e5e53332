/*
 * Plays rain raster data as a frame-by-frame map animation through one shared instance.
 * CreateRegenrasterAnimation resets all state, reads the repository interval and the per-time
 * maxima for the requested range, derives the frame count and the first rainy frame, shows frame
 * 0, opens the control window and then awaits a loop that advances frames while _isPlaying is set.
 * Pause, resume, step, skip and stop only change flags or _currentFrame. Every displayed frame
 * goes through UpdateMapWithFrame, which raises TimeStep and pushes the raster to the editor's map
 * view; frame i covers start + i·interval up to start + (i+1)·interval minutes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Interop;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.RegenrasterAnimation.ViewModels;
using Evdania.HE_Editor.Core.RegenrasterAnimation.Views;

namespace Evdania.HE_Editor.Core.RegenrasterAnimation;

internal class RegenrasterAnimation
{
    private RegenrasterAnimation()
    {
    }

    /// <summary>
    /// Filled by CreateRegenrasterAnimation from GetMaxValues and used there to derive _maxValue
    /// and _firstRain.
    /// </summary>
    public List<RegenrasterRepository.RainData> AllRainData { get; private set; }

    #region Singleton-instanz
    public static RegenrasterAnimation Instance
    {
        get;
    } = new RegenrasterAnimation();
    #endregion
    /// <summary>
    /// The loop reads this on every tick, so a change takes effect at the next delay; values of
    /// zero or below are treated as 1.
    /// </summary>
    public int FramesPerSecond { get; set; } = 2;

    /// <summary>
    /// Raised with the frame's start time before that frame's raster is fetched.
    /// </summary>
    public event EventHandler<RasterAnimationTimeStepEventArgs> TimeStep;

    internal class RasterAnimationTimeStepEventArgs
    {
        public DateTime Time { get; set; }
    }

    /// <summary>
    /// Closes the window, resets range and flags, and cancels the running loop's token, which makes
    /// its pending Task.Delay throw so the loop breaks.
    /// </summary>
    public void Clear()
    {
        RemoveAnimationControlWindow();
        _regenraster = null;
        _start = DateTime.MinValue;
        _end = DateTime.MinValue;
        _totalFrames = 0;
        _isPlaying = false;
        _isStopped = false;
        // The null check is needed because Clear also runs before the first animation, when no
        // loop and no token source exist yet.
        if (_cancellationTokenSource != null)
        {
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();
            _cancellationTokenSource = null;
        }
    }

    /// <summary>
    /// Manual stepping is allowed only while paused and not stopped, and the bounds keep
    /// _currentFrame within 0.._totalFrames-1.
    /// </summary>
    public bool CanStepForward => !_isPlaying && !_isStopped && _currentFrame < _totalFrames - 1;
    public bool CanStepBackward => !_isPlaying && !_isStopped && _currentFrame > 0;
    public bool CanSkipToBegin => !_isStopped && _currentFrame > 0;
    public bool CanStop => !_isStopped;
    /// <summary>
    /// _firstRain is -1 when no time step in the range has rain, which disables this and
    /// SkipToTime.
    /// </summary>
    public bool CanSkipToFirstRain => !_isStopped && _firstRain >= 0;

    // Start the regenraster animation
    public async Task CreateRegenrasterAnimation(RegenrasterDO regenraster, DateTime start, DateTime end)
    {
        // An empty or reversed range would give zero or negative frames, so it is rejected before
        // any state is touched.
        if (end <= start)
            throw new ArgumentException(Properties.Resources
                .RegenrasterEndeMussSpaeterAlsStartSein);

        // The wait cursor covers only data loading; the window is shown and the loop awaited after
        // it is released.
        using (new WaitCursorHelper())
        {
            Clear();
            _regenraster = regenraster;
            _interval = _regenraster.GetRepo().Interval;
            _start = start;
            _end = end;
            AllRainData = _regenraster.GetMaxValues(_start, _end);
            // If GetMaxValues returns an empty list, Max throws InvalidOperationException.
            _maxValue = AllRainData.Max(data => data.MaxRain);
            // find the first frame with rain
            var firstRain = AllRainData.OrderBy(data => data.Time).FirstOrDefault(data => data.MaxRain > 0);
            // Example: start 10:00, interval 5, first rain at 10:17 gives 17 / 5 = 3, the frame
            // covering 10:15 to 10:20.
            _firstRain = firstRain?.Time != null ? (int)(firstRain.Time.Value - _start).TotalMinutes / _interval : -1;
            // Example: 10:00 to 12:00 at interval 5 gives 120 / 5 = 24 frames; 10:00 to 12:02
            // gives 24.4, truncated to 24, so a partial last interval gets no frame.
            _totalFrames = (int)((_end - _start).TotalMinutes / _interval);
            // Shows frame 0 on the map before the control window appears.
            SkipToBegin();
        }

        // The returned task completes only when the loop ends, so the caller's await lasts as long
        // as the animation.
        ShowAnimationControlWindow();

        // start the animation
        await StartAnimationAsync();
    }

    /// <summary>
    /// The fields are nulled so that repeated calls do nothing.
    /// </summary>
    private void RemoveAnimationControlWindow()
    {
        if (_view != null)
        {
            _view.Close();
            _view = null;
        }

        if (_viewModel != null)
        {
            _viewModel.Dispose();
            _viewModel = null;
        }
    }

    private void ShowAnimationControlWindow()
    {
        _viewModel = new RainRasterAnimationControlViewModel();
        _view = new RainRasterAnimationControlWindow(_viewModel);
        // WindowInteropHelper lets the WPF window take the WinForms main form's handle as owner;
        // without a form implementing IFrmEditorMain the window is shown unowned.
        var hwndSource = new WindowInteropHelper(_view);

        var mainView = System.Windows.Forms.Application.OpenForms.OfType<IFrmEditorMain>().FirstOrDefault();
        if (mainView is System.Windows.Forms.Form form) hwndSource.Owner = form.Handle;
        _view.Show();
    }

    // Start the animation
    private async Task StartAnimationAsync()
    {
        // Each run gets a fresh token source, which Clear cancels and disposes.
        _cancellationTokenSource = new System.Threading.CancellationTokenSource();
        // The loop starts paused at frame 0; ResumeAnimation sets _isPlaying to begin playback.
        _isPlaying = false;
        _isStopped = false;
        _currentFrame = 0;
        await StartAnimationAsync(_cancellationTokenSource.Token);
    }


    // Pause the animation
    public void PauseAnimation()
    {
        _isPlaying = false;
    }

    // Resume the animation
    public void ResumeAnimation()
    {
        _isPlaying = true;
    }

    public void StopAnimation()
    {
        RemoveRainRasterAnimationLayer();
        // Setting _isStopped ends the loop at its next check and disables every Can* property;
        // only a new CreateRegenrasterAnimation call restarts the animation.
        _isStopped = true;
        _currentFrame = 0;
    }
    public void StepForward()
    {
        if (CanStepForward)
        {
            _currentFrame++;
            UpdateMapWithFrame(_currentFrame);
        }
    }
    public void SkipToBegin()
    {
        _currentFrame = 0;
        UpdateMapWithFrame(_currentFrame);
    }

    public void SkipToFirstRain()
    {
        if (CanSkipToFirstRain)
        {
            _currentFrame = _firstRain;
            UpdateMapWithFrame(_currentFrame);
        }
    }

    public void SkipToTime(DateTime dt)
    {
        // Uses the same guard as SkipToFirstRain, so seeking does nothing when stopped or when the
        // range has no rain.
        if (CanSkipToFirstRain)
        {
            var frame = GetFrameForTime(dt);
            if (frame == -1) return;
            _currentFrame = frame;
            UpdateMapWithFrame(_currentFrame);
        }
    }

    private int GetFrameForTime(DateTime time)
    {
        // The end time itself still maps to a frame, namely the last loop frame, _totalFrames - 1.
        if (time < _start || time > _end) return -1;
        // Example: start 10:00, end 12:00, interval 5: 10:07 gives 1, while 12:00 gives 24 and is
        // clamped to 23.
        return Math.Min((int)((time - _start).TotalMinutes / _interval), _totalFrames - 1);
    }

    public void StepBackward()
    {
        if (CanStepBackward)
        {
            _currentFrame--;
            UpdateMapWithFrame(_currentFrame);
        }
    }
    // Run the animation loop until it is stopped or canceled
    private async Task StartAnimationAsync(System.Threading.CancellationToken cancellationToken)
    {
        // While paused the loop keeps waiting one delay per tick and rechecks the flags, so stop
        // and cancel are noticed within one interval.
        while (!_isStopped && !cancellationToken.IsCancellationRequested)
        {
            // The frame is shown before advancing, so after a tick _currentFrame already points at
            // the next frame; past the last frame it wraps to 0.
            if (_isPlaying)
            {
                // Update the map with the current frame
                UpdateMapWithFrame(_currentFrame);

                // Move to the next frame
                if (_currentFrame == _totalFrames - 1)
                {
                    _currentFrame = 0;
                }
                else
                {
                    _currentFrame++;
                }
            }

            try
            {
                // Calculate the interval between frames
                var framesPerSecond = FramesPerSecond > 0 ? FramesPerSecond : 1;
                // Integer division, so 3 frames per second gives 333 ms.
                var interval = 1000 / framesPerSecond;
                // Wait for the specified interval or until the task is canceled
                await Task.Delay(interval, cancellationToken);
            }
            catch (TaskCanceledException)
            {
                // If the task is canceled, break out of the loop
                break;
            }
        }
    }

    private RainRasterAnimationControlWindow _view;

    // Updates the map with the given frame index
    private void UpdateMapWithFrame(int frame)
    {
        // Example: frame 3 at interval 5 covers start + 15 to start + 20 minutes.
        var start = _start.AddMinutes(frame * _interval);
        var end = start.AddMinutes(_interval);
        TimeStep?.Invoke(this, new RasterAnimationTimeStepEventArgs { Time = start });
        var raster = _regenraster.GetEvdaniaRaster(start, end);
        // Without a map view the layer update is skipped, but TimeStep is still raised and the
        // raster still fetched.
        var mapFrame = (EditorManager.Manager.NetzansichtOwner?.GetView() as IEditorView);
        var title = $"{start}";
        // The same maximum from the whole range is passed for every frame.
        mapFrame?.SetRainRasterAnimationLayer(raster, title, .5f, _maxValue);
        if (mapFrame != null) mapFrame.Regenraster = _regenraster;
    }

    private void RemoveRainRasterAnimationLayer()
    {
        var mapFrame = (EditorManager.Manager.NetzansichtOwner?.GetView() as IEditorView);
        mapFrame?.RemoveRainRasterLayer();
    }

    private RainRasterAnimationControlViewModel _viewModel;
    private System.Threading.CancellationTokenSource _cancellationTokenSource;
    private RegenrasterDO _regenraster;
    private DateTime _start;
    private DateTime _end;
    private int _totalFrames;
    private int _currentFrame;
    private bool _isPlaying;
    private bool _isStopped;
    private double _maxValue;
    private int _interval;
    private int _firstRain = -1;
}
