using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using Evdania.Acad.Std;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO;

namespace Evdania.Gips
{
    /// <summary>
    /// Encapsulates Freistellung generation implementation.
    /// </summary>
    public class GipsFreistellungenGenerator
    {
        /// <summary>
        /// Creates the Freistellungen to mark a label for removal.
        /// </summary>
        /// <param name="database">AutoCAD <see cref="Database"/> containing the label.</param>
        /// <param name="oid">AutoCAD <see cref="ObjectId"/> of the label to be removed.</param>
        /// <param name="modellObjekt">Project object that owns the GIPS label.</param>
        /// <returns>A collection of Freistellung data objects.</returns>
        public static GipsFreistellungen CreateForRemove(Database database, ObjectId oid, ModellObjektDO modellObjekt)
        {
            GipsFreistellungen result = new GipsFreistellungen();

            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                // The final true argument lets erased objects open, so a label that was just
                // deleted can still be read.
                Entity dboText = trans.GetObject(oid, OpenMode.ForRead, true) as Entity;
                DBText dbText = dboText as DBText;
                MText mt = dboText as MText;
                if ((dbText != null) || (mt != null))
                {
                    GipsFreistellungDO freistellung = new GipsFreistellungDO();
                    // If the label's extended data cannot be read or converted, no entry is added
                    // and an empty collection is returned.
                    if (FillFreistellungFromText(dboText, freistellung))
                    {
                        freistellung.Id = modellObjekt.EvdaniaSystem.GetNextId();
                        freistellung.ObjectId = modellObjekt.Id;
                        // NichtZeichnen is forced to true after FillFreistellungFromText has set
                        // it, so a removal entry is always marked as not drawn.
                        freistellung.NichtZeichnen = true;
                        if (dbText != null)
                        {
                            // A DBText with default alignment has its alignment point at the
                            // origin, so Position is used instead, as in the update path.
                            Point3d pntPosition = IsOrigin(dbText.AlignmentPoint) ? dbText.Position : dbText.AlignmentPoint;
                            freistellung.XPosition = pntPosition.X;
                            freistellung.YPosition = pntPosition.Y;
                        }
                        else
                        {
                            freistellung.XPosition = mt.Location.X;
                            freistellung.YPosition = mt.Location.Y;
                            freistellung.MTextAttachment = MTextAttributes.GipsMTextAttachment(mt.Attachment);
                        }

                        result.AddBeschriftungsNr(freistellung);
                    }
                }

                trans.Commit();
            }

            return result;
        }

        /// <summary>
        /// Creates the Freistellungen to update a label with its most fitting original properties.
        /// </summary>
        /// <param name="database">AutoCAD <see cref="Database"/> containing the label.</param>
        /// <param name="lstOids">List of AutoCAD <see cref="ObjectId"/>s to consider.</param>
        /// <param name="modellObjekt">Project object that owns the GIPS label.</param>
        /// <param name="vecMoved">AutoCAD <see cref="Vector3d"/> containing the movement that has been applied onto the label.</param>
        /// <param name="excludeLabelNr">List of label numbers to exclude from classification.</param>
        /// <returns>A collection of Freistellung data objects.</returns>
        public static GipsFreistellungen CreateForUpdate(Database database, List<ObjectId> lstOids, ModellObjektDO modellObjekt, Vector3d vecMoved, List<short> excludeLabelNr)
        {
            // The parameterless GenerateParams sets allLabels and allOids, so every label number
            // from 0 to 4 is handled and the movement is applied to every chosen label.
            return CreateForUpdate(database, lstOids, new GenerateParams(), modellObjekt, vecMoved, excludeLabelNr);
        }

