using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Gips
{
    /// <summary>
    /// RemoveEntityAction. Löscht die Entity und ihre Childs
    /// </summary>
    public class RemoveEntityAction : GipsAction
    {
        /// <summary>
        /// ModellObj
        /// </summary>
        private ModellObjektDO element;

        /// <summary>
        /// ObjektIds der Childs
        /// </summary>
        private List<ObjectId> listChilds;

        /// <summary>
        ///     Initialisiert ein neues Objekt <see cref="RemoveEntityAction"/>-Klasse.
        /// </summary>
        /// <param name="gipsMap">des Plans</param>
        /// <param name="objectId">ObjectId</param>
        /// <param name="element">Element-Object</param>
        /// <param name="listChilds">Alle Childs</param>
        public
            RemoveEntityAction(GipsMap gipsMap, ObjectId objectId, ModellObjektDO element, List<ObjectId> listChilds)
            : base(gipsMap, objectId)
        {
            this.element = element;
            this.listChilds = listChilds;
        }

        #region GipsAction Members

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>Der Text der Aktion.</returns>
        public override string ToString()
        {
            return GipsProject.ObjektName(element) + " ID:" + element.Id.ToString() + ". " + Properties.Resources.RemoveText_TextLoeschen;
        }

        /// <summary>
        /// Cancel
        /// </summary>
        public override void Cancel()
        {
            // Entfernte Entities wiederherstellen !
            List<ObjectId> refs = (from oid in listChilds where oid.IsErased select oid).ToList();
            // The main entity is added to the list whether or not it is erased, so UneraseEntities
            // always receives it, even when listChilds is empty.
            refs.Add(ObjectId);
            ActionAsAcadCommand actionAcadCommand = new ActionAsAcadCommand(Drawing.Projekt);

            // Entities come back before the element is updated, so the update sees the restored
            // drawing objects.
            actionAcadCommand.UneraseEntities(refs);
            actionAcadCommand.UpdateEntity(element, true);
        }

        /// <summary>
        /// GetQuestion
        /// </summary>
        /// <returns>text</returns>
        public override string GetQuestion()
        {
            return Properties.Resources.removeEntityQuestion;
        }

        public override string GetTitle()
        {
            return Properties.Resources.removeEntityTitle;
        }

        /// <summary>
        /// Execute
        /// </summary>
        public override void Execute()
        {
            ActionAsAcadCommand actionAcadCommand = new ActionAsAcadCommand(Drawing.Projekt);

            // The element is removed before UpdateEntity, so the update reflects the removed
            // state.
            actionAcadCommand.RemoveElement(element);
            actionAcadCommand.UpdateEntity(element, true);
        }
        #endregion


        /// <summary>
        /// Die statische Factory Methode um die Aktion zu erstellen.
        /// </summary>
        /// <param name="gipsMap">Der gipsMap in welchem die Action abgespielt wird.</param>
        /// <param name="dboEntity">Die Entität, auf welchen die Action stattfinden wird.</param>
        /// <returns>Die neue erstellte GipsAktion</returns>
        public static GipsAction CreateAction(GipsMap gipsMap, Entity dboEntity)
        {
            GipsAction result = null;
            GipsXData xDatIn = new GipsXData();
            // Two reads must succeed: ReadXD and then ReadEntityXD. If ReadXD fails, the method
            // returns null without logging.
            if (xDatIn.ReadXD(dboEntity))
            {
                if (xDatIn.ReadEntityXD(dboEntity))
                {
                    // The element is looked up in the project by the Id read from the XData. The
                    // action targets idMainObject, which may be a different id than the one passed
                    // to ReadXD.
                    ModellObjektDO element = gipsMap.Projekt.GetElement<ModellObjektDO>(xDatIn.Id);
                    if (element != null)
                    {
                        // idArray becomes the child list that Cancel later filters and restores.
                        result = new RemoveEntityAction(gipsMap, xDatIn.idMainObject, element, xDatIn.idArray);
                    }
                    else
                    {
                        LogError("RemoveEntityAction.CreateAction", "Auswähltes Object nicht in der Evdania-DB gefunden !");
                    }
                }
                else
                {
                    LogError("RemoveEntityAction.CreateAction", "EntityXD-Daten können für " + dboEntity.ObjectId.ToString() + " nicht gelesen werden !!!");
                }
            }
            // Returns null whenever a read or the lookup fails, so callers must handle a missing
            // action.
            return result;
        }
    }
}
