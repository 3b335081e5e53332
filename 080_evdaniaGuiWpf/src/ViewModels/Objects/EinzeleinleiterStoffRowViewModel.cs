/*
 * Wraps one StoffEinzeleinleiterDO as a bindable row: reads and writes go straight to the entity,
 * and the entity's change events for four properties are raised again as this row's own. The
 * setters for Konzentration, Zeitmuster and Kommentar are each bracketed by UserInteractionStarted
 * and UserInteractionEnded calls on the optional CustomActions, labelled with resource strings
 * plus the Stoff name. The constructor subscribes to the entity, and Dispose unsubscribes, since
 * until then the entity's event keeps this row reachable.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using evdania.Gui.Wpf.Properties;

namespace evdania.Gui.Wpf.ViewModels.Objects;

internal class EinzeleinleiterStoffRowViewModel : INotifyPropertyChanged, IDisposable
{
    private readonly StoffEinzeleinleiterDO _entity;
    public IObjektDialogCustomActions? CustomActions { get; set; }

    public EinzeleinleiterStoffRowViewModel(StoffEinzeleinleiterDO stoffEinzeleinleiter)
    {
        _entity = stoffEinzeleinleiter;
        // This handler is the entity's reference to the row, and Dispose is the only place it is
        // removed.
        _entity.PropertyChanged += EntityOnPropertyChanged;
    }

    private void EntityOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Only these four names are forwarded, so changes to other entity properties raise nothing
        // here; Stoff has no setter on this row, so its notification comes only from the entity.
        switch (e.PropertyName)
        {
            case nameof(StoffEinzeleinleiterDO.Konzentration):
            case nameof(StoffEinzeleinleiterDO.Zeitmuster):
            case nameof(StoffEinzeleinleiterDO.Kommentar):
            case nameof(StoffEinzeleinleiterDO.Stoff):
            {
                OnPropertyChanged(e.PropertyName);
                break;
            }
        }
    }
        
    public string Stoff => _entity.Stoff;

    public double Konzentration
    {
        get => _entity.Konzentration;
        set
        {
            // The same label goes to both the start and end calls, and it ends with the current
            // Stoff, so rows for different substances get distinct labels.
            var actionName = $"{Resources.Bauwerk} {Resources.Stoffparameter} {Resources.Konzentration} {Stoff}";
            // With CustomActions null the value is still written, just without the bracketing
            // calls.
            CustomActions?.UserInteractionStarted(this, actionName);
            _entity.Konzentration = value;
            // Raised whether or not the value actually changed, because no equality check comes
            // before the write.
            OnPropertyChanged();
            CustomActions?.UserInteractionEnded(this, actionName, actionName);
        }
    }

    public string Zeitmuster
    {
        get => _entity.Zeitmuster;
        set
        {
            var actionName = $"{Resources.Bauwerk} {Resources.Stoffparameter} {Resources.Zeitmuster} {Stoff}";
            CustomActions?.UserInteractionStarted(this, actionName);
            _entity.Zeitmuster = value;
            OnPropertyChanged();
            CustomActions?.UserInteractionEnded(this, actionName, actionName);
        }
    }

    public string Kommentar
    {
        get => _entity.Kommentar;
        set
        {
            var actionName = $"{Resources.Bauwerk} {Resources.Stoffparameter} {Resources.Kommentar} {Stoff}";
            CustomActions?.UserInteractionStarted(this, actionName);
            _entity.Kommentar = value;
            OnPropertyChanged();
            CustomActions?.UserInteractionEnded(this, actionName, actionName);
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged;
    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    protected bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        // Returns false without notifying when the default comparer for T finds the values equal.
        if (EqualityComparer<T>.Default.Equals(field, value)) return false;
        field = value;
        OnPropertyChanged(propertyName);
        return true;
    }

    public void Dispose()
    {
        // Detaches the handler from the constructor, after which entity changes no longer reach
        // PropertyChanged.
        _entity.PropertyChanged -= EntityOnPropertyChanged;
    }
}
