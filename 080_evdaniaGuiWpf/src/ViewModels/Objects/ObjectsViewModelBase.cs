/*
 * Provides the shared view-model base for object dialogs that edit one EvdaniaObjektDO of type T.
 * The constructor loads all groups of the system and the object's existing group assignments into
 * row view models, subscribes to the object's PropertyChanged and fills the Gips configuration
 * list. Init must follow it to hook model error notifications, run validation and store the parent
 * view model. Edits made through properties, group rows and commands are bracketed by
 * UserInteractionStarted/Ended calls on CustomActions when one is set. Cleanup detaches the entity
 * handlers that the constructor, Init and SetNetzansichtOwner attached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using evdania.Gui.Wpf.Properties;
using evdania.Gui.Wpf.Styles;
using System.Windows.Threading;
using Dispatcher = System.Windows.Threading.Dispatcher;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Syncfusion.UI.Xaml.Grid;

namespace evdania.Gui.Wpf.ViewModels.Objects;

// Basisklasse für Objekt-Dialoge. Erzeugt aus dem alten C1-Objekt-Dialog
internal abstract partial class ObjectsViewModelBase<T> : ObservableObject, IProductDependentViewModelConfig, ICursor, INotifyDataErrorInfo
    where T : EvdaniaObjektDO
{
    protected readonly T _evdaniaObjekt;
    protected readonly EvdaniaSystem _system;
    protected INetzansichtOwner _netzansichtOwner;
    private bool _canAddGroups;
    /// <summary>
    /// Flags by name, read through GetSetting; replacing the whole dictionary calls the
    /// OnDialogSettingsChanged hook.
    /// </summary>
    private Dictionary<string, bool> _dialogSettings;

    private IEditorManagerWpf _editorManager;

    private IObjektDialogCustomActions _customActions;

    // abstraktes Property, muss in der Ableitung überschrieben werden
    public abstract string HelpId { get; }

    public T EvdaniaObjekt => _evdaniaObjekt;

    protected IObjectDialogViewModelProperties ParentViewModel { get; set; }

    public IEditorManagerWpf EditorManager
    {
        get => _editorManager;
        // IsFogPro is derived from the editor manager, so bindings to it are told to refresh
        // whenever the manager is replaced.
        set
        {
            _editorManager = value;
            OnPropertyChanged(nameof(IsFogPro));
        }
    }
    public IObjektDialogCustomActions CustomActions
    {
        get => _customActions;
        // OnCustomActionsChanged runs inside a user-interaction token labelled with the
        // automatic-changes resource, so any changes a derived class makes there are reported as
        // one interaction; the token is disposed right after the hook returns.
        set
        {
            _customActions = value;
            using (GetUserInteractionToken(Resources.AutomatischeAenderungen))
            {
                OnCustomActionsChanged();
            }
        }
    }

    protected virtual void OnCustomActionsChanged()
    {
    }

    protected UserInteraction GetUserInteractionToken(string actionName)
    {
        // The token is built from the current CustomActions, so it must be requested after the
        // CustomActions field has been set.
        return new UserInteraction(CustomActions, this, actionName);
    }

    public bool IsFogPro => EditorManager?.IsFogPro ?? false;

    public List<ValidateResult> ErrorList { get; } = [];
    public bool IsGips => _system?.IsGips ?? false;
    public Brush NotOptionalColor => ColorDefinitions.NotOptionalColor;
    public Dictionary<string, bool> DialogSettings
    {
        get => _dialogSettings;
        set
        {
            _dialogSettings = value;
            OnDialogSettingsChanged();
        }
    }

    protected virtual void OnDialogSettingsChanged()
    {
    }

    public bool CanAddGroups
    {
        get => _canAddGroups;
        set
        {
            // Assigning the same value returns early, so no change notification is raised.
            if (value == _canAddGroups)
            {
                return;
            }

            _canAddGroups = value;
            OnPropertyChanged(nameof(CanAddGroups));
        }
    }
    [ObservableProperty]
    private HeaderConfiguration _headerConfiguration = new HeaderConfiguration();
    public ObservableCollection<GruppeDO> AvailableGroups { get; } = [];
    public ObservableCollection<GroupRowViewModel> GroupRows { get; } = [];
    private Cursor _cursor = Cursors.Arrow;

    /// <summary>
    /// The object may be null for the title and the PropertyChanged subscription, but LoadGroups
    /// reads its ListRefs without a check.
    /// </summary>
    protected ObjectsViewModelBase(EvdaniaSystem system, T evdaniaObjekt)
    {
        _evdaniaObjekt = evdaniaObjekt;
        _system = system;

        if(_evdaniaObjekt != null)
        {
            Titel = _evdaniaObjekt.GetDisplayName(string.Empty);
            _evdaniaObjekt.PropertyChanged += OnEntityPropertyChanged;
        }
        LoadGroups();

        // Subscribing only after LoadGroups means the rows for existing assignments do not go
        // through GroupRowsCollectionChanged, which would remove and re-add the object to groups
        // it already belongs to; LoadGroups attaches their SelectedGroupChanged handler itself.
        GroupRows.CollectionChanged += GroupRowsCollectionChanged;

        ElementdialogCommand = new RelayCommand<object>(o => (o as EvdaniaObjektDO)?.ShowDialog());

        // Needs _system and _evdaniaObjekt already set, because ShowGipsTab reads both.
        InitGipsTab();
    }

    /// <summary>
    /// Subscribing to model errors before Validate lets any ErrorsChanged the entity raises during
    /// validation reach this view model; ParentViewModel is set last, and PickElement needs it.
    /// </summary>
    public virtual void Init(IObjectDialogViewModelProperties properties)
    {
        SubscribeToModelErrors();

        _evdaniaObjekt.Validate();
        _evdaniaObjekt.ValidateClass();

        // Validierungsergebnisliste abfragen
        GetValidationResults();

        ParentViewModel = properties;
    }

    [RelayCommand]
    private async Task PickElement(string propertyName)
    {
        // Derived classes can veto the pick here; the base always allows it.
        if (!VerifyAssignmentByUser(propertyName))
        {
            return;
        }

        // With CustomActions present, the assignment is handed to StartAssignment, a no-op in the
        // base, and the editor manager is not used.
        if (CustomActions != null)
        {
            StartAssignment(propertyName);
            return;
        }
            
        await _editorManager.PickElement(EvdaniaObjekt, propertyName, ParentViewModel);
    }

    protected virtual bool VerifyAssignmentByUser(string propertyName)
    {
        return true;
    }

    protected virtual void StartAssignment(string propertyName)
    {
    }

    private void GroupRowsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // A Reset such as GroupRows.Clear carries neither NewItems nor OldItems, so only
        // UpdateCanAddGroups runs and no group membership changes.
        if ((e.NewItems != null && e.NewItems.Count > 0) || (e.OldItems != null && e.OldItems.Count > 0))
        {
            CustomActions?.UserInteractionStarted(this, "Gruppenzuordnung");
            if (e.NewItems != null)
            {
                foreach (GroupRowViewModel row in e.NewItems)
                {
                    row.SelectedGroupChanged += OnSelectedGroupChanged;
                    // Removing before adding keeps the object from being entered twice when the
                    // group already contains it.
                    row.SelectedGroup?.TryRemoveEntity(_evdaniaObjekt);
                    row.SelectedGroup?.AddEntity(_evdaniaObjekt);
                }
            }

            if (e.OldItems != null)
            {
                foreach (GroupRowViewModel row in e.OldItems)
                {
                    // The handler is detached so a removed row no longer moves the object between
                    // groups.
                    row.SelectedGroupChanged -= OnSelectedGroupChanged;
                    row.SelectedGroup?.TryRemoveEntity(_evdaniaObjekt);
                }
            }
            CustomActions?.UserInteractionEnded(this, "Gruppenzuordnung",
                string.Format(Resources.AenderungGruppenzuordnung, EvdaniaObjekt.GetDisplayName(null), EvdaniaObjekt.Name));
        }

        UpdateCanAddGroups();
    }

    private void LoadGroups()
    {
        AvailableGroups.Clear();
        GroupRows.Clear();

        var groups = _system.GetList<GruppeDO>()
            .OrderBy(g => g.Name);

        foreach (var group in groups)
        {
            AvailableGroups.Add(group);
        }

        // Each GruppenzuordnungDO among the object's references becomes one row preset with its
        // group; other reference types are skipped.
        var linkedGroups = _evdaniaObjekt.ListRefs.Where(r => r is GruppenzuordnungDO)
            .Cast<GruppenzuordnungDO>()
            .Select(gz => gz.GruppeRef);
        foreach (var group in linkedGroups)
        {
            var row = new GroupRowViewModel
            {
                SelectedGroup = group
            };
            row.SelectedGroupChanged += OnSelectedGroupChanged;
            GroupRows.Add(row);
        }

        UpdateCanAddGroups();
    }

    private void OnSelectedGroupChanged(object s, SelectedGroupChangedEventArgs e)
    {
        var oldGroup = e.OldGroup;
        var newGroup = e.NewGroup;
        CustomActions?.UserInteractionStarted(this, "Gruppenzuordnung");
        // Choosing the group a row already had changes no membership, yet the Started/Ended pair
        // is still reported.
        if (oldGroup != null && oldGroup != newGroup)
        {
            oldGroup.TryRemoveEntity(_evdaniaObjekt);
        }

        if (newGroup != null && oldGroup != newGroup)
        {
            // Same remove-then-add as for new rows, so a group already holding the object does not
            // get it twice.
            newGroup.TryRemoveEntity(_evdaniaObjekt);
            newGroup.AddEntity(_evdaniaObjekt);
        }

            CustomActions?.UserInteractionEnded(this, "Gruppenzuordnung",
            string.Format(Resources.AenderungGruppenzuordnung, EvdaniaObjekt.GetDisplayName(null), EvdaniaObjekt.Name));
    }

    public virtual void SetNetzansichtOwner(INetzansichtOwner netzansichtOwner)
    {
        _netzansichtOwner = netzansichtOwner;
        // Only a Gips owner gets these subscriptions; any other owner is just stored.
        if (_netzansichtOwner is IGipsNetzansichtOwner gipsOwner)
        {
            // Provide do not change the entities in this dialog add the event aPropertyChangedEventHandler 
            if (!(_evdaniaObjekt is PauschalflaecheDO))
            {
                // This handler is detached in Cleanup together with Accepted and Undone.
                _evdaniaObjekt.PropertyChanged += _netzansichtOwner?.aPropertyChangedEventHandler;
            }
            _evdaniaObjekt.Accepted += gipsOwner.Entity_Accepted;
            _evdaniaObjekt.Undone += gipsOwner.Entity_Undone;
        }
    }

    [RelayCommand(CanExecute = nameof(CanShowRefObject))]
    private void ShowRefObject(object propertyName)
    {
        // The parameter must be a property name string, and a non-null value must be an
        // EvdaniaObjektDO, or the casts throw.
        var value = _evdaniaObjekt.GetPropertyValue((string)propertyName);
        if (value != null)
        {
            ((EvdaniaObjektDO)value).ShowDialog();
        }
    }

    /// <summary>
    /// Keeps the command disabled while the referenced property is empty or no object exists.
    /// </summary>
    private bool CanShowRefObject(object propertyName) => _evdaniaObjekt?.GetPropertyValue((string)propertyName) != null;

    // Property-Changed-Event des Evdania-Objekts behandeln
    protected virtual void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Rebuilds ErrorList from the element's current results on every property change.
        GetValidationResults();
        // The same event arguments are re-raised on the UI thread, so bindings to view-model
        // properties named like the entity's properties refresh.
        RunInDispatcherIfRequired(() =>
        {
            OnPropertyChanged(e);
        });
    }

    // Errors-Changed-Event des Evdania-Objekts behandeln
    protected virtual void OnEntityErrorsChanged(DataErrorsChangedEventArgs e)
    {
    }

    #region Eigenschaften und Methoden der abstrakten Definitionen

    public string Titel { get; set; }

    // Liste der Validierungsergebnisse für diesen Dialog aktualisieren
    private void GetValidationResults()
    {
        // Validierungsergebnisliste abfragen
        ErrorList.Clear();
        // The entity's list is keyed by int; only the values are copied, in the dictionary's
        // enumeration order.
        foreach (KeyValuePair<int, ValidateResult> pair in _evdaniaObjekt.ErrorList)
        {
            ErrorList.Add(pair.Value);
        }
    }

    // Methode die von außen gerufen wird um dem Dialog die Möglichkeit zu geben innerhalb des EvdaniaObjekts
    // Verweise auf dieses zu löschen, die nach dem Löschen in der StartTransaction nicht mehr gehen
    // Parameter:
    // - EvdaniaObjekt das gerade gelöscht wird
    public virtual void BeforeDelete(EvdaniaObjektDO objekt)
    {
    }

    // Called when the dialog is closed and all EvdaniaObjecect event handlers should be
    // removed.
    public virtual void Cleanup()
    {
        // Mirrors SetNetzansichtOwner, the constructor and Init; the group row handlers are left
        // attached.
        if (_evdaniaObjekt != null)
        {
            if (_netzansichtOwner is IGipsNetzansichtOwner gipsOwner)
            {
                if (!(_evdaniaObjekt is PauschalflaecheDO))
                {
                    _evdaniaObjekt.PropertyChanged -= _netzansichtOwner?.aPropertyChangedEventHandler;
                }
                _evdaniaObjekt.Accepted -= gipsOwner.Entity_Accepted;
                _evdaniaObjekt.Undone -= gipsOwner.Entity_Undone;
            }

            _evdaniaObjekt.PropertyChanged -= OnEntityPropertyChanged;
            UnsubscribeFromModelErrors();
        }
    }

    #endregion

    public Cursor Cursor
    {
        get => _cursor;
        set
        {
            _cursor = value;
            OnPropertyChanged(nameof(Cursor));
        }
    }

    #region Methoden für Gruppenzuordnung

    private void UpdateCanAddGroups()
    {
        // Another row may be added only while there are more groups than rows, e.g. 5 groups and 3
        // rows give true, 5 and 5 give false.
        CanAddGroups = AvailableGroups.Count > GroupRows.Count;
    }

    #endregion

    public bool GetSetting(string name)
    {
        if (DialogSettings == null)
        {
            return false;
        }

        // A missing key and a key stored as false both give false.
        return DialogSettings.TryGetValue(name, out var value) && value; // If the key doesn't exist, default to false
    }

    /// <summary>
    /// Parameters that are not EvdaniaObjektDO are ignored.
    /// </summary>
    public RelayCommand<object> ElementdialogCommand { get; }

    public ICommand RowDoubleClickObjektdialogCommand
    {
        get
        {
            // A new command instance is created on every read of this property.
            return new RelayCommand<object>(OnRowDoubleClickObjektdialog);
        }
    }

    private void OnRowDoubleClickObjektdialog(object rowData)
    {
        if (rowData is BusinessEntity businessEntity)
        {
            businessEntity.ShowDialog();
        }
    }
    protected bool CheckName()
    {
        // Also false when there is no object, since the null-conditional turns that into a null
        // name; the user sees a warning box first.
        if (string.IsNullOrEmpty(EvdaniaObjekt?.Name))
        {
            MessageBox.Show(Resources.ErstNamenVergeben, Resources.Warnung, MessageBoxButton.OK,
                MessageBoxImage.Warning);
            return false;
        }

        return true;
    }

    public ICommand ObjektDialogCommand
    {
        get
        {
            return new RelayCommand<object>(OpenObjektDialog);
        }
    }

    private void OpenObjektDialog(object o) 
    {
        if(o is BusinessEntity businessEntity)
        {
            businessEntity.ShowDialog();
            return;
        }
        if(o is GridRecordContextMenuInfo contextMenuInfo && contextMenuInfo.Record is EvdaniaObjektDO objekt)
        {
            objekt.ShowDialog();
        }
    }

    public string Name
    {
        get => EvdaniaObjekt.Name;
        set
        {
            // An unchanged value returns before the Started call, so no interaction is reported;
            // the order Started, assign, notify, Finished keeps the change inside the bracket.
            if (EvdaniaObjekt.Name == value) return;
            NotifyPropertyChangeStarted(nameof(Name));
            EvdaniaObjekt.Name = value;
            OnPropertyChanged(nameof(Name));
            NotifyPropertyChangeFinished(nameof(Name));
        }
    }

    public string Kommentar
    {
        get => EvdaniaObjekt.Kommentar;
        set
        {
            if (EvdaniaObjekt.Kommentar == value) return;
            NotifyPropertyChangeStarted(nameof(Kommentar));
            EvdaniaObjekt.Kommentar = value;
            OnPropertyChanged(nameof(Kommentar));
            NotifyPropertyChangeFinished(nameof(Kommentar));
        }
    }

    protected void NotifyPropertyChangeStarted(string propertyName)
    {
        CustomActions?.UserInteractionStarted(this, propertyName);
    }

    protected void NotifyPropertyChangeFinished(string propertyName)
    {
        // The description joins the object's display name and the property's display name with a
        // space.
        CustomActions?.UserInteractionEnded(this, propertyName, EvdaniaObjekt.GetDisplayName(null) + " " + EvdaniaObjekt.GetDisplayName(propertyName));
    }
    
    protected void RunInDispatcherIfRequired(Action action)
    {
        Dispatcher dispatcher = Application.Current?.Dispatcher;
        // Without an application dispatcher or when already on its thread the action runs at once;
        // otherwise it is queued with BeginInvoke and this method returns before it has run.
        if (dispatcher == null || dispatcher.CheckAccess())
        {
            action();
        }
        else
        {
            Application.Current.Dispatcher.BeginInvoke(action);
        }
    }
    
    protected string FormatElevationNullableDouble(double? value, int digits, string propertyName, string label)
    {
        // A missing value yields an empty string rather than a label with no number.
        if (!value.HasValue) return string.Empty;
        string formattedValue = Format(value.Value, digits, propertyName);
        // The unit is looked up on the SpeicherschachtDO type, whatever T is.
        var unit = BaseEntity.GetUnit<SpeicherschachtDO>(propertyName);
        return $"{label}: {formattedValue} {unit}";
    }

    protected string Format(double value, int digits, string propertyName)
    {
        var format = EvdaniaObjekt.GetDoubleFormatString(propertyName);
        // Rounds first, then applies the object's format string for the property; e.g. 12.3456
        // with digits 2 becomes 12.35 before formatting, and a format with fewer decimals rounds
        // again.
        return Math.Round(value, digits).ToString(format);
    }

    #region INotifyDataErrorInfo

    public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

    public bool HasErrors
    {
        get
        {
            // An object that does not implement INotifyDataErrorInfo reports no errors.
            var errorInterface = EvdaniaObjekt as INotifyDataErrorInfo;
            return errorInterface != null && errorInterface.HasErrors;
        }
    }

    public IEnumerable GetErrors(string propertyName)
    {
        // Null or empty names yield nothing, so object-level errors are not returned through this
        // method.
        if (string.IsNullOrEmpty(propertyName))
        {
            yield break;
        }

        if (EvdaniaObjekt is INotifyDataErrorInfo entity)
        {
            foreach (var validationResult in entity.GetErrors(propertyName))
            {
                yield return validationResult;
            }
        }
    }

    protected void RaiseErrorsChanged(string propertyName)
    {
        ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
    }

    protected void SubscribeToModelErrors()
    {
        if (EvdaniaObjekt is INotifyDataErrorInfo entity)
        {
            entity.ErrorsChanged += OnModelErrorsChanged;
        }
    }

    protected void UnsubscribeFromModelErrors()
    {
        if (EvdaniaObjekt is INotifyDataErrorInfo entity)
        {
            entity.ErrorsChanged -= OnModelErrorsChanged;
        }
    }

    private void OnModelErrorsChanged(object sender, DataErrorsChangedEventArgs e)
    {
        // The derived-class hook runs before listeners of this view model are notified.
        OnEntityErrorsChanged(e);
        // Raise the event for the same property (or global if null)
        RaiseErrorsChanged(e.PropertyName ?? string.Empty);
    }
    #endregion

    #region Gips

    public bool IsGipsObject => _evdaniaObjekt is IGipsObjectExt;

    /// <summary>
    /// Both conditions are needed: the object must support the Gips extension and the system must
    /// be a Gips system.
    /// </summary>
    public bool ShowGipsTab => IsGipsObject && IsGips;

    [ObservableProperty]
    private ObservableCollection<GipsObjectConfigurationDO> _gipsConfigurations = [];

    private void InitGipsTab()
    {
        if (ShowGipsTab)
        {
            // Configurations are matched by comparing the integer value of their Objekttyp with
            // the object's GipsNo; the list is filled once, at construction.
            foreach (var x in _evdaniaObjekt.EvdaniaSystem.GetList<GipsObjectConfigurationDO>().Where(ent =>
                         (int)ent.Objekttyp == _evdaniaObjekt.GipsNo))
            {
                GipsConfigurations.Add(x);
            }
        }
    }

    public GipsObjectConfigurationDO GipsKonfiguration
    {
        // The getter casts to IGipsObjectExt and dereferences the result.
        get => (_evdaniaObjekt as IGipsObjectExt).GipsObjectExt_ConfigurationObj;
        set
        {
            // The setter hands the value to the object and then notifies bindings; the getter
            // reads it back from the object.
            _evdaniaObjekt.SetGipsConfiguration(value);
            OnPropertyChanged(nameof(GipsKonfiguration));
        }
    }

    [RelayCommand]
    private void GipsElementNeuzeichnen()
    {
        // The message box is modal, so the Redraw flag is set only after the user closes it.
        MessageBox.Show(Resources.GipsNeuzeichnenMeldung);
        EvdaniaObjekt.Redraw = true;
    }

    [RelayCommand]
    private void GipsFreistellungenAufheben()
    {
        // Here the exemptions are removed first and the message is shown afterwards.
        EvdaniaObjekt.RemoveFreistellungen();
        MessageBox.Show(Resources.GipsFreistellungenAufhebenMeldung);
    }

    [RelayCommand]
    private void GipsConfigurationInfo()
    {
        // FirstOrDefault gives null when no configuration carries the element's configuration name,
        // so the "?." then does nothing.
        GipsConfigurations.Where(ent => ent.Name == EvdaniaObjekt.Konfiguration).FirstOrDefault()
            ?.ShowDialog();
    }
    #endregion
}
