using System;
using System.Drawing;
using DotSpatial.Data;
using Evdania.Gis.UI;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// Layer einer Art von Kartenelementen des Viewers (ein Feature je Element, mit den Spalten der
    /// Objekt-Layer).
    /// </summary>
    public abstract class BasisLayer : EvdaniaFeatureLayer
    {
        protected BasisLayer(FeatureType type, string bezeichnung, string internerKlassenName, Color farbe, Type elementType, EvdaniaLayerManager layerManager)
            : base(type, bezeichnung, internerKlassenName, farbe, elementType, layerManager)
        {
        }
    }
}
