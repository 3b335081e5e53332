/*
 * Builds a separate 3D drawing from the project's network data. Each node with X and Y coordinates
 * becomes a vertical cylinder made from an extruded circle. Each edge becomes a 3D centreline
 * polyline plus one solid per segment, swept from a circular or rectangular profile. Export
 * creates a fresh Database, saves it once, sends all nodes and then all edges to the two Export
 * overloads, and saves again. ColorIndex resolves colours for both kinds of object.
 * Add2Modellspace and CreatePolyline3d each write to model space in their own committed
 * transaction, so every entity is stored as soon as it is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.IO.Logger;
using NetTopologySuite.Geometries;

using Exception = System.Exception;


namespace Evdania.Gips
{
    /// <summary>
    /// Export auf Basis der Basisfunktionen von AutoCAD.
    /// </summary>
    class CmdExport3d
    {
        #region Felder und Konstruktor 

        private GipsProject _project;
        private IExport3dOptions _options;

        /// <summary>
        /// Target drawing for every entity. Export creates it and Add2Modellspace and
        /// CreatePolyline3d use it, so those two must not run before Export has set it.
        /// </summary>
        private Database _db;

        public CmdExport3d(GipsProject project, IExport3dOptions options)
        {
            _project = project;
            _options = options;

        }
        #endregion 

        #region Export

        public void Export()
        {
            // With a selection-only mode and a null or empty selection there is nothing to export.
            // With All, Objects is ignored.
            if (_options.Elementauswahl != EExport3dElementauswahl.All 
                && (_options.Objects == null || (_options.Objects?.Count == 0))
                ) 
            { return; }

            ExtranSystem daten = _project.Daten;
            
            _db = new Database();// do this always, otherwise, we have to check or maintain (and close) database

            // Without an explicit path, the extension is dropped from the network drawing name and
            // "_3d.dwg" is appended, so Netz.dwg gives Netz_3d.dwg.
            string exportFile = _options?.ExportFile ?? System.IO.Path.ChangeExtension(_project.Netz.DwgName, null) + "_3d.dwg";
            // The first save creates the file before anything is added. The SaveAs after the two
            // loops writes the filled database to the same path.
            _db.SaveAs(exportFile, DwgVersion.Current);

            // Nodes are exported before edges. With a selection, only the KnotenDO entries of
            // Objects are taken here.
            foreach (var item in _options?.Elementauswahl == EExport3dElementauswahl.All 
                ? daten.GetEnum("KnotenDO", true) 
                : _options.Objects.FindAll((EvdaniaObjektDO ent) => { return ent is KnotenDO; }).ToArray()
                )
            {
                Export(item as KnotenDO);
            }

            foreach (var item in _options?.Elementauswahl == EExport3dElementauswahl.All 
                ? daten.GetEnum("KanteDO", true) 
                : _options.Objects.FindAll((EvdaniaObjektDO ent) => { return ent is KanteDO; }).ToArray()
                )
            {
                Export(item as KanteDO);
            }

            _db.SaveAs(exportFile, DwgVersion.Current);

        }

        private void Export(KnotenDO knoten)
        {
            // Nodes without a planar position are skipped silently.
            if (knoten.XKoordinate == null || knoten.YKoordinate == null) { return; }
            Color c = null;
            try
            {
                // The circle sits 0.2 below the invert height, and its thickness adds the same 0.2
                // to the installation depth, so the top lies at Sohlhoehe + Einbautiefe. For
                // example, Sohlhoehe 100 and Einbautiefe 3 give a circle at Z 99.8 extruded 3.2 up
                // to 103.
                Circle ent = new Circle
                {
                    Center = new Point3d(knoten.XKoordinate.Value, knoten.YKoordinate.Value, knoten.Sohlhoehe - 0.2),
                    Normal = Vector3d.ZAxis,
                    Diameter = 1,
                    Thickness = knoten.Einbautiefe + 0.2
                };
                // When ColorIndex hands back a true colour in c, it replaces the index set just
                // before.
                ent.ColorIndex = ColorIndex(knoten, ref c);
                if (c != null) ent.Color = c;
                double diameter = 1;
                if (knoten is SchachtDO)
                {
                    if ((knoten as SchachtDO).Durchmesser.HasValue)
                    {
                        // A Durchmesser of 1000 mm gives 1 m. A missing or near-zero diameter
                        // keeps the default 1 m circle.
                        diameter = (knoten as SchachtDO).Durchmesser.Value / 1000; //[mm] nach [m]
                    }
                    if (diameter > 0.00001) ent.Diameter = diameter;
                }
                Add2Modellspace(ent);
            }
            catch (Exception e)
            {
                // A failing node is logged and skipped, so the remaining nodes still export.
                Log.Message("Error: " + GipsProject.ObjektName(knoten) + ":");
                Log.Message(e);
            }
        }

        /// <summary>
        /// Returns 256 (ByLayer) when element colours are disabled. Otherwise an explicit index
        /// wins, next an ARGB colour returned through col together with 256, and last the colour
        /// index of the configuration object's layer.
        /// </summary>
        private int ColorIndex(ElementDO element, ref Color col)
        {
            col = null;
            if (_options == null) { return 256; }
            if (!_options.ElementColors) { return 256; }
            if ((element).ColorIndex != null) { return (element).ColorIndex.Value; }
            if ((element).Color != null) { col = Drawing.GetAutoCADColor(System.Drawing.Color.FromArgb(element.Color.Value)); return 256; }
            var e = (element as IGipsObjectExt)?.GipsObjectExt_ConfigurationObj;
            return e?.LayerRef?.ColorIndex ?? 256;

        }

        /// <summary>
        /// Gives the unit direction from vertex i to vertex i+1 together with both vertices as
        /// points, so i+1 must be a valid index.
        /// </summary>
        private Vector3d DirectionNormal(LineString geometry, int i, out Point3d startPt, out Point3d endPt)
        {
            Coordinate c = geometry.GetCoordinateN(i);
            Coordinate cNext = geometry.GetCoordinateN(i + 1);
            startPt = new Point3d(c.X, c.Y, c.Z);
            endPt = new Point3d(cNext.X, cNext.Y, cNext.Z);
            return (endPt - startPt).GetNormal();
        }

        private Vector3d DirectionNormal(LineString geometry, int i)
        {
            Point3d startPt;
            Point3d endPt;
            return DirectionNormal(geometry, i, out startPt, out endPt);
        }

        private void Export(KanteDO kante)
        {
            Color col = null;
            var colorindex = ColorIndex(kante, ref col);
            LineString geom = kante.GetGeometry() as LineString; // liefert für Tmex-Altmodus nicht die tatsächlichen Koordinaten
            // Edges without a LineString geometry are reported on the command line and skipped.
            if (geom == null) { _project.Netz.GetDocument().Editor.WriteMessage(GipsProject.ObjektName(kante) + " : invalid geometry, no export.\n"); return; }

            // Both pipe inverts are passed in and geom goes by reference, so the polyline and
            // solids below use whatever CheckSetHoehen leaves in it.
            MapLine.CheckSetHoehen(kante.GetRohrSohle(true), kante.GetRohrSohle(false), ref geom);

            // The centreline polyline is written before the profile check, so it stays in the
            // drawing even when no solid follows.
            CreatePolyline3d(geom);
            try
            {
                double durchmesserX = ((kante) is KanteProfilDO) ? ((kante) as KanteProfilDO).Profilhoehe / 1000 : 1; // Durchmesser des Kreises falls circular [mm] nach [m]
                double hoehe = (((kante) as RohrDO)?.GetProfilHoeheMM() ?? 0) / 1000;                  // y-Werte, falls Profiltyp ein Rechteck ist [mm] nach [m]
                double breite = (((kante) as RohrDO)?.GetProfilBreiteMM() ?? 0) / 1000;                    // x-Werte, falls Profiltyp ein Rechteck ist [mm] nach [m]

                // When height, width and diameter are all near zero, no solid is built.
                if (hoehe < 0.0001 && breite < 0.0001 && durchmesserX < 0.0001)
                {
                    return;
                }

                // The profile is rectangular only for a RohrDO with positive width and height
                // whose Profiltyp is not QuadratKante. Every other case uses the circle.
                bool circular = !(breite > 0.0001 && hoehe > 0.0001 && (kante) is RohrDO @do && !((kante) is RohrDO && @do.Profiltyp == EProfiltyp.QuadratKante));

                double radius = hoehe / 2;

                List<CoordinateZ> lst = new List<CoordinateZ>();
                for (int i = 0; i < geom.Coordinates.Length; i++)
                {
                    Coordinate c = geom.GetCoordinateN(i);
                    // Each vertex is lifted by half the profile height so the sweep path runs
                    // through the profile centre instead of the invert. For example, hoehe 0.6 m
                    // raises Z by 0.3.
                    lst.Add(new CoordinateZ(c.X, c.Y) { Z = c.Z + radius });
                }
                Coordinate[] coords = lst.ToArray();

                LineString mittellinie = new LineString(coords);
                bool anzahlKoordinaten = mittellinie.Count > 2; // wenn 2 Koordinaten: gerade Line möglich, sonst nicht

                for (int i = 0; i < mittellinie.Count - 1; i++)
                {
                    Point3d startPt, endPt;

                    Vector3d directionn = DirectionNormal(mittellinie, i, out startPt, out endPt);
                    Line line = new Line(startPt, endPt);
                    // On edges with more than one segment, the path is lengthened by half the
                    // diameter at each inner joint, so neighbouring solids overlap there before
                    // they are trimmed.
                    if (anzahlKoordinaten)
                    {
                        if (i > 0) line.StartPoint = startPt - directionn * durchmesserX / 2;
                        if (i + 2 < mittellinie.Count) line.EndPoint = endPt + directionn * durchmesserX / 2;
                    }

                    Region region = GetBasicAreaFromProfile(circular, durchmesserX, startPt, endPt, directionn, hoehe, breite);
                    Solid3d rohr = new Solid3d();
                    rohr.ExtrudeAlongPath(region, line, 0);

                    if (anzahlKoordinaten)
                    {
                        // At inner joints the solid is cut by a plane through the joint whose
                        // normal averages the directions of the two adjoining segments. The end
                        // plane uses the negated average, so that cut faces the opposite way to
                        // the start cut.
                        if (i > 0)
                        {
                            Vector3d midVectorStart = (directionn + DirectionNormal(mittellinie, i - 1)) / 2;
                            Plane startPlane = new Plane(startPt, midVectorStart);
                            rohr.Slice(startPlane);
                        }

                        if (i + 2 < kante.Geometry.Count)
                        {
                            Vector3d midVectorEnd = (directionn + DirectionNormal(mittellinie, i + 1)) / 2;
                            Plane endPlane = new Plane(endPt, -midVectorEnd);
                            rohr.Slice(endPlane);
                        }
                    }
                    // A true colour from ColorIndex takes precedence over the index.
                    if (col != null)
                        rohr.Color = col;
                    else
                        rohr.ColorIndex = colorindex;
                    // Add2Modellspace commits and disposes the solid. The path line and the region
                    // never enter the drawing and are disposed here.
                    Add2Modellspace(rohr);
                    line.Dispose();
                    region.Dispose();
                }

            }
            catch (Exception e)
            {
                // Any failure stops the remaining segments of this edge and is shown in a dialog.
                // Segments already added stay in the drawing, and Export continues with the next
                // edge.
                MessageBox.Show(e.Message);
            }

        }

        /// <summary>
        /// Builds the cross-section at start with its normal along the segment. It is either a
        /// circle of the given diameter or a closed breite-by-hoehe rectangle centred on start, and
        /// the result is null when no region can be formed.
        /// </summary>
        private Region GetBasicAreaFromProfile(bool kreis, double diameter, Point3d start, Point3d end, Vector3d direction, double hoehe, double breite)
        {
            DBObjectCollection objectCollection = new DBObjectCollection();
            #region Erzeuge Polylinie (im planen Koordinatensystem (x,y)) und erstelle Region aus ihr
            if (kreis)
            {
                Circle c = new Circle()
                {
                    Diameter = diameter,
                    Center = start,
                    Normal = direction,
                };
                objectCollection.Add(c);
            }
            else
            {
                Point3d mid;
                Vector3d orientationNormal;
                Matrix3d matrix;
                // The rectangle is centred on start, which already sits on the lifted
                // centreline.
                mid = start;
                orientationNormal = end - start;
                matrix = Matrix3d.Identity;

                // The corners are centred on the origin. Setting Normal orients the polyline's
                // plane along the segment, and the displacement then moves it to mid.
                Polyline lineProfil = new Polyline(4);
                Point2d pt1 = new Point2d(-breite / 2, -hoehe / 2);
                lineProfil.AddVertexAt(0, pt1, 0, 1, 1);
                Point2d pt2 = new Point2d(breite / 2, -hoehe / 2);
                lineProfil.AddVertexAt(1, pt2, 0, 1, 1);
                Point2d pt3 = new Point2d(breite / 2, hoehe / 2);
                lineProfil.AddVertexAt(2, pt3, 0, 1, 1);
                Point2d pt4 = new Point2d(-breite / 2, hoehe / 2);
                lineProfil.AddVertexAt(3, pt4, 0, 1, 1);
                lineProfil.Normal = orientationNormal;
                lineProfil.Closed = true;

                matrix *= Matrix3d.Displacement(mid.GetAsVector());
                lineProfil.TransformBy(matrix);
                objectCollection.Add(lineProfil);
            }
            DBObjectCollection set;
            set = Region.CreateFromCurves(objectCollection);
            // Only the source curve is disposed here. The region taken from the result goes to the
            // caller, which disposes it.
            objectCollection[0].Dispose();
            if ((set == null) || (set != null && set.Count == 0)) { return null; }

            #endregion
            return set[0] as Region;
        }

        /// <summary>
        /// Fügt die Entity der default Modellbereich Blockreferenz an
        /// </summary>
        private void Add2Modellspace(Entity ent)
        {
            if (ent == null) { return; }
            // Each call opens and commits its own transaction, and the entity is disposed after
            // the commit.
            using (Transaction acTrans = _db.TransactionManager.StartTransaction())
            {
                BlockTable acBlkTbl = (BlockTable)acTrans.GetObject(_db.BlockTableId,
                                                OpenMode.ForRead);
                BlockTableRecord acBlkTblRec;
                acBlkTblRec = (BlockTableRecord)acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                OpenMode.ForWrite);
                acBlkTblRec.AppendEntity(ent);
                acTrans.AddNewlyCreatedDBObject(ent, true);
                acTrans.Commit();
                ent.Dispose();
            }
        }

        /// <summary>
        /// Writes the centreline as a 3D polyline with one vertex per coordinate, inside its own
        /// committed transaction.
        /// </summary>
        private void CreatePolyline3d(LineString lineString)
        {
            using (Transaction trans = _db.TransactionManager.StartTransaction())
            {
                Polyline3d line = new Polyline3d();

                BlockTable bt = (BlockTable)trans.GetObject(_db.BlockTableId, OpenMode.ForRead);
                BlockTableRecord btr = (BlockTableRecord)trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                // The polyline has to belong to the database before AppendVertex can attach
                // vertices to it.
                btr.AppendEntity(line);

                foreach (Coordinate coordinate in lineString.Coordinates)
                {
                    PolylineVertex3d acPolVer = new PolylineVertex3d(new Point3d(coordinate.X, coordinate.Y, coordinate.Z));
                    line.AppendVertex(acPolVer);
                    trans.AddNewlyCreatedDBObject(acPolVer, true);
                    acPolVer.Dispose();
                }

                // Polylinie zum Modellbereich hinzufuegen
                trans.AddNewlyCreatedDBObject(line, true);
                trans.Commit();
                line.Dispose();
            }
        }

        #endregion
    }
}
