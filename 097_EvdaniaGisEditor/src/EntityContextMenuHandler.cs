/*
 * Builds the right-click menu for one map element and runs the chosen action on that element. The
 * constructor creates four entries, and adds a fifth one that shows the Schachtschnitt only when
 * the element is a KnotenDO. Each click handler works on the entity and the clicked coordinate
 * given at construction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Gis.Editor.Properties;
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.Editor
{
    public class EntityContextMenuHandler : ContextMenuHandler
    {
        private readonly EvdaniaObjektDO _element;
        private readonly EvdaniaEditorView _view;

        /// <summary>
        /// The view may be null. In that case delete and select do nothing, while the dialog
        /// entries still work through EditorManager.
        /// </summary>
        public EntityContextMenuHandler(ExtranSystem system, Coordinate coordinateClicked, EvdaniaObjektDO entity, EvdaniaEditorView view) : base(system, coordinateClicked)
        {
            _element = entity;
            _view = view;

            ToolStripMenuItem element = new ToolStripMenuItem(Resources.Elementdialog);
            element.Click += Execute_ShowEntityDialog;

            ToolStripMenuItem delete = new ToolStripMenuItem(Resources.Loeschen);
            delete.Click += Execute_EntityDelete;

            ToolStripMenuItem select = new ToolStripMenuItem(Resources.Auswaehlen);
            select.Click += Execute_EntitySelect;

            ToolStripMenuItem notiz = new ToolStripMenuItem(Resources.NotizErstellen);
            notiz.Click += Execute_NotizErstellen;

            MenuItems = new List<ToolStripMenuItem> { element, delete, select, notiz };
            if (entity is KnotenDO)
            {
                ToolStripMenuItem schachtschnitt = new ToolStripMenuItem(Resources.SchachtschnittAnzeigen);
                schachtschnitt.Click += this.Execute_SchachtschnittAnzeigen;

                MenuItems.Add(schachtschnitt);
            }
        }

        private void Execute_NotizErstellen(object sender, EventArgs e)
        {
            // The note is linked to the element, placed at the clicked map coordinate and marked
            // as a quick note with the user name from the editor settings. Default values are
            // applied after these fields are set and before the dialog opens.
            NotizDO notiz = _system.CreateEntity<NotizDO>();
            notiz.ElementRef = _element;
            notiz.XKoordinate = _coordinateClicked.X;
            notiz.YKoordinate = _coordinateClicked.Y;
            notiz.BearbeiterKommentar1 = EditorManager.Einstellungen.Anwendername;
            notiz.IstSchnelleNotiz = true;
            notiz.SetDefaultValues();

            _system.ShowObjectDialogFunction.Invoke(notiz);
        }

        private void Execute_ShowEntityDialog(object sender, EventArgs e)
        {
            EditorManager?.ShowObjectDialog(_element);
        }

        private void Execute_EntityDelete(object sender, EventArgs e)
        {
            // Deleting needs the view and asks for confirmation first; only a Yes answer removes
            // the element from the system.
            if (_view == null)
            {
                return;
            }

            if (MessageBox.Show(string.Format(Resources.ElementLöschen, _element.Name), string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _view.RemoveElementFromSystem(_element);
            }
        }

        private void Execute_EntitySelect(object sender, EventArgs e)
        {
            // Wraps the element in a one-item list, because SelectElements takes a list of model
            // objects.
            _view?.SelectElements(new List<ModellObjektDO> { _element as ModellObjektDO }, true);
        }

        private void Execute_SchachtschnittAnzeigen(object sender, EventArgs e)
        {
            EditorManager?.ShowSchachtschnittDialog(_element);
        }
    }
}
