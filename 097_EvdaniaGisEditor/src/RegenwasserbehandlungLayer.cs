/*
 * Shows RegenwasserbehandlungDO objects as point features without labels and keeps their Typ in an
 * int column. When the Haltung of one of them changes, the layer raises that change again on every
 * FlaecheDO that refers to it, so listeners of those areas receive it too.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using DotSpatial.Symbology;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using DotSpatial.Data;
using Evdania.Gui.Controls;

namespace Evdania.Gis.Editor
{
    /// <summary>
    /// Layer für Regenwasserbehandlungen, z.B. RWB
    /// </summary>
    public class RegenwasserbehandlungLayer : BasisLayer
    {
        public RegenwasserbehandlungLayer(Evdania.Gis.UI.EvdaniaLayerManager layerManager)
            : base(FeatureType.Point, Evdania.Gis.UI.Properties.Resources.Regenwasserbehandlung, Color.Black, typeof(RegenwasserbehandlungDO), layerManager)
        {
            #region Datenherkunft // wird zum Kopieren verwendet
            AddColumn("Typ", typeof(int));
            #endregion

            #region Symbolik
            Evdania.Gis.UI.SymbolHelper.Regenwasserbehandlung(layer);
            SetDynamicVisibility(6000);
            ShowLabels = false;
            #endregion
        }

        protected override bool OnPropertyChanged(IGeometrieObjekt geoObjekt, PropertyChangedEventArgs args, IFeature feature)
        {
            bool changed = base.OnPropertyChanged(geoObjekt, args, feature);
            if (!(feature is null))
            {
                if (geoObjekt is RegenwasserbehandlungDO rwb)
                {
                    if (args.PropertyName == "Typ")
                    {
                        feature.DataRow["Typ"] = (int)(rwb.Typ);
                        changed = true;
                    }

                    // A Haltung change writes no column. Instead, every FlaecheDO in the system
                    // whose RegenwasserbehandlungRef == this object gets NotifyPropertyChanged
                    // with Haltung. The search runs inside a WaitCursorHelper scope. Without a
                    // system object nothing is passed on, but the method still reports a change.
                    if (args.PropertyName == "Haltung")
                    {
                        if (!(rwb.EvdaniaSystem is null))
                        {
                            using (new WaitCursorHelper())
                            {
                                rwb.EvdaniaSystem.GetList<FlaecheDO>(fl => fl.RegenwasserbehandlungRef == rwb)
                                .ForEach(fl => fl.NotifyPropertyChanged("Haltung"));
                            }
                        }
                        changed = true;
                    }
                }
            }
            return changed;
        }

        /// <summary>
        /// After the base fill, Typ is stored as the int value of its enum. For other objects or a
        /// null feature, the row stays as the base filled it.
        /// </summary>
        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);

            if (feature is null || !(geoObjekt is RegenwasserbehandlungDO rwb))
            {
                return;
            }
            feature.DataRow["Typ"] = (int)rwb.Typ;
        }
    }
}
