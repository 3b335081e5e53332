/*
 * Defines the base data object for model elements shown in the object list. It stores a display
 * color both as a color index in the range 1 to 255 and as an ARGB integer, and keeps the two in
 * step. Setting ColorIndex runs a static validation rule that clears out-of-range indexes, and the
 * property-change hook then derives Color from the index. The HE-Connect methods copy name, id,
 * comment, timestamp and point, line or multipolygon geometry to and from a ModellObjektHec.
 * Delete first removes referenced GruppenzuordnungDO, BauwerkKanteDO, BauwerkKnotenDO and
 * BauwerkVorgaengerNachfolgerDO objects, and helper checks cover whitespace in names and geometry
 * validity.
 */
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Gis.Interfaces;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data.Common;
using System.Linq;
using System.Xml.Serialization;
using Evdania.Extran.Database;
using IGeometrieObjekt = Evdania.Gis.Interfaces.IGeometrieObjekt;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Alle Objekte, die in der Objektliste angezeigt werden sollen.
    /// </summary>
    [Description("Alle Objekte, die in der Objektliste angezeigt werden sollen.")]
    [HEConnect(true)]
    [Serializable]
    public class ModellObjektDO : EvdaniaObjektDO
    {
        /// <summary>
        /// Used by HEPipeline2.
        /// </summary>
        public ModellObjektDO()
        {
        }

        /// <summary>
        /// Visible starts as true, and the nullable color fields start as null, which means no
        /// color is assigned.
        /// </summary>
        protected bool m_Visible = true;
        protected int? m_Color;
        protected int? m_ColorOld;
        protected short? m_ColorIndex;
        protected short? m_ColorIndexOld;
        /// <summary>
        /// The static rule is shared by all instances; its lambda refers to the field itself, which
        /// works because the lambda runs only when the rule is evaluated, after the field has been
        /// assigned.
        /// </summary>
        public static ValidationRule<ModellObjektDO> ruleModellObjektColorIndex
                    = new ValidationRule<ModellObjektDO>(
                        entity => ruleModellObjektColorIndex.Validate(entity, entity.ColorIndex),
                        new[]
                        {
                            new CheckCondition<ModellObjektDO>
                            {
                                // CheckColorIndex always returns true, so this condition never
                                // reports the error message; an out-of-range index is cleared to
                                // null instead.
                                Condition = Me => Me.CheckColorIndex(),
                                Message = GetResourceString(nameof(ModellObjektDO) + "_" + nameof(ColorIndex) + "_ConditionValidator1"),
                                Typ = ValidationType.Error,
                                Category = "Gips",
                            }
                        },
                        nameof(ruleModellObjektColorIndex).GetHashCode(),
                        nameof(ColorIndex));

        public override int GetHelpId()
        {
            return 0; // wird erstmal überschrieben
        }

        [DBModel("int")]
        [EvdaniaMetaData(nameof(ModellObjektDO) + "_" + nameof(Color), -1, true, false, false, false, false, -1, false)]
        [Description("Farbe in der Anzeige des HE-Editors")]
        #region Prototype Elements: Property - EvdaniaObjektDO
        public int? Color
        {
            get
            {
                return m_Color;
            }
            set
            {
                // Notifications fire only on a real change, so assigning the current value again
                // is silent and does not call SetModified.
                bool raiseEvents = false;
                if (value != m_Color)
                {
                    SetModified();
                    m_Color = value;
                    raiseEvents = true;
                }
                if (raiseEvents)
                {
                    NotifyPropertyChangedStarted(nameof(Color));
                }
                if (raiseEvents)
                {
                    NotifyPropertyChanged(nameof(Color));
                    NotifyPropertyChangedFinished(nameof(Color));
                }
            }
        }
        #endregion // Prototype Elements: Property - EvdaniaObjektDO

        [EvdaniaMetaData(nameof(ModellObjektDO) + "_" + nameof(DisplayColor), -1, true, true, false, true, false, -1, true)]
        [Description("")]
        #region Higher Elements: Property - EvdaniaObjektDO
        public Color? DisplayColor
        {
            get
            {
                // Computed on every read from Color rather than cached, so it always reflects the
                // current ARGB value.
                return CalcDisplayColor();
            }
        }
        #endregion // Higher Elements: Property - EvdaniaObjektDO

        [DBModel("short")]
        [EvdaniaMetaData(nameof(ModellObjektDO) + "_" + nameof(ColorIndex), -1, true, true, false, false, false, -1, true)]
        [Description("Werte zwischen 1 und 255 , AutoCAD ACI Farbindex")]
        #region Prototype Elements: Property - EvdaniaObjektDO
        public short? ColorIndex
        {
            get
            {
                return m_ColorIndex;
            }
            set
            {
                bool raiseEvents = false;
                // Comparing nullable shorts with != treats null and a value as different, so
                // clearing an index counts as a change.
                if (value != m_ColorIndex)
                {
                    SetModified();
                    m_ColorIndex = value;
                    raiseEvents = true;
                }
                if (raiseEvents)
                {
                    NotifyPropertyChangedStarted(nameof(ColorIndex));
                }
                // The rule runs on every assignment, even an unchanged one, between the Started
                // and Changed notifications. Via CheckColorIndex it can reassign null, which
                // re-enters this setter once and then stops, because null passes the range check.
                ruleModellObjektColorIndex.IsValid(this);
                if (raiseEvents)
                {
                    NotifyPropertyChanged(nameof(ColorIndex));
                    NotifyPropertyChangedFinished(nameof(ColorIndex));
                }
            }
        }
        #endregion // Prototype Elements: Property - EvdaniaObjektDO

        [EvdaniaMetaData(nameof(ModellObjektDO) + "_" + nameof(Visible), -1, false, false, false, false, false, -1, true)]
        [Description("")]
        #region Prototype Elements: Property - EvdaniaObjektDO
        public bool Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                bool raiseEvents = false;
                // Unlike the other setters, this one does not call SetModified, so toggling
                // visibility alone does not mark the object as modified.
                if (value != m_Visible)
                {
                    m_Visible = value;
                    raiseEvents = true;
                }
                if (raiseEvents)
                {
                    NotifyPropertyChangedStarted(nameof(Visible));
                }
                if (raiseEvents)
                {
                    NotifyPropertyChanged(nameof(Visible));
                    NotifyPropertyChangedFinished(nameof(Visible));
                }
            }
        }
        #endregion // Prototype Elements: Property - EvdaniaObjektDO

        [EvdaniaMetaData(nameof(ModellObjektDO) + "_" + nameof(ColorLayerName), -1, false, true, true, false, false, 50, false)]
        [DBModel(50)]
        [Description("")]
        #region Prototype Elements: Property - EvdaniaObjektDO
        public string ColorLayerName
        {
            get
            {
                return m_ColorLayerName;
            }
            set
            {
                bool raiseEvents = false;
                if (value != m_ColorLayerName)
                {
                    SetModified();
                    m_ColorLayerName = value;
                    raiseEvents = true;
                }
                if (raiseEvents)
                {
                    NotifyPropertyChangedStarted(nameof(ColorLayerName));
                }
                if (raiseEvents)
                {
                    NotifyPropertyChanged(nameof(ColorLayerName));
                    NotifyPropertyChangedFinished(nameof(ColorLayerName));
                }
            }
        }
        #endregion // Prototype Elements: Property - EvdaniaObjektDO

        /// <summary>
        /// Reports no result output, no model output and an empty result table name.
        /// </summary>
        protected override bool ResultOutput
        {
            get { return false; }
        }

        void ExecuteDbCommandResult(DbCommand command)
        {
        }

        protected override bool ModelOutput
        {
            get { return false; }
        }

        void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        protected override string ResultTable
        {
            get { return String.Empty; }
        }

        public override bool Validate()
        {
            // The &= operator, unlike &&, still evaluates the color-index rule when the base
            // validation has already failed, so both sets of checks run every time.
            bool res = base.Validate();
            res &= ruleModellObjektColorIndex.IsValid(this);

            return res;
        }

        #region HE-Connect

        public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {
            var hec = itwhhec as ModellObjektHec;
            // Returns false without copying anything when the argument is not a ModellObjektHec.
            if (hec == null)
                return false;

            Name = hec.Name;
            // Id is copied directly, whatever the validation rules say.
            Id = hec.Id; // ! Independent of rule!
            Kommentar = hec.Kommentar;
            LastModified = hec.LastModified;

            // Only the first matching geometry kind is copied, checked as point, then line, then
            // multipolygon. If the transfer object lacks the matching interface, the geometry
            // stays unchanged and the method still returns true.
            if (this is IPunctualGeometry point)
            {
                var pointHec = itwhhec as IPunctualGeometryHec;
                if (pointHec != null)
                {
                    point.XKoordinate = pointHec.XKoordinate;
                    point.YKoordinate = pointHec.YKoordinate;
                }
            }
            else if (this is ILineGeometry line)
            {
                var lineHec = hec as ILineGeometryHec;
                if (lineHec != null)
                {
                    HECConverterLineGeometry.Set(line, lineHec);
                }
            }
            else if (this is IMultiPolygonGeometry multipolygon)
            {
                var multipolygonHec = hec as IMultiPolygonGeometryHec;
                if (multipolygonHec != null)
                {
                    HECConverterMultiPolygonGeometry.Set(multipolygon, multipolygonHec);
                }
            }

            return true;
        }

        public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            ModellObjektHec hec = new ModellObjektHec();

            hec.Name = Name;
            hec.Id = Id;
            hec.Kommentar = Kommentar;
            hec.LastModified = LastModified;

            // Each as-cast yields null when ModellObjektHec does not implement that interface, and
            // the matching geometry branch is then skipped.
            var pointHec = hec as IPunctualGeometryHec;
            var lineHec = hec as ILineGeometryHec;
            var multipolygonHec = hec as IMultiPolygonGeometryHec;

            if (this is IPunctualGeometry point && pointHec != null)
            {
                pointHec.XKoordinate = point.XKoordinate;
                pointHec.YKoordinate = point.YKoordinate;
            }
            else if (this is ILineGeometry line && lineHec != null)
            {
                HECConverterLineGeometry.Get(line, lineHec);
            }
            else if (this is IMultiPolygonGeometry multipolygon && multipolygonHec != null)
            {
                HECConverterMultiPolygonGeometry.Get(multipolygon, multipolygonHec);
            }

            return hec;
        }

        #endregion

        /// <summary>
        /// Objekte aus der ListRef entfernen (Deepdelete)
        /// </summary>
        public override void Delete()
        {
            // The flag is set before any dependent object is deleted, so code reached during those
            // deletions can see that this object is being removed.
            IsBeingDeleted = true;
            // ToList takes a snapshot, so the loop does not enumerate ListRefs directly while its
            // entries are being deleted.
            List<IBusinessEntity> listRef = ListRefs.Where(obj => obj is GruppenzuordnungDO
                || obj is BauwerkKanteDO
                || obj is BauwerkKnotenDO
                || obj is BauwerkVorgaengerNachfolgerDO).ToList();

            foreach (BusinessEntity objektDO in listRef)
            {
                evdaniaSystem.Delete(objektDO);
            }

            // The base deletion runs last, after the dependent objects are gone.
            base.Delete();
        }

        public Color? CalcDisplayColor()
        {
            if (Color != null)
            {
                // Color holds a packed ARGB integer; for example, -65536 (0xFFFF0000) gives opaque
                // red.
                return System.Drawing.Color.FromArgb(Color.Value);
            }
            return null;
        }

        /// <summary>
        /// Prueft, ob die Farbe einen gueltigen Wert hat.
        /// </summary>
        /// <returns></returns>
        public bool CheckColorIndex()
        {
            // Example: an index of 0 or 300 is set to null, while 1, 255 or null pass unchanged.
            if (ColorIndex != null && (ColorIndex < 1 || ColorIndex > 255))
            {
                ColorIndex = null;
            }
            return true;
        }

        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);
            // Color is derived from the index here, so setting ColorIndex overwrites any ARGB
            // value set directly, and clearing the index also clears Color.
            if (property == nameof(ColorIndex))
            {
                if (ColorIndex.HasValue)
                {
                    Color iColor = EvdaniaColor.ColorOf(ColorIndex.Value);
                    Color = iColor.ToArgb();
                }
                else
                {
                    Color = null;
                }
            }
        }

        public void SetColor(EvdaniaColor color)
        {
            if (color != null)
            {
                // The index takes precedence: when both an index and a color are given, Color is
                // derived from the index and the explicit color is ignored. Setting ColorIndex
                // first also means the property-change hook and the explicit assignment produce
                // the same value.
                if (color.ColorIndex != null)
                {
                    ColorIndex = color.ColorIndex;
                    Color = EvdaniaColor.ColorOf(color.ColorIndex.Value).ToArgb();
                }
                else if (color.Color != null)
                {
                    // With only an explicit color, the index is cleared first so that the hook's
                    // reset of Color to null is overwritten by the given ARGB value.
                    ColorIndex = null;
                    Color = color.Color.Value.ToArgb();
                }
                else
                {
                    ColorIndex = null;
                    Color = null;
                }
            }
            else
            {
                // A null EvdaniaColor clears both fields, the same as an EvdaniaColor with neither
                // value set.
                ColorIndex = null;
                Color = null;
            }
        }

        public void SetColor(NamedColoredLayer layer)
        {
            // A null layer clears the color, the layer name and LayerGuid; otherwise both name
            // properties receive the layer's RawName.
            SetColor(layer?.EvdaniaColor);
            ColorLayerName = layer?.RawName;
            LayerGuid = layer?.RawName;
        }

        protected string m_ColorLayerName;
        /// <summary>
        /// Feld für Kalenteries zum Aktualisieren der Layerfarbe.
        /// </summary>
		protected string m_ColorLayerNameOld;
        private string layerGuid;

        public string LayerGuid
        {
            get { return layerGuid; }
            set
            {
                // Assigns and notifies on every set, even when the value is unchanged, and does
                // not call SetModified.
                layerGuid = value; 
                NotifyPropertyChanged(nameof(LayerGuid));
            }
        }

        public EvdaniaColor EvdaniaColor
        {
            // Each read builds a new EvdaniaColor from the current index and color, so changing
            // the returned object does not affect this entity; assigning one goes through
            // SetColor.
            get => new EvdaniaColor(ColorIndex, Color);
            set => SetColor(value);
        }

        /// <summary>
        /// Hilfsmethode zum Erzeugen von Geometrieobjekten
        /// </summary>
        /// <param name="xIn">X-Koordinate</param>
        /// <param name="yIn">Y-Koordinate</param>
        /// <returns>NetTopologySuite.Geometries.Coordinate-Objekt</returns>
        protected static Coordinate CreateCoordinate(double? xIn, double? yIn)
        {
            // Returns null when either coordinate is missing, so callers must handle a null
            // Coordinate.
            if (!xIn.HasValue || !yIn.HasValue)
            {
                return null;
            }
            double[] xy = new double[2];
            double[] z = new double[1];
            xy[0] = xIn.Value;
            xy[1] = yIn.Value;
            z[0] = 1.0;
            // Builds a two-dimensional coordinate from x and y only.
            return new Coordinate(xy[0], xy[1]);
        }

        /// <summary>
        /// Darf in den Namen Leerzeichen vorkommen?
        /// </summary>
        /// <remarks>
        /// Benutze im Namen keine Leerzeichen. 
        /// Tab-Stops in Export Dateien könnten auftreten.
        ///</remarks>
        protected virtual bool WhiteSpaceInNameAllowed => true;

        /// <summary>
        /// Benutze im Namen keine Leerzeichen. 
        /// Tab-Stops in Export Dateien könnten auftreten.
        /// </summary>
        /// <returns></returns>
        public bool CheckNameContainsNoWhitespace()
        {
            // Subclasses override WhiteSpaceInNameAllowed to turn this check on; with the default
            // of true, every name passes.
            if (WhiteSpaceInNameAllowed)
            {
                return true;
            }

            if (string.IsNullOrEmpty(Name))
            {
                return true;
            }
            // char.IsWhiteSpace matches spaces, tabs and line breaks, so a name such as "Haltung
            // 1" fails when whitespace is not allowed.
            return !Name.Any(char.IsWhiteSpace);
        }

        /// <summary>
        /// Does the model element need a valid geometry, when calculating hydraulics.
        /// Override, when needed, as not all model elements has geometry.
        /// </summary>
        protected virtual bool RequiresValidGeometry => false;

        /// <summary>
        /// Validation against NetTopologySuite.Geometries.Geometry-IsValid
        /// </summary>
        /// <returns>True, if geometry is null or valid</returns>
        public bool CheckGeometry()
        {
            // RequiresValidGeometry defaults to false, so only subclasses that override it are
            // actually checked.
            if (!RequiresValidGeometry)
            {
                return true; // Object has no geometry, or geometry is not supposed to be checked.
            }

            if (this is IGeometrieObjekt geometrieObjekt)
            {
                var geom = geometrieObjekt.GetGeometry();
                // When validity is required, a null geometry counts as a failure, just like a
                // geometry that NetTopologySuite reports as invalid.
                return geom != null && geom.IsValid;
            }
            // An object that requires a valid geometry but does not implement IGeometrieObjekt
            // passes.
            return true;
        }
    }
}
