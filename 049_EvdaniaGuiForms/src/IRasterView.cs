using System;
using System.Threading.Tasks;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gui.Forms
{
    public interface IRasterView
    {
        /// <summary>
        /// start and end bound the time span shown for the rain raster.
        /// </summary>
        Task ShowRegenraster(RegenrasterDO regenraster, DateTime start, DateTime end, string layerName);

        /// <summary>
        /// Prüft ob Gelaendemodell anzeigbar ist, eindimensionale Modelle sind nicht anzeigbar
        /// </summary>
        /// <param name="modell"></param>
        /// <returns></returns>
        bool CanShowGelaendemodell(GelaendemodellRasterDO modell);
        /// <summary>
        /// Call CanShowGelaendemodell first, because one-dimensional models cannot be shown.
        /// </summary>
        Task ShowGelaendemodellRaster(GelaendemodellRasterDO model);
    }
}
