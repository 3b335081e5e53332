/*
 * Builds a digital elevation model from scattered x/y/z points. Points are collected with
 * AddPoint, and Triangulate meshes their x/y positions with TriangleNet, records the z range and
 * bounding box, and indexes every triangle in a quadtree. The triangles then drive the outputs: a
 * colored surface of closed 3D polylines and a boundary polyline (built from edges used by only
 * one triangle) in the active drawing, and a raster image whose pixels are heights sampled through
 * GetHoehe and colored by a lookup table. Triangulate must run after all points are added and
 * before any render or height query, since those read the triangle array, quadtree and extents it
 * fills.
 */
using Bricscad.ApplicationServices;
using Evdania.IO.Logger;
using NetTopologySuite.Algorithm;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TriangleNet.Geometry;
using TriangleNet.Meshing;
using Color = Teigha.Colors.Color;

namespace Evdania.Gips
{
    /// <summary>
    /// A stateful model: the point list grows through AddPoint, while the triangles, quadtree,
    /// extents and z range are only valid after the latest Triangulate call, and points added later
    /// do not update them.
    /// </summary>
    public class Hoehenmodell
    {
        #region Fields

        /// <summary>
        /// Kontinuierliche Nummerierung der Punkte
        /// </summary>
        private List<DGMPoint> _dgmPoints;

        /// <summary>
        /// One entry per triangle, in the mesher's order. It is null until Triangulate runs, so the
        /// render and query methods need that call first.
        /// </summary>
        private DGMTriangle[] _dgmTriangles;

        /// <summary>
        /// Spatial index over _dgmTriangles, with its root at level 0 and the model's bounding box.
        /// GetHoehe asks it for triangles near a query point instead of scanning all of them.
        /// </summary>
        private GipsQuadtree<DGMTriangle> _quadtree;
        /// <summary>
        /// Height span as a non-negative number. Together with _zMin it yields HoehenmodellZMax.
        /// </summary>
        private double _deltaZ;
        private double _zMin;

        /// <summary>
        /// Corners of the x/y bounding box of all points, set by Triangulate. They fix the bitmap's
        /// pixel grid and where the raster image is placed in the drawing.
        /// </summary>
        public Teigha.Geometry.Point2d _lowerLeft;
        public Teigha.Geometry.Point2d _upperRight;

