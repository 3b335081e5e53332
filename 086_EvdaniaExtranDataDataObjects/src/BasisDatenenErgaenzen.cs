/*
 * Adapts the network's edge and node data objects to the link and node interfaces used by the
 * network view, so the view can walk the graph from node to link to node. Each wrapper holds one
 * underlying object and builds fresh wrappers on every property read. Because of that, equality
 * must be checked with IsLinkEqual or IsNodeEqual, which compare the wrapped objects rather than
 * the wrappers.
 */
namespace Evdania.Extran.Data.DataObjects
{
    using Evdania.Basestructures;
    using Evdania.Gui.Controls;
    using System.Collections.Generic;

    public class NetzansichtLSLink : IEvdaniaNetzansichtLSLink
    {

        private KanteDO kante;

        public NetzansichtLSLink(KanteDO kante)
        {
            this.kante = kante;
        }

        public string Name => kante.Name;

        public IEvdaniaNetzansichtLSNode FromEvdaniaNode
        {
            get
            {
                // The upper manhole becomes the link's start node and the lower one its end node;
                // each read creates a new wrapper.
                return new NetzansichtLSNode(kante.SchachtObenRef);
            }
        }

        public IEvdaniaNetzansichtLSNode ToEvdaniaNode
        {
            get
            {
                return new NetzansichtLSNode(kante.SchachtUntenRef);
            }
        }

        public bool IstRohr
        {
            get
            {
                return kante is RohrDO;
            }
        }
        public bool IsLinkEqual(IEvdaniaNetzansichtLSLink otherLink)
        {
            if (otherLink == null) return false;
            // Equality compares the wrapped edge by reference, so two wrappers built from the same
            // edge count as equal.
            return (otherLink as NetzansichtLSLink).kante == this.kante;
        }
    }

    public class NetzansichtLSNode : IEvdaniaNetzansichtLSNode
    {
        private KnotenDO knoten;

        public NetzansichtLSNode(KnotenDO knoten)
        {
            this.knoten = knoten;
        }

        public List<IEvdaniaNetzansichtLSLink> ListIthwLinks
        {
            get
            {
                List<IEvdaniaNetzansichtLSLink> listLinks = new List<IEvdaniaNetzansichtLSLink>();
                // Builds a new list from the node's edges on each read, so changing the returned
                // list does not change the node.
                foreach (KanteDO item in knoten.GetKanten())
                {
                    listLinks.Add(new NetzansichtLSLink(item));
                }
                return listLinks;
            }
        }

        /// <summary>
        /// Returns null when no node is wrapped, e.g. for an edge whose manhole reference is null.
        /// </summary>
        public string Name => knoten?.Name;

        public bool IsNodeEqual(IEvdaniaNetzansichtLSNode otherNode)
        {
            if (otherNode == null) return false;
            return (otherNode as NetzansichtLSNode).knoten == this.knoten;
        }
    }
}
