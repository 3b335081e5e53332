/*
 * Collects which node kinds of an ExtranSystem to consider and a height range for a dialog working
 * on node terrain heights. Seven Do flags pick node kinds, and the class listens to its own
 * PropertyChanged to keep the overall shaft flag in step with the three sewer-type flags.
 * GefilterteKnoten turns either the chosen group or the flags into a node list, which the min and
 * max commands scan for terrain heights to fill MinHoehe and MaxHoehe. OK and Cancel record a
 * WinForms DialogResult and call the Close action, which the host must assign beforehand.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;

using DialogResult = System.Windows.Forms.DialogResult;

using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;

using Evdania.Gips.UI.Properties;

namespace Evdania.Gips.UI.ViewModels
{
    public class HoehenmodellAusKnotenViewModel : INotifyPropertyChanged
    {
        private bool _doSchaechte;
        private bool _doMW;
        private bool _doSW;
        private bool _doRW;
        private bool _doSpeicherschaechte;
        private bool _doVersickerungselemente;
        private bool _doAuslassschaechte;

        /// <summary>
        /// Plain auto-property without notification; it is read only when a min or max command
        /// runs.
        /// </summary>
        public bool IgnoreZero { get; set; }

        private double _minHoehe;
        private double _maxHoehe;

        private ExtranSystem _extranSystem;

        #region PropertyChangedEvents

        /// <summary>
        /// These setters raise PropertyChanged on every write, even when the value is unchanged, so
        /// each write passes through HoehenmodellAusKnoten_PropertyChanged.
        /// </summary>
        public bool DoSchaechte
        {
            get { return _doSchaechte; }
            set
            {
                _doSchaechte = value;
                OnPropertyChanged(nameof(DoSchaechte));
            }
        }

        public bool DoMW
        {
            get { return _doMW; }
            set
            {
                _doMW = value;
                OnPropertyChanged(nameof(DoMW));
            }
        }

        public bool DoSW
        {
            get { return _doSW; }
            set
            {
                _doSW = value;
                OnPropertyChanged(nameof(DoSW));
            }
        }

        public bool DoRW
        {
            get { return _doRW; }
            set
            {
                _doRW = value;
                OnPropertyChanged(nameof(DoRW));
            }
        }

        public bool DoSpeicherschaechte
        {
            get { return _doSpeicherschaechte; }
            set
            {
                _doSpeicherschaechte = value;
                OnPropertyChanged(nameof(DoSpeicherschaechte));
            }
        }

        public bool DoVersickerungselemente
        {
            get { return _doVersickerungselemente; }
            set
            {
                _doVersickerungselemente = value;
                OnPropertyChanged(nameof(DoVersickerungselemente));
            }
        }

        public bool DoAuslassschaechte
        {
            get { return _doAuslassschaechte; }
            set
            {
                _doAuslassschaechte = value;
                OnPropertyChanged(nameof(DoAuslassschaechte));
            }
        }

        public double MinHoehe
        {
            get { return _minHoehe; }
            set
            {
                _minHoehe = value;
                OnPropertyChanged(nameof(MinHoehe));
            }
        }

        public double MaxHoehe
        {
            get { return _maxHoehe; }
            set
            {
                _maxHoehe = value;
                OnPropertyChanged(nameof(MaxHoehe));
            }
        }

        #endregion PropertyChangedEvents

        /// <summary>
        /// Not notified on change; the placeholder is filled with the height reference of the
        /// system passed to the constructor.
        /// </summary>
        public string CheckboxIngoreZeroText
        {
            get { return string.Format(Resources.HoehenmodellAusKnoten_IgnoreZero, Hoehenbezugssystem); }
        }

        /// <summary>
        /// Gibt die Knoten an, die auf Basis der aktuell eingestellten Optionen betrachtet werden.
        /// </summary>
        public IEnumerable<KnotenDO> GefilterteKnoten
        {
            get
            {
                // A new list is built on each read, so callers always get the nodes for the
                // current flags or group.
                var zuUntersuchendeKnoten = new List<KnotenDO>();

                //Ist ein Datenobjekt benannt, haben wir schon eine Gruppe und alle Auswahlmöglichkeiten sind gesperrt
                if (Gruppenzugehoerigkeit != null)
                {
                    // A chosen group takes precedence: the flags are ignored and only the group's
                    // elements that are KnotenDO are returned.
                    zuUntersuchendeKnoten.AddRange(Gruppenzugehoerigkeit.GetElementListe().OfType<KnotenDO>().Select(element => element));
                }
                else
                {
                    // DoSchaechte is not read here; shafts enter only through the three sewer-type
                    // flags, which DoSchaechte sets together. With no flag set and no group
                    // chosen, the list is empty.
                    if (DoMW)
                        zuUntersuchendeKnoten.AddRange(_extranSystem.GetList<SchachtDO>().Where(s => s.Kanalart == EKanalart.Mischwasser).ToList()); //ist kombiniert mit Schachtflag. Macht demnach Sinn, den Schachtflag auch zu testen, um später, ohne diese Anpassung hier, noch freie Schächte untersuchen zu können

                    if (DoSW)
                        zuUntersuchendeKnoten.AddRange(_extranSystem.GetList<SchachtDO>().Where(s => s.Kanalart == EKanalart.Schmutzwasser).ToList());

                    if (DoRW)
                        zuUntersuchendeKnoten.AddRange(_extranSystem.GetList<SchachtDO>().Where(s => s.Kanalart == EKanalart.Regenwasser).ToList());

                    if (DoAuslassschaechte)
                        zuUntersuchendeKnoten.AddRange(_extranSystem.GetList<AuslassDO>());

                    if (DoSpeicherschaechte)
                        zuUntersuchendeKnoten.AddRange(_extranSystem.GetList<SpeicherschachtDO>());

                    if (DoVersickerungselemente)
                        zuUntersuchendeKnoten.AddRange(_extranSystem.GetList<VersickerungselementDO>());
                }

                return zuUntersuchendeKnoten;
            }
        }

        /// <summary>
        /// Needs a non-null ExtranSystem, as does the constructor through FillGroups.
        /// </summary>
        public string Hoehenbezugssystem
        {
            get { return _extranSystem.HoehenbezugssystemDisplay; }
        }

        // Commands - Button actions
        public ICommand SetMinHoeheCommand { get; }

        public ICommand SetMaxHoeheCommand { get; }

        public ICommand OkCommand { get; }

        public ICommand CancelCommand { get; }

        public ICommand HelpCommand { get; }

        // Actions
        public Action Close { get; internal set; }

        public DialogResult DialogResult { get; private set; }

        public ComboBoxItem AusgewaehlteGruppe { get; set; }

        public ObservableCollection<ComboBoxItem> Gruppen { get; } = new ObservableCollection<ComboBoxItem>();

        // CONSTRUCTOR

        public HoehenmodellAusKnotenViewModel(ExtranSystem extranSystem)
        {
            _extranSystem = extranSystem;
            // OK pairs CanExecuteOk with Ok, so its availability follows the node-kind flags.
            SetMinHoeheCommand = new RelayCommand(_ => CalcMinHoehe());
            SetMaxHoeheCommand = new RelayCommand(_ => CalcMaxHoehe());
            OkCommand = new RelayCommand(_ => CanExecuteOk(), _ => Ok());
            CancelCommand = new RelayCommand(_ => Cancel());
            HelpCommand = new RelayCommand(_ => Help());
            FillGroups();

            // Subscribing to its own event makes every property change, whether from bindings or
            // from code, pass through the handler below.
            PropertyChanged += HoehenmodellAusKnoten_PropertyChanged;
        }

        public GruppeDO Gruppenzugehoerigkeit
        {
            get
            {
                // The blank first combo item has a null Tag, so choosing it also yields null and
                // the flags decide again.
                if (AusgewaehlteGruppe == null)
                    return null;

                return AusgewaehlteGruppe.Tag as GruppeDO;
            }
        }

        #region PropertyChangedEvents-Behandlung

        private bool _propertyChanging;

        /// <summary>
        /// Fängt die PropertyChanged-Events der Property der Klasse ab, um eine gewisse Reihenfolge bei der Behandlung
        /// der Flags für die Knotenarten zu erzeugen
        /// </summary>
        private void HoehenmodellAusKnoten_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The guard stops re-entry, because the setters called below raise PropertyChanged
            // again. Example: unchecking DoRW raises DoRW; the handler sets DoSchaechte false,
            // whose event returns here at once; then the four events are re-raised.
            if (_propertyChanging) return;

            _propertyChanging = true;

            // Only the four shaft flags have cases; any other property skips the switch and still
            // reaches the re-raise below, so e.g. a MinHoehe change also refreshes the checkboxes.
            switch (e.PropertyName)
            {
                case nameof(DoSchaechte):
                    // Checking or unchecking the overall shaft flag copies its value to all three
                    // sewer types; checking a single type never sets DoSchaechte back to true.
                    DoMW = DoSchaechte;
                    DoRW = DoSchaechte;
                    DoSW = DoSchaechte;
                    break;

                case nameof(DoRW):
                    if (!DoRW)
                        DoSchaechte = false;
                    break;

                case nameof(DoSW):
                    if (!DoSW)
                        DoSchaechte = false;
                    break;

                case nameof(DoMW):
                    if (!DoMW)
                        DoSchaechte = false;
                    break;
            }

            //Sicherheitshalber erzwingen wir die PropertyChange-Events der betroffenen Checkboxen
            OnPropertyChanged(nameof(DoSchaechte));
            OnPropertyChanged(nameof(DoRW));
            OnPropertyChanged(nameof(DoSW));
            OnPropertyChanged(nameof(DoMW));

            _propertyChanging = false;
        }

        #endregion PropertyChangedEvents-Behandlung

        #region Groups

        private void FillGroups()
        {
            var allGroups = _extranSystem.GetList<GruppeDO>();

            // The blank entry with a null Tag lets the user pick "no group", which makes
            // Gruppenzugehoerigkeit null.
            Gruppen.Add(new ComboBoxItem { Name = "", Content = "", Tag = null });

            foreach (var group in allGroups)
            {
                var groupItem = new ComboBoxItem { Content = group.Name, Tag = group };
                Gruppen.Add(groupItem);
            }
        }
        #endregion

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Implementation of INotifyPropertyChanged

        #region Dialog actions

        private void CalcMinHoehe()
        {
            // With IgnoreZero, heights whose magnitude is below 0.0005 count as zero and are
            // skipped, so 0.0004 is dropped and -0.001 kept. Nodes without a height are always
            // skipped.
            var knotenMitHoehen = IgnoreZero
                ? GefilterteKnoten.Where(k => k.Gelaendehoehe0.HasValue && Math.Abs(k.Gelaendehoehe0.Value) >= 0.0005)
                : GefilterteKnoten.Where(k => k.Gelaendehoehe0.HasValue);

            // On an empty result the message is shown and MinHoehe keeps its previous value, since
            // Min on an empty sequence would throw.
            if (!knotenMitHoehen.Any())
            {
                MessageBox.Show(Resources.HoehenmodellAusKnoten_MeldungLeereErgebnismenge);
                return;
            }

            MinHoehe = knotenMitHoehen.Min(k => k.Gelaendehoehe0.Value);
        }

        private void CalcMaxHoehe()
        {
            // Same filter as CalcMinHoehe; the two must stay in step so both bounds come from the
            // same node set.
            var knotenMitHoehen = IgnoreZero
                ? GefilterteKnoten.Where(k => k.Gelaendehoehe0.HasValue && Math.Abs(k.Gelaendehoehe0.Value) >= 0.0005)
                : GefilterteKnoten.Where(k => k.Gelaendehoehe0.HasValue);

            if (!knotenMitHoehen.Any())
            {
                MessageBox.Show(Resources.HoehenmodellAusKnoten_MeldungLeereErgebnismenge);
                return;
            }

            MaxHoehe = knotenMitHoehen.Max(k => k.Gelaendehoehe0.Value);
        }

        private void Ok()
        {
            // DialogResult is set before Close so the host can read it once the window is gone;
            // Close must have been assigned, because invoking a null delegate throws a
            // NullReferenceException.
            DialogResult = DialogResult.OK;
            Close();
        }

        private bool CanExecuteOk()
        {
            // DoSchaechte need not be listed, since it only sets the three sewer-type flags that
            // are checked here.
            return DoMW || DoSW || DoRW || DoSpeicherschaechte || DoVersickerungselemente || DoAuslassschaechte;
        }

        private void Cancel()
        {
            // Records Cancel for the host and closes through the same Close action as OK.
            DialogResult = DialogResult.Cancel; ;
            Close();
        }

        private void Help()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsHoehenmodellAusKnoten);
        }
        #endregion
    }
}
