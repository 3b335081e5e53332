/*
 * Base for elements that connect two nodes. Constructing a link records both end nodes and
 * registers the link with each non-null one, so MapNode.GetLinks reflects every link built against
 * that node. Nodes therefore have to exist before their links, and the ends cannot be changed
 * afterwards. Create maps a numeric element type to the matching subclass and stamps that number
 * on it.
 */
using NetTopologySuite.Geometries;


namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer eine Link im Viewer.
    /// </summary>
    public class MapLink : MapElement
    {
        #region "Instanzvariablen"

        private MapNode nodeOben;

        private MapNode nodeUnten;

        #endregion // Instanzvariablen

        #region "Konstruktoren"

        /// <summary>
        /// Registration happens inside this base constructor, before any subclass constructor body
        /// runs. A link whose two ends are the same node is stored there only once, because the
        /// node's set ignores duplicates, and a null end is left unregistered.
        /// </summary>
        public MapLink(MapNode oben, MapNode unten, Geometry geometry)
        {
            this.nodeOben = oben;
            this.nodeUnten = unten;
            this.Geometry = geometry;

            if (oben != null)
            {
                oben.AddLink(this);
            }
            if (unten != null)
            {
                unten.AddLink(this);
            }
        }

        #endregion // Konstruktoren

        #region "Eigenschaften"

        /// <summary>
        /// Oberer Schacht von Objekt.
        /// </summary>
        public MapNode NodeOben
        {
            get
            {
                return this.nodeOben;
            }
        }

        /// <summary>
        /// Unterer Schacht von Objekt.
        /// </summary>
        public MapNode NodeUnten
        {
            get
            {
                return this.nodeUnten;
            }
        }

        /// <summary>
        /// Zusatztext 1 des Objektes.
        /// </summary>
        public string Zusatztext1 { get; set; }

        /// <summary>
        /// Zusatztext 2 des Objektes.
        /// </summary>
        public string Zusatztext2 { get; set; }

        public int Planungsstatus { get; set; }

        public Geometry Geometry { get; set; }
        #endregion // Eigenschaften

        #region "Methoden"

        /// <summary>
        /// Returns the stored geometry unchanged; it is not passed through GetValidGeometryOrNull
        /// as point and area geometries are.
        /// </summary>
        public override Geometry GetGeometry()
        {
            return Geometry;
        }

        #endregion // Methoden

        #region "Statische Methoden"

        /// <summary>
        /// Values 0 to 7 each select one subclass. Any other value returns null, and because no
        /// constructor ran, no node gets a link added. ElementTypNummer is set only on success, so
        /// 2 yields a MapPumpe with ElementTypNummer 2.
        /// </summary>
        public static MapLink Create(int elementtyp, MapNode oben, MapNode unten, Geometry geometry)
        {
            MapLink link = null;
            switch (elementtyp)
            {

                case 0: // Haltung
                    link = new MapHaltung(oben, unten, geometry);
                    break;
                case 1: // Wehr
                    link = new MapWehr(oben, unten, geometry);
                    break;
                case 2: // Pumpe
                    link = new MapPumpe(oben, unten, geometry);
                    break;
                case 3: // Auslass
                    link = new MapGSAuslass(oben, unten, geometry);
                    break;
                case 4: // Schieber
                    link = new MapSchieber(oben, unten, geometry);
                    break;
                case 5: // Q-Regler
                    link = new MapQRegler(oben, unten, geometry);
                    break;
                case 6: // H-Regler
                    link = new MapHRegler(oben, unten, geometry);
                    break;
                case 7: // Drossel
                    link = new MapDrossel(oben, unten, geometry);
                    break;

                default:
                    break;
            }

            if (link != null)
            {
                link.ElementTypNummer = elementtyp;
            }

            return link;
        }
        #endregion // Statische Methoden
    }
}
