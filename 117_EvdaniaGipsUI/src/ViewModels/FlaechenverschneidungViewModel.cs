/*
 * Holds the options of an area intersection dialog in one of two flavours, chosen by the enum
 * passed to the constructor. That choice only sets the window title. The view binds to the
 * properties; each hand-written setter raises PropertyChanged only when the value really changes,
 * and HasAuswahl also refreshes the derived AuswahlVorhandenText. The name lists and all commands
 * come in through public setters, and the class runs no command logic of its own.
 */
using System.ComponentModel;
using System.Windows.Input;

using Evdania.Gips.UI.Properties;

namespace Evdania.Gips.UI.ViewModels
{
    public class FlaechenverschneidungViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Picks which resource text becomes the title; no other member reads it after
        /// construction.
        /// </summary>
        public enum Typ
        {
            Haltungsflaeche,
            Flurstueck
        }

        private bool _auswahlImNetzplan;
        /// <summary>
        /// Layer-based selection starts switched on and network-plan selection starts off.
        /// </summary>
        private bool _auswahlPerLayer = true;
        private System.Collections.ObjectModel.ObservableCollection<string> _layerNamen = new System.Collections.ObjectModel.ObservableCollection<string>();
        private string _selectedLayerName;
        private string _abflussparameterBefestigSelected;
        private string _abflussparameterUnbefestigSelected;
        private bool _hasAuswahl;
        private System.Collections.ObjectModel.ObservableCollection<string> _abflussparameterNamen = new System.Collections.ObjectModel.ObservableCollection<string>();

        /// <summary>
        /// Only the two enum members are handled; any other value cast to Typ leaves WindowTitle
        /// null.
        /// </summary>
        public FlaechenverschneidungViewModel(Typ typ)
        {
            switch (typ)
            {
                case Typ.Haltungsflaeche:
                    WindowTitle = Resources.VerschneidungHaltungsEinzelflaechen;
                    break;
                case Typ.Flurstueck:
                    WindowTitle = Resources.VerschneidungFlurstueckEinzelflaechen;
                    break;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every caller in this class passes the name as a literal, so renaming a property means
        /// changing the matching string too, or bound controls stop refreshing.
        /// </summary>
        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }

        /// <summary>
        /// Plain auto-property without notification; it is assigned in the constructor, so a view
        /// bound afterwards reads the final value.
        /// </summary>
        public string WindowTitle { get; set; }

        public bool AuswahlPerLayer
        {
            get { return _auswahlPerLayer; }
            set
            {
                // The inequality check suppresses redundant notifications, so a binding writing
                // back the same value raises nothing.
                if (_auswahlPerLayer != value)
                {
                    _auswahlPerLayer = value;
                    OnPropertyChanged("AuswahlPerLayer");
                }
            }
        }

        public bool AuswahlImNetzplan
        {
            get { return _auswahlImNetzplan; }
            set
            {
                if (_auswahlImNetzplan != value)
                {
                    _auswahlImNetzplan = value;
                    OnPropertyChanged("AuswahlImNetzplan");
                }
            }
        }

        /// <summary>
        /// Replacing the whole collection raises LayerNamen; adding or removing names in the
        /// existing collection is reported by the ObservableCollection itself.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<string> LayerNamen
        {
            get { return _layerNamen; }
            set
            {
                if (_layerNamen != value)
                {
                    _layerNamen = value;
                    OnPropertyChanged("LayerNamen");
                }
            }
        }

        public string SelectedLayerName
        {
            get { return _selectedLayerName; }
            set
            {
                if (_selectedLayerName != value)
                {
                    _selectedLayerName = value;
                    OnPropertyChanged("SelectedLayerName");
                }
            }
        }

        /// <summary>
        /// Derived, read-only text: true maps to the "selection present" resource and false to the
        /// "none" one; it has no backing field and is refreshed only through the HasAuswahl setter.
        /// </summary>
        public string AuswahlVorhandenText
        {
            get
            {
                return HasAuswahl
                    ? Resources.AuswahlVorhanden
                    : Resources.AuswahlKeine;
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

        public string AbflussparameterBefestigSelected
        {
            get { return _abflussparameterBefestigSelected; }
            set
            {
                if (_abflussparameterBefestigSelected != value)
                {
                    _abflussparameterBefestigSelected = value;
                    OnPropertyChanged("AbflussparameterBefestigSelected");
                }
            }
        }

        public string AbflussparameterUnbefestigSelected
        {
            get { return _abflussparameterUnbefestigSelected; }
            set
            {
                if (_abflussparameterUnbefestigSelected != value)
                {
                    _abflussparameterUnbefestigSelected = value;
                    OnPropertyChanged("AbflussparameterUnbefestigSelected");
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
                    // Raised here because AuswahlVorhandenText depends on this flag and has no
                    // setter of its own.
                    OnPropertyChanged("AuswahlVorhandenText");
                }
            }
        }

        /// <summary>
        /// These commands stay null until a caller assigns them; a WPF button bound to a null
        /// command does nothing when clicked.
        /// </summary>
        public ICommand AuswaehlenCommand { get; set; }
        public ICommand VerwerfenCommand { get; set; }
        public ICommand AbflussparameterBefestigtInfoCommand { get; set; }
        public ICommand AbflussparameterUnbefestigtInfoCommand { get; set; }
        public ICommand StandardAbflussParameterErzeugenCommand { get; set; }
        public ICommand OkCommand { get; set; }
        public ICommand HelpCommand { get; set; }
        public ICommand CancelCommand { get; set; }
    }
}
