/*
 * Lets the user pick pipes and give each a restriction value in millimetres; on OK it shrinks
 * their cross-sections by that value and sets Inliner on them. Pipes appear as
 * RingraumeinschraenkungsRohr wrappers. The list can be narrowed by a group, given defaults in
 * bulk or filled from tab-separated clipboard text. Only the wrappers in RohreToChange are
 * processed. Simple profile types have Geometrie1MM reduced by twice the value; other types get
 * their cross-section polygon buffered inwards and turned into a normalised table in a
 * SonderprofilDO, which then replaces their profile. Built profiles are cached per wrapper, and an
 * existing profile with the same long name is reused.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Forms;
using evdania.Gui.Wpf.Util;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Evdania.Basestructures;
using Evdania.Gui.Controls;
using evdania.Gui.Wpf.Properties;
using evdania.Gui.Wpf.Windows;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Buffer;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Dispatcher = System.Windows.Threading.Dispatcher;
using PointCollection = System.Windows.Media.PointCollection;

namespace evdania.Gui.Wpf.ViewModels.Assistenten
{
    public partial class RingraumeinschraenkungViewModel : AssistentViewModel
    {
        /// <summary>
        /// Wrapper list shown to the user; each filter change replaces it with freshly built
        /// wrappers.
        /// </summary>
        [ObservableProperty]
        private List<RingraumeinschraenkungsRohr> _rohre;

        [ObservableProperty]
        private List<GruppeDO> _gruppen;

        [ObservableProperty]
        private GruppeDO _filterCriteriaGruppe;

        /// <summary>
        /// Starts at 0, so wrappers built before the user sets a default carry no restriction, and
        /// CanOK stays false for them.
        /// </summary>
        private double _defaultEinschraenkung;
        
        /// <summary>
        /// Written to adjusted pipes during OK only when WirdRauigkeitsbeiwertGesetzt is true.
        /// </summary>
        [ObservableProperty]
        private double _rauigkeitsbeiwert;
        
        [ObservableProperty]
        private bool _wirdRauigkeitsbeiwertGesetzt;

        /// <summary>
        /// Loaded from the system on first use by GetSonderprofilByBase and not reloaded
        /// afterwards; it is searched both by long name and by name.
        /// </summary>
        private List<SonderprofilDO> _sonderprofile;

        /// <summary>
        /// Setting this overwrites the value on every wrapper in the current Rohre list, including
        /// values typed per pipe or read from the clipboard.
        /// </summary>
        public double DefaultEinschraenkung
        {
            get => _defaultEinschraenkung;
            set
            {
                SetProperty(ref _defaultEinschraenkung, value);
                Rohre.ForEach(r => r.Einschraenkung = value);
            }
        }

        private bool _defaultSohleHochziehenEnabled = true;
        /// <summary>
        /// Pushed onto every wrapper in Rohre; the per-pipe flag decides whether
        /// AdjustSohlhoeheByEinschraenkung raises the invert heights.
        /// </summary>
        public bool DefaultSohleHochziehenEnabled
        {
            get => _defaultSohleHochziehenEnabled;
            set
            {
                SetProperty(ref _defaultSohleHochziehenEnabled, value);
                Rohre.ForEach(r => r.IsSohleHochziehenEnabled = value);
            }
        }

        public override string HelpId => "2438";

        public override string Title => Resources.RingraumeinschraenkungAssistentTitle;

        /// <summary>
        /// The pipes OK works on; the clipboard command adds to it, and OK removes the adjusted
        /// ones when some others were rejected.
        /// </summary>
        public ObservableCollection<RingraumeinschraenkungsRohr> RohreToChange = [];

        /// <summary>
        /// Maps a wrapper's hash code to the profile built for it, so a later OK for the same key
        /// returns that profile instead of buffering the polygon again.
        /// </summary>
        private Dictionary<int, SonderprofilDO> _sonderprofilCache = [];

        public RingraumeinschraenkungViewModel(EvdaniaSystem system, INetzansichtOwner netzansichtOwner)
            : base(system, netzansichtOwner)
        {
            // Built from the field initial values, so every pipe starts with restriction 0 and
            // invert raising enabled.
            Rohre = [.. _system.GetList<RohrDO>().Select(e => new RingraumeinschraenkungsRohr(e) { Einschraenkung = DefaultEinschraenkung, IsSohleHochziehenEnabled = DefaultSohleHochziehenEnabled})];
            Gruppen = [.. _system.GetList<GruppeDO>()];
        }

        /// <summary>
        /// Stores the group and rebuilds Rohre from it straight away.
        /// </summary>
        public void NewGroupSelected(GruppeDO gruppe)
        {
            FilterCriteriaGruppe = gruppe;
            FilterChanged();
        }

        private void FilterChanged()
        {
            Rohre = GetRohreOfCurrentGroupFilter(); 
        }

        private List<RingraumeinschraenkungsRohr> GetRohreOfCurrentGroupFilter()
        {
            // A group without references counts as no filter, so all pipes are shown; the new
            // wrappers here start with the current defaults.
            if (FilterCriteriaGruppe == null || FilterCriteriaGruppe.ListRefs.Count == 0)
            {
                return [.. _system.GetList<RohrDO>().Select(e => new RingraumeinschraenkungsRohr(e) { Einschraenkung = DefaultEinschraenkung, IsSohleHochziehenEnabled = DefaultSohleHochziehenEnabled })];
            }
            return [.. FilterCriteriaGruppe.GetList<RohrDO>().Select(e => new RingraumeinschraenkungsRohr(e) { Einschraenkung = DefaultEinschraenkung, IsSohleHochziehenEnabled = DefaultSohleHochziehenEnabled })];
        }

        /// <summary>
        /// Returns true when the pipe counts as adjusted. Skipped types return true without any
        /// change, so OK still sets Inliner on them. Types not listed in the switch return false
        /// and end up rejected.
        /// </summary>
        private bool AdjustGeometryBasedOnRingraumeinschraenkung(RingraumeinschraenkungsRohr rohr)
        {
            if (SkipForSpecificProfiltyp(rohr.Profiltyp))
                return true;

            switch (rohr.Profiltyp)
            {
                case EProfiltyp.Kreis:
                case EProfiltyp.Ei:
                case EProfiltyp.MaulUsa:
                case EProfiltyp.Rechteck:
                case EProfiltyp.Ovoidprofil:
                case EProfiltyp.Schachtprofil:
                case EProfiltyp.StauraumrohrProfil:
                    // A pipe whose wall is too thick for its height is reported as not adjustable.
                    if (!ApplyRingraumeinschraenkungOnRohrDO(rohr))
                    {
                        return false;
                    }
                    AdjustSohlhoeheByEinschraenkung(rohr);
                    return true;

                case EProfiltyp.FourCenter:
                case EProfiltyp.Hufeisen:
                case EProfiltyp.Tosprofil:
                case EProfiltyp.Trapez:
                case EProfiltyp.USprofil:
                case EProfiltyp.Parabel:
                case EProfiltyp.GeschlosseneTrapezprofil:
                case EProfiltyp.Stufenprofil:
                case EProfiltyp.Dreieckschacht:
                case EProfiltyp.Sechseckschacht:
                case EProfiltyp.ArcPoint:
                case EProfiltyp.BasketHandle:
                case EProfiltyp.MehreckigesProfil:
                case EProfiltyp.Sonderprofil:
                case EProfiltyp.Rundkellerprofil:
                case EProfiltyp.Erdeiprofil:
                case EProfiltyp.TiefesNormalprofil:
                case EProfiltyp.SonderprofilNumerischGeradlinig:
                case EProfiltyp.SonderprofilNumerischKurvig:
                case EProfiltyp.SonderprofilNumerischSegmentiert:
                    // A null result means the polygon was missing, too small or buffered away, and
                    // the pipe is reported as rejected.
                    SonderprofilDO sonderprofil = GetSonderprofilWithRingraumeinschraenkung(rohr);
                    if (sonderprofil == null)
                    {
                        return false;
                    }
                    ApplySonderprofil(rohr, sonderprofil);
                    AdjustSohlhoeheByEinschraenkung(rohr);
                    return true;
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// Skipped profile types keep their roughness, matching their skipped geometry.
        /// </summary>
        private void AdjustRauigkeitsbeiwert(RingraumeinschraenkungsRohr rohr)
        {
            if (SkipForSpecificProfiltyp(rohr.Profiltyp))
                return;

            rohr.Rauigkeitsbeiwert = Rauigkeitsbeiwert;
        }

        private bool SkipForSpecificProfiltyp(EProfiltyp profiltyp)
        {
            return profiltyp == EProfiltyp.Dachprofil || profiltyp is EProfiltyp.GigaWahnWahn or EProfiltyp.XXLWahnWahn;
        }
        
        /// <summary>
        /// Example: Geometrie1MM 300 and restriction 10 gives 280. A restriction of 150 gives 300,
        /// which is not below 300, so the pipe is left unchanged and false is returned.
        /// </summary>
        private bool ApplyRingraumeinschraenkungOnRohrDO(RingraumeinschraenkungsRohr rohr)
        {
            var ringraumeinschraenkung = 2 * rohr.Einschraenkung;
            if (ringraumeinschraenkung >= rohr.Geometrie1MM)
            {
                return false;
            }
            rohr.Geometrie1MM -= ringraumeinschraenkung;
            return true;
        }
        
        private SonderprofilDO GetSonderprofilWithRingraumeinschraenkung(RingraumeinschraenkungsRohr rohr)
        {
            // Cache hit: the stored profile is returned without reading the polygon again.
            var key = rohr.GetHashCode();
            if (_sonderprofilCache.TryGetValue(key, out SonderprofilDO cachedSonderprofil))
            {
                cachedSonderprofil.GenericName();
                return cachedSonderprofil;
            }

            // The pipe's current cross-section as a point list from the parent dialog's editor;
            // fewer than three points makes TryGetBufferedPolygon fail.
            PointCollection originalProfile = ParentDialog.EditorManager.GetCrossSectionPolygon(rohr.WrappedObject);
            if (!TryGetBufferedPolygon(originalProfile, rohr.Einschraenkung, out Geometry bufferedProfile))
                return null;

            var polyLineHeightWidthRaw = ProfilHelper.GetProfilTableFromGeometry(bufferedProfile)
                .Select(t => new {t.Key, t.Value}).ToList();
            var polyLineHeightWidthInRelation = ConverterGeometryToTable.ConvertPolyLineToHeightsWiths(polyLineHeightWidthRaw.Select(t => (t.Key, t.Value)).ToList(), true);
            
            // Must run before the name check below, because it fills _sonderprofile on first use.
            // The long name is also read here, while Profiltyp is still the original type;
            // ApplySonderprofil changes it later. A reused profile gets its table, size and name
            // overwritten.
            SonderprofilDO sonderprofil = GetSonderprofilByBase(rohr);
            SonderprofilNormieren(polyLineHeightWidthInRelation, sonderprofil, rohr);
            sonderprofil.Langbezeichnung = GenerateLangBezeichnungForSonderprofil(rohr);
            sonderprofil.Name = _sonderprofile.Any(e => e.Name.Equals(rohr.Name)) ? _system.GetUniqueName<SonderprofilDO>(rohr.Name, "_") : rohr.Name;
            _sonderprofilCache[key] = sonderprofil;
            return sonderprofil;
        }

        /// <summary>
        /// Divides heights and widths by the largest height, so the table's height runs up to 1.
        /// Example: heights up to 400 and a width of 300 give 1.0 and 0.75. The list must not be
        /// empty, since Max throws on an empty sequence.
        /// </summary>
        private void SonderprofilNormieren(List<KeyValuePair<double, double>> polyLineHeightWidthInRelation, SonderprofilDO sonderprofil, RingraumeinschraenkungsRohr rohr)
        {
            var maxKey = polyLineHeightWidthInRelation.Max(e => e.Key);
            var tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>(polyLineHeightWidthInRelation.Select(kvp => new EvdaniaKeyValuePair<double, double>(kvp.Key / maxKey, kvp.Value / maxKey)));
            double maxValue = tabelle.Max(e => e.Value);
            sonderprofil.Tabelle = tabelle;
            // For these types Geometrie1MM itself is not reduced, so the restriction is subtracted
            // here and converted to metres. Example: (300 − 2·10)·0.001 = 0.28, and with a
            // relative width of 0.75 the width is 0.21.
            sonderprofil.Profilhoehe = (rohr.Geometrie1MM - rohr.Einschraenkung * 2) * 0.001;
            sonderprofil.Profilbreite = sonderprofil.Profilhoehe * maxValue;
        }
        
        private string GenerateLangBezeichnungForSonderprofil(RingraumeinschraenkungsRohr rohr)
        {
            // This text is also the key GetSonderprofilByBase uses to find an earlier profile, so
            // changing its format stops profiles created before from being reused.
            return $"{Resources.BasierendAuf} {ProfileHelper.Kuerzel((int)rohr.Profiltyp)} ({rohr.Geometrie1MM}/{rohr.Geometrie2MM}), {Resources.Wandstaerke} {rohr.Einschraenkung}{Resources.Millimeter}";
        }
        
        private SonderprofilDO GetSonderprofilByBase(RingraumeinschraenkungsRohr rohr)
        {
            if (_sonderprofile == null)
            {
                _sonderprofile = _system.GetList<SonderprofilDO>();
            }

            // Rebuilds the long name for each candidate and compares it exactly; any difference in
            // type, sizes or restriction creates a new entity.
            var sonderprofilWithIdenticalProfileAlreadyExists = _sonderprofile.FirstOrDefault(sp => sp.Langbezeichnung == GenerateLangBezeichnungForSonderprofil(rohr));
            return sonderprofilWithIdenticalProfileAlreadyExists ?? _system.CreateEntity<SonderprofilDO>();
        }

        private void ApplySonderprofil(RingraumeinschraenkungsRohr rohr, SonderprofilDO sonderprofil)
        {
            // Off the dispatcher thread, only the profile reference is set, via Invoke, and the
            // method returns there. Otherwise Profiltyp is switched to Sonderprofil before the
            // reference is set.
            Dispatcher dispatcher = Application.Current?.Dispatcher;
            if(dispatcher != null && !dispatcher.CheckAccess())
            {
                dispatcher.Invoke(() => rohr.SonderprofilbezeichnungRef = sonderprofil);
                return;
            }
            rohr.Profiltyp = EProfiltyp.Sonderprofil;
            rohr.SonderprofilbezeichnungRef = sonderprofil;
        }

        private void AdjustSohlhoeheByEinschraenkung(RingraumeinschraenkungsRohr rohr)
        {
            if (!rohr.IsSohleHochziehenEnabled)
            {
                return;
            }
            // Example: a 10 mm restriction raises both invert heights by 0.01.
            var einschraenkungInMeter = rohr.Einschraenkung * 0.001;
            rohr.SohlhoeheOben += einschraenkungInMeter;
            rohr.SohlhoeheUnten += einschraenkungInMeter;
        }

        private bool TryGetBufferedPolygon(PointCollection pointCollection, double einschraenkung, out Geometry buffered)
        {
            buffered = null;
            // A ring needs at least three distinct points; fewer, or no list, means no buffering.
            if (pointCollection == null || pointCollection.Count < 3)
            {
                return false;
            }
            Polygon polygonContour = ConvertToPolygon(pointCollection);
            if (polygonContour == null)
            {
                return false;
            }
            // -Math.Abs ignores the sign of the input. A distance that consumes the whole shape
            // gives an empty geometry, which is reported as failure.
            Geometry bufferedContour = BufferOp.Buffer(polygonContour, -Math.Abs(einschraenkung)); //Negative value means offset in the opposite direction (move inwards)
            if (bufferedContour is null or { IsEmpty: true })
            {
                return false;
            }
       
            buffered = bufferedContour;
            return true;
        }

        private Polygon ConvertToPolygon(PointCollection pointCollection)
        {
            List<Coordinate> coordinates = pointCollection.Select(p => new Coordinate(p.X, p.Y)).ToList();
            // NetTopologySuite needs a closed ring, so the first point is appended again when the
            // list is open; three points thus become the four a ring requires.
            if (!coordinates.First().Equals2D(coordinates.Last()))
            {
                coordinates.Add(new Coordinate(coordinates.First()));
            }
            var geometryFactory = new GeometryFactory();
            var polygonToMove = geometryFactory.CreateLinearRing(coordinates.ToArray());
            return geometryFactory.CreatePolygon(polygonToMove);
        }

        public override bool OK()
        {
            if (RohreToChange == null)
            {
                return true;
            }
            // Each pipe is attempted independently; one rejection does not undo the changes
            // already made to others.
            List<RingraumeinschraenkungsRohr> rejectedRohre = [];
            List<RingraumeinschraenkungsRohr> adjustedRohre = [];
            foreach (var rohr in RohreToChange)
            {
                if (!AdjustGeometryBasedOnRingraumeinschraenkung(rohr))
                {
                    rejectedRohre.Add(rohr);
                    continue;
                }
                adjustedRohre.Add(rohr);
                rohr.Inliner = true;
            }
            // Roughness is set only after geometry succeeded, so rejected pipes keep their old
            // value.
            if (WirdRauigkeitsbeiwertGesetzt)
            {
                foreach (var rohr in adjustedRohre)
                {
                    AdjustRauigkeitsbeiwert(rohr);
                }
            }
            // Returning false keeps the wizard open after listing adjusted and rejected pipes; the
            // adjusted ones keep their changes and leave the change list.
            if (rejectedRohre.Count > 0)
            {
                // Removing them means a retried OK does not restrict these pipes a second time.
                foreach (var rohr in adjustedRohre)
                {
                    RohreToChange.Remove(rohr);
                }
                new WndRingraumeinschraenkungError(adjustedRohre.Select(e => e.WrappedObject).ToList(), rejectedRohre.Select(e => e.WrappedObject).ToList()).ShowDialog();
                return false;
            }
            return true;
        }
        
        public override void Abbrechen()
        {
        }

        [RelayCommand]
        private void OnFilterClear()
        {
            // Clearing the group shows all pipes again, as new wrappers with the current defaults.
            FilterCriteriaGruppe = null;
            FilterChanged();
        }

        public override bool CanOK()
        {
            // OK is enabled only if at least one listed pipe has a restriction above zero; an
            // empty list disables it.
            if (RohreToChange != null && RohreToChange.Count > 0)
            {
                return RohreToChange.Any(e => e.Einschraenkung > 0);
            }            
            return false;
        }

        [RelayCommand]
        private void OnReadRingraumeinstellungenFromCache()
        {
            // Expects one pipe per line, as name, tab, value, for example "R12\t8.5"; further
            // columns are ignored.
            if (!Clipboard.ContainsText())
            {
                return;
            }
            string text = Clipboard.GetText();
            string[] lines = text.Split(['\r', '\n'], StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                string[] values = line.Split('\t');
                string elementbezeichnung;
                if (values.Length >= 2)
                {
                    elementbezeichnung = values[0].Trim();
                    // Parsed with the current culture, so the decimal separator must match it; a
                    // line whose value does not parse is skipped.
                    if (double.TryParse(values[1].Trim(), out double einschraenkung))
                    {
                        // Only wrappers in the current, possibly filtered, Rohre list are matched
                        // by exact name; unknown names are ignored.
                        RingraumeinschraenkungsRohr rohr = Rohre.FirstOrDefault(r => r.Name == elementbezeichnung);

                        if (rohr != null)
                        {
                            rohr.Einschraenkung = einschraenkung;
                            rohr.IsSelected = true;
                            // A pipe listed twice in the clipboard is added to the change list
                            // once, keeping the last value read.
                            if (!RohreToChange.Contains(rohr))
                            {
                                RohreToChange.Add(rohr);
                            }
                        }
                    }
                }
            }
        }
    }
}
