/*
 * View model of the selection window: it exposes the program list, the selected and the standard
 * program, close-button images and three commands. Changing SelectedProgram raises notifications
 * for every property derived from it so bindings re-read them. StandardProgram clears the flag on
 * the previous item and sets it on the new one. The set-as-standard command updates the view and
 * saves the nickname through Config.SetStart, and the start command hands the selected program to
 * StartGips.
 */
using Gips.Start.Properties;
using Evdania.Gui.Controls;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Gips.Start.ViewModel
{
    public class MainWindowViewModel : INotifyPropertyChanged
    {
        private Uri closeImage;
        private ProgramToStart selectedProgram;
        private ProgramToStart standardProgram;
        private RelayCommand StarteCommand, SetAsStandardCommand, HilfeCommand;
        private Uri baseUri;

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propName = "")
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }

        public Uri CloseImage
        {
            get => this.closeImage;
            set
            {
                this.closeImage = value;
                this.OnPropertyChanged(nameof(CloseImage));
            }
        }

        /// <summary>
        /// Each access builds a new Uri against the base URI given to the constructor.
        /// </summary>
        public Uri ImageXGrey => new Uri(this.baseUri, @"/gips;component/Images/Xgrey.png");
        public Uri ImageXBlack => new Uri(this.baseUri, @"/gips;component/Images/Xblack.png");
        public Uri ImageXRed => new Uri(this.baseUri, @"/gips;component/Images/Xred.png");
        public ObservableCollection<ProgramToStart> ProgramsToStart { get; set; }

        private string VersionText
        {
            get
            {
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                return $"{version.Major}.{version.Minor}";
            }
        }

        public string MainWindowTitle => @"GIPS " + VersionText + " - " + Gips.Start.Properties.Resources.MainWindowTitle;

        public string StartButtonText => Gips.Start.Properties.Resources.StartButtonText;

        /// <summary>
        /// Same collection as ProgramsToStart.
        /// </summary>
        public ObservableCollection<ProgramToStart> PossibleProgramsToStart => ProgramsToStart;

        public ProgramToStart SelectedProgram
        {
            get => selectedProgram;
            set
            {
                // Notifies the derived flags and both command properties, so bindings re-read
                // which actions apply to the new selection.
                selectedProgram = value;
                OnPropertyChanged("SelectedProgram");
                OnPropertyChanged("IsStartable");
                OnPropertyChanged("CanSetAsStandard");
                OnPropertyChanged("SetAsStartCommand");
                OnPropertyChanged("StartCommand");
            }
        }

        public ProgramToStart StandardProgram
        {
            get => standardProgram;
            set
            {
                // Assigning the same item again does nothing; otherwise the previous item loses
                // its IsStandard flag before the new one gets it, and the four dependent display
                // properties are notified.
                if (this.standardProgram != value)
                {
                    if (this.standardProgram != null)
                        this.standardProgram.IsStandard = false;
                    this.standardProgram = value;
                    this.standardProgram.IsStandard= true;
                    OnPropertyChanged("StandardProgram");
                    OnPropertyChanged("StandardProgramName");
                    OnPropertyChanged("StandardText");
                    OnPropertyChanged("StandardProgramForeground");
                }
            }
        }

        /// <summary>
        /// Falls back to a resource text when no standard is set.
        /// </summary>
        public string StandardProgramName => StandardProgram?.Name ?? Gips.Start.Properties.Resources.NichtGesetzt;

        /// <summary>
        /// The "x.x" placeholder in the resource text is replaced by the major.minor version, e.g.
        /// "3.1".
        /// </summary>
        public string StandardText => Gips.Start.Properties.Resources.HinweisText.Replace("x.x",VersionText);

        /// <summary>
        /// Black with no standard, IndianRed when the standard's nickname starts with "BRX",
        /// otherwise DarkBlue.
        /// </summary>
        public Brush StandardProgramForeground => StandardProgram != null ? StandardProgram?.IsBRX??false ? Brushes.IndianRed : Brushes.DarkBlue : Brushes.Black;

        public bool IsStartable => SelectedProgram != null ? SelectedProgram.IsStartable : false;
        /// <summary>
        /// Mirrors the canExecute rule of the set-as-standard command.
        /// </summary>
        public bool CanSetAsStandard => SelectedProgram != null ? SelectedProgram.IsStartable && !SelectedProgram.IsStandard : false;

        public ICommand SetAsStartCommand => this.SetAsStandardCommand;

        public ICommand StartCommand => StarteCommand;

        public ICommand HelpCommand => HilfeCommand;

        public string HelpTooltip => Gips.Start.Properties.Resources.Hilfe;

        public static void StartProgram(ProgramToStart program)
        {
            var starter = new StartGips(program);
            starter.Run();
        }

        public static void ShowHelp()
        {
            string exePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // Keeps the folder of the executing assembly with its trailing backslash, e.g.
            // C:\App\x.exe gives C:\App\, where the help file is expected.
            exePath = exePath.Substring(0, exePath.LastIndexOf('\\')+1);
            EvdaniaHelp.HelpFile = exePath + "Gips.chm";
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsCADProgrammSetzen);
        }

        public MainWindowViewModel(Uri baseUri)
        {
            // baseUri is set first because ImageXBlack, read on the next line, is resolved against
            // it.
            this.baseUri = baseUri;
            this.CloseImage = ImageXBlack;
            this.StarteCommand = new RelayCommand((canExecute) => SelectedProgram?.IsStartable??false,
                (execute) =>
                {
                    var starter = new StartGips(this.SelectedProgram);
                    // Run closes the main window before launching and blocks until the program
                    // exits.
                    starter.Run();
                });
            this.SetAsStandardCommand = new RelayCommand((canExecute) => (SelectedProgram?.IsStartable??false) && SelectedProgram?.IsStandard == false,
                (execute) =>
                {
                    this.StandardProgram = this.SelectedProgram;
                    // Persists the choice to the per-machine config so the next start without
                    // arguments uses it; canExecute requires a startable entry, which SetStart
                    // finds among the registered versions.
                    Program.m_config.SetStart(this.SelectedProgram.Nickname);
                });

            this.HilfeCommand = new RelayCommand( (canExecute) => true, 
                (execute) =>{
                    ShowHelp();
                });
        }
    }
}
