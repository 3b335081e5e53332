/*
 * Scales structure coordinates into KOSIM screen positions. UpdateMinKoord is called per structure
 * first and grows a static bounding box from its coordinates, or its geometry, and from those of
 * its outer areas. SetXYPosition then scales one inventory row's coordinates into a square of
 * NUMBEROFELEMENTS times OBJECTSIZE units and passes the point to KosimSystemScreen. All state is
 * static, so the bounds and the count must be complete before positions are set.
 */
using System.Collections.Generic;
using System.Drawing;
using Evdania.Extran.Data.DataObjects;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Export
{
    class KoordinatenHelper
    {
        /// <summary>
        /// Per-kind offsets, built once by Init; they are in source units because they are
        /// subtracted before scaling.
        /// </summary>
        private static Dictionary<EObjectOffset, PointF> lstKoordOffset;
        private const int OBJECTSIZE = 120;

        public enum EObjectOffset
        {
            Bauwerk = 0,
            Gebiet = 1,
            Flaeche = 2,
            Einzeleinleiter = 3,
            Aussengebiet = 4
        }

        /// <summary>
        /// Bounds start at opposite extremes so that the first point sets both; nothing here resets
        /// them, so they accumulate across calls.
        /// </summary>
        private static double MinY = double.MaxValue;
        private static double MinX = double.MaxValue;
        private static double MaxY = double.MinValue;
        private static double MaxX = double.MinValue;
      
        private static double dOffset = 0.0;
        /// <summary>
        /// A count of zero makes the zoom zero whenever the bounds have extent, which collapses
        /// every position onto the origin.
        /// </summary>
        public static int NUMBEROFELEMENTS = 0;

        private static void Init()
        {
            if (lstKoordOffset == null)
            {
                lstKoordOffset = new System.Collections.Generic.Dictionary<EObjectOffset, System.Drawing.PointF>();
                lstKoordOffset.Add(EObjectOffset.Bauwerk, new PointF(0,0));
                lstKoordOffset.Add(EObjectOffset.Gebiet, new PointF(40,-120));
                lstKoordOffset.Add(EObjectOffset.Flaeche, new PointF(10,-10));
                lstKoordOffset.Add(EObjectOffset.Einzeleinleiter, new PointF(-10, -10));
                lstKoordOffset.Add(EObjectOffset.Aussengebiet, new PointF(0, 0));
            }
        }

        /// <summary>
        /// Uses explicit X/Y only when both are set, otherwise GetGeometry2Coords, otherwise
        /// nothing; the outer areas of the catchment are then added so that they also fit the view.
        /// </summary>
        public static void UpdateMinKoord(BauwerkDO bw)
        {
            Init();
            if (bw.YKoordinate != null && bw.XKoordinate != null)
            {
                MinY = System.Math.Min(MinY, (double)bw.YKoordinate + dOffset);
                MinX = System.Math.Min(MinX, (double)bw.XKoordinate + dOffset);
                MaxY = System.Math.Max(MaxY, (double)bw.YKoordinate + dOffset);
                MaxX = System.Math.Max(MaxX, (double)bw.XKoordinate + dOffset);
            }
            else
            {
                PointF? geo2 = bw.GetGeometry2Coords();
                if (geo2 != null)
                {
                    MinY = System.Math.Min(MinY, geo2.Value.Y + dOffset);
                    MinX = System.Math.Min(MinX, geo2.Value.X + dOffset);
                    MaxY = System.Math.Max(MaxY, geo2.Value.Y + dOffset);
                    MaxX = System.Math.Max(MaxX, geo2.Value.X + dOffset);
                }
            }

            if (bw.EinzugsgebietRef != null)
            {
                System.Collections.Generic.List<AussengebietDO> lstAussengebiete = bw.EinzugsgebietRef.GetList<AussengebietDO>();
                foreach (AussengebietDO ag in lstAussengebiete)
                {
                    UpdateMinKoord(ag);
                }
            }
        }

        /// <summary>
        /// There is no geometry fallback here: an outer area counts only when both of its
        /// coordinates are set.
        /// </summary>
        private static void UpdateMinKoord(AussengebietDO bw)
        {
            Init();
            if (bw.YKoordinate != null && bw.XKoordinate != null)
            {
                MinY = System.Math.Min(MinY, (double)bw.YKoordinate + dOffset);
                MinX = System.Math.Min(MinX, (double)bw.XKoordinate + dOffset);
                MaxY = System.Math.Max(MaxY, (double)bw.YKoordinate + dOffset);
                MaxX = System.Math.Max(MaxX, (double)bw.XKoordinate + dOffset);
            }
        }

        public static void DebugOut()
        {
        }
        /// <summary>
        /// Stellt die Pläne im Bauwerksfenster dar
        /// </summary>
        public static void SetXYPosition(InventoryManager inventoryManager, System.Data.DataRow row, EObjectOffset eObjectOffset)
        {
            try
            {
                Init();
                // Example: 5 elements give 600 units; bounds of 1200 by 300 give a zoom of
                // 600/1200 = 0.5, since 600/300 = 2 is larger, so the longer side fills 600 and
                // the proportions stay.
                int iDestSize = NUMBEROFELEMENTS * OBJECTSIZE;
                double dDeltaX = MaxX - MinX;
                double dDeltaY = MaxY - MinY;
                double zoom = iDestSize / dDeltaX;
                // A zero extent on one axis is skipped; a single point, with both extents zero,
                // falls back to a zoom of 1.
                if (dDeltaX != 0)
                {
                    zoom = iDestSize / dDeltaX;
                    if (dDeltaY != 0 && (iDestSize / dDeltaY) < zoom)
                    {
                        zoom = iDestSize / dDeltaY;
                    }

                }
                else if (dDeltaY != 0)
                {
                    zoom = iDestSize / dDeltaY;
                }
                else
                {
                    zoom = 1.0;
                }

                PointF offsetKoord = lstKoordOffset[eObjectOffset];

                // The horizontal value comes from GKKHoch and the vertical one from GKKRechts; a
                // null cell makes the cast throw.
                double dKosimRechts = (double)row["GKKHoch"];
                double dKosimHoch = (double)row["GKKRechts"];

                // Offsets shift the point in source units before scaling, so a Gebiet moves 40
                // toward smaller X and 120 toward larger Y.
                dKosimRechts -= offsetKoord.X;
                dKosimHoch -= offsetKoord.Y;
                // Y is flipped and measured from MaxY, so the topmost point lands on 0 and lower
                // ones get positive values.
                PointF pntPosition = new PointF((float)((dKosimRechts - MinX) * zoom), -1 * (float)((dKosimHoch - MaxY) * zoom));
                KosimSystemScreen.SetElevationData(ref inventoryManager, 
                                                   (int)row["Id"], 
                                                   pntPosition, 
                                                   LABELORIENT, 
                                                   TEXTORIENTATION, 
                                                   FontSize, LABELMODE);
            }
            catch (System.Exception ex)
            {
                // Errors are logged and counted in Export.ErrorCount rather than thrown.
                Evdania.IO.Logger.Log.Message(ex.Message);
                Export.ErrorCount++;
            }
        }

        private const double FontSize = 9;
        private const int LABELORIENT = 3;
        private const int TEXTORIENTATION = 0;
        private const int LABELMODE = 1;
    }
}
