using System.Linq;
using Evdania.Extran.Data.DataObjects.ExtensionInterfaces;

namespace Evdania.Extran.Data.RainSeries2D
{
    /// <summary>
    /// Implementation of IRainSeries2DProvider.
    /// </summary>
    public class RainSeriesProvider : IRainSeries2DProvider
    {
        /// <summary>
        /// Getter for the RainSeries2D proxy object, the root gateway to reading and writing from the rainseries 2D files.
        /// </summary>
        /// <param name="filePath">The file to open/create.</param>
        /// <returns>The instanced proxy class that acts as the gateway to rainseries 2D file IO.</returns>
        public Data.DataObjects.ExtensionInterfaces.IRainSeries2D GetRainSeries2D(string filePath)
        {
            // Every call builds a new proxy, so two calls with the same path give separate
            // instances; the path is passed on unchecked.
            return new RainSeries2DProxy(filePath);
        }
    }
}
