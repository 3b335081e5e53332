/*
 * Holds the editable list of Laengsschnitt definitions: it loads them from a repository, keeps one
 * selected together with its own editor view model, and provides commands to create, import,
 * delete, save and close. Edits made through the editor, or directly on a model, mark the selected
 * item dirty. Saving validates the name and the path, writes through repository Save followed by
 * one Commit, and rolls back on any exception. Items are flagged as persisted and clean only after
 * a successful commit. Dispose releases the current editor and every item's model subscription.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using evdania.Gui.Wpf.Helpers;
using Evdania.Viewer.Core.Properties;
using MessageBox = System.Windows.MessageBox;
using Resources = evdania.Gui.Wpf.Properties.Resources;

namespace Evdania.Viewer.Core.LaengsschnittDefinitions
{
    internal sealed class LaengsschnittDefinitionsViewModel : ObservableObject, IDisposable
    {
        /// <summary>
        /// Every write is a Save or Delete followed by Commit, and every failure path calls
        /// Rollback.
        /// </summary>
        private readonly ILaengsschnittDefinitionRepository _repository;
        private readonly IEvdaniaLaengsschnittNetzansicht _netzansicht;
        private readonly string _databaseName;
        private LaengsschnittDefinitionItem _selectedDefinition;
        private ViewerLaengsschnittViewModel _selectedLaengsschnittViewModel;

        /// <summary>
        /// Builds a GipsLaengsschnittRepository on the database and passes its Basename, or null
        /// when database is null, as the name.
        /// </summary>
        internal LaengsschnittDefinitionsViewModel(DirectDatabase database, IEvdaniaLaengsschnittNetzansicht networkView)
            : this(new GipsLaengsschnittRepository(database), networkView, database?.Basename)
        {
        }

        /// <summary>
        /// Throws ArgumentNullException for a missing repository or network view, while
        /// databaseName may be null. Loaded definitions count as persisted, and the first one is
        /// selected, or none if the list is empty.
        /// </summary>
        internal LaengsschnittDefinitionsViewModel(ILaengsschnittDefinitionRepository repository, IEvdaniaLaengsschnittNetzansicht netzansicht, string databaseName)
        {
            _repository = repository ?? throw new ArgumentNullException(nameof(repository));
            _netzansicht = netzansicht ?? throw new ArgumentNullException(nameof(netzansicht));
            _databaseName = databaseName;
            NewCommand = new RelayCommand(CreateNew);
            ImportCommand = new RelayCommand(Import);
            // Delete and Save are enabled only while an item is selected. The SelectedDefinition
            // setter refreshes them.
            DeleteCommand = new RelayCommand(DeleteSelected, CanEditSelection);
            SaveCommand = new RelayCommand(SaveSelected, CanEditSelection);
            CloseCommand = new RelayCommand(RequestClose);

            foreach (var definition in _repository.Load())
            {
                Definitions.Add(new LaengsschnittDefinitionItem(definition, true));
            }

            SelectedDefinition = Definitions.FirstOrDefault();
        }

        internal event EventHandler CloseRequested;

        public ObservableCollection<LaengsschnittDefinitionItem> Definitions { get; } = new ObservableCollection<LaengsschnittDefinitionItem>();

        public IRelayCommand NewCommand { get; private set; }
        public IRelayCommand ImportCommand { get; private set; }
        public IRelayCommand DeleteCommand { get; private set; }
        public IRelayCommand SaveCommand { get; private set; }
        public IRelayCommand CloseCommand { get; private set; }

        public bool IsLaengsschnittSelected
        {
            get { return SelectedDefinition != null; }
        }

        public LaengsschnittDefinitionItem SelectedDefinition
        {
            get { return _selectedDefinition; }
            // Reselecting the same item returns early, so its editor is kept. Any other change
            // unhooks and disposes the old editor before a fresh ViewerLaengsschnittViewModel is
            // built for the new model. A null value leaves no editor.
            set
            {
                if (_selectedDefinition == value)
                {
                    return;
                }

                if (_selectedLaengsschnittViewModel != null)
                {
                    _selectedLaengsschnittViewModel.Changed -= EditorOnChanged;
                    _selectedLaengsschnittViewModel.Dispose();
                }

                SetProperty(ref _selectedDefinition, value);
                _selectedLaengsschnittViewModel = value == null ? null : new ViewerLaengsschnittViewModel(value.Model, _netzansicht, _databaseName);
                if (_selectedLaengsschnittViewModel != null)
                {
                    _selectedLaengsschnittViewModel.Changed += EditorOnChanged;
                }

                // These notifications are raised after the editor has been replaced, so dependents
                // read the new one.
                OnPropertyChanged(nameof(SelectedLaengsschnittViewModel));
                OnPropertyChanged(nameof(IsLaengsschnittSelected));
                DeleteCommand.NotifyCanExecuteChanged();
                SaveCommand.NotifyCanExecuteChanged();
            }
        }

        public ViewerLaengsschnittViewModel SelectedLaengsschnittViewModel
        {
            get { return _selectedLaengsschnittViewModel; }
        }

        /// <summary>
        /// True when any item has edits or was never stored, such as new or imported items.
        /// </summary>
        internal bool HasUnsavedChanges
        {
            get { return Definitions.Any(item => item.IsDirty || !item.IsPersisted); }
        }

        public void Dispose()
        {
            if (_selectedLaengsschnittViewModel != null)
            {
                _selectedLaengsschnittViewModel.Changed -= EditorOnChanged;
                _selectedLaengsschnittViewModel.Dispose();
            }

            foreach (var item in Definitions)
            {
                item.Dispose();
            }
        }

        /// <summary>
        /// Every pending item is validated before anything is written. The first invalid item is
        /// selected, its error is shown, and false is returned with nothing saved. Then each item
        /// is saved and a single Commit covers them all. For example, two new items plus one edited
        /// stored item give three Save calls, two of them with true, and one Commit. With nothing
        /// pending it returns true at once.
        /// </summary>
        internal bool SaveAll()
        {
            var itemsToSave = Definitions.Where(item => item.IsDirty || !item.IsPersisted).ToList();
            if (itemsToSave.Count == 0)
            {
                return true;
            }

            foreach (var item in itemsToSave)
            {
                string error;
                if (!Validate(item, out error))
                {
                    SelectedDefinition = item;
                    ShowError(error);
                    return false;
                }
            }

            try
            {
                foreach (var item in itemsToSave)
                {
                    // The second argument is true for items not yet in storage.
                    _repository.Save(item.Model, !item.IsPersisted);
                }

                _repository.Commit();
                // The flags are cleared only after Commit succeeds, so after a rollback the items
                // stay pending and HasUnsavedChanges stays true.
                foreach (var item in itemsToSave)
                {
                    item.IsPersisted = true;
                    item.IsDirty = false;
                }
                return true;
            }
            catch (Exception ex)
            {
                _repository.Rollback();
                ShowError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Raised by the selected item's editor, and it marks that item dirty.
        /// </summary>
        private void EditorOnChanged(object sender, EventArgs e)
        {
            if (SelectedDefinition != null)
            {
                SelectedDefinition.IsDirty = true;
            }
        }

        private bool CanEditSelection()
        {
            return SelectedDefinition != null;
        }

        /// <summary>
        /// The new item is unsaved and dirty, gets a name unique in the list, and becomes the
        /// selection.
        /// </summary>
        private void CreateNew()
        {
            var item = new LaengsschnittDefinitionItem(new LaengsschnittDefinition
            {
                Name = CreateUniqueName(),
                Kommentar = string.Empty,
                UseMaximum = true,
                HgLSDrawVollLaenge = true,
                LastModified = DateTime.Now
            }, false)
            {
                IsDirty = true
            };

            Definitions.Add(item);
            SelectedDefinition = item;
        }

        /// <summary>
        /// Lets the user pick one .prjcfg file. Each definition loaded from it becomes an unsaved,
        /// dirty item with a unique name. An error is shown when the loader reported invalid data
        /// or nothing was added, and the first added item is selected. If an exception occurs, the
        /// migration-failed message and the exception text are shown, and items already added stay
        /// in the list.
        /// </summary>
        private void Import()
        {
            try
            {
                using (var dialog = new OpenFileDialog())
                {
                    dialog.Title = Resources.ImportLaengsschnitt;
                    dialog.Filter = Resources.LaengsschnittFile + "|*.prjcfg";
                    dialog.Multiselect = false;

                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    var helper = new LaengsschnittHelper();
                    bool hadInvalidData;
                    var imported = helper.LoadLaengsschnittDefinitions(dialog.FileName, out hadInvalidData);
                    var importedItems = new List<LaengsschnittDefinitionItem>();

                    foreach (var importedDefinition in imported)
                    {
                        LaengsschnittDefinition definition;
                        if (!TryCreateImportedDefinition(importedDefinition, out definition))
                        {
                            continue;
                        }

                        var item = new LaengsschnittDefinitionItem(definition, false) { IsDirty = true };
                        Definitions.Add(item);
                        importedItems.Add(item);
                    }

                    if (hadInvalidData || importedItems.Count == 0)
                    {
                        ShowError(Resources.InvalidPathDataInPRJCFGFile);
                    }

                    if (importedItems.Count > 0)
                    {
                        SelectedDefinition = importedItems[0];
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(Resources.MigrationFailed + Environment.NewLine + ex.Message);
            }
        }

        private bool TryCreateImportedDefinition(TypLaengsschnitt importedDefinition, out LaengsschnittDefinition definition)
        {
            definition = null;
            // Nodes are added first, then links, each in the order the imported definition lists
            // them.
            var path = new LaengsschnittPfad();
            foreach (var node in importedDefinition.Knotenliste)
            {
                path.AddNode(node);
            }
            foreach (var link in importedDefinition.Kantenliste)
            {
                path.AddLink(link);
            }

            definition = new LaengsschnittDefinition
            {
                Name = CreateUniqueName(importedDefinition.Name),
                Kommentar = string.Empty,
                UseMaximum = true,
                HgLSDrawVollLaenge = true,
                LastModified = DateTime.Now,
                Pfad = path
            };

            return true;
        }

        private string CreateUniqueName()
        {
            return CreateUniqueName(Resources.Laengsschnitt);
        }

        /// <summary>
        /// Names are compared ignoring case, and a blank base falls back to the Laengsschnitt
        /// resource text. For example, with base X while X and X 1 already exist, it tries X, then
        /// X 1, and returns X 2.
        /// </summary>
        private string CreateUniqueName(string baseName)
        {
            if (string.IsNullOrWhiteSpace(baseName))
            {
                baseName = Resources.Laengsschnitt;
            }

            var index = 1;
            var candidate = baseName;
            while (Definitions.Any(item => string.Equals(item.Model.Name, candidate, StringComparison.OrdinalIgnoreCase)))
            {
                candidate = baseName + " " + index;
                index++;
            }

            return candidate;
        }

        /// <summary>
        /// Asks for confirmation first. Only stored items go to the repository, while unsaved ones
        /// are just removed from the list.
        /// </summary>
        private void DeleteSelected()
        {
            var item = SelectedDefinition;
            if (item == null)
            {
                return;
            }

            if (MessageBox.Show(
                Resources.Loeschen + ": " + item.Model.Name + "?",
                Resources.Laengsschnitt,
                MessageBoxButton.YesNo,
                MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }

            try
            {
                if (item.IsPersisted)
                {
                    _repository.Delete(item.Model);
                    _repository.Commit();
                }

                var index = Definitions.IndexOf(item);
                Definitions.Remove(item);
                item.Dispose();
                // Selects the item now at the removed position, or the new last item. For example,
                // deleting index 2 of three items gives Math.Min(2, 1) = 1. An empty list clears
                // the selection.
                SelectedDefinition = Definitions.Count == 0 ? null : Definitions[Math.Min(index, Definitions.Count - 1)];
            }
            catch (Exception ex)
            {
                // The item is removed only after Commit, so after a failure it stays in the list.
                _repository.Rollback();
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Writes and commits only the selected item. On a validation error nothing is written.
        /// </summary>
        private void SaveSelected()
        {
            var item = SelectedDefinition;
            if (item == null)
            {
                return;
            }

            string error;
            if (!Validate(item, out error))
            {
                ShowError(error);
                return;
            }

            try
            {
                _repository.Save(item.Model, !item.IsPersisted);
                _repository.Commit();
                item.IsPersisted = true;
                item.IsDirty = false;
            }
            catch (Exception ex)
            {
                _repository.Rollback();
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Checks in this order: the name is not blank, it contains no invalid file-name or path
        /// character and no quote, it is unique among the other items ignoring case, and the path
        /// is valid. The selected item reuses its current editor. Any other item gets a temporary
        /// editor that is disposed in finally.
        /// </summary>
        private bool Validate(LaengsschnittDefinitionItem item, out string error)
        {
            error = string.Empty;
            var name = item.Model.Name;
            if (string.IsNullOrWhiteSpace(name))
            {
                error = Resources.LaengsschnittNameLeer;
                return false;
            }

            var invalidChars = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars()) + "'\"";
            // Regex.Escape makes characters such as the backslash match literally inside the
            // character class.
            var invalidPattern = new Regex("[" + Regex.Escape(invalidChars) + "]");
            if (invalidPattern.IsMatch(name))
            {
                error = Resources.LaengsschnittNameInvalid;
                return false;
            }

            if (Definitions.Any(other => !ReferenceEquals(other, item) && string.Equals(other.Model.Name, name, StringComparison.OrdinalIgnoreCase)))
            {
                error = Resources.Name + " '" + name + "' ist bereits vorhanden.";
                return false;
            }

            var viewModel = ReferenceEquals(item, SelectedDefinition)
                ? SelectedLaengsschnittViewModel
                : new ViewerLaengsschnittViewModel(item.Model, _netzansicht, _databaseName);

            try
            {
                return viewModel.ValidatePath(out error);
            }
            finally
            {
                if (!ReferenceEquals(item, SelectedDefinition))
                {
                    viewModel.Dispose();
                }
            }
        }

        private void RequestClose()
        {
            // The handler is copied to a local first, so the null check and the call use the same
            // delegate. The dialog subscribes to it and calls Close.
            EventHandler handler = CloseRequested;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shows a modal error box titled with the Laengsschnitt resource text.
        /// </summary>
        private static void ShowError(string message)
        {
            MessageBox.Show(message, Resources.Laengsschnitt, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
