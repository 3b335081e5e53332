/*
 * View model for a rain raster animation window. It binds the shared animation `Instance`'s rain
 * data, frame rate and current time, and wraps its navigation operations in commands. The
 * constructor subscribes to the animation's `TimeStep` event and copies each step's time into
 * `CurrentTime`, so the view follows playback. `Dispose` removes that handler and must be called,
 * or the shared instance keeps a reference to this object. The play/pause button text also serves
 * as the play-state record, and `Stop` closes the window through `CloseAction` after stopping the
 * animation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using static Evdania.Extran.Data.DataObjects.RegenrasterRepository;
using Evdania.HE_Editor.Core.Properties;
using Evdania.HE_Editor.Core.Windows.ViewModels;
using static Evdania.HE_Editor.Core.RegenrasterAnimation.RegenrasterAnimation;

namespace Evdania.HE_Editor.Core.RegenrasterAnimation.ViewModels
{
    internal class RainRasterAnimationControlViewModel : INotifyPropertyChanged, IDisposable
    {
        private const string PlayButtonText = "⏵\uFE0E";
        private const string PauseButtonText = "⏸\uFE0E";

        /// <summary>
        /// Null until a time-step event or a binding assigns it.
        /// </summary>
        private DateTime? _currentTime;

        /// <summary>
        /// Callback to be called to close this window
        /// </summary>
        public Action CloseAction { get; set; }

        private void Close()
        {
            // Null-conditional, so a close requested before any callback is assigned does nothing.
            CloseAction?.Invoke();
        }

        /// <summary>
        /// Reads through to the shared animation on every get and raises no change notification of
        /// its own.
        /// </summary>
        public List<RainData> Data => Instance.AllRainData;

        public DateTime? CurrentTime
        {
            get => _currentTime;
            set
            {
                _currentTime = value;
                OnPropertyChanged();
            }
        }

        private string _playPauseButtonText = PlayButtonText;
        public string PlayPauseButtonText
        {
            get => _playPauseButtonText;
            set
            {
                _playPauseButtonText = value;
                OnPropertyChanged();
            }
        }

        private string _playPauseButtonTooltip = ResourcesWpf.PlayButtonTooltip;
        public string PlayPauseButtonTooltip
        {
            get => _playPauseButtonTooltip;
            set
            {
                _playPauseButtonTooltip = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The value lives on the shared animation, not in this object, so notification is raised
        /// only for this view model's bindings.
        /// </summary>
        public int FramesPerSecond
        {
            get => Instance.FramesPerSecond;
            set
            {
                Instance.FramesPerSecond = value;
                OnPropertyChanged();
            }
        }

        public ICommand SkipToBeginCommand
        {
            get
            {
                // Each get builds a new `RelayCommand`, and its can-execute delegate reads the
                // animation's flag at the moment it is queried.
                return new RelayCommand(
                    p => Instance.CanSkipToBegin,
                    win => Instance.SkipToBegin());
            }
        }

        public ICommand SkipToFirstRainCommand
        {
            get
            {
                return new RelayCommand(
                    p => Instance.CanSkipToFirstRain,
                    win => Instance.SkipToFirstRain());
            }
        }

        public ICommand StepForwardCommand
        {
            get
            {
                return new RelayCommand(
                    p => Instance.CanStepForward,
                    win => Instance.StepForward());
            }
        }

        public ICommand StepBackwardCommand
        {
            get
            {
                return new RelayCommand(
                    p => Instance.CanStepBackward,
                    win => Instance.StepBackward());
            }
        }

        public ICommand PlayPauseCommand
        {
            get
            {
                // Always executable, because toggling only flips between resuming and pausing.
                return new RelayCommand(
                    p => true,
                    win => TogglePlayPause());
            }
        }

        public ICommand StopCommand
        {
            get
            {
                return new RelayCommand(
                    p => Instance.CanStop,
                    win => Stop());
            }
        }

        public ICommand ChartClickCommand
        {
            get
            {
                // The command parameter is unboxed to `DateTime`, so the chart must pass a
                // `DateTime`; a null parameter throws on the cast.
                return new RelayCommand(
                    dt => Instance.SkipToTime((DateTime) dt));
            }
        }

        public RainRasterAnimationControlViewModel()
        {
            // Paired with the unsubscribe in `Dispose`, because the animation instance is shared
            // beyond this view model's lifetime.
            Instance.TimeStep += Instance_TimeStep;
        }

        private void TogglePlayPause()
        {
            // Starting from the initial play symbol, the first toggle shows the pause symbol and
            // pause tooltip, then resumes the animation; the next toggle restores the play symbol
            // and pauses.
            if (PlayPauseButtonText == PlayButtonText)
            {
                PlayPauseButtonText = PauseButtonText;
                PlayPauseButtonTooltip = ResourcesWpf.PauseButtonTooltip;
                Play();
            }
            else
            {
                PlayPauseButtonText = PlayButtonText;
                PlayPauseButtonTooltip = ResourcesWpf.PlayButtonTooltip;
                Pause();
            }
        }

        private void Play()
        {
            Instance.ResumeAnimation();
        }

        private void Instance_TimeStep(object sender, RasterAnimationTimeStepEventArgs e)
        {
            CurrentTime = e.Time;
        }

        private void Pause()
        {
            Instance.PauseAnimation();
        }

        private void Stop()
        {
            // Checked again here because executing a command does not itself enforce `CanExecute`;
            // the window closes only when a stop actually happened.
            if (Instance.CanStop)
            {
                Instance.StopAnimation();
                Close();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Assigns and notifies only when the value differs under the type's default equality, and
        /// returns whether it changed.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        public void Dispose()
        {
            // Detaches from the shared animation so later time steps no longer update this view
            // model.
            Instance.TimeStep -= Instance_TimeStep;
        }
    }
}
