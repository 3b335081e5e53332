using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Path of alternating nodes and links, node 0 - link 0 - node 1 - ... ; a non-empty path keeps
    /// one node more than links, e.g. 3 links and 4 nodes.
    /// </summary>
    public class LaengsschnittPfad
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public LaengsschnittPfad()
        {
            kantenliste = new List<string>();
            knotenliste = new List<string>();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            if (!Empty)
            {
                StringBuilder sb = new StringBuilder();

                // Link i joins node i and node i+1, so the loop writes each node with its outgoing
                // link and the last node follows alone, e.g. "(A)-k1-(B)-k2-(C)".
                for (int i = 0; i < CountLinks; i++)
                {
                    sb.Append("(");
                    sb.Append(Knotenliste[i]);
                    sb.Append(")-");
                    sb.Append(Kantenliste[i]);
                    sb.Append("-");
                }

                sb.Append("(");
                // Index CountLinks is the last node only while the node list holds one entry more
                // than the link list.
                sb.Append(Knotenliste[CountLinks]);
                sb.Append(")");

                return sb.ToString();
            }
            else
                return "-";
        }

        #endregion

        #region Public properties

        /// <summary>
        /// List of all links belonging to this path
        /// </summary>
        public List<string> Kantenliste { get => kantenliste; set => kantenliste = value; }

        /// <summary>
        /// List of all nodes belonging to this path
        /// </summary>
        public List<string> Knotenliste { get => knotenliste; set => knotenliste = value; }

        /// <summary>
        /// Gets a value that is true, if this object does not contain a valid path
        /// </summary>
        public bool Empty
        {
            // Empty needs both lists empty; a path with nodes but no links is not Empty and makes
            // FirstNode and ToString index past the link list.
            get { return Kantenliste.Count == 0 && Knotenliste.Count == 0; }
        }

        /// <summary>
        /// Gets the first node of this path
        /// </summary>
        public string FirstNode
        {
            // Throws on an empty path; check Empty first.
            get { return Knotenliste[0]; }
        }

        /// <summary>
        /// Gets the last node of this path
        /// </summary>
        public string LastNode
        {
            // Depends on the nodes-equals-links-plus-one rule; on an empty path the index 0
            // throws.
            get { return Knotenliste[CountLinks]; }
        }

        #endregion

        #region Private members

        private List<string> kantenliste;
        private List<string> knotenliste;

        #endregion

        #region Operations

        /// <summary>
        /// Reverses the order of all links in this path
        /// </summary>
        public void ReverseLinks()
        {
            Kantenliste.Reverse();
            Knotenliste.Reverse();
        }

        /// <summary>
        /// Removes all links 
        /// </summary>
        public void RemoveAllLinks()
        {
            Kantenliste.Clear();
            Knotenliste.Clear();
        }

        /// <summary>
        /// Removes the first or last link from the list of links
        /// </summary>
        /// <param name="first">if true, the first link is removed, otherwise the last link is removed</param>
        /// <returns>true, if link was removed</returns>
        public bool RemoveLink(bool first)
        {
            bool bres = false;

            if (!Empty)
            {
                bres = true;

                // A single link cannot lose one end and stay a valid path, so the whole path is
                // cleared, dropping both nodes.
                if (CountLinks == 1)
                {
                    Kantenliste.Clear();
                    Knotenliste.Clear();
                }
                else if (first)
                {
                    Kantenliste.RemoveAt(0);
                    Knotenliste.RemoveAt(0);
                }
                else
                {
                    // The node goes first while CountLinks is still the old count, so CountLinks
                    // is the last node index and CountLinks - 1 the last link index; swapping the
                    // two lines would remove the wrong link.
                    Knotenliste.RemoveAt(CountLinks);
                    Kantenliste.RemoveAt(CountLinks - 1);
                }
            }

            return bres;
        }

        /// <summary>
        /// Adds the first link to an empty LaengsschnittPfad-Object
        /// </summary>
        /// <param name="knotenFrom">a node</param>
        /// <param name="kante">a link</param>
        /// <param name="knotenTo">a node</param>
        public void AddFirstLink(string knotenFrom, string kante, string knotenTo)
        {
            // Call only on an empty path; on a non-empty one the added nodes break the alternating
            // order.
            Knotenliste.Add(knotenFrom);
            Kantenliste.Add(kante);
            Knotenliste.Add(knotenTo);
        }

        /// <summary>
        /// Adds a new link and node to the list, specifies at the first or last position
        /// </summary>
        /// <param name="first">if true, the node and link are inserted at the first position</param>
        /// <param name="knoten">the node id</param>
        /// <param name="kante">the link id</param>
        public void AddLink(bool first, string knoten, string kante)
        {
            // Inserting at the front puts the new node ahead of the old first node, the new link
            // joining them; the path must already hold at least one node.
            if (first)
            {
                Knotenliste.Insert(0, knoten);
                Kantenliste.Insert(0, kante);
            }
            else
            {
                Knotenliste.Add(knoten);
                Kantenliste.Add(kante);
            }
        }

        /// <summary>
        /// Gets the first or last link and its outer node from the path
        /// </summary>
        /// <param name="first">if true the tail will be at the first position</param>
        /// <param name="knoten">the node id</param>
        /// <param name="kante">the link id</param>
        /// <returns>true, if the link and node could be queried</returns>
        public bool GetTail(bool first, ref string knoten, ref string kante)
        {
            bool bres = false;

            if (first)
            {
                string knotenTo = "";

                // The outer node at the front is node 0, returned as knotenFrom; the inner end is
                // discarded.
                bres = GetLink(0, ref knoten, ref kante, ref knotenTo);
            }
            else
            {
                string knotenFrom = "";

                // On an empty path CountLinks - 1 is -1, which GetLink rejects only through its
                // Empty check, so false is returned and the refs stay as they were.
                bres = GetLink(CountLinks - 1, ref knotenFrom, ref kante, ref knoten);
            }

            return bres;
        }

        /// <summary>
        /// Gets the link from the path and its connected nodes
        /// </summary>
        /// <param name="index">index in the list of links</param>
        /// <param name="knotenFrom">the first node of the link</param>
        /// <param name="kante">the id of the link</param>
        /// <param name="knotenTo">the second node of the link</param>
        /// <returns>true, if the link could be queried</returns>
        public bool GetLink(int index, ref string knotenFrom, ref string kante, ref string knotenTo)
        {
            bool bres = false;

            // Negative indices are not rejected here and throw inside the list indexer.
            if (!Empty && index < CountLinks)
            {
                bres = true;

                knotenFrom = Knotenliste[index];
                kante = Kantenliste[index];
                knotenTo = Knotenliste[index + 1];
            }

            return bres;
        }

        /// <summary>
        /// Calls pread for all links or nodes of the path to check their validity
        /// </summary>
        /// <param name="kanten">if true, all links are taked into account, otherwise all nodes</param>
        /// <param name="pread">the function to be called</param>
        /// <param name="message">an error message, if not valid</param>
        /// <returns>true, if function call returns true for all links or nodes</returns>
        public bool CheckParts(bool kanten, Func<string, bool> pread, ref string message)
        {
            // Every entry is checked even after a failure so the message lists all invalid ids,
            // comma separated, e.g. "k2, k5".
            bool bres = true;
            StringBuilder sb = new StringBuilder();

            var liste = kanten ? Kantenliste : Knotenliste;

            foreach (string sid in liste)
            {
                if (!pread(sid))
                {
                    if (bres)
                        bres = false;
                    else
                        sb.Append(", ");

                    sb.Append(sid);
                }
            }

            // message is left untouched when all entries pass.
            if (!bres)
                message = sb.ToString();

            return bres;
        }

        /// <summary>
        /// Gets the number of links in this path
        /// </summary>
        public int CountLinks
        {
            get { return Kantenliste.Count; }
        }

        /// <summary>
        /// Gets a value that is true, if the existing path has a valid structure
        /// </summary>
        private bool Valid
        {
            // Structure rule: empty, or exactly one node more than links.
            get { return Empty || Kantenliste.Count + 1 == Knotenliste.Count; }
        }

        #endregion
    }
}
