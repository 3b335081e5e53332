/*
 * Holds the options of a WPF dialog that assigns areas or parcels automatically: which kinds of
 * target to assign to, a maximum distance, a group, and two flags that narrow which areas are
 * checked. Each option property raises PropertyChanged only when its value actually changes, via
 * OnPropertyChanged, which takes the property name from its caller. FlaecheOrFlurstueck switches
 * the dialog between area mode and parcel mode by driving the two Visibility properties and Titel,
 * and ShowHelp picks its topic from the same flag. The constructor ties the OK, Cancel and Help
 * commands to the window it is given.
 */
namespace Evdania.HE_Editor.Core.FlaechenAutomZuordnen.ViewModel
{
    #region Using
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using Evdania.Business.Framework;
    using Evdania.Gui.Controls;
    using Evdania.HE_Editor.Core.Properties;
    using Evdania.HE_Editor.Core.Windows.ViewModels;
    #endregion

    /// <summary>
    /// Das ViewModel der Maske GipsAutoFlaechenZuordnen.
    /// </summary>
    public class FlaechenAutomZuordnenViewModel : INotifyPropertyChanged
    {
        #region Private Felder

        /// <summary>
        /// Das Feld der Eigenschaft <see cref="MischwasserZuweisen"/>.
        /// </summary>
        private bool mischwasserZuweisen = true;

        /// <summary>
        /// Das Feld der Eigenschaft <see cref="RegenwasserZuweisen"/>.
        /// </summary>
        private bool regenwasserZuweisen = true;

        /// <summary>
        /// Das Feld der Eigenschaft <see cref="SchmutzwasserZuweisen"/>.
        /// </summary>
        private bool schmutzwasserZuweisen = true;

        /// <summary>
        /// Fields without an initializer start as false. Together with the true defaults, the
        /// dialog opens with MischwasserZuweisen, RegenwasserZuweisen, SchmutzwasserZuweisen,
        /// GebaeudeZuweisen, TransportHaltungenIgnorieren and NurUnzugeordnete set.
        /// </summary>
        private bool gewaesserZuweisen;
        private bool gruenflaechenZuweisen;
        private bool gebaeudeZuweisen = true;
        private bool strassenZuweisen;
        private bool flurstueckeZuweisen;
        private bool flaechenBefGradZuweisen;
        private bool transportHaltungenIgnorieren = true;
        private bool nurUnzugeordnete = true;
        /// <summary>
        /// Initial maximum distance; values written through AssignWithinDistance are kept at 0 or
        /// above.
        /// </summary>
        private double assignWithinDistance = 10.0;
        private IBusinessEntity gruppe;
        private List<IBusinessEntity> gruppen;
        private bool flaecheOrFlurstueck;
        /// <summary>
        /// Both Visibility fields start at Visibility.Visible, the enum's zero value, so both
        /// attribute sections show until FlaecheOrFlurstueck is first set.
        /// </summary>
        private Visibility flaecheVisibility;
        private Visibility flurstueckVisibility;
        private string titel;
        #endregion Private Felder

