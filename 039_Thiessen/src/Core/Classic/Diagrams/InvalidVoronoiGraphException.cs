namespace Thiessen.Core.Classic.Diagrams
{
    using System;

    /// <summary>
    /// An exception that is thrown when Voronoi diagram is not valid
    /// </summary>
    public class InvalidVoronoiGraphException : Exception
    {
        /// <summary>
        /// Thrown when a Voronoi diagram is not valid. This overload carries no message.
        /// </summary>
        public InvalidVoronoiGraphException() {}

        public InvalidVoronoiGraphException(string message) : base(message) {}
    }
}
