/*
 * Records a move of one label text that belongs to a model object, and turns it into new
 * Freistellungen for that object. CreateAction goes from the picked text to its main entity
 * through extended data. It then finds the model element, its additional number and the text's
 * label number, and reads the ids of all texts on the main entity in a read transaction. Execute
 * builds the Freistellungen from those texts, the label numbers and the move offset, stores them
 * on the element and redraws it. Cancel only redraws the element.
 */
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Gips.Interface;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Evdania.Gips
{
    public class MoveTextAction : GipsAction
    {
        /// <summary>
        /// Together these identify the moved label; zusatzNr comes from a byte read from the text's
        /// xdata and is widened to short.
        /// </summary>
        short labelNummer, zusatzNr;
        ModellObjektDO element;

        /// <summary>
        /// The dragged text; listTexte holds every text id attached to the main entity, taken when
        /// the action was created.
        /// </summary>
        ObjectId oidTextMoved;
        Vector3d offset;
        List<ObjectId> listTexte;

        public MoveTextAction(GipsMap gipsMap, ObjectId objectId, ModellObjektDO element, ObjectId oidTextMoved,
            short labelNummer, short zusatzNr, List<ObjectId> listTexte, Vector3d offset) : base(gipsMap, objectId)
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
            return GipsProject.ObjektName(element) + " ID:" + element.Id + ": " + Resources.MoveText_FrestellenText;
        }

        public override void Cancel()
        {
            var command = new ActionAsAcadCommand(Drawing.Projekt);
            command.UpdateEntity(element, true);
        }

        public override string GetQuestion()
        {
            return Resources.moveTextQuestion;
        }

        public override string GetTitle()
        {
            return Resources.moveTextTitle;
        }

        public override void Execute()
        {
            // The generator receives the drawing database, all text ids, the label numbers, the
            // moved text and the offset; its result replaces the element's label numbering before
            // the redraw.
            var freistellungen =
                GipsFreistellungenGenerator.CreateForUpdate(Drawing.AcadDatabase, listTexte, labelNummer, zusatzNr,
                    oidTextMoved, element, offset);
            element.UpdateFreistellungenBeschriftungsNr(freistellungen);
            var command = new ActionAsAcadCommand(Drawing.Projekt);
            command.UpdateEntity(element, true);
        }

        public static GipsAction CreateAction(GipsMap gipsMap, Entity dboText, Vector3d offset, Point3d pickpoint)
        {
            GipsAction ret = null;
            var idels = new GipsXData();
            // Each failed step logs and leaves ret null, so a null result means the move cannot be
            // recorded.
            if (idels.GetMainEntity(dboText, out var idMainObject))
            {
                var element = gipsMap.GetElement<ModellObjektDO>(idMainObject);
                if (element != null)
                {
                    // A false result is logged as an unsupported element type.
                    if (MapAcadElement.GetZusatzNummer(element, out var zusatzNummer))
                    {
                        short labelNummer = 0;
                        byte nzus = 0;
                        // A text without a label number produces no log entry and no action.
                        if (GipsXData.GetLabelNummer(dboText, zusatzNummer, ref labelNummer, ref nzus))
                            using (var transaction = gipsMap.AcadDatabase.TransactionManager.StartTransaction())
                            {
                                // The true argument opens the main entity even if it is erased, so
                                // its text ids can still be read.
                                var dboMain = transaction.GetObject(idMainObject, OpenMode.ForRead, true) as Entity;
                                if (dboMain != null)
                                {
                                    var textIds = GipsXData.GetTextIds(dboMain);
                                    if (textIds != null)
                                        ret = new MoveTextAction(gipsMap, idMainObject, element, dboText.ObjectId,
                                            labelNummer, nzus, textIds, offset);
                                    else
                                        LogError("MoveTextAction.CreateAction",
                                            "Xdata fuer " + dboMain.GetType().Name + " " + dboMain.ObjectId +
                                            " nicht gefunden !");
                                }
                                else
                                {
                                    LogError("MoveTextAction.CreateAction", "Keinen Eintrag fuer " + idMainObject +
                                                                            " in DB gefunden!");
                                }

                                // The transaction only reads, and it is committed whether or not
                                // an action was built.
                                transaction.Commit();
                            }
                    }
                    else
                    {
                        LogError("MoveTextAction.CreateAction",
                            "Auswähltes Object " + element.Name + " des Zeichnungselements ist weder Rohr, Schacht oder Flaechenobjekt sondern " +
                            element.GetType().Name);
                    }
                }
                else
                {
                    LogError("MoveTextAction.CreateAction",
                        "Auswähltes Object " + idMainObject + " nicht in der Evdania-DB gefunden !");
                }
            }
            else
            {
                LogError("MoveTextAction.CreateAction",
                    "XD-Daten können für " + dboText.ObjectId + " nicht gelesen werden !!!");
            }

            return ret;
        }
    }
}
