/*
 * Image layer for background pictures that keeps the map display in step with its picture object:
 * when a watched position or extent property of the object changes, the layer recomputes its
 * extent and moves or resizes itself.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using System.ComponentModel;

namespace Evdania.Gis.Editor
{
  /// <summary>
  /// Layer für Hintergrundbilder
  /// </summary>
  public class HintergrundbildLayer : EvdaniaImageLayer
  {
    /// <summary>
    /// Only a BildDO is subscribed for change events here; any other IBildObjekt is placed once by
    /// the base Init and not followed afterwards by this class.
    /// </summary>
    public override void Init(IBildObjekt bild, DotSpatial.Controls.IMap map, bool allowResize = true)
    {
      base.Init(bild, map, allowResize);

      // Eigenschaftsänderungen des Bildobjekts beobachten
      if (bild is BildDO bildDO)
        bildDO.PropertyChanged += Bild_PropertyChanged;
    }

    /// <summary>
    /// Handler für Eigenschaftsänderungen
    /// </summary>
    private void Bild_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (internalChange) // Änderungen nicht selbst verarbeiten!
        return;

      // Verschieben?
      if (e.PropertyName == "XKoordinate" ||
          e.PropertyName == "YKoordinate")
        MoveResize(GetExtent());

      // Skalieren?
      if (e.PropertyName == "AusdehnungX" ||
          e.PropertyName == "AusdehnungY")
        MoveResize(GetExtent());
    }
  }
}
