/*
 * Represents an input site that is either a point (Position is a Point2D) or a segment (Position
 * is a Line2D) joining the two point sites held in EndSite. Each point site counts how many
 * segments end at it. Each site also keeps a starting Edge and Node in a graph, and
 * CheckIfSiteIsEmpty and EndTemporary walk the cycle of edges around the site from there.
 * Temporary changes save the earlier branch in SaveEdge and SaveNode, so that SetzeZeigerZurueck
 * can restore it and LockTemporary can commit it. Constructors that receive an Element register
 * the site with it and take its group index, and a static counter numbers every site created.
 */
using System.Collections.Generic;

namespace Thiessen.Core.Linear.AddAlgorithm;

internal class Site
{

    /// <summary>
    /// Shared by all sites: each constructor increments it and then copies it into Id, so the first
    /// site created from a counter of 0 gets Id 1.
    /// </summary>
    public static int SITE_ID_COUNTER;

    public int Id { get; set; }
    public Element Archetype { get; set; }
    public int GroupIndex { get; set; }
    /// <summary>
    /// Holds a Point2D for point sites, a Line2D for line sites, and null after Clear; the kind
    /// tests below look only at this runtime type.
    /// </summary>
    public object Position { get; set; }

    /// <summary>
    /// Holds the two point sites a line site runs between; both stay null for point sites.
    /// </summary>
    public Site[] EndSite { get; set; }
    /// <summary>
    /// Counts the line sites that currently use this site as an endpoint: the line constructors and
    /// ReplaceEndSites raise it, and Clear on a line lowers it.
    /// </summary>
    private int SegmentCount { get; set; }

    public Edge Edge { get; set; }
    private Node Node { get; set; }

    //Für temporäre Site
    private Node SaveNode { get; set; }
    private Edge SaveEdge { get; set; }
    private bool IsEmpty { get; set; }
    private bool IsLocked { get; set; }
    private bool IsTemporary { get; set; }


    public Site()
    {
        this.Archetype = null;
        this.GroupIndex = 0;
        this.EndSite = new Site[2];
        this.Archetype = null;
        this.GroupIndex = 0;
        this.Position = new Point2D(0.0, 0.0);
        this.EndSite[0] = null;
        this.EndSite[1] = null;
        this.SegmentCount = 0;
        this.IsEmpty = true;
        this.IsLocked = false;
        this.IsTemporary = false;
        this.Edge = null;
        this.Node = null;
        this.SaveEdge = null;
        this.SaveNode = null;

        SITE_ID_COUNTER++;
        Id = SITE_ID_COUNTER;
    }

    /// <summary>
    /// Builds a point site. A non-null element becomes the archetype, supplies the group index and
    /// gets this site added to it.
    /// </summary>
    public Site(Element celement, Point2D point2D)
    {
        this.Archetype = null;
        this.GroupIndex = 0;
        this.EndSite = new Site[2];
        if (celement != null)
        {
            this.Archetype = celement;
            this.GroupIndex = celement.Gruppenindex();
        }
        this.Position = point2D;
        this.EndSite[0] = null;
        this.EndSite[1] = null;
        this.SegmentCount = 0;
        this.IsEmpty = true;
        this.IsLocked = false;
        this.IsTemporary = false;
        this.Edge = null;
        this.Node = null;
        this.SaveEdge = null;
        this.SaveNode = null;

        if (celement != null) celement.AddSite(this);

        SITE_ID_COUNTER++;
        Id = SITE_ID_COUNTER;
    }

    /// <summary>
    /// Works like the point constructor above, except that flag can mark the site temporary from
    /// the start.
    /// </summary>
    public Site(Element celement, Point2D point2D, bool flag)
    {

        this.Archetype = null;
        this.GroupIndex = 0;
        this.EndSite = new Site[2];
        if (celement != null)
        {
            this.Archetype = celement;
            this.GroupIndex = celement.Gruppenindex();
        }
        this.Position = point2D;
        this.EndSite[0] = null;
        this.EndSite[1] = null;
        this.SegmentCount = 0;
        this.IsEmpty = true;
        this.IsLocked = false;
        this.IsTemporary = flag;
        this.Edge = null;
        this.Node = null;
        this.SaveEdge = null;
        this.SaveNode = null;

        if (celement != null) celement.AddSite(this);

        SITE_ID_COUNTER++;
        Id = SITE_ID_COUNTER;
    }

