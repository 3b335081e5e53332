/*
 * Wraps one AbflussParameterDO for a WPF editing dialog and exposes its fields as bindable
 * properties that read from and write to the entity directly. Each setter skips the write when the
 * value is unchanged, and otherwise calls NotifyPropertyChangeStarted, writes to the entity,
 * raises PropertyChanged and calls NotifyPropertyChangeFinished, in that order. Two row
 * collections sit beside the plain fields. Stoffparameter is rebuilt from the entity's ListRefs
 * whenever that list changes or the custom actions change. SchneeschmelzeParameter is refilled
 * from InitSnwoLists().Table_ab when the custom actions change. The constructor subscribes to
 * ListRefs.CollectionChanged, and Cleanup removes that subscription and disposes the current
 * Stoffparameter rows.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Evdania.Gui.Controls;
using evdania.Gui.Wpf.Properties;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    /// <summary>
    /// The generic argument types the base class's EvdaniaObjekt as AbflussParameterDO, so every
    /// property below reaches the entity's members without a cast.
    /// </summary>
    internal class AbflussparameterViewModel: ObjectsViewModelBase<AbflussParameterDO>
    {
        /// <summary>
        /// Returns a fixed help topic id, the same for every instance.
        /// </summary>
        public override string HelpId => EvdaniaHelpTopicId_HystemExtran.AbflussparameterDefinieren;

        #region Properties

        /// <summary>
        /// Stays null until FillStoffparameter first runs, which is why Cleanup guards against null
        /// before disposing rows.
        /// </summary>
        private ObservableCollection<AbflussparameterStoffRowViewModel> _stoffparameter;
        /// <summary>
        /// FillStoffparameter replaces the whole collection on each rebuild, so bound views get a
        /// new instance through SetProperty rather than item-level add and remove notifications.
        /// </summary>
        public ObservableCollection<AbflussparameterStoffRowViewModel> Stoffparameter
        {
            get => _stoffparameter;
            set => SetProperty(ref _stoffparameter, value);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Takes an untyped command parameter; ResetForStoff acts only when that parameter is an
        /// AbflussparameterStoffRowViewModel.
        /// </summary>
        public RelayCommand<object> ResetForStoffCommand { get; set; }

        public RelayCommand ResetAlleStoffeCommand { get; set; }

        /// <summary>
        /// All checks run inside the using block, so the interaction token is disposed on the early
        /// returns as well. A parameter of another type, or a row whose Entity is null, leaves
        /// everything untouched.
        /// </summary>
        private void ResetForStoff(object o)
        {
            // The log title joins three resource strings with single spaces, naming the dialog,
            // the substance and the reset action.
            var logTitle = $"{Resources.Abflussparameter} {Resources.Stoff} {Resources.Zuruecksetzen}";
            using (GetUserInteractionToken(logTitle))
            {
                if (!(o is AbflussparameterStoffRowViewModel selectedModel))
                    return;
                var entity = selectedModel.Entity;
                if (entity == null)
                    return;
                // Only the selected row's entity is reset; the other rows and the parameter set
                // itself are not touched here.
                entity.Reset();
            }

        }

        /// <summary>
        /// Resets at the level of the whole parameter set rather than one row. Like ResetForStoff,
        /// it runs under an interaction token and does nothing when EvdaniaObjekt is null.
        /// </summary>
        private void ResetAlleStoffe()
        {
            var logTitle = Resources.Abflussparameter + " " + Resources.AlleStoffeZuruecksetzen;
            using (GetUserInteractionToken(logTitle))
            {
                var model = EvdaniaObjekt;
                if (model == null)
                    return;

                // Called with no argument, unlike FillStoffparameter, which passes false to the
                // same method.
                model.ResetStoffgroesse();
            }
        }

        /// <summary>
        /// Computed from Typ on every read and holds no state. Bindings learn of a change only
        /// through OnEntityPropertyChanged, which raises this name when the entity reports a change
        /// to Typ.
        /// </summary>
        public bool IsUnbefestigt 
        {
            get { return EvdaniaObjekt.Typ == ETypFlaechenArt.Unbefestigt; }
        }

        /// <summary>
        /// Read from the dialog setting "HystemExperte" on every access. OnDialogSettingsChanged
        /// raises this name so the UI reads it again.
        /// </summary>
        public bool IsExpertenmodus
        {
            get { return GetSetting("HystemExperte"); }
        }
        /// <summary>
        /// Read from the dialog setting "Schneeschmelze" on every access and refreshed the same way
        /// as IsExpertenmodus.
        /// </summary>
        public bool IsSchneeeschmelzeVisible
        {
            get { return GetSetting("Schneeschmelze"); }
        }

        /// <inheritdoc />
        protected override void OnDialogSettingsChanged()
        {
            // The base handler runs first. The two setting-backed properties are then announced,
            // because their getters cache nothing and the UI would otherwise keep showing the old
            // values.
            base.OnDialogSettingsChanged();

            OnPropertyChanged(nameof(IsExpertenmodus));
            OnPropertyChanged(nameof(IsSchneeeschmelzeVisible));
        }

        /// <summary>
        /// The constructor points this view at the entity's ListRefs, and its filter admits only
        /// FlaecheDO items. When the view model is built without an object, Source stays unset and
        /// the view is empty.
        /// </summary>
        public System.Windows.Data.CollectionViewSource EingetragenBeiFlaechen
        {
            get;
        } = new System.Windows.Data.CollectionViewSource();

        /// <summary>
        /// This one collection instance is kept for the view model's lifetime.
        /// OnCustomActionsChanged clears and refills it in place, unlike Stoffparameter, which is
        /// replaced.
        /// </summary>
        public ObservableCollection<AbflussparameterSchneeschmelzeRowViewModel> SchneeschmelzeParameter
        { get; set; } = new ObservableCollection<AbflussparameterSchneeschmelzeRowViewModel>();

        #endregion


        /// <summary>
        /// The commands are created before the object check, so they exist even when no object is
        /// given. The ListRefs wiring happens only when an object is present.
        /// </summary>
        public AbflussparameterViewModel(EvdaniaSystem system, AbflussParameterDO evdaniaObjekt) : base(system, evdaniaObjekt)
        {
            ResetForStoffCommand = new RelayCommand<object>(ResetForStoff);
            ResetAlleStoffeCommand = new RelayCommand(ResetAlleStoffe);

            if (_evdaniaObjekt != null)
            {
                // The view shares the entity's list, so later additions and removals in ListRefs
                // appear in the filtered view.
                EingetragenBeiFlaechen.Source = evdaniaObjekt.ListRefs;
                // The filter runs once per item. Example: ListRefs holding a FlaecheDO and a
                // StoffgroesseParameterDO shows only the FlaecheDO.
                EingetragenBeiFlaechen.Filter += (_, args) =>
                {
                    args.Accepted = args.Item is FlaecheDO;
                };
                // Every change to ListRefs triggers a full rebuild of Stoffparameter. Cleanup
                // removes this handler, and the entity list would otherwise keep this view model
                // reachable.
                _evdaniaObjekt.ListRefs.CollectionChanged += OnCollectionChanged;
            }
        }


        /// <summary>
        /// Calls ResetStoffgroesse(false) on the entity before reading ListRefs, so the rows
        /// reflect the list as it stands after that call. It then wraps each
        /// StoffgroesseParameterDO in ListRefs in a row view model, in list order. Example:
        /// ListRefs [FlaecheDO, Stoff A, Stoff B] yields two rows, A then B, and the FlaecheDO is
        /// skipped. An empty ListRefs yields an empty collection, not null.
        /// </summary>
        private void FillStoffparameter()
        {
            EvdaniaObjekt.ResetStoffgroesse(false);
            var list = EvdaniaObjekt.ListRefs.Where(r => r is StoffgroesseParameterDO).Cast<StoffgroesseParameterDO>().Select(ent => new AbflussparameterStoffRowViewModel(ent)).ToList();
            Stoffparameter = new ObservableCollection<AbflussparameterStoffRowViewModel>(list);

            // Each new row gets the view model's current CustomActions. Rows from a later rebuild
            // pick up whatever value is current at that time.
            foreach (var item in Stoffparameter)
            {
                item.CustomActions = CustomActions;
            }
        }


        /// <summary>
        /// Ignores the event details. Adds, removes and resets alike trigger the same full rebuild.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            FillStoffparameter();
        }

        /// <summary>
        /// The base handler runs first. IsUnbefestigt is computed from Typ and has no setter of its
        /// own, so it is announced here whenever the entity reports a change to Typ.
        /// </summary>
        protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            if (e.PropertyName == nameof(AbflussParameterDO.Typ))
            {
                OnPropertyChanged(nameof(IsUnbefestigt));
            }
        }

        /// <summary>
        /// Both row lists are rebuilt so that every row carries the new CustomActions.
        /// Stoffparameter is replaced as a new collection, and SchneeschmelzeParameter is emptied
        /// and refilled.
        /// </summary>
        protected override void OnCustomActionsChanged()
        {
            base.OnCustomActionsChanged();

            FillStoffparameter();


            // Clearing first stops rows from the previous CustomActions from staying in the list.
            // Each Add afterwards raises its own collection change.
            SchneeschmelzeParameter.Clear();
            // Rows follow the order of Table_ab as returned by InitSnwoLists on the entity.
            foreach (var item in EvdaniaObjekt.InitSnwoLists().Table_ab)
            {
                var parameter = new AbflussparameterSchneeschmelzeRowViewModel(item);
                parameter.CustomActions = CustomActions;
                // These callbacks let a row's edit raise a property change for the entity's
                // ImperviousList or PlowableList. This matters because the row edits list contents
                // in place, and the list setters below compare by reference and would not notice.
                parameter.NotifyInperviousChangedAction = () => EvdaniaObjekt.NotifyPropertyChanged(nameof(EvdaniaObjekt.ImperviousList));
                parameter.NotifyPlowableChangedAction = () => EvdaniaObjekt.NotifyPropertyChanged(nameof(EvdaniaObjekt.PlowableList));
                SchneeschmelzeParameter.Add(parameter);
            }
        }


        /// <summary>
        /// Unsubscribes with the same null guard the constructor used when subscribing. It then
        /// disposes the rows that are current at that moment, falling back to an empty sequence
        /// when Stoffparameter was never filled.
        /// </summary>
        public override void Cleanup()
        {
            if (_evdaniaObjekt != null)
            {
                _evdaniaObjekt.ListRefs.CollectionChanged -= OnCollectionChanged;
            }

            foreach (var item in Stoffparameter ?? Enumerable.Empty<AbflussparameterStoffRowViewModel>())
            {
                item.Dispose();
            }

        }

        /// <summary>
        /// This property sets the pattern for all writable pass-throughs below. An equal value
        /// returns early and raises nothing. Otherwise the change is bracketed by
        /// NotifyPropertyChangeStarted and NotifyPropertyChangeFinished around the write and
        /// PropertyChanged. Doubles are compared with ==, so only an exactly equal value is
        /// skipped.
        /// </summary>
        public double AbflussbeiwertAnfangProzent
        {
            get => EvdaniaObjekt.AbflussbeiwertAnfangProzent;
            set
            {
                if (EvdaniaObjekt.AbflussbeiwertAnfangProzent == value)
                    return;
                NotifyPropertyChangeStarted(nameof(AbflussbeiwertAnfangProzent));
                EvdaniaObjekt.AbflussbeiwertAnfangProzent = value;
                OnPropertyChanged(nameof(AbflussbeiwertAnfangProzent));
                NotifyPropertyChangeFinished(nameof(AbflussbeiwertAnfangProzent));
            }
        }

        /// <summary>
        /// This int percent property sits beside the double WatershedFraction further down, and
        /// both read and write the entity. Any conversion between the two happens in the entity.
        /// This setter raises only its own name.
        /// </summary>
        public int WatershedFractionProzent
        {
            get => EvdaniaObjekt.WatershedFractionProzent;
            set
            {
                if (EvdaniaObjekt.WatershedFractionProzent == value)
                    return;
                NotifyPropertyChangeStarted(nameof(WatershedFractionProzent));
                EvdaniaObjekt.WatershedFractionProzent = value;
                OnPropertyChanged(nameof(WatershedFractionProzent));
                NotifyPropertyChangeFinished(nameof(WatershedFractionProzent));
            }
        }

        /// <summary>
        /// Percent counterpart of PlowableFraction and follows the same pattern. Only this name is
        /// raised here.
        /// </summary>
        public int PlowableFractionProzent
        {
            get => EvdaniaObjekt.PlowableFractionProzent;
            set
            {
                if (EvdaniaObjekt.PlowableFractionProzent == value)
                    return;
                NotifyPropertyChangeStarted(nameof(PlowableFractionProzent));
                EvdaniaObjekt.PlowableFractionProzent = value;
                OnPropertyChanged(nameof(PlowableFractionProzent));
                NotifyPropertyChangeFinished(nameof(PlowableFractionProzent));
            }
        }

        /// <summary>
        /// Percent counterpart of ImperviousFraction. Only this name is raised here.
        /// </summary>
        public int ImperviousFractionProzent
        {
            get => EvdaniaObjekt.ImperviousFractionProzent;
            set
            {
                if (EvdaniaObjekt.ImperviousFractionProzent == value)
                    return;
                NotifyPropertyChangeStarted(nameof(ImperviousFractionProzent));
                EvdaniaObjekt.ImperviousFractionProzent = value;
                OnPropertyChanged(nameof(ImperviousFractionProzent));
                NotifyPropertyChangeFinished(nameof(ImperviousFractionProzent));
            }
        }

        /// <summary>
        /// Percent counterpart of MeltFraction. Only this name is raised here.
        /// </summary>
        public int MeltFractionProzent
        {
            get => EvdaniaObjekt.MeltFractionProzent;
            set
            {
                if (EvdaniaObjekt.MeltFractionProzent == value)
                    return;
                NotifyPropertyChangeStarted(nameof(MeltFractionProzent));
                EvdaniaObjekt.MeltFractionProzent = value;
                OnPropertyChanged(nameof(MeltFractionProzent));
                NotifyPropertyChangeFinished(nameof(MeltFractionProzent));
            }
        }

        /// <summary>
        /// Double percent counterpart of AbflussbeiwertEnde. The two are separate entity members,
        /// and each setter raises only its own name.
        /// </summary>
        public double AbflussbeiwertEndeProzent
        {
            get => EvdaniaObjekt.AbflussbeiwertEndeProzent;
            set
            {
                if (EvdaniaObjekt.AbflussbeiwertEndeProzent == value)
                    return;
                NotifyPropertyChangeStarted(nameof(AbflussbeiwertEndeProzent));
                EvdaniaObjekt.AbflussbeiwertEndeProzent = value;
                OnPropertyChanged(nameof(AbflussbeiwertEndeProzent));
                NotifyPropertyChangeFinished(nameof(AbflussbeiwertEndeProzent));
            }
        }

        /// <summary>
        /// Percent form of MuldenauffuellgradStart and follows the same setter pattern.
        /// </summary>
        public double MuldenauffuellgradStartProzent
        {
            get => EvdaniaObjekt.MuldenauffuellgradStartProzent;
            set
            {
                if (EvdaniaObjekt.MuldenauffuellgradStartProzent == value)
                    return;
                NotifyPropertyChangeStarted(nameof(MuldenauffuellgradStartProzent));
                EvdaniaObjekt.MuldenauffuellgradStartProzent = value;
                OnPropertyChanged(nameof(MuldenauffuellgradStartProzent));
                NotifyPropertyChangeFinished(nameof(MuldenauffuellgradStartProzent));
            }
        }

        /// <summary>
        /// Read-only. This class raises no change for it, so bindings refresh only if the entity's
        /// own notifications reach the UI.
        /// </summary>
        public double Dauerverlust => EvdaniaObjekt.Dauerverlust;

        /// <summary>
        /// Non-percent counterpart of AbflussbeiwertAnfangProzent. Writing one does not raise the
        /// other's name here.
        /// </summary>
        public double AbflussbeiwertAnfang
        {
            get => EvdaniaObjekt.AbflussbeiwertAnfang;
            set
            {
                if (EvdaniaObjekt.AbflussbeiwertAnfang == value)
                    return;
                NotifyPropertyChangeStarted(nameof(AbflussbeiwertAnfang));
                EvdaniaObjekt.AbflussbeiwertAnfang = value;
                OnPropertyChanged(nameof(AbflussbeiwertAnfang));
                NotifyPropertyChangeFinished(nameof(AbflussbeiwertAnfang));
            }
        }

        public double AbflussbeiwertEnde
        {
            get => EvdaniaObjekt.AbflussbeiwertEnde;
            set
            {
                if (EvdaniaObjekt.AbflussbeiwertEnde == value)
                    return;
                NotifyPropertyChangeStarted(nameof(AbflussbeiwertEnde));
                EvdaniaObjekt.AbflussbeiwertEnde = value;
                OnPropertyChanged(nameof(AbflussbeiwertEnde));
                NotifyPropertyChangeFinished(nameof(AbflussbeiwertEnde));
            }
        }

        public double Muldenverlust
        {
            get => EvdaniaObjekt.Muldenverlust;
            set
            {
                if (EvdaniaObjekt.Muldenverlust == value)
                    return;
                NotifyPropertyChangeStarted(nameof(Muldenverlust));
                EvdaniaObjekt.Muldenverlust = value;
                OnPropertyChanged(nameof(Muldenverlust));
                NotifyPropertyChangeFinished(nameof(Muldenverlust));
            }
        }

        public double Benetzungsverlust
        {
            get => EvdaniaObjekt.Benetzungsverlust;
            set
            {
                if (EvdaniaObjekt.Benetzungsverlust == value)
                    return;
                NotifyPropertyChangeStarted(nameof(Benetzungsverlust));
                EvdaniaObjekt.Benetzungsverlust = value;
                OnPropertyChanged(nameof(Benetzungsverlust));
                NotifyPropertyChangeFinished(nameof(Benetzungsverlust));
            }
        }

        /// <summary>
        /// Boolean flag, compared by value like the numeric properties.
        /// </summary>
        public bool SpeicherkonstanteKonstant
        {
            get => EvdaniaObjekt.SpeicherkonstanteKonstant;
            set
            {
                if (EvdaniaObjekt.SpeicherkonstanteKonstant == value)
                    return;
                NotifyPropertyChangeStarted(nameof(SpeicherkonstanteKonstant));
                EvdaniaObjekt.SpeicherkonstanteKonstant = value;
                OnPropertyChanged(nameof(SpeicherkonstanteKonstant));
                NotifyPropertyChangeFinished(nameof(SpeicherkonstanteKonstant));
            }
        }

        /// <summary>
        /// First of the storage-constant group, together with SpeicherkonstanteMin and
        /// SpeicherkonstanteMax. The members with suffix 2 further down form a parallel second
        /// group.
        /// </summary>
        public double CharakteristischeRegenspende
        {
            get => EvdaniaObjekt.CharakteristischeRegenspende;
            set
            {
                if (EvdaniaObjekt.CharakteristischeRegenspende == value)
                    return;
                NotifyPropertyChangeStarted(nameof(CharakteristischeRegenspende));
                EvdaniaObjekt.CharakteristischeRegenspende = value;
                OnPropertyChanged(nameof(CharakteristischeRegenspende));
                NotifyPropertyChangeFinished(nameof(CharakteristischeRegenspende));
            }
        }

        public double SpeicherkonstanteMin
        {
            get => EvdaniaObjekt.SpeicherkonstanteMin;
            set
            {
                if (EvdaniaObjekt.SpeicherkonstanteMin == value)
                    return;
                NotifyPropertyChangeStarted(nameof(SpeicherkonstanteMin));
                EvdaniaObjekt.SpeicherkonstanteMin = value;
                OnPropertyChanged(nameof(SpeicherkonstanteMin));
                NotifyPropertyChangeFinished(nameof(SpeicherkonstanteMin));
            }
        }

        public double SpeicherkonstanteMax
        {
            get => EvdaniaObjekt.SpeicherkonstanteMax;
            set
            {
                if (EvdaniaObjekt.SpeicherkonstanteMax == value)
                    return;
                NotifyPropertyChangeStarted(nameof(SpeicherkonstanteMax));
                EvdaniaObjekt.SpeicherkonstanteMax = value;
                OnPropertyChanged(nameof(SpeicherkonstanteMax));
                NotifyPropertyChangeFinished(nameof(SpeicherkonstanteMax));
            }
        }

        /// <summary>
        /// Start of the second group. It maps one to one onto the entity members with suffix 2,
        /// with the same setter pattern.
        /// </summary>
        public bool SpeicherkonstanteKonstant2
        {
            get => EvdaniaObjekt.SpeicherkonstanteKonstant2;
            set
            {
                if (EvdaniaObjekt.SpeicherkonstanteKonstant2 == value)
                    return;
                NotifyPropertyChangeStarted(nameof(SpeicherkonstanteKonstant2));
                EvdaniaObjekt.SpeicherkonstanteKonstant2 = value;
                OnPropertyChanged(nameof(SpeicherkonstanteKonstant2));
                NotifyPropertyChangeFinished(nameof(SpeicherkonstanteKonstant2));
            }
        }

        public double CharakteristischeRegenspende2
        {
            get => EvdaniaObjekt.CharakteristischeRegenspende2;
            set
            {
                if (EvdaniaObjekt.CharakteristischeRegenspende2 == value)
                    return;
                NotifyPropertyChangeStarted(nameof(CharakteristischeRegenspende2));
                EvdaniaObjekt.CharakteristischeRegenspende2 = value;
                OnPropertyChanged(nameof(CharakteristischeRegenspende2));
                NotifyPropertyChangeFinished(nameof(CharakteristischeRegenspende2));
            }
        }

        public double SpeicherkonstanteMin2
        {
            get => EvdaniaObjekt.SpeicherkonstanteMin2;
            set
            {
                if (EvdaniaObjekt.SpeicherkonstanteMin2 == value)
                    return;
                NotifyPropertyChangeStarted(nameof(SpeicherkonstanteMin2));
                EvdaniaObjekt.SpeicherkonstanteMin2 = value;
                OnPropertyChanged(nameof(SpeicherkonstanteMin2));
                NotifyPropertyChangeFinished(nameof(SpeicherkonstanteMin2));
            }
        }

        public double SpeicherkonstanteMax2
        {
            get => EvdaniaObjekt.SpeicherkonstanteMax2;
            set
            {
                if (EvdaniaObjekt.SpeicherkonstanteMax2 == value)
                    return;
                NotifyPropertyChangeStarted(nameof(SpeicherkonstanteMax2));
                EvdaniaObjekt.SpeicherkonstanteMax2 = value;
                OnPropertyChanged(nameof(SpeicherkonstanteMax2));
                NotifyPropertyChangeFinished(nameof(SpeicherkonstanteMax2));
            }
        }

        public double BenetzungSpeicherStart
        {
            get => EvdaniaObjekt.BenetzungSpeicherStart;
            set
            {
                if (EvdaniaObjekt.BenetzungSpeicherStart == value)
                    return;
                NotifyPropertyChangeStarted(nameof(BenetzungSpeicherStart));
                EvdaniaObjekt.BenetzungSpeicherStart = value;
                OnPropertyChanged(nameof(BenetzungSpeicherStart));
                NotifyPropertyChangeFinished(nameof(BenetzungSpeicherStart));
            }
        }

        public double MuldenauffuellgradStart
        {
            get => EvdaniaObjekt.MuldenauffuellgradStart;
            set
            {
                if (EvdaniaObjekt.MuldenauffuellgradStart == value)
                    return;
                NotifyPropertyChangeStarted(nameof(MuldenauffuellgradStart));
                EvdaniaObjekt.MuldenauffuellgradStart = value;
                OnPropertyChanged(nameof(MuldenauffuellgradStart));
                NotifyPropertyChangeFinished(nameof(MuldenauffuellgradStart));
            }
        }

        /// <summary>
        /// Setting Typ here raises only Typ. IsUnbefestigt follows later, through
        /// OnEntityPropertyChanged, if the entity reports the change.
        /// </summary>
        public ETypFlaechenArt Typ
        {
            get => EvdaniaObjekt.Typ;
            set
            {
                if (EvdaniaObjekt.Typ == value)
                    return;
                NotifyPropertyChangeStarted(nameof(Typ));
                EvdaniaObjekt.Typ = value;
                OnPropertyChanged(nameof(Typ));
                NotifyPropertyChangeFinished(nameof(Typ));
            }
        }

        /// <summary>
        /// String comparison with == compares contents, so assigning an equal string held by a
        /// different instance is skipped.
        /// </summary>
        public string Bodenklasse
        {
            get => EvdaniaObjekt.Bodenklasse;
            set
            {
                if (EvdaniaObjekt.Bodenklasse == value)
                    return;
                NotifyPropertyChangeStarted(nameof(Bodenklasse));
                EvdaniaObjekt.Bodenklasse = value;
                OnPropertyChanged(nameof(Bodenklasse));
                NotifyPropertyChangeFinished(nameof(Bodenklasse));
            }
        }

        /// <summary>
        /// Compared with ReferenceEquals, so a different BodenklasseDO instance is always written,
        /// even one that would compare as equal.
        /// </summary>
        public BodenklasseDO BodenklasseRef
        {
            get => EvdaniaObjekt.BodenklasseRef;
            set
            {
                if (ReferenceEquals(EvdaniaObjekt.BodenklasseRef, value))
                    return;
                NotifyPropertyChangeStarted(nameof(BodenklasseRef));
                EvdaniaObjekt.BodenklasseRef = value;
                OnPropertyChanged(nameof(BodenklasseRef));
                NotifyPropertyChangeFinished(nameof(BodenklasseRef));
            }
        }

        public bool JahresgangVerluste
        {
            get => EvdaniaObjekt.JahresgangVerluste;
            set
            {
                if (EvdaniaObjekt.JahresgangVerluste == value)
                    return;
                NotifyPropertyChangeStarted(nameof(JahresgangVerluste));
                EvdaniaObjekt.JahresgangVerluste = value;
                OnPropertyChanged(nameof(JahresgangVerluste));
                NotifyPropertyChangeFinished(nameof(JahresgangVerluste));
            }
        }

        public string Verdunstung
        {
            get => EvdaniaObjekt.Verdunstung;
            set
            {
                if (EvdaniaObjekt.Verdunstung == value)
                    return;
                NotifyPropertyChangeStarted(nameof(Verdunstung));
                EvdaniaObjekt.Verdunstung = value;
                OnPropertyChanged(nameof(Verdunstung));
                NotifyPropertyChangeFinished(nameof(Verdunstung));
            }
        }

        /// <summary>
        /// Lifted nullable comparison: null to null is skipped, while null to 5.0 or 5.0 to null
        /// writes and notifies.
        /// </summary>
        public double? Bemessungsregenspende
        {
            get => EvdaniaObjekt.Bemessungsregenspende;
            set
            {
                if (EvdaniaObjekt.Bemessungsregenspende == value)
                    return;
                NotifyPropertyChangeStarted(nameof(Bemessungsregenspende));
                EvdaniaObjekt.Bemessungsregenspende = value;
                OnPropertyChanged(nameof(Bemessungsregenspende));
                NotifyPropertyChangeFinished(nameof(Bemessungsregenspende));
            }
        }

        public double PlowableFraction
        {
            get => EvdaniaObjekt.PlowableFraction;
            set
            {
                if (EvdaniaObjekt.PlowableFraction == value)
                    return;
                NotifyPropertyChangeStarted(nameof(PlowableFraction));
                EvdaniaObjekt.PlowableFraction = value;
                OnPropertyChanged(nameof(PlowableFraction));
                NotifyPropertyChangeFinished(nameof(PlowableFraction));
            }
        }

        public double DepthSnowRemoval
        {
            get => EvdaniaObjekt.DepthSnowRemoval;
            set
            {
                if (EvdaniaObjekt.DepthSnowRemoval == value)
                    return;
                NotifyPropertyChangeStarted(nameof(DepthSnowRemoval));
                EvdaniaObjekt.DepthSnowRemoval = value;
                OnPropertyChanged(nameof(DepthSnowRemoval));
                NotifyPropertyChangeFinished(nameof(DepthSnowRemoval));
            }
        }

        public double WatershedFraction
        {
            get => EvdaniaObjekt.WatershedFraction;
            set
            {
                if (EvdaniaObjekt.WatershedFraction == value)
                    return;
                NotifyPropertyChangeStarted(nameof(WatershedFraction));
                EvdaniaObjekt.WatershedFraction = value;
                OnPropertyChanged(nameof(WatershedFraction));
                NotifyPropertyChangeFinished(nameof(WatershedFraction));
            }
        }

        public double ImperviousFraction
        {
            get => EvdaniaObjekt.ImperviousFraction;
            set
            {
                if (EvdaniaObjekt.ImperviousFraction == value)
                    return;
                NotifyPropertyChangeStarted(nameof(ImperviousFraction));
                EvdaniaObjekt.ImperviousFraction = value;
                OnPropertyChanged(nameof(ImperviousFraction));
                NotifyPropertyChangeFinished(nameof(ImperviousFraction));
            }
        }

        public double MeltFraction
        {
            get => EvdaniaObjekt.MeltFraction;
            set
            {
                if (EvdaniaObjekt.MeltFraction == value)
                    return;
                NotifyPropertyChangeStarted(nameof(MeltFraction));
                EvdaniaObjekt.MeltFraction = value;
                OnPropertyChanged(nameof(MeltFraction));
                NotifyPropertyChangeFinished(nameof(MeltFraction));
            }
        }

        /// <summary>
        /// Compared by reference. Changing the current list in place and assigning it back is a
        /// no-op, so a new list instance is needed to raise PlowableList here. The row callbacks
        /// cover in-place edits.
        /// </summary>
        public List<double> PlowableList
        {
            get => EvdaniaObjekt.PlowableList;
            set
            {
                if (ReferenceEquals(EvdaniaObjekt.PlowableList, value))
                    return;
                NotifyPropertyChangeStarted(nameof(PlowableList));
                EvdaniaObjekt.PlowableList = value;
                OnPropertyChanged(nameof(PlowableList));
                NotifyPropertyChangeFinished(nameof(PlowableList));
            }
        }

        /// <summary>
        /// Same reference rule as PlowableList. In-place edits from the snow rows are announced
        /// through NotifyPropertyChanged on the entity instead.
        /// </summary>
        public List<double> ImperviousList
        {
            get => EvdaniaObjekt.ImperviousList;
            set
            {
                if (ReferenceEquals(EvdaniaObjekt.ImperviousList, value))
                    return;
                NotifyPropertyChangeStarted(nameof(ImperviousList));
                EvdaniaObjekt.ImperviousList = value;
                OnPropertyChanged(nameof(ImperviousList));
                NotifyPropertyChangeFinished(nameof(ImperviousList));
            }
        }

        /// <summary>
        /// Same reference rule as PlowableList. No row callback is wired for this list in
        /// OnCustomActionsChanged.
        /// </summary>
        public List<double> PerviousList
        {
            get => EvdaniaObjekt.PerviousList;
            set
            {
                if (ReferenceEquals(EvdaniaObjekt.PerviousList, value))
                    return;
                NotifyPropertyChangeStarted(nameof(PerviousList));
                EvdaniaObjekt.PerviousList = value;
                OnPropertyChanged(nameof(PerviousList));
                NotifyPropertyChangeFinished(nameof(PerviousList));
            }
        }

        /// <summary>
        /// String list, compared by reference like the numeric lists.
        /// </summary>
        public List<string> InfoList
        {
            get => EvdaniaObjekt.InfoList;
            set
            {
                if (ReferenceEquals(EvdaniaObjekt.InfoList, value))
                    return;
                NotifyPropertyChangeStarted(nameof(InfoList));
                EvdaniaObjekt.InfoList = value;
                OnPropertyChanged(nameof(InfoList));
                NotifyPropertyChangeFinished(nameof(InfoList));
            }
        }

        /// <summary>
        /// Nullable int compared with lifted ==, so null and a value count as different.
        /// </summary>
        public int? Color
        {
            get => EvdaniaObjekt.Color;
            set
            {
                if (EvdaniaObjekt.Color == value)
                    return;
                NotifyPropertyChangeStarted(nameof(Color));
                EvdaniaObjekt.Color = value;
                OnPropertyChanged(nameof(Color));
                NotifyPropertyChangeFinished(nameof(Color));
            }
        }

        /// <summary>
        /// Read-only, taken from the entity. Setting Color or ColorIndex here does not raise
        /// DisplayColor.
        /// </summary>
        public System.Drawing.Color? DisplayColor => EvdaniaObjekt.DisplayColor;

        public short? ColorIndex
        {
            get => EvdaniaObjekt.ColorIndex;
            set
            {
                if (EvdaniaObjekt.ColorIndex == value)
                    return;
                NotifyPropertyChangeStarted(nameof(ColorIndex));
                EvdaniaObjekt.ColorIndex = value;
                OnPropertyChanged(nameof(ColorIndex));
                NotifyPropertyChangeFinished(nameof(ColorIndex));
            }
        }

        public bool Visible
        {
            get => EvdaniaObjekt.Visible;
            set
            {
                if (EvdaniaObjekt.Visible == value)
                    return;
                NotifyPropertyChangeStarted(nameof(Visible));
                EvdaniaObjekt.Visible = value;
                OnPropertyChanged(nameof(Visible));
                NotifyPropertyChangeFinished(nameof(Visible));
            }
        }

        public string ColorLayerName
        {
            get => EvdaniaObjekt.ColorLayerName;
            set
            {
                if (EvdaniaObjekt.ColorLayerName == value)
                    return;
                NotifyPropertyChangeStarted(nameof(ColorLayerName));
                EvdaniaObjekt.ColorLayerName = value;
                OnPropertyChanged(nameof(ColorLayerName));
                NotifyPropertyChangeFinished(nameof(ColorLayerName));
            }
        }

        /// <summary>
        /// DateTime equality compares ticks only, so two values with the same ticks but a different
        /// Kind are treated as equal and skipped.
        /// </summary>
        public System.DateTime LastModified
        {
            get => EvdaniaObjekt.LastModified;
            set
            {
                if (EvdaniaObjekt.LastModified == value)
                    return;
                NotifyPropertyChangeStarted(nameof(LastModified));
                EvdaniaObjekt.LastModified = value;
                OnPropertyChanged(nameof(LastModified));
                NotifyPropertyChangeFinished(nameof(LastModified));
            }
        }

        /// <summary>
        /// Read-only record state taken from the entity. No change notification is raised here.
        /// </summary>
        public BaseEntity.ERecordState StateModelDB => EvdaniaObjekt.StateModelDB;

        public string Objektart => EvdaniaObjekt.Objektart;

        /// <summary>
        /// Delegate == compares invocation lists, so assigning a new delegate built from the same
        /// method and target is skipped.
        /// </summary>
        public AcceptPendingChangeHandler PendingChange
        {
            get => EvdaniaObjekt.PendingChange;
            set
            {
                if (EvdaniaObjekt.PendingChange == value)
                    return;
                NotifyPropertyChangeStarted(nameof(PendingChange));
                EvdaniaObjekt.PendingChange = value;
                OnPropertyChanged(nameof(PendingChange));
                NotifyPropertyChangeFinished(nameof(PendingChange));
            }
        }
    }

}
