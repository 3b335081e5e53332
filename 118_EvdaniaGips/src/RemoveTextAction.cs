/*
 * Removes one label text from a model object by rebuilding the object's Freistellungen without it
 * and redrawing the object. CreateAction finds the text's main entity through extended data. It
 * accepts the element only when its GipsNo, read as Gips7Classes, is a node, line or area type.
 * Cancel only un-erases the text entity and leaves the element's label data as Execute left it.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Gips.Interface;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Evdania.Gips
{
    public class RemoveTextAction : GipsAction
    {
        ModellObjektDO element;
        /// <summary>
        /// Id of the text to remove, used by Execute to build the new label data and by Cancel to
        /// un-erase it.
        /// </summary>
        ObjectId oidTextMoved;

        public RemoveTextAction(GipsMap gipsMap, ObjectId objectId, ModellObjektDO element, ObjectId oidTextMoved) :
            base(gipsMap, objectId)
        {
            this.element = element;
            this.oidTextMoved = oidTextMoved;
        }

        public override string ToString()
        {
            return GipsProject.ObjektName(element) + "  ID:" + element.Id + ". " + Resources.RemoveText_TextLoeschen;
        }

        public override void Cancel()
        {
            var command = new ActionAsAcadCommand(Drawing.Projekt);
            command.UneraseEntity(oidTextMoved);
        }

        public override string GetQuestion()
        {
            return Resources.removeTextQuestion;
        }

        public override string GetTitle()
        {
            return Resources.removeTextTitle;
        }

        public override void Execute()
        {
            // The new label data comes from the drawing database, the text id and the element; it
            // replaces the element's numbering, and then the element is redrawn.
            var freistellungen = GipsFreistellungenGenerator.CreateForRemove(Drawing.AcadDatabase, oidTextMoved,
                element);
            element.UpdateFreistellungenBeschriftungsNr(freistellungen);
            var command = new ActionAsAcadCommand(Drawing.Projekt);
            command.UpdateEntity(element, true);
        }

        public static GipsAction CreateAction(GipsMap gipsMap, Entity dboText)
        {
            GipsAction ret = null;
            var idels = new GipsXData();
            // If the main entity cannot be resolved, null is returned without a log entry.
            if (idels.GetMainEntity(dboText, out var idMainObject))
            {
                var element = gipsMap.GetElement<ModellObjektDO>(idMainObject);
                if (element != null)
                {
                    // The same GipsNo is tested as node, line and area type, and any one match is
                    // enough.
                    var isNode = GipsObjekttyp.IsNode((Gips7Classes)element.GipsNo);
                    var isLine = GipsObjekttyp.IsLine((Gips7Classes)element.GipsNo);
                    var isArea = GipsObjekttyp.IsArea((Gips7Classes)element.GipsNo);
                    if (isNode || isLine || isArea)
                        ret = new RemoveTextAction(gipsMap, idMainObject, element, dboText.ObjectId);
                    else
                        LogError("RemoveTextAction.CreateAction",
                            "Auswähltes Object " + element.Name + " des Zeichnungselements ist weder Rohr, Schacht oder Flaechenobjekt sondern " +
                            element.GetType().Name);
                }
                else
                {
                    LogError("RemoveTextAction.CreateAction",
                        "Auswähltes Object " + idMainObject + " nicht in der Evdania-DB gefunden !");
                }
            }

            return ret;
        }
    }
}