    /// <summary>
    /// Builds a line site between two existing sites. Both positions are cast to Point2D, so both
    /// must be point sites, and each one's SegmentCount rises by one.
    /// </summary>
    public Site(Element celement, Site csite, Site csite1)
    {

        this.Archetype = null;
        this.GroupIndex = 0;
        this.EndSite = new Site[2];
        if (celement != null)
        {
            this.Archetype = celement;
            this.GroupIndex = celement.Gruppenindex();
        }
        this.Position = new Line2D((Point2D)csite.Position, (Point2D)csite1.Position);
        this.EndSite[0] = csite;
        this.EndSite[1] = csite1;
        this.SegmentCount = 0;
        csite.SegmentCount++;
        csite1.SegmentCount++;
        this.IsLocked = false;
        this.IsTemporary = false;
        this.IsEmpty = true;
        this.Edge = null;
        this.Node = null;
        this.SaveEdge = null;
        this.SaveNode = null;

        if (celement != null) celement.AddSite(this);

        SITE_ID_COUNTER++;
        Id = SITE_ID_COUNTER;
    }

    /// <summary>
    /// Works like the line constructor above, with flag setting the temporary state.
    /// </summary>
    public Site(Element celement, Site csite, Site csite1, bool flag)
    {
        this.Archetype = null;
        this.GroupIndex = 0;
        this.EndSite = new Site[2];
        if (celement != null)
        {
            this.Archetype = celement;
            this.GroupIndex = celement.Gruppenindex();
        }
        this.Position = new Line2D((Point2D)csite.Position, (Point2D)csite1.Position);
        this.EndSite[0] = csite;
        this.EndSite[1] = csite1;
        this.SegmentCount = 0;
        csite.SegmentCount++;
        csite1.SegmentCount++;
        this.IsLocked = false;
        this.IsTemporary = flag;
        this.IsEmpty = true;
        this.Edge = null;
        this.Node = null;
        this.SaveEdge = null;
        this.SaveNode = null;

        if (celement != null) celement.AddSite(this);

        SITE_ID_COUNTER++;
        Id = SITE_ID_COUNTER;
    }

    /// <summary>
    /// Detaches the site completely: it drops its branch and position, gives back one segment count
    /// to each endpoint, and unregisters from the archetype and each of the archetype's component
    /// elements.
    /// </summary>
    public void Clear()
    {
        this.Edge = null;
        this.Node = null;
        this.SaveEdge = null;
        this.SaveNode = null;
        Position = null;
        this.IsEmpty = true;
        this.IsLocked = false;
        SegmentCount = 0;
        if (EndSite[0] != null)
        {
            EndSite[0].SegmentCount = EndSite[0].SegmentCount - 1;
            EndSite[0] = null;
        }
        if (EndSite[1] != null)
        {
            EndSite[1].SegmentCount = EndSite[1].SegmentCount - 1;
            EndSite[1] = null;
        }
        this.GroupIndex = 0;
        if (Archetype != null)
        {
            foreach (var c in Archetype.ComponentElement)
            {
                c.RemoveSite(this);
            }
            Archetype.RemoveSite(this);
            Archetype = null;
        }

    }

    /// <summary>
    /// Builds a snapshot for SetTemporary. It shares the archetype, endpoints and branch
    /// references, but a line position gets its own Line2D, so a later SetLine on the original
    /// leaves the snapshot unchanged. The copy gets a fresh Id, is not added to the archetype, and
    /// its endpoints' counts do not change.
    /// </summary>
    private Site Copy()
    {
        Site csite = new Site
        {
            GroupIndex = GroupIndex,
            Archetype = Archetype
        };
        if (IsPointSite())
        {
            csite.Position = Position;
        }
        else
        {
            csite.Position = new Line2D(((Line2D)Position).Start, ((Line2D)Position).End);
        }
        csite.EndSite[0] = EndSite[0];
        csite.EndSite[1] = EndSite[1];
        csite.SegmentCount = SegmentCount;
        csite.Node = Node;
        csite.Edge = Edge;
        csite.SaveNode = SaveNode;
        csite.SaveEdge = SaveEdge;
        csite.IsEmpty = IsEmpty;
        csite.IsLocked = false;
        csite.IsTemporary = false;
        return csite;
    }

