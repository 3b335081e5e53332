/*
 * Declares the editor services that dialogs and views call to open object dialogs, tables and the
 * Laengsschnitt and raster cell views, and to create settings objects. It also runs GIS data
 * takeover from a feature set and builds Zuordnungslinien generators. Shared state is exposed
 * through Cursor and the nullable NetzansichtOwner, which callers must check for null before use.
 */
using System.Windows.Forms;
using DotSpatial.Data;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using Evdania.Gui.Controls;
using NetTopologySuite.Geometries;

namespace Evdania.Gui.Forms
{
    public interface IEditorManager
    {
        /// <summary>
        /// The two ShowObjectDialog overloads start from an entity or from a class name; the
        /// interface leaves the concrete type of the returned object open.
        /// </summary>
        object ShowObjectDialog(BusinessEntity element);
        void ShowSchachtschnittDialog(BusinessEntity element);
        void ShowObjectTable(System.Type type);

        object ShowObjectDialog(string className);

        string GetTooltip(int id);

        EditorEinstellungen Einstellungen { get; }

        ProduktabhaengigeEinstellung CreateEinstellung();

        FesteProduktabhaengeEinstellung CreateFesteEinstellung();

        string RelPathLaengsschnittdatei { get; set; }

        Projekteinstellung ProjektEinstellgLaengsschnitt { get; set; }

        void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefinition);

        void ShowRasterzellenDialog((int indexY, int indexX) cellIndices, RegenrasterDO regenraster);

        void ShowHelpOnEnumerations(System.Type type);

        /// <summary>
        /// The type parameter defaults to null, so callers may omit it.
        /// </summary>
        void DoGisDatenuebernahme(ExtranSystem extranSystem, System.Drawing.Icon icon, IFeatureSet featureSet, string kommentar, System.Type? type = null);

        Cursor Cursor { get; set; }

        INetzansichtOwner? NetzansichtOwner { get; }

        /// <summary>
        /// This factory and the Bauwerk variant below take the same arguments and return the same
        /// generator interface.
        /// </summary>
        IZuordnungslinienGenerator CreateZuordnungslinienGenerator(ExtranSystem extranSystem, IZuordnungslinieLayer layer);

        IZuordnungslinienGenerator CreateZuordnungslinienGeneratorBauwerk(ExtranSystem extranSystem, IZuordnungslinieLayer layer);

        /// <summary>
        /// Settable and nullable; even when set, its Create may return null.
        /// </summary>
        IObjectDialogCustomActionsFactory? ObjectDialogCustomActionsFactory { get; set; }
    }
}
