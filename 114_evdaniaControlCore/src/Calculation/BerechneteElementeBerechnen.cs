/*
 * Builds one calculator for each formula and standard-formula element of the rule interpreter. It
 * orders them once, in the constructor, and runs them in that order on every call to Berechnen.
 * The order comes from sets produced by DependencyTreeElements.GenerateReverseList: an entry whose
 * set contains another entry's element is moved in front of that entry.
 */
using System.Collections.Generic;
using System.Linq;
using evdania.Control.Core.Model;
using evdania.Control.Core.ScriptEngine;

namespace evdania.Control.Core.Calculation
{
    internal class BerechneteElementeBerechnen
    {
            public List<IFormelBerechnen> FormelListe { get; }

            private readonly Regelinterpreter _regelinterpreter;

            /// <summary>
            /// This is a selection-style reordering. For each position i, a later entry whose set
            /// contains the element at i is swapped into position i, and position i is checked
            /// again.
            /// </summary>
            private void Sortieren()
            {
                var reihenfolge = new List<ElementWithList>();
                foreach (var element in FormelListe)
                {
                    // Each set is computed once and stored with its calculator, so the comparisons
                    // below do not rebuild it. Only entries of type BerechnetesElement are kept in
                    // the set.
                    reihenfolge.Add(new ElementWithList
                    {
                        Element = element,
                        List = new HashSet<BerechnetesElement>(new DependencyTreeElements().GenerateReverseList(_regelinterpreter, element.Element).OfType<BerechnetesElement>())
                    });
                }
                bool geaendert;
                for (var i = 0; i < reihenfolge.Count; i++)
                {
                    // A dependency cycle would keep swapping here, so the swaps per position are bounded.
                    var tausche = 0;
                    // Position i is rescanned after every swap, with at most Count swaps per
                    // position. When that limit is reached, the order so far is kept.
                    do
                    {
                        geaendert = false;
                        for (var k = i + 1; k < reihenfolge.Count; k++)
                        {
                            // Example: with [A, B] where B's set contains A's element, the list
                            // becomes [B, A], and position 0 is rescanned with B in it.
                            if (reihenfolge[k].List.Contains(reihenfolge[i].Element.Element))
                            {
                                (reihenfolge[i], reihenfolge[k]) = (reihenfolge[k], reihenfolge[i]);
                                geaendert = true;
                                break;
                            }
                        }
                    } while (geaendert && ++tausche < reihenfolge.Count);
                }
                // The list is refilled in place, so the getter-only property keeps returning the
                // same instance.
                FormelListe.Clear();
                foreach (var item in reihenfolge)
                {
                    FormelListe.Add(item.Element);
                }
            }

            /// <summary>
            /// Elements of any other kind are skipped. The run order is fixed here once and is not
            /// recomputed later.
            /// </summary>
            public BerechneteElementeBerechnen(Regelinterpreter regelinterpreter, ExpressionHost expressionHost)
            {
                FormelListe = new List<IFormelBerechnen>();
                _regelinterpreter = regelinterpreter;
                foreach (var element in regelinterpreter.ElementListe)
                {
                    switch (element.IsA)
                    {
                        case Element.EIsA.Formelelement:
                            FormelListe.Add(new FreieFormelBerechnen(element as BerechnetesElement, expressionHost));
                            break;
                        case Element.EIsA.Standardformelelement:
                            FormelListe.Add(new StandardFormelBerechnen(element as BerechnetesElement));
                            break;
                    }
                }
                Sortieren();
            }

            public void Berechnen(int durchlauf)
            {
                foreach (var element in FormelListe)
                {
                    element.Berechnen(durchlauf);
                }
            }

            private class ElementWithList
            {
                public IFormelBerechnen Element { get; set; }

                public HashSet<BerechnetesElement> List { get; set; }
            }
        }
}
