/*
 * Base for node elements that keeps the set of links attached to the node. Links add themselves
 * through AddLink when they are constructed, and GetLinks hands that set out. Create builds the
 * node subclass for a numeric type, and unknown values give null.
 */
using System.Collections.Generic;

namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer einen Schacht im Viewer.
    /// </summary>
    public class MapNode : MapPoint
    {
        #region "Instanzvariablen"

        /// <summary>
        /// Enthaelt alle Links an diesem Schacht.
        /// </summary>
        private HashSet<MapLink> listLinks = new HashSet<MapLink>();

        #endregion // Instanzvariablen

        #region "Statische Methoden"

        public static MapNode Create(int elementtyp)
        {
            MapNode node = null;
            switch (elementtyp)
            {
                case 0: // Schacht
                    node = new MapSchacht();
                    break;
                case 1: // Speicherschacht
                    node = new MapSpeicherschacht();
                    break;
                case 2: // Auslass
                    node = new MapAuslass();
                    break;
                case 3: // Versickerung
                    node = new MapVersickerungselement();
                    break;
                default:
                    break;
            }
            return node;
        }

        #endregion // Statische Methoden

        #region "Methoden"

        /// <summary>
        /// Duplicates are detected by reference, since MapLink does not override Equals, so adding
        /// the same link again has no effect.
        /// </summary>
        public void AddLink(MapLink link)
        {
            this.listLinks.Add(link);
        }

        /// <summary>
        /// Returns the live set, not a copy: creating a link for this node while the result is
        /// being enumerated changes the set and makes the enumeration throw.
        /// </summary>
        public IEnumerable<MapLink> GetLinks()
        {
            return this.listLinks;
        }

        #endregion // Methoden

        #region "Eigenschaften"

        /// <summary>
        /// Zusatztext 1 des Objektes.
        /// </summary>
        public string Zusatztext1 { get; set; }

        /// <summary>
        /// Zusatztext 2 des Objektes.
        /// </summary>
        public string Zusatztext2 { get; set; }

        public int Planungsstatus { get; set; }
        #endregion // Eigenschaften
    }
}
