using System.Linq;

using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Gips.ThiessenPolygonBuilder.Auxiliary;

/// <summary>
/// Static class holding the application setup control parameters for solving the 
/// triangulation and obtaining the thiessen polygons from the triangulation results
/// </summary>
internal static class ThiessenGlobalSettings
{
    /// <summary>
    /// Flag controlling whether to display the process of thiessen cell calculations 
    /// or hide it
    /// </summary>
    public static bool ShowGenerationProcess = false;
    /// <summary>
    /// Layer names for thiessen polygons
    /// </summary>
    public const string ThiessenPolygonsLayerHF = "GIPS_HALTUNGSFLAECHE";
    public const string ThiessenPolygonsLayerEF = "GIPS_EINZUGSFLAECHE";
    public const string ThiessenPolygonsLayerEFOld = "GIPS_F_THIESSEN";
    public const string ThiessenPolygonsLayerTwEF = "GIPS_EINZUGSFLAECHE_TW";
    /// <summary>
    /// Flag controlling whether to simplify the resulting thiessen polygons by 
    /// removing duplicating or colinear vertice coordinates from their boundaries
    /// (True)
    /// </summary>
    public static readonly bool DoSimplification = false;
    /// <summary>
    /// Number of decimal places for rounding the thiessen polygon's vertice 
    /// coordinates during their simplification, i.e. removing of duplicating or 
    /// colinear vertices
    /// </summary>
    public static readonly int SimplificationDecimals = 10;
    /// <summary>
    /// Color indices of the resultant polygons
    /// </summary>
    public static readonly short ResultantEFPolygonsColorIndex = 90;
    public static readonly short ResultantHFPolygonsColorIndex = 104;
    public static readonly short ResultantTwEFPolygonsColorIndex = 35;
    public static readonly short ResultantBefGradPolygonsColorIndex = 41;
    public static readonly short ResultantFlurstueckPolygonsColorIndex = 75;

    #region variables for CAD editor update control
    /// <summary>
    /// Counts Update calls since start-up and is never reset here, so the regen phase carries over
    /// between runs.
    /// </summary>
    public static int cnt = 0;

    public static int each = 10;
    #endregion

    public static int callCount = 0;

    /// <summary>
    /// Regenerates the active drawing on the first call and then on every each-th call, so progress
    /// is visible without a regen per step. With each = 10, calls 0, 10, 20 regenerate and the
    /// others only count.
    /// </summary>
    public static void Update()
    {
        // A zero value of each throws DivideByZeroException here, so it must stay positive.
        if (cnt % each == 0)
        {
            // Throws when no document is active, because MdiActiveDocument is then null.
            AcadApp.DocumentManager.MdiActiveDocument.Editor.Regen();
        }
        cnt++;
    }
}
