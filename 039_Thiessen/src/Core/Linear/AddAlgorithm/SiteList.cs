/*
 * Holds a list of sites, with a default starting capacity of 50. It can find the site nearest to a
 * point and can pass a group-index refresh to every entry.
 */
using System.Collections.Generic;

namespace Thiessen.Core.Linear.AddAlgorithm;

internal class SiteList : List<Site>
{
    public SiteList() : base(50)
    {
    }

    public SiteList(int i) : base(i)
    {
    }

    /// <summary>
    /// Returns null when the list is empty or holds only nulls. Otherwise the first non-null site
    /// seeds the result with its own distance, even if that distance is negative.
    /// </summary>
    public Site FindNearestSite(Point2D point)
    {
        if (this.Count == 0)
        {
            return null;
        }
        double nearestDistance = 0.0;
        Site result = null;
        bool isFirst = true;
        foreach (Site site in this)
        {
            if (site == null)
            {
                continue;
            }
            if (isFirst)
            {
                result = site;
                nearestDistance = site.Distance(point);
                isFirst = false;
            }
            double distance = site.Distance(point);
            // A later site replaces the current one only if its distance is non-negative and
            // strictly smaller, and only if it is a point site or the query point lies in its
            // line's stripe. Because the comparison is strict, ties keep the earlier site.
            if (distance >= 0.0 && distance < nearestDistance && (site.IsPointSite() || ThiessenUtils.IsPointInLineStripe(point, (Line2D)site.Position)))
            {
                result = site;
                nearestDistance = distance;
            }
        }
        return result;
    }

    /// <summary>
    /// Passes the element to every site; only sites whose archetype is that element change their
    /// group index.
    /// </summary>
    public void SetGroupIndex(Element element)
    {
        foreach (Site item in this)
        {
            item.SetGroupIndex(element);
        }
    }
}
