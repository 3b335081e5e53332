/*
 * Holds elements in a list and searches it linearly for the element closest to a point, with point
 * elements within a small fixed distance ending the search early. GetNearestElementToPoint
 * compares points and segments on equal terms, while NextElement prefers points that lie within a
 * caller-given threshold over segments. RemoveElement unlinks an element through Clear before
 * taking it out of the list. HasElementCoveringBoth checks whether some segment passes near two
 * given points.
 */
using System.Collections.Generic;

namespace Thiessen.Core.Linear.AddAlgorithm
{
    internal class ElementList : List<Element>
    {
        /// <summary>
        /// A point element nearer than this value (about 0.001) is treated as matching the query
        /// point, and both searches stop at it.
        /// </summary>
        public const double MINIMAL_POINT_PROXIMITY_DISTANCE = 0.00100000000000004;

        /// <summary>
        /// Default capacity is 50; the int constructor lets callers choose another.
        /// </summary>
        public ElementList() : base(50)
        {
        }

        public ElementList(int i) : base(i)
        {
        }

        public void RemoveElement(Element celement)
        {
            // Clear runs first so linked elements drop their references to the removed one.
            celement.Clear();
            Remove(celement);
        }

        public Element GetNearestElementToPoint(Point2D point2d)
        {
            if (Count == 0)
            {
                return null;
            }
            // The first element sets the starting distance, and later ones replace it only when
            // strictly closer, so the earlier element wins a tie. An empty list returns null
            // above.
            double nearestDistance = 0d;
            bool continueSearch = true;
            Element nearest = null;
            bool isFirst = true;
            foreach (Element element in this)
            {
                if (!continueSearch)
                {
                    break;
                }
                if (isFirst)
                {
                    nearest = element;
                    if (element.IsPoint())
                    {
                        nearestDistance = ThiessenUtils.Distance(point2d, element.Points[0]);
                    }
                    else
                    {
                        nearestDistance = ThiessenUtils.Distance(point2d, element.Points[0], element.Points[1]);
                    }
                    isFirst = false;
                }
                else
                {
                    double distance;
                    if (element.IsPoint())
                    {
                        distance = ThiessenUtils.Distance(point2d, element.Points[0]);
                    }
                    else
                    {
                        distance = ThiessenUtils.Distance(point2d, element.Points[0], element.Points[1]);
                    }
                    // A later point within MINIMAL_POINT_PROXIMITY_DISTANCE is taken and ends the
                    // loop on the next pass. The first element is never checked against this
                    // distance, so with a first point at 0.0005 and a second at 0.0009, the second
                    // is returned.
                    if (element.IsPoint() && distance < MINIMAL_POINT_PROXIMITY_DISTANCE)
                    {
                        continueSearch = false;
                        nearestDistance = distance;
                        nearest = element;
                    }
                    else if (distance < nearestDistance)
                    {
                        if (element.IsPoint())
                        {
                            nearest = element;
                            nearestDistance = distance;
                        }
                        else
                        {
                            nearest = element;
                            nearestDistance = distance;
                        }
                    }
                }
            }
            return nearest;
        }

        public Element NextElement(Point2D point2d, double chooseClosestPointThreshold)
        {
            if (Count == 0)
            {
                return null;
            }
            // Segments compete on distance only until a point within chooseClosestPointThreshold
            // has been found; after that, only closer points can replace the result.
            Element result = null;
            bool closePointFound = false;
            double minDistance = double.MaxValue;
            foreach (Element element in this)
            {
                // Null entries are skipped, so a list holding only nulls gives null.
                if (element != null)
                {
                    if (element.IsPoint())
                    {
                        double pointDistance = ThiessenUtils.Distance(point2d, element.Points[0]);
                        if (pointDistance < MINIMAL_POINT_PROXIMITY_DISTANCE)
                        {
                            result = element;
                            break;
                        }
                        if (pointDistance < minDistance)
                        {
                            minDistance = pointDistance;
                            result = element;
                            if (pointDistance < chooseClosestPointThreshold)
                            {
                                closePointFound = true;
                            }
                        }
                        else if (pointDistance < chooseClosestPointThreshold && !closePointFound)
                        {
                            result = element;
                            minDistance = pointDistance;
                            closePointFound = true;
                        }
                    }
                    else if (!closePointFound)
                    {
                        double lineDistance = ThiessenUtils.Distance(point2d, element.Points[0], element.Points[1]);
                        if (lineDistance < minDistance)
                        {
                            minDistance = lineDistance;
                            result = element;
                        }
                    }
                }
            }
            return result;
        }

        private bool HasElementCoveringBoth(Point2D point1, Point2D point2)
        {
            foreach (Element element in this)
            {
                // Both points must lie within ThiessenUtils.Epsilon of the same segment element;
                // point elements are never tested.
                if (!element.IsPoint() && ThiessenUtils.Distance(point2, element.Points[0], element.Points[1]) <= ThiessenUtils.Epsilon && ThiessenUtils.Distance(point1, element.Points[0], element.Points[1]) <= ThiessenUtils.Epsilon)
                {
                    return true;
                }
            }
            return false;
        }

        public bool HasElementCoveringBoth(Element celement, Element celement1)
        {
            // Compares the first point of each element, so for segment elements only their start
            // points are tested.
            return HasElementCoveringBoth(celement.Points[0], celement1.Points[0]);
        }
    }
}
