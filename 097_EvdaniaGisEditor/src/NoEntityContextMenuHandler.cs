/*
 * Offers one context-menu entry for a click on empty map space. The entry creates a quick note at
 * the clicked coordinate and opens its dialog.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Gis.Editor.Properties;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.Editor
{
    /// <summary>
    /// Handler für das Kontextmenü im Falle, dass kein Objekt angeklickt wurde
    /// </summary>
    public class NoEntityContextMenuHandler : ContextMenuHandler
    {

        public NoEntityContextMenuHandler(Coordinate coordinateClicked, ExtranSystem system)
            : base(system, coordinateClicked)
        {
            ToolStripMenuItem createNotiz = new ToolStripMenuItem(Resources.NotizErstellen);
            createNotiz.Click += new EventHandler(Execute_CreateNotiz);

            MenuItems = new List<ToolStripMenuItem>() { createNotiz };
        }

        private void Execute_CreateNotiz(object sender, EventArgs e)
        {
            // The system creates the note. The note then gets the click position, the configured
            // application name as first editor comment and the quick-note flag, then its default
            // values, and only after that is the object dialog shown.
            NotizDO newNotiz = _system.CreateEntity<NotizDO>();
            newNotiz.XKoordinate = _coordinateClicked.X;
            newNotiz.YKoordinate = _coordinateClicked.Y;
            newNotiz.BearbeiterKommentar1 = EditorManager.Einstellungen.Anwendername;
            newNotiz.IstSchnelleNotiz = true;
            newNotiz.SetDefaultValues();

            _system.ShowObjectDialogFunction(newNotiz);
        }
    }
}
