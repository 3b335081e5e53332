/*
 * Holds up to three reference points (ReportDataPoint, PreReportDataPoint and PostReportDataPoint)
 * and tests Fortune events, data points and grouped-edge keys against them within a coordinate
 * tolerance. All matching goes through IsEqualWithProximity. The two report methods return early
 * when ReportDataPoint is unset.
 */
using System;
using System.Collections.Generic;

namespace Thiessen.Core.Classic.Fortune
{
    internal class GraphConstructionDebugger
    {
        public FortuneVector ReportDataPoint { get; set; }
        public FortuneVector PreReportDataPoint { get; set; }
        public FortuneVector PostReportDataPoint { get; set; }

        public void LogEdgeIfLiableToReport(FortuneVoronoiEdge edge, string reportPrefix)
        {
            if (ReportDataPoint == null)
                return;
        }

        public void LogEdgesAssociatedWithReportPoint(IDictionary<FortuneVector, IList<FortuneVoronoiEdge>> roundedEdges)
        {

            if (ReportDataPoint == null)
                return;

            foreach (FortuneVector point in roundedEdges.Keys)
            {
                if (IsEqualWithProximity(point, ReportDataPoint))
                {
                    return;
                }
            }
        }

        public void LogEventIfOfInterest(FortuneEvent fortuneEvent)
        {
            IsDataEventOfInterestForDebug(fortuneEvent);
        }

        public void LogNodeToReplaceIfOfInterest(FortuneDataEvent dataEvent, FortuneFrontDataNode nodeToReplace)
        {
            IsDataEventOfInterestForDebug(dataEvent);
        }

        bool IsDataEventOfInterestForDebug(FortuneEvent fortuneEvent)
        {
            // Only a FortuneDataEvent carries a data point; any other event gives null, which
            // never matches.
            FortuneVector dataEventPoint = fortuneEvent is FortuneDataEvent ? ((FortuneDataEvent)fortuneEvent).DataPoint : null;
            return IsDataPointOfInterestForDebug(dataEventPoint);
        }

        bool IsDataPointOfInterestForDebug(FortuneVector dataEventPoint)
        {
            // A null reference point fails inside IsEqualWithProximity, so unset pre and post
            // points never match.
            if ((dataEventPoint != null && IsEqualWithProximity(dataEventPoint, ReportDataPoint)) ||
                (dataEventPoint != null && IsEqualWithProximity(dataEventPoint, PreReportDataPoint)) ||
                (dataEventPoint != null && IsEqualWithProximity(dataEventPoint, PostReportDataPoint)))
                return true;

            return false;
        }


        public void LogPreAndPostPoints()
        {
        }

        public void LogDatNodeSearchStepIfOfInterest(FortuneVector dataPoint, FortuneFrontNode currentNode)
        {
            if (!IsDataPointOfInterestForDebug(dataPoint)) return;
        }

        /// <summary>
        /// Returns false when either side is null. Each coordinate difference is rounded to three
        /// decimals: a difference of 0.0004 rounds to 0 and matches, while 0.0006 rounds to 0.001
        /// and does not.
        /// </summary>
        public static bool IsEqualWithProximity(FortuneVector vector1, FortuneVector vector2)
        {
            if(vector1 == null || vector2 == null)
            {
                return false;
            }

            return Math.Round(vector1.X - vector2.X, 3) == 0 && Math.Round(vector1.Y - vector2.Y, 3) == 0;
        }

    }
}
