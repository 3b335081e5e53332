/*
 * Shows NotizDO notes as black point features with six extra columns: the element type and element
 * a note refers to, its Typ, its Erledigt state and two comment texts. FillProperties copies all
 * six from the note. OnPropertyChanged rewrites the matching column and invalidates the feature's
 * area on the layer so it redraws.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using DotSpatial.Symbology;
using DotSpatial.Data;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using Evdania.Gis.UI;

namespace Evdania.Gis.Editor
{
    /// <summary>Layer für Notizen.  </summary>
    public class NotizLayer : BasisLayer
    {
        #region Konstanten Attributnamen
        /// <summary>
        /// These column names contain a space, unlike the properties TextKommentar1 and
        /// TextKommentar2 they are filled from.
        /// </summary>
        const string KOMMENTAR_1 = "Kommentar 1";
        const string KOMMENTAR_2 = "Kommentar 2";
        #endregion

        /// <summary>
        /// Name, colour and element type are fixed, so only the layer manager is passed in.
        /// </summary>
        public NotizLayer(EvdaniaLayerManager layerManager)
           : base(FeatureType.Point, Evdania.Gis.UI.Properties.Resources.Notiz, Color.Black, typeof(NotizDO), layerManager)
        {
            #region Datenherkunft // wird zum Kopieren verwendet
            AddColumn("Elementtyp", typeof(string));
            AddColumn("Element", typeof(string));
            AddColumn("Typ", typeof(int));
            AddColumn("Erledigt", typeof(bool));
            AddColumn(KOMMENTAR_1, typeof(string));
            AddColumn(KOMMENTAR_2, typeof(string));
            #endregion

            #region Symbolik
            Evdania.Gis.UI.SymbolHelper.Notiz(layer);
            SetDynamicVisibility(0);
            SetLabelDynamicVisibility(3000);
            #endregion
        }

        /// <summary>
        /// Notizen haben kein Kommentarfeld
        /// </summary>
        protected override bool HasKommentarField
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The base runs first. Its result and the local aendert flag are combined only at the end,
        /// so either one reports a change. Nothing is written when the object is not a NotizDO or
        /// the feature is null.
        /// </summary>
        protected override bool OnPropertyChanged(IGeometrieObjekt geoObjekt, PropertyChangedEventArgs args, IFeature feature)
        {
            bool changed = base.OnPropertyChanged(geoObjekt, args, feature);
            bool aendert = false;
            if (geoObjekt is NotizDO notiz && !(feature is null))
            {
                if (args.PropertyName == "ElementtypDisplay")
                {
                    feature.DataRow["Elementtyp"] = notiz.ElementtypDisplay;
                    aendert = true;
                    // Marks only the extent of this feature's envelope as needing a redraw, not
                    // the whole layer.
                    layer.Invalidate(new Extent(feature.Geometry.EnvelopeInternal));
                }
                // A change of either Element or ElementRef rereads notiz.Element into the Element
                // column.
                if (args.PropertyName == "Element" || args.PropertyName == "ElementRef")
                {
                    feature.DataRow["Element"] = notiz.Element;
                    aendert = true;
                    layer.Invalidate(new Extent(feature.Geometry.EnvelopeInternal));
                }
                if (args.PropertyName == "Typ")
                {
                    feature.DataRow["Typ"] = notiz.Typ;
                    aendert = true;
                    layer.Invalidate(new Extent(feature.Geometry.EnvelopeInternal));
                }
                if (args.PropertyName == "Erledigt")
                {
                    feature.DataRow["Erledigt"] = notiz.Erledigt;
                    aendert = true;
                    layer.Invalidate(new Extent(feature.Geometry.EnvelopeInternal));
                }
                if (args.PropertyName == "TextKommentar1")
                {
                    feature.DataRow[KOMMENTAR_1] = notiz.TextKommentar1;
                    aendert = true;
                    layer.Invalidate(new Extent(feature.Geometry.EnvelopeInternal));
                }
                if (args.PropertyName == "TextKommentar2")
                {
                    feature.DataRow[KOMMENTAR_2] = notiz.TextKommentar2;
                    aendert = true;
                    layer.Invalidate(new Extent(feature.Geometry.EnvelopeInternal));
                }
            }
            return changed || aendert;
        }

        /// <summary>
        /// All six columns are copied after the base fills its part. Unlike OnPropertyChanged, this
        /// method does not invalidate the layer.
        /// </summary>
        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);
            if (geoObjekt is NotizDO notiz && !(feature is null))
            {
                feature.DataRow["Elementtyp"] = notiz.ElementtypDisplay;
                feature.DataRow["Element"] = notiz.Element;
                feature.DataRow["Typ"] = notiz.Typ;
                feature.DataRow["Erledigt"] = notiz.Erledigt;
                feature.DataRow[KOMMENTAR_1] = notiz.TextKommentar1;
                feature.DataRow[KOMMENTAR_2] = notiz.TextKommentar2;
            }
        }
    }
}
