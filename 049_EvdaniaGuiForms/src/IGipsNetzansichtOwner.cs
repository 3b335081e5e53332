/*
 * Extends INetzansichtOwner and lists its base interfaces again. It adds access to the selection
 * object, setting polygon geometry, and two event handler properties for accepted and undone
 * entities.
 */
using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;

namespace Evdania.Gui.Forms
{
    public interface IGipsNetzansichtOwner : INetzansichtOwner, IEvdaniaSucheInNetzansicht, INetzansichtGruppe, INetzansichtULF
    {
        /// <summary>
        /// Returns an untyped object or null.
        /// </summary>
        object? GetISelection();

        void SetPolygonGeometry(EvdaniaObjektDO objekt);

        /// <summary>
        /// Verarbeitung bei "Poputo löschen" und "user undo"
        /// </summary>
        EventHandler Entity_Accepted { get; }

        EventHandler Entity_Undone { get; }

        bool IsJustCreatedObject(EvdaniaObjektDO objekt);
    }
}
