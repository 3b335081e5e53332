using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace C1.Win.Chart.Palettes
{
  /// <summary>
  /// Provides the <b>Diverging</b> palettes.
  /// </summary>
  public class Diverging : ExtendedPalette
  {
    /// <summary>
    /// Each entry maps a palette name to its colours as packed integers, ordered from one end of
    /// the scale to the other. Every diverging palette here holds eleven values.
    /// </summary>
    private static Dictionary<string, IList<int>> _palette = new Dictionary<string, IList<int>>()
    {
      {"BrBG", new List<int>(){ 5517317, 9195786, 12550445, 14664317, 16181443, 16119285, 13101797, 8441281, 3512207, 91742, 15408} },
      {"PiYG", new List<int>(){ 9306450, 12917629, 14579630, 15840986, 16638191, 16250871, 15136208, 12116358, 8371265, 5083681, 2581529} },
      {"PRGn", new List<int>(){ 4194379, 7744131, 10055851, 12756431, 15193320, 16250871, 14282963, 10935200, 5942881, 1800247, 17435} },
      {"PuOr", new List<int>(){ 8338184, 11753478, 14713364, 16627811, 16703670, 16250871, 14211819, 11709394, 8418220, 5515144, 2949195} },
      {"RdBu", new List<int>(){ 6750239, 11671595, 14049357, 16033154, 16636871, 16250871, 13755888, 9618910, 4428739, 2188972, 340065} },
      {"RdGy", new List<int>(){ 6750239, 11671595, 14049357, 16033154, 16636871, 16777215, 14737632, 12237498, 8882055, 5066061, 1710618} },
      {"RdYlBu", new List<int>(){ 10813478, 14102567, 16018755, 16625249, 16703632,16777151, 14742520, 11262441, 7646673, 4552116, 3225237} },
      {"RdYlGn", new List<int>(){ 10813478, 14102567, 16018755, 16625249, 16703627, 16777151, 14282635, 10934634, 6733155, 1742928, 26679} },
      {"Spectral", new List<int>(){ 10355010, 13975119, 16018755, 16625249, 16703627, 16777151, 15136152, 11263396, 6734501, 3311805, 6180770} },
    };

    /// <summary>
    /// Cache of brush lists built from _palette on first request, keyed by the same palette names.
    /// </summary>
    private static Dictionary<string, IList<Brush>> _brushes = new Dictionary<string, IList<Brush>>();

    /// <summary>
    /// CallerMemberName passes the calling property's name, so each palette property must be named
    /// exactly like its key in _palette.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static IList<Brush> GetBrushes([CallerMemberName] string paletteName = "")
    {
      // Delegates to the shared base helper with this class's own tables, so caches of different
      // palette families never mix.
      return GetBrushes(_palette, _brushes, paletteName);
    }

    /// <summary>
    /// Returns list of all Brush palettes.
    /// </summary>
    public static IDictionary<string, IList<Brush>> Brushes
    {
      // Fills the cache for every palette before returning it, so the dictionary always holds all
      // nine entries. The returned object is the live cache itself.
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
    /// Returns Brush collection of 'BrBG' palette.
    /// </summary>
    public static IList<Brush> BrBG => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'PiYG' palette.
    /// </summary>
    public static IList<Brush> PiYG => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'PRGn' palette.
    /// </summary>
    public static IList<Brush> PRGn => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'PuOr' palette.
    /// </summary>
    public static IList<Brush> PuOr => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'RdBu' palette.
    /// </summary>
    public static IList<Brush> RdBu => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'RdGy' palette.
    /// </summary>
    public static IList<Brush> RdGy => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'RdYlBu' palette.
    /// </summary>
    public static IList<Brush> RdYlBu => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'RdYlGn' palette.
    /// </summary>
    public static IList<Brush> RdYlGn => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'Spectral' palette.
    /// </summary>
    public static IList<Brush> Spectral => GetBrushes();
  }
}
