/*
 * Builds dependency trees of DependencyTreeElementItem nodes over the elements and rules of a
 * Regelinterpreter. Forward trees start at Steuerelement roots and descend through rule
 * conditions, helper elements and computed elements to what a value depends on. Reverse trees
 * start at a given element, or at every Messelement, and climb to everything that uses it, through
 * rule assignments and formulas. Each public method stores the interpreter in _regelinterpreter
 * before the recursive private methods read it. Results are lists of level-0 roots with their
 * descendants hanging off Childs, and GenerateReverseList flattens one reverse tree into a plain
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using evdania.Control.Core.Model;

namespace evdania.Control.Core
{
    public class DependencyTreeElements
    {

        #region Private members

        /// <summary>
        /// Interpreter whose ElementListe and RegelListe the recursion reads; it is overwritten at
        /// the start of every public Generate method.
        /// </summary>
        private Regelinterpreter _regelinterpreter;

        #endregion

        #region Public methods

        /// <summary>
        /// Builds one forward tree per Steuerelement in ElementListe, in list order; a list without
        /// Steuerelemente yields an empty result.
        /// </summary>
        public List<DependencyTreeElementItem> GenerateTree(Regelinterpreter regelinterpreter)
        {
            _regelinterpreter = regelinterpreter;
            var tree = new List<DependencyTreeElementItem>();
            foreach (var element in regelinterpreter.ElementListe.OfType<Steuerelement>())
            {
                var node = new DependencyTreeElementItem() { Element = element, Level = 0 };
                tree.Add(node);
                // Clearing per root lets a helper shared by two Steuerelemente appear fully
                // expanded under each of them.
                _bearbeitetHilfselemente.Clear();
                FindChilds(node);
            }
            return tree;
        }

        /// <summary>
        /// Same as the overload above for a single chosen root; the returned list holds just that
        /// one root.
        /// </summary>
        public List<DependencyTreeElementItem> GenerateTree(Regelinterpreter regelinterpreter, Steuerelement start)
        {
            _regelinterpreter = regelinterpreter;
            var tree = new List<DependencyTreeElementItem>();
            var node = new DependencyTreeElementItem() { Element = start, Level = 0 };
            tree.Add(node);
            _bearbeitetHilfselemente.Clear();
            FindChilds(node);
            return tree;
        }

        /// <summary>
        /// One reverse tree per Messelement, showing what each measurement feeds into. The helper
        /// set is not used by FindReverseChilds, which stops cycles with HatVorfahr instead.
        /// </summary>
        public List<DependencyTreeElementItem> GenerateReverseTree(Regelinterpreter regelinterpreter)
        {
            _regelinterpreter = regelinterpreter;
            var tree = new List<DependencyTreeElementItem>();
            foreach(var element in regelinterpreter.ElementListe.OfType<Messelement>())
            {
                var node = new DependencyTreeElementItem() { Element = element, Level = 0 };
                tree.Add(node);
                FindReverseChilds(node);
            }
            return tree;
        }


        /// <summary>
        /// Collects every element reachable from start in the reverse tree, depth first in
        /// pre-order, without start itself. An element reached along two branches is listed once
        /// per branch: M feeding formulas F1 and F2 that both feed S gives F1, S, F2, S when F1
        /// precedes F2 in ElementListe.
        /// </summary>
        public List<Element> GenerateReverseList(Regelinterpreter regelinterpreter, Element start)
        {
            var resultListe = new List<Element>();
            _regelinterpreter = regelinterpreter;
            var tree = new List<DependencyTreeElementItem>();
            var root = new DependencyTreeElementItem() { Element = start, Level = 0 };
            tree.Add(root);
            FindReverseChilds(root);
            AppendToList(root, resultListe);

            return resultListe;
        }

        /// <summary>
        /// Fills the list with all Element in this tree (Dependency-Tree).
        /// </summary>
        private void AppendToList (DependencyTreeElementItem root, List<Element> liste)
        {
            foreach(var item in root.Childs)
            {
                liste.Add(item.Element);
                AppendToList(item, liste);
            }
        }

        /// <summary>
        /// Reverse tree for one start element of any kind; a kind FindReverseChilds does not expand
        /// gives a single node without children.
        /// </summary>
        public List<DependencyTreeElementItem> GenerateReverseTree(Regelinterpreter regelinterpreter, Element start)
        {
            _regelinterpreter = regelinterpreter;
            var tree = new List<DependencyTreeElementItem>();
            var node = new DependencyTreeElementItem() { Element = start, Level = 0 };
            tree.Add(node);
            FindReverseChilds(node);
            return tree;
        }

        /// <summary>
        /// Helpers already expanded in the tree being built. Cleared before each root, so a
        /// Hilfselement is expanded once in every tree built by the same object.
        /// </summary>
        private readonly HashSet<Hilfselement> _bearbeitetHilfselemente = new HashSet<Hilfselement>();

        #endregion

        #region private methods

        /// <summary>
        /// True when an ancestor of item already holds the same element, compared with ==, so the
        /// path from the root has looped back. Example: A used by B and B used by A gives A → B →
        /// A, and the second A is detected here.
        /// </summary>
        private static bool HatVorfahr(DependencyTreeElementItem item)
        {
            for (var p = item.Parent; p != null; p = p.Parent)
            {
                if (p.Element == item.Element)
                {
                    return true;
                }
            }
            return false;
        }

        private void FindReverseChilds(DependencyTreeElementItem parent)
        {
            // Cycle stop: the repeated node stays in the tree as a leaf but is not expanded.
            if (HatVorfahr(parent))
            {
                return;
            }
            // Only these four kinds are searched for users; any other element ends the branch.
            if (parent.Element.IsA == Element.EIsA.Messelement 
                || parent.Element.IsA == Element.EIsA.Formelelement
                || parent.Element.IsA == Element.EIsA.Standardformelelement
                || parent.Element.IsA == Element.EIsA.Hilfselement)
            {
                // Controlelement finden, die Element als Bedingung haben
                foreach (var regel in _regelinterpreter.RegelListe)
                {
                    // A rule counts as a user when any of its conditions references the element.
                    foreach (var morph in regel.RegelbedingungListe)
                    {
                        if (morph.Element == parent.Element)
                        {
                            foreach (var zuweisung in regel.ZuweisungListe)
                            {
                                // Skips an assignment back to the element itself, so a rule cannot
                                // make the element its own child.
                                if (zuweisung.Element != parent.Element)
                                {
                                    var node = new DependencyTreeElementItem() { Element = zuweisung.Element, Parent = parent, Level = parent.Level + 1 };
                                    // Recurse only when Add reports the node as newly added, so a
                                    // node equal to one already under this parent is not expanded
                                    // twice.
                                    if (parent.Childs.Add(node))
                                    {
                                        FindReverseChilds(node);
                                    }
                                }
                            }
                            // Maximal ein Controlelement einer Bedingung zuweisen. 
                            // Die anderen wären false und deshalb nicht relevant.
                            break;
                        }
                    }
                }

                // Formeln finden, die Element als berechnetes Element haben.
                foreach (var item in _regelinterpreter.ElementListe)
                {
                    // A formula uses the element when its element list contains it; a formula is
                    // never listed under itself.
                    if (item is BerechnetesElementFormel)
                    {
                        if (((BerechnetesElementFormel)item).GetElementListe().FirstOrDefault(e => e.Equals(parent.Element)) != null
                            && !parent.Element.Equals(item))
                        {
                            var node = new DependencyTreeElementItem() { Element = item, Parent = parent, Level = parent.Level + 1 };
                            if (parent.Childs.Add(node))
                            {
                                FindReverseChilds(node);
                            }
                        }
                    }            
                    else
                    {
                        // A standard computed element uses the element when that element is its
                        // source Element.
                        if (item is BerechnetesElementStandard && ((BerechnetesElementStandard)item).Element == parent.Element)
                        {
                            var node = new DependencyTreeElementItem() { Element = item, Parent = parent, Level = parent.Level + 1 };
                            if (parent.Childs.Add(node))
                            {
                                FindReverseChilds(node);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forward expansion: children are what the parent's value depends on. Only a level-0
        /// Steuerelement is expanded through the rules that assign it; a Steuerelement met deeper
        /// falls into the else branch and, being none of the handled kinds, stays a leaf.
        /// </summary>
        private void FindChilds(DependencyTreeElementItem parent)
        {
            if (parent.Level == 0 && parent.Element is Steuerelement steuerelement)
            {
                foreach(var regel in _regelinterpreter.RegelListe)
                {
                    foreach(var zuweisung in regel.ZuweisungListe)
                    {
                        // The first assignment targeting the Steuerelement picks the rule; each of
                        // that rule's conditions becomes a child and is expanded in turn.
                        if (zuweisung.Element == steuerelement)
                        {
                            foreach (var bedingung in regel.RegelbedingungListe)
                            {
                                var node = new DependencyTreeElementItem() { Element = bedingung.Element, Parent = parent, Level = parent.Level + 1 };
                                parent.Childs.Add(node);
                                FindChilds(node);
                            }
                            // Maximal ein Controlelement einer Bedingung zuweisen. 
                            // Die anderen wären false und deshalb nicht relevant.
                            break;
                        }
                    }
                }
            }
            else
            {
                // A Hilfselement is expanded only once per tree. That keeps cycles between
                // helpers from recursing forever.
                if (parent.Element is Hilfselement hilfselement && !_bearbeitetHilfselemente.Contains(hilfselement))
                {
                    // Controlelement finden, dem die Hilfsgröße zugewiesen wird.
                    // Bedingung durchgehen und für jede Bedingung einen Childeintrag machen.
                    foreach (var regel in _regelinterpreter.RegelListe)
                    {
                        foreach (var zuweisung in regel.ZuweisungListe)
                        {
                            if (zuweisung.Element == hilfselement)
                            {
                                foreach (var bedingung in regel.RegelbedingungListe)
                                {
                                    var node = new DependencyTreeElementItem() { Element = bedingung.Element, Parent = parent, Level = parent.Level + 1 };
                                    parent.Childs.Add(node);
                                    // Marked while expanding its first condition and before
                                    // recursing, so a path leading back to this helper finds it in
                                    // the set and stops there.
                                    _bearbeitetHilfselemente.Add(hilfselement);
                                    FindChilds(node);
                                }
                                // Maximal ein Controlelement einer Bedingung zuweisen. 
                                // Die anderen wären false und deshalb nicht relevant.
                                break;
                            }
                        }
                    }

                }
                else
                {
                    // A standard computed element depends on one source element, which becomes its
                    // only child.
                    if (parent.Element is BerechnetesElementStandard standard)
                    {
                        // Berechnetes element als Child hinzufügen.
                        var node = new DependencyTreeElementItem() { Element = standard.Element, Parent = parent, Level = parent.Level + 1 };
                        parent.Childs.Add(node);
                        FindChilds(node);
                    }
                    else
                    {
                        if (parent.Element is BerechnetesElementFormel formel)
                        {
                            // A formula gets one child per element it references, in
                            // GetElementListe order.
                            foreach (var element in formel.GetElementListe())
                            {
                                var node = new DependencyTreeElementItem() { Element = element, Parent = parent, Level = parent.Level + 1 };
                                parent.Childs.Add(node);
                                FindChilds(node);
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
