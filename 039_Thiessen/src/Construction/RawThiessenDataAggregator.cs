/*
 * Turns raw polygon data for one sub-boundary into resultant polygons and hands each batch to a
 * polygon-collection aggregator for merging. Predefined items supply their polygon directly. Node
 * items are built into one or more polygons within the sub-boundary polygon and then joined into
 * one shape. Items that yield null or an empty shape are dropped. Tolerance and reset calls are
 * forwarded to the aggregator, and each public method first requires both collaborators to be set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Thiessen.CommonCore.Components;
using Thiessen.Construction.Components;
using Thiessen.CoreGeometry;

namespace Thiessen.Construction
{
    public class RawThiessenDataAggregator : IRawThiessenDataAggregator
    {
        public IThiessenPolygonCollectionAggregator PolygonCollectionAggregator { get; set; }

        public PolygonCollectionConstructor PolygonCollectionConstructor { get; set; }

        public void SetTolerance(double tolerance)
        {
            Validate();

            PolygonCollectionAggregator.Tolerance = tolerance;
        }

        public void ResetAggregation()
        {
            Validate();

            PolygonCollectionAggregator.Reset();
        }

        /// <summary>
        /// Both collaborators are required even by SetTolerance and ResetAggregation, which use
        /// only the aggregator.
        /// </summary>
        private void Validate()
        {
            if (PolygonCollectionAggregator == null)
            {
                throw new InvalidOperationException("PolygonCollectionAggregator is not initialized");
            }
            if (PolygonCollectionConstructor == null)
            {
                throw new InvalidOperationException("EsriPolygonCollectionConstructor is not initialized");
            }
        }

        public void AppendRawData(IEnumerable<IThiessenResultPolygonRawData> polygonsRawData, IThiessenBoundary subBoundary)
        {
            Validate();

			var swConverting = new Stopwatch();
			swConverting.Start();
			var currentPolygons = ConvertRawDataIntoPolygons(polygonsRawData, subBoundary);
			swConverting.Stop();

			var swMerging = new Stopwatch();
			swMerging.Start();
			PolygonCollectionAggregator.AppendCollection(currentPolygons);
			swMerging.Stop();
        }

        private IThiessenResultPolygonsCollection ConvertRawDataIntoPolygons(IEnumerable<IThiessenResultPolygonRawData> polygonsRawData, IThiessenBoundary subBoundary)
        {
            IThiessenResultPolygonsCollection thiessenPolygonsCollection = new ThiessenResultPolygonsCollection();
            IEnumerable<IThiessenResultPolygonRawData> polygonRawDatas = polygonsRawData;
            foreach (IThiessenResultPolygonRawData polygonRawData in polygonRawDatas)
            {
                IThiessenResultantPolygon thiessenPolygon = ConvertRawDataToResultantPolygon(polygonRawData, subBoundary);
                // A raw item that converts to nothing or to an empty shape is skipped, so the
                // batch may be smaller than the input.
                if ((thiessenPolygon == null) || (thiessenPolygon.IsEmpty))
                {
                    continue;
                }
                thiessenPolygonsCollection.Add(thiessenPolygon);
            }
            return thiessenPolygonsCollection;
        }

        private IThiessenResultantPolygon ConvertRawDataToResultantPolygon(IThiessenResultPolygonRawData rawPolygonData, IThiessenBoundary subBoundary)
        {
            IEnginePolygon shape = ConvertRawDataIntoPolygon(rawPolygonData, subBoundary);
            if (shape == null)
            {
                return null;
            }

            // The raw item's PolygonId becomes the result's id; the aggregator matches pieces from
            // different sub-boundaries by this id.
            return new ThiessenResultantPolygon(rawPolygonData.PolygonId)
            {
                Shape = shape
            };
        }

        private IEnginePolygon ConvertRawDataIntoPolygon(IThiessenResultPolygonRawData rawPolygonData, IThiessenBoundary subBoundary)
        {
            // Predefined data is tested first, so an item implementing both interfaces is treated
            // as predefined.
            if (rawPolygonData is IThiessenResultPredefinedPolygonRawData)
            {
                return ((IThiessenResultPredefinedPolygonRawData)rawPolygonData).Polygon;
            }

            if (rawPolygonData is IThiessenResultPolygonNodesRawData)
            {
                return ConvertNodesRawDataIntoPolygon((IThiessenResultPolygonNodesRawData)rawPolygonData, subBoundary);
            }

            // Any other raw-data type is rejected with the parameter name.
            throw new ArgumentOutOfRangeException("rawPolygonData");
        }

        private IEnginePolygon ConvertNodesRawDataIntoPolygon(IThiessenResultPolygonNodesRawData rawPolygonData, IThiessenBoundary subBoundary)
        {
            return JoinPolygonsByConnectionPoints(CreateEsriPolygonsByPoints(rawPolygonData, subBoundary));
        }

        private IEnumerable<IEnginePolygon> CreateEsriPolygonsByPoints(IThiessenResultPolygonNodesRawData rawPolygonData, IThiessenBoundary boundary)
        {
            // The polygon id is passed as a culture-independent string, and the sub-boundary
            // polygon is passed alongside the nodes.
            return PolygonCollectionConstructor.CreatePolygonByPoints(rawPolygonData.Nodes, boundary.BoundaryAsPolygon, rawPolygonData.PolygonId.ToString(CultureInfo.InvariantCulture));
        }

        private static IEnginePolygon JoinPolygonsByConnectionPoints(IEnumerable<IEnginePolygon> polygons)
        {
            // The null seed makes the first polygon the accumulator, and each later one is
            // appended into it. For pieces A, B, C the result is A with B and then C appended, so
            // A itself is modified. An empty sequence yields null, which ends up skipped by
            // ConvertRawDataIntoPolygons.
            return polygons.Aggregate((IEnginePolygon)null, (p1, p2) =>
                                                        {
                                                            if (p1 == null)
                                                            {
                                                                return p2;
                                                            }
                                                            p1.AppendPolygon(p2);

                                                            return p1;
                                                        });
        }
    }
}
