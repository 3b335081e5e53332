/*
 * Builds a Thiessen boundary from an engine polygon by converting each non-empty exterior ring
 * into a Thiessen ring. The abstract base holds BoundaryPolygon and leaves edge marking to a ring
 * constructor. Subclasses supply the ring constructor used by Construct, while ConstructAsAbsolute
 * always uses a constructor that marks every edge absolute. BoundaryPolygon is read by both calls
 * and must be assigned first.
 */
using System;
using System.Collections.Generic;

using Thiessen.CoreGeometry;
using Thiessen.Core.Classic.Diagrams;
using DPoint = Thiessen.Core.Classic.Fortune.FortuneVector;

namespace Thiessen.Construction.Components {
    internal abstract class ThiessenBoundaryConstructor {

        public IEnginePolygon BoundaryPolygon { get; set; }
        protected ThiessenBoundaryRingConstructor RingConstructor { get; set; }
        private ThiessenBoundaryRingConstructor AbsoluteRingConstructor { get; set; }

        protected ThiessenBoundaryConstructor() {
            AbsoluteRingConstructor = new AbsoluteThiessenBoundaryRingConstructor();
        }

        /// <summary>
        /// Creates the ring constructor on the first call and reuses it afterwards, unless one was
        /// already assigned through the property.
        /// </summary>
        public IThiessenBoundary Construct() {
            if (RingConstructor == null) {
                RingConstructor = CreateRingConstructor();
            }
            if (RingConstructor == null) {
                throw new InvalidOperationException("RingConstructor is not specified");
            }

            return Construct(RingConstructor);
        }

        public IThiessenBoundary ConstructAsAbsolute() {
            return Construct(AbsoluteRingConstructor);
        }

        private IThiessenBoundary Construct(ThiessenBoundaryRingConstructor ringConstructor) {


            // The boundary keeps its own clone of the polygon. Only exterior rings are walked, so
            // interior rings add no Thiessen rings.
            ThiessenBoundary boundary = new ThiessenBoundary() {
                BoundaryAsPolygon = BoundaryPolygon.CreateClone<IEnginePolygon>()
            };

            IEnumerable<IEngineRing> exteriorRingsCursor = BoundaryPolygon.GetExteriorRings();
            foreach (IEngineRing ring in exteriorRingsCursor) {
                if (ring.IsEmpty) {
                    continue;
                }
                IThiessenRing thiessenRing = ringConstructor.ConstructBoundaryRing(ring);
                boundary.Add(thiessenRing);
            }

            return boundary;
        }


        protected abstract ThiessenBoundaryRingConstructor CreateRingConstructor();
    }



    internal class SimpleThiessenBoundaryConstructor: ThiessenBoundaryConstructor {
        protected override ThiessenBoundaryRingConstructor CreateRingConstructor() {
            return new SimpleThiessenBoundaryRingConstructor();
        }
    }

    internal class ThiessenBoundaryConstructorWithAbsoluteEdges : ThiessenBoundaryConstructor {
        public IEnginePolygon AbsoluteBoundaryPolygon { get; set; }

        /// <summary>
        /// AbsoluteBoundaryPolygon is copied into the ring constructor when that constructor is
        /// created. It must therefore be set before the first Construct call, because later
        /// assignments do not reach the cached constructor.
        /// </summary>
        protected override ThiessenBoundaryRingConstructor CreateRingConstructor() {
            return new ThiessenBoundaryRingConstructorWithAbsoluteEdges() {
                AbsoluteBoundaryPolygon = AbsoluteBoundaryPolygon
            };
        }
    }

}
