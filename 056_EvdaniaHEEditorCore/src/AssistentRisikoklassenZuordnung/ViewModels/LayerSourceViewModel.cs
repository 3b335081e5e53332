/*
 * Exposes a list of layer names together with the chosen layer, and replacing the list always
 * resets the choice to the list's first entry.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung.ViewModels
{
    public class LayerSourceViewModel : INotifyPropertyChanged
    {
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }
        #endregion

        // Define Layers Prop
        private ObservableCollection<string> layers { get; set; }
        public ObservableCollection<string> Layers
        {
            get
            {
                return layers;
            }
            // The reset runs and Layers is raised even when the same collection is assigned again.
            // Example: ["A", "B"] selects "A", and an empty list or null sets Layer to null.
            // Layer's notification is raised before the one for Layers.
            set
            {
                if (layers != value)
                {
                    layers = value;
                }

                if (layers?.Count > 0)
                {
                    Layer = layers[0];
                }
                else
                {
                    Layer = null;
                }

                OnPropertyChanged("Layers");
            }
        }

        // Define Layer Prop
        private string layer { get; set; }
        public string Layer
        {
            get
            {
                return layer;
            }
            // Raises PropertyChanged on every assignment, including when the value is unchanged.
            set
            {
                if( layer != value)
                {
                    layer = value;
                }
                OnPropertyChanged("Layer");
            }
        }
    }
}
