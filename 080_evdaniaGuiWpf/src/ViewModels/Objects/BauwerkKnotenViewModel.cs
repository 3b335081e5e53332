using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    /// <summary>
    /// Row of a structure's manhole elements (written for BauwerkViewModel, as its predecessor rows
    /// are): the node, its element type and info; only the balance flag is editable.
    /// </summary>
    internal class BauwerkKnotenViewModel : INotifyPropertyChanged, IDisposable, IBauwerkRowViewModel
    {
        private readonly BauwerkKnotenDO _entity;

        public IObjektDialogCustomActions? CustomActions { get; set; }

        public BauwerkKnotenViewModel(BauwerkKnotenDO entity)
        {
            _entity = entity;
            _entity.PropertyChanged += _entity_PropertyChanged;
        }

        private void _entity_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Knoten" || e.PropertyName == "Bilanz" || e.PropertyName == "Info")
            {
                OnPropertyChanged(e.PropertyName);
            }
        }

        public string? Knoten => _entity.Knoten;

        public EElementtypKnoten Elementtyp => _entity.Elementtyp;

        public string? Info => _entity.InfoDisplay;

        public bool Bilanz
        {
            get => _entity.Bilanz;
            set
            {
                string text = $"{Properties.Resources.Bauwerk} {EvdaniaObjektDO.GetResourceString("BauwerkKnotenDO_Bilanz")} {Knoten ?? ""}";
                CustomActions?.UserInteractionStarted(this, text);

                _entity.Bilanz = value;
                OnPropertyChanged(nameof(Bilanz));

                CustomActions?.UserInteractionEnded(this, text, text);
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
            _entity.PropertyChanged -= _entity_PropertyChanged;
        }

        public EvdaniaObjektDO? Objekt => _entity;
    }
}
