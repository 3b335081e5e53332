/*
 * Records the map's selected objects when it is created and later puts them back as the editor's
 * implied selection. One overload adds back a single element's main entity. The other finds every
 * recorded object missing from the current selection and resolves it through its stored handle.
 * Both add to what is currently selected and never remove anything from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Acad;
using Evdania.Extran.Data.DataObjects;
using Autocad = Bricscad.ApplicationServices.Application;
using Teigha.DatabaseServices;

namespace Evdania.Gips
{
    public class SelectionSaver
    {
        private readonly GipsMap _map;
        private readonly List<ObjectInfo> _liste;

        public SelectionSaver(GipsMap map)
        {
            _map = map;
            // The snapshot is taken once, here; later changes to the selection do not update
            // _liste.
            _map.GetSelectedObjects(out _liste, true);
        }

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

            // Elements are matched to the snapshot by their database id, not by ObjectId.
            return _liste.Find(info => info.DbId == element.Id) != null;
        }

        /// <summary>
        /// Sinnvoll, falls der Elementname geändert wurde
        /// </summary>
        /// <param name="mapAcadElement"></param>
        public void RestoreSelected(MapAcadElement mapAcadElement)
        {
            if (!IsSelected(mapAcadElement))
            {
                return;
            }

            List<ObjectId> tempList = _map.GetSelectedObjectIds();

            // The element's main entity is added only when it is not selected already; the whole
            // current list is then set again.
            if (!tempList.Contains(mapAcadElement.MainObjectId))
            {
                tempList.Add(mapAcadElement.MainObjectId);

                Bricscad.ApplicationServices.Document doc = _map.GetDocument();
                if (doc != null)
                {
                    doc.Editor.SetImpliedSelection(tempList.ToArray());
                }
            }
        }

        public void RestoreSelected()
        {
            if (_liste == null) return;
            if (_liste.Count == 0) return;

            List<ObjectId> tempIdColl = _map.GetSelectedObjectIds();
            if (tempIdColl == null) return;
            // Nothing is restored when the editor currently has no selection.
            if (tempIdColl.Count == 0) return;

            foreach (var info in _liste)
            {
                if (tempIdColl.Contains(info.AcadObjectId) == false) // temporary selection does not include entity
                {
                    // The entity is found again through the handle stored on the data object,
                    // because the recorded AcadObjectId is not in the current selection.
                    if (_map.Projekt.Daten.GetById(info.DbId) is IGipsObjectExt elmChecked)
                    {
                        if (elmChecked.GipsObjectExt_Handle != null)
                        {
                            ObjectId eId = Drawing.ObjectIdFromHandle(_map.AcadDatabase, elmChecked.GipsObjectExt_Handle);

                            if (eId.IsNull == false && eId.IsValid)
                            {
                                if (!tempIdColl.Contains(eId)) tempIdColl.Add(eId);
                            }
                        }
                    }
                }
            }
            Bricscad.ApplicationServices.Document doc = _map.GetDocument();

            if (doc != null)
            {
                doc.Editor.SetImpliedSelection(tempIdColl.ToArray());
            }
        }
    }
}
