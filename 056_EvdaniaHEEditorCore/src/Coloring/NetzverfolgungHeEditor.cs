/*
 * Handles network tracing for the coloring dialog. GetSelectedLink gets the name of the link the
 * user picked, either from the network view owner or from the FrmColoring passed to the
 * constructor. IsLink checks whether a name belongs to a link. GetText receives the traced model
 * objects and keeps only the links. WriteResults turns them into a multi-line summary of areas,
 * residents, inflow, length, profile heights, invert levels, cover heights and volume.
 */
using Evdania.Basestructures;
using Evdania.Coloring;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using System.Collections.Generic;
using System.Linq;
using DotSpatial.Data;
using System;
using System.Text;
using System.Threading.Tasks;

namespace Evdania.HE_Editor.Core.Coloring
{
    internal class NetzverfolgungHeEditor : Netzverfolgung
    {
        /// <summary>
        /// Stays null with the parameterless constructor. In that case the non-IsAcad branch of
        /// GetSelectedLink finds no FrmColoring and returns an empty string without a message.
        /// </summary>
        private System.Windows.Forms.Form _parentForm;

        public NetzverfolgungHeEditor() : base()
        {
        }

        public NetzverfolgungHeEditor(System.Windows.Forms.Form parentForm)
        {
            _parentForm = parentForm;
        }

        public async override Task<string> GetSelectedLink()
        {
            string linkName = "";
            if (EditorManager.Manager.IsAcad)
            {
                ElementDO element = null;

                // CurrentForm wegen Vorbemerkungen korrigieren
                ((IEvdaniaSucheInNetzansicht)EditorManager.Manager.NetzansichtOwner).CurrentForm = _parentForm;
                // The element is fetched only when IsSingleLinkSelected reports true for
                // ElementDO; otherwise element stays null and the user is asked to select an edge.
                if (EditorManager.Manager.NetzansichtOwner.IsSingleLinkSelected<ElementDO>())
                {
                    element = await EditorManager.Manager.NetzansichtOwner.GetSelectedLink() as ElementDO;
                }

                if (element == null)
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.EinfaerbenKanteAuswaehlen);
                    return string.Empty;
                }

                var elementName = element.Name;

