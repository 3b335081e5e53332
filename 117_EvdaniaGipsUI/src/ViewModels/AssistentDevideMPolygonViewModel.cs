/*
 * Holds the state of a dialog with ten options, each kept as a "Checked" flag and an "Enabled"
 * flag, and reports every real change of a flag to bound WPF controls through
 * INotifyPropertyChanged. Each property setter writes its private field and then raises
 * PropertyChanged with the property's name as a literal string. Nothing in this class links the
 * flags to each other: the view or its owner decides which options are enabled or checked. The
 * constructor sets up only the close command, which closes the window that was passed in. The
 * execute and help commands stay null until something outside assigns them.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace Evdania.Gips.UI.ViewModels
{
    public class AssistentDevideMPolygonViewModel : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members
        /// <summary>
        /// Raised only through OnPropertyChanged; the null-conditional call means that nothing
        /// happens while no binding or other listener has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion INotifyPropertyChanged Members
        /// <summary>
        /// The CallerMemberName default would fill in the caller's name, but every setter here
        /// passes an explicit string. That string must match the public property name exactly, or
        /// the WPF binding keeps showing the old value. Renaming a property therefore also means
        /// updating its literal.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }

        #region Fields
        /// <summary>
        /// Every Checked field starts as false, because the constructor assigns none of them, so
        /// all ten options begin unchecked.
        /// </summary>
        private bool gebaeudeflaechenChecked;
        private bool strassenflaechenChecked;
        private bool gruenflaechenChecked;
        private bool gewaesserflaechenChecked;
        private bool haltungsflaechenChecked;
        private bool einzugsflaechenChecked;
        private bool twEinzugsflaechenChecked;
        private bool befestugungsgradFlurstueckChecked;
        private bool einzelflaechenFlurstueckChecked;
        private bool pauschalflaechenFlurstueckChecked;

        /// <summary>
        /// The Enabled fields also start as false, so a view that binds IsEnabled to them shows all
        /// ten options disabled until some code sets them to true.
        /// </summary>
        private bool gebaeudeflaechenEnabled;
        private bool strassenflaechenEnabled;
        private bool gruenflaechenEnabled;
        private bool gewaesserflaechenEnabled;
        private bool haltungsflaechenEnabled;
        private bool einzugsflaechenEnabled;
        private bool twEinzugsflaechenEnabled;
        private bool befestugungsgradFlurstueckEnabled;
        private bool einzelflaechenFlurstueckEnabled;
        private bool pauschalflaechenFlurstueckEnabled;
        #endregion Fields

        #region Properties
        /// <summary>
        /// All twenty flag properties share one pattern: compare, assign, notify. The event fires
        /// only when the value actually changes, so setting true twice raises it once. This also
        /// stops a two-way binding from echoing the same value back in a loop.
        /// </summary>
        public bool GebaeudeflaechenChecked
        {
            get { return gebaeudeflaechenChecked; }
            set
            {
                if (gebaeudeflaechenChecked != value)
                {
                    gebaeudeflaechenChecked = value;
                    OnPropertyChanged("GebaeudeflaechenChecked");
                }
            }
        }
        public bool StrassenflaechenChecked
        {
            get { return strassenflaechenChecked; }
            set
            {
                if (strassenflaechenChecked != value)
                {
                    strassenflaechenChecked = value;
                    OnPropertyChanged("StrassenflaechenChecked");
                }
            }
        }
        public bool GruenflaechenChecked
        {
            get { return gruenflaechenChecked; }
            set
            {
                if (gruenflaechenChecked != value)
                {
                    gruenflaechenChecked = value;
                    OnPropertyChanged("GruenflaechenChecked");
                }
            }
        }
        public bool GewaesserflaechenChecked
        {
            get { return gewaesserflaechenChecked; }
            set
            {
                if (gewaesserflaechenChecked != value)
                {
                    gewaesserflaechenChecked = value;
                    OnPropertyChanged("GewaesserflaechenChecked");
                }
            }
        }
        public bool HaltungsflaechenChecked
        {
            get { return haltungsflaechenChecked; }
            set
            {
                if (haltungsflaechenChecked != value)
                {
                    haltungsflaechenChecked = value;
                    OnPropertyChanged("HaltungsflaechenChecked");
                }
            }
        }
        public bool EinzugsflaechenChecked
        {
            get { return einzugsflaechenChecked; }
            set
            {
                if (einzugsflaechenChecked != value)
                {
                    einzugsflaechenChecked = value;
                    OnPropertyChanged("EinzugsflaechenChecked");
                }
            }
        }
        public bool TwEinzugsflaechenChecked
        {
            get { return twEinzugsflaechenChecked; }
            set
            {
                if (twEinzugsflaechenChecked != value)
                {
                    twEinzugsflaechenChecked = value;
                    OnPropertyChanged("TwEinzugsflaechenChecked");
                }
            }
        }
        /// <summary>
        /// The event name must be the public property name "BefestungsgradFlurstueckChecked",
        /// because that is what a binding path matches. The spelling of the private field has no
        /// effect on notification.
        /// </summary>
        public bool BefestungsgradFlurstueckChecked
        {
            get { return befestugungsgradFlurstueckChecked; }
            set
            {
                if (befestugungsgradFlurstueckChecked != value)
                {
                    befestugungsgradFlurstueckChecked = value;
                    OnPropertyChanged("BefestungsgradFlurstueckChecked");
                }
            }
        }
        public bool EinzelflaechenFlurstueckChecked
        {
            get { return einzelflaechenFlurstueckChecked; }
            set
            {
                if (einzelflaechenFlurstueckChecked != value)
                {
                    einzelflaechenFlurstueckChecked = value;
                    OnPropertyChanged("EinzelflaechenFlurstueckChecked");
                }
            }
        }
        public bool PauschalflaechenFlurstueckChecked
        {
            get { return pauschalflaechenFlurstueckChecked; }
            set
            {
                if (pauschalflaechenFlurstueckChecked != value)
                {
                    pauschalflaechenFlurstueckChecked = value;
                    OnPropertyChanged("PauschalflaechenFlurstueckChecked");
                }
            }
        }

        /// <summary>
        /// The Enabled group follows the same compare-then-notify rule as the Checked group. A
        /// Checked flag stays as it is when its Enabled flag turns false, because no setter touches
        /// the other group.
        /// </summary>
        public bool GebaeudeflaechenEnabled
        {
            get { return gebaeudeflaechenEnabled; }
            set
            {
                if (gebaeudeflaechenEnabled != value)
                {
                    gebaeudeflaechenEnabled = value;
                    OnPropertyChanged("GebaeudeflaechenEnabled");
                }
            }
        }
        public bool StrassenflaechenEnabled
        {
            get { return strassenflaechenEnabled; }
            set
            {
                if (strassenflaechenEnabled != value)
                {
                    strassenflaechenEnabled = value;
                    OnPropertyChanged("StrassenflaechenEnabled");
                }
            }
        }
        public bool GruenflaechenEnabled
        {
            get { return gruenflaechenEnabled; }
            set
            {
                if (gruenflaechenEnabled != value)
                {
                    gruenflaechenEnabled = value;
                    OnPropertyChanged("GruenflaechenEnabled");
                }
            }
        }
        public bool GewaesserflaechenEnabled
        {
            get { return gewaesserflaechenEnabled; }
            set
            {
                if (gewaesserflaechenEnabled != value)
                {
                    gewaesserflaechenEnabled = value;
                    OnPropertyChanged("GewaesserflaechenEnabled");
                }
            }
        }
        public bool HaltungsflaechenEnabled
        {
            get { return haltungsflaechenEnabled; }
            set
            {
                if (haltungsflaechenEnabled != value)
                {
                    haltungsflaechenEnabled = value;
                    OnPropertyChanged("HaltungsflaechenEnabled");
                }
            }
        }
        public bool EinzugsflaechenEnabled
        {
            get { return einzugsflaechenEnabled; }
            set
            {
                if (einzugsflaechenEnabled != value)
                {
                    einzugsflaechenEnabled = value;
                    OnPropertyChanged("EinzugsflaechenEnabled");
                }
            }
        }
        public bool TwEinzugsflaechenEnabled
        {
            get { return twEinzugsflaechenEnabled; }
            set
            {
                if (twEinzugsflaechenEnabled != value)
                {
                    twEinzugsflaechenEnabled = value;
                    OnPropertyChanged("TwEinzugsflaechenEnabled");
                }
            }
        }
        /// <summary>
        /// As with its Checked counterpart, the raised name follows the property spelling
        /// "BefestungsgradFlurstueck…", not the field spelling.
        /// </summary>
        public bool BefestungsgradFlurstueckEnabled
        {
            get { return befestugungsgradFlurstueckEnabled; }
            set
            {
                if (befestugungsgradFlurstueckEnabled != value)
                {
                    befestugungsgradFlurstueckEnabled = value;
                    OnPropertyChanged("BefestungsgradFlurstueckEnabled");
                }
            }
        }
        public bool EinzelflaechenFlurstueckEnabled
        {
            get { return einzelflaechenFlurstueckEnabled; }
            set
            {
                if (einzelflaechenFlurstueckEnabled != value)
                {
                    einzelflaechenFlurstueckEnabled = value;
                    OnPropertyChanged("EinzelflaechenFlurstueckEnabled");
                }
            }
        }
        public bool PauschalflaechenFlurstueckEnabled
        {
            get { return pauschalflaechenFlurstueckEnabled; }
            set
            {
                if (pauschalflaechenFlurstueckEnabled != value)
                {
                    pauschalflaechenFlurstueckEnabled = value;
                    OnPropertyChanged("PauschalflaechenFlurstueckEnabled");
                }
            }
        }

        #region Commands

        /// <summary>
        /// This is a plain auto-property with no notification. It works because the constructor
        /// assigns it before any binding reads it. Replacing it later would not refresh the bound
        /// controls.
        /// </summary>
        public ICommand CloseCommand { get; set; }

        private ICommand executeCommand;
        /// <summary>
        /// Unlike the flag setters, this setter has no equality check, so it raises PropertyChanged
        /// on every assignment, even when the same command is assigned again. The constructor
        /// leaves it null.
        /// </summary>
        public ICommand ExecuteCommand
        {
            get { return executeCommand; }
            set
            {
                executeCommand = value;
                OnPropertyChanged("ExecuteCommand");
            }
        }

        private ICommand helpCommand;
        /// <summary>
        /// Like ExecuteCommand, this setter notifies on every assignment and starts out null.
        /// </summary>
        public ICommand HelpCommand
        {
            get { return helpCommand; }
            set
            {
                helpCommand = value;
                OnPropertyChanged("HelpCommand");
            }
        }
        #endregion Commands
        #endregion Properties

        #region Constructor
        /// <summary>
        /// The window is captured by the close lambda, so this view model keeps a reference to it
        /// for as long as CloseCommand exists.
        /// </summary>
        public AssistentDevideMPolygonViewModel(Window window)
        {
            // The first delegate always returns true, so the close command is always available.
            // The second delegate ignores its argument and closes the captured window.
            this.CloseCommand = new RelayCommand((canExecute) =>
            {
                return true;
            },
            (execute) =>
            {
                window.Close();
            });
        }
        #endregion Constructor
    }
}
