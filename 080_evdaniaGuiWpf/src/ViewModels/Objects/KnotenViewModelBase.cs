/*
 * Base view model for node objects (KnotenDO) in a WPF editor. It exposes filtered views of the
 * node's ListRefs (connected pipes above and below, assigned Aussengebiete) and keeps a list of
 * Abwasserbehandlung rows, each tied to a pollutant. Adding or removing rows creates or deletes
 * the matching entities. For KnotenMitAussengebietDO nodes, the constructor subscribes to ListRefs
 * and to each area's PropertyChanged so Gesamtflaeche notifications follow area changes; Cleanup
 * must be called to detach these. Commands hand height interpolation, DEM lookup and coordinate
 * picking to EditorManager, and derived classes decide how a height is applied through
 * SetGelaendehoehe.
 */
using CommunityToolkit.Mvvm.Input;
using evdania.Gui.Wpf.Properties;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    abstract partial class KnotenViewModelBase<T> : ElementsViewModelBase<T> where T : KnotenDO
    {
        /// <summary>
        /// Backing field for CanAddAbwasserbehandlung; it is true while at least one pollutant in
        /// AvailablePollutants is not yet used by an AbwasserbehandlungDO of this node.
        /// </summary>
        private bool _canAddAbwasserbehandlung;
        private bool _canDeleteAussengebiete;
        /// <summary>
        /// Starts non-null so the constructor can attach its handler before any binding replaces
        /// the collection.
        /// </summary>
        private ObservableCollection<object> _selectedAussengebiete = new ObservableCollection<object>();
        /// <summary>
        /// Both lambdas are kept in fields because Cleanup can only detach the exact delegate
        /// instances that were added to ListRefs.CollectionChanged.
        /// </summary>
        private NotifyCollectionChangedEventHandler? _agSumHandler;
        private NotifyCollectionChangedEventHandler? _agRefsHandler;

        protected KnotenViewModelBase(EvdaniaSystem system, T knoten) : base(system, knoten)
        {
            // Loading runs before the CollectionChanged subscription below, so the rows built for
            // existing entities do not reach Abwasserbehandlungen_CollectionChanged. That handler
            // would otherwise create a fresh entity for each row and overwrite its SelectedItem.
            LoadPollutants();
            Abwasserbehandlungen.CollectionChanged += Abwasserbehandlungen_CollectionChanged;
            ObereTransportelemente.Source = _evdaniaObjekt.ListRefs;
            UntereTransportelemente.Source = _evdaniaObjekt.ListRefs;
            // The upper list holds pipes whose lower node (SchachtUntenRef) is this node, and the
            // lower list holds pipes whose upper node is this node; both share ListRefs as their
            // source.
            ObereTransportelemente.Filter += (_, args) => args.Accepted = args.Item is KanteDO rohr && rohr.SchachtUntenRef == _evdaniaObjekt;
            UntereTransportelemente.Filter += (_, args) => args.Accepted = args.Item is KanteDO rohr && rohr.SchachtObenRef == _evdaniaObjekt;
            EingetragenBeiAussengebieten.Source = knoten.ListRefs;
            EingetragenBeiAussengebieten.Filter += (s, e) => e.Accepted = e.Item is AussengebietDO;

            if (EvdaniaObjekt is KnotenMitAussengebietDO kma)
            {
                var controllingEntities = _evdaniaObjekt.ListRefs;

                // Two handlers sit on the same collection and both call UpdateAgSum, so each
                // ListRefs change raises the Gesamtflaeche notification twice.
                controllingEntities.CollectionChanged += _agSumHandler = (s, e) =>
                {
                    UpdateAgSum();
                };
                // Hooks areas already present at construction; areas added later are hooked by the
                // second handler below.
                foreach (AussengebietDO controllingEntity in controllingEntities.OfType<AussengebietDO>())
                {
                    controllingEntity.PropertyChanged += ItemOnPropertyChanged;
                }
                controllingEntities.CollectionChanged += _agRefsHandler = (s, e) =>
                {
                    if (e.NewItems != null)
                    {
                        foreach (AussengebietDO newItem in e.NewItems.OfType<AussengebietDO>())
                        {
                            newItem.PropertyChanged += ItemOnPropertyChanged;
                        }
                    }
                    // Removed areas are unhooked so their later property changes no longer trigger
                    // Gesamtflaeche notifications for this node.
                    if (e.OldItems != null)
                    {
                        foreach (AussengebietDO oldItem in e.OldItems.OfType<AussengebietDO>())
                        {
                            oldItem.PropertyChanged -= ItemOnPropertyChanged;
                        }
                    }
                    UpdateAgSum();
                };
            }
            // Keeps CanDeleteAussengebiete in step with the initial selection collection; the
            // setter below adds the same handler to any replacement collection.
            _selectedAussengebiete.CollectionChanged += (s, e) =>
            {
                UpdateZuordnungAussgebietLoeschenEnabled();
            };
        }

        public CollectionViewSource ObereTransportelemente { get; } = new CollectionViewSource();
        public CollectionViewSource UntereTransportelemente { get; } = new CollectionViewSource();

        public ObservableCollection<StoffgroesseDO> AvailablePollutants { get; } = new ObservableCollection<StoffgroesseDO>();
        public ObservableCollection<AbwasserbehandlungRowViewModel> Abwasserbehandlungen { get; } = new ObservableCollection<AbwasserbehandlungRowViewModel>();
        /// <summary>
        /// Each get returns a new factory, and every row it creates takes the CustomActions value
        /// current at creation. Later changes reach existing rows through OnCustomActionsChanged.
        /// </summary>
        public Func<AbwasserbehandlungRowViewModel> CreateNewAbwasserbehandlung
        {
            get
            {
                return () => new AbwasserbehandlungRowViewModel()
                {
                    CustomActions = CustomActions   
                };
            }
        }
        /// <summary>
        /// Virtual so derived node types can hide the Schluckvermoegen section by overriding it.
        /// </summary>
        public virtual Visibility SchluckvermeogenVisibility => Visibility.Visible;

        public CollectionViewSource EingetragenBeiAussengebieten { get; } = new CollectionViewSource();

        /// <summary>
        /// Uses the same type test as the constructor, so handlers are only removed when they were
        /// added.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            if (EvdaniaObjekt is KnotenMitAussengebietDO kma)
            {
                _evdaniaObjekt.ListRefs.CollectionChanged -= _agSumHandler;
                _evdaniaObjekt.ListRefs.CollectionChanged -= _agRefsHandler;
                foreach (AussengebietDO controllingEntity in _evdaniaObjekt.ListRefs.OfType<AussengebietDO>())
                {
                    controllingEntity.PropertyChanged -= ItemOnPropertyChanged;
                }
            }
        }

        private void ItemOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateAgSum();
        }

        /// <summary>
        /// Only raises the change notification; the Gesamtflaeche value itself is read from the
        /// binding source.
        /// </summary>
        private void UpdateAgSum()
        {
            OnPropertyChanged(nameof(Gesamtflaeche));
        }
        
        [RelayCommand]
        private void SohlhoehenAngeschlHaltungenAendern()
        {
            EvdaniaObjekt.HaltungssohlenAnpassen();
        }

        [RelayCommand]
        private void Gelaendehoeheninterpolation()
        {
            // Minimieren des Schachtdialoges, so dass die Messagebox sichtbar ist
            ParentViewModel.WindowState = WindowState.Minimized;
            double? erg = EditorManager.DoGelaendehoehenInterpolation(EvdaniaObjekt);
            // The window is restored after the interpolation returns. The result, which may be
            // null, is then handed to the derived class.
            ParentViewModel.WindowState = WindowState.Normal;

            SetGelaendehoehe(erg);
        }

        [RelayCommand]
        private void DeckelUndGelaendehoehenAusHoehenmodell()
        {
            // Without both coordinates no DEM lookup is made and no message is shown.
            if (!EvdaniaObjekt.XKoordinate.HasValue || !EvdaniaObjekt.YKoordinate.HasValue) return;

            var hoehen = EditorManager.GetDHAndDHFromDEM(EvdaniaObjekt);
            if (hoehen.HasValue)
            {
                SetDeckelUndGelaendehoehe(hoehen);
            }
            else
            {
                MessageBox.Show(Resources.KeineDatenImHoehenmodellFuerKnoten);
            }
        }

        /// <summary>
        /// By default only the ground height is set; an override can also apply the cover height
        /// from the same value.
        /// </summary>
        protected virtual void SetDeckelUndGelaendehoehe(double? gh)
        {
            SetGelaendehoehe(gh);
        }

        protected abstract void SetGelaendehoehe(double? gh);

        /// <summary>
        /// Switching off while rows exist asks Yes/No/Cancel. Cancel re-raises the notification so
        /// the bound control goes back to the unchanged model value. No switches the flag off but
        /// keeps rows and entities. Yes removes both.
        /// </summary>
        public bool BehandlungInteraktiv
        {
            get => EvdaniaObjekt.Behandlung;
            set
            {
                if (value == EvdaniaObjekt.Behandlung)
                    return;
                var message = EvdaniaObjekt.GetDisplayName() + " " + EvdaniaObjekt.GetDisplayName(nameof(KnotenDO.Behandlung));
                using (GetUserInteractionToken(message))
                {
                    if (!value && Abwasserbehandlungen.Count > 0)
                    {
                        MessageBoxResult result = MessageBox.Show(Resources.Frage_AbwasserbehandlungLoeschen, Resources.Frage, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                        if (result == MessageBoxResult.Cancel)
                        {
                            OnPropertyChanged(nameof(BehandlungInteraktiv));
                            return;
                        }
                        else if (result == MessageBoxResult.Yes)
                        {
                            // Clear raises a Reset event with no OldItems, so
                            // Abwasserbehandlungen_CollectionChanged deletes nothing here; the
                            // entities are deleted explicitly below.
                            Abwasserbehandlungen.Clear();
                            var evdaniaSystem = _evdaniaObjekt?.EvdaniaSystem;
                            if (evdaniaSystem != null)
                            {
                                // Iterates a snapshot so the loop does not depend on whatever
                                // changes Delete makes to ListRefs.
                                foreach (var abwasserbehandlung in _evdaniaObjekt.ListRefs.OfType<AbwasserbehandlungDO>().ToList())
                                {
                                    evdaniaSystem.Delete(abwasserbehandlung);
                                }
                            }
                            // With all treatments gone, every pollutant is free again, so adding
                            // becomes possible if any pollutant exists.
                            UpdateCanAddAbwasserbehandlung();
                        }
                    }
                    EvdaniaObjekt.Behandlung = value;
                    OnPropertyChanged(nameof(BehandlungInteraktiv));
                }
            }

        }
        /// <summary>
        /// Builds a new list from the "EKnotenart" enum on every read.
        /// </summary>
        public List<EnumWithName> KnotenartListe
        {
            get
            {
                return _system.GetEnumListeFunction("EKnotenart", false);
            }
        }

        /// <summary>
        /// Only raises a notification when the value actually changes.
        /// </summary>
        public bool CanAddAbwasserbehandlung
        {
            get => _canAddAbwasserbehandlung;
            set
            {
                if (value == _canAddAbwasserbehandlung)
                    return;

                _canAddAbwasserbehandlung = value;
                OnPropertyChanged(nameof(CanAddAbwasserbehandlung));
            }
        }
        /// <summary>
        /// A new command instance is created on each property read.
        /// </summary>
        public RelayCommand SelectCoordinatesCommand
        {
            get
            {
                return new RelayCommand(SelectCoordinates);
            }
        }

        void SelectCoordinates()
        {
            // If there is no EditorManager or no CoordinatePicker, nothing happens. Picked
            // coordinates go through the length question, and cursor changes are applied to this
            // view model.
            EditorManager?.CoordinatePicker?.PickCoordinates(_evdaniaObjekt.XKoordinate, _evdaniaObjekt.YKoordinate,
                (x, y) => SetCoordiantesWithQuestion(x, y), (cursor) => SetCursor(cursor), _evdaniaObjekt.GetDisplayName() + " " + _evdaniaObjekt.Name, ParentViewModel);
        }

        private void SetCursor(Cursor cursor)
        {
            Cursor = cursor;
        }

        /// <summary>
        /// Cancel leaves the coordinates unchanged. Yes sets the static RohrDO flag only for the
        /// two assignments and resets it right after, so later moves do not inherit it. No assigns
        /// the coordinates with the flag false.
        /// </summary>
        private void SetCoordiantesWithQuestion(double? x, double? y)
        {
            // Anlage Abfragedialog, ob man die Haltungslänge aktualisieren will, falls eine Haltungslänge selbst gesetzt wurde
            MessageBoxResult result = CheckAktualisiereHaltungslaengenVorMoveSchacht();

            if (result != MessageBoxResult.Cancel)
            {
                if (result == MessageBoxResult.Yes)
                {
                    // Die angeschlossenen Haltungen sollen aktualisiert werden
                    RohrDO.UserAnswer_DoAktualisiereLaenge = true;
                }

                _evdaniaObjekt.XKoordinate = x;
                _evdaniaObjekt.YKoordinate = y;

                RohrDO.UserAnswer_DoAktualisiereLaenge = false;
            }
        }

        private MessageBoxResult CheckAktualisiereHaltungslaengenVorMoveSchacht()
        {
            // No is returned when no connected pipe has a custom length, so moves then happen
            // without asking.
            MessageBoxResult result = MessageBoxResult.No; // Default

            // nur bei EvdaniaObjekt == KnotenDO
            if (!KnotenDO.CheckHatAngschlHaltungenMitCustomLaenge(_evdaniaObjekt))
            {
                // Keine Angeschl. Haltung mit einer eigenen Länge => Kein Nachfragen. Default wird verwendet
                return result;
            }

            // MessageBox, ob man die Längen aktualisieren will (wenn eine nicht wieder überschrieben wird)
            result = MessageBox.Show(Resources.Frage_alleHaltungslaengenAktualisieren,
                Resources.MoveSchachtTitle, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

            return result;
        }
        private void LoadPollutants()
        {
            AvailablePollutants.Clear();
            // Sorted by name, so GetFreePollutant hands out the alphabetically first unused
            // pollutant. Example: with A, B and C available and A already used, a new row gets B.
            foreach (StoffgroesseDO stoff in _system.GetList<StoffgroesseDO>().OrderBy(sg => sg.Name))
            {
                AvailablePollutants.Add(stoff);
            }

            // Each existing AbwasserbehandlungDO in ListRefs gets one row that wraps it.
            foreach (var abwasserbehandlung in _evdaniaObjekt.ListRefs.Where(r => r is AbwasserbehandlungDO).Cast<AbwasserbehandlungDO>())
            {
                var row = new AbwasserbehandlungRowViewModel();
                row.SelectedItem = abwasserbehandlung;
                Abwasserbehandlungen.Add(row);
            }
            UpdateCanAddAbwasserbehandlung();
        }

        /// <summary>
        /// Passes the new CustomActions to every existing row; rows created later get it from
        /// CreateNewAbwasserbehandlung.
        /// </summary>
        protected override void OnCustomActionsChanged()
        {
            base.OnCustomActionsChanged();
            foreach (var item in Abwasserbehandlungen)
            {
                item.CustomActions = CustomActions;
            }
        }

        /// <summary>
        /// Added rows get a new entity bound to this node and the first unused pollutant. If none
        /// is free, the row is left without an entity. Removed rows have their entity deleted; a
        /// Replace event does both.
        /// </summary>
        private void Abwasserbehandlungen_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            
            using (GetUserInteractionToken(Gui.Wpf.Properties.Resources.AenderungAbwasserbehandlungen))
            {
                if (e.NewItems != null)
                {
                    foreach (AbwasserbehandlungRowViewModel row in e.NewItems)
                    {
                        StoffgroesseDO? pollutant = GetFreePollutant();
                        if (pollutant != null)
                        {
                            row.SelectedItem = _evdaniaObjekt.EvdaniaSystem.CreateEntity<AbwasserbehandlungDO>();
                            row.SelectedItem.KnotenRef = _evdaniaObjekt;
                            row.StoffRef = pollutant;
                        }
                    }
                }
                if (e.OldItems != null)
                {
                    foreach (AbwasserbehandlungRowViewModel row in e.OldItems)
                    {
                        _evdaniaObjekt?.EvdaniaSystem?.Delete(row.SelectedItem);
                    }
                }
                // Recomputed after every add or remove so the add button reflects whether a
                // pollutant is still free.
                UpdateCanAddAbwasserbehandlung();
            }
        }

        private StoffgroesseDO? GetFreePollutant()
        {
            // Taken from ListRefs rather than from the rows, so only pollutants of entities
            // attached to this node count as used.
            var usedPollutants = _evdaniaObjekt.ListRefs.OfType<AbwasserbehandlungDO>().Select(ab => ab.StoffRef).ToHashSet();
            var pollutant = AvailablePollutants.FirstOrDefault(sp => !usedPollutants.Contains(sp));
            return pollutant;
        }

        /// <summary>
        /// Null from GetFreePollutant means every available pollutant is taken, including when
        /// there are none at all.
        /// </summary>
        private void UpdateCanAddAbwasserbehandlung()
        {
            var nextPollutant = GetFreePollutant();
            CanAddAbwasserbehandlung = nextPollutant != null;
        }


        /// <summary>
        /// Replacing the collection attaches the enable handler to the new one. Assigning null is
        /// accepted and turns CanDeleteAussengebiete off.
        /// </summary>
        public ObservableCollection<object> SelectedAussengebiete
        {
            get => _selectedAussengebiete;

            set
            {
                if (Equals(value, _selectedAussengebiete))
                {
                    return;
                }

                _selectedAussengebiete = value;
                if (_selectedAussengebiete != null)
                {
                    _selectedAussengebiete.CollectionChanged += (s, e) =>
                    {
                        UpdateZuordnungAussgebietLoeschenEnabled();
                    };
                }

                OnPropertyChanged(nameof(SelectedAussengebiete));
                UpdateZuordnungAussgebietLoeschenEnabled();
            }
        }

        public RelayCommand DeleteSelectedAussengebieteCommand
        {
            get
            {
                return new RelayCommand(DeleteSelectedAussengebiete);
            }
        }

        public bool CanDeleteAussengebiete
        {
            get => _canDeleteAussengebiete;
            set
            {
                if (value == _canDeleteAussengebiete)
                    return;

                _canDeleteAussengebiete = value;
                OnPropertyChanged(nameof(CanDeleteAussengebiete));
            }
        }

        /// <summary>
        /// False for a null or empty selection, which disables the delete command binding.
        /// </summary>
        private void UpdateZuordnungAussgebietLoeschenEnabled()
        {
            CanDeleteAussengebiete = SelectedAussengebiete != null && SelectedAussengebiete.Any();
        }

        private void DeleteSelectedAussengebiete()
        {
            if (!SelectedAussengebiete.Any())
            {
                return;
            }

            MessageBoxButton button = MessageBoxButton.YesNo;
            MessageBoxImage icon = MessageBoxImage.Question;

            // Anything other than Yes, including closing the box, cancels the deletion.
            if(MessageBox.Show(Resources.ElementeLoeschenFrage, Resources.Frage, button, icon) != MessageBoxResult.Yes)
            {
                return;
            }

            using (GetUserInteractionToken(Gui.Wpf.Properties.Resources.AussengebietLoeschen))
            {
                var itemsToDelete = SelectedAussengebiete.ToList(); // Kopie von SelectedAussengebiete erstellen, da ein Entfernen aus SelectedAussengebiete während des Iterierens zu einer Exception führt

                foreach (var item in itemsToDelete)
                {
                    // Selected items that are not AussengebietDO are skipped.
                    if (item is AussengebietDO controllingEntity)
                    {
                        _system.Delete(controllingEntity);
                    }
                }
                // Raised on the model and on the view model by name, so the area total and the
                // filtered area list refresh after deletion.
                EvdaniaObjekt.NotifyPropertyChanged("Gesamtflaeche");

                OnPropertyChanged("EingetragenBeiAussengebieten");
            }
        }
        public RelayCommand ZuordnungAussengebieteErstellenCommand
        {
            get
            {
                return new RelayCommand(ZuordnungAussengebieteErstellen);
            }
        }

        /// <summary>
        /// The entity is created and linked to this node inside the interaction token. Its dialog
        /// is only shown after the token is disposed.
        /// </summary>
        private void ZuordnungAussengebieteErstellen()
        {
            AussengebietDO controllingEntity;
            using (GetUserInteractionToken(Gui.Wpf.Properties.Resources.AussengebietErstellen))
            {
                controllingEntity = _system.CreateEntity<AussengebietDO>();
                controllingEntity.SchachtRef = _evdaniaObjekt;
            }
            OnPropertyChanged("EingetragenBeiAussengebieten");
            controllingEntity.ShowDialog();
        }

        public bool IsGips
        {
            // Returns false when no system is set.
            get => _system?.IsGips ?? false;
        }
    }
}
