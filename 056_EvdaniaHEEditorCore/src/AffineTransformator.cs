/*
 * Applies one composed affine transformation to every geometric element of the network held by an
 * EvdaniaSystem. Transform chains these steps: shift the pivot to (0,0), then optional scale,
 * rotation and reflections, then shift back plus the user offset. TransformNet then walks each
 * element kind and applies that chain. The pivot is either the custom origin or the centre of the
 * node bounding box. Elements whose transform returns true are named into a caller-supplied
 * StringBuilder, kept in a field for the duration of the call, and property-change notifications
 * are suspended around the whole update.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using Evdania.Gui.Forms;
using Evdania.IO;
using System.Text;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Plain settings holder read once by Transform; the scales default to 1.0 so a fresh instance
    /// adds no scale step.
    /// </summary>
    public class AffineTransformationParameters
    {
        public double ShiftX;

        public double ShiftY;

        public double ShiftZ;

        /// <summary>
        /// Rotation angle in degrees
        /// </summary>
        public double Angle;

        /// <summary>
        /// When false, CustomOriginX/Y are ignored and the centre of the node bounding box becomes
        /// the pivot.
        /// </summary>
        public bool UseCustomOrigin;

        public bool ReflectVertically;

        public bool ReflectHorzontally;

        public double CustomOriginX;

        public double CustomOriginY;

        public double ScaleX = 1.0;

        public double ScaleY = 1.0;

        public double ScaleZ = 1.0;

        /// <summary>
        /// Only passed through to MultipleAffineTransformation.AdjustNullCoordinates.
        /// </summary>
        public bool AdjustNullCoordinates;
    }

    public class AffineTransformator
    {
        private readonly EvdaniaSystem _extranSystem;

        /// <summary>
        /// Replaced on every Transform call and may be null, in which case LogNullCoords writes
        /// nothing.
        /// </summary>
        private StringBuilder _sbLogNullElements;

        public AffineTransformator(EvdaniaSystem extranSystem)
        {
            _extranSystem = extranSystem;
        }

        public INetzansichtPropertyChanged NetzansichtPropertyChanged { get; set; }

        public void Transform(AffineTransformationParameters parameters, StringBuilder logNullElements)
        {
            // Stored in the field so that LogNullCoords, called deep inside TransformNet, can
            // reach it without extra parameters.
            _sbLogNullElements = logNullElements;

            MultipleAffineTransformation mainTransformation = new MultipleAffineTransformation();
            mainTransformation.AdjustNullCoordinates = parameters.AdjustNullCoordinates;

            var originX = parameters.CustomOriginX;
            var originY = parameters.CustomOriginY;

            if (!parameters.UseCustomOrigin)
            {
                CalculateCenter(out originX, out originY);
            }

            // Moves the pivot to (0,0) so the later scale, rotation and reflections, all built
            // around (0,0), act about the pivot; e.g. pivot (100,50), point (110,50), scale 2:
            // (10,0) becomes (20,0), then (120,50) after the final shift.
            mainTransformation.AddTransformation(new TranslationTransformation(-originX, -originY, 0));

            // Scale transformation if necessary
            if (parameters.ScaleX != 1.0 || parameters.ScaleY != 1.0 || parameters.ScaleZ != 1.0)
            {
                mainTransformation.AddTransformation(new ScaleTransformation(parameters.ScaleX, parameters.ScaleY, parameters.ScaleZ, 0, 0));
            }

            if (parameters.Angle != 0)
            {
                // Angle is in degrees; an angle of zero adds no step.
                mainTransformation.AddTransformation(new RotationTransformation(parameters.Angle, 0, 0));
            }

            if (parameters.ReflectHorzontally)
            {
                // Reflections come after rotation in the chain, and both are appended when both
                // flags are set.
                mainTransformation.AddTransformation(new ReflectionTransformation(0, 0, 0));
            }

            if (parameters.ReflectVertically)
            {
                mainTransformation.AddTransformation(new ReflectionTransformation(90.0, 0, 0));
            }

            // Undoes the first translation and applies the user shift in one step; Z receives only
            // ShiftZ because no Z pivot was subtracted.
            mainTransformation.AddTransformation(new TranslationTransformation(originX + parameters.ShiftX, originY + parameters.ShiftY, parameters.ShiftZ));

            // Notifications stay suspended until every element is moved and validated, then
            // resume.
            NetzansichtPropertyChanged?.SuspendPropertyChanged();
            TransformNet(_extranSystem, mainTransformation);
            _extranSystem.ValidateAll();
            _extranSystem.ValidateAll();
            NetzansichtPropertyChanged?.ResumePropertyChanged(false, false);
        }

        private void TransformNet(EvdaniaSystem extranSystem, IAffineTransformation transformation)
        {
            // Edges go first; edges without geometry are reported through Logger and skipped, not
            // added to the null list.
            foreach (KanteDO item in extranSystem.GetList<KanteDO>())
            {
                if (item.Geometry == null)
                {
                    Logger.Log.Message(string.Format(Properties.Resources.KoordinatenverschiebungFehlerBeiKante, item.Name));
                    continue;
                }
                else
                {
                    item.AffineTransform(transformation);
                }
            }

            foreach (KnotenDO item in extranSystem.GetList<KnotenDO>())
            {
                // The flag is set only for the duration of each node's own transform.
                item.SkipUpdateDependantGeometries = true;
                // A true result is logged as an element with null coordinates.
                if (item.AffineTransform(transformation))
                {
                    LogNullCoords(item);
                }
                item.SkipUpdateDependantGeometries = false;
            }

            foreach (var item in extranSystem.GetList<EinzeleinleiterDO>())
            {
                if (item.AffineTransform(transformation))
                {
                    LogNullCoords(item);
                }
            }

            foreach (var item in extranSystem.GetList<RegenschreiberDO>())
            {
                if (item.AffineTransform(transformation))
                {
                    LogNullCoords(item);
                }
            }

            foreach (var item in extranSystem.GetList<RegenwasserbehandlungDO>())
            {
                // The cast selects the IPunctualGeometry implementation of AffineTransform for
                // this type.
                if ((item as IPunctualGeometry).AffineTransform(transformation))
                {
                    LogNullCoords(item);
                }
            }

            foreach (var item in extranSystem.GetList<AussengebietDO>())
            {
                if ((item as IPunctualGeometry).AffineTransform(transformation))
                {
                    LogNullCoords(item);
                }
            }

            foreach (var item in extranSystem.GetList<IFlaeche>())
            {
                // Area results are not checked, so areas never reach the null list.
                item.AffineTransform(transformation, true);
            }

            foreach (var item in extranSystem.GetList<BauwerkDO>())
            {
                if (item.AffineTransform(transformation))
                {
                    LogNullCoords(item);
                }
            }

            foreach (var item in extranSystem.GetList<NotizDO>())
            {
                if ((item as IPunctualGeometry).AffineTransform(transformation))
                {
                    LogNullCoords(item);
                }
            }
        }

        /// <summary>
        /// Calculates the bounding box of all nodes in the network.
        /// </summary>
        private void CalculateBoundingBox(out double MinX, out double MinY, out double MaxX, out double MaxY)
        {
            // Starting at the extremes lets the first node replace each bound; with no nodes the
            // bounds stay put and CalculateCenter yields (0,0), since double.MinValue is
            // -double.MaxValue.
            MinX = double.MaxValue;
            MinY = double.MaxValue;
            MaxX = double.MinValue;
            MaxY = double.MinValue;

            foreach (KnotenDO item in _extranSystem.GetList<KnotenDO>())
            {
                if (MinX > item.XKoordinate)
                {
                    MinX = (double)item.XKoordinate;
                }

                if (MinY > item.YKoordinate)
                {
                    MinY = (double)item.YKoordinate;
                }

                if (MaxX < item.XKoordinate)
                {
                    MaxX = (double)item.XKoordinate;
                }

                if (MaxY < item.YKoordinate)
                {
                    MaxY = (double)item.YKoordinate;
                }
            }
        }

        public void CalculateCenter(out double midX, out double midY)
        {
            double MinX, MinY, MaxX, MaxY;
            CalculateBoundingBox(out MinX, out MinY, out MaxX, out MaxY);

            // E.g. nodes at X 100 and 300 give midX 200.
            midX = (MinX + MaxX) / 2;
            midY = (MinY + MaxY) / 2;
        }

        public void CalculateBottomLeftCorner(out double bottomLeftX, out double bottomLeftY)
        {
            double MinX, MinY, MaxX, MaxY;
            CalculateBoundingBox(out MinX, out MinY, out MaxX, out MaxY);
            // The corner is the smallest X and Y over all nodes, not the coordinates of any one
            // node.
            bottomLeftX = MinX;
            bottomLeftY = MinY;
        }

        /// <summary>
        /// Dokumentiert welche Elemente eine Nullkoordinate haben obwohl sie eine andere haben sollten.
        /// </summary>
        private void LogNullCoords(EvdaniaObjektDO element)
        {
            // One line per element, as name followed by object type in brackets.
            _sbLogNullElements?.AppendLine($"{element.Name} ({element.Objektart})");
        }
    }
}
