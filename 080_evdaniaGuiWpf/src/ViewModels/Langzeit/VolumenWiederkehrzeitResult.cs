/*
 * Holds one event's number, volume and return period as a row, with a flag to leave it out.
 */
using System.ComponentModel;

namespace evdania.Gui.Wpf.ViewModels.Langzeit;

public class VolumenWiederkehrzeitResult : INotifyPropertyChanged
{
    
    private bool _ignorieren;

    public bool Ignorieren
    {
        get => _ignorieren;
        // Raises PropertyChanged on every assignment, even when the value is unchanged; the other
        // three properties raise nothing, so bound views won't see later changes to them.
        set
        {
            _ignorieren = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Ignorieren)));
        }
    }

    public int EreignisNr { get; set; } = default!;
    public double Volumen { get; set; } = default!;
    public double Wiederkehrzeit { get; set; } = default!;

    public event PropertyChangedEventHandler? PropertyChanged;
}
