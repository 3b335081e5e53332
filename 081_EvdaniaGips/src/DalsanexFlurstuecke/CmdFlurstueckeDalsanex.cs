/*
 * Imports single-part polygon features from a shapefile as closed AutoCAD polylines tagged with
 * parcel and Haltung XData, and offers two commands that act on one selected closed polyline.
 * DoShapeImport checks that the .shp/.dbf pair exists, opens the shapefile into a field that
 * ImportGeometries reads, and disposes it afterwards. Each accepted feature then passes through
 * ReadMetadata, CreateACADGeometry and AddPolylineToDb. DoTabelle and DoZuordnung both use the
 * pickfirst selection or prompt for a polyline, require exactly one object that MatchesEFCriteria
 * accepts, and then open a modeless form; DoTabelle first reads the XData back through ReadXD.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.EditorInput;
using System.Linq;
using System;
using System.IO;
using System.Windows.Forms;
using Catfood.Shapefile;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Gips.DalsanexFlurstuecke
{
    /// <summary>
    /// Pairs a parcel number with a Haltung name; ReadMetadata builds it from shapefile attributes
    /// and ReadXD from entity XData.
    /// </summary>
    internal class FlurstueckMetadata
    {
        public string FlurstuecksNummer;
        public string Haltungsname;

        public FlurstueckMetadata(string fluerstuecksNummer, string haltungsName)
        {
            this.FlurstuecksNummer = fluerstuecksNummer;
            this.Haltungsname = haltungsName;
        }
    }

    internal class CmdFlurstueckeDalsanex
    {
        /// <summary>
        /// Holds the open shapefile only while DoShapeImport runs, so that ImportGeometries can
        /// enumerate it; it is null before and after.
        /// </summary>
        Shapefile shapeFile;

        const string GIPS_SHAPE_TARGETLAYER = "GIPS_DALSANEX_FLURSTUECKE";
        const ShapeType EXPECTED_TYPE = ShapeType.Polygon;
        /// <summary>
        /// Attribute column names passed to GetMetadata for each polygon feature.
        /// </summary>
        const string METADATA_NAME_FlURSTUECKNUMMER = "Name";
        const string METADATA_NAME_HALTUNGSNAME = "RegenAnsch";

        public void DoShapeImport()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Shape-Dateien (*.shp)|*.shp";
            openFileDialog.Multiselect = false;
            // A cancelled dialog ends the command before any file is touched.
            if (openFileDialog.ShowDialog() != DialogResult.OK) return;
            string shpFileName = openFileDialog.FileName;

            // Both checks throw to the caller before the shapefile is opened, so a missing part
            // leaves the drawing unchanged.
            CheckNeccessaryFilepartsAvailable(shpFileName);
            // This call sits outside the try because a failed open leaves shapeFile unassigned, so
            // there is nothing for the finally block to dispose.
            OpenShapefile(shpFileName);

            try
            {
                LayerManager.CreateLayerIfNotExists(GIPS_SHAPE_TARGETLAYER);

                ImportGeometries();
            }
            finally
            {
                // The finally block releases the file even when layer creation or an import step
                // throws; polylines committed before the error stay in the drawing.
                shapeFile.Dispose();
                shapeFile = null;
            }
        }

        private void CheckNeccessaryFilepartsAvailable(string shpFileName)
        {
            // Derives the sibling paths from the chosen name, e.g. "C:\d\plots.shp" gives
            // "C:\d\plots.dbf", because the attributes come from the .dbf.
            string shpFilePath = Path.ChangeExtension(shpFileName, ".shp");
            if (!File.Exists(shpFilePath)) throw new FileNotFoundException(String.Format("Die Datei {0} konnte nicht gefunden werden. Der Import wird abgebrochen.", shpFilePath));

            string dbfFilePath = Path.ChangeExtension(shpFileName, ".dbf");
            if(!File.Exists(dbfFilePath)) throw new FileNotFoundException(String.Format("Die Datei {0} konnte nicht gefunden werden. Der Import wird abgebrochen.", dbfFilePath));
        }

        private void OpenShapefile(string shpFileName)
        {
            try
            {
                // The OLE DB connection string has a {0} placeholder for the data source and opens
                // the attribute table as dBase IV; any failure is rethrown as FileLoadException
                // with the original message appended.
                shapeFile = new Shapefile(shpFileName, "Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties=dBase IV");
            }
            catch (Exception ex)
            {
                throw new FileLoadException(String.Format("Die Datei {0} konnte nicht geladen werden. Der Import wird abgebrochen. ({1})", shpFileName, ex.Message));
            }
        }

        /// <summary>
        /// Filters features one by one and imports only those that survive every check, so a bad
        /// feature never stops the import.
        /// </summary>
        private void ImportGeometries()
        {
            // These flags record that a skip happened; they are not reset, so each category
            // produces at most one message after the loop (five non-polygon features still give
            // one box).
            bool skipNonPolygonFeatureWarningShown = false;
            bool skipMultipartGeometryWarningShown = false;
            bool skipTooFewPointsFeatureWarningShown = false;

            foreach (Shape feature in shapeFile)
            {
                ShapePolygon polygon = feature as ShapePolygon;
                // Both the declared type and the runtime class must be polygon, because only
                // ShapePolygon exposes Parts.
                if (feature.Type != ShapeType.Polygon || polygon == null)
                {
                    skipNonPolygonFeatureWarningShown = true;
                    continue;
                }
                // Zero parts (empty geometry) and two or more parts (multipart or holes) are both
                // rejected, since only Parts[0] is converted.
                if (polygon.Parts.Count != 1)
                {
                    skipMultipartGeometryWarningShown = true;
                    continue;
                }
                // Fewer than three points cannot enclose an area; exactly three are accepted.
                if ((polygon.Parts[0].Count()) < 3)
                {
                    skipTooFewPointsFeatureWarningShown = true;
                    continue;
                }

                FlurstueckMetadata md = ReadMetadata(polygon);
                CreateACADGeometry(polygon.Parts[0], md);
            }

            // Messages appear after the whole loop, so the user sees at most three dialogs however
            // many features were skipped.
            if (skipNonPolygonFeatureWarningShown)
            {
                MessageBox.Show("Beim Import wurde mindestens ein Feature aufgrund fehlerhaften Geometrie-Typs übersprungen.");
            }
            if (skipMultipartGeometryWarningShown)
            {
                MessageBox.Show("Beim Import wurde mindestens ein Feature übersprungen, da Polygone ohne Geometrie oder Multipart-Polygone nicht zulässig sind.");
            }
            if (skipTooFewPointsFeatureWarningShown)
            {
                MessageBox.Show("Beim Import wurde mindestens ein Feature übersprungen, da Polygone mit weniger als 3 Stützpunkten aufgetreten sind.");
            }
        }

        private string StripFOGFlurstueckName(string fogFlurstueckName)
        {
            // Removes the first two characters without checking that they are "F_"; a value
            // shorter than two characters makes Substring throw and aborts the import.
            return fogFlurstueckName.Substring("F_".Length);
        }

        private FlurstueckMetadata ReadMetadata(ShapePolygon polygon)
        {
            // The raw parcel value passes through StripFOGFlurstueckName, while the Haltung value
            // is stored unchanged.
            string flurstueckNr = polygon.GetMetadata(METADATA_NAME_FlURSTUECKNUMMER);
            string regenAnschFlaeche = polygon.GetMetadata(METADATA_NAME_HALTUNGSNAME);
            return new FlurstueckMetadata(StripFOGFlurstueckName(flurstueckNr), regenAnschFlaeche);
        }
        private void CreateACADGeometry(PointD[] points, FlurstueckMetadata metadata)
        {
            // The constructor argument only preallocates capacity; vertices are added one after
            // another at increasing indices.
            Polyline pline = new Polyline(points.Count());
            int index = 0;
            foreach (PointD point in points)
            {
                // Bulge 0 and widths 0 give straight, zero-width segments.
                pline.AddVertexAt(index++, new Autodesk.AutoCAD.Geometry.Point2d(point.X, point.Y), 0, 0, 0);
            }
            pline.Layer = GIPS_SHAPE_TARGETLAYER;
            // Closing adds the segment from the last vertex back to the first, so the shape does
            // not need to repeat its start point.
            pline.Closed = true;

            AddPolylineToDb(pline, metadata);
            // Runs after AddPolylineToDb has committed, so the entity is already saved in the
            // database.
            pline.Dispose();
        }
        /// <summary>
        /// Each polyline gets its own transaction, so features committed before a later failure
        /// stay in the drawing.
        /// </summary>
        private void AddPolylineToDb(Polyline pline, FlurstueckMetadata metadata)
        {
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
			using (Transaction trans = db.TransactionManager.StartTransaction())
			{
                // Appends to the current space (model or paper), not specifically to model space.
                BlockTableRecord btr = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                btr.AppendEntity(pline);
                // XData is written after AppendEntity has made the polyline database-resident and
                // before Commit, so it is saved together with the entity.
                GipsXData xdata = new GipsXData();
                xdata.SetHaltungsZuordnungXD(pline, metadata.Haltungsname);
                xdata.SetFlurstuecksZuordnungXD(pline, metadata.FlurstuecksNummer);
                trans.AddNewlyCreatedDBObject(pline, true);
                trans.Commit();
			}
        }

        /// <summary>
        /// Reads the two XData records back: null means no usable Haltung record, or a parcel
        /// record with fewer than two values. A missing parcel record leaves the number empty.
        /// </summary>
        private FlurstueckMetadata ReadXD(Entity readableEntity)
        {
            string regenanschflaeche = "";
            string flurstueckNr = "";

            try
            {
                // Only the second value of each record is used, and only when it is an ASCII
                // string; otherwise the field stays "".
                ResultBuffer existing = readableEntity.GetXDataForApplication(GipsXData.GIPS7_REGAPP_HALTUNGSFLAECHE);
                if(existing == null)
                {
                    return null;
                }

                TypedValue[] typedValues = existing.AsArray();
                if (typedValues.Length >= 2) // version und haltung
                {
                    if (typedValues[1].TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                        regenanschflaeche = (string)typedValues[1].Value;
                }
                else
                {
                    return null;
                }

                existing = readableEntity.GetXDataForApplication(GipsXData.GIPS7_REGAPP_DALSANEX_FLURSTUECKNR);
                if (existing == null)
                {
                    // A polyline with Haltung XData but no parcel XData still yields metadata,
                    // with an empty parcel number.
                    return new FlurstueckMetadata(flurstueckNr, regenanschflaeche);
                }


                TypedValue[] typedValues2 = existing.AsArray();
                if (typedValues2.Length >= 2) // version und flurstueckNr
                {
                    if (typedValues2[1].TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                        flurstueckNr = (string)typedValues2[1].Value;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
            }

            // Any exception is swallowed above, so this returns whatever was read before the
            // failure, possibly both fields empty.
            return new FlurstueckMetadata(flurstueckNr, regenanschflaeche);
        }

        /// <summary>
        /// Shows the area table for the parcel stored on one selected closed polyline; it quietly
        /// returns if the object is not a Polyline or carries no usable XData.
        /// </summary>
        public void DoTabelle(ExtranSystem system, GipsMap netz)
        {
            // Uses the pickfirst set when there is one; otherwise it prompts, which wraps a single
            // id and so always yields a count of 1.
            SelectionSet selSet = Application.DocumentManager.MdiActiveDocument.Editor.SelectImplied().Value;
            if (selSet == null || selSet.Count == 0)
            {
                Selection userSelection = new Selection(netz);
                selSet = SelectionSet.FromObjectIds(
                    new[] { userSelection.GetPolylineByUserSelection(
                        Properties.Resources.BitteEinzugsflaecheAuswaehlen,
                        out double _, out bool _,
                        false, false, false )});


            }
            // Guards the pickfirst case, where the user may have preselected several objects.
            if (selSet.Count != 1)
            {
                MessageBox.Show(Gips.Properties.Resources.ZaunobjektAendernGenauEinePolylinie, "GIPS", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!MatchesEFCriteria(selSet.GetObjectIds()[0]))
            {
                MessageBox.Show(Gips.Properties.Resources.ZaunobjektNurPolylinienErlaubt);
                return;
            }

            using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {

                // Opens even erased objects; returning here disposes the read-only transaction
                // without committing it.
                if (!(trans.GetObject(selSet[0].ObjectId, OpenMode.ForRead, true) is Polyline pline)) return;
                FlurstueckMetadata dalsanexXd = ReadXD(pline);
                if (dalsanexXd == null) return;
                FlurstueckTabellendialog d = new FlurstueckTabellendialog(system, dalsanexXd.Haltungsname, dalsanexXd.FlurstuecksNummer);
                // Commits before Show because the dialog is modeless and the transaction must not
                // stay open while it is displayed.
                trans.Commit();
                d.Show();
            }
        }
        /// <summary>
        /// Uses the same selection rules as DoTabelle, but skips ReadXD and passes only the object
        /// id to the assignment form.
        /// </summary>
        public void DoZuordnung(ExtranSystem daten, GipsMap netz)
        {
            SelectionSet selSet = Application.DocumentManager.MdiActiveDocument.Editor.SelectImplied().Value;
            if (selSet == null || selSet.Count == 0)
            {
                Selection userSelection = new Selection(netz);
                selSet = SelectionSet.FromObjectIds(
                    new[] { userSelection.GetPolylineByUserSelection(
                        Properties.Resources.BitteEinzugsflaecheAuswaehlen,
                        out double _, out bool _,
                        false, false, false )});
            }
            if (selSet.Count != 1)
            {
                MessageBox.Show(Gips.Properties.Resources.ZaunobjektAendernGenauEinePolylinie, "GIPS", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!MatchesEFCriteria(selSet.GetObjectIds()[0]))
            {
                MessageBox.Show(Gips.Properties.Resources.ZaunobjektNurPolylinienErlaubt);
                return;
            }

            FrmDalsanexFlurstueckeZuordnungAnpassen f = new FrmDalsanexFlurstueckeZuordnungAnpassen(netz, selSet.GetObjectIds()[0]);
            f.Show();
        }

        /// <summary>
        /// Accepts only objects whose exact type is Polyline and whose Closed property is true. A
        /// read error is logged with the handle and counts as a rejection.
        /// </summary>
        private static bool MatchesEFCriteria(ObjectId objectId)
        {
            Database activeDb = Application.DocumentManager.MdiActiveDocument.Database;

            bool result = false;
            try
            {
                // Polyline
                if (typeof(Polyline).Equals(Evdania.Acad.DBTools.GetType(objectId, activeDb)))
                {
                    if (((bool)Evdania.Acad.DBTools.QueryAcadEntityProperty(objectId, activeDb, "Closed")))
                        result = true;
                }
            }
            catch (Exception)
            {
                Evdania.IO.Logger.Log.Message(Gips.Properties.Resources.EFUtils_ProblemBeimLesenDesObjekts + " Handle " + objectId.Handle.Value);
            }

            return result;
        }
    }
}