        /// <summary>
        /// Layer names for the boundary and surface polylines. Each layer is created in the drawing
        /// when it is first needed.
        /// </summary>
        public static readonly string DEM_UMGRENZUNG_LAYER = "GIPS_DEM_GRENZE";
        public static readonly string DEM_OBERFLAECHE_LAYER = "GIPS_DEM_OBERFLAECHE";
        /// <summary>
        /// Node indices of the boundary ring. CreatePathfromUnorderedList fills it and
        /// RenderUmgrenzung reads it right afterwards; it is cleared at the start of each walk.
        /// </summary>
        private List<int> path = new List<int>();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The count only presizes the list's capacity. The list still starts empty and grows with
        /// AddPoint.
        /// </summary>
        public Hoehenmodell(int pointcount)
        {
            _dgmPoints = new List<DGMPoint>(pointcount);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Points are stored in call order, so a point's index in this list is the index that
        /// triangles and the boundary path refer to.
        /// </summary>
        public void AddPoint(double x, double y, double z)
        {
            _dgmPoints.Add(new DGMPoint(x, y, z));
        }

        public int GetPointCount()
        {
            return _dgmPoints.Count;
        }

        public void Triangulate()
        {
            // Only x and y go to the mesher, so the triangulation is planar. Heights are attached
            // afterwards through the point list handed to each DGMTriangle. Null entries are
            // skipped here.
            List<Vertex> vertices = new List<Vertex>();
            foreach (DGMPoint p in _dgmPoints)
            {
                if (p != null)
                {
                    vertices.Add(new Vertex(p.X, p.Y));
                }
            }

            GenericMesher mesher = new GenericMesher();
            IMesh result;
            try
            {
                result = mesher.Triangulate(vertices);
            }
            catch (Exception)
            {
                throw new Exception("Kann nicht Triangulieren.");
            }

            var triangles = result.Triangles;

            _dgmTriangles = new DGMTriangle[triangles.Count];
            int c = 0;
            foreach (TriangleNet.Topology.Triangle tri in triangles)
            {
                // Each triangle gets the three corners reported by TriangleNet plus the full point
                // list, from which DGMTriangle provides the corner points used later as P0 to P2.
                _dgmTriangles[c++] = new DGMTriangle(tri.P0, tri.P1, tri.P2, _dgmPoints);
            }

            // Each bound starts at the opposite extreme so that the first point sets it. With only
            // one point, min and max coincide and every span is zero.
            double zMin = double.MaxValue;
            double zMax = double.MinValue;
            double xMin = double.MaxValue;
            double yMin = double.MaxValue;
            double xMax = double.MinValue;
            double yMax = double.MinValue;

            foreach (DGMPoint p in _dgmPoints)
            {
                zMin = Math.Min(zMin, p.Z);
                zMax = Math.Max(zMax, p.Z);

                xMin = Math.Min(xMin, p.X);
                yMin = Math.Min(yMin, p.Y);
                xMax = Math.Max(xMax, p.X);
                yMax = Math.Max(yMax, p.Y);
            }

            // Example: heights from 12.5 to 40.0 give _deltaZ 27.5 and _zMin 12.5, so
            // HoehenmodellZMax reports 40.0.
            _deltaZ = Math.Abs(zMin - zMax);
            _zMin = zMin;

            _lowerLeft = new Teigha.Geometry.Point2d(xMin, yMin);
            _upperRight = new Teigha.Geometry.Point2d(xMax, yMax);

            // The quadtree root covers exactly the point extents, and these contain every triangle
            // because triangles are built only from these points.
            _quadtree = new GipsQuadtree<DGMTriangle>(0, new GipsAaBb(_lowerLeft, _upperRight));
            foreach (DGMTriangle dt in _dgmTriangles)
            {
                _quadtree.Insert(dt);
            }
        }

        public void SaveToFile(string filepath)
        {
            // The header line is written first and overwrites any existing file. One
            // semicolon-separated line per point is then appended in insertion order, with numbers
            // in the current culture's format, as string interpolation uses.
            string datensatz = "x;y;z" + Environment.NewLine;
            File.WriteAllText(filepath, datensatz);
            File.AppendAllLines(filepath, _dgmPoints.Select(p => $"{p.X};{p.Y};{p.Z}"));
        }

        /// <summary>
        /// Draws every triangle into model space of the active drawing as a closed 3D polyline. Its
        /// z values are multiplied by the exaggeration factor, and its color comes from the lookup
        /// table for the triangle's mean exaggerated height.
        /// </summary>
        public void RenderOberflaeche(HoehenmodellColorLUT lut, int ueberhoehungsfaktor)
        {
            var db = Application.DocumentManager.MdiActiveDocument.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var btr = (Teigha.DatabaseServices.BlockTableRecord)tr.GetObject(Teigha.DatabaseServices.SymbolUtilityServices.GetBlockModelSpaceId(db), Teigha.DatabaseServices.OpenMode.ForWrite);

                // The layer has to exist before pline.Layer is assigned below.
                if (!LayerManager.DoesLayerExistInDrawing(DEM_OBERFLAECHE_LAYER))
                {
                    LayerManager.CreateLayerIfNotExists(DEM_OBERFLAECHE_LAYER, null);
                }

                foreach (DGMTriangle t in _dgmTriangles)
                {
                    DGMPoint p0 = t.P0;
                    DGMPoint p1 = t.P1;
                    DGMPoint p2 = t.P2;

                    // Mean of the three exaggerated heights. Example: z values 10, 11 and 12 with
                    // factor 2 give (20+22+24)/3 = 22, which is the value looked up in the LUT.
                    double avg = (p0.Z * ueberhoehungsfaktor + p1.Z * ueberhoehungsfaktor + p2.Z * ueberhoehungsfaktor) / 3;
                    var col = Color.FromColor(lut.GetColorForValue(avg));
                    Teigha.Geometry.Point3dCollection c = new Teigha.Geometry.Point3dCollection()
                    {
                    new Teigha.Geometry.Point3d(p0.X, p0.Y, p0.Z * ueberhoehungsfaktor),
                    new Teigha.Geometry.Point3d(p1.X, p1.Y, p1.Z * ueberhoehungsfaktor),
                    new Teigha.Geometry.Point3d(p2.X, p2.Y, p2.Z * ueberhoehungsfaktor)
                };
                    // The true flag closes the polyline, so the third corner connects back to the
                    // first without being repeated.
                    var pline = new Teigha.DatabaseServices.Polyline3d(Teigha.DatabaseServices.Poly3dType.SimplePoly, c, true);
                    pline.Color = col;
                    pline.Layer = DEM_OBERFLAECHE_LAYER;
                    btr.AppendEntity(pline);
                    tr.AddNewlyCreatedDBObject(pline, true);
                    pline.Dispose();
                }
                // Nothing reaches the drawing until this commit. An exception before it leaves the
                // transaction uncommitted, and disposing it in the using block aborts it.
                tr.Commit();
            }
        }

