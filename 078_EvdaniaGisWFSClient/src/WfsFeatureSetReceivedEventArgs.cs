using DotSpatial.Data;
using System;

namespace Evdania.Gis.WFSClient
{
    /// <summary>
    /// Ereignis auf Wfs-DatenAngekommen
    /// </summary>
    public class WfsFeatureSetReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Gibt die empfangenen Wfs-Daten zurück
        /// </summary>
        public FeatureSet FeatureSet { get; }

        /// <summary>
        /// Gibt den Namen der übergeordneten Objektklasse in den Wfs-Daten zurück
        /// </summary>
        public string TypeName { get; }

        /// <summary>
        /// Gibt die Wfs-Datenquelle zurück
        /// </summary>
        public string QuellKennung { get; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="featureSetSet"></param>
        /// <param name="typeName"></param>
        /// <param name="quellKennung"></param>
        public WfsFeatureSetReceivedEventArgs(FeatureSet featureSetSet, string typeName, string quellKennung)
        {
            // Stored as given without null checks; the plugin forwards these args unchanged, so
            // every host handler receives the same FeatureSet instance.
            FeatureSet = featureSetSet;
            TypeName = typeName;
            QuellKennung = quellKennung;
        }
    }
}
