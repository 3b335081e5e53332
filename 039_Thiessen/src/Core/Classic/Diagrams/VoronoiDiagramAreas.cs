using System.Collections;
using System.Collections.Generic;
using Thiessen.CommonCore;
using Thiessen.Core.Classic.Fortune;

namespace Thiessen.Core.Classic.Diagrams
{
    /// <summary>
    /// Diagrams
    /// </summary>
    public class VoronoiDiagramAreas : IEnumerable<VoronoiDiagramArea>
    {
        /// <summary>
        /// Diagrams
        /// </summary>
        private readonly IDictionary<FortuneVector, VoronoiDiagramArea> m_diagramsByOwner = new Dictionary<FortuneVector, VoronoiDiagramArea>();

        /// <summary>
        /// Number of diagrams
        /// </summary>
        public int Count => m_diagramsByOwner.Count;

        /// <summary>
        /// Add diagram to collection
        /// </summary>
        /// <param name="diagramArea">Diagram</param>
        public void AddDiagram(VoronoiDiagramArea diagramArea)
        {
            // Keyed by Owner, so a second area with an owner equal to an existing key throws
            // ArgumentException, and a null Owner throws ArgumentNullException.
            m_diagramsByOwner.Add(diagramArea.Owner, diagramArea);
        }

        /// <summary>
        /// Get the diagram by its main point (owner)
        /// </summary>
        /// <param name="owner">Diagram owner</param>
        /// <returns>Diagram with specified 'Owner'</returns>
        public VoronoiDiagramArea this[FortuneVector owner]
        {
            get
            {
                // Lookups lock on the dictionary, but AddDiagram and enumeration do not. The lock
                // only orders readers against each other. A missing owner throws
                // KeyNotFoundException.
                lock (m_diagramsByOwner)
                    return m_diagramsByOwner[owner];
            }
        }


        /// <summary>
        /// Create new collection of diagrams from this one with translated vertices
        /// </summary>
        /// <param name="dXy"></param>
        /// <returns></returns>
        internal VoronoiDiagramAreas CreateTranslatedDiagram(FortuneVector dXy)
        {
            var result = new VoronoiDiagramAreas();
            foreach (var item in m_diagramsByOwner.Values)
            {
                // This runs before the copy is keyed, so the copy is stored under Owner as it is
                // after Add. Because the same Owner object is shared, the source area sees the
                // same change.
                item.Owner.Add(dXy);
                var areaCopy = new VoronoiDiagramArea
                {
                    Owner = item.Owner,
                    Errors = new VoronoiDiagramAreaErrors(item.Errors),
                };
                // Each vertex is shifted by dXy, so (1, 2) with dXy (10, -5) becomes (11, -3).
                foreach (var point in item.DiagramPoints)
                    areaCopy.AddPoint(new FortuneVector(point.X + dXy.X, point.Y + dXy.Y));
                result.AddDiagram(areaCopy);
            }

            return result;
        }

        /// <summary>
        /// Validate all diagrams
        /// </summary>
        public void Validate()
        {
            foreach (VoronoiDiagramArea area in m_diagramsByOwner.Values)
            {
                area.Validate();
            }
        }

        /// <summary>
        /// Get ennumerator of diagrams
        /// </summary>
        /// <returns></returns>
        public IEnumerator<VoronoiDiagramArea> GetEnumerator()
        {
            // Enumeration order follows the dictionary, not insertion or geometry, so callers
            // should not rely on it.
            return m_diagramsByOwner.Values.GetEnumerator();
        }
        /// <summary>
        /// Get ennumerator of diagrams
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool ContainsOwner(FortuneVector ownerCandidate)
        {
            lock (m_diagramsByOwner)
                return m_diagramsByOwner.ContainsKey(ownerCandidate);
        }
    }
}
