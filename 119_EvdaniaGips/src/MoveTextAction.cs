/*
 * Handles a label text of a model element that was dragged by an offset. On execution it rebuilds
 * the element's Freistellungen data from the owner's text ids, the label number and the extra
 * number. It stores that data on the element and redraws the entity. CreateAction works back from
 * the dragged text to its owning entity through XData and gathers what the action needs, logging
 * and returning null at most failing steps. Cancel redraws the element from its data object
 * without applying the offset.
 */
#region Using Directives
using System;
using Evdania.Extran.Data.DataObjects;
using Gips.Interface;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.IO;
using Evdania.Gips.Properties;
using Evdania.Extran.Data.Extensions;
using System.Collections.Generic;
#endregion

namespace Evdania.Gips
{
    public class MoveTextAction : GipsAction
    {
        private short labelNummer;
        private short zusatzNr;
        private ObjectId oidTextMoved;

        /// <summary>
        /// Offset = puntB - pointA
        /// </summary>
        private Vector3d offset;

        private ModellObjektDO element;

        /// <summary>
        /// The ids of all texts attached to the owning entity, read from the owner's XData when the
        /// action was created.
        /// </summary>
        private List<ObjectId> listTexte;

        public MoveTextAction(GipsMap gipsMap, ObjectId objectId, ModellObjektDO element, ObjectId oidTextMoved, short labelNummer, short zusatzNr, List<ObjectId> listTexte, Vector3d offset)
            : base(gipsMap, objectId)
        {
            this.element = element;
            this.oidTextMoved = oidTextMoved;
            this.labelNummer = labelNummer;
            this.zusatzNr = zusatzNr;
            this.offset = offset;
            this.listTexte = listTexte;
        }

        public override string ToString()
        {
            return GipsProject.ObjektName(element) + " ID:" + element.Id.ToString() + ": " + Evdania.Gips.Properties.Resources.MoveText_FrestellenText;
        }

        public override void Cancel()
        {
            // Update XData of element
            new ActionAsAcadCommand(Drawing.Projekt).UpdateEntity(element, true);
        }

        public override string GetQuestion()
        {
            return Evdania.Gips.Properties.Resources.moveTextQuestion;
        }

        public override string GetTitle()
        {
            return Evdania.Gips.Properties.Resources.moveTextTitle;
        }

        public override void Execute()
        {
            // The order matters: the data is generated first, then stored on the element, and only
            // then is the entity redrawn so the drawing shows the new data.
            GipsFreistellungen gipsFreistellungen = GipsFreistellungenGenerator.CreateForUpdate(Drawing.AcadDatabase, listTexte, labelNummer, zusatzNr, oidTextMoved, element, offset);

            // set XData...
            element.UpdateFreistellungenBeschriftungsNr(gipsFreistellungen);

            // Update XData of element
            new ActionAsAcadCommand(Drawing.Projekt).UpdateEntity(element, true);
        }

        /// <summary>
        /// The chain runs from the text's XData to the owner id, then to the data object, its extra
        /// number, the label number of this text, the owner entity and the owner's text ids. Every
        /// step must succeed for an action to be returned.
        /// </summary>
        public static GipsAction CreateAction(GipsMap gipsMap, Entity dboText, Vector3d offset, Point3d pickpoint)
        {
            GipsAction result = null;
            ObjectId oidOwner = default(ObjectId);

            GipsXData gipsXData = new GipsXData();
            if (gipsXData.GetMainEntity(dboText, out oidOwner))
            {
                var owningElement = gipsMap.GetElement<ModellObjektDO>(oidOwner);

                if (owningElement != null)
                {
                    byte zusatzNummer;
                    // A failure here is logged as an owner that is not a pipe, shaft or area
                    // object.
                    if (MapAcadElement.GetZusatzNummer(owningElement, out zusatzNummer))
                    {
                        short labelNummer = 0;
                        byte zusatzNr = 0;
                        // If the label number cannot be read, null is returned without a log
                        // entry.
                        if (GipsXData.GetLabelNummer(dboText, zusatzNummer, ref labelNummer, ref zusatzNr))
                        {
                            // The transaction only reads the owner and is committed in both
                            // branches.
                            using (Transaction tr = gipsMap.AcadDatabase.TransactionManager.StartTransaction())
                            {
                                // Passing true as openErased also opens an owner that has been
                                // erased.
                                Entity entityOwner = tr.GetObject(oidOwner, OpenMode.ForRead, true) as Entity;

                                if (entityOwner != null)
                                {
                                    List<ObjectId> listTextIds = GipsXData.GetTextIds(entityOwner);
                                    if (listTextIds != null)
                                    {
                                        // The owner's id, not the text's id, becomes the action's
                                        // ObjectId, so GipsBatchAction's id matching treats this
                                        // move as related to other actions on the same element.
                                        result = new MoveTextAction(gipsMap, oidOwner, owningElement, ((DBObject)dboText).ObjectId, labelNummer, zusatzNr, listTextIds, offset);
                                    }
                                    else
                                    {
                                        GipsAction.LogError("MoveTextAction.CreateAction", "Xdata fuer " + entityOwner.GetType().Name + " " + entityOwner.ObjectId + " nicht gefunden !");
                                    }
                                }
                                else
                                {
                                    GipsAction.LogError("MoveTextAction.CreateAction", "Keinen Eintrag fuer " + oidOwner.ToString() + " in DB gefunden!");
                                }

                                tr.Commit();
                            }
                        }
                    }
                    else
                    {
                        GipsAction.LogError("MoveTextAction.CreateAction", "Auswähltes Object " + owningElement.Name + " des Zeichnungselements ist weder Rohr, Schacht oder Flaechenobjekt sondern " + owningElement.GetType().Name);
                    }
                }
                else
                {
                    GipsAction.LogError("MoveTextAction.CreateAction", "Auswähltes Object " + oidOwner.ToString() + " nicht in der Evdania-DB gefunden !");
                }
            }
            else
            {
                GipsAction.LogError("MoveTextAction.CreateAction", "XD-Daten können für " + dboText.ObjectId.ToString() + " nicht gelesen werden !!!");
            }

            return result;
        }
    }
}
