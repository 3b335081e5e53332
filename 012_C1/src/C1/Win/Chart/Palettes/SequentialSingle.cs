using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace C1.Win.Chart.Palettes
{
  /// <summary>
  /// Provides the <b>Sequential single</b> palettes.
  /// </summary>
  public class SequentialSingle : ExtendedPalette
  {
    /// <summary>
    /// Each entry maps a palette name to nine packed colour integers, ordered from the first shade
    /// to the last.
    /// </summary>
    private static Dictionary<string, IList<int>> _palette = new Dictionary<string, IList<int>>()
    {
      {"Blues", new List<int>(){ 16251903, 14609399, 13032431, 10406625, 7057110, 4362950, 2191797, 545180, 536683} },
      {"Greens", new List<int>(){ 16252149, 15070688, 13101504, 10607003, 7652470, 4303709, 2329413, 27948, 17435} },
      {"Greys", new List<int>(){ 16777215, 15790320, 14277081, 12434877, 9868950, 7566195, 5395026, 2434341, 0} },
      {"Oranges", new List<int>(){ 16774635, 16705230, 16634018, 16625259, 16616764, 15821075, 14239745, 10892803, 8333060} },
      {"Purples", new List<int>(){ 16579581, 15724021, 14342891, 12369372, 10394312, 8420794, 6967715, 5515151, 4128893} },
      {"Reds", new List<int>(){ 16774640, 16703698, 16563105, 16552562, 16476746, 15678252, 13309981, 10817301, 6750221} },
    };

    /// <summary>
    /// Brush lists built lazily from _palette, keyed by palette name.
    /// </summary>
    private static Dictionary<string, IList<Brush>> _brushes = new Dictionary<string, IList<Brush>>();

    /// <summary>
    /// The caller's member name is used as the lookup key, so a palette property renamed away from
    /// its key in _palette no longer matches its entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static IList<Brush> GetBrushes([CallerMemberName] string paletteName = "")
    {
      return GetBrushes(_palette, _brushes, paletteName);
    }

    /// <summary>
    /// Returns list of all Brush palettes.
    /// </summary>
    public static IDictionary<string, IList<Brush>> Brushes
    {
      // Forces every palette into the cache first, so the returned dictionary is complete; it is
      // the shared cache, not a copy.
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
    /// Returns Brush collection of 'Blues' palette.
    /// </summary>
    public static IList<Brush> Blues => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'Greens' palette.
    /// </summary>
    public static IList<Brush> Greens => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'Greys' palette.
    /// </summary>
    public static IList<Brush> Greys => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'Oranges' palette.
    /// </summary>
    public static IList<Brush> Oranges => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'Purples' palette.
    /// </summary>
    public static IList<Brush> Purples => GetBrushes();
    /// <summary>
    /// Returns Brush collection of 'Reds' palette.
    /// </summary>
    public static IList<Brush> Reds => GetBrushes();
  }
}
