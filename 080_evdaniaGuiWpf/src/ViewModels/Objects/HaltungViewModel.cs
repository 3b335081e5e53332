/*
 * A WPF view model base for editing a pipe entity (a RohrDO subtype), with list views, commands
 * and display state. It builds a flat Areas list by walking the entity's ListRefs recursively
 * through FlaecheDO and RegenwasserbehandlungDO nodes. It subscribes to CollectionChanged on every
 * node it visits and rebuilds both the subscriptions and Areas whenever one of those lists
 * changes. Three selection collections raise the matching CanDelete… notifications. The commands
 * run entity operations inside user-interaction tokens, and many of them show caught exception
 * messages in a message box. Cleanup must run before the view model is discarded so that the
 * entity graph stops calling back into it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using CommunityToolkit.Mvvm.Input;
using Evdania.Gui.Controls;
using evdania.Gui.Wpf.Properties;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    internal abstract partial class HaltungViewModel<T> : KanteProfilViewModel<T> where T : RohrDO
    {
        #region Model/Properties

        public abstract double RohrLaenge { get; set; }

        public abstract double? RohrSohlhoeheUnten { get; set; }

        public abstract double? RohrSohlhoeheOben { get; set; }

        /// <summary>
        /// Items the user has selected in the area list; each change raises
        /// CanDeleteAreaAssignments so delete buttons can enable or disable.
        /// </summary>
        private ObservableCollection<object> _selectedAreas = new ObservableCollection<object>();

        private ObservableCollection<object> _selectedEinzeleinleiter = new ObservableCollection<object>();

        private ObservableCollection<object> _selectedFlurstuecke = new ObservableCollection<object>();

        /// <summary>
        /// Every node whose ListRefs.CollectionChanged currently points to
        /// ListRefs_CollectionChanged; kept so the handlers can be detached on rebuild and in
        /// Cleanup.
        /// </summary>
        private readonly HashSet<EvdaniaObjektDO> _listRefsSubscriptionNodes = new HashSet<EvdaniaObjektDO>();

        /// <summary>
        /// Shares the entity's direct ListRefs as its source with Einzeleinleiter and Flurstuecke;
        /// the filter wired in the constructor picks one item type per view, and none of these
        /// views looks into nested nodes.
        /// </summary>
        public CollectionViewSource ModelingAreas { get; } = new CollectionViewSource();

        /// <summary>
        /// Recursive result of GetAreasRekursiv; it is cleared and refilled on every rebuild rather
        /// than edited item by item.
        /// </summary>
        public ObservableCollection<FlaecheDO> Areas { get; } = new ObservableCollection<FlaecheDO>();

        public CollectionViewSource Flurstuecke { get; } = new CollectionViewSource();

        public CollectionViewSource Einzeleinleiter { get; } = new CollectionViewSource();

        #endregion Model/Properties

        #region Constructors

        /// <summary>
        /// Fills Areas first, then binds the three filtered views and the selection handlers, and
        /// subscribes to the ListRefs graph last; each filter accepts only its own DO type.
        /// </summary>
        protected HaltungViewModel(EvdaniaSystem system, T rohr) : base(system, rohr)
        {
            UpdateAreas();

            ModelingAreas.Source = EvdaniaObjekt.ListRefs;
            ModelingAreas.Filter +=
                (s, e) => e.Accepted = e.Item is GipsEinzugsflaecheDO;

            Einzeleinleiter.Source = EvdaniaObjekt.ListRefs;
            Einzeleinleiter.Filter +=
                (s, e) => e.Accepted = e.Item is EinzeleinleiterDO;

            Flurstuecke.Source = EvdaniaObjekt.ListRefs;
            Flurstuecke.Filter +=
                (s, e) => e.Accepted = e.Item is FlurstueckDO;

            _selectedAreas.CollectionChanged += (s, e)
                => UpdateCanDeleteAreaAssignment();

            _selectedEinzeleinleiter.CollectionChanged += (s, e)
                => UpdateCanDeleteEinzeleinleiterAssignment();

            _selectedFlurstuecke.CollectionChanged += (s, e)
                => UpdateCanDeleteFlurstueckAssignments();

            // The initial subscription uses the same traversal as the rebuild, so later changes at
            // any reachable area or treatment node refresh Areas.
            RebuildListRefsSubscriptions();
        }
    
        #endregion Konstruktoren

        #region ListRefs-Subscription

        /// <summary>
        /// Detaches every handler recorded in the set before clearing it and walking the graph
        /// again; without the detach step, repeated rebuilds would stack duplicate handlers on
        /// nodes that stay in the graph.
        /// </summary>
        private void RebuildListRefsSubscriptions()
        {
            foreach (var node in _listRefsSubscriptionNodes)
            {
                node.ListRefs.CollectionChanged -= ListRefs_CollectionChanged;
            }
            _listRefsSubscriptionNodes.Clear();
            // A fresh visited set per rebuild keeps each node from being subscribed twice and
            // stops recursion on cyclic references.
            RegisterListRefsRekursiv(EvdaniaObjekt, new HashSet<EvdaniaObjektDO>());
        }

        /// <summary>
        /// Subscribes the node and then recurses only into FlaecheDO and RegenwasserbehandlungDO
        /// children; children of other types are neither subscribed nor walked.
        /// </summary>
        private void RegisterListRefsRekursiv(EvdaniaObjektDO evdaniaObjekt, HashSet<EvdaniaObjektDO> visited)
        {
            // visited.Add returns false for a node already seen, which ends the branch; this also
            // guards against reference cycles.
            if (evdaniaObjekt is null || !visited.Add(evdaniaObjekt))
            {
                return;
            }
            evdaniaObjekt.ListRefs.CollectionChanged += ListRefs_CollectionChanged;
            _listRefsSubscriptionNodes.Add(evdaniaObjekt);

            foreach (IBusinessEntity child in evdaniaObjekt.ListRefs)
            {
                if (child is FlaecheDO flaeche)
                {
                    // Einzugsflächen und Entlastungsflächen
                    RegisterListRefsRekursiv(flaeche, visited);
                }
                else if (child is RegenwasserbehandlungDO regenwasserbehandlung)
                {
                    // Regenwasserbehandlungen
                    RegisterListRefsRekursiv(regenwasserbehandlung, visited);
                }
            }
        }

        /// <summary>
        /// Fires on any watched node. Subscriptions are rebuilt first so that newly added areas or
        /// treatments are watched and removed ones are released, and Areas is recomputed after
        /// that.
        /// </summary>
        private void ListRefs_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RebuildListRefsSubscriptions();
            UpdateAreas();
        }

        /// <summary>
        /// Detaches every graph subscription before the base cleanup; the entity graph keeps
        /// references to this view model until this runs.
        /// </summary>
        public override void Cleanup()
        {
            foreach (var node in _listRefsSubscriptionNodes)
            {
                node.ListRefs.CollectionChanged -= ListRefs_CollectionChanged;
            }
            _listRefsSubscriptionNodes.Clear();

            base.Cleanup();
        }
        
        #endregion ListRefs-Subscription

        #region Collections/Updates

        /// <summary>
        /// Replaces the contents of Areas rather than the collection instance, so bindings to Areas
        /// stay attached; the order follows HashSet enumeration.
        /// </summary>
        private void UpdateAreas()
        {
            Areas.Clear();
            foreach (var area in GetAreasRekursiv(EvdaniaObjekt, new HashSet<EvdaniaObjektDO>()))
                Areas.Add(area);
        }

        /// <summary>
        /// Collects every FlaecheDO reachable through areas and treatments. Treatment nodes are
        /// walked but not added themselves. Example: the pipe refers to area A and treatment R, A
        /// refers to sub-area C, and R refers to area B; the result is {A, C, B}.
        /// </summary>
        private HashSet<FlaecheDO> GetAreasRekursiv(EvdaniaObjektDO evdaniaObjekt, HashSet<EvdaniaObjektDO> visited)
        {
            var areas = new HashSet<FlaecheDO>();
            // The visited set is shared by the whole recursion, so a node reachable by two paths
            // contributes its areas once and a cycle ends here with an empty set.
            if (evdaniaObjekt is null || !visited.Add(evdaniaObjekt))
            {
                return areas;
            }

            foreach (var businessEntity in evdaniaObjekt.ListRefs)
            {
                if (businessEntity is FlaecheDO flaeche)
                {
                    // Teilflächen (Einzugsflächen, Entlastungsflächen)
                    areas.Add(flaeche);
                    // Merges the nested areas below this area into the result; the HashSet drops
                    // duplicates.
                    areas.UnionWith(GetAreasRekursiv(flaeche, visited));
                }
                else if (businessEntity is RegenwasserbehandlungDO regenwasserbehandlung)
                {
                    // Regenwasserbehandlungen
                    areas.UnionWith(GetAreasRekursiv(regenwasserbehandlung, visited));
                }
            }
            // An empty set comes back when the node is null, already visited or has no matching
            // children.
            return areas;
        }
        
        #endregion Collections/Updates

        #region Commands/Commandhandling

        /// <summary>
        /// The setter swaps the collection instance, hooks its CollectionChanged to the
        /// delete-enabled notification, and raises both the property change and
        /// CanDeleteAreaAssignments right away so the UI reflects the new selection.
        /// </summary>
        public ObservableCollection<object> SelectedAreas
        {
            get => _selectedAreas;
            set
            {
                if (Equals(value, _selectedAreas))
                    return;
                _selectedAreas = value;
                _selectedAreas.CollectionChanged += (s, e) => UpdateCanDeleteAreaAssignment();
                OnPropertyChanged();
                UpdateCanDeleteAreaAssignment();
            }
        }

        public ObservableCollection<object> SelectedFlurstuecke
        {
            get => _selectedFlurstuecke;
            set
            {
                if (Equals(value, _selectedFlurstuecke))
                    return;
                _selectedFlurstuecke = value;
                _selectedFlurstuecke.CollectionChanged += (s, e) => UpdateCanDeleteFlurstueckAssignments();
                OnPropertyChanged();
                UpdateCanDeleteFlurstueckAssignments();
            }
        }

        public ObservableCollection<object> SelectedEinzeleinleiter
        {
            get => _selectedEinzeleinleiter;
            set
            {
                if (Equals(value, _selectedEinzeleinleiter))
                    return;
                _selectedEinzeleinleiter = value;
                _selectedEinzeleinleiter.CollectionChanged += (s, e) => UpdateCanDeleteEinzeleinleiterAssignment();
                OnPropertyChanged();
                UpdateCanDeleteEinzeleinleiterAssignment();
            }
        }

        /// <summary>
        /// True only when a selection exists and holds at least one item; a null selection yields
        /// false.
        /// </summary>
        public bool CanDeleteAreaAssignments => SelectedAreas?.Any() == true;

        public bool CanDeleteFlurstueckAssignments => SelectedFlurstuecke?.Any() == true;

        public bool CanDeleteEinzeleinleiterAssignments => SelectedEinzeleinleiter?.Any() == true;

        /// <summary>
        /// Each read of this property returns a new RelayCommand around the same handler.
        /// </summary>
        public IRelayCommand SetSohlhoeheLaengeCommand => new RelayCommand(SetSohlhoeheLaenge);

        /// <summary>
        /// Copies the slope height and length from the related data on the entity inside one
        /// interaction token labelled with the apply tooltip text.
        /// </summary>
        private void SetSohlhoeheLaenge()
        {
            using (GetUserInteractionToken(Resources.UebernehmenTooltip))
            {
                EvdaniaObjekt.SetSohlhoeheLaenge();
            }
        }

        public IRelayCommand SetLaengeCommand => new RelayCommand(SetLaenge);

        /// <summary>
        /// Copies the calculated length into RohrLaenge only when one exists; otherwise the entered
        /// length stays as it is.
        /// </summary>
        private void SetLaenge()
        {
            if (EvdaniaObjekt.BerechneteLaenge.HasValue)
            {
                RohrLaenge = EvdaniaObjekt.BerechneteLaenge.Value;
            }
        }

        public IRelayCommand SetSohlhoeheObenCommand => new RelayCommand(SetSohlhoeheOben);

        /// <summary>
        /// Takes the bottom height of the upper manhole when one is assigned; SetSohlhoeheUnten
        /// does the same with the lower manhole.
        /// </summary>
        private void SetSohlhoeheOben()
        {
            if (EvdaniaObjekt.SchachtObenRef != null)
            {
                RohrSohlhoeheOben = EvdaniaObjekt.SchachtObenRef.Sohlhoehe;
            }
        }

        public IRelayCommand SetSohlhoeheUntenCommand => new RelayCommand(SetSohlhoeheUnten);

        private void SetSohlhoeheUnten()
        {
            if (EvdaniaObjekt.SchachtUntenRef != null)
            {
                RohrSohlhoeheUnten = EvdaniaObjekt.SchachtUntenRef.Sohlhoehe;
            }
        }

        #region Rauigkeitsansatz

        /// <summary>
        /// Visible when Rauigkeitsansatz is true; ManningVisibility is its exact inverse, so only
        /// one of the two panels is shown at a time.
        /// </summary>
        public Visibility PrandtlVisibility
        {
            get
            {
                return EvdaniaObjekt.Rauigkeitsansatz ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility ManningVisibility
        {
            get
            {
                return EvdaniaObjekt.Rauigkeitsansatz ?  Visibility.Collapsed : Visibility.Visible ;
            }
        }

        /// <summary>
        /// Setting false does nothing, so of the two paired options only the one being set to true
        /// calls SetRauigkeitsansatz; the getters read the entity directly.
        /// </summary>
        public bool IsPrandtlSelected
        {
            get => EvdaniaObjekt.Rauigkeitsansatz;
            set
            {
                if (value)
                    SetRauigkeitsansatz(true);
            }
        }

        public bool IsManningSelected
        {
            get => !EvdaniaObjekt.Rauigkeitsansatz;
            set
            {
                if (value)
                    SetRauigkeitsansatz(false);
            }
        }
        /// <summary>
        /// Implemented by subclasses to write the roughness approach to their concrete entity;
        /// OnEntityPropertyChanged then refreshes the four dependent properties.
        /// </summary>
        protected abstract void SetRauigkeitsansatz(bool value);

        /// <summary>
        /// False for the Freiform, Zusammengesetzt and Verbundquerschnitt profile types, true for
        /// every other profile type.
        /// </summary>
        public bool RauheitEnabled => EvdaniaObjekt.Profiltyp != EProfiltyp.Freiform && EvdaniaObjekt.Profiltyp != EProfiltyp.Zusammengesetzt && EvdaniaObjekt.Profiltyp != EProfiltyp.Verbundquerschnitt;

        #endregion Rauigkeitsansatz

        /// <summary>
        /// Maps entity property names to the computed view-model properties that depend on them, so
        /// the bindings re-read those values; the base handler runs first.
        /// </summary>
        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            if (e.PropertyName == nameof(EvdaniaObjekt.Rauigkeitsansatz))
            {
                OnPropertyChanged(nameof(PrandtlVisibility));
                OnPropertyChanged(nameof(ManningVisibility));
                OnPropertyChanged(nameof(IsPrandtlSelected));
                OnPropertyChanged(nameof(IsManningSelected));
            }
            if (e.PropertyName == nameof(EvdaniaObjekt.Profiltyp))
            {
                OnPropertyChanged(nameof(RauheitEnabled));
            }
            if (e.PropertyName == nameof(EvdaniaObjekt.Individualkonzept))
            {
                OnPropertyChanged(nameof(IsIndividualkonzeptDisabled));
            }
        }

        public IRelayCommand CalculateFullCommand => new RelayCommand(CalculateFull);

        /// <summary>
        /// Full calculation for this pipe inside a token; any exception ends up as a message box
        /// with an empty caption, so the caller continues.
        /// </summary>
        private void CalculateFull()
        {
            using (GetUserInteractionToken(Resources.Berechnen))
            {
                try
                {
                    CalculateFull(EvdaniaObjekt);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, string.Empty);
                }
            }
        }

        /// <summary>
        /// Returns silently when the system is not an ExtranSystem or has no full calculator;
        /// unlike the parameterless overload it does not catch exceptions.
        /// </summary>
        private void CalculateFull(RohrDO rohr)
        {
            if (!(_system is ExtranSystem extranSystem) || extranSystem.RohrFullCalculator == null)
                return;
            extranSystem.RohrFullCalculator.CalcFull(rohr);
        }

        public IRelayCommand ShowKennlinieCommand => new RelayCommand(ShowKennlinie);

        /// <summary>
        /// Opens the curve display for the entity inside a token, and shows the message of any
        /// exception instead of passing it on.
        /// </summary>
        private void ShowKennlinie()
        {
            try
            {
                using (GetUserInteractionToken(Resources.AutomatischeAenderungen))
                {
                    EditorManager.ShowKennlinie(EvdaniaObjekt);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, string.Empty);
            }
        }

        
        /// <summary>
        /// These three helpers only raise change notifications; the CanDelete properties compute
        /// their values on read.
        /// </summary>
        private void UpdateCanDeleteAreaAssignment()
        {
            OnPropertyChanged(nameof(CanDeleteAreaAssignments));
        }

        private void UpdateCanDeleteEinzeleinleiterAssignment()
        {
            OnPropertyChanged(nameof(CanDeleteEinzeleinleiterAssignments));
        }

        private void UpdateCanDeleteFlurstueckAssignments()
        {
            OnPropertyChanged(nameof(CanDeleteFlurstueckAssignments));
        }
        
        public RelayCommand DeleteSelectedAreasCommand => new RelayCommand(DeleteSelectedAreas);

        /// <summary>
        /// Returns early on an empty selection or when the user does not answer Yes; otherwise it
        /// deletes every selected FlaecheDO inside one token and skips items of other types.
        /// </summary>
        private void DeleteSelectedAreas()
        {
            if (!SelectedAreas.Any())
                return;
            if (MessageBox.Show(Resources.ElementeLoeschenFrage, Resources.Frage, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;
            using (GetUserInteractionToken(Resources.EinzelflaechenLoeschen))
            {
                // Iterates a snapshot so that changes to the selection while items are deleted do
                // not break enumeration.
                foreach (var o in SelectedAreas.ToList())
                {
                    if (o is FlaecheDO flaecheDO)
                        _system.Delete(flaecheDO);
                }

                // Raises Gesamtflaeche on the entity and Areas on the view model after the
                // deletions.
                EvdaniaObjekt.NotifyPropertyChanged("Gesamtflaeche");
                OnPropertyChanged(nameof(Areas));
            }
        }


        /// <summary>
        /// The CommunityToolkit attribute exposes this method as a generated command, which is why
        /// the class is declared partial.
        /// </summary>
        [RelayCommand]
        private void DeleteSelectedFlurstuecke()
        {
            if (!SelectedFlurstuecke.Any())
                return;
            if (MessageBox.Show(Resources.ElementeLoeschenFrage, Resources.Frage, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;
            using (GetUserInteractionToken(Resources.FlurstueckeLoeschen))
            {
                // Same pattern as area deletion: a snapshot of the selection, with only
                // FlurstueckDO items deleted.
                foreach (var o in SelectedFlurstuecke.ToList())
                {
                    if (o is FlurstueckDO flurstueckDO)
                        _system.Delete(flurstueckDO);
                }
                OnPropertyChanged(nameof(Flurstuecke));
            }
        }

        /// <summary>
        /// Creates the parcel inside the token and opens its dialog only after the token is
        /// disposed; unlike CreateArea, no reference to this pipe is set here.
        /// </summary>
        [RelayCommand]
        private void CreateFlurstueck()
        {
            FlurstueckDO flurstueckDO;
            using (GetUserInteractionToken(Resources.FlurstueckErstellen))
            {
                flurstueckDO = _system.CreateEntity<FlurstueckDO>();
                OnPropertyChanged(nameof(Flurstuecke));
            }
            flurstueckDO.ShowDialog();
        }

        public RelayCommand CreateAreaCommand => new RelayCommand(CreateArea);

        /// <summary>
        /// Creates an area, links it to this pipe through HaltungRef inside the token, and opens
        /// its dialog after the token ends.
        /// </summary>
        private void CreateArea()
        {
            FlaecheDO flaechenTeilEntity;
            using (GetUserInteractionToken(Resources.EinzelflaecheErstellen))
            {
                var flaeche = _system.CreateEntity<FlaecheDO>();
                // Setting HaltungRef is what ties the new area to this pipe; no direct add to
                // Areas happens here.
                flaeche.HaltungRef = EvdaniaObjekt;
                flaechenTeilEntity = flaeche;
                OnPropertyChanged(nameof(Areas));
            }
            flaechenTeilEntity.ShowDialog();
        }


        public RelayCommand DeleteSelectedEinzeleinleiterCommand => new RelayCommand(DeleteSelectedEinzeleinleiter);

        /// <summary>
        /// Deletes only the selected EinzeleinleiterDO items, after a non-empty check and a Yes
        /// confirmation, inside one token.
        /// </summary>
        private void DeleteSelectedEinzeleinleiter()
        {
            if (!SelectedEinzeleinleiter.Any())
                return;
            if (MessageBox.Show(Resources.ElementeLoeschenFrage, Resources.Frage, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;
            using (GetUserInteractionToken(Resources.EinzeleinleiterLoeschen))
            {
                foreach (var o in SelectedEinzeleinleiter.ToList())
                {
                    if (o is EinzeleinleiterDO einzeleinleiterDO)
                        _system.Delete(einzeleinleiterDO);
                }
                OnPropertyChanged(nameof(Einzeleinleiter));
            }
        }

        public RelayCommand CreateEinzeleinleiterCommand => new RelayCommand(CreateEinzeleinleiter);

        /// <summary>
        /// Mirrors CreateArea, but links the new item through RohrRef.
        /// </summary>
        private void CreateEinzeleinleiter()
        {
            EinzeleinleiterDO einzeleinleiterDO;
            using (GetUserInteractionToken(Resources.EinzeleinleiterErstellen))
            {
                var einzeleinleiter = _system.CreateEntity<EinzeleinleiterDO>();
                einzeleinleiter.RohrRef = EvdaniaObjekt;
                einzeleinleiterDO = einzeleinleiter;
                OnPropertyChanged(nameof(Einzeleinleiter));
            }
            einzeleinleiterDO.ShowDialog();
        }

        /// <summary>
        /// False when no entity exists or Individualkonzept is set; refreshed through
        /// OnEntityPropertyChanged.
        /// </summary>
        public bool IsIndividualkonzeptDisabled => EvdaniaObjekt != null && !EvdaniaObjekt.Individualkonzept;

        public IRelayCommand CalcAnzahlAllCommand => new RelayCommand(CalcAnzahlAll);

        /// <summary>
        /// Reads both connection counts from the system variables and passes them to the entity's
        /// combined count calculation; errors are shown in a message box.
        /// </summary>
        private void CalcAnzahlAll()
        {
            try
            {
                using (GetUserInteractionToken(Resources.HaltungVerlusteAnzahlBerechnen))
                {
                    GetAnzahlAnschluesse(out var anzahlHausAnschluesse, out var anzahlStrassenAnschluesse);
                    EvdaniaObjekt.CalcAllIndividualkonzeptAnzahl(anzahlHausAnschluesse, anzahlStrassenAnschluesse);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Each count is read from a named system variable, with the HelperClassGeneral default
        /// used as fallback.
        /// </summary>
        private void GetAnzahlAnschluesse(out int anzahlHausAnschluesse, out int anzahlStrassenAnschluesse)
        {
            var evdaniaSystem = _system as ExtranSystem;

            anzahlHausAnschluesse = evdaniaSystem.GetVariable("AnzahlHausAnschluesse", HelperClassGeneral.DefaultAnzahlHausAnschluesse);
            anzahlStrassenAnschluesse = evdaniaSystem.GetVariable("AnzahlStrassenAnschluesse", HelperClassGeneral.DefaultAnzahlStrassenAnschluesse);
        }

        public IRelayCommand CalcAnzahlEinzelrohrCommand => new RelayCommand(CalcAnzahlEinzelrohr);

        /// <summary>
        /// Each of the following count and angle commands calls one entity calculation inside its
        /// own token and shows any exception message.
        /// </summary>
        private void CalcAnzahlEinzelrohr()
        {
            using (GetUserInteractionToken(Resources.HaltungVerlusteAnzahlEinzelrohreBerechnen))
            {
                try
                {
                    EvdaniaObjekt.CalcAnzEinzelrohre();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }

        public IRelayCommand CalcAnzahlRohrverbindungenCommand => new RelayCommand(CalcAnzahlRohrverbingungen);

        private void CalcAnzahlRohrverbingungen()
        {
            using (GetUserInteractionToken(Resources.HaltungVerlusteAnzahlRohrverbindungenBerechnen))
            {
                try
                {
                    EvdaniaObjekt.CalcAnzRohrVerbindungen();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }

        public IRelayCommand CalcAnzahlHausanschluesseCommand => new RelayCommand(CalcAnzahlHausanschluesse);

        /// <summary>
        /// Only the house-connection count from GetAnzahlAnschluesse is passed on; the street count
        /// is read but not used here.
        /// </summary>
        private void CalcAnzahlHausanschluesse()
        {
            using (GetUserInteractionToken(Resources.HaltungVerlusteAnzahlHausanschluesseBerechnen))
            {
                try
                {
                    GetAnzahlAnschluesse(out var anzahlHausAnschluesse, out var anzahlStrassenAnschluesse);
                    EvdaniaObjekt.CalcAnzHausAnschl(anzahlHausAnschluesse);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }

        public IRelayCommand CalcAnzahlStrasseneinlaeufeCommand => new RelayCommand(CalcAnzahlStrasseneoinlaeufe);

        /// <summary>
        /// Counterpart to the house-connection command that passes only the street-connection
        /// count.
        /// </summary>
        private void CalcAnzahlStrasseneoinlaeufe()
        {
            using (GetUserInteractionToken(Resources.HaltungVerlusteAnzahlStrassenablaeufeBerechnen))
            {
                try
                {
                    GetAnzahlAnschluesse(out var anzahlHausAnschluesse, out var anzahlStrassenAnschluesse);
                    EvdaniaObjekt.CalcAnzStrassenAnschl(anzahlStrassenAnschluesse);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }

        public IRelayCommand CalcWinkelSchachtCommand => new RelayCommand(CalcWinkelSchacht);


        /// <summary>
        /// Starts the angle calculation on the entity, which is named after the manhole, and
        /// reports failures in a message box.
        /// </summary>
        private void CalcWinkelSchacht()
        {
            using (GetUserInteractionToken(Resources.HaltungVerlusteSchachtWinkelBerechnen))
            {
                try
                {
                    EvdaniaObjekt.CalcWinkel();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }

        public IRelayCommand CalcVerlustbeiwertAllCommand => new RelayCommand(CalcVerlustbeiwertAll);

        /// <summary>
        /// Prepares full-flow values before the loss coefficients are computed: this pipe first,
        /// then, when the upper manhole has more than two pipes attached, each of those pipes as
        /// needed.
        /// </summary>
        private void CalcVerlustbeiwertAll()
        {
            using (GetUserInteractionToken(Resources.HaltungVerlustbeiwerteBerechnen))
            {
                try
                {
                    // The parameterless overload catches and shows its own errors, so a failure
                    // here does not stop the rest of this method.
                    CalculateFull();

                    // Pipes attached to the upper manhole, taken from its ListRefs; this pipe
                    // itself is among them if it is listed there.
                    var haltungenOben = EvdaniaObjekt.SchachtObenRef.ListRefs.Where(n => n is RohrDO).ToList();
                    if (haltungenOben.Count > 2)
                    {
                        foreach (var haltung in haltungenOben)
                        {
                            // A pipe without a cross-section or a full-flow discharge is
                            // recalculated, and the roughness checks are skipped for it.
                            if (!((RohrDO)haltung).Querschnitt.HasValue ||
                                !((RohrDO)haltung).DurchflussVollfuellung.HasValue)
                            {
                                CalculateFull((RohrDO)haltung);
                                continue;
                            }

                            // A missing roughness value (NaN) is set to 1.50 when Rauigkeitsansatz
                            // is true and 10.00 otherwise, and the pipe is recalculated with it.
                            if (double.IsNaN(((RohrDO)haltung).Rauigkeitsbeiwert))
                            {
                                ((RohrDO)haltung).Rauigkeitsbeiwert =
                                    ((RohrDO)haltung).Rauigkeitsansatz ? 1.50 : 10.00;

                                CalculateFull((RohrDO)haltung);
                            }
                            else
                            {
                                // Zero values count as not yet calculated and cause a
                                // recalculation.
                                if (((RohrDO)haltung).Querschnitt == 0.0 ||
                                    ((RohrDO)haltung).DurchflussVollfuellung == 0.0)
                                {
                                    CalculateFull((RohrDO)haltung);
                                }
                            }
                        }
                    }

                    // Runs once after all the preparation above.
                    EvdaniaObjekt.CalcAllVerlustbeiwerte();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }

        public IRelayCommand CalcRauheitCommand => new RelayCommand(CalcRauheit);

        /// <summary>
        /// Calculates the operational roughness of this pipe under a wait cursor; exceptions are
        /// shown in a message box.
        /// </summary>
        private void CalcRauheit()
        {
            using (GetUserInteractionToken(Resources.HaltungVerlustRauheitBerechnen))
            {
                try
                {
                    using (new WaitCursorHelper())
                    {
                        EvdaniaObjekt.CalcBetrieblichRauheit();
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }

        public IRelayCommand RauheitsbeiwertSetzenCommand => new RelayCommand(RauheitsbeiwertSetzen);

        /// <summary>
        /// Switches the pipe to Rauigkeitsansatz true and repeats the roughness steps until the
        /// full-flow velocity settles.
        /// </summary>
        private void RauheitsbeiwertSetzen()
        {
            using (GetUserInteractionToken(Resources.HaltungVerlustRauheitsbeiwertSetzen))
            {
                try
                {
                    using (new WaitCursorHelper())
                    {
                        var haltung = EvdaniaObjekt;
                        haltung.Rauigkeitsansatz = true;

                        // Gives the first full-flow velocity that the loop compares against.
                        CalculateFull(haltung);

                        // The start value -100 ensures the loop runs at least once for any
                        // realistic velocity.
                        var tempGeschwindigkeitAlt = -100.0;
                        var HaltungsgeschwindigkeitAlt = !haltung.GeschwindigkeitVollfuellung.HasValue
                            ? 0.0
                            : (double)haltung.GeschwindigkeitVollfuellung.Value;
                        var count = 0;

                        // Stops when successive velocities match to 2 decimals; for example 1.234
                        // then 1.236 gives -0.002, which rounds to 0.00, and the loop ends.
                        while (Math.Round(tempGeschwindigkeitAlt - HaltungsgeschwindigkeitAlt, 2) != 0.00)
                        {
                            // count goes 0 to 3 through the passes, so at most four passes run
                            // before the break.
                            if (count > 3)
                            {
                                break;
                            }

                            tempGeschwindigkeitAlt = HaltungsgeschwindigkeitAlt;
                            haltung.CalcVerlustbeiwRohrwand();
                            haltung.CalcBetrieblichRauheit();
                            // Copies the summed roughness coefficient into the displayed roughness
                            // before recalculating, so the next velocity reflects it.
                            haltung.RauhigkeitAnzeige = haltung.HaltungVerlustExt_SummeRaubeiwert;
                            CalculateFull(haltung);
                            HaltungsgeschwindigkeitAlt = !haltung.GeschwindigkeitVollfuellung.HasValue
                                ? 0.0
                                : (double)haltung.GeschwindigkeitVollfuellung.Value;
                            count++;
                        }
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }


        /// <summary>
        /// Shown only when the system reports IsGips; a null system counts as not Gips.
        /// </summary>
        public Visibility VisibilityModellierungsflaechen => _system?.IsGips == true ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Depends on the filtered parcel view, so it is visible only when ListRefs holds at least
        /// one FlurstueckDO.
        /// </summary>
        public Visibility VisibilityFlurstuecke => !Flurstuecke.View.IsEmpty ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// A temporary GipsEinzugsflaecheDO instance is created only to read the display name of
        /// the property; the two properties below do the same.
        /// </summary>
        public string HaltungsflaecheDisplayName => new GipsEinzugsflaecheDO().GetDisplayName(nameof(GipsEinzugsflaecheDO.IsHaltungsflaeche));

        public string EinzugsflaecheDisplayName => new GipsEinzugsflaecheDO().GetDisplayName(nameof(GipsEinzugsflaecheDO.IsEinzugsflaeche));

        public string TWEinzugsflaecheDisplayName => new GipsEinzugsflaecheDO().GetDisplayName(nameof(GipsEinzugsflaecheDO.IsTwEinzugsflaeche));


        public bool IsGips => _system?.IsGips ?? false;

        /// <summary>
        /// False for a null entity and for QReglerDO and HReglerDO instances.
        /// </summary>
        public bool IsRohr => EvdaniaObjekt != null && !(EvdaniaObjekt is QReglerDO || EvdaniaObjekt is HReglerDO);

        /// <summary>
        /// Lets the user edit the pipe geometry in the editor while the parent window is minimized.
        /// </summary>
        [RelayCommand]
        private void KnickpunkteBearbeiten()
        {
            if (EvdaniaObjekt == null)
            {
                return;
            }

            var kante = EvdaniaObjekt;
            var nachfragen = false;
            var alteLaenge = 0.0;
            // Without a computed length there is nothing to compare against. Remembers whether the
            // user-entered length differs from the computed length rounded to 2 decimals by more
            // than 0.001, because editing the geometry recomputes the length.
            nachfragen = kante.BerechneteLaenge.HasValue && Math.Abs(kante.Laenge - Math.Round(kante.BerechneteLaenge.Value, 2)) > 0.001;
            alteLaenge = kante.Laenge;

            // Minimizes the parent window while the geometry editor is active; it is restored
            // after the editor returns.
            ParentViewModel.WindowState = WindowState.Minimized;

            // If the user changed the geometry and the entered length differed from the calculated
            // one, the old entered length is written back.
            if (EditorManager.UserChangeGeometry(kante))
            {
                if (nachfragen)
                {
                    kante.Laenge = alteLaenge;
                }
            }

            ParentViewModel.WindowState = WindowState.Normal;
        }

        /// <summary>
        /// Asks for confirmation only when the pipe has bend points and the property is SchachtOben
        /// or SchachtUnten; every other change is allowed without a prompt.
        /// </summary>
        protected override bool VerifyAssignmentByUser(string propertyName)
        {
            if (!EvdaniaObjekt.IsHaltungMitKnick || (propertyName != nameof(EvdaniaObjekt.SchachtOben) && propertyName != nameof(EvdaniaObjekt.SchachtUnten)))
            {
                return true;
            }

            var message = Resources.HaltungKnickpunkteWarnung;
            // The assignment proceeds only when the user answers OK to the bend-point warning.
            return MessageBox.Show(message, Resources.Warnung, MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.OK;
        }


        #endregion Commands/Commandhandling
    }
}