        /// <summary>
        /// Creates the Freistellungen to update a label with its most fitting original properties.
        /// </summary>
        /// <param name="database">AutoCAD <see cref="Database"/> containing the label.</param>
        /// <param name="lstOids">List of AutoCAD <see cref="ObjectId"/>s to consider.</param>
        /// <param name="labelNummer">GIPS label number.</param>
        /// <param name="zusatzNr">GIPS additional label number.</param>
        /// <param name="oidMoved">AutoCAD <see cref="ObjectId"/> of the label that has been moved.</param>
        /// <param name="modellObjekt">Project object that owns the GIPS label.</param>
        /// <param name="vecMoved">AutoCAD <see cref="Vector3d"/> containing the movement that has been applied onto the label.</param>
        /// <returns>A collection of Freistellung data objects.</returns>
        public static GipsFreistellungen CreateForUpdate(Database database, List<ObjectId> lstOids, short labelNummer, short zusatzNr, ObjectId oidMoved, ModellObjektDO modellObjekt, Vector3d vecMoved)
        {
            // Only the given label number is handled. The label whose id is oidMoved already
            // carries the move, so vecMoved is not added to it again.
            return CreateForUpdate(database, lstOids, new GenerateParams(labelNummer, zusatzNr, oidMoved), modellObjekt, vecMoved, null);
        }

        private static GipsFreistellungen CreateForUpdate(Database database, List<ObjectId> lstOids, GenerateParams generateParams, ModellObjektDO modellObjekt, Vector3d vecMoved, List<short> excludeLabelNr)
        {
            GipsFreistellungen result = new GipsFreistellungen();

            if (generateParams.allLabels || generateParams.allOids)
            {
                // Label numbers are tried from 0 up to 4. Numbers in excludeLabelNr are skipped,
                // and a null list excludes none.
                for (short labelNr2Move = 0; labelNr2Move < 5; labelNr2Move++)
                {
                    bool allowed = true;

                    if (excludeLabelNr != null)
                    {
                        if (excludeLabelNr.Contains(labelNr2Move))
                        {
                            allowed = false;
                        }
                    }

                    if (allowed)
                    {
                        CreateForUpdate(database, lstOids, generateParams, modellObjekt, vecMoved, labelNr2Move, ref result);
                    }
                }
            }
            else
            {
                CreateForUpdate(database, lstOids, generateParams, modellObjekt, vecMoved, generateParams.labelNummer, ref result);
            }

            return result;
        }

