/*
 * Models an external catchment attached to a network node: a point position, a table of CN value
 * and area pairs, and heights and flow length from which the slope is derived. It also owns
 * per-substance assignment records. In the simulation, TagesganglinieBerechnen stores the
 * time-pattern factor, GetBasisabfluß turns area, specific inflow and that factor into a base
 * discharge, and BerBasisZuflussVol integrates successive discharges into BasisAbflussVolumen; the
 * results only chain when they are called in that order. InternalPropertyChanged recomputes the
 * slope, position and table-derived notifications after edits. The GipsObjectExt_* properties
 * forward to an extension object that stays the shared standard instance until first written.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Simulation;
using Evdania.Extran.Database;
using System.ComponentModel;
using Evdania.Basestructures;
using NetTopologySuite.Geometries;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.HECDataObjects;
using System.Linq;
using DotSpatial.Projections;
using Evdania.Gis.Base;
using Evdania.Extran.Data.DataObjects.Properties;
using System.Data;
using System.Data.Common;
using Gips.Interface;

namespace Evdania.Extran.Data.DataObjects
{
    [Serializable]
    [HEConnect(true)]
    [Description("")]
    [ResultOutput("Aussengebiet", true)]
    [DBModel("Aussengebiet", true)]
    public partial class AussengebietDO : ModellObjektDO, IProjectableGeometry, IPunctualGeometry, IHeigthTransformable, ITabelle, IGipsObjectExt
    {
        /// <summary>
        /// Remembers the collection whose CollectionChanged and ItemPropertyChanged events are
        /// hooked, so InternalPropertyChanged can detach them from exactly that collection when
        /// Tabelle is replaced.
        /// </summary>
        private FullyObservableCollection<EvdaniaKeyValuePair<double, double>> _lastTable;
        /// <summary>
        /// Time-pattern factor stored by the latest TagesganglinieBerechnen call that saw a
        /// different value. It starts at 1, so GetBasisabfluß with a pattern gives the unscaled
        /// discharge until a factor has been read.
        /// </summary>
        private double m_dLastFaktor = 1;
        /// <summary>
        /// Cache behind Stoffzuordnung; null until first read, and replaced as a whole by
        /// ResetStoffgroesse.
        /// </summary>
        private List<StoffAussengebietDO> m_Stoffzuordnung;
        /// <summary>
        /// Simulation time of the previous integration step; DateTime.MinValue marks that no step
        /// has been recorded yet.
        /// </summary>
        private DateTime prevZeit;
        /// <summary>
        /// Base discharge from the latest GetBasisabfluß call, the right end of the interval that
        /// BerBasisZuflussVol integrates.
        /// </summary>
        private double dBasisAbfluss;
        /// <summary>
        /// Discharge at the previous integration step, the left end of the trapezoid in
        /// BerBasisZuflussVol.
        /// </summary>
        public double PrevBasisAbfluss;
        /// <summary>
        /// Backing extension for the GipsObjectExt_* properties. The getters may point it at the
        /// shared GipsObjectExt.StandardObjekt, and the setters swap that for an instance of this
        /// object's own before writing.
        /// </summary>
        protected GipsObjectExt m_GipsObjectExt;

        /// <summary>
        /// Starts with an empty, non-null table and records it in _lastTable, which
        /// InternalPropertyChanged later treats as the collection to detach from.
        /// </summary>
        public AussengebietDO()
        {
            Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            _lastTable = Tabelle;
        }

        [Description("X-Koordinate")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("AussengebietDO_XKoordinate", 4, true, true, false, false, false, -1, true)]
        public double? XKoordinate
        {
            // Null when there is no point, the point is empty, or its X is NaN; otherwise X
            // rounded to 4 decimals, e.g. 1234.56789 reads as 1234.5679.
            get
            {
                if (Geometry == null || Geometry.IsEmpty || double.IsNaN(Geometry.X)) return null;
                return Math.Round(Geometry.X, 4);
            }
            // Rebuilds the point from the new X and the current Y, using NaN for whichever is
            // missing, so setting X before any Y gives a point whose Y reads back as null. The
            // comparison is against the rounded getter value, so a value that differs only beyond
            // 4 decimals still replaces the point, and setting null stores NaN.
            set
            {
                if (XKoordinate.Equals(value)) return;
                double x = value ?? double.NaN;
                double y = YKoordinate ?? double.NaN;
                Geometry = GeometryUtils.CreatePoint(x, y);
                NotifyPropertyChanged("XKoordinate");
            }
        }

        [Description("Y-Koordinate")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("AussengebietDO_YKoordinate", 4, true, true, false, false, false, -1, true)]
        public double? YKoordinate
        {
            // Same null and rounding rules as XKoordinate, applied to Y.
            get
            {
                if (Geometry == null || Geometry.IsEmpty || double.IsNaN(Geometry.Y)) return null;
                return Math.Round(Geometry.Y, 4);
            }
            // Mirrors the XKoordinate setter with the axes swapped; a missing X is carried over as
            // NaN.
            set
            {
                if (YKoordinate.Equals(value)) return;
                double y = value ?? double.NaN;
                double x = XKoordinate ?? double.NaN;
                Geometry = GeometryUtils.CreatePoint(x, y);
                NotifyPropertyChanged("YKoordinate");
            }
        }

        public override bool CanBePartOfGroup()
        {
            return true;
        }

        public RegenschreiberDO RegenschreiberRefSave { get; set; }

        /// <summary>
        /// Total area is the sum of the table's Values; a null or empty table gives 0. Example:
        /// entries (60, 2.0) and (80, 3.0) give 5.0. Gesamtflaeche calls this on every read, so the
        /// sum is never cached.
        /// </summary>
        public double CalcGesamtflaeche()
        {
            if (Tabelle == null) return 0;
            double sum = 0;
            foreach (var tab in Tabelle)
            {
                sum += tab.Value;
            }
            return sum;
        }

        /// <summary>
        /// Deletes the object through the base class, then deletes each StoffAussengebietDO listed
        /// in ListRefs. The ToList copy means the loop walks a fixed list even if the deletions
        /// change ListRefs.
        /// </summary>
        public override void Delete()
        {
            base.Delete();
            List<IBusinessEntity> bes =
                ListRefs.Where(s => s is StoffAussengebietDO).ToList();
            foreach (BusinessEntity be in bes)
            {
                evdaniaSystem.Delete(be);
            }
        }

        /// <summary>
        /// Lazily loads the substance assignments whose AussengebietRef is this object and caches
        /// them. Assignments created or removed later are only seen after ResetStoffgroesse
        /// replaces the cache.
        /// </summary>
        public List<StoffAussengebietDO> Stoffzuordnung
        {
            get
            {
                if (m_Stoffzuordnung == null)
                {
                    m_Stoffzuordnung = evdaniaSystem.GetList<StoffAussengebietDO>(z => z.AussengebietRef == this);
                }
                return m_Stoffzuordnung;
            }
        }

        /// <summary>
        /// Shorthand that passes true for bDelOrphaned and leaves stofflisteBasis null, so every
        /// StoffgroesseDO in the system is used.
        /// </summary>
        public void ResetStoffgroesse(bool aktualisieren)
        {
            ResetStoffgroesse(aktualisieren, true);
        }

        /// <summary>
        /// Makes the assignment records match a substance list. Existing assignments whose StoffRef
        /// is not in the list are deleted. Matched substances are removed from the working list, so
        /// only substances without an assignment remain, and each of those gets a new
        /// StoffAussengebietDO. The cache is then refilled from ListRefs.
        /// </summary>
        public void ResetStoffgroesse(bool aktualisieren, bool bDelOrphaned, List<StoffgroesseDO> stofflisteBasis = null)
        {
            List<StoffgroesseDO> stoffliste = null;
            if (stofflisteBasis != null)
            {
                // Copying keeps the Remove calls below from changing the caller's list; without a
                // base list, every StoffgroesseDO from evdaniaSystem is used.
                stoffliste = new List<StoffgroesseDO>(stofflisteBasis);
            } else
            {
                stoffliste = evdaniaSystem.GetList<StoffgroesseDO>();
            }

            List<IBusinessEntity> bes =
                ListRefs.Where(s => s is StoffAussengebietDO).ToList();
            // A second assignment for the same substance finds it already removed from stoffliste
            // and is deleted, so at most one assignment per substance survives; an assignment with
            // a null StoffRef is deleted unless the list contains null.
            foreach (StoffAussengebietDO saggf in bes)
            {
                if (!stoffliste.Contains(saggf.StoffRef))
                {
                    evdaniaSystem.Delete(saggf);
                } else
                {
                    stoffliste.Remove(saggf.StoffRef);
                }
            }
            m_Stoffzuordnung = new List<StoffAussengebietDO>();
            foreach (StoffgroesseDO stoff in stoffliste)
            {
                // The name joins the new record's Id, "_SE_" and this object's Id, e.g. record 57
                // for object 12 gives "57_SE_12".
                StoffAussengebietDO zuordNeu = evdaniaSystem.CreateEntity<StoffAussengebietDO>();
                zuordNeu.Name = zuordNeu.Id.ToString() + "_SE_" + Id.ToString();
                zuordNeu.AussengebietRef = this;
                zuordNeu.StoffRef = stoff;
            }
            // ListRefs is read again after the creations, so the cache holds whatever assignments
            // it lists at that point, old and new together.
            bes =
                ListRefs.Where(s => s is StoffAussengebietDO).ToList();
            foreach (StoffAussengebietDO saggf in bes)
            {
                m_Stoffzuordnung.Add(saggf);
            }
        }

        /// <summary>
        /// Base discharge is Gesamtflaeche (ha) times BasisZufluss (l/(s·ha)) divided by 1000,
        /// which turns litres per second into cubic metres per second. With a time pattern, the
        /// result is also scaled by the factor last stored by TagesganglinieBerechnen. Example: 10
        /// ha at 2.5 gives 0.025, and with factor 1.2 gives 0.03. The result is also kept in
        /// dBasisAbfluss for BerBasisZuflussVol.
        /// </summary>
        public double GetBasisabfluß(DateTime zeit)
        {
            double dAbfluss = 0;
            // Abfluss aus Zeitmuster berechnen
            if (ZeitmusterRef != null)
            {
                dAbfluss = (Gesamtflaeche * BasisZufluss) / 1000 * m_dLastFaktor;
            }
            else
            {
                // Abfluß bestimmen
                dAbfluss = (Gesamtflaeche * BasisZufluss) / 1000;
            }
            dBasisAbfluss = dAbfluss;
            return dAbfluss;
        }

        /// <summary>
        /// Adds the volume of the interval since the previous step to BasisAbflussVolumen by the
        /// trapezoid rule: the mean of the previous and current discharge times the elapsed time.
        /// Example: 0.02 and 0.03 over 60 give 0.025 × 60 = 1.5. GetBasisabfluß must already have
        /// run for zeit, since its stored result is the current discharge.
        /// </summary>
        public void BerBasisZuflussVol(DateTime zeit, bool firsttime, bool twinit)
        {
            // firsttime clears the previous time, so the next integrating call only records zeit
            // and adds nothing.
            if (firsttime)
            {
                prevZeit = DateTime.MinValue;
            }
            // twinit only seeds PrevBasisAbfluss with the current discharge and returns, leaving
            // prevZeit and the volume untouched.
            if (twinit)
            {
                PrevBasisAbfluss = dBasisAbfluss;
                return;
            }

            // Zeitdifferenz seit letzten Berechnungsschritt ermitteln
            if (prevZeit == DateTime.MinValue) prevZeit = zeit;
            // On the first step prevZeit has just been set to zeit, so the difference is zero;
            // only a positive difference is integrated, so a repeated or earlier zeit leaves the
            // volume unchanged but still moves prevZeit.
            double zeitdiff = ZeitarithmetikNet48.TotalSecondsNet48(zeit - prevZeit);
            if (zeitdiff > 0)
            {
                // If BasisAbflussVolumen is null, the lifted addition yields null and nothing
                // accumulates; otherwise the setter rounds each new total to 3 decimals.
                BasisAbflussVolumen += ((dBasisAbfluss + PrevBasisAbfluss) / 2) * zeitdiff;
            }

            // The current time and discharge become the left end of the next interval.
            prevZeit = zeit;
            PrevBasisAbfluss = dBasisAbfluss;
        }

        /// <summary>
        /// Reads the pattern factor for zeitpunkt and stores it for GetBasisabfluß. Returns true
        /// only when it differs from the stored factor, which starts at 1, using an exact double
        /// comparison. Without a pattern nothing changes and false is returned; the old factor is
        /// kept, but GetBasisabfluß ignores it in that case.
        /// </summary>
        public bool TagesganglinieBerechnen(DateTime zeitpunkt)
        {
            bool bChanged = false;
            if (ZeitmusterRef != null)
            {
                double dFaktor = ZeitmusterRef.GetFaktor(zeitpunkt);
                if (dFaktor != m_dLastFaktor)
                {
                    bChanged = true;
                    m_dLastFaktor = dFaktor;
                }
            }
            return bChanged;

        }

        /// <summary>
        /// Passes when there is no time pattern; otherwise FaktorMonat must exist and hold at least
        /// one entry. This backs the first Zeitmuster warning.
        /// </summary>
        private bool CheckZeitmusterMonat()
        {
            if (ZeitmusterRef == null) return true;
            if (ZeitmusterRef.FaktorMonat == null) return false;
            if (ZeitmusterRef.FaktorMonat.Count == 0) return false;
            return true;
        }
        /// <summary>
        /// Passes without a time pattern or without FaktorMonat entries. It fails when FaktorMonat
        /// entries exist together with any entries in FaktorStunde, FaktorStundeWochenende or
        /// FaktorWochentag. This backs the second Zeitmuster warning.
        /// </summary>
        private bool CheckZeitmusterNurMonat()
        {
            if (ZeitmusterRef == null) return true;
            if (ZeitmusterRef.FaktorMonat != null && ZeitmusterRef.FaktorMonat.Count > 0)
            {
                if (ZeitmusterRef.FaktorStunde != null && ZeitmusterRef.FaktorStunde.Count > 0) return false;
                if (ZeitmusterRef.FaktorStundeWochenende != null && ZeitmusterRef.FaktorStundeWochenende.Count > 0) return false;
                if (ZeitmusterRef.FaktorWochentag != null && ZeitmusterRef.FaktorWochentag.Count > 0) return false;
            }
            return true;
        }

        /// <summary>
        /// Fails only when a node is set and its Sohlhoehe lies above HoeheUnten; equal values
        /// pass. Example: Sohlhoehe 98.5 with HoeheUnten 98.0 fails.
        /// </summary>
        private bool CheckHoeheUnten()
        {
            if (SchachtRef != null && SchachtRef.Sohlhoehe > HoeheUnten)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every table key must lie in 25..100 inclusive, e.g. 24 or 101 fail; a null table passes
        /// here because CheckTabelleCount reports it.
        /// </summary>
        private bool CheckTabelleKey()
        {
            if (Tabelle == null) return true;
            foreach (var item in Tabelle)
            {
                if (item.Key < 25 || (item.Key > 100)) return false;
            }
            return true;
        }
        /// <summary>
        /// Every area value must be strictly positive, so 0 fails as well as negatives; a null
        /// table passes.
        /// </summary>
        private bool CheckTabelleValue()
        {
            if (Tabelle == null) return true;
            foreach (var item in Tabelle)
            {
                if (item.Value <= 0) return false;
            }
            return true;
        }

        /// <summary>
        /// Fails above 20 percent; exactly 20 passes, and a null Gefaelle passes because the lifted
        /// comparison with null is false.
        /// </summary>
        private bool CheckGefaelleMax()
        {
            if (Gefaelle > 20)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike the other table checks, a null table fails here as well as an empty one.
        /// </summary>
        private bool CheckTabelleCount()
        {
            if (Tabelle == null) return false;
            if (Tabelle.Count == 0) return false;
            return true;
        }

        /// <summary>
        /// Null or empty tables pass because CheckTabelleCount reports them; otherwise a total
        /// below 5 ha fails, e.g. 4.9 fails and 5.0 passes.
        /// </summary>
        private bool CheckGesamtflaeche()
        {
            if (Tabelle == null) return true;
            if (Tabelle.Count == 0) return true;
            if (Gesamtflaeche < 5) return false;
            return true;
        }

        /// <summary>
        /// Only active when the system's Fehlerkriterien.FlaechenAnSwHaltung flag is set. It then
        /// fails when the node is a SchachtDO whose Kanalart is Sonderbauwerk. Other KnotenDO kinds
        /// and a missing node pass.
        /// </summary>
        private bool CheckSchachtKanalart()
        {
            if (!(evdaniaSystem as ExtranSystem).Fehlerkriterien.FlaechenAnSwHaltung) return true;
            if (SchachtRef != null &&
                SchachtRef is SchachtDO &&
                (SchachtRef as SchachtDO).Kanalart == EKanalart.Sonderbauwerk)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Slope in percent is the height difference over the flow length, rounded to 3 decimals.
        /// Example: 120.0 and 100.0 over 500 m give 4.0. Returns null when FliessLaenge is 0; the
        /// result is negative when HoeheOben lies below HoeheUnten.
        /// </summary>
        public double? CalcGefaelle()
        {
            if (FliessLaenge != 0)
                return Math.Round(((HoeheOben - HoeheUnten) / FliessLaenge) * 100, 3);
            else
                return null;
        }
        /// <summary>
        /// Returns FliessLaenge in km divided by the square root of |Gefaelle| as a fraction.
        /// Example: 500 m at 4 % gives 0.5 / 0.2 = 2.5. Returns null when there is no slope or no
        /// flow length. A slope of exactly 0 divides by zero in double arithmetic and yields
        /// infinity instead of throwing.
        /// </summary>
        public double? CalcOrohydrogrFaktor()
        {
            if (Gefaelle == null || FliessLaenge == 0)
            {
                return null;
            }
            double GefaelleZahl = Math.Abs(Gefaelle.Value / 100);
            double Wert = ((double)FliessLaenge / 1000) / Math.Sqrt(GefaelleZahl);
            return Wert;
        }
        /// <summary>
        /// Area-weighted mean of the table keys, rounded to an integer with Math.Round's default
        /// round-half-to-even rule, so 72.5 gives 72. Example: (60, 2.0) and (80, 3.0) give (120 +
        /// 240) / 5 = 72. Null when the table is null or the total area is 0.
        /// </summary>
        public int? CalcCNMittelwert()
        {
            if (Tabelle == null || Gesamtflaeche == 0) return null;
            double Wert = 0;
            foreach (var eintrag in Tabelle)
            {
                Wert += eintrag.Key * eintrag.Value;
            }
            double davon = Wert / Gesamtflaeche;
            int ergebnis = (int)Math.Round(davon, 0);
            return ergebnis;
        }
        /// <summary>
        /// Places the point 10 above the node's X and 10 above its Y, e.g. node (1000, 2000) gives
        /// (1010, 2010). Without overwrite, an existing X or Y keeps the current position. Nothing
        /// happens when the node or either of its coordinates is missing.
        /// </summary>
        public void CalcPosition(bool overwrite)
        {
            if (!overwrite)
            {
                if (XKoordinate.HasValue || YKoordinate.HasValue) return;
            }

            if (SchachtRef == null) return;
            if (!SchachtRef.XKoordinate.HasValue || !SchachtRef.YKoordinate.HasValue) return;

            // 10 m am Knoten addieren
            double dXMove = 10;
            // X is set before Y, so for a moment the point combines the new X with the old Y, or
            // with NaN if there was none.
            XKoordinate = SchachtRef.XKoordinate.Value + dXMove;
            YKoordinate = SchachtRef.YKoordinate.Value + dXMove;
        }

        /// <summary>
        /// Runs after the base handling and reacts by property name. Names containing "Hoehe"
        /// (HoeheOben, HoeheUnten) and FliessLaenge recompute Gefaelle through its setter, which
        /// also re-runs its rule. A node change positions the point only if it has none. Coordinate
        /// changes extend the system boundaries while validation is on.
        /// </summary>
        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);
            // Gefaelle neu berechnen ?
            if (property.Contains("Hoehe") || property.Equals("FliessLaenge"))
            {
                Gefaelle = CalcGefaelle();
            }
            else if (property.Contains("SchachtRef"))
            {
                // Setting Schacht also raises SchachtRef, so both the name setter and the
                // reference setter lead here; CalcPosition(false) leaves an existing position
                // alone.
                CalcPosition(false);
            }
            else if (property == "XKoordinate" || property == "YKoordinate")
            {
                if (evdaniaSystem != null && evdaniaSystem.DoValidation)
                {
                    evdaniaSystem.SystemBoundaries.AddCoordinate(XKoordinate, YKoordinate);
                }
            }

            // This chain is separate from the one above. A new Geometry re-raises both coordinate
            // names, and a new Tabelle moves the event handlers from the previous collection to
            // the current one, so later edits inside the table refresh Gesamtflaeche and
            // CNMittelwert.
            if (property == "Geometry")
            {
                NotifyPropertyChanged("XKoordinate");
                NotifyPropertyChanged("YKoordinate");
            }
            else if (property == "Tabelle")
            {
                UpdateTableCalculatedFields();

                // Detaching first stops a replaced collection from still raising notifications on
                // this object.
                if (_lastTable != null)
                {
                    _lastTable.CollectionChanged -= TabelleOnCollectionChanged;
                    _lastTable.ItemPropertyChanged -= TabelleOnItemPropertyChanged;
                }

                if (Tabelle != null)
                {
                    Tabelle.CollectionChanged += TabelleOnCollectionChanged;
                    Tabelle.ItemPropertyChanged += TabelleOnItemPropertyChanged;
                }

                // This is recorded even when null, so a later replacement skips the detach step.
                _lastTable = Tabelle;
            }
        }

        private void TabelleOnItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateTableCalculatedFields();
        }

        private void TabelleOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateTableCalculatedFields();
        }

        /// <summary>
        /// Only raises notifications: Gesamtflaeche and CNMittelwert are computed on each read, so
        /// there is nothing to store; both adding or removing entries and editing one entry's key
        /// or value arrive here.
        /// </summary>
        private void UpdateTableCalculatedFields()
        {
            NotifyPropertyChanged("Gesamtflaeche");
            NotifyPropertyChanged("CNMittelwert");
        }

        public Geometry GetGeometry()
        {
            return GetValidGeometryOrNull(Geometry);
        }

        /// <summary>
        /// Computes the reprojected coordinates immediately but returns an Action that writes them,
        /// so the caller decides when the object changes. Returns null when a coordinate is missing
        /// or, with ignore0Coords, when either coordinate is exactly 0; null means there is nothing
        /// to apply. The z array holds a single height of 0.
        /// </summary>
        public Action ReprojectGeometry(ProjectionInfo pSource, ProjectionInfo pTarget, DatumTransform dt, bool ignore0Coords)
        {
            if (!XKoordinate.HasValue || !YKoordinate.HasValue) return null;
            if (ignore0Coords)
            {
                if (XKoordinate.Equals(0d) || YKoordinate.Equals(0d)) return null;
            }
            // Daten für Reprojektion
            double[] xyCoords = new double[] { XKoordinate.Value, YKoordinate.Value };
            double[] z = new double[1];
            // Reprojektion durchführen
            Reproject.ReprojectPoints(xyCoords, z, pSource, 0, pTarget, 0, dt, 0, 1);

            // Abschließend in Objekt übernehmen
            return () =>
            {
                // Koordinaten zuweisen
                XKoordinate = xyCoords[0];
                YKoordinate = xyCoords[1];
            };
        }
        /// <summary>
        /// Replaces the point directly, without the per-axis comparison and rounding of the
        /// coordinate setters.
        /// </summary>
        public void SetCoords(double xCoord, double yCoord)
        {
            Geometry = GeometryUtils.CreatePoint(xCoord, yCoord);
        }

        /// <summary>
        /// Only the Point geometry type qualifies.
        /// </summary>
        public override bool CanBeCreatedFrom(Type geometryType)
        {
            if (geometryType == typeof(Point)) return true;
            return false;
        }

        /// <summary>
        /// Asks the transformer for the height difference at the point for the new height system.
        /// An empty message means success and returns an Action that shifts both heights later. A
        /// message records a validation error under this object's name, sets errOccured and returns
        /// null. Missing coordinates, or a 0 coordinate when ingnoreNullKoords is set, return null
        /// without touching errOccured.
        /// </summary>
        public Action TransformHeigth(IHeigthTransformer htransformer, EHbs newHBS, bool ingnoreNullKoords, ref bool errOccured)
        {
            if (!XKoordinate.HasValue || !YKoordinate.HasValue) return null;
            if (ingnoreNullKoords)
            {
                if (XKoordinate.Equals(0d) || YKoordinate.Equals(0d)) return null;
            }

            string em = string.Empty;
            double diff = htransformer.TransformHeigth(XKoordinate.GetValueOrDefault(), YKoordinate.GetValueOrDefault(), newHBS, ref em);
            if (string.IsNullOrEmpty(em))
            {
                return () =>
                {
                    TransformHeigth(diff);
                };
            }
            else
            {
                evdaniaSystem.Validator.AddErrorMessage(ValidationType.Error, Name, GetDisplayName(""), em, Extran.Data.DataObjects.Properties.Resources.HOEHENTRANSFORMATION);
                errOccured = true;
                return null;
            }
        }

        /// <summary>
        /// Shifts both heights by the same amount, so their difference and therefore the slope stay
        /// the same; e.g. +0.15 turns 120.0 and 100.0 into 120.15 and 100.15.
        /// </summary>
        public virtual void TransformHeigth(double heigthdiff)
        {
            HoeheOben += heigthdiff;
            HoeheUnten += heigthdiff;
        }

        /// <summary>
        /// Looks up this object's Id among the "GipsObjectExt" rows. If found, it drops the current
        /// extension from Extensions and builds a new one for this object, reading its values from
        /// the row when the row is not null. Without a matching row the current extension stays as
        /// it is.
        /// </summary>
        public override void FillExtensionsFromDB(Dictionary<string, Dictionary<int, DataRow>> myExtTables)
        {
            base.FillExtensionsFromDB(myExtTables);

            if (myExtTables.ContainsKey("GipsObjectExt"))
            {
                if (myExtTables["GipsObjectExt"].ContainsKey(Id))
                {
                    DataRow drow = myExtTables["GipsObjectExt"][Id];
                    if (m_GipsObjectExt != null) Extensions.Remove(m_GipsObjectExt);
                    m_GipsObjectExt = new GipsObjectExt(this);
                    if (drow != null) m_GipsObjectExt.ReadFromDataRow<Extran.Database.DBModelAttribute>(drow);
                }
            }
        }

        /// <summary>
        /// Swaps the extension: the old one is removed from Extensions, the new one is added unless
        /// already present, and it becomes the backing object for the GipsObjectExt_* properties.
        /// </summary>
        public void SetGipsObjectExt(GipsObjectExt ext)
        {
            if (m_GipsObjectExt != null) if (Extensions.Contains(m_GipsObjectExt)) Extensions.Remove(m_GipsObjectExt);
            if (!Extensions.Contains(ext)) Extensions.Add(ext);
            m_GipsObjectExt = ext;
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_Handle", -1, true, true, true, false, false, -1, false)]
        public long? GipsObjectExt_Handle
        {
            // Reading falls back to the shared GipsObjectExt.StandardObjekt and keeps that
            // reference, so values come from the default until a setter runs.
            get
            {
                if (m_GipsObjectExt == null) m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.Handle;
            }
            // Writing first replaces a null or shared default extension with an instance for this
            // object, so these setters never change the shared default. Only a real change marks
            // the object modified.
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);
                if (m_GipsObjectExt.Handle != value)
                {
                    SetModified();
                    m_GipsObjectExt.Handle = value;
                    // The notification is raised only in an ExtranSystem with IsGips set; a null
                    // system gives null through ?. and falls back to false.
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false) NotifyPropertyChanged("GipsObjectExt_Handle");
                }
            }
        }

        [Description("Name der Konfiguration zur Darstellung in GIPS")]
        [EvdaniaMetaData("GipsObjectExt_Configuration", -1, false, true, true, true, false, -1, false)]
        public string GipsObjectExt_Configuration
        {
            // Read-only here; the value comes from whichever extension is current, the shared
            // default included.
            get
            {
                if (m_GipsObjectExt == null) m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.Configuration;
            }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_Redraw", -1, false, true, false, false, false, -1, true)]
        public bool GipsObjectExt_Redraw
        {
            get
            {
                if (m_GipsObjectExt == null) m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.Redraw;
            }
            // Same replace-default-then-write pattern as GipsObjectExt_Handle.
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);
                if (m_GipsObjectExt.Redraw != value)
                {
                    SetModified();
                    m_GipsObjectExt.Redraw = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false) NotifyPropertyChanged("GipsObjectExt_Redraw");
                }
            }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ConfigurationId", -1, true, false, true, false, false, -1, false)]
        public int? GipsObjectExt_ConfigurationId
        {
            get
            {
                if (m_GipsObjectExt == null) m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.ConfigurationId;
            }
            // Same replace-default-then-write pattern as GipsObjectExt_Handle.
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);
                if (m_GipsObjectExt.ConfigurationId != value)
                {
                    SetModified();
                    m_GipsObjectExt.ConfigurationId = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false) NotifyPropertyChanged("GipsObjectExt_ConfigurationId");
                }
            }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ConfigurationObj", -1, true, false, true, false, false, -1, false)]
        public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj
        {
            get
            {
                if (m_GipsObjectExt == null) m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.ConfigurationObj;
            }
            // Same pattern, but a change here does not call SetModified.
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);
                if (m_GipsObjectExt.ConfigurationObj != value)
                {
                    m_GipsObjectExt.ConfigurationObj = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false) NotifyPropertyChanged("GipsObjectExt_ConfigurationObj");
                }
            }
        }

        [Description("z.Zt. keine Verwendung, Indexfarbe, AutoCAD ACI Farbindex")]
        [EvdaniaMetaData("GipsObjectExt_ColorIndex", -1, true, false, false, false, false, -1, false)]
        public short? GipsObjectExt_ColorIndex
        {
            get
            {
                if (m_GipsObjectExt == null) m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.ColorIndex;
            }
            // Same replace-default-then-write pattern as GipsObjectExt_Handle.
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);
                if (m_GipsObjectExt.ColorIndex != value)
                {
                    SetModified();
                    m_GipsObjectExt.ColorIndex = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false) NotifyPropertyChanged("GipsObjectExt_ColorIndex");
                }
            }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ZusatzInfo", -1, false, false, false, false, false, -1, false)]
        public bool GipsObjectExt_ZusatzInfo
        {
            get
            {
                if (m_GipsObjectExt == null) m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.ZusatzInfo;
            }
            // Same replace-default-then-write pattern as GipsObjectExt_Handle.
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);
                if (m_GipsObjectExt.ZusatzInfo != value)
                {
                    SetModified();
                    m_GipsObjectExt.ZusatzInfo = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false) NotifyPropertyChanged("GipsObjectExt_ZusatzInfo");
                }
            }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ZusatzInfo2", -1, false, false, false, false, false, -1, false)]
        public string GipsObjectExt_ZusatzInfo2
        {
            get
            {
                if (m_GipsObjectExt == null) m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.ZusatzInfo2;
            }
            // Same replace-default-then-write pattern; the string comparison is by value.
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);
                if (m_GipsObjectExt.ZusatzInfo2 != value)
                {
                    SetModified();
                    m_GipsObjectExt.ZusatzInfo2 = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false) NotifyPropertyChanged("GipsObjectExt_ZusatzInfo2");
                }
            }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_LastHandle", -1, true, false, false, false, false, -1, false)]
        public long? GipsObjectExt_LastHandle
        {
            get
            {
                if (m_GipsObjectExt == null) m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.LastHandle;
            }
            // Same pattern, and like ConfigurationObj this change does not call SetModified.
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);
                if (m_GipsObjectExt.LastHandle != value)
                {
                    m_GipsObjectExt.LastHandle = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false) NotifyPropertyChanged("GipsObjectExt_LastHandle");
                }
            }
        }
        public override int GetHelpId()
        {
            return 0;
        }
    }
}
