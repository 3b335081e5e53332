/*
 * Deletes a model object chosen in the drawing and can restore its drawing entities. CreateAction
 * reads the entity's extended data to get the model id, the main entity id and the ids of attached
 * child entities. The action keeps all of them. Execute removes the element through an
 * ActionAsAcadCommand and redraws it. Cancel un-erases the main entity and any erased children,
 * then redraws.
 */
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Evdania.Gips
{
    public class RemoveEntityAction : GipsAction
    {
        private ModellObjektDO element;
        /// <summary>
        /// Child entity ids from the xdata; only Cancel uses them, to choose what to un-erase.
        /// </summary>
        private List<ObjectId> listChilds;

        public RemoveEntityAction(GipsMap gipsMap, ObjectId objectId, ModellObjektDO element,
            List<ObjectId> listChilds) : base(gipsMap, objectId)
        {
            this.element = element;
            this.listChilds = listChilds;
        }

        public override string ToString()
        {
            return GipsProject.ObjektName(element) + " ID:" + element.Id + ". " + Resources.RemoveText_TextLoeschen;
        }

        public override void Cancel()
        {
            // Un-erases the children marked erased plus the main entity, then redraws the
            // object.
            var listOidsUnerase = listChilds.Where(oid => oid.IsErased).ToList();
            // The main entity is added whether or not it is erased.
            listOidsUnerase.Add(ObjectId);
            var command = new ActionAsAcadCommand(Drawing.Projekt);
            command.UneraseEntities(listOidsUnerase);
            command.UpdateEntity(element, true);
        }

        public override string GetQuestion()
        {
            return Resources.removeEntityQuestion;
        }

        public override string GetTitle()
        {
            return Resources.removeEntityTitle;
        }

        public override void Execute()
        {
            var command = new ActionAsAcadCommand(Drawing.Projekt);
            command.RemoveElement(element);
            command.UpdateEntity(element, true);
        }

        public static GipsAction CreateAction(GipsMap gipsMap, Entity dboEntity)
        {
            GipsAction ret = null;
            var idels = new GipsXData();
            // Two reads are needed, ReadXD and then ReadEntityXD; a failing ReadXD returns null
            // without a log entry, unlike a failing ReadEntityXD.
            if (idels.ReadXD(dboEntity))
            {
                if (idels.ReadEntityXD(dboEntity))
                {
                    // The element is looked up through the project by the xdata Id, while the
                    // action keeps the main entity id from the same xdata.
                    var element = gipsMap.Projekt.GetElement<ModellObjektDO>(idels.Id);
                    if (element != null)
                    {
                        ret = new RemoveEntityAction(gipsMap, idels.idMainObject, element, idels.idArray);
                    }
                    else
                    {
                        LogError("RemoveEntityAction.CreateAction",
                            "Auswähltes Object nicht in der Evdania-DB gefunden !");
                    }
                }
                else
                {
                    LogError("RemoveEntityAction.CreateAction",
                        "EntityXD-Daten können für " + dboEntity.ObjectId + " nicht gelesen werden !!!");
                }
            }

            return ret;
        }
    }
}
