/*
 * Abstract base for context menus on map objects: subclasses get the ExtranSystem and the clicked
 * map coordinate and fill MenuItems.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using Evdania.Gui.Forms;
using Evdania.Gis.Editor.Properties;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.Editor;

/// <summary>
/// Kontextmenüs für Editor-relevante Kartenbasisobjekte
/// </summary>
public abstract class ContextMenuHandler
{
    /// <summary>
    /// Shared by every handler and by BasisLayer's menu handlers; it must be assigned before those
    /// run with HasExtranSystem set.
    /// </summary>
    public static IEditorManager EditorManager;

    protected readonly ExtranSystem _system;
    protected readonly Coordinate _coordinateClicked;

    protected ContextMenuHandler( ExtranSystem system, Coordinate coordinateClicked )
    {
        _system = system;
        _coordinateClicked = coordinateClicked;
    }

    /// <summary>
    /// Remains null until a subclass assigns it.
    /// </summary>
    public List<ToolStripMenuItem>? MenuItems { get; protected set; }
}
