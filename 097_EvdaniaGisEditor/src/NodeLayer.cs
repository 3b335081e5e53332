/*
 * Keeps the attribute rows of point features in step with node objects (KnotenDO) such as
 * SchachtDO, SpeicherschachtDO, VersickerungselementDO and AuslassDO. The constructor uses the
 * shaft symbol for SchachtDO and an ellipse for every other type, sets the visibility thresholds
 * and adds columns by element type. FillProperties writes the whole row. OnPropertyChanged
 * rewrites the columns tied to one changed property and returns true if anything changed here or
 * in the base.
 */
using DotSpatial.Data;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace Evdania.Gis.Editor
{
    /// <summary>
    /// Layer für Knoten, z.B. Schächte, Speicherschächte, Auslässe etc.
    /// </summary>
    public class NodeLayer : BasisLayer
    {
        #region Konstanten Attributnamen
        /// <summary>
        /// These names match those in the edge layer. The remaining columns here are written as
        /// string literals, which must agree between the constructor and both methods.
        /// </summary>
        private const string PLSTATUS = "PlStatus";
        private const string ZUSATZ1 = "Zusatz1";
        private const string ZUSATZ2 = "Zusatz2";
        #endregion

        public NodeLayer(string bezeichnung, Color farbe, Type elementType, Evdania.Gis.UI.EvdaniaLayerManager layerManager)
            : base(FeatureType.Point, bezeichnung, farbe, elementType, layerManager)
        {

            #region Symbolik
            if (elementType == typeof(SchachtDO))
            {
                Evdania.Gis.UI.SymbolHelper.Schacht(layer, farbe, Evdania.Gis.UI.EvdaniaBaseFeatureLayer.Einstellungen.KnotenSize);
            }
            else
            {
                Evdania.Gis.UI.SymbolHelper.Node(layer, farbe, Evdania.Gis.UI.EvdaniaBaseFeatureLayer.Einstellungen.KnotenSize, DotSpatial.Symbology.PointShape.Ellipse);
            }
            SetDynamicVisibility(6000);
            SetLabelDynamicVisibility(3000);
            #endregion


            #region Datenherkunft // wird zum Kopieren verwendet
            // IsSubclassOf is false for KnotenDO itself and for types outside the node hierarchy.
            // Such a layer therefore gets no extra columns at all, not even PlStatus or the Zusatz
            // columns.
            if (elementType.IsSubclassOf(typeof(KnotenDO)))
            {
                if (elementType == typeof(SchachtDO))
                {
                    // Only a layer built for exactly SchachtDO gets Kanalart and Druckdicht.
                    // Druckdicht is filled from DruckdichterDeckel.
                    featureSet.DataTable.Columns.Add(new DataColumn("Kanalart", typeof(int)));
                    featureSet.DataTable.Columns.Add(new DataColumn("Druckdicht", typeof(bool)));
                }

                if (elementType == typeof(SpeicherschachtDO)
                    || elementType == typeof(VersickerungselementDO)
                    || elementType == typeof(AuslassDO))
                {
                    featureSet.DataTable.Columns.Add(new DataColumn("Typ", typeof(int)));
                }

                AddColumn(PLSTATUS, typeof(int));
                featureSet.DataTable.Columns.Add(new DataColumn(ZUSATZ1, typeof(string)));
                featureSet.DataTable.Columns.Add(new DataColumn(ZUSATZ2, typeof(string)));
            }
            #endregion
        }

        /// <summary>
        /// Each property name is checked in its own if rather than in an else chain. The string
        /// indexers expect the columns the constructor added for this element type, and DataRow
        /// throws for a column name its table lacks.
        /// </summary>
        protected override bool OnPropertyChanged(IGeometrieObjekt geoObjekt, PropertyChangedEventArgs args, IFeature feature)
        {
            bool changed = base.OnPropertyChanged(geoObjekt, args, feature);


            if (geoObjekt is KnotenDO && feature != null)
            {
                KnotenDO knoten = geoObjekt as KnotenDO;
                if (args.PropertyName == "Zusatztext1")
                {
                    feature.DataRow[ZUSATZ1] = knoten.Zusatztext1;
                    changed = true;
                }
                if (args.PropertyName == "Zusatztext2")
                {
                    feature.DataRow[ZUSATZ2] = knoten.Zusatztext2;
                    changed = true;
                }
                if (args.PropertyName == "Planungsstatus")
                {
                    feature.DataRow[PLSTATUS] = (int)knoten.Planungsstatus;
                    changed = true;
                }

                // This check uses is, so subtypes of SchachtDO also write Kanalart and Druckdicht.
                if (knoten is SchachtDO)
                {
                    if (args.PropertyName == "Kanalart")
                    {
                        feature.DataRow["Kanalart"] = (int)(knoten as SchachtDO).Kanalart;
                        changed = true;
                    }
                    if (args.PropertyName == "DruckdichterDeckel")
                    {
                        feature.DataRow["Druckdicht"] = (knoten as SchachtDO).DruckdichterDeckel;
                        changed = true;
                    }
                }

                // Typ is read from three node types. Each is cast separately to the int stored in
                // the shared Typ column.
                if (args.PropertyName == "Typ")
                {
                    if (geoObjekt is SpeicherschachtDO)
                    {
                        SpeicherschachtDO ss = geoObjekt as SpeicherschachtDO;

                        feature.DataRow["Typ"] = (int)ss.Typ;

                        changed = true;
                    }
                    if (geoObjekt is VersickerungselementDO)
                    {
                        VersickerungselementDO ve = geoObjekt as VersickerungselementDO;

                        feature.DataRow["Typ"] = (int)ve.Typ;

                        changed = true;
                    }
                    if (geoObjekt is AuslassDO)
                    {
                        AuslassDO au = geoObjekt as AuslassDO;

                        feature.DataRow["Typ"] = (int)au.Typ;

                        changed = true;
                    }
                }
            }
            return changed;
        }

        /// <summary>
        /// The common columns are filled for any KnotenDO, then the type-specific ones. No branch
        /// returns early, so an object that matches several type checks has each one written in
        /// turn.
        /// </summary>
        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);

            if ((geoObjekt is KnotenDO knoten) && !(feature is null))
            {
                feature.DataRow[ZUSATZ1] = knoten.Zusatztext1;
                feature.DataRow[ZUSATZ2] = knoten.Zusatztext2;

                feature.DataRow[PLSTATUS] = (int)knoten.Planungsstatus;

                if (geoObjekt is SchachtDO schacht)
                {
                    feature.DataRow["Kanalart"] = (int)schacht.Kanalart;
                    feature.DataRow["Druckdicht"] = schacht.DruckdichterDeckel;
                }

                if (geoObjekt is SpeicherschachtDO ss)
                {
                    feature.DataRow["Typ"] = (int)ss.Typ;
                }
                    
                if (geoObjekt is VersickerungselementDO ve)
                {
                    feature.DataRow["Typ"] = (int)ve.Typ;
                }

                if (geoObjekt is AuslassDO au)
                {
                    feature.DataRow["Typ"] = (int)au.Typ;
                }
            }
        }
    }
}
