/*
 * A generic WPF view model base for an object dialog that steps through a list of domain objects
 * of type T and tracks the selected one. It offers navigation, creation, copy, type conversion,
 * deletion, undo, note and search commands, which the toolkit's RelayCommand attribute generates.
 * The selected object's PropertyChanged triggers revalidation and refreshes the error and warning
 * properties. The system's DeletedEntity and AddingEntity events keep Elements in sync, and both
 * are marshalled to the UI thread. Derived classes call Init after construction to set navigation
 * visibility, the first selection and the conversion drop-down, and Close detaches the system
 * events; every mutating step runs inside a token from the derived GetUserInteractionToken.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms.Integration;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using evdania.Gui.Wpf.Properties;
using evdania.Gui.Wpf.Windows;

namespace evdania.Gui.Wpf.ViewModels
{
    public abstract partial class SelectableViewModelBase<T> : ObservableObjectBase where T : EvdaniaObjektDO
    {
        /// <summary>
        /// The toolkit generates public WindowState, Visibility and IsEnabled properties with
        /// change notification from these attributed fields.
        /// </summary>
        [ObservableProperty]
        WindowState _windowState;

        [ObservableProperty]
        Visibility _visibility;

        /// <summary>
        /// Backing field of SelectedObject; while an object is held here, this view model is
        /// subscribed to its PropertyChanged.
        /// </summary>
        protected EvdaniaObjektDO _selectedObject;
        protected EvdaniaSystem _system;
        protected INetzansichtOwner _netzansichtOwner;
        /// <summary>
        /// Set to true by CreateNewEntity and cleared by every navigation command; while it is
        /// true, CanUndo returns false even if the new object has pending changes.
        /// </summary>
        protected bool _isFreshObject = false;
        /// <summary>
        /// The find window is kept and shown again on later FindObject calls until it loses its
        /// presentation source, which happens once it has been closed.
        /// </summary>
        private evdania.Gui.Wpf.Windows.FindObjekt _FindObjektWnd;

        [ObservableProperty]
        private bool _isEnabled = true;

        /// <summary>
        /// Mode flag from the derived class: it hides Undo, gives new entities a generated name and
        /// hides navigation for geometry types.
        /// </summary>
        public abstract bool IsFogPro { get; }

        protected abstract void NotifyTitelChanged();

        public abstract void OnSelectedObjectChanged();

        public ObservableCollection<EvdaniaObjektDO> Elements { get; }

        public List<ValidateResult> ErrorList { get; } = new();

        public string TypeDisplayName { get; set; }

        public string Titel
        {
            get
            {
                // A throwaway instance of T is created only to ask for its display name, so T
                // needs a public parameterless constructor.
                T instance = (T)(EvdaniaObjektDO) Activator.CreateInstance(typeof(T));
                var data = TypeDisplayName ?? instance.GetDisplayName(string.Empty);

                // With display name "X" and object name "A" the title is "X: A"; an empty or null
                // name leaves just "X".
                if (_selectedObject !=null && !(String.IsNullOrEmpty(_selectedObject.Name)))
                {
                    data += ": " + _selectedObject.Name;
                }
                return data;
            }
        }

        /// <summary>
        /// One-based for display; it is 0 when nothing is selected or the selection is not in
        /// Elements, because IndexOf returns -1.
        /// </summary>
        public int SelectedIndex => Elements.IndexOf(SelectedObject) + 1;

        public string FromNumber => $"{Resources.vonAnzahl} {Elements.Count}";

        public override EvdaniaObjektDO SelectedObject
        {
            get => _selectedObject;
            set
            {
                // The old object's handler is removed before the switch so edits to a previously
                // shown object no longer trigger revalidation here.
                if (_selectedObject != null)
                    _selectedObject.PropertyChanged -= OnPropertyChanged;
                // Clearing the field first makes SetProperty report a change for every non-null
                // value, even the object already selected. Re-assigning the same object therefore
                // still refreshes commands and errors and accepts it again. Assigning null skips
                // the whole block.
                _selectedObject = null;
                if (SetProperty(ref _selectedObject, value))
                {
                    NotifyForNavigationCommands();
                    RemoveObjectCommand.NotifyCanExecuteChanged();
                    NotifyErrorsChanged();
                    OnSelectedObjectChanged();
                    OnPropertyChanged(nameof(SelectedIndex));
                    OnPropertyChanged(nameof(SearchButtonVisibility));
                    // Accepting on selection makes the object's current state the baseline that
                    // CanUndo checks through IsAccepted.
                    AcceptEntity(_selectedObject);
                }
                // The handler is attached only after the switch, so at any time only the current
                // selection is observed.
                if (_selectedObject != null)
                    _selectedObject.PropertyChanged += OnPropertyChanged;
                OnPropertyChanged(nameof(Titel));
                NotifyTitelChanged();
            }
        }

        private void AcceptEntity(BusinessEntity entity)
        {
            // The null-conditional call covers a null selection; an Extran system also records the
            // object as its last object, null included.
            entity?.Accept();
            if (_system is ExtranSystem extran)
                extran.SetLastObjects(entity as EvdaniaObjektDO);
        }

        protected void NotifyForNavigationCommands()
        {
            SelectNextObjectCommand.NotifyCanExecuteChanged();
            SelectFirstObjectCommand.NotifyCanExecuteChanged();
            SelectPrevObjectCommand.NotifyCanExecuteChanged();
            SelectLastObjectCommand.NotifyCanExecuteChanged();
        }

        /// <summary>
        /// The incoming list is copied into an observable collection, so later additions and
        /// removals here do not touch the caller's list. No selection is made until Init runs.
        /// </summary>
        protected SelectableViewModelBase(EvdaniaSystem system, INetzansichtOwner netzansichtOwner, List<EvdaniaObjektDO> lst)
        {
            _system = system;
            _netzansichtOwner = netzansichtOwner;
            Elements = new ObservableCollection<EvdaniaObjektDO>(lst);
            _system.DeletedEntity += ExtranSystem_DeletedEntity;
            _system.AddingEntity += ExtranSystem_AddingEntity;
        }

        protected void NotifyErrorsChanged()
        {
            // The error list is rebuilt before the notifications, so bindings that react to them
            // read the new entries.
            SetErrorList();

            OnPropertyChanged(nameof(ErrorList));
            OnPropertyChanged(nameof(HasErrors));
            OnPropertyChanged(nameof(HasWarnings));
            OnPropertyChanged(nameof(Error));
            OnPropertyChanged(nameof(Warning));
        }

        /// <summary>
        /// Runs for every property change of the selected object. Validation happens synchronously
        /// on the raising thread, while the UI notifications go through the dispatcher.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SelectedObject.ValidateClass();
            SelectedObject.ReValidate();
            Action action = () =>
            {
                NotifyErrorsChanged();
                // The title is re-raised only when Name changes, but NotifyTitelChanged below runs
                // on every change, outside the dispatcher.
                if (e.PropertyName == nameof(EvdaniaObjektDO.Name))
                {
                    OnPropertyChanged(nameof(Titel));
                }
                UndoCommand.NotifyCanExecuteChanged();
            };
            RunInDispatcherIfRequired(action);
            NotifyTitelChanged();
        }

        private void SetErrorList()
        {
            // Cleared and refilled in place, so the ErrorList property keeps the same list
            // instance; each dictionary entry contributes only its value.
            ErrorList.Clear();
            if (_selectedObject == null)
                return;
            foreach (var entry in _selectedObject.ErrorList)
            {
                ErrorList.Add(entry.Value);
            }
        }

        /// <summary>
        /// Stays Hidden until Init calls ShowNavigation. NavigationVisibility raises no change
        /// notification of its own.
        /// </summary>
        private Visibility _navigationVisibility = Visibility.Hidden;

        private void ShowNavigation(BusinessEntity entity)
        {
            var visible = true;
            if (_netzansichtOwner is IGipsNetzansichtOwner)
            {
                // For this owner, navigation hides only when an entity was passed in and the list
                // holds exactly one element. Example: entity given and Count 1 gives Hidden; no
                // entity or Count 3 gives Visible.
                visible = entity == null || Elements.Count != 1;
            }
            else if (IsFogPro)
            {
                // In FogPro mode navigation is hidden whenever T is a geometry type, regardless of
                // the list size.
                visible = !IsGeometryType;
            }
            _navigationVisibility = visible ? Visibility.Visible : Visibility.Hidden;
        }

        protected void Init(BusinessEntity entity)
        {
            // Runs before CreateNewEntity, so the element count it checks is that of the list
            // passed to the constructor.
            ShowNavigation(entity);
            if (!Elements.Any())
            {
                // An empty list gets a new entity, which marks the dialog as holding a fresh
                // object; with no entity passed, that new entity then becomes the selection.
                CreateNewEntity();
            }
            if (entity != null)
                SelectedObject = (EvdaniaObjektDO)entity;
            else
            {
                SelectedObject = Elements.FirstOrDefault();
            }
            // Filled after the selection is set, then CanDoSomething is re-raised for bindings
            // that depend on it.
            FillDropDownConverter();
            OnPropertyChanged(nameof(CanDoSomething));
        }

        protected void ExtranSystem_DeletedEntity(object sender, int id)
        {
            RunInDispatcherIfRequired(() =>
            {
                ExtranSystem_DeletedEntityInternal(sender, id);
            });
        }

        /// <summary>
        /// Ids that are not in Elements are ignored. Deleting the displayed object closes the
        /// dialog; deleting any other listed object only shrinks the list and refreshes navigation
        /// and the count.
        /// </summary>
        protected void ExtranSystem_DeletedEntityInternal(object sender, int id)
        {
            var objectIsStillInEntityList = GetFromListById(id);
            if (objectIsStillInEntityList != null)
            {
                if (SelectedObject?.Id == id)
                {
                    Close();
                }
                else
                {
                    Elements.Remove(objectIsStillInEntityList);
                    NotifyForNavigationCommands();
                    OnPropertyChanged(nameof(FromNumber));
                }
            }
        }

        /// <summary>
        /// Linear scan over Elements that keeps the last match when several elements share an id,
        /// or returns null when none match.
        /// </summary>
        protected EvdaniaObjektDO GetFromListById(int id)
        {
            EvdaniaObjektDO result = null;
            foreach (var item in Elements)
            {
                if (item.Id == id)
                {
                    result = item;
                }
            }
            return result;
        }

        protected void ExtranSystem_AddingEntity(object sender, int id)
        {
            RunInDispatcherIfRequired(() =>
            {
                ExtranSystem_AddingEntityInternal(sender, id);
            });
        }

        protected virtual void ExtranSystem_AddingEntityInternal(object sender, int id)
        {
            // Only entities of type T are added. They are accepted first so they start without
            // pending changes.
            if (_system.GetById(id) is T p)
            {
                p.Accept();
                Elements.Add(p);
                NotifyForNavigationCommands();
                OnPropertyChanged(nameof(FromNumber));
            }
        }

        public bool DropDownConverterEnabled => DropDownItems != null && DropDownItems.Count > 0;

        public List<DropDownItemBase> DropDownItems { get; set; }

        private void FillDropDownConverter()
        {
            DropDownItems = new List<DropDownItemBase>();
            // Node types offer the four node kinds and edge types the eight edge kinds; for
            // Flurstueck dialogs the items are added by DropDownItemFlurstueck; any other T gets
            // an empty list, which disables the converter.
            if (typeof(KnotenDO).IsAssignableFrom(typeof(T)))
            {
                DropDownItems.Add(new DropDownItem<SchachtDO>(Resources.Schacht));
                DropDownItems.Add(new DropDownItem<AuslassDO>(Resources.Auslass));
                DropDownItems.Add(new DropDownItem<SpeicherschachtDO>(Resources.Speicherschacht));
                DropDownItems.Add(new DropDownItem<VersickerungselementDO>(Resources.Versickerungselement));
            }
            else
            {
                if (typeof(KanteDO).IsAssignableFrom(typeof(T)))
                {
                    DropDownItems.Add(new DropDownItem<RohrDO>(Resources.Haltung));
                    DropDownItems.Add(new DropDownItem<DrosselDO>(Resources.Drossel));
                    DropDownItems.Add(new DropDownItem<GrundSeitenauslassDO>(Resources.GrundSeitenAuslass));
                    DropDownItems.Add(new DropDownItem<PumpeDO>(Resources.Pumpe));
                    DropDownItems.Add(new DropDownItem<SchieberDO>(Resources.Schieber));
                    DropDownItems.Add(new DropDownItem<QReglerDO>(Resources.QRegler));
                    DropDownItems.Add(new DropDownItem<HReglerDO>(Resources.HRegler));
                    DropDownItems.Add(new DropDownItem<WehrDO>(Resources.Wehr));
                }
                else
                {
                    if (this is SelectableViewModelBase<FlurstueckDO> flurstuecklDO)
                    {
                        DropDownItemFlurstueck.AddDropDownItem(flurstuecklDO);
                    }
                }
            }
            // Removes the entry for T itself so an object cannot be converted to its own type. If
            // T is exactly one of the four node classes, three entries remain; if T is the node
            // base type, none are removed.
            DropDownItems.RemoveAll(ddi => ddi.GetElementType() == typeof(T));
            OnPropertyChanged(nameof(DropDownItems));
        }

        [RelayCommand(CanExecute = "CanDoSomething")]
        void ConvertObject(object parameter)
        {
            // The command parameter must be a DropDownItemBase, otherwise the cast throws.
            var item = (DropDownItemBase)parameter;
            if (!ConversionAllowed(item.Name)) return;

            var actionName = GetTypeDisplayName() + " " + Resources.ObjektdialogElementKonvertieren;
            EvdaniaObjektDO converted;
            using (GetUserInteractionToken(actionName))
            {
                converted = item.Convert(SelectedObject);
                converted.ReValidate();
            }

            // The network view is refreshed for the new type, this dialog is closed and its event
            // handlers released, and only then is the converted object's own dialog opened.
            RefreshNetzansichtForObjectType(converted.GetType());
            Close();
            converted.ShowDialog();
        }

        [RelayCommand(CanExecute = "CanDoSomething")]
        void SearchObject()
        {
            // Without a selection or network-view owner there is nothing to locate. The name check
            // can block the search with a warning.
            if (SelectedObject == null || _netzansichtOwner == null) return;
            if (!ChangeObjectAllowed(true)) return;
            if (_netzansichtOwner.DoSelectDuringGoToElement)
                _netzansichtOwner.SelectObject(SelectedObject.Name, SelectedObject.Objektart, SelectedObject.Id);
            _netzansichtOwner.DoZoomToObj(SelectedObject.Name, SelectedObject.Objektart, SelectedObject.Id);
        }

        public Visibility SearchButtonVisibility
        {
            get
            {
                // The search button is only offered for objects that have geometry or are of this
                // plant type.
                if (SelectedObject is IGeometrieObjekt || SelectedObject is IsyAbwassertechnischeAnlageDO)
                    return Visibility.Visible;
                else return Visibility.Hidden;
            }
        }

        [RelayCommand(CanExecute = "CanDoSomething")]
        void NewNoteDialog()
        {
            var actionName = GetTypeDisplayName() + " " + Resources.ObjektdialogElementNotizErstellen;
            NotizDO notiz;
            using (GetUserInteractionToken(actionName))
            {
                // The note is created and linked inside the token, but its dialog opens only after
                // the token has been disposed.
                notiz = _system.CreateEntity<NotizDO>();
                notiz.SetDefaultValues();
                notiz.ElementRef = SelectedObject;
            }
            notiz.ShowDialog();
        }

          [RelayCommand(CanExecute = "CanDoSomething")]
          public virtual void ValidateObject()
        {
            if (SelectedObject != null)
            {
                // Runs class-level validation on demand and republishes the results; it does not
                // call ReValidate as the property-change handler does.
                SelectedObject.ValidateClass();
                NotifyErrorsChanged();
            }
        }
   
        protected bool CanDoSomething()
        {
            return SelectedObject != null;
        }

        private bool CanSelectNextObject()
        {
            // Example: with 3 elements, index 2 returns false and index 1 returns true; an object
            // not in the list also returns false.
            int index = Elements.IndexOf(SelectedObject);
            if (index == -1) return false;
            if (index == Elements.Count - 1) return false;
            return true;
        }

        /// <summary>
        /// Both fall back to an empty string, so HasErrors and HasWarnings work without a
        /// selection.
        /// </summary>
        public string Error => SelectedObject?.Error ?? string.Empty;

        public string Warning => SelectedObject?.Warning ?? string.Empty;

        public bool HasErrors => Error.Length > 0;

        /// <summary>
        /// Warnings are reported only when there are no errors, so an object with both shows just
        /// its errors.
        /// </summary>
        public bool HasWarnings => Warning.Length > 0 && Error.Length == 0;

        /// <summary>
        /// Gate used before leaving, converting, searching, copying or adding. A blank or
        /// whitespace-only name blocks the action, unless the object is being deleted. When the
        /// action is allowed, the object is accepted, which resets CanUndo.
        /// </summary>
        public override bool ChangeObjectAllowed(bool withMessage)
        {
            if (SelectedObject == null) return true;
            if (SelectedObject.Name.Trim().Length == 0 && !SelectedObject.IsBeingDeleted)
            {
                if (withMessage)
                {
                    MessageBox.Show(Resources.NotAllowedSetNameOrDelete, Resources.Fehler, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                return false;
            }
            SelectedObject.Accept();
            return true;
        }

        private bool ConversionAllowed(string toType)
        {
            if (!ChangeObjectAllowed(true)) return false;
            var ddi = DropDownItems.FirstOrDefault(ddi => ddi.Name == toType);
            // When the matching item reports that no conversion is needed, the request ends
            // without a message. When no item has that name, the user is asked straight away.
            if (ddi != null && !ddi.ConversionNecessary(SelectedObject))
            {
                return false;
            }

            return MessageBox.Show(string.Format(Resources.FrageFrmObjektdialogChangeType, toType), Titel + " " + Resources.Konvertierung, MessageBoxButton.OKCancel) == MessageBoxResult.OK;
        }

        private bool CanSelectLastObject()
        {
            // Returns false only when the selection is the last element.
            if (Elements.IndexOf(SelectedObject) == Elements.Count - 1) return false;
            return true;
        }

        public bool CanUndo
        {
            get
            {
                // No undo without a selection or for a freshly created object; otherwise undo is
                // possible once the object has unaccepted changes.
                if (SelectedObject == null || _isFreshObject)
                    return false;
                return !SelectedObject.IsAccepted;
            }
        }

        public Visibility UndoVisibility
        {
            get
            {
                if (IsFogPro)
                {
                    return Visibility.Hidden;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        public Visibility NavigationVisibility => _navigationVisibility;

        /// <summary>
        /// True when T implements the geometry interface; only used for navigation visibility in
        /// FogPro mode.
        /// </summary>
        private bool IsGeometryType => typeof(T).IsAssignableTo(typeof(IGeometrieObjekt));

        private bool CanSelectPrevObject()
        {
            // Covers both the first position (0) and an object missing from the list (-1).
            if (Elements.IndexOf(SelectedObject) <= 0) return false;
            return true;
        }

        private bool CanSelectFirstObject()
        {
            if (Elements.IndexOf(SelectedObject) <= 0) return false;
            return true;
        }

        [RelayCommand(CanExecute = "CanSelectNextObject")]
        void SelectNextObject()
        {
            // The name check runs first. If it passes, the current object is accepted, the fresh
            // flag cleared and the next element selected.
            if (!ChangeObjectAllowed(true)) return;
            _isFreshObject = false;
            var index = Elements.IndexOf(SelectedObject);
            SelectedObject = Elements[index + 1];
        }

        [RelayCommand(CanExecute = "CanSelectPrevObject")]
        void SelectPrevObject()
        {
            if (!ChangeObjectAllowed(true)) return;
            _isFreshObject = false;
            var index = Elements.IndexOf(SelectedObject);
            SelectedObject = Elements[index - 1];
        }

        [RelayCommand(CanExecute = "CanUndo")]
        void Undo()
        {
            if (SelectedObject == null)
                return;
            // The undo action is named from a template with the object's display name and its own
            // name.
            var actionName = String.Format(Resources.AenderungenZuruecknehmenTempate, SelectedObject.GetDisplayName(null), SelectedObject.Name);
            using (GetUserInteractionToken(actionName))
            {
                SelectedObject.Undo();
            }
        }

        [RelayCommand(CanExecute = "CanSelectFirstObject")]
        void SelectFirstObject()
        {
            if (!ChangeObjectAllowed(true)) return;
            _isFreshObject = false;
            // Relies on CanSelectFirstObject, which already rules out an empty list.
            SelectedObject = Elements[0];
        }

        [RelayCommand(CanExecute = "CanSelectLastObject")]
        void SelectLastObject()
        {
            if (!ChangeObjectAllowed(true)) return;
            _isFreshObject = false;
            int index = Elements.IndexOf(SelectedObject);
            SelectedObject = Elements[Elements.Count - 1];
        }

        [RelayCommand]
        void AddObject()
        {
            AddObjectInternal();
        }

        protected virtual void AddObjectInternal()
        {
            // The current object must pass the name check before a new one replaces it as the
            // selection.
            if (!ChangeObjectAllowed(true)) return;
            SelectedObject = CreateNewEntity();
        }

        protected T CreateNewEntity()
        {
            // While the entity is being created, the handler is detached. An AddingEntity raised
            // during CreateEntity therefore does not add the entity a second time through
            // ExtranSystem_AddingEntityInternal. The handler is re-attached inside the token
            // before the entity is added directly.
            _system.AddingEntity -= ExtranSystem_AddingEntity;
            var actionName = string.Format(Resources.ObjektErstellenTemplate, GetTypeDisplayName());
            T entity;
            using (GetUserInteractionToken(actionName))
            {
                entity = _system.CreateEntity<T>();
                if (IsFogPro)
                {
                    // Only FogPro mode assigns a generated name at creation.
                    entity.NewName();
                }
                _system.AddingEntity += ExtranSystem_AddingEntity;
                _isFreshObject = true;
                Elements.Add(entity);
                // Defaults are applied after the entity is already in Elements, still inside the
                // same token.
                entity.SetDefaultValues();
            }
            OnPropertyChanged(nameof(FromNumber));
            return entity;
        }

        private string GetTypeDisplayName()
        {
            // Same throwaway instance as in Titel, but it ignores TypeDisplayName.
            T temp = (T)(EvdaniaObjektDO)Activator.CreateInstance(typeof(T));
            return temp.GetDisplayName(string.Empty);
        }

        [RelayCommand(CanExecute = "CanDoSomething")]
        void CloneObject()
        {
            if (!ChangeObjectAllowed(true)) return;
            var actionName = GetTypeDisplayName() + " " + Resources.ObjektdialogElementKopieren;
            using (GetUserInteractionToken(actionName))
            {
                // The copy becomes the selection, so the setter accepts it and refreshes the
                // commands.
                SelectedObject = SelectedObject.Copy<T>();
            }
            OnPropertyChanged(nameof(FromNumber));
        }

        [RelayCommand(CanExecute = "CanDoSomething")]
        void ShowTable()
        {
            // With a system present, the table opens filtered to the current object; the other
            // branch calls the unfiltered ShowTable.
            if (SelectedObject == null || _system == null)
            {
                SelectedObject.ShowTable();
                return;
            }
            else
            {
                SelectedObject.ShowTableFilterCurrent();
            }
        }

        [RelayCommand(CanExecute = "CanDoSomething")]
        void FindObject()
        {
            if (!ChangeObjectAllowed(true)) return;
            // A closed WPF window has no presentation source, so a new window and view model are
            // built over the current Elements.
            if (_FindObjektWnd == null || PresentationSource.FromVisual(_FindObjektWnd) == null)
            {
                var vm = new FindObjectViewModel(Elements);
                _FindObjektWnd = new evdania.Gui.Wpf.Windows.FindObjekt(vm);
                vm.CloseAction = () => _FindObjektWnd.Close();
                ((FindObjectViewModel)_FindObjektWnd.DataContext).PropertyChanged += OnFindWndPropertyChanged;
                // Enables keyboard input for this modeless WPF window when it is shown from a
                // Windows Forms host.
                ElementHost.EnableModelessKeyboardInterop(_FindObjektWnd);
            }
            _FindObjektWnd.Show();
        }

        private void OnFindWndPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to changes of the find view model's selection, and ignores a cleared
            // one.
            if (e.PropertyName == nameof(FindObjectViewModel.SelectedObjekt))
            {
                var newObj = ((FindObjectViewModel)_FindObjektWnd.DataContext).SelectedObjekt;
                if (newObj == null)
                {
                    return;
                }
                // Objects already being deleted are not shown. Other objects are selected
                // directly, without the name check that the navigation commands apply.
                if (newObj.IsBeingDeleted)
                {
                    MessageBox.Show(Resources.BereitsGeloeschtesElementKannNichtAngezeigtWerden);
                }
                else
                {
                    SelectedObject = newObj;
                }
            }
        }

        protected abstract void RefreshNetzansichtForObjectType(Type type);

        protected abstract IDisposable GetUserInteractionToken(string actionName);

        /// <summary>
        /// Hook called after the object has left Elements but before the system deletes it.
        /// </summary>
        protected virtual void OnBeforeDelete(EvdaniaObjektDO selectedObject) { }

        [RelayCommand(CanExecute = "CanDoSomething")]
        void RemoveObject()
        {
            // Cancel aborts; any other result, including closing the box, proceeds to deletion.
            if (MessageBox.Show(string.Format(Resources.FrageLoeschenObjekt, SelectedObject.Name), Resources.Frage, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.Cancel)
                return;
            RemoveObjectX();
        }

        [RelayCommand(CanExecute = "CanDoSomething")]
        void Schachtschnitt()
        {
            // Only node objects have a shaft section; for others the command does nothing.
            if (SelectedObject is KnotenDO knEl) knEl.ShowSchachtSchnitt();
        }

        /// <summary>
        /// True for strict subclasses of the node type, and only while a section delegate is
        /// registered.
        /// </summary>
        public bool ShowSchachtschnitt => typeof(T).IsSubclassOf(typeof(KnotenDO)) && KnotenDO.ShowSchachtSchnittDel is not null;

        protected void RemoveObjectX()
        {
            var removedEl = SelectedObject;
            // The index is taken before removal and is used afterwards to pick the next selection.
            int index = Elements.IndexOf(removedEl);
            Elements.RemoveAt(index);
            OnBeforeDelete(SelectedObject);
            _system.DeletedEntity -= ExtranSystem_DeletedEntity; //deaktivieren, damit betriebliche Einrichtung nicht zweimal gelöscht wird
            var actionName = GetTypeDisplayName() + " " + Resources.ObjektdialogElementLoeschen;
            using (GetUserInteractionToken(actionName))
            {
                _system.Delete(removedEl);
            }
            _system.DeletedEntity += ExtranSystem_DeletedEntity;

            // If the last element was removed, the selection is cleared and the dialog closes.
            if (Elements.Count == 0)
            {
                SelectedObject = null;
                Close();
                return;
            }
            else
            {
                // The neighbour before the removed object is selected. Example: removing index 2
                // of 4 selects the new index 1; removing index 0 selects the new first element.
                if (index > 0)
                    SelectedObject = Elements[index - 1];
                else
                    SelectedObject = Elements[0];
            }
            OnPropertyChanged(nameof(FromNumber));
        }

        /// <summary>
        /// Detaches both system handlers, so no further adds or deletes are mirrored; overrides
        /// extend this.
        /// </summary>
        public virtual void Close()
        {
            _system.DeletedEntity -= ExtranSystem_DeletedEntity;
            _system.AddingEntity -= ExtranSystem_AddingEntity;
        }

        /// <summary> Checks whether we need to do dispatching in the current thread and does accordingly
        /// </summary>
        /// <param name="action">Action to be performed on GUI thread</param>
        protected void RunInDispatcherIfRequired(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                // no need to dispatch if:
                // - dispatcher could not be found
                // - we are already on the dispatched thread
                action();
            }
            else
            {
                // BeginInvoke queues the action and returns at once, so the caller continues
                // before the action has run.
                Application.Current.Dispatcher.BeginInvoke(action);
            }
        }
    }
}
