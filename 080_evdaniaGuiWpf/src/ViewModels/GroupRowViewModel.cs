/*
 * Holds the group chosen in one row and reports each real change twice: first through
 * SelectedGroupChanged with the old and new group, then through PropertyChanged for bindings.
 */
using System.ComponentModel;
using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.ViewModels;

public class GroupRowViewModel : INotifyPropertyChanged
{
    private GruppeDO _selectedGroup;

    public GruppeDO SelectedGroup
    {
        get => _selectedGroup;
        set
        {
            // Only a value that differs by != raises the events; the old value is kept so
            // listeners receive both.
            if ( _selectedGroup != value )
            {
                var oldValue = _selectedGroup;
                _selectedGroup = value;
                OnSelectedGroupChanged(oldValue, _selectedGroup);
                
                // Event für INotifyPropertyChanged
                PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( nameof( SelectedGroup ) ) );
            }
        }
    }

    public event System.EventHandler<SelectedGroupChangedEventArgs> SelectedGroupChanged;

    private void OnSelectedGroupChanged(GruppeDO oldGroup, GruppeDO newGroup)
    {
        SelectedGroupChanged?.Invoke(this, new SelectedGroupChangedEventArgs(oldGroup, newGroup));
    }

    // INotifyPropertyChanged-Implementierung
    public event PropertyChangedEventHandler PropertyChanged;
}

/// <summary>
/// Carries both sides of a selection change; OldGroup is null on the first selection, since the
/// field starts unset.
/// </summary>
public class SelectedGroupChangedEventArgs : System.EventArgs
{
    public Evdania.Extran.Data.DataObjects.GruppeDO OldGroup { get; }
    public Evdania.Extran.Data.DataObjects.GruppeDO NewGroup { get; }

    public SelectedGroupChangedEventArgs(Evdania.Extran.Data.DataObjects.GruppeDO oldGroup, Evdania.Extran.Data.DataObjects.GruppeDO newGroup)
    {
        OldGroup = oldGroup;
        NewGroup = newGroup;
    }
}
