using System;
using System.Drawing;
using DotSpatial.Data;
using DotSpatial.Projections;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.WebMaps.Services
{
    /// <summary>
    /// Quelle einer Hintergrundkarte (Webkartendienst): liefert das Bild eines Kartenausschnitts in
    /// der gewünschten Auflösung und ihre Legende. Vor der ersten Nutzung kann sie eingerichtet werden
    /// müssen (Configure).
    /// </summary>
    public abstract class ServiceProvider
    {
        /// <summary>
        /// Name des Dienstes in der Legende.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Quellenangabe, die mit der Karte gezeigt wird.
        /// </summary>
        public string Attribution { get; set; }

        /// <summary>
        /// Koordinatenbezugssystem der Karte, in dem die Ausschnitte angefragt werden.
        /// </summary>
        public ProjectionInfo MapProjectionInfo { get; set; }

        /// <summary>
        /// Richtet den Dienst ein (etwa in einem Dialog); true, wenn er danach nutzbar ist.
        /// </summary>
        public Func<bool> Configure { get; set; }

        /// <summary>
        /// Ob der Dienst vor der Nutzung eingerichtet werden muss.
        /// </summary>
        public virtual bool NeedConfigure => false;

        /// <summary>
        /// Bild des Ausschnitts in der Auflösung, mit seinen Grenzen im System der Karte.
        /// </summary>
        public abstract InRamImageData Provide(Envelope geogEnv, Size resolution, Action<int> bwProgress);

        /// <summary>
        /// Legende des Dienstes; null, wenn er keine hat.
        /// </summary>
        public virtual Image ProvideLegend()
        {
            return null;
        }

        public override string ToString() => DisplayName;
    }
}
