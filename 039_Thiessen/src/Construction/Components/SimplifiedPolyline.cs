using System.Collections.Generic;

using Thiessen.Core.Classic.Diagrams;
using Thiessen.Utilities;

namespace Thiessen.Construction.Components {

    /// <summary>
    /// Line to be used for Thiessen construction, with its segments and extent
    /// </summary>
    public class SimplifiedPolyline {

        public SimplifiedPolyline() {
            Segments = new List<GeometryLine>();
        }

        public Extent PolylineExtent {
            get;
            set;
        }

        public IList<GeometryLine> Segments {
            get;
            private set;
        }
    }
}
