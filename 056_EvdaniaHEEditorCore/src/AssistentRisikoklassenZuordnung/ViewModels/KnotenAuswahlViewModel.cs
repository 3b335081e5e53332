/*
 * Holds node-selection flags in which Schaechte acts as a master switch over MW, SW and RW and
 * their Enabled flags, while Speicherschaechte, Versickerungsschaechte and GruppeSelected stand on
 * their own. Every flag starts out true, and each setter raises PropertyChanged only when the
 * value actually changes. Switching Schaechte cascades to the three child flags, and clearing the
 * last of the three children switches Schaechte off in turn.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung.ViewModels
{
    public class KnotenAuswahlViewModel : INotifyPropertyChanged
    {
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every caller passes the property name explicitly, so the CallerMemberName default is not
        /// relied on. With no subscribers, nothing is raised.
        /// </summary>
        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }
        #endregion

        private bool schaechte { get; set; } = true;
        /// <summary>
        /// Copies the new value into mW, sW and rW and into their Enabled flags by writing the
        /// backing values directly, so the child setters and their own Schaechte check do not run
        /// during the cascade; the six notifications are raised afterwards. Example: setting false
        /// unticks and disables all three, and setting true again ticks and re-enables all three.
        /// </summary>
        public bool Schaechte
        {
            get
            {
                return schaechte;
            }
            set
            {
                if (schaechte != value)
                {
                    schaechte = value;
                    OnPropertyChanged("Schaechte");

                    mW = value;
                    sW = value;
                    rW = value;

                    mWEnabled = value;
                    sWEnabled = value;
                    rWEnabled = value;

                    OnPropertyChanged("MW");
                    OnPropertyChanged("RW");
                    OnPropertyChanged("SW");

                    OnPropertyChanged("MWEnabled");
                    OnPropertyChanged("RWEnabled");
                    OnPropertyChanged("SWEnabled");
                }
            }
        }

        private bool mW { get; set; } = true;
        public bool MW
        {
            get
            {
                return mW;
            }
            set
            {
                if (mW != value)
                {
                    mW = value;
                    OnPropertyChanged("MW");

                    // This check only ever switches Schaechte off; turning a child back on does
                    // not turn Schaechte on. Example: starting with all true, clearing MW and SW
                    // changes nothing else, but clearing RW as well sets Schaechte to false, which
                    // also sets all three Enabled flags to false.
                    if( Schaechte && !SW && !MW && !RW)
                    {
                        // set schaechte to false if all other properties of the group are false
                        Schaechte = false;
                    }
                }
            }
        }

        private bool sW { get; set; } = true;

        public bool SW
        {
            get
            {
                return sW;
            }
            set
            {
                if (sW != value)
                {
                    sW = value;
                    OnPropertyChanged("SW");
                    // Same group rule as for MW.
                    if (Schaechte && !SW && !MW && !RW)
                    {
                        // set schaechte to false if all other properties of the group are false
                        Schaechte = false;
                    }
                }
            }
        }

        private bool rW { get; set; } = true;

        public bool RW
        {
            get
            {
                return rW;
            }
            set
            {
                if (rW != value)
                {
                    rW = value;
                    OnPropertyChanged("RW");
                    // Same group rule as for MW.
                    if (Schaechte && !SW && !MW && !RW)
                    {
                        // set schaechte to false if all other properties of the group are false
                        Schaechte = false;
                    }
                }
            }
        }

        private bool mWEnabled { get; set; } = true;

        /// <summary>
        /// Not tied to MW itself: clearing MW leaves this true until Schaechte goes false.
        /// </summary>
        public bool MWEnabled
        {
            get
            {
                return mWEnabled;
            }
            set
            {
                if (mWEnabled != value)
                {
                    mWEnabled = value;
                    OnPropertyChanged("MWEnabled");
                }
            }
        }

        private bool sWEnabled { get; set; } = true;

        public bool SWEnabled
        {
            get
            {
                return sWEnabled;
            }
            set
            {
                if (sWEnabled != value)
                {
                    sWEnabled = value;
                    OnPropertyChanged("SWEnabled");
                }
            }
        }

        private bool rWEnabled { get; set; } = true;

        public bool RWEnabled
        {
            get
            {
                return rWEnabled;
            }
            set
            {
                if (rWEnabled != value)
                {
                    rWEnabled = value;
                    OnPropertyChanged("RWEnabled");
                }
            }
        }

        private bool speicherschaechte { get; set; } = true;
        /// <summary>
        /// Independent of Schaechte and its group; no other setter reads or writes it.
        /// </summary>
        public bool Speicherschaechte 
        {
            get
            {
                return speicherschaechte;
            }
            set
            {
                if(speicherschaechte != value)
                {
                    speicherschaechte = value;
                    OnPropertyChanged("Speicherschaechte");
                }
            }
        }

        private bool versickerungsschaechte { get; set; } = true;
        public bool Versickerungsschaechte
        { 
            get
            {
                return versickerungsschaechte;
            } 
            set
            {
                if (versickerungsschaechte != value)
                {
                    versickerungsschaechte = value;
                    OnPropertyChanged("Versickerungsschaechte");
                }
            }
        }

        /// <summary>
        /// Raises no notification when replaced, and stays null until a caller assigns it, since
        /// the constructor leaves it unset.
        /// </summary>
        public ObservableCollection<string> Gruppen { get; set; }
        private string gruppeSelected = "";
        public string GruppeSelected 
        {
            get
            {
                return gruppeSelected;
            }
            set
            {
                if (gruppeSelected != value)
                {
                    gruppeSelected = value;
                    OnPropertyChanged("GruppeSelected");
                }
            }
        }

        public KnotenAuswahlViewModel()
        {
        }
    }
}