    /// <summary>
    /// Ignores the call unless both edge and node are given, then recomputes IsEmpty by walking
    /// from the new branch.
    /// </summary>
    public void SetBranch(Edge edge, Node node)
    {
        if (edge == null || node == null)
        {
            return;
        }
        Edge = edge;
        Node = node;
        Site.CheckIfSiteIsEmpty(this);
    }

    public void SetBranchTemporary(Edge edge, Node node)
    {
        // Saves the current branch only while nothing is saved yet, so repeated calls keep the
        // earliest branch for SetzeZeigerZurueck. The save happens even when the new edge or node
        // is null.
        if (SaveEdge == null)
        {
            SaveEdge = Edge;
            SaveNode = Node;
        }
        if (edge == null || node == null)
        {
            return;
        }
        Edge = edge;
        Node = node;
        Site.CheckIfSiteIsEmpty(this);
    }

    /// <summary>
    /// Unlike the two-argument form, this sets IsEmpty straight from flag instead of walking the
    /// graph.
    /// </summary>
    public void SetBranch(Edge edge, Node node, bool flag)
    {
        if (edge == null)
        {
            return;
        }
        if (node != null)
        {
            Edge = edge;
            Node = node;
            IsEmpty = flag;
        }
    }

    public void ReplaceEdgesTemporary(Edge ckante, Edge ckante1)
    {
        // Acts only when ckante is the very edge object this site starts from. Only the edge
        // changes; Node stays as it was.
        if ((object)ckante == (object)Edge)
        {
            // Temporary sites already have a snapshot in the copy list, so only permanent sites
            // save their first branch here.
            if (!IsTemporary && SaveEdge == null)
            {
                SaveEdge = Edge;
                SaveNode = Node;
            }
            Edge = ckante1;
        }
    }

    public void SetUnlocked()
    {
        IsLocked = false;
    }

    public void SetLocked()
    {
        IsLocked = true;
    }

    public void ReplaceEndSites(Site csite, Site csite1)
    {
        if (csite == null)
        {
            return;
        }
        // csite1 must be a point site, because its position becomes a line endpoint; this also
        // assumes the current site is a line site.
        if (!csite1.IsPointSite())
        {
            return;
        }
        // Example: for a line A–B with ReplaceEndSites(A, C), the line becomes C–B, A loses one
        // segment count and C gains one. If csite is neither endpoint, nothing changes.
        if ((object)EndSite[0] == (object)csite)
        {
            EndSite[0] = csite1;
            ((Line2D)Position).SetLine((Point2D)csite1.Position, (Point2D)EndSite[1].Position);
            csite.SegmentCount = csite.SegmentCount - 1;
            csite1.SegmentCount = csite1.SegmentCount + 1;
        }
        else if ((object)EndSite[1] == (object)csite)
        {
            EndSite[1] = csite1;
            ((Line2D)Position).SetLine((Point2D)EndSite[0].Position, (Point2D)csite1.Position);
            csite.SegmentCount = csite.SegmentCount - 1;
            csite1.SegmentCount = csite1.SegmentCount + 1;
        }
    }

    public void SetTemporary(List<Site> vector, List<Site> vector1)
    {
        // Acts only on the first call: vector receives a copy of the current state and vector1
        // receives the site itself.
        if (!IsTemporary)
        {
            Site csite = Copy();
            vector.Add(csite);
            vector1.Add(this);
            IsTemporary = true;
        }
    }

    public void SetzeZeigerZurueck()
    {
        // Puts back the branch saved before the temporary changes and clears the saved pair, so a
        // second call does nothing.
        if (SaveEdge != null)
        {
            Edge = SaveEdge;
            Node = SaveNode;
            SaveEdge = null;
            SaveNode = null;
        }
    }

    /// <summary>
    /// Commits the current branch by dropping the saved one and leaving the temporary state.
    /// </summary>
    public void LockTemporary()
    {
        SaveEdge = null;
        SaveNode = null;
        IsTemporary = false;
        IsLocked = false;
    }

    public void SetGroupIndex(Element celement)
    {
        // Only the site's own archetype may refresh its group index; any other element leaves it
        // unchanged.
        if ((object)Archetype != (object)celement)
        {
            return;
        }
        if (GroupIndex != celement.Gruppenindex())
        {
            GroupIndex = celement.Gruppenindex();
        }
    }

