/*
 * Runs an object editing dialog for data objects of type T. On each selection change it finds, by
 * reflection, a concrete ObjectsViewModelBase<T> subclass in this assembly, creates it for the
 * selected object and hands it the editor manager, settings and custom actions. The window is
 * attached through the Window property, and its loaded and closed events are re-raised as this
 * view model's own events. Close checks the name, accepts the changes and sets DialogResult to
 * true. Cancel removes a fresh object or undoes the changes and sets DialogResult to false.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using evdania.Gui.Wpf.Properties;
using evdania.Gui.Wpf.ViewModels.Objects;
using evdania.Gui.Wpf.Windows;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using IConfigurable = Evdania.Gui.Forms.IConfigurable;


namespace evdania.Gui.Wpf.ViewModels
{
  /// <summary>
  /// The view model for object dialogs in WPF. It creates the matching <see cref="ObjectsViewModelBase{T}"/>
  /// for the selected object and exposes it via the <see cref="ObjectViewModel"/> property.
  /// </summary>
  /// <typeparam name="T">The type of the edited objects.</typeparam>
  public partial class ObjectDialogViewModel<T> : SelectableViewModelBase<T>, IConfigurable, IObjectDialogViewModelProperties, IViewModelForFensterliste where T : EvdaniaObjektDO
  {
    /// <summary>
    /// Stays null until OnBeforeDelete records the first object, so readers of DeletedObjects must
    /// expect null.
    /// </summary>
    protected List<EvdaniaObjektDO> _deletedObjects;
    private ObjectsViewModelBase<T> _objectViewModel;
    /// <summary>
    /// Set by the constructor for single objects in Gips or FogPro systems, otherwise created on
    /// first request in GetFensterId.
    /// </summary>
    private string _fensterId;
    private readonly IEditorManagerWpf _editorManager;
    private readonly object _additionalViewModelContext;
    private int _textBoxNameWidth = 150;
    private bool _isEnabledNameKommentar = true;

    public List<EvdaniaObjektDO> DeletedObjects => _deletedObjects;

    public bool? DialogResult { get; protected set; }

    public void Focus()
    {
      Window?.Focus();
    }

    public void Activate()
    {
      Window?.Activate();
    }

    public void Show()
    {
      Window?.Show();
    }

    public string GetFensterId()
    {
      // A GUID is created only once, so repeated calls on this dialog return the same id.
      if (_fensterId == null)
      {
        _fensterId = Guid.NewGuid().ToString();
      }

      return _fensterId;
    }

    public bool IsWpfWindow => true;

    public IWindow Window
    {
      get => _window;
      set
      {
        // Detach from the previous window so it no longer forwards its events here.
        if (_window != null)
        {
          _window.WindowClosed -= WindowOnWindowClosed;
          _window.WindowLoaded -= WindowOnWindowLoaded;
        }

        _window = value;
        _window.WindowLoaded += WindowOnWindowLoaded;
        _window.WindowClosed += WindowOnWindowClosed;
      }
    }

    private void WindowOnWindowLoaded(object sender, EventArgs e)
    {
      WindowLoaded?.Invoke(this, EventArgs.Empty);
    }

    private void WindowOnWindowClosed(object sender, EventArgs eventArgs)
    {
      // Both handlers are removed when the window closes, so the closed window raises nothing
      // further into this view model.
      if (_window != null)
      {
        _window.WindowClosed -= WindowOnWindowClosed;
        _window.WindowLoaded -= WindowOnWindowLoaded;
      }

      WindowClosed?.Invoke(this, EventArgs.Empty);
    }

    public event EventHandler? WindowClosed;

    public event EventHandler? TitelChanged;

    public event EventHandler? WindowLoaded;

    public BusinessEntity? FirstObject { get; }
    private IWindow _window;

    public ObjectDialogViewModel(EvdaniaSystem system, BusinessEntity be, INetzansichtOwner netzansichtOwner,
      List<EvdaniaObjektDO> lst, IEditorManagerWpf editorManager, object additionalViewModelContext = null)
      : base(system, netzansichtOwner, lst)
    {
      FirstObject = be;
      _editorManager = editorManager;
      _additionalViewModelContext = additionalViewModelContext;

      if (_editorManager.ObjectDialogCustomActionsFactory != null)
      {
        CustomActions = _editorManager.ObjectDialogCustomActionsFactory.Create();
      }

      // Hides the table and the cancel button before Init runs.
      if (_editorManager.IsFogPro)
      {
        AdaptForFogPro();
      }

      this.Init(be);

      // For a single object the id is deterministic, e.g. a SchachtDO with Id 42 yields
      // "SchachtDO_42", so the same object always maps to the same window id.
      if (lst.Count == 1)
      {
        if (system.IsGips || system.IsFogPro)
        {
          _fensterId = GetFensterIdForObject(lst[0]);
        }
      }
    }

    public static string GetFensterIdForObject(EvdaniaObjektDO obj)
    {
      return obj.GetType().Name + "_" + obj.Id;
    }

    [RelayCommand]
    private void Hilfe()
    {
      // Help opens only when an inner view model exists and supplies a non-empty id.
      string? helpId = _objectViewModel?.HelpId;
      if (!string.IsNullOrEmpty(helpId))
      {
        EvdaniaHelp.ShowHelp(helpId);
      }
    }

    /// <summary>
    /// Schließt den Dialog und speichert alle gemachten Änderungen
    /// </summary>
    [RelayCommand]
    public override void Close()
    {
      // An empty name blocks closing unless the object is being deleted: the error box is shown,
      // nothing is accepted and the dialog stays open.
      if (SelectedObject != null)
      {
        // Name wird hier anscheinend auf String.Empty gesetzt, wenn etwas in der Klasse verändert wird? 
        if (SelectedObject.Name == String.Empty
            && !SelectedObject.IsBeingDeleted)
        {
          MessageBox.Show(Resources.NameMussSein, Resources.Fehler, MessageBoxButton.OK, MessageBoxImage.Error);
          return;
        }

        // Changes are accepted before base.Close and before the window is closed.
        SelectedObject.Accept();
      }

      base.Close();

      DialogResult = true;
      Window?.Close();
    }

    /// <summary>
    /// Abbruch des Dialogs. Alle Änderungen am Objekt werden nicht gespeichert
    /// </summary>
    [RelayCommand]
    private void Cancel()
    {
      DialogResult = false;
      bool isNew = _isFreshObject;
      
      if (_netzansichtOwner is IGipsNetzansichtOwner)
      {
        // In Gips network views, cancelling resets an area's LastHandle to its current Handle.
        PauschalflaecheDO? pauschalflaeche = SelectedObject as PauschalflaecheDO;
        if (pauschalflaeche != null)
        {
          pauschalflaeche.LastHandle = pauschalflaeche.Handle;
        }
      }

      // A freshly added object is removed rather than undone; clearing SelectedObject makes the
      // Undo below skip it.
      if (isNew)
      {
        RemoveObjectX();
        SelectedObject = null;
      }

      if (SelectedObject != null)
      {
        SelectedObject.Undo();
      }
      
      Window?.Close();
    }


    /// <summary>
    /// Migriert veraltete Daten aus PrjCfg.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanDoSomething))]
    private void LaengsschnittPrjCfgImport()
    {
      // Does nothing when the inner view model is not a LaengsschnittViewModel.
      var lvm = _objectViewModel as LaengsschnittViewModel;
      lvm?.MigrateOldLaengsschnitt();
    }

    public bool ShowLaengsschnittPrjCfgImport => typeof(T) == typeof(GipsLaengsschnittDO);

    /// <summary>
    /// Gets the view model for the currently selected object which provides all necessary
    /// button commands and health checks.
    /// </summary>
    public object? ObjectViewModel => _objectViewModel;

    /// <summary>
    /// Gives the inner view model the editor manager, the settings dictionary and the custom
    /// actions, then raises the change so bindings pick up the new instance.
    /// </summary>
    private void SetObjectViewModel(ObjectsViewModelBase<T> value)
    {
      _objectViewModel = value;
      _objectViewModel.EditorManager = _editorManager;
      _objectViewModel.DialogSettings = _dictSettings;
      _objectViewModel.CustomActions = CustomActions;
      OnPropertyChanged(nameof(ObjectViewModel));
    }

    /// <summary>
    /// Das Icon für dich die DataGridTab (bzw deren Tab Header)
    /// </summary>
    public ImageSource Icon => _editorManager.IconImageSource;

    public int TextBoxNameWidth
    {
      get => _textBoxNameWidth;
      set => SetProperty(ref _textBoxNameWidth, value);
    }

    public int TextBoxNameTextLength
    {
      get
      {
        // The maximum length comes from the DBModel attribute on T's Name property, with 30 as the
        // value when the attribute is absent.
        DBModelAttribute? attr = typeof(T).GetProperty(nameof(EvdaniaObjektDO.Name))?.GetCustomAttributes<DBModelAttribute>().FirstOrDefault();
        if (attr == null)
        {
          return 30;
        }

        return attr.StringLaenge;
      }
    }

    public bool IsEnabledNameKommentar
    {
      get => _isEnabledNameKommentar;
      set => SetProperty(ref _isEnabledNameKommentar, value);
    }

    [ObservableProperty]
    private HeaderConfiguration _headerConfiguration = new HeaderConfiguration();

    protected override void RefreshNetzansichtForObjectType(Type type)
    {
      _editorManager.RefeshNetzansichtForObjectType(type);
    }

    /// <summary>
    /// Only the inner view model is cleaned up; this runs before every replacement in
    /// OnSelectedObjectChanged.
    /// </summary>
    public override void CleanupModel()
    {
      // Free resources in base view model
      _objectViewModel?.Cleanup();
    }

    public override bool IsFogPro => _editorManager.IsFogPro;

    protected override void NotifyTitelChanged()
    {
      TitelChanged?.Invoke(this, EventArgs.Empty);
    }

    public override void OnSelectedObjectChanged()
    {
      CleanupModel();
      Assembly assembly = Assembly.GetExecutingAssembly();
      var targetType = typeof(T);

      // All types of the executing assembly are scanned on every selection change, and the first
      // non-abstract match wins, so if several qualify the order of GetTypes decides.
      Type? viewModelType = assembly.GetTypes().FirstOrDefault(t => !t.IsAbstract && InheritsFromObjectsViewModelBase(t, targetType));

      if (viewModelType == null)
      {
        throw new InvalidOperationException($"No ViewModel found for type {targetType.Name}");
      }

      // The found type needs a constructor taking the system and the selected object, otherwise
      // Activator throws.
      SetObjectViewModel((ObjectsViewModelBase<T>)Activator.CreateInstance(viewModelType, _system, SelectedObject));
      // The inner view model's header settings control whether the dialog shows the name and
      // comment fields.
      HeaderConfiguration = _objectViewModel.HeaderConfiguration;
      _objectViewModel.SetNetzansichtOwner(_netzansichtOwner);

      // If an Additional viewmodel context is given, the viewmodel is queried if it requires the context (e.g. kanalmanager)
      // and the viewmodel is provided with the context.
      if (_additionalViewModelContext != null)
      {
        var requiresContext = _objectViewModel as IRequiresContext;
        if (requiresContext != null)
        {
          // The context is passed only on an exact type match; a subclass of ContextType is not
          // accepted.
          if (requiresContext.ContextType == _additionalViewModelContext.GetType())
          {
            requiresContext.SetContext(_additionalViewModelContext);
          }
        }
      }

      if (SelectedObject is GruppeDO metaGruppeViewModel)
      {
        // Name and comment cannot be edited for meta groups.
        IsEnabledNameKommentar = !metaGruppeViewModel.IstMetagruppe;
      }

      // Init comes last, after the owner, context and header have been set.
      _objectViewModel.Init(this);
    }

    private static bool InheritsFromObjectsViewModelBase(Type type, Type targetType)
    {
      // Walks up the BaseType chain. Example: A derives from B, and B from
      // ObjectsViewModelBase<SchachtDO>; A's base is not that generic type, so the check recurses
      // to B, whose base matches with argument SchachtDO and returns true. Interfaces are not
      // considered.
      if (type == null || type == typeof(object))
      {
        return false;
      }

      Type? baseType = type.BaseType;

      if (baseType == null)
      {
        return false;
      }

      // Prüfe direkten Vererber
      if (baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(ObjectsViewModelBase<>))
      {
        if (baseType.GetGenericArguments()[0] == targetType)
        {
          return true;
        }
      }

      // Rekursiv weiter nach oben prüfen
      return InheritsFromObjectsViewModelBase(baseType, targetType);
    }

    protected override void OnBeforeDelete(EvdaniaObjektDO? evdaniaObjekt)
    {
      // The inner view model is told before the null check, so it also sees a null object.
      _objectViewModel.BeforeDelete(evdaniaObjekt);
      // Das Objekt muss in die Inaktiveliste 
      // (_deletedObjects), es wurde vorher der 
      // Name abgefragt, aber der muss nicht 
      // unbedingt vorhanden sein. Z. B. wenn das 
      // Objekt keinen Namen braucht...
      if (evdaniaObjekt == null)
      {
        return;
      }
      // An object is recorded if it has a name or its DB state is not Deleted; only an unnamed
      // object already marked Deleted is skipped.
      if (!String.IsNullOrEmpty(evdaniaObjekt.Name) ||
          evdaniaObjekt.StateModelDB != Evdania.Business.Framework.BaseEntity.ERecordState.Deleted)
      {
        if (_deletedObjects == null)
        {
          _deletedObjects = new List<EvdaniaObjektDO>();
        }
        _deletedObjects.Add(evdaniaObjekt);
      }
    }

    // #205005/231724/232486/238587
    protected override void AddObjectInternal()
    {
      // An inner view model implementing IAddHandlingViewModel takes over adding completely, and
      // the base logic is not called.
      if (_objectViewModel is IAddHandlingViewModel addHandlingViewModel)
      {
        // View model handles add logic
        addHandlingViewModel.AddObject();
        return;
      }

      base.AddObjectInternal();
    }

    protected override void ExtranSystem_AddingEntityInternal(object sender, int id)
    {
      // The same rule applies to adds reported by the system: the base handling is skipped.
      if (_objectViewModel is IAddHandlingViewModel addHandlingViewModel)
        // View model handles add logic
        return;

      base.ExtranSystem_AddingEntityInternal(sender, id);
    }

    public bool GetSetting(string name)
    {
      // Unknown settings read as false.
      return _dictSettings.TryGetValue(name, out bool value) && value;
    }

    private Dictionary<string, bool> _dictSettings = new Dictionary<string, bool>();

    /// <summary>
    /// Speichert eine EinstellungsOption
    /// </summary>
    /// <param name="name">Name der Einstellung</param>
    /// <param name="value">Wert der Einstellung</param>
    public void SetSetting(string name, bool value)
    {
      // A second call with the same name overwrites the stored value.
      _dictSettings[name] = value;
    }



    public IObjektDialogCustomActions? CustomActions { get; set; }

    protected override IDisposable GetUserInteractionToken(string actionName)
    {
      // The base receives a disposable UserInteraction built from the custom actions, this dialog
      // and the action name.
      return new UserInteraction(CustomActions, this, actionName);
    }

    public void AdaptForFogPro()
    {
      ShowTableVisibility = System.Windows.Visibility.Collapsed;
      CancelButtonVisibility = System.Windows.Visibility.Collapsed;
    }

    private System.Windows.Visibility _showTableVisibility;
    public System.Windows.Visibility ShowTableVisibility
    {
      get
      {
        return _showTableVisibility;
      }
      set
      {
        // Change notifications are raised only when the value actually changes.
        if (value == _showTableVisibility)
          return;
        _showTableVisibility = value;
        OnPropertyChanged(nameof(ShowTableVisibility));
      }
    }

    private System.Windows.Visibility _cancelButtonVisibility;
    public System.Windows.Visibility CancelButtonVisibility
    {
      get
      {
        return _cancelButtonVisibility;
      }
      set
      {
        if (value == _cancelButtonVisibility)
          return;
        _cancelButtonVisibility = value;
        OnPropertyChanged(nameof(CancelButtonVisibility));
      }
    }

    /// <summary>
    /// Escape cancels only outside Gips systems.
    /// </summary>
    public bool IsCancelEsc => !_system.IsGips;

    /// <summary>
    /// Shown only for SchachtDO editors in Gips systems.
    /// </summary>
    public bool ShowSchachtuhr => (typeof(T) == typeof(SchachtDO)) && _system.IsGips;

    [RelayCommand(CanExecute = nameof(CanDoSomething))]
    public void Schachtuhr()
    {
      var schachtDo = new SchachtMitHaltungenGonDO();
      // Nothing opens unless the selection is a SchachtDO.
      if (!(SelectedObject is SchachtDO editedObject))
        return;
      schachtDo.SetNew(editedObject);
      var viewModel = new SchachtMitHaltungenGonViewModel(_system, schachtDo);
      WndSchachtMitHaltungenGon wnd = new WndSchachtMitHaltungenGon() 
      { 
        DataContext = viewModel,
        Icon = _editorManager.IconImageSource
      };
      // The window opens non-modally, so the dialog stays usable next to it.
      wnd.Show();
    }
  }

  public partial class HeaderConfiguration : ObservableObject
  {
    /// <summary>
    /// Generated observable properties control the name and comment fields of the header, and both
    /// are shown by default.
    /// </summary>
    [ObservableProperty]
    private bool _showNameField = true;

    [ObservableProperty]
    private bool _showCommentField = true;
  }
}
