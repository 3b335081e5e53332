using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using DotSpatial.Data;
using System;
using System.Drawing;
using Cursor = System.Windows.Forms.Cursor;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;
using Evdania.Gis.Interfaces;

namespace  Evdania.Gis.Editor
{

  /// <summary>
  /// Manages the editing of the fluid network
  /// </summary>
  public interface IEditorManager
  {
    /// <summary>
    /// Shows Object Dialog
    /// </summary>
    /// <param name="element">Element for which the dialog shows</param>
    IFrmObjektDialog ShowObjectDialog(BusinessEntity element);

    /// <summary>
    /// Shows object table
    /// </summary>
    /// <param name="type">Type of the table</param>
    void ShowObjectTable(Type type);

    /// <summary>
    /// Shows a dialog based on a type name
    /// </summary>
    /// <param name="typeName">Name of the type of the dialog</param>
    void ShowDialog(string typeName);

    /// <summary>
    /// Tooltip text for the object with this id.
    /// </summary>
    string GetTooltip(int id);

    EditorEinstellungen Einstellungen { get; }

    ProduktabhaengigeEinstellung CreateEinstellung();

    FesteProduktabhaengeEinstellung CreateFesteEinstellung();

    string RelPathLaengsschnittdatei { get; set; }

    Projekteinstellung ProjektEinstellgLaengsschnitt { get; set; }

    /// <summary>
    /// Opens the longitudinal section for the object with this id, using the given section
    /// definition.
    /// </summary>
    void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefinition);

    /// <summary>
    /// Opens the dialog for a single cell of the rain grid, given as row and column.
    /// </summary>
    void ShowRasterzellenDialog((int Row, int Col) cellIndices, RegenrasterDO regenraster);

    void ShowHelpOnEnumerations(Type type);

    /// <summary>
    /// Imports the features of the feature set into the given system; type can limit the import to
    /// one object type.
    /// </summary>
    void DoGisDatenuebernahme(ExtranSystem extranSystem, Icon icon, IFeatureSet featureSet, string kommentar, Type type = null);

    Cursor Cursor { get; set; }

    INetzansichtOwner NetzansichtOwner { get; }

    /// <summary>
    /// Shows the manhole section of the element.
    /// </summary>
    void ShowSchachtschnittDialog(BusinessEntity element);

    IZuordnungslinienGenerator CreateZuordnungslinienGenerator(ExtranSystem extranSystem, IZuordnungslinieLayer layer);

    IZuordnungslinienGenerator CreateZuordnungslinienGeneratorBauwerk(ExtranSystem extranSystem, IZuordnungslinieLayer layer);


  }
}