    public static void EndTemporary(Site csite, List<Site> vector)
    {
        if (csite == null)
        {
            return;
        }
        // A temporary site is dissolved: starting from its branch, each edge around it drops its
        // reference to the site and each node locks it. The walk moves on by taking the node's
        // next edge and that edge's other node, and it stops once it is back on the starting edge.
        if (csite.IsTemporary)
        {
            Edge ckante1 = csite.Edge;
            Edge ckante2 = csite.Edge;
            Node cknoten1 = csite.Node;
            if (ckante1 != null)
            {
                do
                {
                    ckante2.RemoveSiteReference(csite);
                    cknoten1.LockSiteReference(csite);
                    ckante2 = cknoten1.GetNextEdge(ckante2);
                    cknoten1 = ckante2.GetOppositeNode(cknoten1);
                }
                while ((object)ckante2 != (object)ckante1);
            }
            // Clear also sets Archetype to null, so the re-registration at the end of this method
            // happens only on the restoring path.
            vector.Remove(csite);
            csite.Clear();
        }
        else
        {
            // A permanent site is restored: its saved branch comes back, each endpoint gains one
            // segment count, and the same cycle walk adds the site's references back to every edge
            // and node. The walk has no null check, so Edge and Node must be set.
            csite.SetzeZeigerZurueck();
            if (csite.EndSite[0] != null)
            {
                csite.EndSite[0].SegmentCount = csite.EndSite[0].SegmentCount + 1;
            }
            if (csite.EndSite[1] != null)
            {
                csite.EndSite[1].SegmentCount = csite.EndSite[1].SegmentCount + 1;
            }
            Edge ckante3 = csite.Edge;
            Edge ckante4 = csite.Edge;
            Node cknoten2 = csite.Node;
            do
            {
                ckante4.AddSiteReference(csite);
                cknoten2.SetSiteReference(csite);
                ckante4 = cknoten2.GetNextEdge(ckante4);
                cknoten2 = ckante4.GetOppositeNode(cknoten2);
            }
            while ((object)ckante4 != (object)ckante3);
            CheckIfSiteIsEmpty(csite);
            vector.Add(csite);
        }
        if (csite.Archetype != null)
        {
            csite.Archetype.AddSite(csite);
        }
    }

    public bool IsPointSite()
    {
        return Position != null && Position is Point2D;
    }

    /// <summary>
    /// A point site that no line uses as an endpoint.
    /// </summary>
    public bool IsFreePoint()
    {
        return SegmentCount == 0 && Position != null && Position is Point2D;
    }

    public bool IsLineSite()
    {
        return Position != null && Position is Line2D;
    }

    public bool GetIsLocked()
    {
        return IsLocked;
    }

    public bool IsEmptySite()
    {
        return IsEmpty;
    }

    public bool IsEndpoint()
    {
        return SegmentCount > 0;
    }

    /// <summary>
    /// Example: a point shared by two segments has a count of 2, which makes it both an endpoint
    /// and a crossing; with a count of 1 it is only an endpoint.
    /// </summary>
    public bool IsCrossing()
    {
        return SegmentCount > 1;
    }

    public bool GetIsTemporary()
    {
        return IsTemporary;
    }

    private int GetSegmentCount()
    {
        return SegmentCount;
    }

    public int GetGroupIndex()
    {
        return GroupIndex;
    }

    public Edge GetEdge()
    {
        return Edge;
    }

    public Node GetEdgeNode()
    {
        return Node;
    }

    /// <summary>
    /// Returns sentinels instead of throwing: -2 when the query point is null, -1 when the site has
    /// no position, and 0 for any other position type. Callers such as SiteList.FindNearestSite
    /// skip negative values.
    /// </summary>
    public double Distance(Point2D point2D)
    {
        if (point2D == null)
        {
            return -2D;
        }
        if (Position == null)
        {
            return -1D;
        }
        if (Position is Point2D)
        {
            return ThiessenUtils.Distance(point2D, Position);
        }
        if (Position is Line2D)
        {
            return ThiessenUtils.Distance(point2D, Position);
        }
        return 0D;
    }

    /// <summary>
    /// Compares object identity only; point sites have no endpoints, so they always return false.
    /// </summary>
    public bool ContainsAsEndSite(Site csite)
    {
        if (IsPointSite())
        {
            return false;
        }
        if (csite == null)
        {
            return false;
        }
        return (object)EndSite[0] == (object)csite || (object)EndSite[1] == (object)csite;
    }

