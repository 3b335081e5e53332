/*
 * Takes a snapshot of the selected objects from the map once, in the constructor, and later adds
 * them back to the editor's implied selection. RestoreSelected(element) re-adds one element by its
 * main object id if its database id was in the snapshot. RestoreSelected() resolves the stored
 * handle of every snapshot entry whose ObjectId is missing from the current selection. Both only
 * extend the current selection and write it back with SetImpliedSelection.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Evdania.Acad;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using Extran.Database;

namespace Evdania.Gips
{
    public class SelectionSaver
    {
        private GipsMap _map = null;
        /// <summary>
        /// The snapshot filled in the constructor and never refreshed; null or empty means there is
        /// nothing to restore.
        /// </summary>
        private List<ObjectInfo> _liste = null;

        public SelectionSaver(GipsMap map)
        {
            _map = map;
            _map.GetSelectedObjects(out _liste, true); // GetSelectedObjects holt alle selektierten Objekte
        }

        /// <summary>
        /// Matches by database id (DbId against element.Id), not by AutoCAD ObjectId.
        /// </summary>
        private bool IsSelected(MapAcadElement element)
        {
            if (_liste == null)
            {
                return false;
            }
            if (_liste.Count == 0)
            {
                return false;
            }
            return (null != _liste.Find(delegate (ObjectInfo info) { return ((info as ObjectInfo).DbId == element.Id); }));
        }

        // War das Element gespeichert selektiert, wird es der aktuellen Selektion wieder hinzugefügt
        public void RestoreSelected(MapAcadElement mapAcadElement)
        {
            if (IsSelected(mapAcadElement) == false)
            {
                return;
            }
            List<ObjectId> oldSelection = _map.GetSelectedObjectIds();
            // The selection is only written back when the element's main object is not already
            // part of it.
            if (oldSelection.Contains(mapAcadElement.MainObjectId) == false)
            {
                oldSelection.Add(mapAcadElement.MainObjectId);
                Document doc = _map.GetDocument();
                if (doc != null)
                {
                    doc.Editor.SetImpliedSelection(oldSelection.ToArray());
                }
            }
        }

        // Fehlende gespeichert selektierte Objekte über ihr Handle der aktuellen Selektion wieder hinzufügen
        public void RestoreSelected()
        {
            if (_liste == null)
            {
                return;
            }
            if (_liste.Count == 0)
            {
                return;
            }

            List<ObjectId> oldSelection = _map.GetSelectedObjectIds();
            if (oldSelection == null)
            {
                return;
            }
            // An empty current selection makes this a no-op, so saved objects are only added to an
            // existing selection.
            if (oldSelection.Count == 0)
            {
                return;
            }

            foreach (ObjectInfo info in _liste)
            {
                if (oldSelection.Contains(info.AcadObjectId) == false)
                {
                    // Entries missing from the project data, or without a stored handle, are
                    // skipped.
                    IGipsObjectExt tmpObj = _map.Projekt.Daten.GetById(info.DbId) as IGipsObjectExt;
                    if (tmpObj != null)
                    {
                        if (tmpObj.GipsObjectExt_Handle != null)
                        {
                            long lHandle = tmpObj.GipsObjectExt_Handle.Value;
                            ObjectId oId = Drawing.ObjectIdFromHandle(_map.AcadDatabase, lHandle);

                            // Null or invalid ids returned for a handle are skipped.
                            if (oId.IsNull == false
                                && oId.IsValid == true)
                            {
                                // Prevents duplicates when several entries resolve to the same
                                // object.
                                if (oldSelection.Contains(oId) == false)
                                {
                                    oldSelection.Add(oId);
                                }
                            }
                        }
                    }
                }
            }

            Document doc = _map.GetDocument();
            if (doc != null)
            {
                // The selection is written back even if no object was added.
                doc.Editor.SetImpliedSelection(oldSelection.ToArray());
            }
        }

    }
}
