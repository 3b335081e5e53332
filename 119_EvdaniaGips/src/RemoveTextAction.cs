/*
 * Handles a label text of a model element that has been erased from the drawing. On execution it
 * rebuilds the element's Freistellungen data for the removed text, stores it on the element and
 * redraws the entity. Cancel unerases the text object. CreateAction resolves the text's owner
 * through XData and accepts only owners whose GipsNo is classed as a node, line or area.
 */
#region Using Directives
using System;
using Evdania.Extran.Data.DataObjects;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.IO;
using Gips.Interface;
#endregion

namespace Evdania.Gips
{
    public class RemoveTextAction : GipsAction
    {
        private ObjectId oidTextMoved;

        private ModellObjektDO element;

        public RemoveTextAction(GipsMap gipsMap,
                                ObjectId objectId,
                                ModellObjektDO element,
                                ObjectId oidTextMoved
                                )
            : base(gipsMap, objectId)
        {
            this.element = element;
            this.oidTextMoved = oidTextMoved;
        }

        public override string ToString()
        {
            return GipsProject.ObjektName(element) + "  ID:" + element.Id.ToString() + ". " + Evdania.Gips.Properties.Resources.RemoveText_TextLoeschen;
        }

        /// <summary>
        /// Only the text object is restored here; the element's data object is not touched.
        /// </summary>
        public override void Cancel()
        {
            // Reset deleted text
            new ActionAsAcadCommand(Drawing.Projekt).UneraseEntity(oidTextMoved);
        }

        public override string GetQuestion()
        {
            return Evdania.Gips.Properties.Resources.removeTextQuestion;
        }

        public override string GetTitle()
        {
            return Evdania.Gips.Properties.Resources.removeTextTitle;
        }

        public override void Execute()
        {
            // The data is built from the removed text's id alone, unlike a move, which also needs
            // the label number, extra number and offset.
            GipsFreistellungen gipsFreistellungen = GipsFreistellungenGenerator.CreateForRemove(Drawing.AcadDatabase, oidTextMoved, element);

            // set XData...
            element.UpdateFreistellungenBeschriftungsNr(gipsFreistellungen);

            // Update XData of element
            new ActionAsAcadCommand(Drawing.Projekt).UpdateEntity(element, true);
        }

        /// <summary>
        /// If the text's XData cannot be read, null is returned without a log entry, unlike the
        /// other failure branches.
        /// </summary>
        public static GipsAction CreateAction(GipsMap gipsMap, Entity dboText)
        {
            GipsAction result = null;

            ObjectId oidOwner = default(ObjectId);
            GipsXData gipsXData = new GipsXData();
            if (gipsXData.GetMainEntity(dboText, out oidOwner))
            {
                var owningElement = gipsMap.GetElement<ModellObjektDO>(oidOwner);

                if (owningElement != null)
                {
                    // GipsNo is cast to Gips7Classes to classify the owner; any class that is not
                    // a node, line or area is logged and rejected.
                    if (global::Gips.Interface.GipsObjekttyp.IsNode((global::Gips.Interface.Gips7Classes)(owningElement.GipsNo)) ||
                        global::Gips.Interface.GipsObjekttyp.IsLine((global::Gips.Interface.Gips7Classes)(owningElement.GipsNo)) ||
                        global::Gips.Interface.GipsObjekttyp.IsArea((global::Gips.Interface.Gips7Classes)(owningElement.GipsNo)))
                    {
                        // The owner's id becomes the action's ObjectId, while the removed text's
                        // id is kept so Cancel can unerase it.
                        result = new RemoveTextAction(gipsMap, oidOwner, owningElement, ((DBObject)dboText).ObjectId);
                    }
                    else
                    {
                        GipsAction.LogError("RemoveTextAction.CreateAction", "Auswähltes Object " + owningElement.Name + " des Zeichnungselements ist weder Rohr, Schacht oder Flaechenobjekt sondern " + owningElement.GetType().Name);
                    }
                }
                else
                {
                    GipsAction.LogError("RemoveTextAction.CreateAction", "Auswähltes Object " + oidOwner.ToString() + " nicht in der Evdania-DB gefunden !");
                }
            }

            return result;
        }
    }
}
