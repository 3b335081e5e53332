using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace C1.Win.Chart.Palettes
{
  /// <summary>
  /// Provides the <b>Sequential multi</b> palettes.
  /// </summary>
  public class SequentialMulti : ExtendedPalette
  {
    /// <summary>
    /// Each entry maps a palette name to nine packed colour integers, ordered from the first shade
    /// to the last. Keys must match the property names below.
    /// </summary>
    private static Dictionary<string, IList<int>> _palette = new Dictionary<string, IList<int>>()
    {
      {"BuGn", new List<int>(){16252157, 15070713, 13429990, 10082505, 6734500, 4304502, 2329413, 27948, 17435} },
      {"BuPu", new List<int>(){ 16252157, 14740724, 12571622, 10403034, 9213638, 9202609, 8929693, 8458108, 5046347} },
      {"GnBu", new List<int>(){ 16252144, 14742491, 13429701, 11066805, 8113348, 5157843, 2854078, 551084, 540801} },
      {"OrRd", new List<int>(){ 16775148, 16705736, 16635038, 16628612, 16551257, 15689032, 14102559, 11730944, 8323072} },
      {"PuBu", new List<int>(){ 16775163, 15525874, 13685222, 10927579, 7645647, 3576000, 356528, 285325, 145496} },
      {"PuBuGn", new List<int>(){ 16775163, 15524592, 13685222, 10927579, 6793679, 3576000, 164234, 93273, 83510} },
      {"PuRd", new List<int>(){ 16250105, 15196655, 13941210, 13210823, 14640560, 15149450, 13505110, 9961539, 6750239} },
      {"RdPu", new List<int>(){ 16775155, 16638173, 16565696, 16424885, 16214177, 14496919, 11403646, 7995767, 4784234} },
      {"YlGn", new List<int>(){ 16777189, 16252089, 14282915, 11394446, 7915129, 4303709, 2327619, 26679, 17705} },
      {"YlGnBu", new List<int>(){ 16777177, 15595697, 13101492, 8375739, 4306628, 1937856, 2252456, 2438292, 531800} },
      {"YlOrBr", new List<int>(){16777189, 16775100, 16704401, 16696399, 16685353, 15495188, 13388802, 10040324, 6694150} },
      {"YlOrRd", new List<int>(){ 16777164, 16772512, 16701814, 16691788, 16616764, 16535082, 14883356, 12386342, 8388646} },
    };

    /// <summary>
    /// Cache of brush lists created on demand from _palette; it stays empty until a palette is
    /// requested.
    /// </summary>
    private static Dictionary<string, IList<Brush>> _brushes = new Dictionary<string, IList<Brush>>();

    /// <summary>
    /// CallerMemberName supplies the palette key from the calling property, so a property whose
    /// name is not a key in _palette does not resolve to its colours.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static IList<Brush> GetBrushes([CallerMemberName] string paletteName = "")
    {
      // Uses this class's own colour table and cache, keeping these palettes apart from the other
      // palette families.
      return GetBrushes(_palette, _brushes, paletteName);
    }

    /// <summary>
    /// Returns list of all Brush palettes.
    /// </summary>
    public static IDictionary<string, IList<Brush>> Brushes
    {
      // Builds any missing entries for all twelve palettes before handing back the cache, so
      // callers see every palette regardless of which ones were accessed before.
      get
      {
        foreach (var paletteName in _palette.Keys)
        {
          GetBrushes(_palette, _brushes, paletteName);
        }

        return _brushes;
      }
    }

    /// <summary>
    /// Returns Brush collection of 'BuGn' palette.
    /// </summary>
    public static IList<Brush> BuGn => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'BuPu' palette.
    /// </summary>
    public static IList<Brush> BuPu => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'GnBu' palette.
    /// </summary>
    public static IList<Brush> GnBu => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'OrRd' palette.
    /// </summary>
    public static IList<Brush> OrRd => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'PuBu' palette.
    /// </summary>
    public static IList<Brush> PuBu => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'PuBuGn' palette.
    /// </summary>
    public static IList<Brush> PuBuGn => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'PuRd' palette.
    /// </summary>
    public static IList<Brush> PuRd => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'RdPu' palette.
    /// </summary>
    public static IList<Brush> RdPu => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'YlGn' palette.
    /// </summary>
    public static IList<Brush> YlGn => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'YlGnBu' palette.
    /// </summary>
    public static IList<Brush> YlGnBu => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'YlOrBr' palette.
    /// </summary>
    public static IList<Brush> YlOrBr => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'YlOrRd' palette.
    /// </summary>
    public static IList<Brush> YlOrRd => GetBrushes();
  }
}
