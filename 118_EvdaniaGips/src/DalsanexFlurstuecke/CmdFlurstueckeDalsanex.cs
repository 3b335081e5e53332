/*
 * Imports polygon features from a shapefile as closed polylines into the active drawing, and lets
 * the user inspect or edit the parcel and Haltung assignments stored on such polylines.
 * DoShapeImport checks that the .shp and .dbf files exist, opens the file into the shapeFile field
 * and makes sure the target layer exists. ImportGeometries then walks the features, reads two
 * attribute values through ReadMetadata and passes the single ring to CreateACADGeometry.
 * CreateACADGeometry commits one polyline with its XData per transaction. The shapeFile field is
 * set only between OpenShapefile and the finally block of DoShapeImport, so the import helpers
 * must run inside that window. DoTabelle and DoZuordnung share one selection path: the pickfirst
 * set or an interactive pick, then a check for exactly one closed polyline, before opening the
 * table dialog or the assignment form.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Catfood.Shapefile;
using Bricscad.ApplicationServices;
using Bricscad.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Application = Bricscad.ApplicationServices.Application;

namespace Evdania.Gips.DalsanexFlurstuecke
{
    /// <summary>
    /// Carries the parcel number and the Haltung name from the shapefile attributes into XData and
    /// back out of it.
    /// </summary>
    class FlurstueckMetadata
    {
        public string FlurstuecksNummer;
        public string Haltungsname;

        public FlurstueckMetadata(string fluerstuecksNummer, string haltungsName)
        {
            FlurstuecksNummer = fluerstuecksNummer;
            Haltungsname = haltungsName;
        }
    }

    class CmdFlurstueckeDalsanex
    {
        /// <summary>
        /// Set by OpenShapefile, then disposed and cleared at the end of DoShapeImport; it is null
        /// outside an import.
        /// </summary>
        private Shapefile shapeFile;

        private const string GIPS_SHAPE_TARGETLAYER = "GIPS_DALSANEX_FLURSTUECKE";
        private const ShapeType EXPECTED_TYPE = ShapeType.Polygon;

        /// <summary>
        /// Attribute column names looked up per feature in the .dbf table; the parcel value loses
        /// its first two characters in ReadMetadata.
        /// </summary>
        private const string METADATA_NAME_FlURSTUECKNUMMER = "Name";
        private const string METADATA_NAME_HALTUNGSNAME = "RegenAnsch";


        /// <summary>
        /// Returns silently when the dialog is cancelled. A missing companion file or a failed open
        /// throws out of this method before the try block, so nothing is created in the drawing and
        /// there is no shapeFile to dispose.
        /// </summary>
        public void DoShapeImport()
        {
            var fileDlg = new OpenFileDialog();
            fileDlg.Filter = "Shape-Dateien (*.shp)|*.shp";
            fileDlg.Multiselect = false;

            if (fileDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var fileName = fileDlg.FileName;

            CheckNeccessaryFilepartsAvailable(fileName);
            OpenShapefile(fileName);

            // From here on the file is open, so the finally releases it even when layer creation
            // or a polyline write throws mid-import; polylines committed before the failure stay
            // in the drawing.
            try
            {
                LayerManager.CreateLayerIfNotExists(GIPS_SHAPE_TARGETLAYER, null);

                ImportGeometries();
            }
            finally
            {
                shapeFile.Dispose();
                shapeFile = null;
            }
        }

        /// <summary>
        /// Derives both paths from the chosen name by swapping the extension, so "a.shp" checks
        /// "a.shp" and "a.dbf"; the .dbf is needed because ReadMetadata reads attributes from it.
        /// </summary>
        private void CheckNeccessaryFilepartsAvailable(string shpFileName)
        {
            var file = Path.ChangeExtension(shpFileName, ".shp");
            if (!File.Exists(file))
            {
                throw new FileNotFoundException(string.Format("Die Datei {0} konnte nicht gefunden werden. Der Import wird abgebrochen.",
                    file));
            }
            var dBaseFile = Path.ChangeExtension(shpFileName, ".dbf");
            if (!File.Exists(dBaseFile))
            {
                throw new FileNotFoundException(string.Format("Die Datei {0} konnte nicht gefunden werden. Der Import wird abgebrochen.",
                    dBaseFile));
            }
        }

        /// <summary>
        /// Any exception from the reader is rewrapped as FileLoadException carrying the file name
        /// and the original message text.
        /// </summary>
        private void OpenShapefile(string shpFileName)
        {
            try
            {
                shapeFile = new Shapefile(shpFileName, "Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties=dBase IV");
            }
            catch (Exception e)
            {
                throw new FileLoadException(string.Format("Die Datei {0} konnte nicht geladen werden. Der Import wird abgebrochen. ({1})", shpFileName,
                    e.Message));
            }
        }

        /// <summary>
        /// Each feature passes three filters in order, and the first one it fails skips it: type
        /// not polygon, a part count other than one (zero parts or multipart), or fewer than three
        /// points in its only part. Skips are only remembered as flags, so after the loop each kind
        /// of problem yields at most one message box however many features hit it. Valid features
        /// are imported regardless.
        /// </summary>
        private void ImportGeometries()
        {
            bool unexpectedGeomTypeFound = false;
            bool geomWithNoPartsFound = false;
            bool geomWithLT2PointsFound = false;

            foreach (Shape shape in shapeFile)
            {
                var polygon = shape as ShapePolygon;

                // Checks both the declared type and the runtime class, so the cast result can be
                // used below.
                if (shape.Type != EXPECTED_TYPE || polygon == null)
                {
                    unexpectedGeomTypeFound = true;
                    continue;
                }

                if (polygon.Parts.Count != 1)
                {
                    geomWithNoPartsFound = true;
                    continue;
                }

                if (polygon.Parts[0].Count() < 3)
                {
                    geomWithLT2PointsFound = true;
                    continue;
                }

                var metadata = ReadMetadata(polygon);
                CreateACADGeometry(polygon.Parts[0], metadata);
            }

            if (unexpectedGeomTypeFound)
            {
                System.Windows.Forms.MessageBox.Show("Beim Import wurde mindestens ein Feature aufgrund fehlerhaften Geometrie-Typs übersprungen.");
            }

            if (geomWithNoPartsFound)
            {
                System.Windows.Forms.MessageBox.Show("Beim Import wurde mindestens ein Feature übersprungen, da Polygone ohne Geometrie oder Multipart-Polygone nicht zulässig sind.");
            }

            if (geomWithLT2PointsFound)
            {
                System.Windows.Forms.MessageBox.Show("Beim Import wurde mindestens ein Feature übersprungen, da Polygone mit weniger als 3 Stützpunkten aufgetreten sind.");
            }
        }

        /// <summary>
        /// Drops as many leading characters as the prefix has, without comparing them to it:
        /// "F_4711" gives "4711". A value shorter than two characters makes Substring throw, which
        /// aborts the import loop.
        /// </summary>
        private string StripFOGFlurstueckName(string fogFlurstueckName)
        {
            var fogPrefix = "F_";
            return fogFlurstueckName.Substring(fogPrefix.Length);
        }

        /// <summary>
        /// The Haltung value is passed through unchanged; only the parcel number is shortened.
        /// </summary>
        private FlurstueckMetadata ReadMetadata(ShapePolygon polygon)
        {
            var flstNr = polygon.GetMetadata(METADATA_NAME_FlURSTUECKNUMMER);
            var haltung = polygon.GetMetadata(METADATA_NAME_HALTUNGSNAME);

            return new FlurstueckMetadata(StripFOGFlurstueckName(flstNr), haltung);
        }

        /// <summary>
        /// Adds each point as a straight vertex (bulge and widths 0) at increasing indexes, then
        /// Closed adds the segment from the last vertex back to the first. The layer must already
        /// exist, which DoShapeImport ensures before importing.
        /// </summary>
        private void CreateACADGeometry(PointD[] points, FlurstueckMetadata metadata)
        {
            var pline = new Polyline(points.Count());
            int i = 0;
            foreach (var point in points)
            {
                pline.AddVertexAt(i++, new Point2d(point.X, point.Y), 0, 0, 0);
            }

            pline.Layer = GIPS_SHAPE_TARGETLAYER;
            pline.Closed = true;

            AddPolylineToDb(pline, metadata);

            pline.Dispose();
        }

        /// <summary>
        /// Each call opens and commits its own transaction on the active document's current space,
        /// so a failure in one feature leaves earlier ones committed. The entity is appended before
        /// its XData is written and is only then registered with the transaction.
        /// </summary>
        void AddPolylineToDb(Polyline pline, FlurstueckMetadata metadata)
        {
            var Db = Application.DocumentManager.MdiActiveDocument.Database;

            using (Teigha.DatabaseServices.Transaction tr = Db.TransactionManager.StartTransaction())
            {
                var btr = (BlockTableRecord)tr.GetObject(Db.CurrentSpaceId, OpenMode.ForWrite);
                btr.AppendEntity(pline);

                GipsXData xdManager = new GipsXData();
                xdManager.SetHaltungsZuordnungXD(pline, metadata.Haltungsname);
                xdManager.SetFlurstuecksZuordnungXD(pline, metadata.FlurstuecksNummer);

                tr.AddNewlyCreatedDBObject(pline, true);
                tr.Commit();
            }
        }

        /// <summary>
        /// Returns null when the Haltung XData is missing, or when either XData holds fewer than
        /// two values. Index 1 is the first value after the application name at index 0, and it is
        /// taken only when it is an ASCII string; otherwise that field stays empty. Any exception
        /// is swallowed, so the caller may get an object with empty fields instead of null.
        /// </summary>
        private FlurstueckMetadata ReadXD(Entity readableEntity)
        {
            string haltung = "";
            string flurstueck = "";

            try
            {
                ResultBuffer xdHaltung = readableEntity.GetXDataForApplication(GipsXData.GIPS7_REGAPP_HALTUNGSFLAECHE);
                if (xdHaltung == null)
                {
                    return null;
                }

                TypedValue[] valueArray = xdHaltung.AsArray();
                if (valueArray.Length >= 2)
                {
                    if (valueArray[1].TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                    {
                        haltung = (string)valueArray[1].Value;
                    }
                }
                else
                {
                    return null;
                }

                ResultBuffer xdFlstNr = readableEntity.GetXDataForApplication(GipsXData.GIPS7_REGAPP_DALSANEX_FLURSTUECKNR);
                if (xdHaltung == null)
                {
                    return null;
                }

                TypedValue[] valueArray2 = xdFlstNr.AsArray();
                if (valueArray2.Length >= 2)
                {
                    if (valueArray2[1].TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                    {
                        flurstueck = (string)valueArray2[1].Value;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
            }

            return new FlurstueckMetadata(flurstueck, haltung);
        }

        /// <summary>
        /// Prefers the pickfirst set; if it is empty, the user picks one polyline. A single pick
        /// always yields a set of one, so the count check only rejects a pickfirst set holding
        /// several objects.
        /// </summary>
        public void DoTabelle(ExtranSystem system, GipsMap netz)
        {
            SelectionSet selectedEntities = Application.DocumentManager.MdiActiveDocument.Editor.SelectImplied().Value;
            if (selectedEntities == null || selectedEntities.Count == 0)
            {
                Selection selection = new Selection(netz);
                double selectionPositionX;
                bool cancelled;
                selectedEntities = SelectionSet.FromObjectIds(new ObjectId[] { selection.GetPolylineByUserSelection(Gips.Properties.Resources.BitteEinzugsflaecheAuswaehlen, out selectionPositionX, out cancelled, false, false) });
            }

            if (selectedEntities.Count != 1)
            {
                MessageBox.Show(Gips.Properties.Resources.ZaunobjektAendernGenauEinePolylinie, "GIPS", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!MatchesEFCriteria(selectedEntities.GetObjectIds()[0]))
            {
                MessageBox.Show(Gips.Properties.Resources.ZaunobjektNurPolylinienErlaubt);
                return;
            }

            // The polyline is opened read-only, even if erased. The dialog receives plain strings
            // and the transaction is committed before the modeless Show.
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Polyline ef = tr.GetObject(selectedEntities[0].ObjectId, OpenMode.ForRead, true) as Polyline;

                if (ef == null)
                {
                    return;
                }

                // A null result ends the command without any message.
                var metadata = ReadXD(ef);

                if (metadata == null)
                {
                    return;
                }

                FlurstueckTabellendialog tabellendialog = new FlurstueckTabellendialog(system, metadata.Haltungsname, metadata.FlurstuecksNummer);
                tr.Commit();
                tabellendialog.Show();
            }
        }

        /// <summary>
        /// Uses the same selection and closed-polyline checks as DoTabelle; the form receives only
        /// the ObjectId and reads and writes the XData itself.
        /// </summary>
        public void DoZuordnung(ExtranSystem daten, GipsMap netz)
        {
            SelectionSet selectedEntities = Application.DocumentManager.MdiActiveDocument.Editor.SelectImplied().Value;
            if (selectedEntities == null || selectedEntities.Count == 0)
            {
                Selection selection = new Selection(netz);
                double selectionPositionX;
                bool cancelled;
                selectedEntities = SelectionSet.FromObjectIds(new ObjectId[] { selection.GetPolylineByUserSelection(Gips.Properties.Resources.BitteEinzugsflaecheAuswaehlen, out selectionPositionX, out cancelled, false, false) });
            }

            if (selectedEntities.Count != 1)
            {
                MessageBox.Show(Gips.Properties.Resources.ZaunobjektAendernGenauEinePolylinie, "GIPS", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!MatchesEFCriteria(selectedEntities.GetObjectIds()[0]))
            {
                MessageBox.Show(Gips.Properties.Resources.ZaunobjektNurPolylinienErlaubt);
                return;
            }

            FrmDalsanexFlurstueckeZuordnungAnpassen f = new FrmDalsanexFlurstueckeZuordnungAnpassen(netz, selectedEntities.GetObjectIds()[0]);
            f.Show();
        }

        /// <summary>
        /// True only when the object is a Polyline whose Closed property is true; any exception
        /// while reading is logged with the entity handle and yields false.
        /// </summary>
        private static bool MatchesEFCriteria(ObjectId objectId)
        {
            Database GipsNetzDB = Application.DocumentManager.MdiActiveDocument.Database;

            bool closedPolyline = false;
            try
            {
                if (typeof(Polyline).Equals(Acad.DBTools.GetType(objectId, GipsNetzDB)))
                {
                    closedPolyline = (bool)Acad.DBTools.QueryAcadEntityProperty(objectId, GipsNetzDB, "Closed");
                }
            }
            catch (Exception)
            {
                Evdania.IO.Logger.Log.Message(Gips.Properties.Resources.EFUtils_ProblemBeimLesenDesObjekts + " Handle " + objectId.Handle.Value.ToString());
            }

            return closedPolyline;
        }
    }
}
