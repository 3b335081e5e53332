/*
 * Holds shared layer names, color indices and simplification switches for polygon output, plus a
 * static counter that throttles editor regenerations. Update reads and advances cnt, so all
 * callers share one counter for the session.
 */
using Bricscad.ApplicationServices;
using AcadApplication = Bricscad.ApplicationServices.Application;

namespace Evdania.Gips.ThiessenPolygonBuilder.Auxiliary
{
    internal static class ThiessenGlobalSettings
    {
        public const string ThiessenPolygonsLayerHF = "GIPS_HALTUNGSFLAECHE";
        public const string ThiessenPolygonsLayerEF = "GIPS_EINZUGSFLAECHE";
        public const string ThiessenPolygonsLayerEFOld = "GIPS_F_THIESSEN";
        public const string ThiessenPolygonsLayerTwEF = "GIPS_EINZUGSFLAECHE_TW";

        /// <summary>
        /// Writable at runtime, unlike the readonly settings below.
        /// </summary>
        public static bool ShowGenerationProcess = false;
        public static readonly bool DoSimplification = false;
        //number of decimals for rounding of coordinates
        public static readonly int SimplificationDecimals = 10;
        public static readonly short ResultantEFPolygonsColorIndex = 90;
        public static readonly short ResultantHFPolygonsColorIndex = 104;
        public static readonly short ResultantTwEFPolygonsColorIndex = 35;
        public static readonly short ResultantBefGradPolygonsColorIndex = 41;
        public static readonly short ResultantFlurstueckPolygonsColorIndex = 75;

        public static int cnt = 0;
        /// <summary>
        /// Regeneration interval used by Update; must be nonzero, or the modulo throws.
        /// </summary>
        public static int each = 10;
        /// <summary>
        /// zur Steuerung der Update-Fequenz
        /// </summary>
        public static void Update() {
            // With each = 10, Regen runs when cnt is 0, 10, 20, so on the 1st, 11th and 21st call.
            if (cnt % each == 0) {
                AcadApplication.DocumentManager.MdiActiveDocument.Editor.Regen();
            }
            // Incrementing after the check makes the first call regenerate.
            cnt ++;
        }

        public static int callCount = 0;
  }

}
