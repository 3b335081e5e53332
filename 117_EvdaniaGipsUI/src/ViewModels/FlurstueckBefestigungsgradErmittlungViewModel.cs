/*
 * Holds the options of a parcel dialog and closes the hosting window itself. Three mutually
 * exclusive selection modes (all, network plan, group) are stored in one private enum and exposed
 * as three bool properties for radio buttons. Changing the mode or HasAuswahl re-raises the
 * dependent properties, including a status colour. OK runs Check on the runoff parameter choices
 * and the mode-specific requirements, then either closes the window with DialogResult true or
 * shows a message box; Cancel closes with false. The Window property must be assigned before
 * either command fires.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using Evdania.Gips.UI.Properties;

namespace Evdania.Gips.UI.ViewModels
{
    /// <summary>
    /// Represents the ViewModel for determining the degree of surface sealing on land parcels.
    /// </summary>
    public class FlurstueckBefestigungsgradErmittlungViewModel : INotifyPropertyChanged
    {
        #region Inner Types

        /// <summary>
        /// Backs the three radio-button properties; its default value Alle means a new instance
        /// starts in "all" mode.
        /// </summary>
        private enum eAuswahlTyp
        {
            Alle,
            Netzplan,
            Gruppe
        }

        #endregion Inner Types

        #region Fields

        /// <summary>
        /// Written only by the AuswahlTyp setter, so every mode notification flows through that
        /// setter.
        /// </summary>
        private eAuswahlTyp _auswahlTyp;
        private System.Collections.ObjectModel.ObservableCollection<string> _gruppenNanmen = new System.Collections.ObjectModel.ObservableCollection<string>();
        private string _gruppenNameSelected;        
        private string _abflussparameterBefestigtSelected;
        private string _abflussparameterUnbefestigtSelected;
        /// <summary>
        /// Both feature flags and the overwrite option start checked.
        /// </summary>
        private bool _gebaeude = true;
        private bool _strassen = true;
        private bool _flaechenaufteilungUeberschreiben = true;
        private bool _hasAuswahl;
        private System.Collections.ObjectModel.ObservableCollection<string> _abflussparameterNamen = new System.Collections.ObjectModel.ObservableCollection<string>();

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a default instance of the <see cref="FlurstueckBefestigungsgradErmittlungViewModel"/> class.
        /// </summary>
        public FlurstueckBefestigungsgradErmittlungViewModel()
        {
            // OK and Cancel are created here and have private setters, unlike the other commands,
            // which stay null until assigned from outside.
            OkCommand = new RelayCommand(_ => CloseOk(this));
            CancelCommand = new RelayCommand(_ => CloseWindow(Window, false));
        } // (ende) Constructor

        #endregion Constructor

        #region Methods

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }

        /// <summary>
        /// Private, so the view never binds to it; its setter raises change events for the three
        /// bool views of the mode and for the colour, which depends on whether the mode is
        /// Netzplan.
        /// </summary>
        private eAuswahlTyp AuswahlTyp
        {
            get { return _auswahlTyp; }
            set
            {

                if (_auswahlTyp != value)
                {
                    _auswahlTyp = value;
                    OnPropertyChanged("AuswahlImNetzplan");
                    OnPropertyChanged("AuswahlAlle");
                    OnPropertyChanged("AuswahlGruppe");
                    OnPropertyChanged("AuswahlVorhandenColor");
                }
            }
        } // (ende) AuswahlTyp

        /// <summary>
        /// A false write is ignored, so the mode changes only when true is written to another flag;
        /// e.g. checking "group" while in Netzplan sets AuswahlTyp to Gruppe, after which
        /// AuswahlImNetzplan reads false on refresh.
        /// </summary>
        public bool AuswahlImNetzplan
        {
            get { return AuswahlTyp == eAuswahlTyp.Netzplan; }
            set
            {
                if (value)
                {
                    AuswahlTyp = eAuswahlTyp.Netzplan;
                }
            }
        } // (ende) AuswahlImNetzplan

        public bool AuswahlAlle
        {
            get { return AuswahlTyp == eAuswahlTyp.Alle; }
            set
            {
                if (value)
                {
                    AuswahlTyp = eAuswahlTyp.Alle;
                }
            }
        } // (ende) AuswahlAlle

        public bool AuswahlGruppe
        {
            get { return AuswahlTyp == eAuswahlTyp.Gruppe; }
            set
            {
                if (value)
                {
                    AuswahlTyp = eAuswahlTyp.Gruppe;
                }
            }
        } // (ende) AuswahlGruppe

        public System.Collections.ObjectModel.ObservableCollection<string> GruppenNamen
        {
            get { return _gruppenNanmen; }
            set
            {
                if (_gruppenNanmen != value)
                {
                    _gruppenNanmen = value;
                    OnPropertyChanged("GruppenNamen");
                }
            }
        }

        public string GruppenNameSelected
        {
            get { return _gruppenNameSelected; }
            set
            {
                if (_gruppenNameSelected != value)
                {
                    _gruppenNameSelected = value;                    
                    OnPropertyChanged("GruppenNameSelected");
                }
            }
        }

        public string AuswahlVorhandenText
        {
            get
            {
                return HasAuswahl
                    ? Resources.AuswahlVorhanden
                    : Resources.AuswahlKeine;
            }
        }

        /// <summary>
        /// Colour rule: black whenever the mode is not Netzplan; otherwise red without a selection
        /// and green with one. For example, Netzplan mode with HasAuswahl false gives red.
        /// </summary>
        public Brush AuswahlVorhandenColor
        {
            get
            {
                if (!AuswahlImNetzplan)
                {
                    return Brushes.Black;
                }

                if (!HasAuswahl)
                {
                    return Brushes.Red;
                }

                return Brushes.Green;
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<string> AbflussparameterNamen
        {
            get { return _abflussparameterNamen; }
            set
            {
                if (_abflussparameterNamen != value)
                {
                    _abflussparameterNamen = value;
                    OnPropertyChanged("AbflussparameterNamen");
                }
            }
        }

        public string AbflussparameterBefestigtSelected
        {
            get { return _abflussparameterBefestigtSelected; }
            set
            {
                if (_abflussparameterBefestigtSelected != value)
                {
                    _abflussparameterBefestigtSelected = value;
                    OnPropertyChanged("AbflussparameterBefestigtSelected");
                }
            }
        }

        public string AbflussparameterUnbefestigtSelected
        {
            get { return _abflussparameterUnbefestigtSelected; }
            set
            {
                if (_abflussparameterUnbefestigtSelected != value)
                {
                    _abflussparameterUnbefestigtSelected = value;
                    OnPropertyChanged("AbflussparameterUnbefestigtSelected");
                }
            }
        }

        public bool HasAuswahl
        {
            get { return _hasAuswahl; }
            set
            {
                if (_hasAuswahl != value)
                {
                    _hasAuswahl = value;
                    OnPropertyChanged("HasAuswahl");

                    // Both derived properties read this flag, so they are re-raised here; the
                    // colour is also re-raised by the AuswahlTyp setter.
                    OnPropertyChanged("AuswahlVorhandenText");
                    OnPropertyChanged("AuswahlVorhandenColor");
                }
            }
        } // (ende) HasAuswahl

        public bool Gebaeude
        {
            get { return _gebaeude; }
            set
            {
                if (_gebaeude != value)
                {
                    _gebaeude = value;
                    OnPropertyChanged("Gebaeude");
                }
            }
        } // (ende) Gebaeude

        public bool Strassen
        {
            get { return _strassen; }
            set
            {
                if (_strassen != value)
                {
                    _strassen = value;
                    OnPropertyChanged("Strassen");
                }
            }
        }

        public bool FlaechenaufteilungUeberschreiben 
        { 
            get { return _flaechenaufteilungUeberschreiben; } 
            set 
            { 
                if (_flaechenaufteilungUeberschreiben != value)
                {
                    _flaechenaufteilungUeberschreiben = value;
                    OnPropertyChanged("FlaechenaufteilungUeberschreiben");
                }
            }
        } // (ende) FlaechenaufteilungUeberschreiben

        /// <summary>
        /// Set by whoever shows the dialog. OK and Cancel close this instance, so it must be
        /// non-null and shown with ShowDialog, because WPF accepts DialogResult only on modal
        /// windows.
        /// </summary>
        internal Window Window { get; set; }

        public ICommand AuswaehlenCommand { get; set; }
        public ICommand VerwerfenCommand { get; set; }
        public ICommand AbflussparameterBefestigtInfoCommand { get; set; }
        public ICommand AbflussparameterUnbefestigtInfoCommand { get; set; }
        public ICommand StandardAbflussParameterErzeugenCommand { get; set; }
        public ICommand OkCommand { get; private set; }
        public ICommand HelpCommand { get; set; }
        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Closes the passed window. Also controls the <paramref name="dialogResult"/> value.
        /// </summary>
        /// <param name="window"><see cref="Window"/>-instance.</param>
        /// <param name="dialogResult">If true, <see cref="Window.DialogResult"/> indiactes a successful action.</param>
        private static void CloseWindow(Window window, bool dialogResult)
        {
            // Assigning DialogResult lets ShowDialog return this value to the caller.
            window.DialogResult = dialogResult;
            window.Close();
        } // (ende) CloseWindow()

        private static void CloseOk(FlurstueckBefestigungsgradErmittlungViewModel vm)
        {
            // Check reads the properties of the instance it runs on; a failed check keeps the
            // window open so the user can complete the input after the message.
            if (vm.Check(vm))
            {
                CloseWindow(vm.Window, true);
            }
            else
            {
                System.Windows.MessageBox.Show(Resources.EsWurdenNichtAlleErforderlichenInformationenAngegeben);
            }
        } // (ende) CloseOk()

        /// <summary>
        /// Checks whether will all required information are provided in <see cref="FlurstueckBefestigungsgradErmittlungViewModel"/>.
        /// </summary>
        /// <param name="vm"><see cref="FlurstueckBefestigungsgradErmittlungViewModel"/> For retrieval of the necessary information.</param>
        /// <returns>True, if all values are given regarding to users choices.</returns>
        private bool Check(FlurstueckBefestigungsgradErmittlungViewModel vm)
        {
            // Both runoff parameter selections are required in every mode; null and the empty
            // string both count as missing.
            var vmMissingAbflussParams = string.IsNullOrEmpty(AbflussparameterBefestigtSelected);
            var umMissingAbflussParams = string.IsNullOrEmpty(AbflussparameterUnbefestigtSelected);
            if (vmMissingAbflussParams || umMissingAbflussParams)
            {
                return false;
            }

            // Only Netzplan mode needs an existing selection; in "all" mode HasAuswahl is not
            // consulted.
            var netzplanMissingAuswahl = AuswahlImNetzplan && !HasAuswahl;
            if (netzplanMissingAuswahl)
            {
                return false;
            }

            // A group must be named only in group mode; e.g. group mode with both parameters set
            // but GruppenNameSelected empty returns false, and OK shows the message.
            if (AuswahlGruppe && string.IsNullOrEmpty(GruppenNameSelected))
            {
                return false;
            }

            // Reaching here means both parameters are set and the mode-specific requirement is
            // met, or the mode is "all", which has none.
            return true;
        } // (ende) Check()

        #endregion Methods
    } // (ende) Class FlurstueckBefestigungsgradErmittlungViewModel
}
