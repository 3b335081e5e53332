using System.Data.Common;
using System.Drawing;

namespace Evdania.Viewer.KosimViewer
{
    /// <summary>
    /// The values of a KOSIM net element read from a row of the node query (Viewdefinition/Netzansicht/Knoten/SQL);
    /// no part held this class. Written after its sibling KosimLinkValues: the type and kind in the first two columns,
    /// the coordinates in columns 6 and 7 (as NetzansichtViewGeneratorKosim reads them), the rest by column name.
    /// </summary>
    public class KosimNodeValues : KosimValuesHelper
    {
        public KosimViewerNode_ElementtypNummer ElementtypNummer { get; set; }
        public string Art { get; set; }
        public int Id { get; set; }
        public string Bezeichnung { get; set; }
        public int IdZiel { get; set; }
        public int IdZiel2 { get; set; }
        public int IdUeberlauf { get; set; }
        public int IdUeberlauf2 { get; set; }
        public PositionKind NodeOrient { get; set; }
        public PositionKind PortOrientUE1 { get; set; }
        public string FlaecheGebiet { get; set; }
        public PointF Position { get; set; }

        public KosimNodeValues(DbDataReader reader)
        {
            try
            {
                KosimViewerNode_ElementtypNummer elementtypNr = KosimViewerNode_ElementtypNummer.Gebiet;
                this.ElementtypNummer = Get(ref elementtypNr, reader[0]);

                string art = "";
                this.Art = Get(ref art, reader[1]);

                double x = 0, y = 0;
                this.Position = new PointF((float)Get(ref x, reader[6]), (float)Get(ref y, reader[7]));

                int id = -1;
                this.Id = Get(ref id, Spalte(reader, "ID"));

                string bezeichnung = "";
                this.Bezeichnung = Get(ref bezeichnung, Spalte(reader, "BEZEICHNUNG"));

                int idZiel = -1;
                this.IdZiel = Get(ref idZiel, Spalte(reader, "IDZIEL"));

                int idZiel2 = -1;
                this.IdZiel2 = Get(ref idZiel2, Spalte(reader, "IDZIEL2"));

                int idUeberlauf = -1;
                this.IdUeberlauf = Get(ref idUeberlauf, Spalte(reader, "IDUEBERLAUF"));

                int idUeberlauf2 = -1;
                this.IdUeberlauf2 = Get(ref idUeberlauf2, Spalte(reader, "IDUEBERLAUF2"));

                PositionKind nodeOrient = PositionKind.Top;
                this.NodeOrient = Get(ref nodeOrient, Spalte(reader, "NODEORIENT"));

                PositionKind portOrient = PositionKind.Right;
                this.PortOrientUE1 = Get(ref portOrient, Spalte(reader, "PORTORIENTUE1"));

                string gebiet = "";
                this.FlaecheGebiet = Get(ref gebiet, Spalte(reader, "FLAECHEGEBIET"));
            }
            catch (System.Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
            }
        }

        /// <summary>The value of the named column, or null where the query has no such column.</summary>
        private static object Spalte(DbDataReader reader, string name)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (string.Equals(reader.GetName(i), name, System.StringComparison.OrdinalIgnoreCase))
                    return reader[i];
            }

            return null;
        }
    }

    /// <summary>
    /// The geometric extent of the KOSIM graph (NetzansichtView.Ausdehnung): reset before the net is drawn anew, widened by
    /// each node's coordinates. Not held by any part; written from its two callers.
    /// </summary>
    public class Extent
    {
        public double MinX { get; private set; }
        public double MinY { get; private set; }
        public double MaxX { get; private set; }
        public double MaxY { get; private set; }
        public bool IsEmpty { get; private set; } = true;

        public void Init()
        {
            MinX = MinY = MaxX = MaxY = 0;
            IsEmpty = true;
        }

        public void Add(double x, double y)
        {
            if (IsEmpty)
            {
                MinX = MaxX = x;
                MinY = MaxY = y;
                IsEmpty = false;
                return;
            }

            if (x < MinX) MinX = x;
            if (x > MaxX) MaxX = x;
            if (y < MinY) MinY = y;
            if (y > MaxY) MaxY = y;
        }
    }
}
