/*
 * Helpers for longitudinal sections through a network of named nodes and links. A recursive
 * depth-first search collects every path between two nodes, optionally restricted to pipe links,
 * into Netzpfad values whose node and link name lists alternate along the path, and it stops
 * descending once a path reaches MaxAnzahlKantenImPfad links. Other methods work on such lists.
 * One tells whether a path passes a link from its From node to its To node, and one rebuilds an
 * ordered chain from an unordered link list by counting node degrees to find its ends. Two more
 * check a saved section definition against the network view and format the names it cannot find
 * into a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Gui.Controls.Properties;

namespace Evdania.Gui.Controls
{
    public class HelperClassLaengsschnitt
    {
        /// <summary>
        /// Maximum number of links in one path; when a search reaches it, it stops descending and
        /// sets grenzeErreicht.
        /// </summary>
        public static int MaxAnzahlKantenImPfad { get; set; } = 30;

        public static string FileExtension = ".prjcfg";

        /// <summary>
        /// checks all paths between start and end (if only pipes should be used, this has to be set)
        ///     and saves the paths in the list of results
        /// </summary>
        public static bool GetListPaths(IEvdaniaNetzansichtLSNode start, IEvdaniaNetzansichtLSNode ende, bool nurRohre, System.Collections.Generic.List<string> listeKnoten, System.Collections.Generic.List<string> listeKanten, IEvdaniaNetzansichtLSLink prevKante, ref System.Collections.Generic.List<Netzpfad> gefundenePfade, ref bool grenzeErreicht)
        {
            bool result = false;

            // Passing null starts a fresh search; the lists are then shared by reference with
            // every recursive call, which push and pop names on them like a stack so that nodes
            // stay one more than links.
            if (listeKanten == null)
            {
                listeKanten = new System.Collections.Generic.List<string>();
            }

            if (listeKnoten == null)
            {
                listeKnoten = new System.Collections.Generic.List<string>();
            }

            // check if start and end are identical
            if (AreNodesEqual(start, ende))
            {
                return false;
            }
            // A null start or a start without a name cannot be recorded as visited, so the search
            // ends here.
            if (string.IsNullOrEmpty(start?.Name))
            {
                return false;
            }
            // check if the node has already been visited
            if (listeKnoten.Contains(start.Name))
            {
                return false;
            }

            listeKnoten.Add(start.Name);

            try
            {
                // foreach link
                foreach (var link in start.ListIthwLinks)
                {
                    // if the link does not equal the previous link
                    if (!AreLinksEqual(link, prevKante))
                    {
                        IEvdaniaNetzansichtLSNode end2 = null;

                        // check if the start node is the start or end node of the link
                        //      the opposite node is the new end node
                        if (AreNodesEqual(start, link.FromEvdaniaNode))
                        {
                            end2 = link.ToEvdaniaNode;
                        }
                        else if (AreNodesEqual(start, link.ToEvdaniaNode))
                        {
                            end2 = link.FromEvdaniaNode;
                        }

                        // if the new ending node exists an has not yet been visited
                        if (end2 != null && !listeKnoten.Contains(end2.Name))
                        {
                            // if only pipes should be checked for a path and the current link is not a pipe -> continue with next link
                            if (nurRohre && !link.IstRohr)
                            {
                                continue;
                            }
                            // if the current link has already been visited -> abort
                            if (listeKanten.Contains(link.Name))
                            {
                                return false;
                            }

                            listeKanten.Add(link.Name);

                            // end node found
                            if (AreNodesEqual(end2, ende))
                            {
                                // Appending ende completes the path, for example nodes A,B,C with
                                // links AB,BC. The recursive call below with end2 equal to ende
                                // returns false at once, so the backtracking step removes ende and
                                // this link again.
                                listeKnoten.Add(ende.Name);
                                result = true;

                                if (gefundenePfade == null)
                                {
                                    gefundenePfade = new System.Collections.Generic.List<Netzpfad>();
                                }

                                // save the current result
                                System.Collections.Generic.List<string> listCopyKn = new System.Collections.Generic.List<string>(listeKnoten.ToArray());
                                System.Collections.Generic.List<string> listCopyKa = new System.Collections.Generic.List<string>(listeKanten.ToArray());
                                var neuerPfad = new Netzpfad(listCopyKn, listCopyKa);

                                gefundenePfade.Add(neuerPfad);
                            }

                            if (listeKanten.Count < MaxAnzahlKantenImPfad)
                            {
                                result = GetListPaths(end2, ende, nurRohre, listeKnoten, listeKanten, link, ref gefundenePfade, ref grenzeErreicht);
                                if (!result)
                                {
                                    // When the deeper call failed, the node it pushed is still on
                                    // top, which shows as nodes outnumbering links by exactly one;
                                    // it is removed, then this link is popped.
                                    if (listeKnoten.Count == listeKanten.Count + 1)
                                    {
                                        listeKnoten.RemoveAt(listeKnoten.Count - 1);
                                    }
                                    if (listeKanten.Count > 0)
                                    {
                                        listeKanten.RemoveAt(listeKanten.Count - 1);
                                    }
                                }
                            }
                            else
                            {
                                // Entferne die oberste Kante (die sonst zum aktuellen Knoten führen würde)
                                if (listeKanten.Count > 0)
                                {
                                    // Before this pop nodes equal links, or exceed them by one if
                                    // ende was appended just above.
                                    listeKanten.RemoveAt(listeKanten.Count - 1);
                                }
                                // Falls nötig: Entferne ebenfalls den obersten Knoten um Konsistenz zu erhalten
                                if (listeKnoten.Count == listeKanten.Count + 2)
                                {
                                    // After the pop, nodes exceed links by two only when ende was
                                    // appended, so only that node is removed. Start stays, and the
                                    // caller's backtracking removes it when it sees false.
                                    listeKnoten.RemoveAt(listeKnoten.Count - 1);
                                }

                                // Returning here abandons the remaining links of this node as
                                // well.
                                grenzeErreicht = true;
                                return false;
                            }
                        }
                    }
                }
                // end foreach link
            }
            catch (System.Exception ex)
            {
                // Any exception is shown and swallowed, and result is returned as it stood.
                MessageBox.Show(ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Two nulls count as equal and null against non-null does not; otherwise IsLinkEqual
        /// decides.
        /// </summary>
        private static bool AreLinksEqual(IEvdaniaNetzansichtLSLink lsFirstLink, IEvdaniaNetzansichtLSLink lsSecondLink)
        {
            bool result = false;

            if (lsFirstLink == null)
            {
                result = lsSecondLink == null;
            }
            else
            {
                result = lsFirstLink.IsLinkEqual(lsSecondLink);
            }

            return result;
        }

        /// <summary>
        /// Two nulls count as equal and null against non-null does not; otherwise IsNodeEqual
        /// decides.
        /// </summary>
        private static bool AreNodesEqual(IEvdaniaNetzansichtLSNode lsFirstNode, IEvdaniaNetzansichtLSNode lsSecondNode)
        {
            bool result = false;

            if (lsFirstNode == null)
            {
                result = lsSecondNode == null;
            }
            else
            {
                result = lsFirstNode.IsNodeEqual(lsSecondNode);
            }

            return result;
        }

        /// <summary>
        /// Treats the node at the same index as kante in listeKnoten as the node the path leaves
        /// from. For example, with nodes A,B,C and links L1,L2, kante L2 gives B, and the result is
        /// true if L2 starts at B. Lists that do not alternate in that shape return true unchecked.
        /// </summary>
        public static bool TryGetIsKanteMitFliessrichtung(string kante, System.Collections.Generic.List<string> listeKnoten, System.Collections.Generic.List<string> listeKanten, IEvdaniaLaengsschnittNetzansicht netzansicht)
        {
            bool istMitFliessrichtung = true;

            if (listeKanten == null)
            {
                listeKanten = new System.Collections.Generic.List<string>();
            }
            if (listeKnoten == null)
            {
                listeKnoten = new System.Collections.Generic.List<string>();
            }

            if (listeKanten.Count == listeKnoten.Count - 1)
            {
                var link = netzansicht.GetNetzansichtLink(kante);
                int index = listeKanten.IndexOf(kante);

                IEvdaniaNetzansichtLSNode node1 = null;
                if (index >= 0)
                {
                    node1 = netzansicht.GetNetzansichtNode(listeKnoten[index]);
                    _ = netzansicht.GetNetzansichtNode(listeKnoten[index + 1]);
                }

                // This happens when kante is not in the path or the network view cannot resolve
                // the node name.
                if(node1 == null)
                {
                    // this should be impossible
                    return false;
                }

                // there is a problem, if flow direction is along the link from the end node to the start node
                // the end node is the ToNode
                if (AreNodesEqual(node1, link.FromEvdaniaNode))
                {
                    // normal direction
                    istMitFliessrichtung = true;
                }
                else
                {
                    // opposite direction
                    istMitFliessrichtung = false;
                }
            }

            return istMitFliessrichtung;
        }

        /// <summary>
        /// Creates a table name from the database base name by dropping its last five characters, removing blanks and replacing dots with underscores
        /// </summary>
        public static string GetTableNameIntern(string databaseBasename)
        {
            // Requires at least five characters, otherwise the range throws
            // ArgumentOutOfRangeException. For example, "North 1.2.abcde" becomes "North1_2_".
            return databaseBasename[..^5].Replace(" ", "").Replace(".", "_");
        }

        /// <summary>
        /// Counts, for each node name, how many of the given links touch it, which is its degree
        /// within this link set. For example, links A-B and B-C give A:1, B:2, C:1. A link whose
        /// two ends have the same name counts that name twice.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, int> FindNumKnotOccurences(System.Collections.Generic.IEnumerable<string> kanten, IEvdaniaLaengsschnittNetzansicht netzansicht)
        {
            System.Collections.Generic.Dictionary<string, int> result = new System.Collections.Generic.Dictionary<string, int>();
            foreach (string kante in kanten)
            {
                IEvdaniaNetzansichtLSLink aktuelleKante = netzansicht.GetNetzansichtLink(kante);

                if (!result.ContainsKey(aktuelleKante.ToEvdaniaNode.Name))
                {
                    result.Add(aktuelleKante.ToEvdaniaNode.Name, 1);
                }
                else
                {
                    int anzahl = 0;
                    result.TryGetValue(aktuelleKante.ToEvdaniaNode.Name, out anzahl);
                    result.Remove(aktuelleKante.ToEvdaniaNode.Name);
                    result.Add(aktuelleKante.ToEvdaniaNode.Name, anzahl + 1);
                }

                if (!result.ContainsKey(aktuelleKante.FromEvdaniaNode.Name))
                {
                    result.Add(aktuelleKante.FromEvdaniaNode.Name, 1);
                }
                else
                {
                    int anzahl = 0;
                    result.TryGetValue(aktuelleKante.FromEvdaniaNode.Name, out anzahl);
                    result.Remove(aktuelleKante.FromEvdaniaNode.Name);
                    result.Add(aktuelleKante.FromEvdaniaNode.Name, anzahl + 1);
                }
            }

            return result;
        }

        /// <summary>
        /// Saves the Kantenliste in arrangement of the edges
        /// </summary>
        public static Netzpfad TryParseKantenListe(List<string> kanten, IEvdaniaLaengsschnittNetzansicht netzansicht)
        {
            System.Collections.Generic.Dictionary<string, int> anzahlVorkommen = FindNumKnotOccurences(kanten, netzansicht);
            List<string> neuListeKnoten = new System.Collections.Generic.List<string>();
            List<string> neuListeKanten = new System.Collections.Generic.List<string>();

            string startKnoten = "";
            string endKnoten = "";
            foreach (string key in anzahlVorkommen.Keys)
            {
                int wert = 0;
                anzahlVorkommen.TryGetValue(key, out wert);

                // Degree-1 nodes are the ends of a chain; the first one enumerated becomes the
                // start, and the second becomes the end.
                if (wert == 1 && startKnoten == "")
                {
                    startKnoten = key;
                    neuListeKnoten.Add(startKnoten);
                }
                else if (wert == 1 && endKnoten == "")
                {
                    endKnoten = key;
                }
            }

            // there are circular nets
            if (anzahlVorkommen.Values.All(p => p == 2) && String.IsNullOrWhiteSpace(startKnoten) && String.IsNullOrWhiteSpace(endKnoten))
            {
                startKnoten = anzahlVorkommen.Keys.ToArray()[0];
                neuListeKnoten.Add(startKnoten);
                endKnoten = startKnoten;
            }

            // This loop ends once every edge is placed or a pass places none. Edges that are not
            // connected to the chain are left out of the result.
            while (kanten.Count != 0)
            {
                int anzahlKantenVorher = neuListeKanten.Count;
                string letzterKnotenVorher = neuListeKnoten.Last();
                // Each pass walks the remaining links in list order and appends any link touching
                // the current last node. A pass can therefore extend the chain by several links
                // when they appear in path order.
                foreach (string kante in kanten)
                {
                    IEvdaniaNetzansichtLSLink curLink = netzansicht.GetNetzansichtLink(kante);

                    if (curLink.FromEvdaniaNode.Name.Equals(neuListeKnoten.Last()))
                    {
                        // if a node was added
                        neuListeKnoten.Add(curLink.ToEvdaniaNode.Name);

                        // then add the link
                        neuListeKanten.Add(curLink.Name);
                    }
                    else if (curLink.ToEvdaniaNode.Name.Equals(neuListeKnoten.Last()))
                    {
                        // if a node was added
                        neuListeKnoten.Add(curLink.FromEvdaniaNode.Name);

                        // then add the link
                        neuListeKanten.Add(curLink.Name);
                    }
                }

                // there are circular nets
                if (neuListeKnoten.Count == 1 && neuListeKanten.Count == 0)
                {
                    // If not a single link touched the start node, the chain is restarted from
                    // endKnoten for the next pass.
                    neuListeKnoten.Clear();
                    neuListeKnoten.Add(endKnoten);
                }

                // Placed links are removed from the caller's list, so on return kanten holds only
                // the links that were never placed.
                foreach (string eintrag in neuListeKanten)
                {
                    kanten.Remove(eintrag);
                }

                // A pass that added neither a link nor a new last node cannot progress, so the
                // loop stops.
                if (neuListeKanten.Count == anzahlKantenVorher && neuListeKnoten.Last() == letzterKnotenVorher)
                {
                    break;
                }
            }

            return new Netzpfad(neuListeKnoten, neuListeKanten);
        }

        internal static string ValidateLaengsschnittDef(TypLaengsschnitt laengsschnittDef, IEvdaniaLaengsschnittNetzansicht netzansicht)
        {
            List<string> InvalidKnoten = new List<string>();
            List<string> InvalidKanten = new List<string>();

            // A null definition leaves both lists empty, and the resulting message is then empty.
            if (laengsschnittDef != null)
            {
                foreach (string knot in laengsschnittDef.Knotenliste)
                {
                    if (netzansicht.GetNetzansichtNode(knot) == null)
                        InvalidKnoten.Add(knot);
                }

                foreach (string link in laengsschnittDef.Kantenliste)
                {
                    if (netzansicht.GetNetzansichtLink(link) == null)
                        InvalidKanten.Add(link);
                }
            }

            return CreateMessage_InvalidLaengsschnittDef(InvalidKnoten, InvalidKanten, Resources.LS_InvalidNamesInGespeichertemPfad);
        }

        /// <summary>
        /// Returns an empty string when both lists are empty. Otherwise it returns the intro text
        /// followed by one line per non-empty list, each starting with "- ", the Knoten or Kanten
        /// resource label and the names joined by ", ".
        /// </summary>
        public static string CreateMessage_InvalidLaengsschnittDef(List<string> invalidKnoten, List<string> invalidKanten, string einleitenderText)
        {
            string message = "";
            if (invalidKnoten.Count > 0 || invalidKanten.Count > 0)
            {
                var knotenString = new System.Text.StringBuilder();
                foreach (string eintrag in invalidKnoten)
                {
                    if (knotenString.Length > 0)
                    {
                        knotenString.Append(", ");
                    }

                    knotenString.Append(eintrag);
                }
                var kantenString = new System.Text.StringBuilder();
                foreach (string eintrag in invalidKanten)
                {
                    if (kantenString.Length > 0)
                    {
                        kantenString.Append(", ");
                    }

                    kantenString.Append(eintrag);
                }

                var errorMessageFormat = new System.Text.StringBuilder();
                errorMessageFormat.Append(einleitenderText);
                if (knotenString.Length > 0)
                {
                    errorMessageFormat.Append("\n- ");
                    errorMessageFormat.Append(Resources.Knoten);
                    errorMessageFormat.Append(": {0}");
                }
                if (kantenString.Length > 0)
                {
                    errorMessageFormat.Append("\n- ");
                    errorMessageFormat.Append(Resources.Kanten);
                    // string.Format receives only the non-empty lists, so the link line uses {1}
                    // after a node line and {0} when it stands alone.
                    if (knotenString.Length > 0)
                    {
                        errorMessageFormat.Append(": {1}");
                    }
                    else
                    {
                        errorMessageFormat.Append(": {0}");
                    }
                }

                if (knotenString.Length > 0 && kantenString.Length > 0)
                {
                    message = string.Format(errorMessageFormat.ToString(), knotenString.ToString(), kantenString.ToString());
                }
                else if (knotenString.Length > 0)
                {
                    message = string.Format(errorMessageFormat.ToString(), knotenString.ToString());
                }
                else if (kantenString.Length > 0)
                {
                    message = string.Format(errorMessageFormat.ToString(), kantenString.ToString());
                }
            }

            return message;
        }
    }
}
