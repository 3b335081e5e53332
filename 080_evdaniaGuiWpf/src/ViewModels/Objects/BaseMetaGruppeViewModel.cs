/*
 * Lets the user edit which groups belong to a meta group, with two sorted lists: the groups still
 * available and the meta group's current assignments. The constructor builds both
 * CollectionViewSources and subscribes to the two selection collections and to the object's
 * ListRefs. The add and remove commands hand a copy of the selection to the data object, clear the
 * selection, refresh both views and validate. Every ListRefs change is copied into a private
 * ObservableCollection that backs the assignment view, moved onto the UI dispatcher when raised on
 * another thread. Derived classes supply the header text and the visibility of the file name and
 * name columns.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using Dispatcher = System.Windows.Threading.Dispatcher;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    /// <summary>
    /// Basisklasse für Metagruppen-ViewModels
    /// </summary>
    internal abstract partial class BaseMetaGruppeViewModel<T> : ObjectsViewModelBase<T> where T : MetagruppeDO
    {
        #region Properties

        /// <summary>
        /// Überschrift der Gruppenliste
        /// </summary>
        public abstract string GruppenHeaderText { get; }

        /// <summary>
        /// Visibility-Eigenschaft Datei
        /// </summary>
        public abstract Visibility DateinameVisibility { get; }

        /// <summary>
        /// Visibility-Eigenschaft Name
        /// </summary>
        public abstract Visibility NameVisibility { get; }

        public override string HelpId => EvdaniaHelpTopicId_HystemExtran.MetaGruppeDefinieren;

        /// <summary>
        /// Visibility-Eigenschaft "Farbe für einfaerben"
        /// </summary>
        public Visibility EinfaerbenVisibility { get { return IsFogPro ? Visibility.Collapsed : Visibility.Visible; } }

        /// <summary>
        /// Collectionview für die auswählbaren Gruppen
        /// </summary>
        public CollectionViewSource Gruppen { get; } = new CollectionViewSource();

        /// <summary>
        /// Collectionview für die Gruppenzuordnungen
        /// </summary>
        public CollectionViewSource GruppenZuordnungen { get; } = new CollectionViewSource();

        /// <summary>
        /// Ausgewählte Gruppenzuordnungen
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<MetagruppenzuordnungDO> _selectedGruppenzuordnungen;

        /// <summary>
        /// Ausgewählte Gruppen
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<GruppeDO> _selectedGruppen;

        /// <summary>
        /// Boolscher Helfer für Button-Enable-Eigenschaften
        /// </summary>
        public bool HasSelectedGruppenzuordnungen { get { return SelectedGruppenzuordnungen.Count > 0; } }

        /// <summary>
        /// Boolscher Helfer für Button-Enable-Eigenschaften
        /// </summary>
        public bool HasSelectedGruppen { get { return SelectedGruppen.Count > 0; } }

        #endregion

        #region Constructor

        /// <summary>
        /// Default-Ctor.
        /// </summary>
        /// <param name="system"></param>
        /// <param name="obj"></param>
        protected BaseMetaGruppeViewModel(EvdaniaSystem system, T obj)
            : base(system, obj)
        {
            //Initialisiert
            SelectedGruppen = new ObservableCollection<GruppeDO>();
            // Both selection collections must exist before the HasSelected getters run, because
            // those getters read Count without a null check.
            SelectedGruppenzuordnungen = new ObservableCollection<MetagruppenzuordnungDO>();

            //Datenbinding
            Gruppen.Source = EvdaniaObjekt.EvdaniaSystem.GetList<GruppeDO>().Where(ent => !ent.IstMetagruppe).ToList();
            // The source is a list of non-meta groups taken once, above. The filter then hides
            // every group already assigned to this meta group. It rebuilds the set of assigned
            // groups for each item it checks, so the list matches ListRefs as of the last
            // View.Refresh.
            Gruppen.Filter += (_, args) =>
            {
                HashSet<GruppeDO> set = EvdaniaObjekt.ListRefs.OfType<MetagruppenzuordnungDO>().Select(ent => ent.GruppeRef).ToHashSet();
                args.Accepted = !set.Contains(args.Item);
            };
            // The sort is by property name, so "Name" must match a public property of GruppeDO.
            Gruppen.View.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            // Initial fill of the mirror collection. Only MetagruppenzuordnungDO entries are
            // taken; other reference types in ListRefs are ignored.
            foreach (MetagruppenzuordnungDO item in EvdaniaObjekt.ListRefs.OfType<MetagruppenzuordnungDO>())
            {
                _gruppenZuordnungenCollection.Add(item);
            }
            GruppenZuordnungen.Source = _gruppenZuordnungenCollection;
            GruppenZuordnungen.View.SortDescriptions.Add(new SortDescription("Gruppe", ListSortDirection.Ascending));

            //Kollektionen binden (müssen initialisiert sein)
            SelectedGruppen.CollectionChanged += SelectedGruppen_CollectionChanged;
            SelectedGruppenzuordnungen.CollectionChanged += SelectedGruppenZuordnungen_CollectionChanged;
            //Liste der Zuordnungen direkt binden
            EvdaniaObjekt.ListRefs.CollectionChanged += ListRefs_CollectionChanged;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Zustand der Zuordnungen neu setzen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectedGruppenZuordnungen_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // Raising the change lets bound button IsEnabled values re-evaluate
            // HasSelectedGruppenzuordnungen.
            OnPropertyChanged(nameof(HasSelectedGruppenzuordnungen));
        }

        /// <summary>
        /// Zustand der Gruppen neu setzen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectedGruppen_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // Same as above, for the buttons that depend on HasSelectedGruppen.
            OnPropertyChanged(nameof(HasSelectedGruppen));
        }

        #endregion

        #region AddGroup-Command

        /// <summary>
        /// Command ausführen
        /// </summary>
        [RelayCommand]
        private void Hinzufuegen()
        {
            string grund = Properties.Resources.GruppenZuSammengruppeHinzufuegen;
            try
            {
                // A copy is passed so that clearing SelectedGruppen below, or selection changes
                // caused by the refreshed view, cannot alter the list AddGroups works on.
                List<GruppeDO> selected = new List<GruppeDO>(SelectedGruppen);
                // The resource text goes in as the reason for the token. The using block disposes
                // the token even when AddGroups or Validate throws.
                using (GetUserInteractionToken(grund))
                {
                    EvdaniaObjekt.AddGroups(selected);
                    SelectedGruppen.Clear();
                    // Refresh re-runs the filter, so the groups just added disappear from the
                    // available list.
                    Gruppen.View.Refresh();
                    GruppenZuordnungen.View.Refresh();
                    EvdaniaObjekt.Validate();
                }
            }
            catch (Exception ex)
            {
                // Any failure is only shown to the user; the command does not rethrow, and the
                // selection stays as it was if AddGroups threw.
                MessageBox.Show(ex.Message);
            }

        }

        #endregion

        #region DeleteGroupAssignments-Command

        /// <summary>
        /// Command ausführen
        /// </summary>
        [RelayCommand]
        private void Entfernen()
        {
            string grund = Properties.Resources.GruppenAusSammelgruppeEntfernen;
            try
            {
                // ToList makes a copy, for the same reason as in Hinzufuegen.
                List<MetagruppenzuordnungDO> selected = SelectedGruppenzuordnungen.ToList();
                using (GetUserInteractionToken(grund))
                {
                    EvdaniaObjekt.DeleteGroupAssignments(selected);
                    SelectedGruppenzuordnungen.Clear();
                    // Removed groups are no longer in ListRefs, so the filter shows them again in
                    // the available list.
                    Gruppen.View.Refresh();
                    GruppenZuordnungen.View.Refresh();
                    EvdaniaObjekt.Validate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Einfaerben-Command

        /// <summary>
        /// Command ausführen
        /// </summary>
        [RelayCommand]
        private void Einfaerben()
        {
            try
            {
                // EinfaerbenVisibility hides this command's button when IsFogPro is true.
                EditorManager.GruppenDialogHelper.Einfaerben(EvdaniaObjekt);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region RowDoubleClick-Command

        /// <summary>
        /// Command ausführen
        /// </summary>
        [RelayCommand]
        private void RowDoubleClick(MetagruppenzuordnungDO zuordnung)
        {
            // A double click that supplies no assignment, or an assignment without a group, does
            // nothing.
            zuordnung?.GruppeRef?.ShowDialog();
        }

        #endregion

        #region SelectDirectory-Command

        /// <summary>
        /// Command ausführen
        /// </summary>
        [RelayCommand]
        private void SelectDirectory(MetagruppenzuordnungDO grZuordnung)
        {
            try
            {
                // CheckFileExists limits the choice to existing files; the filter comes from
                // EvdaniaInfo.ModelDatabaseFilterStrict.
                System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog()
                {
                    DefaultExt = ".idbm",
                    CheckPathExists = true,
                    CheckFileExists = true,
                    Filter = EvdaniaInfo.ModelDatabaseFilterStrict,
                    Title = Properties.Resources.TitelDateinameVarianteAuswahl
                };

                //Existierenden Pfad setzen
                if (!string.IsNullOrEmpty(grZuordnung.Dateiname))
                    HelperClassOpenFileDialog.SetFile(dialog, grZuordnung.Dateiname);

                //Startordner hack
                System.Windows.Forms.SendKeys.Send("{HOME}");

                // Cancel leaves Dateiname unchanged.
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    //Dateiname relativ zum Modellverzeichnis anpassen
                    string pfadDialog = HelperClassBase.MakePathRelWinAPI(dialog.FileName, EvdaniaObjekt.EvdaniaSystem.ModelDatabase.DatabaseDirectory);
                    // When MakePathRelWinAPI yields an empty string but a file was chosen, the
                    // absolute file name is stored instead.
                    if (string.IsNullOrEmpty(pfadDialog) && !string.IsNullOrEmpty(dialog.FileName))
                    {
                        pfadDialog = dialog.FileName;
                    }
                    // The reason text is the object's display name followed by " Dateiname".
                    string grund = EvdaniaObjekt.GetDisplayName() + " Dateiname";
                    using (GetUserInteractionToken(grund))
                    {
                        // The only write happens inside the token scope, after the path has been
                        // settled.
                        grZuordnung.Dateiname = pfadDialog;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Private Part

        /// <summary>
        /// Eigene Admin-Liste der Gruppenzuordnungen. Wird gebunden.
        /// </summary>
        private readonly ObservableCollection<MetagruppenzuordnungDO> _gruppenZuordnungenCollection = new ObservableCollection<MetagruppenzuordnungDO>();

        /// <summary>
        /// Änderung der Gruppenzuordnungen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListRefs_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // Application.Current may be null. The update then runs directly on the calling
            // thread.
            Dispatcher? dispatcher = Application.Current?.Dispatcher;
            // Off the UI thread the update is queued with BeginInvoke and runs later, using the
            // captured event args e. The bound ObservableCollection is therefore only changed on
            // the dispatcher thread.
            if (dispatcher != null && !dispatcher.CheckAccess()) // CheckAccess returns true if you're on the dispatcher thread
                dispatcher.BeginInvoke(UpdateGruppenZuordnungenList);
            else UpdateGruppenZuordnungenList();

            // Applies the ListRefs change to the mirror collection, then re-sorts the view.
            void UpdateGruppenZuordnungenList()
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        if (e.NewItems != null)
                        {
                            foreach (MetagruppenzuordnungDO item in e.NewItems.OfType<MetagruppenzuordnungDO>())
                            {
                                // The Contains check prevents duplicates, for example when an Add
                                // event arrives for an item already copied in by the constructor
                                // or a Reset.
                                if (!_gruppenZuordnungenCollection.Contains(item))
                                {
                                    _gruppenZuordnungenCollection.Add(item);
                                }
                            }
                        }
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        if (e.OldItems != null)
                        {
                            foreach (MetagruppenzuordnungDO item in e.OldItems.OfType<MetagruppenzuordnungDO>())
                            {
                                // Removing an item that is not in the mirror returns false and has
                                // no other effect.
                                _gruppenZuordnungenCollection.Remove(item);
                            }
                        }
                        break;
                    case NotifyCollectionChangedAction.Reset:
                        // After a Reset the mirror is rebuilt from the current contents of
                        // ListRefs.
                        _gruppenZuordnungenCollection.Clear();
                        foreach (MetagruppenzuordnungDO item in EvdaniaObjekt.ListRefs.OfType<MetagruppenzuordnungDO>())
                        {
                            _gruppenZuordnungenCollection.Add(item);
                        }
                        break;
                    // Replace and Move are handled like Reset, with a full rebuild instead of
                    // patching single entries.
                    default:
                        _gruppenZuordnungenCollection.Clear();
                        foreach (MetagruppenzuordnungDO item in EvdaniaObjekt.ListRefs.OfType<MetagruppenzuordnungDO>())
                        {
                            _gruppenZuordnungenCollection.Add(item);
                        }
                        break;
                }
                // The refresh re-applies the sort on "Gruppe". Gruppen.View is not refreshed here,
                // so the available list updates only when a command refreshes it.
                GruppenZuordnungen.View?.Refresh();
            }
        }

        #endregion
    }
}
