using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    /// <summary>
    /// Row of a structure's transport elements (written for BauwerkViewModel, as its predecessor rows
    /// are): the edge, its type, planning status and info; only the balance flag is editable.
    /// </summary>
    internal class BauwerkKanteViewModel : INotifyPropertyChanged, IDisposable, IBauwerkRowViewModel
    {
        private readonly BauwerkKanteDO _entity;

        public IObjektDialogCustomActions? CustomActions { get; set; }

        public BauwerkKanteViewModel(BauwerkKanteDO entity)
        {
            _entity = entity;
            _entity.PropertyChanged += _entity_PropertyChanged;
        }

        private void _entity_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Kante" || e.PropertyName == "Bilanz" || e.PropertyName == "Info")
            {
                OnPropertyChanged(e.PropertyName);
            }
        }

        public string? Kante => _entity.Kante;

        public string? Typ => _entity.Typ;

        public Evdania.Extran.Simulation.EPlanungsstatus Planungsstatus => _entity.Planungsstatus;

        public string? Info => _entity.InfoDisplay;

        public bool Bilanz
        {
            get => _entity.Bilanz;
            set
            {
                string text = $"{Properties.Resources.Bauwerk} {EvdaniaObjektDO.GetResourceString("BauwerkKanteDO_Bilanz")} {Kante ?? ""}";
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