        #region Public Ereignisse
        /// <summary>
        /// Implementierung von INotifyPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Management der PropertyChanged Events.
        /// </summary>
        /// <param name="propName">Name der Eigenschaft.</param>
        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propName = "")
        {
            // propName is filled in by the compiler with the calling property's name, so the
            // setters call this without arguments; with no subscribers the ?. makes it a no-op.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }
        #endregion Public Ereignisse

        #region Public Eigenschaften

        /// <summary>
        /// Flächen diesem Mischwasserkanal/-knoten zuweisen:.
        /// </summary>
        public bool MischwasserZuweisen
        {
            get
            {
                return mischwasserZuweisen;
            }

            set
            {
                // The inequality guard keeps bindings from being notified when the same value is
                // written back; the other bool setters follow the same pattern.
                if (mischwasserZuweisen != value)
                {
                    mischwasserZuweisen = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Flächen diesem Regenwasserkanal/-knoten zuweisen:.
        /// </summary>
        public bool RegenwasserZuweisen
        {
            get
            {
                return regenwasserZuweisen;
            }

            set
            {
                if (regenwasserZuweisen != value)
                {
                    regenwasserZuweisen = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Flächen diesem Schmutzwasserkanal/-knoten zuweisen:.
        /// </summary>
        public bool SchmutzwasserZuweisen
        {
            get
            {
                return schmutzwasserZuweisen;
            }

            set
            {
                if (schmutzwasserZuweisen != value)
                {
                    schmutzwasserZuweisen = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Flächen diesem Gebäude zuweisen:.
        /// </summary>
        public bool GebaeudeZuweisen
        {
            get
            {
                return gebaeudeZuweisen;
            }

            set
            {
                if (gebaeudeZuweisen != value)
                {
                    gebaeudeZuweisen = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Flächen diesem Gewässer zuweisen:.
        /// </summary>
        public bool GewaesserZuweisen
        {
            get
            {
                return gewaesserZuweisen;
            }

            set
            {
                if (gewaesserZuweisen != value)
                {
                    gewaesserZuweisen = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Flächen dieser Grünfläche/Grünzone zuweisen:.
        /// </summary>
        public bool GruenflaechenZuweisen
        {
            get
            {
                return gruenflaechenZuweisen;
            }

            set
            {
                if (gruenflaechenZuweisen != value)
                {
                    gruenflaechenZuweisen = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Flächen dieser Straße zuweisen:.
        /// </summary>
        public bool StrassenZuweisen
        {
            get
            {
                return strassenZuweisen;
            }

            set
            {
                if (strassenZuweisen != value)
                {
                    strassenZuweisen = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Flächen diesem Flurstück zuweisen:.
        /// </summary>
        public bool FlurstueckeZuweisen
        {
            get
            {
                return flurstueckeZuweisen;
            }

            set
            {
                if (flurstueckeZuweisen != value)
                {
                    flurstueckeZuweisen = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Flächenattribut befahrbare Straße diesem Tabellenwert zuweisen:.
        /// </summary>
        public bool FlaechenBefGradZuweisen
        {
            get
            {
                return flaechenBefGradZuweisen;
            }

            set
            {
                if (flaechenBefGradZuweisen != value)
                {
                    flaechenBefGradZuweisen = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Transporthaltungen ignorieren.
        /// </summary>
        public bool TransportHaltungenIgnorieren
        {
            get
            {
                return transportHaltungenIgnorieren;
            }

            set
            {
                if (transportHaltungenIgnorieren != value)
                {
                    transportHaltungenIgnorieren = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Nur unzugeordnete Flächen prüfen.
        /// </summary>
        public bool NurUnzugeordnete
        {
            get
            {
                return nurUnzugeordnete;
            }

            set
            {
                if (nurUnzugeordnete != value)
                {
                    nurUnzugeordnete = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Die Gruppe der zuzuweisenenden Elemente
        /// </summary>
        public IBusinessEntity Gruppe
        {
            get
            {
                return gruppe;
            }

            set
            {
                // IBusinessEntity is an interface, so != compares references: assigning a
                // different object with equal content still stores it and notifies.
                if (gruppe != value)
                {
                    gruppe = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Bis max. Abstand
        /// </summary>
        public double AssignWithinDistance
        {
            get
            {
                return assignWithinDistance;
            }

            set
            {
                if (assignWithinDistance != value)
                {
                    // Negative input is clamped to 0, so setting -5 while the value is 10 stores 0
                    // and notifies. Because the guard compares the raw input, setting -5 again
                    // while 0 is stored also passes the guard and notifies once more, with 0
                    // unchanged.
                    if (value < 0)
                    {
                        assignWithinDistance = 0;
                    }
                    else
                    {
                        assignWithinDistance = value;
                    }

                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Die Gruppen der zuweisenden Elemente
        /// </summary>
        public List<IBusinessEntity> Gruppen
        {
            get
            {
                return gruppen;
            }

            set
            {
                // Only replacing the list is noticed; adding items to or removing items from the
                // current list raises nothing.
                if (gruppen != value)
                {
                    gruppen = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// ob Einzelflaechen oder Flurstuecke zugeordnet werden
        /// </summary>
        public bool FlaecheOrFlurstueck
        {
            get
            {
                return flaecheOrFlurstueck;
            }

            set
            {
                // This setter has no change guard and raises no notification for
                // FlaecheOrFlurstueck itself. Bindings learn of the switch only through
                // FlaecheVisibility, FlurstueckVisibility and Titel.
                flaecheOrFlurstueck = value;

                // true shows the area section and collapses the parcel section, and false does the
                // reverse, so exactly one of them is visible after any assignment.
                FlaecheVisibility = value ? Visibility.Visible : Visibility.Collapsed;
                FlurstueckVisibility = value ? Visibility.Collapsed : Visibility.Visible;

                // The FogPro title is used only in area mode. With IsFogPro true and value false,
                // the parcel title is chosen just as it is without FogPro.
                if (EditorManager.Manager.IsFogPro && value)
                {
                    Titel = ResourcesWpf.WndFlaechenAutomZuordnenTitelEinzelflaechenFogPro;
                }
                else
                {
                    Titel = value ? ResourcesWpf.WndFlaechenAutomZuordnenTitelEinzelflaechen : ResourcesWpf.WndFlaechenAutomZuordnenTitelFlurstuecke;
                }
            }
        }

        /// <summary>
        /// Visibility für die Flächenattributzuordnung
        /// </summary>
        public Visibility FlaecheVisibility
        {
            get
            {
                return flaecheVisibility;
            }

            set
            {
                // Unlike the option properties, both Visibility setters notify on every
                // assignment, even when the value is unchanged.
                flaecheVisibility = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Visibility für die Flurstueckeattributzuordnung
        /// </summary>
        public Visibility FlurstueckVisibility
        {
            get
            {
                return flurstueckVisibility;
            }

            set
            {
                flurstueckVisibility = value;
                OnPropertyChanged();
            }
        }

        #endregion Public Eigenschaften

        #region Commands

        /// <summary>
        /// These are assigned in the constructor; the setters are public, so a caller can replace
        /// the commands after construction.
        /// </summary>
        public ICommand CancelCommand { get; set; }
        public ICommand OkCommand { get; set; }
        /// <summary>
        /// HelpCommand runs ShowHelp, which opens the single-area topic in area mode and the parcel
        /// topic otherwise.
        /// </summary>
        public ICommand HelpCommand { get; set; }

        /// <summary>
        /// Die Hilfe Methode
        /// </summary>
        public void ShowHelp()
        {
            //Benennung der Hilfe wird aus Anwender-manual_xxx_xxxx übernommen
            EvdaniaHelp.ShowHelp(FlaecheOrFlurstueck
                ? EvdaniaHelpTopicId_Gesamt.GipsAutoEinzelflaechenzuweisung
                : EvdaniaHelpTopicId_Gesamt.GipsAutoFlurstueckZuweisung);
        }

        /// <summary>
        /// Titel des Fensters
        /// </summary>
        public string Titel
        {
            get
            {
                return titel;
            }

            set
            {
                // Titel is set from FlaecheOrFlurstueck and stays null until that property is
                // first assigned.
                if (titel != value)
                {
                    titel = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion Commands

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse <see cref="FlaechenAutomZuordnenViewModel"/>.
        /// </summary>
        /// <param name="window">Das zugehörige Window.</param>
        public FlaechenAutomZuordnenViewModel(Window window)
        {
            // Each command can always execute. WPF allows setting DialogResult only on a window
            // opened with ShowDialog, so the window must be shown that way; true or false is what
            // the caller of ShowDialog then receives.
            CancelCommand = new RelayCommand(canExecute => true, execute =>
            {
                window.DialogResult = false;
                window.Close();
            });

            OkCommand = new RelayCommand(canExecute => true, execute =>
            {
                window.DialogResult = true;
                window.Close();
            });

            // The lambda parameter is ignored, and Help leaves the window open.
            HelpCommand = new RelayCommand(canExecute => true, Execute =>
                ShowHelp()
            );
        }
    }
}