        /// <summary>
        /// Creates a new drawing database in memory and places the PNG in it as a raster image
        /// spanning the model's x/y extents. It then saves that drawing beside the PNG with a .dwg
        /// extension and opens it.
        /// </summary>
        private void RenderToDWG(string pngPath, string name2)
        {
            // Database(true, false) builds a default drawing with the standard tables. It is
            // separate from the active document, which stays locked only while this block runs.
            Teigha.DatabaseServices.Database db = new Teigha.DatabaseServices.Database(true, false);
            Teigha.DatabaseServices.TransactionManager trans = db.TransactionManager;
            using (Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                using (Teigha.DatabaseServices.Transaction tr = trans.StartTransaction())
                {
                    // A fresh database may have no image dictionary yet, so one is created on
                    // demand before the image definition is stored in it.
                    Teigha.DatabaseServices.ObjectId imgDictId = Teigha.DatabaseServices.RasterImageDef.GetImageDictionary(db);
                    if (imgDictId.IsNull)
                    {
                        imgDictId = Teigha.DatabaseServices.RasterImageDef.CreateImageDictionary(db);
                    }

                    Teigha.DatabaseServices.DBDictionary imgDict = tr.GetObject(imgDictId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.DBDictionary;
                    Teigha.DatabaseServices.RasterImageDef defImg = new Teigha.DatabaseServices.RasterImageDef();

                    defImg.SourceFileName = pngPath;

                    // The dictionary was opened for read, so UpgradeOpen is needed before SetAt
                    // can register the definition under name2.
                    imgDict.UpgradeOpen();
                    Teigha.DatabaseServices.ObjectId defImgId = imgDict.SetAt(name2, defImg);
                    tr.AddNewlyCreatedDBObject(defImg, true);
                    defImg.Load();

                    Teigha.DatabaseServices.BlockTable bt =
                        tr.GetObject(db.BlockTableId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.BlockTable;
                    Teigha.DatabaseServices.BlockTableRecord btRec =
                        tr.GetObject(bt[Teigha.DatabaseServices.BlockTableRecord.ModelSpace], Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.BlockTableRecord;

                    using (Teigha.DatabaseServices.RasterImage img = new Teigha.DatabaseServices.RasterImage())
                    {
                        img.ImageDefId = defImgId;
                        img.ShowImage = true;

                        // The origin sits at the lower-left corner, and the u and v vectors are as
                        // long as the model's width and height. The image therefore covers exactly
                        // the DEM extents in drawing units, matching the bitmap's pixel grid.
                        Teigha.Geometry.Point3d p1 = new Teigha.Geometry.Point3d(_lowerLeft.X, _lowerLeft.Y, 0);
                        Teigha.Geometry.Vector3d vecX = new Teigha.Geometry.Vector3d(_upperRight.X - _lowerLeft.X, 0, 0);
                        Teigha.Geometry.Vector3d vecY = new Teigha.Geometry.Vector3d(0, _upperRight.Y - _lowerLeft.Y, 0);
                        Teigha.Geometry.CoordinateSystem3d coordSys = new Teigha.Geometry.CoordinateSystem3d(p1, vecX, vecY);

                        // Set the rendered image's orientation.
                        img.Orientation = coordSys;
                        img.Rotation = 0;
                        img.ImageTransparency = true;
                        img.DisplayOptions = Teigha.DatabaseServices.ImageDisplayOptions.Transparent;

                        // Add the object to the block table record and the transaction.
                        btRec.AppendEntity((Teigha.DatabaseServices.Entity)img);
                        tr.AddNewlyCreatedDBObject(img, true);
                        img.AssociateRasterDef(defImg);

                        // Display the image.
                        img.ShowImage = true;
                        defImg.Dispose();
                    }
                    tr.Commit();
                }

                // The DWG takes the PNG's path and base name with a .dwg extension, so it sits
                // beside the image file it references through SourceFileName.
                string dwgFile = Path.ChangeExtension(pngPath, ".dwg");
                db.SaveAs(dwgFile, Teigha.DatabaseServices.DwgVersion.Current);
                // The saved file is opened as a document, and the zoom command queued on it shows
                // the whole image.
                var document = GipsDocument.Open(dwgFile, false);
                // zoomen, damit man das Bild sieht
                document.SendStringToExecute("_zoom _e ", false, true, true);
            }
        }

        /// <summary>
        /// Samples the model on a regular pixel grid over its extents and writes the result as a
        /// PNG. If the user picked the DWG filter, it also wraps that PNG in a new drawing.
        /// </summary>
        public void RenderOberflaecheBitmap(string basePath, string name, int widthPx, HoehenmodellColorLUT lut, int ueberhoehungsfaktor)
        {
            // Above 100000 points the user must confirm with Yes; any other answer ends the method
            // without output.
            if (GetPointCount() > 100000)
            {
                var mbresult = System.Windows.Forms.MessageBox.Show(Properties.Resources.RenderOberflaecheBitmap_VieleHoehenpunkteFrage, Properties.Resources.Warnung, System.Windows.Forms.MessageBoxButtons.YesNo);
                if (mbresult != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
            }

            System.Windows.Forms.SaveFileDialog saveFileDG = new System.Windows.Forms.SaveFileDialog
            {
                InitialDirectory = basePath,
                FileName = $@"{name}_Hoehenmodell",
                DefaultExt = ".dwg",
                Filter =
               Properties.Resources.AutoCADZeichnungMitXREF + @"| *.dwg|"
               + Properties.Resources.PNGPixelgrafik + "|*.png"
            };

            // Cancelling the dialog ends the method without writing anything.
            if (saveFileDG.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // Pixels are square: the pixel size comes from the width alone, and the pixel height
            // is truncated. Example: extents of 500 by 300 with widthPx 1000 give pxSize 0.5 and
            // heightPx 600.
            double width = _upperRight.X - _lowerLeft.X;
            double height = _upperRight.Y - _lowerLeft.Y;
            double pxSize = width / widthPx;
            int heightPx = (int)(height / pxSize);

            int stride = widthPx * 4;
            double dpi = 96.0;
            // Four bytes per pixel for Bgra32. colorData holds the same pixels as one packed uint
            // each.
            byte[] data = new byte[widthPx * heightPx * 4];
            uint[] colorData = new uint[widthPx * heightPx];

            for (int row = 0; row < heightPx; row++)
            {
                // Row 0 is the top of the image, so rows start at the upper edge and step down in
                // y. Columns step right from the lower-left x.
                double y = _upperRight.Y - (pxSize * row); // y-achse wächst nach oben
                for (int col = 0; col < widthPx; col++)
                {
                    double x = _lowerLeft.X + ((double)col * pxSize);
                    double? height2 = GetHoehe(x, y);
                    // Points with no height get 0, which is fully transparent in Bgra32. All other
                    // points get the LUT color of the exaggerated height.
                    colorData[(row * widthPx) + col] = height2 == null ? 0 : lut.GetColorUintForValue(height2.Value * ueberhoehungsfaktor);
                }
            }

            // BlockCopy copies the uints' raw memory. On little-endian hardware, a value with
            // alpha in the high byte and blue in the low byte lands as bytes B, G, R, A, which is
            // the Bgra32 order.
            Buffer.BlockCopy(colorData, 0, data, 0, data.Length);

            BitmapSource bs = BitmapSource.Create(widthPx, heightPx, dpi, dpi, PixelFormats.Bgra32, null, data, stride);

            // The PNG always takes the chosen name with a .png extension, even when the DWG filter
            // was selected, because the drawing then references this file.
            string filePath = Path.ChangeExtension(saveFileDG.FileName, ".png");

            try
            {
                WritePNGFromBitmapSource(bs, filePath);
            }
            catch (Exception)
            {
                // A write failure, such as a locked or unwritable file, is reported with the path
                // and ends the method before any DWG is made.
                System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.RenderOberflaecheBitmap_FehlerBeimZugriff, filePath));
                return;
            }

            // The comparison is exact and case-sensitive, so only a name ending in lowercase .dwg
            // leads to the drawing.
            if (Path.GetExtension(saveFileDG.FileName) == ".dwg")
            {
                RenderToDWG(filePath, $@"{name}_Hoehenmodell");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.RenderOberflaecheBitmap_BilddateiErzeugtDateinameDerBilddatei + ": " + filePath);
            }
        }

        /// <summary>
        /// Encodes the bitmap as a single-frame PNG into the file at the given path.
        /// </summary>
        private void WritePNGFromBitmapSource(BitmapSource bs, string filename)
        {
            var png = new PngBitmapEncoder();
            png.Frames.Add(BitmapFrame.Create(bs));
            var stream = File.OpenWrite(filename);
            png.Save(stream);
            stream.Close();
        }

        /// <summary>
        /// Orders undirected edges into a chain. It starts with the first edge's two nodes, then
        /// repeatedly takes any remaining edge touching the current end node and appends that
        /// edge's other node. Consumed edges are removed from the caller's list, and at least one
        /// edge is required. Example: (1,2), (3,1), (2,3) give the path 1, 2, 3, 1.
        /// </summary>
        private void CreatePathfromUnorderedList(List<Tuple<int, int>> edges)
        {
            path.Clear();
            path.Add(edges[0].Item1);
            path.Add(edges[0].Item2);
            edges.RemoveAt(0);
            int currentE = path.Last();

            while (edges.Any())
            {
                Tuple<int, int> removeThis = null;
                foreach (Tuple<int, int> tuple in edges)
                {
                    if (tuple.Item1 == currentE)
                    {
                        path.Add(tuple.Item2);
                        currentE = tuple.Item2;
                        removeThis = tuple;
                        break;
                    }
                    else if (tuple.Item2 == currentE)
                    {
                        path.Add(tuple.Item1);
                        currentE = tuple.Item1;
                        removeThis = tuple;
                        break;
                    }
                }
                edges.Remove(removeThis);
            }
        }

        /// <summary>
        /// Finds the outer edge of the mesh and draws it as one closed 3D polyline at the points'
        /// real heights.
        /// </summary>
        public void RenderUmgrenzung()
        {
            // An edge shared by two triangles is interior. An edge counted only once belongs to a
            // single triangle and so lies on the boundary.
            Dictionary<string, int> edgeCount = new Dictionary<string, int>();
            foreach (DGMTriangle t in _dgmTriangles)
            {
                // Keys do not depend on edge direction, so the same edge met as N1–N0 in the
                // neighbouring triangle hits the same entry.
                string e1 = BuildEdgeKey(t.N0, t.N1);
                string e2 = BuildEdgeKey(t.N1, t.N2);
                string e3 = BuildEdgeKey(t.N2, t.N0);

                if (edgeCount.ContainsKey(e1))
                {
                    edgeCount[e1]++;
                }
                else
                {
                    edgeCount.Add(e1, 1);
                }

                if (edgeCount.ContainsKey(e2))
                {
                    edgeCount[e2]++;
                }
                else
                {
                    edgeCount.Add(e2, 1);
                }

                if (edgeCount.ContainsKey(e3))
                {
                    edgeCount[e3]++;
                }
                else
                {
                    edgeCount.Add(e3, 1);
                }
            }

            List<KeyValuePair<string, int>> boundaryEdges = edgeCount.Where(k => k.Value == 1).ToList();
            List<Tuple<int, int>> candidates = new List<Tuple<int, int>>();
            foreach (KeyValuePair<string, int> be in boundaryEdges)
            {
                // Splits the key back into its two node indices, with the smaller one first as
                // BuildEdgeKey wrote them.
                string[] nodes = be.Key.Split(' ');
                int n0 = int.Parse(nodes[0]);
                int n1 = int.Parse(nodes[1]);
                candidates.Add(new Tuple<int, int>(n0, n1));
            }

            // Fills the path field with the boundary nodes in walking order.
            CreatePathfromUnorderedList(candidates);

            var db = Application.DocumentManager.MdiActiveDocument.Database;
            Teigha.DatabaseServices.TransactionManager transManager = db.TransactionManager;

            if (!LayerManager.DoesLayerExistInDrawing(DEM_UMGRENZUNG_LAYER))
            {
                LayerManager.CreateLayerIfNotExists(DEM_UMGRENZUNG_LAYER, null);
            }

            using (Teigha.DatabaseServices.Transaction tr = transManager.StartTransaction())
            {
                var btr = (Teigha.DatabaseServices.BlockTableRecord)tr.GetObject(Teigha.DatabaseServices.SymbolUtilityServices.GetBlockModelSpaceId(db), Teigha.DatabaseServices.OpenMode.ForWrite);
                // For a single closed ring the walk ends on its start node again. That repeat is
                // dropped because the polyline below is created closed.
                path.RemoveAt(path.Count - 1);
                Teigha.Geometry.Point3dCollection p3dc = new Teigha.Geometry.Point3dCollection();
                // `path` is a field that is rebuilt on each call, so it holds only this
                // boundary.
                foreach (int nodeIdx in path)
                {
                    p3dc.Add(new Teigha.Geometry.Point3d(_dgmPoints[nodeIdx].X, _dgmPoints[nodeIdx].Y, _dgmPoints[nodeIdx].Z));
                }
                var pline = new Teigha.DatabaseServices.Polyline3d(Teigha.DatabaseServices.Poly3dType.SimplePoly, p3dc, true);
                // ACI color 3, which is green.
                pline.ColorIndex = 3;
                pline.Layer = DEM_UMGRENZUNG_LAYER;
                btr.AppendEntity(pline);
                tr.AddNewlyCreatedDBObject(pline, true);
                tr.Commit();
                pline.Dispose();
            }
        }

        /// <summary>
        /// Example: (7, 3) and (3, 7) both give "3 7", so either direction of an edge maps to one
        /// key.
        /// </summary>
        private string BuildEdgeKey(int idx1, int idx2)
        {
            if (idx1 < idx2)
            {
                return idx1 + " " + idx2;
            }
            else
            {
                return idx2 + " " + idx1;
            }
        }

        /// <summary>
        /// Berechnet die z-Koordinate eines Punktes auf einer Ebene, die
        /// von dem übergebenen Dreieck beschrieben wird.
        /// </summary>
        /// <param name="tri"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private double SampleHeightForTriAtPoint(DGMTriangle tri, double x, double y)
        {
            Teigha.Geometry.Point3d dgmP0 = new Teigha.Geometry.Point3d(tri.P0.X, tri.P0.Y, tri.P0.Z);
            Teigha.Geometry.Point3d dgmP1 = new Teigha.Geometry.Point3d(tri.P1.X, tri.P1.Y, tri.P1.Z);
            Teigha.Geometry.Point3d dgmP2 = new Teigha.Geometry.Point3d(tri.P2.X, tri.P2.Y, tri.P2.Z);
            Teigha.Geometry.Vector3d vec0 = dgmP0.GetVectorTo(dgmP1);
            Teigha.Geometry.Vector3d vec1 = dgmP0.GetVectorTo(dgmP2);
            Teigha.Geometry.Plane pl = new Teigha.Geometry.Plane(dgmP0, vec0, vec1);

            // Intersects the plane through the triangle's corners with a vertical segment through
            // (x, y). A height is therefore found only when the plane lies between -10000 and
            // +10000 at that point.
            Teigha.Geometry.LineSegment3d ls = new Teigha.Geometry.LineSegment3d(new Teigha.Geometry.Point3d(x, y, 10000), new Teigha.Geometry.Point3d(x, y, -10000));
            Teigha.Geometry.Point3d p = pl.IntersectWith(ls)[0];

            return p.Z;
        }

        /// <summary>
        /// Returns the interpolated terrain height at (x, y) from the triangle containing the
        /// point. It returns null when no triangle contains the point or the containing triangles
        /// disagree.
        /// </summary>
        public double? GetHoehe(double x, double y)
        {
            // The quadtree narrows the search to nearby triangles. The branches below handle
            // several candidates, one candidate or none.
            var candidates = _quadtree.Retrieve(null, new GipsBoundedPoint2d(x, y));
            var ct = candidates.ToArray();
            if (ct.Length > 1)
            {
                // suche das Dreieck, das den Punkt x / y enthält.
                List<DGMTriangle> triangles = new List<DGMTriangle>();
                List<double> heights = new List<double>();

                foreach (DGMTriangle tri in ct)
                {
                    // A cheap bounding-box rejection runs before the exact ring test.
                    if (x < tri.llx || y < tri.lly || x > tri.urx || y > tri.ury)
                    {
                        continue;
                    }

                    // A point on an edge or vertex shared by neighbouring triangles lies in
                    // several of them, which is why every matching height is collected.
                    if (PointLocation.IsInRing(new Coordinate(x, y),
                                               new Coordinate[]
                                               {
                                                   // triangle corners + first appended
                                                   new Coordinate(tri.P0.X, tri.P0.Y),
                                                   new Coordinate(tri.P1.X, tri.P1.Y),
                                                   new Coordinate(tri.P2.X, tri.P2.Y),
                                                   new Coordinate(tri.P0.X, tri.P0.Y),
                                                   new Coordinate(tri.P0.X, tri.P0.Y)
                                               }))
                    {
                        heights.Add(SampleHeightForTriAtPoint(tri, x, y));
                        triangles.Add(tri);
                    }
                }

                // With several containing triangles, any of them serves if their heights agree
                // within 0.001, and the first is returned. Example: 102.3004 and 102.3009 differ
                // by 0.0005 and give 102.3004.
                if (heights.Count > 1)
                {
                    double min1 = heights.Min();
                    double max1 = heights.Max();
                    if (Math.Abs(min1 - max1) < 0.001)
                    {
                        return heights.First();
                    }

                    List<double> heights3 = new List<double>();

                    foreach (DGMTriangle tri in triangles)
                    {
                        if (AccuratePointInPoly(x, y, tri.P0.X, tri.P0.Y, tri.P1.X, tri.P1.Y, tri.P2.X, tri.P2.Y))
                        {
                            heights3.Add(SampleHeightForTriAtPoint(tri, x, y));
                        }
                    }

                    double min2 = heights.Min();
                    double max2 = heights.Max();
                    if (Math.Abs(min2 - max2) < 0.001)
                    {
                        return heights.First();
                    }
                    else
                    {
                        // This is reached when the containing triangles differ by 0.001 or more.
                        // After logging, the count check below still sees more than one height and
                        // returns null.
                        Log.Message($"Höhe bei {x} / {y} konnte nicht bestimmt werden.");
                    }
                }

                // Exactly one containing triangle gives its height; none gives null.
                if (heights.Count == 1)
                {
                    return heights.First();
                }
                else
                {
                    return null;
                }
            }
            else if (ct.Length == 1)
            {
                // With a single candidate the bounding-box filter is skipped, and only the ring
                // test decides.
                var tri = ct[0];
                if (!PointLocation.IsInRing(new Coordinate(x, y),
                                            new Coordinate[]
                                            {
                                                new Coordinate(tri.P0.X, tri.P0.Y),
                                                new Coordinate(tri.P1.X, tri.P1.Y),
                                                new Coordinate(tri.P2.X, tri.P2.Y),
                                                new Coordinate(tri.P0.X, tri.P0.Y)
                                            }))
                {
                    return null;
                }
                return SampleHeightForTriAtPoint(tri, x, y);
            }

            // No candidates from the quadtree means no height.
            return null;
        }

        private bool PointInTriBarycentric(double x, double y, DGMPoint vert1, DGMPoint vert2, DGMPoint vert3)
        {
            double Area = 1d / 2 * (-vert2.Y * vert3.X + vert1.Y * (-vert2.X + vert3.X) + vert1.X * (vert2.Y - vert3.Y) + vert2.X * vert3.Y);
            int sign = Area < 0 ? -1 : 1;
            double s = (vert1.Y * vert3.X - vert1.X * vert3.Y + (vert3.Y - vert1.Y) * x + (vert1.X - vert3.X) * y) * sign;
            if (s <= 0)
            {
                return false;
            }
            double t = (vert1.X * vert2.Y - vert1.Y * vert2.X + (vert1.Y - vert2.Y) * x + (vert2.X - vert1.X) * y) * sign;
            if (t <= 0)
            {
                return false;
            }

            if ((s + t) < 2 * Area * sign)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Computes the squared distance from (x, y) to the segment. t is the projection parameter
        /// along the segment, and the three branches pick the nearest endpoint or interior point.
        /// Example: point (1, 1) and segment (0,0)–(2,0) give d 4, t 0.5 and 1+1−0.25·4 = 1.
        /// </summary>
        private double DistancePointToTriSegment(double x, double y, double x1, double y1, double x2, double y2)
        {
            // return square of distance between point and given segment of a triangle
            double d = (x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1);
            double t = ((x - x1) * (x2 - x1) + (y - y1) * (y2 - y1)) / d;
            if (t < 0)
            {
                return ((x - x1) * (x - x1) + (y - y1) * (y - y1));
            }
            else if (t <= 1)
            {
                return ((x1 - x) * (x1 - x) + (y1 - y) * (y1 - y) - t * t * d);
            }
            else
            {
                return ((x - x2) * (x - x2) + (y - y2) * (y - y2));
            }
        }

        /// <summary>
        /// True when (x, y) lies within the tolerance of any of the triangle's three edges. It
        /// tests only closeness to the edges, not the interior.
        /// </summary>
        private bool AccuratePointInPoly(double x, double y, double x1, double y1, double x2, double y2, double x3, double y3)
        {
            // The tolerance is compared with squared distances, so it stands for a distance of 0.1
            // in drawing units.
            double epsilonDistance = 0.01;
            if (DistancePointToTriSegment(x, y, x1, y1, x2, y2) <= epsilonDistance) // distance to line between point 1 and 2
            {
                return true;
            }

            if (DistancePointToTriSegment(x, y, x2, y2, x3, y3) <= epsilonDistance) // distance to line between point 2 and 3
            {
                return true;
            }

            if (DistancePointToTriSegment(x, y, x3, y3, x1, y1) <= epsilonDistance) // distance to line between point 3 and 1
            {
                return true;
            }

            return false;
        }

        private bool PointInPoly(double x, double y, DGMPoint vert1, DGMPoint vert2, DGMPoint vert3)
        {
            double a = vert2.X - vert1.X;
            double b = -(vert2.Y - vert1.Y);
            double c = a;
            double d = b * vert1.X + c * vert1.Y;
            d = b * x + c * y - d;
            if (d < -0.0001)
            {
                return false;
            }
            a = vert3.X - vert2.X;
            double v = -(vert3.Y - vert2.Y);
            c = a;
            d = v * vert2.X + c * vert2.Y;
            d = v * x + c * y - d;

            if (d < -0.0001)
            {
                return false;
            }

            a = vert1.X - vert3.X;
            double w = -(vert1.Y - vert3.Y);
            c = a;
            d = w * vert3.X + c * vert3.Y;
            d = w * x + c * y - d;
            if (d < -0.0001)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Valid only after Triangulate; before that it is 0.
        /// </summary>
        public double HoehenmodellDeltaZ
        {
            get => _deltaZ;
        }

        public double HoehenmodellZMin
        {
            get => _zMin;
        }

        /// <summary>
        /// Derived rather than stored: zMin plus the span equals the largest point height.
        /// </summary>
        public double HoehenmodellZMax
        {
            get => _zMin + _deltaZ;
        }

        /// <summary>
        /// Point count and height span rounded to two decimals, followed by the unit m. The labels
        /// come from the localized resources.
        /// </summary>
        public override string ToString()
        {
            return Properties.Resources.HoehenModellManager_Hoehenpunkte + ": " + _dgmPoints.Count.ToString() + " " + Properties.Resources.Hoehendifferenz + ": " + HoehenmodellDeltaZ.ToString("f2") + @" m";
        }

        #endregion Methods
    }
}
