/*
 * Drives a two-page wizard. On page 1 the user picks one of nineteen class keys, with "RohrDO"
 * preselected. Page 2 names the configuration and chooses a template. The owner supplies two
 * delegates: one that turns the selected key into a configuration name and one that lists the
 * templates for that key. Next calls the name delegate, moves to page 2, announces the page and
 * template-list changes, and preselects the first template. Back only moves to page 1. The page is
 * tracked in pageIndex, which stays at 0 or 1, and Page1 and Page2 are derived from it.
 */
using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace Evdania.Gips.UI.ViewModels
{
    public class AssistentNeueKonfigurationViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Next calls this with the selected key and stores the result in ConfigurationName.
        /// </summary>
        public delegate string GetConfigurationNameDelegate(string key);

        /// <summary>
        /// Next calls this without a null check, so it must be assigned before NextCommand runs.
        /// </summary>
        public GetConfigurationNameDelegate GetConfigurationName { get; set; }

        /// <summary>
        /// If this returns null, or is itself unassigned, ConfigurationTemplateNames gives an empty
        /// list instead of failing.
        /// </summary>
        public delegate List<string> GetConfigurationTemplatesDelegate(string key);

        /// <summary>
        /// Methode zur Liste der Vorlagen der Konfigurationen für den angegebenen Datentyp
        /// </summary>
        public GetConfigurationTemplatesDelegate GetConfigurationTemplates { get; set; }

        /// <summary>
        /// Dictionary, wobei der Schlüssel der Typname der DataObjects ist
        /// und der Value angibt, ob dieser Typ ausgewählt ist.
        /// </summary>
        private Dictionary<string, bool> dictValues;

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }

        /// <summary>
        /// Kurzbezeichnungen der Elementklassen
        /// </summary>
        private Dictionary<string, string> dictDisplayNames;

        /// <summary>
        /// Returns the live dictionary built in the constructor, keyed exactly like Values.
        /// </summary>
        public Dictionary<string, string> DisplayNames
        {
            get { return dictDisplayNames; }
        }

        /// <summary>
        /// Returns the live dictionary, not a copy. Writes made through it change
        /// SelectedKonfiguration, but Dictionary raises no change notifications, so bindings do not
        /// see those writes on their own.
        /// </summary>
        public Dictionary<string, bool> Values
        {
            get { return dictValues; }
        }

        public AssistentNeueKonfigurationViewModel()
        {
            // The keys used to fill both dictionaries. Only these keys exist in Values and
            // DisplayNames.
            keys = new List<string>
            {
                "RohrDO",
                "PumpeDO",
                "WehrDO",
                "GrundSeitenauslassDO",
                "SchieberDO",
                "DrosselDO",
                "HReglerDO",
                "QReglerDO",
                "SchachtDO",
                "SpeicherschachtDO",
                "VersickerungselementDO",
                "AuslassDO",
                "RegenwasserbehandlungDO",
                "BauwerkDO",
                "RegenschreiberDO",
                "IsyAnschlusspunktDO",
                "IsyBauwerkDO",
                "IsyLeitungDO",
                "NotizDO"
            };

            dictValues = new Dictionary<string, bool>();
            dictDisplayNames = new Dictionary<string, string>();

            // Each key starts unselected and gets its display name from
            // EvdaniaObjektDO.GetDisplayNameOfClass.
            foreach (string dictKey in keys)
            {
                dictValues[dictKey] = false;

                dictDisplayNames[dictKey] = EvdaniaObjektDO.GetDisplayNameOfClass(dictKey);
            }

            // Vorauswahl auf Haltung

            dictValues["RohrDO"] = true;

            // Both commands ignore their parameter. Back and Next do their own range checks, so
            // pressing either one too often has no effect.
            BackCommand = new RelayCommand(obj => Back());
            NextCommand = new RelayCommand(obj => Next());
        }

        /// <summary>
        /// Returns the key of the first entry set to true in the dictionary's enumeration. With the
        /// default values this gives "RohrDO". If nothing is true it gives null, and if several are
        /// true only one of them is returned.
        /// </summary>
        public string SelectedKonfiguration
        {
            get
            {
                // Gibt den ersten Schlüssel mit Wert true zurück (bzw. im Standard den Schlüssel "RohrDO").
                return
                    (from kv in (from kv in dictValues where kv.Value select kv)
                     select kv.Key).FirstOrDefault();
            }
        }

        /// <summary>
        /// Builds a new collection on every read and calls the template delegate again each time.
        /// The bound list is therefore replaced, not updated, and only refreshes when
        /// PropertyChanged is raised for this name.
        /// </summary>
        public ObservableCollection<string> ConfigurationTemplateNames
        {
            get
            {
                string key = this.SelectedKonfiguration;

                if (string.IsNullOrEmpty(key))
                {
                    return new ObservableCollection<string>();
                }

                List<string> templates = GetConfigurationTemplates?.Invoke(key);

                if (templates == null)
                {
                    return new ObservableCollection<string>();
                }

                return new ObservableCollection<string>(templates);
            }
        }

        /// <summary>
        /// Zeigt die erste Assistenten-Seite an, falls true.
        /// </summary>
        public bool Page1
        {
            // pageIndex is only ever 0 or 1, so exactly one of Page1 and Page2 is true at any
            // time.
            get { return pageIndex == 0; }
        }

        /// <summary>
        /// Zeigt die zweite Assistenten-Seite an, falls true.
        /// </summary>
        public bool Page2
        {
            get { return pageIndex == 1; }
        }

        public ICommand BackCommand { get; set; }

        /// <summary>
        /// Geht zur vorherigen Wizard-Seite.
        /// </summary>
        private void Back()
        {
            // On page 0 Back does nothing and raises no events.
            if (pageIndex > 0)
            {
                pageIndex--;

                OnPropertyChanged("Page1");
                OnPropertyChanged("Page2");
            }
        }

        /// <summary>
        /// Geht zur nächsten Wizard-Seite.
        /// </summary>
        private void Next()
        {
            // Only runs from page 0, so pageIndex never goes above 1. The order matters: the name
            // is fetched while the key is still the page-1 choice, and then the pages and template
            // list are announced. The template is set last, from a newly read list. For example,
            // if the delegate returns ["A","B"], SelectedConfigurationTemplate becomes "A". If it
            // returns an empty list, it becomes null.
            if (pageIndex < 1)
            {
                this.ConfigurationName = this.GetConfigurationName(this.SelectedKonfiguration);

                pageIndex++;

                OnPropertyChanged("Page1");
                OnPropertyChanged("Page2");
                OnPropertyChanged("ConfigurationTemplateNames");

                // Bei Änderung der Liste der Konfigurationen wird die erste ausgewählt.
                SelectedConfigurationTemplate = ConfigurationTemplateNames?.FirstOrDefault();
            }
        }

        /// <summary>
        /// Ruft die nächste Wizard-Seite auf.
        /// </summary>
        public ICommand NextCommand { get; set; }

        /// <summary>
        /// Not assigned in this class and has no notification, so it must be set before the view
        /// binds to it.
        /// </summary>
        public ICommand CloseCommand { get; set; }

        private ICommand executeCommand;
        /// <summary>
        /// Raises PropertyChanged on every assignment, without comparing against the old value.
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

        private ICommand showElementDialogCommand;
        /// <summary>
        /// Same notify-always setter as ExecuteCommand. It is null until assigned.
        /// </summary>
        public ICommand ShowElementDialogCommand
        {
            get { return showElementDialogCommand; }
            set
            {
                showElementDialogCommand = value;
                OnPropertyChanged("ShowElementDialogCommand");
            }
        }

        private ICommand helpCommand;
        /// <summary>
        /// Same notify-always setter. It is null until assigned.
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

        private string configurationName;
        /// <summary>
        /// Next overwrites this each time the wizard leaves page 1. A name typed on page 2 is lost
        /// if the user goes Back and then Next again.
        /// </summary>
        public string ConfigurationName
        {
            get { return configurationName; }
            set
            {
                configurationName = value;
                OnPropertyChanged("ConfigurationName");
            }
        }

        private string selectedConfigurationTemplate;
        /// <summary>
        /// Next sets this every time it advances, replacing any earlier choice with the first entry
        /// of the new list.
        /// </summary>
        public string SelectedConfigurationTemplate
        {
            get { return selectedConfigurationTemplate; }
            set
            {
                selectedConfigurationTemplate = value;
                OnPropertyChanged("SelectedConfigurationTemplate");
            }
        }

        private bool useConfigurationTemplate;
        /// <summary>
        /// Starts as false, and its setter notifies on every assignment.
        /// </summary>
        public bool UseConfigurationTemplate
        {
            get { return useConfigurationTemplate; }
            set
            {
                useConfigurationTemplate = value;
                OnPropertyChanged("UseConfigurationTemplate");
            }
        }


        /// <summary>
        /// Used only in the constructor to fill dictValues and dictDisplayNames.
        /// </summary>
        private List<string> keys;
        /// <summary>
        /// Starts at 0, meaning page 1. Back and Next keep it within 0 to 1.
        /// </summary>
        private int pageIndex;
    }
}
