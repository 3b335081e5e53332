/*
 * Keeps a path as two parallel lists, nodes and the links between them; a complete path has one
 * more node than links, e.g. nodes A,B,C with links x,y. AddFirstLink, AddLink(bool, ...),
 * RemoveLink and ReverseLinks change a node and a link together to keep that shape. AddNode and
 * AddLink(string) change one list each, and the loader calls them in alternation. Changed is
 * raised after the lists are edited.
 */
using System;
using System.Collections.Generic;

namespace Evdania.Viewer.Core.LaengsschnittDefinitions
{
    internal sealed class LaengsschnittPfad
    {
        private readonly List<string> _links = new List<string>();
        private readonly List<string> _nodes = new List<string>();

        internal event EventHandler Changed;

        internal IReadOnlyList<string> Kantenliste
        {
            get { return _links; }
        }

        internal IReadOnlyList<string> Knotenliste
        {
            get { return _nodes; }
        }

        internal bool Empty
        {
            get { return _links.Count == 0 && _nodes.Count == 0; }
        }

        internal string FirstNode
        {
            get { return _nodes[0]; }
        }

        /// <summary>
        /// The last node's index equals the link count: with links x,y it is _nodes[2]. Like
        /// FirstNode, it needs a non-empty path, or the list indexer throws.
        /// </summary>
        internal string LastNode
        {
            get { return _nodes[_links.Count]; }
        }

        /// <summary>
        /// Starts a path from nothing with two nodes and the link between them.
        /// </summary>
        internal void AddFirstLink(string fromNode, string link, string toNode)
        {
            _nodes.Add(fromNode);
            _links.Add(link);
            _nodes.Add(toNode);
            OnChanged();
        }

        internal void AddLink(string link)
        {
            _links.Add(link);
            OnChanged();
        }

        internal void AddNode(string node)
        {
            _nodes.Add(node);
            OnChanged();
        }

        /// <summary>
        /// At the front, node and link are both inserted at index 0, so the new node becomes the
        /// first and the new link joins it to the old first node; at the end, both are appended.
        /// </summary>
        internal void AddLink(bool first, string node, string link)
        {
            if (first)
            {
                _nodes.Insert(0, node);
                _links.Insert(0, link);
            }
            else
            {
                _nodes.Add(node);
                _links.Add(link);
            }
            OnChanged();
        }

        /// <summary>
        /// Returns false on an empty path. Removing the only link also clears both nodes, so no
        /// lone node is left. Removing the last link of A,B,C / x,y drops C at index 2 and y,
        /// leaving A,B / x.
        /// </summary>
        internal bool RemoveLink(bool first)
        {
            if (Empty)
            {
                return false;
            }

            if (_links.Count == 1)
            {
                _links.Clear();
                _nodes.Clear();
            }
            else if (first)
            {
                _links.RemoveAt(0);
                _nodes.RemoveAt(0);
            }
            else
            {
                _nodes.RemoveAt(_links.Count);
                _links.RemoveAt(_links.Count - 1);
            }
            OnChanged();
            return true;
        }

        internal void RemoveAllLinks()
        {
            if (Empty)
            {
                return;
            }

            _links.Clear();
            _nodes.Clear();
            OnChanged();
        }

        /// <summary>
        /// Reversing both lists keeps each link between its two nodes: A,B,C / x,y becomes C,B,A /
        /// y,x.
        /// </summary>
        internal void ReverseLinks()
        {
            _links.Reverse();
            _nodes.Reverse();
            OnChanged();
        }

        /// <summary>
        /// Passes out the end node and its adjacent link at the chosen end through the ref
        /// arguments, which stay unchanged when the path is empty and false is returned.
        /// </summary>
        internal bool GetTail(bool first, ref string node, ref string link)
        {
            if (Empty)
            {
                return false;
            }

            if (first)
            {
                node = _nodes[0];
                link = _links[0];
            }
            else
            {
                node = _nodes[_links.Count];
                link = _links[_links.Count - 1];
            }

            return true;
        }

        private bool IsValid
        {
            get { return Empty || _links.Count + 1 == _nodes.Count; }
        }

        private void OnChanged()
        {
            // The handler is copied to a local first, so a listener removed between the check and
            // the call cannot lead to a call on null.
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
