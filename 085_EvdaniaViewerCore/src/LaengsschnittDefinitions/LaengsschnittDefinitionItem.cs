/*
 * Wraps one LaengsschnittDefinition for the definitions list and tracks two flags: whether it
 * already exists in storage and whether it has unsaved edits. The constructor subscribes to the
 * model's PropertyChanged, and any model change marks the item dirty. Dispose must be called to
 * drop that subscription.
 */
using System;
using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Evdania.Viewer.Core.LaengsschnittDefinitions
{
    internal sealed class LaengsschnittDefinitionItem : ObservableObject, IDisposable
    {
        private bool _isPersisted;
        private bool _isDirty;

        /// <summary>
        /// isPersisted is true for definitions loaded from the repository and false for new or
        /// imported ones.
        /// </summary>
        internal LaengsschnittDefinitionItem(LaengsschnittDefinition model, bool isPersisted)
        {
            Model = model;
            _isPersisted = isPersisted;
            Model.PropertyChanged += ModelOnPropertyChanged;
        }

        internal LaengsschnittDefinition Model { get; private set; }

        public string DisplayName
        {
            get { return Model.Name; }
        }

        internal bool IsPersisted
        {
            get { return _isPersisted; }
            set { SetProperty(ref _isPersisted, value); }
        }

        internal bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                // The change for DisplayName is raised only when the flag actually flips, so
                // bindings re-read the name then.
                if (SetProperty(ref _isDirty, value))
                {
                    OnPropertyChanged(nameof(DisplayName));
                }
            }
        }

        public void Dispose()
        {
            Model.PropertyChanged -= ModelOnPropertyChanged;
        }

        /// <summary>
        /// Any model property change counts as an edit. A name change also refreshes DisplayName,
        /// which reads Model.Name directly.
        /// </summary>
        private void ModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsDirty = true;
            if (e.PropertyName == nameof(LaengsschnittDefinition.Name))
            {
                OnPropertyChanged(nameof(DisplayName));
            }
        }
    }
}
