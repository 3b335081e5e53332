using System;
using System.Collections.Generic;
using Thiessen.CommonCore;
using Thiessen.Core.Classic.Fortune;
using Thiessen.Core.Shared;

namespace Thiessen.Core.Classic.Diagrams
{
    /// <summary>
    /// Represents a diagram with one main point
    /// </summary>
    public class VoronoiDiagramArea
    {
        public VoronoiDiagramArea()
        {
        }

        /// <summary>
        /// A CCW diagram
        /// </summary>
        private readonly List<FortuneVector> m_diagramPoints = new List<FortuneVector>();

        /// <summary>
        /// Main point of the diagram
        /// </summary>
        public FortuneVector Owner { get; set; }

        public void AddPoint(FortuneVector diagramPoint)
        {
            // Appends at the end, so callers must add points in the order the polygon is walked.
            // Nothing here checks orientation or duplicates.
            m_diagramPoints.Add(diagramPoint);
        }

        public void AddPointToStart(FortuneVector diagramPoint)
        {
            // Prepends, so this costs O(n) per call because every existing point shifts one slot.
            m_diagramPoints.Insert(0, diagramPoint);
        }

        public void AddPoints(IEnumerable<FortuneVector> diagramPoints)
        {
            m_diagramPoints.AddRange(diagramPoints);
        }

        /// <summary>
        /// Points of the diagram
        /// </summary>
        public IEnumerable<FortuneVector> DiagramPoints => m_diagramPoints;

        /// <summary>
        /// Do nothing
        /// </summary>
        public void Validate()
        {
            int count = m_diagramPoints.Count;
        }

        /// <summary>
        /// Get the number of points
        /// </summary>
        public int PointCount => m_diagramPoints.Count;

        /// <summary>
        /// Get the point by given index
        /// </summary>
        /// <param name="index">Index of a point</param>
        /// <returns>A point of diagram</returns>
        public FortuneVector this[int index] => m_diagramPoints[index];

        /// <summary>
        /// Detach all main points of the diagram
        /// </summary>
        /// <returns>Points of diagram</returns>
        public List<FortuneVector> DetachAllPoints()
        {
            // Copies before clearing, so the caller gets the points and this area ends up with
            // zero points.
            var result = new List<FortuneVector>(m_diagramPoints);
            m_diagramPoints.Clear();
            return result;
        }

        /// <summary>
        /// Starts with all flags false, so it is never null unless a caller assigns null.
        /// </summary>
        public VoronoiDiagramAreaErrors Errors { get; set; } = new VoronoiDiagramAreaErrors();
    }
}
