/*
 * Holds the rings of one polygon in insertion order, exposing them by enumeration, by index
 * through the interface, and as a count. LastRing tracks the most recently added ring and stays
 * null until AddRing runs.
 */
using System.Collections;
using System.Collections.Generic;

namespace Thiessen.Construction.Components
{
    public class ThiessenPolygon : IThiessenPolygon
    {
        readonly List<IThiessenRing> m_rings = new List<IThiessenRing>();


        public void AddRing(IThiessenRing ring)
        {
            m_rings.Add(ring);
            LastRing = ring;
        }


        public IEnumerator<IThiessenRing> GetEnumerator()
        {
            return m_rings.GetEnumerator();
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }


        public IThiessenRing LastRing
        {
            get; private set;
        }


        public int RingCount
        {
            get { return m_rings.Count; }
        }


        IThiessenRing IThiessenPolygon.this[int i] => m_rings[i];
    }
}