    /// <summary>
    /// Returns null when csite is not one of the two endpoints.
    /// </summary>
    public Site GetOppositeEndSite(Site csite)
    {
        if ((object)csite == (object)EndSite[0])
        {
            return EndSite[1];
        }
        if ((object)csite == (object)EndSite[1])
        {
            return EndSite[0];
        }
        return null;
    }

    /// <summary>
    /// Finds the point site that two sites have in common. For a line and a point, that is the
    /// point if it ends the line. For two lines, it is the first endpoint of the other line that
    /// this line also has. For two points, it is the site only when both are the same object.
    /// Example: segments A–B and B–C share B.
    /// </summary>
    public Site GetSharedSite(Site site)
    {
        if (site == null)
        {
            return null;
        }
        if (IsLineSite())
        {
            if (site.IsPointSite())
            {
                if (ContainsAsEndSite(site))
                {
                    return site;
                }
            }
            else
            {
                if (ContainsAsEndSite(site.EndSite[0]))
                {
                    return site.EndSite[0];
                }
                if (ContainsAsEndSite(site.EndSite[1]))
                {
                    return site.EndSite[1];
                }
            }
        }
        else if (site.IsLineSite())
        {
            if (site.ContainsAsEndSite(this))
            {
                return this;
            }
        }
        else if ((object)site == (object)this)
        {
            return site;
        }
        return null;
    }

    /// <summary>
    /// Starts by assuming the site is empty and leaves it so when no node is set. Walking the cycle
    /// from Node, the site becomes non-empty as soon as any visited node reports a
    /// GetSqrtDistanceToSites above zero.
    /// </summary>
    public static void CheckIfSiteIsEmpty(Site site)
    {
        Edge ckante = site.Edge;
        Edge ckante1 = ckante;
        Node cknoten = site.Node;
        site.IsEmpty = true;
        if (site.Node == null)
        {
            return;
        }

        do
        {
            if (cknoten.GetSqrtDistanceToSites() > 0.0)
            {
                site.IsEmpty = false;
                break;
            }
            ckante1 = cknoten.GetNextEdge(ckante1);
            cknoten = ckante1.GetOppositeNode(cknoten);
            // When the next edge no longer borders this site, the walk jumps back to the start
            // edge, which ends the loop.
            if (!ckante1.ContainsSite(site))
            {
                ckante1 = ckante;
            }
        } while (site.IsEmpty && (object)ckante1 != (object)ckante);
    }

    /// <summary>
    /// Builds a debug line with the id, archetype id, and coordinates or endpoint ids, then the
    /// branch ids and group. A line site needs both endpoints set here.
    /// </summary>
    public static string ToString(Site site)
    {
        string text = "Nr. " + site.Id;
        if (site.Archetype != null)
        {
            text = text + " <" + site.Archetype.Id + ">   ( ";
        }
        else
        {
            text += " <--->   ( ";
        }
        if (site.IsPointSite())
        {
            text = text + ((Point2D)site.Position).GetX() + " , " + ((Point2D)site.Position).GetY() + " )   ,Anzahl Segmente : " + site.GetSegmentCount();
        }
        if (site.IsLineSite())
        {
            text = text + "Endsites : " + site.EndSite[0].Id + "," + site.EndSite[1].Id;
        }
        if (site.Edge == null)
        {
            text += "KANTE ----";
        }
        if (site.Edge != null)
        {
            text = text + " KANTE  " + site.Edge.Id;
        }
        if (site.Node == null)
        {
            text += "KNOTEN ----";
        }
        if (site.Node != null)
        {
            text = text + " KNOTEN  " + site.Node.Id;
        }
        text = text + "   Gruppe  " + site.GroupIndex;
        text += "\n";
        // A second line appears only while a temporary state or a saved branch exists; TEMP marks
        // a temporary site, and dots mark a permanent one that holds a saved branch.
        if (site.IsTemporary || site.SaveEdge != null || site.SaveNode != null)
        {
            text += "~~~~~~ ";
            if (site.IsTemporary)
            {
                text += " TEMP ";
            }
            else
            {
                text += " .... ";
            }
            if (site.SaveEdge != null)
            {
                text = text + " SaveKante : " + site.SaveEdge.Id + " ,";
            }
            else
            {
                text += "\tSaveKante : ---, ";
            }
            if (site.SaveNode != null)
            {
                text = text + " SaveKnoten : " + site.SaveNode.Id + " ,";
            }
            else
            {
                text += "\tSaveKnoten : ---, ";
            }
            text += "\n";
        }
        return text;
    }
}
