/*
 * Resolves a content key to a display value for a map line: two keys are handled here, and any
 * other key goes to the object's own property lookup.
 */
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips {
    public class MapLineConfig_GetObjects : MapObjectConfig_GetObjects {
        private MapObjectConfig_Planungsstatus pstatus = new MapObjectConfig_Planungsstatus();

        /// <summary>
        /// Elements that are not EvdaniaObjektDO return empty text.
        /// </summary>
        protected override object GetObject(string content, object dataObjekt) {
            var ergebnis = "";
            var dataObject = dataObjekt as EvdaniaObjektDO;

            if (content == "pstatus") {
                if (dataObject is KanteDO kanteDo) {
                    // The planning status enum's integer value indexes the status texts; objects
                    // other than KanteDO keep empty text.
                    ergebnis = pstatus.Planungsstatus[(int)kanteDo.Planungsstatus];
                }
            } else if (content == "hbs") {
                // Yields null, not empty text, when the object or its system is missing or the
                // system is not an ExtranSystem.
                ergebnis = (dataObject?.EvdaniaSystem as ExtranSystem)?.HoehenbezugssystemDisplay;
            } else if (dataObject != null) {
                ergebnis = dataObject.GetGipsProperty(content);
            }

            return ergebnis;
        }
    }
}
