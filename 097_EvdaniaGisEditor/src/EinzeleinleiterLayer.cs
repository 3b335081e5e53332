/*
 * Copies three attributes of each point discharge object into the layer's attribute table so the
 * map symbols can use them. The constructor adds the three integer columns before the symbols are
 * applied. FillProperties writes all three when a feature is filled, and OnPropertyChanged copies
 * only the one that was reported as changed. Both overrides call the base first and act only on an
 * EinzeleinleiterDO that has a feature.
 */
using System.ComponentModel;
using System.Drawing;

using DotSpatial.Controls;
using DotSpatial.Data;

using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using Evdania.Gis.UI.Properties;

using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gis.Editor
{
    public class EinzeleinleiterLayer : BasisLayer
    {
        /// <summary>
        /// These are column names. ABWART and PLSTATUS differ from the entity properties that feed
        /// them (Abwasserart, Planungsstatus), while HERKUNFT is used as both the property name and
        /// the column name.
        /// </summary>
        private const string ABWART = "AbwArt";
        private const string PLSTATUS = "PlStatus";
        private const string HERKUNFT = "Herkunft";

        public EinzeleinleiterLayer(EvdaniaLayerManager layerManager) :
            base(FeatureType.Point, Resources.Einzeleinleiter, Color.Black, typeof(EinzeleinleiterDO), layerManager)
        {
            AddColumn(ABWART, typeof(int));
            AddColumn(HERKUNFT, typeof(int));
            AddColumn(PLSTATUS, typeof(int));
            SymbolHelper.Einzeleinleiter(layer);
            SetDynamicVisibility(6000);
            ShowLabels = false;
        }

        protected override bool OnPropertyChanged(IGeometrieObjekt geoObjekt, PropertyChangedEventArgs args, IFeature feature)
        {
            // The base result is kept so that a change reported by the base is still returned when
            // none of the three properties below matches.
            bool changed = base.OnPropertyChanged(geoObjekt, args, feature);
            if (geoObjekt is EinzeleinleiterDO entity && feature != null)
            {
                if(args.PropertyName == "Abwasserart")
                {
                    feature.DataRow[ABWART] = entity.Abwasserart;
                    changed = true;
                }

                if (args.PropertyName == HERKUNFT)
                {
                    feature.DataRow[HERKUNFT] = entity.Herkunft;
                    changed = true;
                }

                if (args.PropertyName == "Planungsstatus")
                {
                    feature.DataRow[PLSTATUS] = entity.Planungsstatus;
                    changed = true;
                }

            }
            return changed;
        }

        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);
            if (geoObjekt is not EinzeleinleiterDO entity || feature == null)
            {
                return;
            }

            feature.DataRow[ABWART] = entity.Abwasserart;
            feature.DataRow[HERKUNFT] = entity.Herkunft;
            feature.DataRow[PLSTATUS] = entity.Planungsstatus;
        }
    }
}
