/*
 * Represents an element of the add algorithm as either a point (only Points[0] set) or a segment
 * (both points set), together with its sites and a list of linked elements. The constructors that
 * take elements create links in both directions, and Clear removes them in both directions. A
 * group index, where 0 means unassigned, spreads through the links via SetGroupIndex. With the
 * flag set, the previous index is saved, so that TempBeenden can restore it or TempSichern can
 * drop the saved value. Gruppierung merges three elements into the smallest positive group among
 * them.
 */
using System.Collections.Generic;

namespace Thiessen.Core.Linear.AddAlgorithm
{
    internal class Element
    {
        /// <summary>
        /// Shared by all instances and incremented by every constructor before it is copied into
        /// Id, so the first element built gets Id 1 and ids keep growing; nothing shown resets it.
        /// </summary>
        public static int ELEMENT_ID_COUNTER;

        /// <summary>
        /// 0 means no group yet; Gruppierung treats only positive values as real groups.
        /// </summary>
        private int m_groupIndex;

        /// <summary>
        /// -1 means nothing is saved; otherwise it holds the group index from before the first
        /// flagged change, for TempBeenden to restore.
        /// </summary>
        private int m_indexLock;

        public int Id { get; set; }

        public Point2D[] Points { get; set; }

        public SiteList Sites { get; set; }

        /// <summary>
        /// Elements linked to this one; the linking constructors add the link on both sides, and
        /// SetGroupIndex follows these links.
        /// </summary>
        public ElementList ComponentElement { get; set; }

        public Element()
        {
            Points = new Point2D[2];
            Sites = new SiteList(7);
            ComponentElement = new ElementList(10);
            m_groupIndex = 0;
            m_indexLock = -1;
            ELEMENT_ID_COUNTER++;
            Id = ELEMENT_ID_COUNTER;
            // Without arguments the element is a point at the origin.
            Points[0] = new Point2D(0d, 0d);
            Points[1] = null;
        }

        public Element(Point2D point2D)
        {
            Points = new Point2D[2];
            Sites = new SiteList(7);
            ComponentElement = new ElementList(10);
            m_groupIndex = 0;
            m_indexLock = -1;
            ELEMENT_ID_COUNTER++;
            Id = ELEMENT_ID_COUNTER;
            Points[0] = point2D;
            Points[1] = null;
        }

        public Element(Point2D point2D, Point2D point2D1)
        {
            Points = new Point2D[2];
            Sites = new SiteList(7);
            ComponentElement = new ElementList(10);
            m_groupIndex = 0;
            m_indexLock = -1;
            ELEMENT_ID_COUNTER++;
            Id = ELEMENT_ID_COUNTER;
            Points[0] = point2D;
            Points[1] = point2D1;
        }

        /// <summary>
        /// Builds a segment from the first point of each given element and links it both ways to
        /// both of them, so a later Clear or group change reaches them.
        /// </summary>
        public Element(Element celement, Element celement1)
        {
            Points = new Point2D[2];
            Sites = new SiteList(7);
            ComponentElement = new ElementList(10);
            m_groupIndex = 0;
            m_indexLock = -1;
            ELEMENT_ID_COUNTER++;
            Id = ELEMENT_ID_COUNTER;
            Points[0] = celement.Points[0];
            Points[1] = celement1.Points[0];
            ComponentElement.Add(celement);
            ComponentElement.Add(celement1);
            celement.ComponentElement.Add(this);
            celement1.ComponentElement.Add(this);
        }

        /// <summary>
        /// Segment from the first point of celement to point2D, linked both ways to celement only.
        /// </summary>
        public Element(Element celement, Point2D point2D)
        {
            Points = new Point2D[2];
            Sites = new SiteList(7);
            ComponentElement = new ElementList(10);
            m_groupIndex = 0;
            m_indexLock = -1;
            ELEMENT_ID_COUNTER++;
            Id = ELEMENT_ID_COUNTER;
            Points[0] = celement.Points[0];
            Points[1] = point2D;
            ComponentElement.Add(celement);
            celement.ComponentElement.Add(this);
        }

        public Element(Site csite)
        {
            Points = new Point2D[2];
            Sites = new SiteList(7);
            ComponentElement = new ElementList(10);
            m_groupIndex = 0;
            m_indexLock = -1;
            ELEMENT_ID_COUNTER++;
            Id = ELEMENT_ID_COUNTER;
            // A point site gives a point element and a line site gives a segment over its
            // endpoints; any other site leaves both points null, so Position returns null.
            if (csite.IsPointSite())
            {
                Points[0] = (Point2D)csite.Position;
                Points[1] = null;
            }
            else if (csite.IsLineSite())
            {
                Points[0] = ((Line2D)csite.Position).Start;
                Points[1] = ((Line2D)csite.Position).End;
            }
            AddSite(csite);
            // The site's Archetype is overwritten here, unlike the two-site constructor, which
            // sets it only when it is still null.
            csite.Archetype = this;
        }

        public Element(Site csite, Site csite1)
        {
            Points = new Point2D[2];
            Sites = new SiteList(7);
            ComponentElement = new ElementList(10);
            m_groupIndex = 0;
            m_indexLock = -1;
            ELEMENT_ID_COUNTER++;
            Id = ELEMENT_ID_COUNTER;
            // Points are taken only when csite is a point site, and the second point only when
            // csite1 is one too; two point sites give a segment between them, while a non-point
            // csite leaves both points null.
            if (csite.IsPointSite())
            {
                Points[0] = (Point2D)csite.Position;
                if (csite1.IsPointSite())
                {
                    Points[1] = (Point2D)csite1.Position;
                }
            }
            AddSite(csite);
            AddSite(csite1);
            // Archetype is set only if it is empty, so a site keeps the first element assigned to
            // it.
            if (csite.Archetype == null)
            {
                csite.Archetype = this;
            }
            if (csite1.Archetype == null)
            {
                csite1.Archetype = this;
            }
        }