                // Only a named KanteDO is accepted. Any other element, or an empty name, shows the
                // prompt and leaves linkName empty.
                if (!string.IsNullOrEmpty(elementName) && element is KanteDO )
                {
                    linkName = elementName;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.EinfaerbenKanteAuswaehlen);
                }
            }
            else
            {
                // Outside IsAcad the selection comes from the coloring form's own network view. If
                // the parent is not an FrmColoring, nothing is shown and an empty string is
                // returned.
                FrmColoring frm = _parentForm as FrmColoring;
                if (frm != null)
                {
                    string selectedLinkName = frm.NetzansichtEinfaerben.GetSelectedNetzansichtLinkName();
                    if (string.IsNullOrEmpty(selectedLinkName))
                    {
                        System.Windows.Forms.MessageBox.Show(Properties.Resources.EinfaerbenKanteAuswaehlen);
                    }
                    else
                    {
                        linkName = selectedLinkName;
                    }
                }
            }

            return linkName;
        }

        public override string GetText(object zuordnung)
        {
            // Anything other than a Dictionary<ModellObjektDO, NamedColoredLayer> gives empty
            // text; only its KanteDO keys are summarised.
            if (!(zuordnung is Dictionary<ModellObjektDO, NamedColoredLayer> mitZuordnung))
                return "";
            var links = new List<KanteDO>();
            foreach (var key in mitZuordnung.Keys)
            {
                if (key is KanteDO)
                {
                    links.Add((KanteDO)key);
                }
            }
            return WriteResults(links);
        }

        /// <summary>
        /// Works in three steps: it collects the shafts at both ends of each link, reads cover
        /// heights and storage volumes from them, then sums over the RohrDO entries. Links of other
        /// types add only their shafts.
        /// </summary>
        private string WriteResults(List<KanteDO> list)
        {
            int einwohner = 0;
            double gesamtflaeche = 0;
            double flaecheBefestigt = 0;
            double flaecheUnbefestigt = 0;
            double flaecheRestflaeche = 0;

            double gesamtlaenge = 0;
            double zufluss = 0;
            int min = int.MaxValue;
            int max = int.MinValue;
            double minS = double.MaxValue;
            double maxS = double.MinValue;
            double minD = double.MaxValue;
            double maxD = double.MinValue;
            double hautaummessStatBauwVolumen = 0;
            double vollFuellungStatBauwVol = 0;

            int anzahlRohre = list.Count;
            double avRohrdurchmesser = 0;

            if (list == null || list.Count == 0)
            {
                return Properties.Resources.EinfaerbenNetzverfolgungKeinTransportelementAusgewählt;
            }

            // Speicherinhalt, Deckelhöhe
            HashSet<KnotenDO> schaechte = new HashSet<KnotenDO>();
            // A HashSet counts a shaft shared by two consecutive links once. For example, links
            // A→B and B→C give shafts A, B and C, so a storage shaft B adds its volume only once.
            list.ForEach(kante =>
            {
                if (((KanteDO)kante).SchachtObenRef != null)
                {
                    schaechte.Add(((KanteDO)kante).SchachtObenRef);
                }

                if (((KanteDO)kante).SchachtUntenRef != null)
                {
                    schaechte.Add(((KanteDO)kante).SchachtUntenRef);
                }
            });

            // Shafts without a cover height map to the opposite sentinel, so they drop out of Min
            // and Max. For example, heights 101.2, none and 99.8 give minD 99.8 and maxD 101.2. If
            // no shaft has a height, the sentinels remain and are printed as "kein Wert".
            minD = schaechte.Min(s => s.GetDeckelhoehe() ?? double.MaxValue);
            maxD = schaechte.Max(s => s.GetDeckelhoehe() ?? double.MinValue);
            hautaummessStatBauwVolumen = schaechte.Sum(s => s is SpeicherbauwerkDO ? ((SpeicherbauwerkDO)s).VolumenVollfuellung ?? 0 : 0);

            foreach (var entry in list)
            {
                if (entry is RohrDO rohr)
                {
                    // Both inflow calculations are called before KonstanterZuflussGesamtLiter is
                    // read and summed.
                    rohr.BerechneKonstantenZufluss();
                    rohr.BerechneKonstantenZuflussTezg();

                    gesamtflaeche += rohr.Gesamtflaeche;
                    gesamtlaenge += rohr.Laenge;
                    zufluss += rohr.KonstanterZuflussGesamtLiter;

                    min = Math.Min(min, (int)rohr.Geometrie1MM);
                    max = Math.Max(max, (int)rohr.Geometrie1MM);

                    minS = Math.Min(minS, rohr.SohlhoeheUntenOr0);
                    minS = Math.Min(minS, rohr.SohlhoeheObenOr0);
                    maxS = Math.Max(maxS, rohr.SohlhoeheUntenOr0);
                    maxS = Math.Max(maxS, rohr.SohlhoeheObenOr0);

                    einwohner += rohr.ListRefs.Count(f => f is FlaecheDO);

                    double bef, unbef, rest;
                    GetFlaechengroessen(rohr, out bef, out unbef, out rest);
                    flaecheBefestigt += bef;
                    flaecheUnbefestigt += unbef;
                    flaecheRestflaeche += rest;

                    // Pipe volume is Querschnitt times Laenge. For example, 0.5 and 100 add 50;
                    // pipes without a cross-section add nothing.
                    if (rohr.Querschnitt != null)
                        vollFuellungStatBauwVol += (double)(rohr.Querschnitt * rohr.Laenge);

                    // avRohrdurchmesser adds up GetEinwohner for each pipe and is the value
                    // printed under EinfaerbenEinwohner, rounded to one decimal.
                    avRohrdurchmesser += GetEinwohner(rohr);
                }
            }
            // If the list held no RohrDO, the untouched sentinels become 0, so the text shows 0
            // instead of extreme values.
            min = min == int.MaxValue ? 0 : min;
            max = max == int.MinValue ? 0 : max;
            minS = minS == double.MaxValue ? 0 : minS;
            maxS = maxS == double.MinValue ? 0 : maxS;

            StringBuilder ret = new StringBuilder();
            // Areas are rounded to 4 decimals, inflow to 8, length and levels to 2, and the final
            // volume, pipes plus storage shafts, to 3.
            ret.AppendLine(String.Format(Properties.Resources.EinfaerbenGesamtflaeche, Math.Round(gesamtflaeche, 4)));
            ret.AppendLine(String.Format(Properties.Resources.EinfaerbenFlaecheIndent + Properties.Resources.EinfaerbenFlaecheBefestigt, Math.Round(flaecheBefestigt, 4)));
            ret.AppendLine(String.Format(Properties.Resources.EinfaerbenFlaecheIndent + Properties.Resources.EinfaerbenFlaecheUnbefestigt, Math.Round(flaecheUnbefestigt, 4)));
            ret.AppendLine(String.Format(Properties.Resources.EinfaerbenFlaecheIndent + Properties.Resources.EinfaerbenFlaecheRest, Math.Round(flaecheRestflaeche, 4)));
            ret.AppendLine();
            ret.AppendLine(String.Format(Properties.Resources.EinfaerbenEinwohner, Math.Round(avRohrdurchmesser, 1)));
            ret.AppendLine(String.Format(Properties.Resources.EinfaerbenSWZufluss, Math.Round(zufluss, 8)));
            ret.AppendLine();
            ret.AppendLine(String.Format(Properties.Resources.EinfaerbenGesamtlaenge, Math.Round(gesamtlaenge, 2)));
            ret.AppendLine(String.Format(Properties.Resources.EinfaerbenProfilhoehe, min, max));
            ret.AppendLine(String.Format(Properties.Resources.EinfaerbenRohrsohle, Math.Round(minS, 2), Math.Round(maxS, 2)));
            var minDStr = "kein Wert";
            if (!minD.Equals(Double.MaxValue) && !minD.Equals(Double.MinValue))
            {
                minDStr = Math.Round(minD, 2).ToString();
            }
            var maxDStr = "kein Wert";
            if (!maxD.Equals(Double.MaxValue) && !maxD.Equals(Double.MinValue))
            {
                maxDStr = Math.Round(maxD, 2).ToString();
            }
            ret.AppendLine(string.Format(Properties.Resources.EinfaerbenDeckelhoehe, minDStr, maxDStr));

            ret.AppendLine();
            ret.AppendLine(String.Format(Properties.Resources.EinfaerbenVolumenInSpeicherschaechtenUndHaltungen, Math.Round(vollFuellungStatBauwVol + hautaummessStatBauwVolumen, 3)));

            return ret.ToString();
        }

        /// <summary>
        /// Bestimmmt die einzelnen Flächengrößen befestigt, unbefestigt und Restfläche
        /// </summary>
        /// <param name="rohr">Das Rohr zu dem die Flächen berechnet werden sollen</param>
        /// <param name="bef">Ausgabewert: befestigt</param>
        /// <param name="unbef">Ausgabewert: unbefestigt</param>
        /// <param name="rest">Ausgabewert: Restfläche</param>
        private void GetFlaechengroessen(RohrDO rohr, out double bef, out double unbef, out double rest)
        {
            // An area missing any of ParametersatzRef, HaltungRef or RegenschreiberRef goes to
            // rest; with all three set, it goes to bef or unbef according to its Typ. For example,
            // areas 2 (no Regenschreiber), 3 (Befestigt) and 5 (Unbefestigt) give rest 2, bef 3
            // and unbef 5. A fully referenced area of another Typ is counted in none of them.
            var flaechen = rohr.ListRefs.Where(elem => elem is FlaecheDO).Cast<FlaecheDO>();
            rest = flaechen.Sum(f => f.ParametersatzRef == null || f.HaltungRef == null || f.RegenschreiberRef == null ? f.Groesse : 0);
            bef = flaechen.Sum(f => f.ParametersatzRef != null && f.HaltungRef != null && f.RegenschreiberRef != null && f.ParametersatzRef.Typ == ETypFlaechenArt.Befestigt ? f.Groesse : 0);
            unbef = flaechen.Sum(f => f.ParametersatzRef != null && f.HaltungRef != null && f.RegenschreiberRef != null && f.ParametersatzRef.Typ == ETypFlaechenArt.Unbefestigt ? f.Groesse : 0);
        }

        /// <summary>
        /// Berechnet die Einwohneranzahl
        /// </summary>
        /// <param name="rohr">Das Rohr zu dem die Einwohneranzahl berechnet werden soll</param>
        /// <returns>Gibt die Einwohneranzahl</returns>
        private double GetEinwohner(RohrDO rohr)
        {
            // Only dischargers with Herkunft Einwohner and a set Einwohner count.
            var refs = rohr.ListRefs.Where(r => r is EinzeleinleiterDO).Cast<EinzeleinleiterDO>();
            // Example: dischargers with Herkunft Einwohner and counts 40 and unset, plus
            // Einwohnerdichte 25 times Einzugsgebiet 2 when TeileinzugsgebietRef is set, give 40 +
            // 50 = 90.
            double einwohner = 0;
            foreach (var r in refs)
            {
                if (r.Herkunft == EHerkunft.Einwohner)
                {
                    if (r.Einwohner != null)
                        einwohner += (double)r.Einwohner;
                }
            }

            if (rohr.TeileinzugsgebietRef != null)
            {
                einwohner += rohr.TeileinzugsgebietRef.Einwohnerdichte * rohr.Einzugsgebiet;
            }

            return einwohner;
        }

        /// <summary>
        /// Prüft, ob der übergebene name ein Link ist
        /// </summary>
        /// <param name="name">Der zu prüfende Name</param>
        /// <returns>Gibt <c>true</c>, wenn der Name zu einem Link gehört, <c>false</c> wenn nicht.</returns>
        public override bool IsLink(string name)
        {
            // True as soon as any entity with that name is a KanteDO; a null or empty lookup
            // result gives false.
            bool ret = false;
            var list = EditorManager.Manager.ExtranSystem.GetByName(name);
            if (list != null && list.Any())
            {
                list.ForEach(ent =>
                {
                    if (ent is KanteDO)
                    {
                        ret = true;
                    }
                });
            }
            return ret;
        }
    }
}
