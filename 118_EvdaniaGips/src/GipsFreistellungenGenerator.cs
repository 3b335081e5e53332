/*
 * Builds GipsFreistellungen collections that record where a model object's text labels sit, read
 * from DBText and MText entities and their XData. CreateForRemove records one label and marks it
 * not to be drawn. The CreateForUpdate overloads build a GenerateParams that selects either label
 * numbers 0 to 4 with every position shifted by a move vector, or a single label number whose
 * moved text keeps its position. For each label number the text with the lowest additional number
 * is used, and FillFreistellungFromText copies its XData values over the defaults set before it.
 * Each pass opens its own transaction that may also read erased objects.
 */
using System.Collections.Generic;
using Teigha.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
using Teigha.Geometry;

namespace Evdania.Gips
{
    public class GipsFreistellungenGenerator
    {
        public static GipsFreistellungen CreateForRemove(Database database, ObjectId oid, ModellObjektDO modellObjekt)
        {
            var freistellungen = new GipsFreistellungen();
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                // The third argument lets erased objects be opened, so an already erased text can
                // still be read; an entity that is not a text yields an empty collection.
                var dbEnt = trans.GetObject(oid, OpenMode.ForRead, true) as Entity;
                var dboText = dbEnt as DBText;
                var mText = dbEnt as MText;
                if (dboText != null || mText != null)
                {
                    var freistellung = new GipsFreistellungDO();
                    // Only texts whose XData are found and convert are added. Fill sets
                    // NichtZeichnen from the XData, and the lines below then force it to true.
                    if (FillFreistellungFromText(dbEnt, freistellung))
                    {
                        freistellung.Id = modellObjekt.EvdaniaSystem.GetNextId();
                        freistellung.ObjectId = modellObjekt.Id;
                        freistellung.NichtZeichnen = true;
                        if (dboText != null)
                        {
                            // A DBText with default alignment has its alignment point at the
                            // origin, so Position is used instead, as in the update path.
                            Point3d pntPosition = IsOrigin(dboText.AlignmentPoint) ? dboText.Position : dboText.AlignmentPoint;
                            freistellung.XPosition = pntPosition.X;
                            freistellung.YPosition = pntPosition.Y;
                        }
                        else
                        {
                            freistellung.XPosition = mText.Location.X;
                            freistellung.YPosition = mText.Location.Y;
                            freistellung.MTextAttachment = MTextAttributes.GipsMTextAttachment(mText.Attachment);
                        }

                        freistellungen.AddBeschriftungsNr(freistellung);
                    }

                }
                // Nothing is written here; committing just closes the read transaction.
                trans.Commit();
            }

            return freistellungen;
        }

        /// <summary>
        /// Default GenerateParams means all labels and all entities: label numbers 0 to 4 are
        /// processed except those in excludeLabelNr, and every chosen position is shifted by
        /// vecMoved.
        /// </summary>
        public static GipsFreistellungen CreateForUpdate(Database database, List<ObjectId> lstOids, ModellObjektDO modellObjekt, Vector3d vecMoved, List<short> excludeLabelNr)
        {
            return CreateForUpdate(database, lstOids,
                new GenerateParams(),
                modellObjekt, vecMoved, excludeLabelNr);
        }

        /// <summary>
        /// Handles only labelNummer; the text identified by oidMoved keeps its current position
        /// while the other texts are shifted.
        /// </summary>
        public static GipsFreistellungen CreateForUpdate(Database database, List<ObjectId> lstOids, short labelNummer, short zusatzNr, ObjectId oidMoved, ModellObjektDO modellObjekt, Vector3d vecMoved)
        {
            return CreateForUpdate(database, lstOids,
                new GenerateParams(labelNummer, zusatzNr, oidMoved),
                modellObjekt, vecMoved, null);
        }

        private static GipsFreistellungen CreateForUpdate(Database database, List<ObjectId> lstOids, GenerateParams generateParams, ModellObjektDO modellObjekt, Vector3d vecMoved, List<short> excludeLabelNr)
        {
            var freistellungen = new GipsFreistellungen();
            if (generateParams.allLabels || generateParams.allOids)
            {
                // For example, excludeLabelNr {1, 3} processes label numbers 0, 2 and 4. Each pass
                // adds at most one entry to the same collection.
                for (short labelNr2Move = 0; labelNr2Move < 5; labelNr2Move++)
                {
                    var bProcess = true;
                    if (excludeLabelNr != null)
                    {
                        if(excludeLabelNr.Contains(labelNr2Move))
                            bProcess = false;
                    }

                    if (bProcess)
                    {
                        CreateForUpdate(database, lstOids, generateParams, modellObjekt, vecMoved, labelNr2Move, ref freistellungen);
                    }
                }
            }
            else
            {
                CreateForUpdate(database, lstOids, generateParams, modellObjekt, vecMoved, generateParams.labelNummer, ref freistellungen);
            }

            return freistellungen;
        }

