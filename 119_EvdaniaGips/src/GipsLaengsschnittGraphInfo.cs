/*
 * Holds the drawing data for a longitudinal section: one record per pipe, keyed by name, plus a
 * file name, text width factor, text height and height factor fixed in the constructor. Callers
 * register each pipe with AddRohr, then list the names with GetRohrListe and fetch each record
 * with GetDrawingInfoForRohr. ControlInsertionPoint is the only value that can be set after
 * construction.
 */
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Gips
{
    /// <summary>
    /// Helper Class to save all Information for Drawing in Laengsschnitt (DrawingFactory)
    /// </summary>
    public class GipsLaengsschnittGraphInfo
    {
        // Drawing
        public double HoehenFaktor { get; private set; }

        public double TextWidthFactor { get; private set; }

        public double TextHeight { get; private set; }

        public Point3d ControlInsertionPoint { get; set; }


        public string Filename { get; private set; }

        /// <summary>
        /// Each pipe name can be stored only once, because Dictionary.Add throws ArgumentException
        /// on a duplicate key.
        /// </summary>
        private Dictionary<string, GipsLaengsschnittGraphInfo_Rohr> _rohrDrawingData;

        // Constructor
        public GipsLaengsschnittGraphInfo(string filename, double textWidthFactor, double textHeight, double hoehenFaktor)
        {
            Filename = filename;
            TextWidthFactor = textWidthFactor;
            TextHeight = textHeight;
            HoehenFaktor = hoehenFaktor;
            _rohrDrawingData = new Dictionary<string, GipsLaengsschnittGraphInfo_Rohr>();
        }

        public void AddRohr(string name, double rohrsohleOben, double rohrsohleUnten, double rohrscheitelOben, double rohrscheitelUnten, double xStart, 
            double xEnd,  Vector3d indent, double laengeImLS, double gokOben, double gokUnten, string xStartName, string xEndName)
        {
            // A name that was already added, or a null name, throws here and stores nothing.
            _rohrDrawingData.Add(name, new GipsLaengsschnittGraphInfo_Rohr(rohrsohleOben, rohrsohleUnten, rohrscheitelOben, rohrscheitelUnten, xStart, 
                xEnd, indent, laengeImLS, gokOben, gokUnten, xStartName, xEndName));
        }

        public List<string> GetRohrListe()
        {
            // Copies the keys into a new list, so changing that list does not change the stored
            // pipes.
            return _rohrDrawingData.Keys.ToList();
        }

        public GipsLaengsschnittGraphInfo_Rohr GetDrawingInfoForRohr(string name)
        {
            // Throws KeyNotFoundException for a name that was never added, so names should come
            // from GetRohrListe.
            return _rohrDrawingData[name];
        }

        #region ExtensionDictionary

        public static string LAENGSSCHNITT_DRAWING_INFO_DICT_KEY = "GIPS_LSDRAWINGINFO";

        #endregion

    }
}
