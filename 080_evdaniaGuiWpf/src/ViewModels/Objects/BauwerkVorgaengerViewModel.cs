/*
 * Wraps a BauwerkVorgaengerNachfolgerDO entity as a row view model that exposes its Typ,
 * BauwerkVorgaengerNachfolger and Fliesszeit values for binding. The constructor subscribes to the
 * entity's PropertyChanged event, and Dispose removes that subscription, so Dispose must be called
 * to detach the view model from the entity. Writes to Fliesszeit sit between
 * UserInteractionStarted and UserInteractionEnded calls on the optional CustomActions.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    internal class BauwerkVorgaengerViewModel : INotifyPropertyChanged, IDisposable, IBauwerkRowViewModel
    {
        private readonly BauwerkVorgaengerNachfolgerDO _entity;

        public IObjektDialogCustomActions? CustomActions { get; set; }
        public BauwerkVorgaengerViewModel(BauwerkVorgaengerNachfolgerDO entity)
        {
            _entity = entity;

            _entity.PropertyChanged += _entity_PropertyChanged; 
        }

        private void _entity_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Only these three names are re-raised on this view model, so changes to any other
            // entity property do not reach the view.
            if (e.PropertyName == "Typ" || e.PropertyName == "Fliesszeit" || e.PropertyName == "BauwerkVorgaengerNachfolger")
            {
                OnPropertyChanged(e.PropertyName);
            }
        }

        public EBauwerkVorgaengerNachfolger Typ
        {
            get => _entity.Typ;
        }

        public string? BauwerkVorgaengerNachfolger
        {
            get => _entity.BauwerkVorgaengerNachfolger;
        }

        public double? Fliesszeit
        {
            get => _entity.Fliesszeit;
            set
            {
                // When BauwerkVorgaengerNachfolger is null, the label ends with an empty string
                // instead of a name.
                string text = $"{Properties.Resources.Bauwerk} {Properties.Resources.Vorgaengerbauwerk} {Properties.Resources.Fliesszeit} {BauwerkVorgaengerNachfolger ?? ""}";
                CustomActions?.UserInteractionStarted(this, text);

                _entity.Fliesszeit = value;
                OnPropertyChanged("Fliesszeit");

                CustomActions?.UserInteractionEnded(this, text, text);
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises no notification when the new value equals the stored one under
        /// the default equality comparer.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        public void Dispose()
        {
            _entity.PropertyChanged -= _entity_PropertyChanged;
        }

        public EvdaniaObjektDO? Objekt {  get => _entity; }
    }
}