        public void Clear()
        {
            Points[0] = null;
            Points[1] = null;
            Sites.Clear();
            m_groupIndex = 0;
            m_indexLock = -1;
            // Each linked element drops its link back to this one before this element's own list
            // is emptied, so no linked element keeps a reference to the cleared one.
            foreach (Element component in ComponentElement)
            {
                component.VerbundLoesen(this);
            }
            ComponentElement.Clear();
        }

        public void VerbundLoesen(Element celement)
        {
            ComponentElement.Remove(celement);
        }

        public void AddSite(Site site)
        {
            Sites.Add(site);
        }

        public void RemoveSite(Site csite)
        {
            Sites.Remove(csite);
        }

        public void SetGroupIndex(int i, bool flag)
        {
            // Recursion through linked elements stops here: an element already at i does nothing,
            // so cycles in the link graph end.
            if (m_groupIndex != i)
            {
                // Only the index from before the first flagged change is saved, and later flagged
                // changes keep it. Example: at index 2, SetGroupIndex(5, true) saves 2, then
                // SetGroupIndex(7, true) still keeps 2.
                if (flag && m_indexLock == -1)
                {
                    m_indexLock = m_groupIndex;
                }
                m_groupIndex = i;
                foreach (Element component in ComponentElement)
                {
                    component.SetGroupIndex(i, flag);
                }
                // Passes this element on to its sites after the index has changed.
                Sites.SetGroupIndex(this);
            }
        }

        public void TempBeenden()
        {
            // Restores the saved index on this element and its sites only; linked elements are not
            // reverted by this call.
            if (m_indexLock > -1)
            {
                m_groupIndex = m_indexLock;
                Sites.SetGroupIndex(this);
                m_indexLock = -1;
            }
        }

        public void TempSichern()
        {
            // Drops the saved index, so the current group index stays and a later TempBeenden does
            // nothing until a new flagged change.
            m_indexLock = -1;
        }

        public bool IsPoint()
        {
            // False for a cleared element, where both points are null.
            return Points[0] != null && Points[1] == null;
        }

        public object Position()
        {
            // Returns the point itself for a point element, a new Line2D for a segment, and null
            // when the element holds no point.
            if (Points[0] != null)
            {
                if (Points[1] == null)
                {
                    return Points[0];
                }
                return new Line2D(Points[0], Points[1]);
            }
            return null;
        }

        public int ComponentElementCount()
        {
            return ComponentElement.Count;
        }

        public int Gruppenindex()
        {
            return m_groupIndex;
        }

        public double Abstand(Point2D point2D)
        {
            if (IsPoint())
            {
                return ThiessenUtils.Distance(point2D, Points[0]);
            }
            // Segments use the point-to-segment overload of ThiessenUtils.Distance.
            return ThiessenUtils.Distance(point2D, Points[0], Points[1]);
        }

        public static void Gruppierung(Element celement, Element celement1, Element celement2, bool flag)
        {
            // Picks the smallest positive index among the three, with 0 counting as unassigned.
            // Example: indices 0, 5 and 3 give 0, then 5 from celement1, then 3 because it is
            // positive and smaller; celement and celement1 then move to 3 along with their links.
            // If all three are 0, nothing changes.
            int groupIndex = celement.m_groupIndex;
            if (groupIndex == 0)
            {
                groupIndex = celement1.m_groupIndex;
            }
            else if (groupIndex > celement1.m_groupIndex && celement1.m_groupIndex > 0)
            {
                groupIndex = celement1.m_groupIndex;
            }
            if (groupIndex == 0)
            {
                groupIndex = celement2.m_groupIndex;
            }
            else if (groupIndex > celement2.m_groupIndex && celement2.m_groupIndex > 0)
            {
                groupIndex = celement2.m_groupIndex;
            }
            // Only elements whose index differs are updated, and each spreads the new index
            // through its own links and saves its old one when flag is set.
            if (celement.m_groupIndex != groupIndex)
            {
                celement.SetGroupIndex(groupIndex, flag);
            }
            if (celement1.m_groupIndex != groupIndex)
            {
                celement1.SetGroupIndex(groupIndex, flag);
            }
            if (celement2.m_groupIndex != groupIndex)
            {
                celement2.SetGroupIndex(groupIndex, flag);
            }
        }

        public static string toString(Element celement)
        {
            // Points[1] chooses between the point and segment form, and Points[0] is read in both,
            // so the element must not have been cleared.
            string text = "Nr. " + celement.Id + ", ";
            if (celement.Points[1] == null)
            {
                text = text + "  Punkt (" + celement.Points[0].GetX() + " , " + celement.Points[0].GetY() + ") \n";
            }
            else
            {
                text = ((text + "  Segment (" + celement.Points[0].GetX()) + "," + celement.Points[0].GetY() + ") bis ((" + celement.Points[1].GetX()) + "," + celement.Points[1].GetY() + ") \n";
            }
            text += " Sites : ";
            for (int siteIndex = 0; siteIndex < celement.Sites.Count; siteIndex++)
            {
                text = text + celement.Sites[siteIndex].Id + ",";
            }
            text += "    Verbund : ";
            for (int componentIndex = 0; componentIndex < celement.ComponentElement.Count; componentIndex++)
            {
                text = text + celement.ComponentElement[componentIndex].Id + ",";
            }
            text = text + "    Gruppe : " + celement.m_groupIndex;
            text += "\n";
            return text;
        }
    }
}