        private static void CreateForUpdate(Database database, List<ObjectId> lstOids, GenerateParams generateParams, ModellObjektDO modellObjekt, Vector3d vecMoved, short labelNr2Move, ref GipsFreistellungen freistellungen)
        {
            if (freistellungen == null)
            {
                freistellungen = new GipsFreistellungen();
            }
            byte accuracy;
            // If no accuracy can be obtained for the model object, this label number adds nothing.
            if (MapAcadElement.GetZusatzNummer(modellObjekt, out accuracy))
            {
                short zusatzNrBest = short.MaxValue;
                Entity entityBest = null;

                using (Transaction trans = database.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId oid in lstOids)
                    {
                        Entity dboText = trans.GetObject(oid, OpenMode.ForRead, true) as Entity;
                        if ((dboText is DBText) || (dboText is MText))
                        {
                            short labelNummer = 0;
                            byte zusatzNr = 0;
                            // For each label number, the text with the lowest additional number
                            // wins. zusatzNrBest starts at short.MaxValue, so any match replaces
                            // it.
                            if (GipsXData.GetLabelNummer(dboText, accuracy, ref labelNummer, ref zusatzNr) && (labelNummer == labelNr2Move) && (zusatzNr < zusatzNrBest))
                            {
                                entityBest = dboText;
                                zusatzNrBest = zusatzNr;
                            }
                        }
                    }

                    if (entityBest != null)
                    {
                        Point3d pntPosition;
                        double rotation = 0.0;
                        if (entityBest is DBText)
                        {
                            pntPosition = (entityBest as DBText).AlignmentPoint;
                            // A DBText with default alignment has its alignment point at the
                            // origin, so Position is used instead.
                            if (IsOrigin(pntPosition))
                            {
                                pntPosition = (entityBest as DBText).Position;
                            }
                            rotation = (entityBest as DBText).Rotation;
                        }
                        else
                        {
                            pntPosition = (entityBest as MText).Location;
                            rotation = (entityBest as MText).Rotation;
                        }
                        // Texts other than the one the user dragged have not moved yet, so the
                        // displacement is added to reach the target position.
                        if (generateParams.allOids || (entityBest.ObjectId != generateParams.oidMoved))
                        {
                            pntPosition += vecMoved;
                        }

                        GipsFreistellungDO freistellung = new GipsFreistellungDO();
                        freistellung.Id = modellObjekt.EvdaniaSystem.GetNextId();
                        freistellung.ObjectId = modellObjekt.Id;
                        freistellung.ZusatzNr = zusatzNrBest;
                        // In the all-labels mode this is the default 0, not labelNr2Move.
                        // FillFreistellungFromText below then overwrites it from the text's
                        // extended data when that can be read.
                        freistellung.BeschriftungsNr = generateParams.labelNummer;
                        freistellung.UpdatePositionRelativ = generateParams.allLabels || generateParams.allOids;
                        freistellung.NichtZeichnen = false;
                        freistellung.XPosition = pntPosition.X;
                        freistellung.YPosition = pntPosition.Y;
                        freistellung.Rotation = rotation;
                        // This runs after the fields above, so values read from extended data
                        // replace ZusatzNr, BeschriftungsNr and NichtZeichnen.
                        FillFreistellungFromText(entityBest, freistellung);
                        // Relativ is reset after filling, so the StaticPosition value read from
                        // the text never survives on update entries.
                        freistellung.Relativ = false;

                        freistellungen.AddBeschriftungsNr(freistellung);
                    }

                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Extracts the properties of a Label from its AutoCAD <see cref="Entity"/> and stores them into a
        /// GIPS Freistellung data object.
        /// </summary>
        /// <param name="dboText">AutoCAD <see cref="Entity"/> of the Label.</param>
        /// <param name="freistellung">GIPS Freistellung data object.</param>
        /// <returns>Whether the operation was successful and a Freistellung has been returned.</returns>
        private static bool FillFreistellungFromText(Entity dboText, GipsFreistellungDO freistellung)
        {
            bool result = false;
            short zusatzNr = 0;
            short labelNr = 0;
            TextZusatz textZusatz = new TextZusatz();
            GipsXData xData = new GipsXData();
            if (xData.ReadTextXD(dboText, out textZusatz))
            {
                result = true;
                try
                {
                    // Convert.ToInt16 throws on values it cannot convert or that are out of range.
                    // That exception is logged and counts as a failed read.
                    zusatzNr = Convert.ToInt16(textZusatz.ZusatzNr);
                    labelNr = Convert.ToInt16(textZusatz.LabelNr);
                }
                catch (Exception ex)
                {
                    Logger.Log.Message(ex);
                    result = false;
                }
            }
            if (result)
            {
                freistellung.ZusatzNr = zusatzNr;
                freistellung.BeschriftungsNr = labelNr;
                freistellung.Relativ = textZusatz.StaticPosition;
                freistellung.NichtZeichnen = textZusatz.StaticProperties;
            }

            // The MText attachment is copied even when the read failed, so the data object may be
            // partly filled when false is returned.
            MText mt = dboText as MText;
            if (mt != null)
            {
                freistellung.MTextAttachment = MTextAttributes.GipsMTextAttachment(mt.Attachment);
            }

            return result;
        }

        private static bool IsOrigin(Point3d point)
        {
            // Only X and Y are compared, each using the tolerance in AreEqual; Z is ignored.
            return (Help_funtions.AreEqual(point.X, 0.0) && Help_funtions.AreEqual(point.Y, 0.0));
        }

        /// <summary>
        /// Encapsulates Freistellung generation parameters.
        /// </summary>
        private class GenerateParams
        {
            public readonly short labelNummer;
            public readonly short zusatzNr;
            public readonly ObjectId oidMoved;
            public readonly bool allLabels;
            public readonly bool allOids;

            public GenerateParams(short labelNummer, short zusatzNr, ObjectId oidMoved)
                : this(labelNummer, zusatzNr, oidMoved, false, false)
            {
            }

            /// <summary>
            /// These are the defaults for the all-labels update: label 0, additional number 0, and
            /// no moved object.
            /// </summary>
            public GenerateParams()
                : this(0, 0, ObjectId.Null, true, true)
            {
            }

            private GenerateParams(short labelNummer, short zusatzNr, ObjectId oidMoved, bool allLabels, bool allOids)
            {
                this.labelNummer = labelNummer;
                this.zusatzNr = zusatzNr;
                this.oidMoved = oidMoved;
                this.allLabels = allLabels;
                this.allOids = allOids;
            }
        }
    }
}