        private static void CreateForUpdate(Database database, List<ObjectId> lstOids, GenerateParams generateParams, ModellObjektDO modellObjekt, 
            Vector3d vecMoved, short labelNr2Move, 
            ref GipsFreistellungen freistellungen)
        {
            // Because of the ref parameter, all passes add to one collection; a null one is
            // replaced so the caller still gets a result.
            if (freistellungen == null)
            {
                freistellungen = new GipsFreistellungen();
            }

            byte zusatzNr;
            // Without an additional number for the model object, this pass produces no entry.
            if (MapAcadElement.GetZusatzNummer(modellObjekt, out zusatzNr))
            {
                // Starting at short.MaxValue means the first matching text always wins, since its
                // byte value is at most 255. Later texts replace it only with a strictly smaller
                // number, so on ties the earliest one in lstOids is kept.
                var zusatznummerMin = short.MaxValue;
                Entity entMin = null;
                using (var trans = database.TransactionManager.StartTransaction())
                {
                    foreach (var ObjId in lstOids)
                    {
                        var dbEnt = trans.GetObject(ObjId, OpenMode.ForRead, true) as Entity;
                        if (dbEnt is DBText || dbEnt is MText)
                        {
                            short annoLabelNr = 0;
                            byte annoZusatzNr = 0;
                            // A text is a candidate only when its label data can be read and its
                            // label number equals the number of the current pass.
                            if (GipsXData.GetLabelNummer(dbEnt, zusatzNr, ref annoLabelNr, ref annoZusatzNr))
                            {
                                if (annoLabelNr == labelNr2Move)
                                {
                                    if (annoZusatzNr < zusatznummerMin)
                                    {
                                        entMin = dbEnt;
                                        zusatznummerMin = annoZusatzNr;
                                    }
                                }
                            }
                        }
                    }

                    //Diese Beschriftung wird relativ gemacht, d.h. wenn sich das Objekt wieder bewegt, wird die Beschriftung nachgezogen
                    if (entMin != null)
                    {
                        Point3d position;
                        var rotation = 0.0;
                        // DBText uses its alignment point unless that is at the origin, as in
                        // CreateForRemove; MText always uses Location.
                        if (entMin is DBText)
                        {
                            position = (entMin as DBText).AlignmentPoint;
                            if (IsOrigin(position))
                                position = (entMin as DBText).Position;
                            rotation = (entMin as DBText).Rotation;
                        }
                        else
                        {
                            position = (entMin as MText).Location;
                            rotation = (entMin as MText).Rotation;
                        }

                        //den zuletzt bewegten will ich nicht umpositionieren
                        if (generateParams.allOids || entMin.ObjectId != generateParams.oidMoved)
                        {
                            position += vecMoved;
                        }

                        var freistellung = new GipsFreistellungDO();
                        freistellung.Id = modellObjekt.EvdaniaSystem.GetNextId();
                        freistellung.ObjectId = modellObjekt.Id;
                        freistellung.ZusatzNr = zusatznummerMin;
                        freistellung.BeschriftungsNr = generateParams.labelNummer;
                        // True only in the all-labels mode, which the default GenerateParams
                        // selects.
                        freistellung.UpdatePositionRelativ = generateParams.allLabels || generateParams.allOids;
                        freistellung.NichtZeichnen = false;
                        freistellung.XPosition = position.X;
                        freistellung.YPosition = position.Y;
                        freistellung.Rotation = rotation;
                        // Runs after the defaults above, so when the XData convert it overwrites
                        // ZusatzNr, BeschriftungsNr and NichtZeichnen. Relativ is set after it, so
                        // it always ends up false here.
                        FillFreistellungFromText(entMin, freistellung);
                        freistellung.Relativ = false;
                        freistellungen.AddBeschriftungsNr(freistellung);
                    }

                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Returns true only when the text's XData are found and both numbers convert to short. On
        /// false the numbers, Relativ and NichtZeichnen stay untouched, though an MText's
        /// attachment is still copied.
        /// </summary>
        private static bool FillFreistellungFromText(Entity dboText, GipsFreistellungDO freistellung)
        {
            var dataFound = false;
            var zusatzNr = (short)0;
            var beschriftungsNr = (short)0;

            TextZusatz textZusatz;
            if (new GipsXData().ReadTextXD(dboText, out textZusatz))
            {
                dataFound = true;
                try
                {
                    // Convert.ToInt16 throws for values outside -32768 to 32767. For example, a
                    // value of 40000 is logged, and the text is treated as having no data.
                    zusatzNr = System.Convert.ToInt16(textZusatz.ZusatzNr);
                    beschriftungsNr = System.Convert.ToInt16(textZusatz.LabelNr);
                }
                catch (System.Exception ex)
                {
                    Evdania.IO.Logger.Log.Message(ex);
                    dataFound = false;
                }
            }

            if (dataFound)
            {
                freistellung.ZusatzNr = zusatzNr;
                freistellung.BeschriftungsNr = beschriftungsNr;
                freistellung.Relativ = textZusatz.StaticPosition;
                freistellung.NichtZeichnen = textZusatz.StaticProperties;
            }

            var mTYext = dboText as MText;
            if (mTYext != null)
            {
                freistellung.MTextAttachment = MTextAttributes.GipsMTextAttachment(mTYext.Attachment);
            }

            return dataFound;
        }

        private static bool IsOrigin(Point3d point)
        {
            // Only X and Y are compared, using AreEqual; Z is ignored, so (0, 0, 7) counts as the
            // origin.
            return Evdania.Acad.Std.Help_funtions.AreEqual(point.X, 0) &&  Evdania.Acad.Std.Help_funtions.AreEqual(point.Y, 0);
        }

        #region Classes

        /// <summary>
        /// The parameterless constructor selects all labels and all entities with no moved object;
        /// the three-argument one selects a single label and a moved text. Because of this,
        /// allLabels and allOids always hold the same value.
        /// </summary>
        class GenerateParams
        {
            public GenerateParams(short labelNummer, short zusatzNr, ObjectId oidMoved) : this(labelNummer, zusatzNr, oidMoved, false, false)
            {
            }

            public GenerateParams() : this(0, 0, ObjectId.Null, true, true)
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

            public readonly short labelNummer;
            public readonly short zusatzNr;
            public readonly ObjectId oidMoved;
            public readonly bool allLabels;
            public readonly bool allOids;
        }
        #endregion
    }
}
