using CommunityToolkit.Mvvm.ComponentModel;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    /// <summary>
    /// One row of a node's wastewater treatment table: the treatment entity of one pollutant.
    /// </summary>
    internal partial class AbwasserbehandlungRowViewModel : ObservableObject
    {
        public IObjektDialogCustomActions? CustomActions { get; set; }

        /// <summary>The treatment entity of the row (none while no pollutant is free).</summary>
        [ObservableProperty]
        private AbwasserbehandlungDO _selectedItem;

        /// <summary>The row's pollutant, kept on the treatment entity.</summary>
        public StoffgroesseDO StoffRef
        {
            get => SelectedItem?.StoffRef;
            set
            {
                if (SelectedItem == null || SelectedItem.StoffRef == value)
                {
                    return;
                }

                SelectedItem.StoffRef = value;
                OnPropertyChanged();
            }
        }
    }
}
