// Geschrieben nach den Aufrufern (RainSeriesProvider, IRainSeries2D): liest die 2D-Regenreihendatei
// über die protobuf-Nachricht RainSeries2d aus 087.
using System.IO;
using Evdania.Extran.Data.DataObjects.ExtensionInterfaces;

namespace Evdania.Extran.Data.RainSeries2D
{
    /// <summary>
    /// Zugang zu einer 2D-Regenreihendatei.
    /// </summary>
    public class RainSeries2DProxy : IRainSeries2D
    {
        private readonly string _filePath;
        private global::RainSeries2d _daten;

        public RainSeries2DProxy(string filePath)
        {
            _filePath = filePath;
        }

        /// <summary>
        /// liefert die Guid des Modells
        /// </summary>
        public string ModelGuid => Daten.ModelGuid;

        private global::RainSeries2d Daten
        {
            get
            {
                if (_daten == null)
                {
                    using (FileStream stream = File.OpenRead(_filePath))
                        _daten = global::RainSeries2d.Parser.ParseFrom(stream);
                }
                return _daten;
            }
        }
    }
}
