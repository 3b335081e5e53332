/*
 * Keeps an editable grid of storage-table rows (relative height, absolute height, surface, volume)
 * in step with the abstract SpeicherbauwerkTabelle list of height/surface pairs, in both
 * directions. Row edits and added rows are written back into a fresh sorted table, while Tabelle
 * changes reported by the entity rebuild the rows unless _isSettingTabelle shows the view model is
 * the writer. Relative and absolute heights are linked through the entity's Sohlhoehe0, and each
 * row's volume is asked from an ExtranSimulationManager. The table can also be copied to and
 * pasted from the clipboard as header-led tab-separated text, or generated from a target volume.
 */
using Evdania.Basestructures;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;
using evdania.Gui.Wpf.Properties;
using evdania.Gui.Wpf.Util;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    internal abstract class SpeicherbauwerkViewModel<T> : KnotenViewModelBase<T> where T : SpeicherbauwerkDO
    {
        private readonly ExtranSimulationManager _simManager = new ExtranSimulationManager();
        private Double? _volume;
        /// <summary>
        /// True only while this class assigns SpeicherbauwerkTabelle, so that
        /// OnEntityPropertyChanged does not rebuild the rows it was just built from.
        /// </summary>
        private Boolean _isSettingTabelle;
        private ClipboardNotification _clipboardNotification;

        public FullyObservableCollection<SpeicherTabelleRowViewModel> TabelleRows { get; } = new FullyObservableCollection<SpeicherTabelleRowViewModel>();

        protected SpeicherbauwerkViewModel(EvdaniaSystem system, T speicherbauwerk) : base(system, speicherbauwerk)
        {
            // Rows are filled before the item listener is attached, so the initial fill does not
            // write the table back.
            UpdateTabelleView();
            TabelleRows.ItemPropertyChanged += TabelleRowPropertyChanged;
            _clipboardNotification = new ClipboardNotification();
            _clipboardNotification.ClipboardUpdate += ClipboardNotificationOnClipboardUpdate;
        }

        /// <summary>
        /// Clipboard contents changed elsewhere, so the paste availability is re-evaluated by the
        /// UI.
        /// </summary>
        private void ClipboardNotificationOnClipboardUpdate(Object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(PasteFromClipboardEnabled));
        }


        public Boolean CopyToClipboardEnabled
        {
            get { return TabelleRows.Count > 0;}
        }

        public Boolean PasteFromClipboardEnabled
        {
            get
            {
                try
                {
                    // Any failure while reading the clipboard counts as not pasteable.
                    return Clipboard.GetText(TextDataFormat.Text).StartsWith(GetHeader());
                }
                catch
                {
                    return false;
                }
            }
        }

        protected override void OnEntityPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);
            if (e.PropertyName == nameof(_evdaniaObjekt.Gelaendehoehe))
            {
                OnPropertyChanged(nameof(GelaendehoeheText));
            }
            if (e.PropertyName == nameof(_evdaniaObjekt.Sohlhoehe))
            {
                OnPropertyChanged(nameof(SohlhoeheText));
            }
            if (e.PropertyName == nameof(SpeicherbauwerkDO.Tabelle))
            {
                if (!_isSettingTabelle)
                {
                    UpdateTabelleView();
                }
            }
        }

        public Double? Volume
        {
            get { return _volume; }
            set
            {
                // Skipping unchanged values avoids redundant notifications, including
                // CanSetVolume, which depends on the value.
                if (Nullable.Equals(value, _volume))
                {
                    return;
                }
                _volume = value;
                OnPropertyChanged(nameof(Volume));
                OnPropertyChanged(nameof(CanSetVolume));
            }
        }

        public Boolean CanSetVolume => HasTable && _volume.HasValue;

        public Visibility TabelleVisibility => !HasTable ? Visibility.Collapsed : Visibility.Visible;

        /// <summary>
        /// A null formatted value is shown as an empty string.
        /// </summary>
        public String GelaendehoeheText => FormatElevationNullableDouble(_evdaniaObjekt.Gelaendehoehe0, 3, "Gelaendehoehe", Resources.Gelaendehoehe) ?? "";

        public String SohlhoeheText => FormatElevationNullableDouble(_evdaniaObjekt.Sohlhoehe0, 3, "Sohlhoehe", Resources.Sohlhoehe) ?? "";

        public ICommand VolumenSetzenCommand => new RelayCommand(SetVolumen);

        /// <summary>
        /// Does nothing without a target volume or when the user cancels; a null table from
        /// CreateVolumenTabelle leaves the current table and rows untouched.
        /// </summary>
        private void SetVolumen()
        {
            if (!_volume.HasValue)
            {
                return;
            }
            if (MessageBox.Show(Resources.FrageVolumenSetzen, Resources.Warnung, MessageBoxButton.OKCancel) != MessageBoxResult.OK)
            {
                return;
            }

            var tab = _evdaniaObjekt.CreateVolumenTabelle(_volume.Value, null);
            if (tab != null)
            {
                // The flag suppresses the automatic rebuild, and the rows are then rebuilt
                // explicitly once.
                _isSettingTabelle = true;
                SpeicherbauwerkTabelle = tab;
                _isSettingTabelle = false;
                UpdateTabelleView();
            }
        }

        /// <summary>
        /// Rebuilds every row from the current table; when the structure has no table the rows are
        /// left as they are.
        /// </summary>
        private void UpdateTabelleView()
        {
            if (HasTable == false)
            {
                return;
            }

            // The collection listener is detached during Clear and Add so that rebuilding does not
            // immediately write the table back.
            TabelleRows.CollectionChanged -= TabelleRows_CollectionChanged;
            TabelleRows.Clear();
            if (SpeicherbauwerkTabelle != null)
            {
                foreach (var i in SpeicherbauwerkTabelle)
                {
                    var rtn = new SpeicherTabelleRowViewModel
                    {
                        RelativeHeight = i.Key,
                        AbsoluteHeight = _evdaniaObjekt.Sohlhoehe0 + i.Key,
                        Surface = i.Value,
                        Volume = _simManager.SpeicherschachtGetVolume(_evdaniaObjekt, i.Key)
                    };
                    TabelleRows.Add(rtn);
                }
            }

            TabelleRows.CollectionChanged += TabelleRows_CollectionChanged;
        }

        /// <summary>
        /// Completes newly added rows: a relative height wins over an absolute one, e.g. with
        /// Sohlhoehe0 = 100 an entered absolute height of 102.5 gives relative 2.5. Rows with no
        /// height at all are placed at relative 0, i.e. at Sohlhoehe0.
        /// </summary>
        private void TabelleRows_CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            //die eingebene einschlägigeh Höhe wird immer als 'RelativeHeight' zurückgegeben
            if (e.NewItems != null)
            {
                foreach (Object a in e.NewItems)
                {
                    var aHelp = a as SpeicherTabelleRowViewModel;
                    if (aHelp != null)
                    {
                        if (aHelp.RelativeHeight != null)
                        {
                            aHelp.AbsoluteHeight = _evdaniaObjekt.Sohlhoehe0 + aHelp.RelativeHeight;
                        }
                        else if (aHelp.AbsoluteHeight != null)
                        {
                            aHelp.RelativeHeight = aHelp.AbsoluteHeight - _evdaniaObjekt.Sohlhoehe0;
                        }

                        if (aHelp.RelativeHeight == null) //Überlaufschwelle
                        {
                            aHelp.RelativeHeight = 0;
                            aHelp.AbsoluteHeight = _evdaniaObjekt.Sohlhoehe0;
                        }
                        aHelp.Volume = _simManager.SpeicherschachtGetVolume(_evdaniaObjekt, aHelp.RelativeHeight.Value);
                    }
                }
            }
            // Runs for every collection change, including removals, so the table and copy
            // availability follow the grid.
            UpdateTabelleFromRows();
            OnPropertyChanged(nameof(CopyToClipboardEnabled));
        }

        /// <summary>
        /// Keeps the two heights linked when one is edited, then writes the table and only
        /// afterwards requests the row's volume.
        /// </summary>
        private void TabelleRowPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            var aHelp = (SpeicherTabelleRowViewModel) sender;
            //die eingebene einschlägigeh Höhe wird immer als 'RelativeHeight' gegeben
            if (e.PropertyName == nameof(SpeicherTabelleRowViewModel.RelativeHeight))
            {
                aHelp.AbsoluteHeight = _evdaniaObjekt.Sohlhoehe0 + aHelp.RelativeHeight;
            }
            if (e.PropertyName == nameof(SpeicherTabelleRowViewModel.AbsoluteHeight))
            {
                aHelp.RelativeHeight = aHelp.AbsoluteHeight - _evdaniaObjekt.Sohlhoehe0;
            }

            if (e.PropertyName == nameof(SpeicherTabelleRowViewModel.RelativeHeight) || e.PropertyName == nameof(SpeicherTabelleRowViewModel.Surface) || e.PropertyName == nameof(SpeicherTabelleRowViewModel.AbsoluteHeight))
            {
                UpdateTabelleFromRows();
                if (aHelp.RelativeHeight != null)
                {
                    aHelp.Volume = _simManager.SpeicherschachtGetVolume(_evdaniaObjekt, aHelp.RelativeHeight.Value);
                }
            }
        }

        /// <summary>
        /// Builds a new table from rows ordered by relative height, e.g. rows at 2, 0, 1 give pairs
        /// at 0, 1, 2; rows without a relative height are left out and equal heights are kept as
        /// separate pairs.
        /// </summary>
        private void UpdateTabelleFromRows()
        {
            if (HasTable == false)
            {
                return;
            }

            var tab = new FullyObservableCollection<EvdaniaKeyValuePair<Double, Double>>();
            // OrderBy places null heights first; they are skipped by the HasValue test below.
            foreach (var row in TabelleRows.OrderBy(r => r.RelativeHeight))
            {
                if (row.RelativeHeight.HasValue)
                {
                    tab.Add(new EvdaniaKeyValuePair<Double, Double>(row.RelativeHeight.Value, row.Surface));
                }
            }
            _isSettingTabelle = true;
            SpeicherbauwerkTabelle = tab;
            _isSettingTabelle = false;
        }

        public ICommand CopyToClipboardCommand => new RelayCommand(CopyToClipboard);

        private void CopyToClipboard()
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine(GetHeader());

                foreach (SpeicherTabelleRowViewModel row in TabelleRows)
                {
                    // Rows without a relative height are not copied.
                    if (row.RelativeHeight != null)
                    {
                        // Values use the current culture, matching the default culture used by
                        // Double.TryParse when pasting, e.g. 1.5 becomes "1,5" under German
                        // settings.
                        String sHRow = ((Double)row.RelativeHeight).ToString(CultureInfo.CurrentCulture);
                        String surfaceRow = row.Surface.ToString(CultureInfo.CurrentCulture);
                        sb.AppendLine(sHRow + ClipboardHelper.TAB_CHAR + surfaceRow);
                        //Die statische Methoden Set(Data)Object() benötigen einen Thread mit STA-Status
                        Thread threadCopyTable = new Thread(() => Clipboard.SetText(sb.ToString()));
                        threadCopyTable.SetApartmentState(ApartmentState.STA);
                        threadCopyTable.Start();
                        threadCopyTable.Join();

                    }
                }
            }
            catch (Exception exc)
            {
                // Clipboard errors are shown to the user instead of propagating.
                MessageBox.Show(exc.Message, Resources.Fehler, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// The same header is written when copying and required when pasting, and is what
        /// PasteFromClipboardEnabled tests for.
        /// </summary>
        private String GetHeader()
        {
            return Resources.Hoehe + ClipboardHelper.TAB_CHAR + Resources.Oberflaeche;
        }

        public abstract bool HasTable { get; }

        public ICommand PasteFromClipboardCommand => new RelayCommand(PasteFromClipboard);

        private void PasteFromClipboard()
        {
            // An empty clipboard yields no lines and leaves the table unchanged.
            String[] lines = ClipboardHelper.PrepareClipboardText();
            if (lines.Length == 0)
            {
                return;
            }
            try
            {
                FullyObservableCollection<EvdaniaKeyValuePair<Double, Double>> tab = new FullyObservableCollection<EvdaniaKeyValuePair<Double, Double>>();
                //Header-Zeile
                if (lines[0].StartsWith(GetHeader()) == false)
                {
                    return;
                }
                for (int j = 1; j < lines.Length; j++)
                {
                    if (lines[j].Length > 0)
                    {
                        String[] elements = lines[j].Split(ClipboardHelper.TAB_CHAR);
                        // A non-empty line without exactly two tab-separated fields aborts the
                        // whole paste before anything is assigned.
                        if (elements.Length != 2)
                        {
                            return;
                        }
                        Object oElement_0 = elements[0];
                        Object oElement_1 = elements[1];
                        // Lines whose fields do not parse as numbers are skipped silently, unlike
                        // malformed lines, which abort.
                        if (Double.TryParse(oElement_0.ToString(), out var hElement_0) && Double.TryParse(oElement_1.ToString(), out var hElement_1))
                        {
                            tab.Add(new EvdaniaKeyValuePair<Double, Double>(hElement_0, hElement_1));
                        }
                    }
                }
                // The pasted pairs replace the table in clipboard order, unsorted; the rows are
                // rebuilt from it afterwards.
                _isSettingTabelle = true;
                SpeicherbauwerkTabelle = tab;
                _isSettingTabelle = false;
                UpdateTabelleView();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resources.Fehler, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // Resets the flag even when the table assignment throws, so later entity changes
                // still rebuild the rows.
                _isSettingTabelle = false;
            }
        }

        /// <summary>
        /// Implemented by each derived structure; every write here is bracketed by
        /// _isSettingTabelle.
        /// </summary>
        protected abstract FullyObservableCollection<EvdaniaKeyValuePair<Double, Double>> SpeicherbauwerkTabelle { get; set; }
    }
}
