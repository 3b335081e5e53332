/*
 * Builds a statistics record of the network model held by an EvdaniaSystem, either for the whole
 * model or only for the members of one named group, and stores it as a result row. CreateFromData
 * first resets every figure, then collects the group's member IDs. It then walks profile edges,
 * single dischargers, areas and outer catchments in that order, adding sums, extremes and weighted
 * means into the properties. Last it fills the object counts and the subnet figures. Each property
 * setter marks the object modified and raises started, changed and finished notifications only
 * when the value really changes, so every += in the loops goes through that path.
 * ExecuteDbCommand, called with the result-output attribute type, binds the figures to a prepared
 * command and executes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Evdania.Extran.Database;


using Evdania.Business.Framework;




using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Datenklasse NetzStatistik enthält alle Daten für die Statistik.
    /// </summary>
    [Serializable]
    [Description("")]
    [ResultOutput("NetzStatistik", true)]
    public class NetzStatistik : EvdaniaObjektDO
    {
        /// <summary>
        /// Map from special-profile name to its usage record. It is replaced by a new dictionary on
        /// every CreateFromData call and holds null until the first call. The edge loop looks
        /// entries up by each edge's special-profile name, so every name used by an edge must also
        /// exist as a SonderprofilDO name.
        /// </summary>
        private Dictionary<string, SonderprofilVerwendung> listSonderprofile;
        
        /// Laufzeitvariable
		public Dictionary<string, SonderprofilVerwendung> Sonderprofile { get { return listSonderprofile; } }


        ///<summary>
        /// Erstellt die Statistik aus den Modelldaten (optional nur für eine Gruppe)</summary>
        public void CreateFromData(EvdaniaSystem extranSystem, string gruppe = null)
        {
            // Group mode needs a non-empty name. It is switched off again below when no group of
            // that name exists, so an unknown name quietly gives whole-model statistics instead of
            // an error.
            bool bGruppe = !string.IsNullOrEmpty(gruppe);
            
            // Member IDs of the chosen group. Every group filter below tests membership with
            // Contains, so lookups cost about the same however large the group is. In whole-model
            // mode the set stays empty and no filter reads it.
            HashSet<int> gruppenElementeIDs = new HashSet<int>();

            if (bGruppe)
            {
                // A null result from the name lookup is the only case that turns group mode back
                // off.
                GruppeDO teilgebiet = extranSystem.GetByName<GruppeDO>(gruppe);
                if (teilgebiet == null)
                    bGruppe = false;
                else
                {
                    // A metagroup is synchronised before its object list is read, so the IDs
                    // gathered below come from its current membership rather than from an older
                    // state.
                    if (teilgebiet.IstMetagruppe)
                    {
                        teilgebiet.SyncMetagruppe();
                    }

                    // Every model object listed for the group gives one ID. Edges, dischargers,
                    // areas, outer catchments and counted elements are then matched against these
                    // IDs.
                    var objekte = teilgebiet.GetModellObjektListe();
                    foreach (var m in objekte)
                    {
                        // Adding to a HashSet ignores an ID that is already there, so an object
                        // listed twice still counts once in the membership test.
                        gruppenElementeIDs.Add(m.Id);
                    }
                }

            }
            //Initialisieren der Statistik
            LaengeKanalnetz = 0.0;
            // Reset here because the edge loop only ever increments it.
            AnzahlHaltungenFlaeche = 0;
            // Reset here and assigned again at the very end as the sum of the three area classes,
            // so nothing in between reads it.
            FlaecheGesamt = 0.0;

            //Flächen werden später zusammengezählt
            FlaecheKategorieEins = 0.0;
            FlaecheKategorieZwei = 0.0;
            FlaecheKategorieDrei = 0.0;
            FlaecheKategorieOhne = 0.0;
            FlaecheUndurchlaessig = 0.0;
            FlaecheDurchlaessig = 0.0;
            FlaecheTeileinzugsgebiete = 0.0;
            FlaecheAussengebiete = 0.0;
            // Collects the areas that fail the drainage test in the area loop.
            FlaecheKeinAbfluss = 0.0;
            // The Max figures start at Double.MinValue and the Min figures at Double.MaxValue, so
            // the first real value replaces both through Math.Max and Math.Min. If no value is
            // ever seen, for example a group with no pipes, these extreme values stay in place and
            // are also what gets stored. With pipe sole heights 101.2 and 99.8, Max goes
            // MinValue→101.2 and Min goes MaxValue→101.2→99.8.
            RohrsohleMax = Double.MinValue;
            RohrsohleMin = Double.MaxValue;
            RohrlaengeMax = Double.MinValue;
            RohrlaengeMin = Double.MaxValue;
            SchachtscheitelMax = Double.MinValue;
            SchachtscheitelMin = Double.MaxValue;
            SchachtsohleMax = Double.MinValue;
            SchachtsohleMin = Double.MaxValue;
            GelaendeMax = Double.MinValue;
            GelaendeMin = Double.MaxValue;
            // Slope extremes use the same sentinel start. Only pipes with a positive length ever
            // update them.
            RohrgefaelleMax = Double.MinValue;
            RohrgefaelleMin = Double.MaxValue;
            // During the edge loop this holds the running sum of slope times length. It becomes a
            // length-weighted mean only after the division following the loops.
            RohrgefaelleMittel = 0.0;
            // The cover-level extremes are fed only by downstream nodes that are SchachtDO, so a
            // network without such nodes keeps the sentinels.
            DeckelhoeheMax = Double.MinValue;
            DeckelhoeheMin = Double.MaxValue;
            // The population is summed as a double in a local variable and written here only once,
            // rounded, after the edge loop.
            EinwohnerGesamt = 0;
            VolumenHaltungen = 0.0;
            // The three dry-weather sums are added to pipe by pipe. The foul-water and
            // infiltration sums need a linked sub-catchment, while the constant inflow does not.
            TWAbflussFremd = 0.0;
            TWAbflussKonstant = 0.0;
            TWAbflussSchmutz = 0.0;
            // The discharger inflow sums are reset before the discharger loop, which adds each
            // discharger's model inflow to one of them depending on its origin.
            SummeEELZuflussDirekt = 0.0;
            SummeEELZuflussSiedlungstyp = 0.0;
            SummeEELZuflussEinwohner = 0.0;
            SummeEELZuflussFrischwasser = 0.0;


            // Neigungsklasse
            NeigungsklasseMin = (int)ENeigungsklasseT.groesser16;
            // Min starts at the groesser16 value and Max at the bis05 value. Each area's class is
            // then compared as a plain integer against them. If no area is included, both keep
            // these starting values.
            NeigungsklasseMax = (int)ENeigungsklasseT.bis05;
            // Reset here. The area-weighted mean is assigned after the area loop.
            NeigungsklasseMittel = 0.0;


            //BaseData
            SummeAgBasis = 0.0;

            //Initialisierung des statistiktemporaeren Parameters fuer Regenschreiber
			var regenschreiber = extranSystem.GetList<RegenschreiberDO>();
			// The recorders get their temporary statistic values set up before any figure is
			// gathered. Group mode passes the member IDs so each recorder can limit itself to the
			// group.
			if (bGruppe)
			{
				// Runs on every recorder in the model, not only on the recorders in the group. The
				// ID set is the only group information handed over.
				regenschreiber.ForEach(r => r.InitGruppenStatistikTemp(gruppenElementeIDs));
			}
			else
			{
				// Whole-model mode uses the variant without IDs.
				regenschreiber.ForEach(r => r.InitStatistikTemp());
			}

			// Per-profile-type tally keyed by the integer value of EProfiltyp. Each entry holds a
			// count and a summed length and is read back into the two output lists after the
			// discharger loop.
			var profilTypVerwendung = new Dictionary<int, MyProfilTypVerwendung>();
			// Creating a new map here discards the previous call's usage figures, so the
			// Sonderprofile property always shows the latest run only.
			listSonderprofile = new Dictionary<string, SonderprofilVerwendung>();
			// One usage record is created per special profile in the model, used or not, so unused
			// profiles still appear with zero usage.
			foreach (SonderprofilDO s in extranSystem.GetEnum<SonderprofilDO>())
			{
				// Dictionary.Add throws an ArgumentException if two special profiles share a name,
				// which would abort the whole statistics run at this point.
				listSonderprofile.Add(s.Name, new SonderprofilVerwendung(s));
			}

			// Distinct removes enum members that share one underlying value. Without it the second
			// Add below would throw because the integer key already exists.
			foreach (EProfiltyp pt in Enum.GetValues(typeof(EProfiltyp)).Cast<EProfiltyp>().Distinct())
			{
				// Every profile type starts at count 0 and length 0.0, so types no edge uses still
				// get a slot in the output lists.
				profilTypVerwendung.Add((int)pt, new MyProfilTypVerwendung((int)pt, 0, 0.0));
			}

			// Runs before the edge loop, which reads Scheitelhoehe on the connected nodes for the
			// crown-level extremes.
			KnotenDO.BerechneScheitelhoehe(extranSystem);
            // IDs of streets referenced by included pipes. Its size becomes the street count in
            // group mode only.
            HashSet<int> verwendeteStrassen = new HashSet<int>();
            // IDs of sub-catchments referenced by included pipes. Its size becomes the
            // sub-catchment count in group mode, and in whole-model mode only until the full count
            // overwrites it.
            HashSet<int> verwendeteTeileinzugsgebiete = new HashSet<int>();
            // Population is summed unrounded here so that rounding happens once on the total, not
            // on every pipe.
            double einwohner = 0.0;
            // Walks every profiled edge in the model. Group filtering happens inside the loop, so
            // the work grows with the whole model even in group mode.
            foreach (KanteProfilDO kep in extranSystem.GetList<KanteProfilDO>())
            {
                // Whole-model mode takes every edge, and group mode takes only the edges whose ID
                // is a member.
                if (!bGruppe || gruppenElementeIDs.Contains(kep.Id))
                {
					// Guards the lookup. Because every enum value was added above, this only skips
					// a profile type whose integer value is not a defined enum member.
					if (profilTypVerwendung.ContainsKey((int)kep.Profiltyp))
					{
						// Read, change and write back. The write-back on the last line of this
						// block keeps the change whether the stored entry is a class or a struct.
						var pt = profilTypVerwendung[(int)kep.Profiltyp];
						pt.profilTypAnzahl++;
						// Every edge of a type counts toward that type's count, but only RohrDO
						// edges add length. A type can therefore show a count with zero length.
						if (kep  is RohrDO)
							pt.profilTypLaenge += (kep as RohrDO).Laenge;
						profilTypVerwendung[(int)kep.Profiltyp] = pt;
					}
					// An edge with a special-profile reference is tallied under the profile's
					// name. A missing name in the map throws a KeyNotFoundException.
					if (kep.SonderprofilbezeichnungRef != null)
					{
						var s = listSonderprofile[kep.Sonderprofilbezeichnung];
						// As with the profile types, every referencing edge is counted, while
						// length and height are taken only from pipes.
						s.Anzahl++;
						if (kep is RohrDO)
						{
							RohrDO rr = kep as RohrDO;
							s.Laenge += rr.Laenge;
							// Passes the pipe's profile height in millimetres.
							// SonderprofilVerwendung decides how repeated heights are kept.
							s.SetHoehe(rr.GetProfilHoeheMM());
						}
					}
					// Everything from here to the end of the edge body applies only to pipes.
					// Other profiled edges have already been counted by profile type and special
					// profile above.
					if (kep is RohrDO)
                    {
                        RohrDO r = kep as RohrDO;
                        // Pipes without a street add nothing. The set keeps each street ID once,
                        // however many pipes share that street.
                        if (r.StrasseRef != null)
                        {
                            if (!verwendeteStrassen.Contains(r.StrasseRef.Id))
                            {
                                verwendeteStrassen.Add(r.StrasseRef.Id);
                            }
                        }
                        // The network length includes every included pipe, including those whose
                        // name starts with "FR.AUS.", which the length and sole extremes below
                        // leave out.
                        LaengeKanalnetz += r.Laenge;
                        // Adds slope weighted by length. Example: pipes of 100 m at 0.01 and 50 m
                        // at 0.004 add 1.0 and 0.2, and the later division by 150 m gives a mean
                        // of 0.008.
                        RohrgefaelleMittel += (r.Gefaelle * r.Laenge);
                        // Pipe length and pipe sole extremes skip pipes whose name starts with
                        // "FR.AUS.". They still count toward network length, slope and volume.
                        if (!r.Name.StartsWith("FR.AUS."))
                        {
                            RohrlaengeMax = Math.Max(RohrlaengeMax, r.Laenge);
                            RohrlaengeMin = Math.Min(RohrlaengeMin, r.Laenge);
                            // The top sole height is used only when the pipe names an upper node.
                            // The Or0 value is what enters the extremes, whatever it falls back
                            // to.
                            if (r.SchachtOben != null)
                            {
                                RohrsohleMax = Math.Max(RohrsohleMax, r.SohlhoeheObenOr0);
                                RohrsohleMin = Math.Min(RohrsohleMin, r.SohlhoeheObenOr0);
                            }
                            // The same rule applies at the lower end. A pipe can feed both of its
                            // sole heights into the same extremes.
                            if (r.SchachtUnten != null)
                            {
                                RohrsohleMax = Math.Max(RohrsohleMax, r.SohlhoeheUntenOr0);
                                RohrsohleMin = Math.Min(RohrsohleMin, r.SohlhoeheUntenOr0);
                            }
                        }

                        // Zero-length pipes are kept out of the slope extremes. They still add
                        // nothing to the weighted mean, because their weight is zero.
                        if (r.Laenge > 0)
                        {
                            RohrgefaelleMax = Math.Max(RohrgefaelleMax, r.Gefaelle);
                            RohrgefaelleMin = Math.Min(RohrgefaelleMin, r.Gefaelle);
                        }

                        // The upper node counts only when it resolves to an object and its name
                        // does not start with "FR.AUS.". This exclusion is separate from the
                        // pipe's own name check above.
                        if (r.SchachtObenRef != null && (!r.SchachtOben.StartsWith("FR.AUS.")))
                        {
                            // A sole height equal to double.MaxValue is treated as unset and left
                            // out, so it cannot push the maximum to MaxValue.
                            if (r.SchachtObenRef.Sohlhoehe != double.MaxValue)
                            {
                                SchachtsohleMax = Math.Max(SchachtsohleMax, r.SchachtObenRef.Sohlhoehe);
                                SchachtsohleMin = Math.Min(SchachtsohleMin, r.SchachtObenRef.Sohlhoehe);
                            }
                            if (r.SchachtObenRef != null)
                            {
                                KnotenDO schachtOben = r.SchachtObenRef;
                                // Ground level uses the same double.MaxValue marker for an unset
                                // value.
                                if (schachtOben.Gelaendehoehe != double.MaxValue)
                                {
                                    GelaendeMax = Math.Max(GelaendeMax, schachtOben.Gelaendehoehe);
                                    GelaendeMin = Math.Min(GelaendeMin, schachtOben.Gelaendehoehe);
                                }
                                // Crown height is nullable here. Both null and Double.MinValue
                                // count as unset, and only a real value enters the extremes.
                                if (schachtOben.Scheitelhoehe != null && schachtOben.Scheitelhoehe != Double.MinValue)
                                {
                                    SchachtscheitelMax = Math.Max(SchachtscheitelMax, schachtOben.Scheitelhoehe.Value);
                                    SchachtscheitelMin = Math.Min(SchachtscheitelMin, schachtOben.Scheitelhoehe.Value);
                                }
                            }
                            // A storage structure at the upper end is also read through its own
                            // Scheitelhoehe and Gelaendehoehe members. A value seen twice leaves
                            // min and max unchanged.
                            if (r.SchachtObenRef is SpeicherbauwerkDO)
                            {
                                SpeicherbauwerkDO sp = r.SchachtObenRef as SpeicherbauwerkDO;
                                if (sp.Scheitelhoehe != null && sp.Scheitelhoehe != Double.MinValue)
                                {
                                    SchachtscheitelMax = Math.Max(SchachtscheitelMax, sp.Scheitelhoehe.Value);
                                    SchachtscheitelMin = Math.Min(SchachtscheitelMin, sp.Scheitelhoehe.Value);
                                }
                                if (sp.Gelaendehoehe != double.MaxValue)
                                {
                                    GelaendeMax = Math.Max(GelaendeMax, sp.Gelaendehoehe);
                                    GelaendeMin = Math.Min(GelaendeMin, sp.Gelaendehoehe);
                                }
                            }
                        }
                        // The lower node is handled like the upper one, with the same "FR.AUS."
                        // exclusion on the node name.
                        if (r.SchachtUntenRef != null && (!r.SchachtUnten.StartsWith("FR.AUS.")))
                        {
                            if (r.SchachtUntenRef.Sohlhoehe != double.MaxValue)
                            {
                                SchachtsohleMax = Math.Max(SchachtsohleMax, r.SchachtUntenRef.Sohlhoehe);
                                SchachtsohleMin = Math.Min(SchachtsohleMin, r.SchachtUntenRef.Sohlhoehe);
                            }
                            if (r.SchachtUntenRef != null)
                            {
                                KnotenDO schachtUnten = r.SchachtUntenRef;
                                if (schachtUnten.Gelaendehoehe != double.MaxValue)
                                {
                                    GelaendeMax = Math.Max(GelaendeMax, schachtUnten.Gelaendehoehe);
                                    GelaendeMin = Math.Min(GelaendeMin, schachtUnten.Gelaendehoehe);
                                }
                                if (schachtUnten.Scheitelhoehe != null && schachtUnten.Scheitelhoehe != Double.MinValue)
                                {
                                    SchachtscheitelMax = Math.Max(SchachtscheitelMax, schachtUnten.Scheitelhoehe.Value);
                                    SchachtscheitelMin = Math.Min(SchachtscheitelMin, schachtUnten.Scheitelhoehe.Value);
                                }
                            }
                            // Cover levels come only from downstream nodes that are SchachtDO,
                            // again skipping the double.MaxValue marker.
                            if (r.SchachtUntenRef is SchachtDO)
                            {
                                SchachtDO s = r.SchachtUntenRef as SchachtDO;
                                if (s.Deckelhoehe != double.MaxValue)
                                {
                                    DeckelhoeheMax = Math.Max(DeckelhoeheMax, s.Deckelhoehe);
                                    DeckelhoeheMin = Math.Min(DeckelhoeheMin, s.Deckelhoehe);
                                }
                            }
                            // At the lower end a storage structure adds only its ground level, not
                            // its crown height.
                            if (r.SchachtUntenRef is SpeicherbauwerkDO)
                            {
                                SpeicherbauwerkDO sp = r.SchachtUntenRef as SpeicherbauwerkDO;
                                if (sp.Gelaendehoehe != double.MaxValue)
                                {
                                    GelaendeMax = Math.Max(GelaendeMax, sp.Gelaendehoehe);
                                    GelaendeMin = Math.Min(GelaendeMin, sp.Gelaendehoehe);
                                }
                            }
                            // Pipes with a connected area are counted here, inside the lower-node
                            // block. A pipe whose lower node is missing or excluded by name is
                            // therefore not counted, whatever its area.
                            if (r.Gesamtflaeche > 0)
                            {
                                AnzahlHaltungenFlaeche++;
                            }
                        }
                        // Volume is full-flow cross-section times length, read from the pipe's
                        // DTO. Example: 0.2 square units over 50 m adds 10 cubic units.
                        if (r.DTO != null && r != null)
                        {
                            VolumenHaltungen += ((IRohrDTO)r.DTO).FlaecheVollfuellung * r.Laenge;
                        }
                        // The constant inflow is added for every included pipe, with or without a
                        // sub-catchment.
                        TWAbflussKonstant += r.KonstanterZufluss;
                        // The sub-catchment area is summed over all included pipes, also over
                        // pipes without a linked sub-catchment.
                        FlaecheTeileinzugsgebiete += r.Einzugsgebiet;
                        if (r.TeileinzugsgebietRef != null)
                        {
                            // Population is area times the sub-catchment's population density.
                            // Example: 2.5 area units at density 40 add 100 inhabitants.
                            einwohner += r.Einzugsgebiet * r.TeileinzugsgebietRef.Einwohnerdichte;
                            // Foul and infiltration flows are the sub-catchment's specific flow
                            // times 1E-3 times the pipe's catchment area. Example: 4.0 × 0.001 ×
                            // 2.5 = 0.01 added to the foul-water sum.
                            TWAbflussSchmutz += r.TeileinzugsgebietRef.Schmutzwasserabfluss * 1E-3 * r.Einzugsgebiet;
                            TWAbflussFremd += r.TeileinzugsgebietRef.Fremdwasserabfluss * 1E-3 * r.Einzugsgebiet;
                            // The sub-catchment is recorded once in the set, however many pipes
                            // link to it.
                            verwendeteTeileinzugsgebiete.Add(r.TeileinzugsgebietRef.Id);
                        }
                    }
                }
            }
            // Math.Round with 0 digits uses banker's rounding by default. Example: 1234.5 becomes
            // 1234 and 1235.5 becomes 1236.
            EinwohnerGesamt = (int)Math.Round(einwohner, 0);
            // Only dischargers attached to a pipe are fetched. Those without a pipe reference add
            // to no inflow sum, even inside the group.
            List<EinzeleinleiterDO> einzeleinleiter = extranSystem.GetList<EinzeleinleiterDO>(el => el.RohrRef != null);
            foreach (EinzeleinleiterDO el in einzeleinleiter)
            {
                // Group mode keeps only dischargers whose own ID is a member. The pipe they attach
                // to may lie outside the group.
                if (!bGruppe || gruppenElementeIDs.Contains(el.Id))
                {
                    // A discharger without a model inflow value is skipped entirely.
                    double? zuflussModell = el.ZuflussModell;
                    if (zuflussModell != null)
                    {
                        // The inflow goes to the sum matching its origin. Any origin not listed
                        // here falls through to default and adds nothing.
                        switch (el.Herkunft)
                        {
                            case EHerkunft.Frischwasserverbrauch:
                                SummeEELZuflussFrischwasser += zuflussModell.Value;
                                break;
                            case EHerkunft.Einwohner:
                                SummeEELZuflussEinwohner += zuflussModell.Value;
                                break;
                            case EHerkunft.Direkt:
                                SummeEELZuflussDirekt += zuflussModell.Value;
                                break;
									default:
										break;
								}
                    }
                }
            }
            // Set from the set of used sub-catchments. The whole-model branch below overwrites it
            // with the count of all sub-catchments in the model.
            AnzahlTeileinzugsgebiete = verwendeteTeileinzugsgebiete.Count;

            // New list objects are assigned on every run. The setters compare references, so each
            // run raises change notifications even when the contents are the same.
            ProfiltypAnzahl = new List<int>();
            ProfiltypLaenge = new List<double>();
            // One entry per profile type is appended, in the dictionary's enumeration order, so
            // both lists line up index by index.
            foreach (var pt in profilTypVerwendung)
            {
                ProfiltypAnzahl.Add(pt.Value.profilTypAnzahl);
                ProfiltypLaenge.Add(pt.Value.profilTypLaenge);
            }

            // Local area total for the slope-class mean. Unlike the FlaecheGesamt property it
            // includes every included area, whatever its type or drainage state.
            double gesamtFlaeche = 0;
            double neigungsklasseSumme = 0.0;
            // Areas are fetched lazily and walked once.
            IEnumerable<FlaecheDO> flaechen = extranSystem.GetEnum<FlaecheDO>();
            foreach (FlaecheDO flaeche in flaechen)
            {
                // Group mode keeps only areas whose ID is a member.
                if (!bGruppe || gruppenElementeIDs.Contains(flaeche.Id))
                {

                    // An area counts as draining only if it has a rain recorder, a parameter set,
                    // and at least one link to a pipe, a rainwater treatment or a single area. Any
                    // other area goes to the no-runoff total.
                    if (flaeche.RegenschreiberRef != null && (flaeche.HaltungRef != null || flaeche.RegenwasserbehandlungRef != null || flaeche.EinzelflaecheRef != null) && flaeche.ParametersatzRef != null)
                    {
                        // Draining areas of a type other than Befestigt or Unbefestigt add to
                        // neither sum, and because FlaecheGesamt is built from these sums, they
                        // are left out of it as well.
                        switch (flaeche.Typ)
                        {
                            case ETypFlaechenArt2.Befestigt:
                                FlaecheUndurchlaessig += flaeche.Groesse;
                                break;
                            case ETypFlaechenArt2.Unbefestigt:
                                FlaecheDurchlaessig += flaeche.Groesse;
                                break;
                        }
                    }
                    else
                    {
                        // Every non-draining area is added here, whatever its type.
                        FlaecheKeinAbfluss += flaeche.Groesse;
                    }
                    // Berechnungen für Neigungsklasse
                    int effNeigungsklasseInt = (int)flaeche.Neigungsklasse;
                    // Narrows the smallest class. Together with the check below, an area's class
                    // can update both bounds at once.
                    if (effNeigungsklasseInt < NeigungsklasseMin)
                    {
                        NeigungsklasseMin = (int)flaeche.Neigungsklasse;
                    }
                    if (effNeigungsklasseInt > NeigungsklasseMax)
                    {
                        NeigungsklasseMax = effNeigungsklasseInt;
                    }

                    // Area weights the mean, so a large area with a steep class outweighs many
                    // small flat ones.
                    gesamtFlaeche += flaeche.Groesse;
                    // Example: 2 ha in class 1 and 3 ha in class 3 give a sum of 2 + 9 = 11 over 5
                    // ha.
                    neigungsklasseSumme += effNeigungsklasseInt * flaeche.Groesse;


                    // Load categories are summed only for paved areas that also pass the same
                    // drainage test as above.
                    if (flaeche.Typ == ETypFlaechenArt2.Befestigt && flaeche.RegenschreiberRef != null && (flaeche.HaltungRef != null || flaeche.RegenwasserbehandlungRef != null || flaeche.EinzelflaecheRef != null) && flaeche.ParametersatzRef != null)
                    {
                        // A category not listed in this switch adds to none of the four sums.
                        switch (flaeche.Belastungskategorie)
                        {
                            case EBelastungskategorie.Keine:
                                FlaecheKategorieOhne += flaeche.Groesse;
                                break;
                            case EBelastungskategorie.Eins:
                                FlaecheKategorieEins += flaeche.Groesse;
                                break;
                            case EBelastungskategorie.Zwei:
                                FlaecheKategorieZwei += flaeche.Groesse;
                                break;
                            case EBelastungskategorie.Drei:
                                FlaecheKategorieDrei += flaeche.Groesse;
                                break;
                        }
                    }
                }
            }


            // Statistik: Neigungsklasse postprocessing
            if (gesamtFlaeche > 0)
            {
                // Example from above: 11 / 5 = 2.2. The property setter rounds the stored value to
                // two decimals. With no area the mean keeps the 0.0 from the reset.
                NeigungsklasseMittel = neigungsklasseSumme / gesamtFlaeche;

                // When Min and Max agree, the mean is set to that class number directly and
                // replaces the quotient.
                if (NeigungsklasseMin == NeigungsklasseMax)
                {
                    NeigungsklasseMittel = NeigungsklasseMin;
                }
            }

            // Turns the slope-times-length sum into a length-weighted mean. Example: 1.2 / 150 =
            // 0.008.
            if (LaengeKanalnetz > 0)
            {
                RohrgefaelleMittel /= LaengeKanalnetz;
            }
            else
            {
                // With no pipe length the accumulator, which can only be zero here, is set to 0
                // explicitly instead of dividing by zero.
                RohrgefaelleMittel = 0;
            }
            // Berechnung des SummeAgBasis
            List<AussengebietDO> aussengebiete = extranSystem.GetList<AussengebietDO>();
            // Outer catchments feed two figures with different conditions.
            foreach (AussengebietDO ag in aussengebiete)
            {
                if (!bGruppe || gruppenElementeIDs.Contains(ag.Id))
                {
                    // The outer-catchment area is counted only when both a rain recorder and a
                    // manhole are assigned.
                    if (ag.RegenschreiberRef != null && ag.SchachtRef != null)
                    {
                        FlaecheAussengebiete += ag.Gesamtflaeche;
                    }

                    // The base sum is area times base inflow for every included outer catchment,
                    // assigned or not. Example: 3.0 × 0.5 adds 1.5.
                    SummeAgBasis += ag.Gesamtflaeche * ag.BasisZufluss;
                }
            }

            // Group mode counts group members where a filter is given. Lists and parameter-type
            // objects without a filter are counted across the whole model.
            if (bGruppe)
            {
                // Each count fetches a filtered list and takes its size. An element type missing
                // from the group gives 0.
                AnzahlWehre = extranSystem.GetList<WehrDO>(e => gruppenElementeIDs.Contains(e.Id)).Count;
                AnzahlPumpen = extranSystem.GetList<PumpeDO>(e => gruppenElementeIDs.Contains(e.Id)).Count;
                AnzahlSchaechte = extranSystem.GetList<SchachtDO>(e => gruppenElementeIDs.Contains(e.Id)).Count;
                // Pipes count as conduits only when they are neither H nor Q regulators. Those
                // regulators are counted separately below and added back into AnzahlElemente.
                AnzahlHaltungen = extranSystem.GetList<RohrDO>(r => !(r is HReglerDO) && !(r is QReglerDO) && gruppenElementeIDs.Contains(r.Id)).Count;
                AnzahlSpeicherschaechte = extranSystem.GetList<SpeicherschachtDO>(e => gruppenElementeIDs.Contains(e.Id)).Count;
                AnzahlVersickerungselemente = extranSystem.GetList<VersickerungselementDO>(e => gruppenElementeIDs.Contains(e.Id)).Count;
                // Outlets are split by their non-return flap flag: true counts here, false counts
                // as a free outlet.
                AnzahlTorAuslaesse = extranSystem.GetList<AuslassDO>(a => (a.Rueckschlagklappe == true) && gruppenElementeIDs.Contains(a.Id)).Count;
                AnzahlFreieAuslaesse = extranSystem.GetList<AuslassDO>(a => (a.Rueckschlagklappe == false) && gruppenElementeIDs.Contains(a.Id)).Count;
                AnzahlSchieber = extranSystem.GetList<SchieberDO>(e => gruppenElementeIDs.Contains(e.Id)).Count;
                AnzahlGS = extranSystem.GetList<GrundSeitenauslassDO>(e => gruppenElementeIDs.Contains(e.Id)).Count;
                AnzahlHRegler = extranSystem.GetList<HReglerDO>(e => gruppenElementeIDs.Contains(e.Id)).Count;
                AnzahlQRegler = extranSystem.GetList<QReglerDO>(e => gruppenElementeIDs.Contains(e.Id)).Count;
                AnzahlDrosseln = extranSystem.GetList<DrosselDO>(e => gruppenElementeIDs.Contains(e.Id)).Count;

                // This assigns the same value as before the area loop. The setter sees no change
                // and raises nothing.
                AnzahlTeileinzugsgebiete = verwendeteTeileinzugsgebiete.Count;
                AnzahlAussengebiete = extranSystem.GetList<AussengebietDO>(e => gruppenElementeIDs.Contains(e.Id)).Count;
                // Structures are counted across the whole model even in group mode.
                AnzahlBauwerke = extranSystem.GetCount<BauwerkDO>();
                // Pipes with an Anzahl above 1 are counted here, and their summed length goes into
                // LaengeAnzRohre two lines below.
                AnzahlRohre = extranSystem.GetList<RohrDO>(r => r.Anzahl > 1 && gruppenElementeIDs.Contains(r.Id)).Count;
                // Counts the edges for which CheckParallel returns false, limited to group
                // members.
                AnzahlParalleleRohre = extranSystem.GetList<KanteDO>(k => !k.CheckParallel() && gruppenElementeIDs.Contains(k.Id)).Count;
                LaengeAnzRohre = SummierteLaenge(extranSystem.GetList<RohrDO>(r => r.Anzahl > 1 && gruppenElementeIDs.Contains(r.Id)));
                // Sum of ten element counts. Example: 120 conduits + 2 bottom/side outlets + 3
                // pumps + 4 weirs + 1 flap outlet + 2 free outlets + 1 gate + 0 Q + 1 H regulator
                // + 2 throttles = 136.
                AnzahlElemente =
                    AnzahlHaltungen +
                    AnzahlGS +
                    AnzahlPumpen +
                    AnzahlWehre +
                    AnzahlTorAuslaesse +
                    AnzahlFreieAuslaesse +
                    AnzahlSchieber +
                    AnzahlQRegler +
                    AnzahlHRegler +
                    AnzahlDrosseln;
                // Counts only the streets referenced by included pipes, not every street in the
                // model.
                AnzahlStrassen = verwendeteStrassen.Count;
                // From here on, parameter-type objects are counted across the whole model in group
                // mode too.
                AnzahlStoffe = extranSystem.GetCount<StoffgroesseDO>();
                // All rain recorders in the model are counted, not only those related to the
                // group.
                AnzahlRegenschreiber = extranSystem.GetList<RegenschreiberDO>().Count();
                // Areas, parcels and catchment areas are filtered by group membership.
                AnzahlFlaechen = extranSystem.GetList<FlaecheDO>(e => gruppenElementeIDs.Contains(e.Id)).Count();
                AnzahlFlurstuecke = extranSystem.GetList<FlurstueckDO>(e => gruppenElementeIDs.Contains(e.Id)).Count();
    			AnzahlEinzugsflaechen = extranSystem.GetList<GipsEinzugsflaecheDO>(e => gruppenElementeIDs.Contains(e.Id)).Count();
                AnzahlAbflussparameter = extranSystem.GetCount<AbflussParameterDO>();
                AnzahlBodenklassen = extranSystem.GetCount<BodenklasseDO>();
                AnzahlRegenreihen = extranSystem.GetCount<RegenreiheDO>();
                AnzahlRegenraster = extranSystem.GetCount<RegenrasterDO>();
                AnzahlVerdunstung = extranSystem.GetCount<VerdunstungDO>();
                AnzahlRegenwasserbehandlung = extranSystem.GetCount<RegenwasserbehandlungDO>();
                AnzahlGerinne = extranSystem.GetCount<OffenesSonderprofilDO>();
                // Special profiles minus open channels. Example: 10 special profiles of which 3
                // are open channels give 7 special profiles and 3 channels.
                AnzahlSonderprofile = extranSystem.GetCount<SonderprofilDO>() - AnzahlGerinne;
                AnzahlZeitmuster = extranSystem.GetCount<ZeitmusterDO>();
                AnzahlMessdaten = extranSystem.GetCount<MessdatenDO>();
                AnzahlKostraDWD = extranSystem.GetCount<KostraDO>();
                AnzahlRegeln = extranSystem.GetCount<RegelDO>();
                AnzahlProfillisten = extranSystem.GetCount<ProfilListeDO>();
                // In group mode the statistic describes exactly one group and no metagroups,
                // whatever the model contains.
                AnzahlGruppen = 1;
                AnzahlSammelgruppen = 0;
                // Dischargers are counted by membership alone, so this can include dischargers
                // without a pipe that the inflow loop skipped.
                AnzahlEinzeleinleiter = extranSystem.GetList<EinzeleinleiterDO>(e => gruppenElementeIDs.Contains(e.Id)).Count();
            }
            else
            {
                // Whole-model mode counts every object of each type with GetCount, apart from the
                // filtered conduit, outlet and multi-pipe counts.
                AnzahlWehre = extranSystem.GetCount<WehrDO>();
                AnzahlPumpen = extranSystem.GetCount<PumpeDO>();
                AnzahlSchaechte = extranSystem.GetCount<SchachtDO>();
                // The regulator exclusion is the same as in group mode, so both modes count
                // conduits alike.
                AnzahlHaltungen = extranSystem.GetList<RohrDO>(r => !(r is HReglerDO) && !(r is QReglerDO)).Count;
                AnzahlSpeicherschaechte = extranSystem.GetCount<SpeicherschachtDO>();
                AnzahlVersickerungselemente = extranSystem.GetCount<VersickerungselementDO>();
                AnzahlTorAuslaesse = extranSystem.GetList<AuslassDO>(a => a.Rueckschlagklappe == true).Count;
                AnzahlFreieAuslaesse = extranSystem.GetList<AuslassDO>(a => a.Rueckschlagklappe == false).Count;
                AnzahlSchieber = extranSystem.GetCount<SchieberDO>();
                AnzahlGS = extranSystem.GetCount<GrundSeitenauslassDO>();
                AnzahlHRegler = extranSystem.GetCount<HReglerDO>();
                AnzahlQRegler = extranSystem.GetCount<QReglerDO>();
                AnzahlDrosseln = extranSystem.GetCount<DrosselDO>();
                // Replaces the count of referenced sub-catchments set before the area loop with
                // the count of all sub-catchments in the model.
                AnzahlTeileinzugsgebiete = extranSystem.GetCount<TeileinzugsgebietDO>();
                AnzahlAussengebiete = extranSystem.GetCount<AussengebietDO>();
                AnzahlBauwerke = extranSystem.GetCount<BauwerkDO>();
                // Same Anzahl > 1 rule as in group mode, without a membership filter.
                AnzahlRohre = extranSystem.GetList<RohrDO>(r => r.Anzahl > 1).Count;
                AnzahlParalleleRohre = extranSystem.GetList<KanteDO>(k => !k.CheckParallel()).Count;
                LaengeAnzRohre = SummierteLaenge(extranSystem.GetList<RohrDO>(r => r.Anzahl > 1));
                AnzahlElemente =
                    AnzahlHaltungen +
                    AnzahlGS +
                    AnzahlPumpen +
                    AnzahlWehre +
                    AnzahlTorAuslaesse +
                    AnzahlFreieAuslaesse +
                    AnzahlSchieber +
                    AnzahlQRegler +
                    AnzahlHRegler +
                    AnzahlDrosseln;
                // All streets in the model are counted, referenced or not.
                AnzahlStrassen = extranSystem.GetCount<StrasseDO>();
                AnzahlStoffe = extranSystem.GetCount<StoffgroesseDO>();
                AnzahlRegenschreiber = extranSystem.GetCount<RegenschreiberDO>();
                AnzahlFlaechen = extranSystem.GetCount<FlaecheDO>();
                AnzahlEinzugsflaechen = extranSystem.GetCount<GipsEinzugsflaecheDO>();
                AnzahlFlurstuecke = extranSystem.GetCount<FlurstueckDO>();
                AnzahlAbflussparameter = extranSystem.GetCount<AbflussParameterDO>();
                AnzahlBodenklassen = extranSystem.GetCount<BodenklasseDO>();
                AnzahlRegenreihen = extranSystem.GetCount<RegenreiheDO>();
                AnzahlRegenraster = extranSystem.GetCount<RegenrasterDO>();
                AnzahlVerdunstung = extranSystem.GetCount<VerdunstungDO>();
                AnzahlRegenwasserbehandlung = extranSystem.GetCount<RegenwasserbehandlungDO>();
                AnzahlGerinne = extranSystem.GetCount<OffenesSonderprofilDO>();
                AnzahlSonderprofile = extranSystem.GetCount<SonderprofilDO>() - AnzahlGerinne;
                AnzahlZeitmuster = extranSystem.GetCount<ZeitmusterDO>();
                AnzahlMessdaten = extranSystem.GetCount<MessdatenDO>();
                AnzahlKostraDWD = extranSystem.GetCount<KostraDO>();
                AnzahlRegeln = extranSystem.GetCount<RegelDO>();
                AnzahlProfillisten = extranSystem.GetCount<ProfilListeDO>();
                // In whole-model mode the group and metagroup counts are the model's real totals.
                AnzahlGruppen = extranSystem.GetCount<GruppeDO>();
                AnzahlSammelgruppen = extranSystem.GetCount<MetagruppeDO>();
                AnzahlEinzeleinleiter = extranSystem.GetCount<EinzeleinleiterDO>();
            }

            // The total area is only the three drainage classes. Example: 12.4 ha paved + 8.1 ha
            // unpaved + 1.5 ha not draining = 22.0 ha. Draining areas of other types are not part
            // of it.
            FlaecheGesamt = FlaecheUndurchlaessig + FlaecheDurchlaessig + FlaecheKeinAbfluss;

            // The direct cast to ExtranSystem throws an InvalidCastException if the passed system
            // is any other EvdaniaSystem. No group filter is passed, so both subnet figures
            // describe the whole model even in group mode.
            int aktSubnetzInd;
            int haltungenOhneAuslass;
            ((ExtranSystem)extranSystem).AnalysiereSubnetze(out aktSubnetzInd, out haltungenOhneAuslass);
            // First out value: number of subnets found.
            Subnetze = aktSubnetzInd;
            // Second out value, stored as the number of subnets without an outlet.
            SubnetzeOhneAuslass = haltungenOhneAuslass;
        }

        /// <summary>
        /// Adds up the lengths of the given pipes. CreateFromData passes the pipes with an Anzahl
        /// above 1. An empty list gives 0.0, and a null list throws when the foreach starts.
        /// </summary>
        public double SummierteLaenge(List<RohrDO> anzRohreGroesserEins)
        {
            double summierteLaenge = 0.0;
            foreach(RohrDO rohr in anzRohreGroesserEins)
            {
                // Example: pipes of 40 m and 65.5 m give 105.5.
                summierteLaenge += rohr.Laenge;
            }
            return summierteLaenge;
        }

        /// <summary>
        /// No help entry is tied to this object type.
        /// </summary>
        public override int GetHelpId() { return 0; }
        /// <summary>
        /// Number of pumps: the group members of type PumpeDO in group mode, or all of them
        /// otherwise.
        /// </summary>
        protected int m_AnzahlPumpen;
        /// <summary>
        /// Anzahl von Pumpen im netz
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlPumpen", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlPumpen
        {
            get
            {
                return m_AnzahlPumpen;
            }
            // Every setter in this class follows this pattern. If the new value differs, the
            // object is marked modified first and then the field is stored. The started, changed
            // and finished notifications are raised in that order, and only after a real change.
            // Assigning the same value again does nothing at all.
            set
            {
                bool setPropertyChanged = false;
                // For double properties this is an exact comparison, so a change in the last bit
                // already counts as a change.
                if(value != m_AnzahlPumpen)
                {
                    // Marking modified happens before the field is written and before any
                    // notification.
                    SetModified();
                    m_AnzahlPumpen = value;
                    setPropertyChanged = true;
                }
                // The started notification is sent after the new value is already stored.
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlPumpen");
                // Changed and finished are sent together, directly after the started notification.
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlPumpen");
                    NotifyPropertyChangedFinished("AnzahlPumpen");
                }
            }
        }

        /// <summary>
        /// Special profiles without the open channels: the SonderprofilDO count minus the
        /// OffenesSonderprofilDO count, counted across the whole model in both modes.
        /// </summary>
        protected int m_AnzahlSonderprofile;
        /// <summary>
        /// Anzahl von Sonderprofilen
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlSonderprofile", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlSonderprofile
        {
            get
            {
                return m_AnzahlSonderprofile;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlSonderprofile)
                {
                    SetModified();
                    m_AnzahlSonderprofile = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlSonderprofile");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlSonderprofile");
                    NotifyPropertyChangedFinished("AnzahlSonderprofile");
                }
            }
        }

        protected int m_AnzahlTiden;
        /// <summary>
        /// Anzahl der Tiden im Modell
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlTiden", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlTiden
        {
            get
            {
                return m_AnzahlTiden;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlTiden)
                {
                    SetModified();
                    m_AnzahlTiden = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlTiden");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlTiden");
                    NotifyPropertyChangedFinished("AnzahlTiden");
                }
            }
        }

        /// <summary>
        /// Number of storage manholes, filtered by group membership in group mode.
        /// </summary>
        protected int m_AnzahlSpeicherschaechte;
        /// <summary>
        /// Anzahl der Speicherschaechte im Netz
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlSpeicherschaechte", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlSpeicherschaechte
        {
            get
            {
                return m_AnzahlSpeicherschaechte;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlSpeicherschaechte)
                {
                    SetModified();
                    m_AnzahlSpeicherschaechte = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlSpeicherschaechte");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlSpeicherschaechte");
                    NotifyPropertyChangedFinished("AnzahlSpeicherschaechte");
                }
            }
        }

        /// <summary>
        /// Number of SchachtDO manholes, filtered by group membership in group mode. The
        /// cover-level extremes read only downstream manholes of this type.
        /// </summary>
        protected int m_AnzahlSchaechte;
        /// <summary>
        /// Anzahl der Schaechte im Netz
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlSchaechte", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlSchaechte
        {
            get
            {
                return m_AnzahlSchaechte;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlSchaechte)
                {
                    SetModified();
                    m_AnzahlSchaechte = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlSchaechte");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlSchaechte");
                    NotifyPropertyChangedFinished("AnzahlSchaechte");
                }
            }
        }

        /// <summary>
        /// Sum of ten element counts set after the group or whole-model counts, so it always
        /// matches those counts from the same run.
        /// </summary>
        protected int m_AnzahlElemente;
        /// <summary>
        /// Anzahl der Haltungen und Anlagenelemente zusammen
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlElemente", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlElemente
        {
            get
            {
                return m_AnzahlElemente;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlElemente)
                {
                    SetModified();
                    m_AnzahlElemente = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlElemente");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlElemente");
                    NotifyPropertyChangedFinished("AnzahlElemente");
                }
            }
        }

        /// <summary>
        /// Outlets whose non-return flap flag is true.
        /// </summary>
        protected int m_AnzahlTorAuslaesse;
        /// <summary>
        /// Anzahl der Tor-Auslässe
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlTorAuslaesse", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlTorAuslaesse
        {
            get
            {
                return m_AnzahlTorAuslaesse;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlTorAuslaesse)
                {
                    SetModified();
                    m_AnzahlTorAuslaesse = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlTorAuslaesse");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlTorAuslaesse");
                    NotifyPropertyChangedFinished("AnzahlTorAuslaesse");
                }
            }
        }

        /// <summary>
        /// Outlets whose non-return flap flag is false. Together with the flap outlets this covers
        /// every outlet whose flag is either value.
        /// </summary>
        protected int m_AnzahlFreieAuslaesse;
        /// <summary>
        /// Anzahl der freien Auslässe (ohne Rückschlagklappe)
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlFreieAuslaesse", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlFreieAuslaesse
        {
            get
            {
                return m_AnzahlFreieAuslaesse;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlFreieAuslaesse)
                {
                    SetModified();
                    m_AnzahlFreieAuslaesse = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlFreieAuslaesse");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlFreieAuslaesse");
                    NotifyPropertyChangedFinished("AnzahlFreieAuslaesse");
                }
            }
        }

        /// <summary>
        /// Number of weirs, filtered by group membership in group mode. It is one of the ten parts
        /// of AnzahlElemente.
        /// </summary>
        protected int m_AnzahlWehre;
        /// <summary>
        /// Anzahl der Wehre
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlWehre", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlWehre
        {
            get
            {
                return m_AnzahlWehre;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlWehre)
                {
                    SetModified();
                    m_AnzahlWehre = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlWehre");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlWehre");
                    NotifyPropertyChangedFinished("AnzahlWehre");
                }
            }
        }

        /// <summary>
        /// Pipes that are neither H nor Q regulators, counted the same way in both modes apart from
        /// the membership filter.
        /// </summary>
        protected int m_AnzahlHaltungen;
        /// <summary>
        /// Anzahl der Haltungen (Kanal/Leitung) im Netz
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlHaltungen", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlHaltungen
        {
            get
            {
                return m_AnzahlHaltungen;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlHaltungen)
                {
                    SetModified();
                    m_AnzahlHaltungen = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlHaltungen");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlHaltungen");
                    NotifyPropertyChangedFinished("AnzahlHaltungen");
                }
            }
        }

        /// <summary>
        /// Number of bottom and side outlets. It is one of the ten parts of AnzahlElemente.
        /// </summary>
        protected int m_AnzahlGS;
        /// <summary>
        /// Anzahl Grund-/Seitenauslässe
        /// </summary>
        [ResultOutput("int")]
        [Description(@"Anzahl Grund-/Seitenauslässe")]
        [EvdaniaMetaData("NetzStatistik_AnzahlGS", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlGS
        {
            get
            {
                return m_AnzahlGS;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlGS)
                {
                    SetModified();
                    m_AnzahlGS = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlGS");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlGS");
                    NotifyPropertyChangedFinished("AnzahlGS");
                }
            }
        }

        /// <summary>
        /// Summed length of all included pipes, including those named with "FR.AUS.". It is also
        /// the divisor for the weighted mean slope, and at zero that mean is set to 0.
        /// </summary>
        protected double m_LaengeKanalnetz;
        /// <summary>
        /// Länge des Kanalnetzes
        /// </summary>
        [ResultOutput("double")]
        [Unit("m", "m", "")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_LaengeKanalnetz", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double LaengeKanalnetz
        {
            get
            {
                return m_LaengeKanalnetz;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_LaengeKanalnetz)
                {
                    SetModified();
                    m_LaengeKanalnetz = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("LaengeKanalnetz");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("LaengeKanalnetz");
                    NotifyPropertyChangedFinished("LaengeKanalnetz");
                }
            }
        }

        /// <summary>
        /// Sum of full-flow cross-section times length over included pipes that have a DTO.
        /// </summary>
        protected double m_VolumenHaltungen;
        /// <summary>
        /// Gesamtvolumen der Haltungen
        /// </summary>
        [ResultOutput("double")]
        [Unit("cbm", "cbm", "")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_VolumenHaltungen", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double VolumenHaltungen
        {
            get
            {
                return m_VolumenHaltungen;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_VolumenHaltungen)
                {
                    SetModified();
                    m_VolumenHaltungen = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("VolumenHaltungen");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("VolumenHaltungen");
                    NotifyPropertyChangedFinished("VolumenHaltungen");
                }
            }
        }

        /// <summary>
        /// Sum of the paved, unpaved and not-draining area totals, assigned once at the end of
        /// CreateFromData.
        /// </summary>
        protected double m_FlaecheGesamt;
        /// <summary>
        /// Flächenangaben (in ha)
        /// </summary>
        [ResultOutput("double")]
        [Unit("ha", "ha", "Hektar")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_FlaecheGesamt", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double FlaecheGesamt
        {
            get
            {
                return m_FlaecheGesamt;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_FlaecheGesamt)
                {
                    SetModified();
                    m_FlaecheGesamt = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("FlaecheGesamt");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("FlaecheGesamt");
                    NotifyPropertyChangedFinished("FlaecheGesamt");
                }
            }
        }

        /// <summary>
        /// Draining areas of type Befestigt. The load-category sums split this same set of areas
        /// again by category.
        /// </summary>
        protected double m_FlaecheUndurchlaessig;
        /// <summary>
        /// Undurchlässige Flächen im Einzugsgebiet
        /// </summary>
        [ResultOutput("double")]
        [Unit("ha", "ha", "Hektar")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_FlaecheUndurchlaessig", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double FlaecheUndurchlaessig
        {
            get
            {
                return m_FlaecheUndurchlaessig;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_FlaecheUndurchlaessig)
                {
                    SetModified();
                    m_FlaecheUndurchlaessig = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("FlaecheUndurchlaessig");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("FlaecheUndurchlaessig");
                    NotifyPropertyChangedFinished("FlaecheUndurchlaessig");
                }
            }
        }

        /// <summary>
        /// Draining areas of type Unbefestigt.
        /// </summary>
        protected double m_FlaecheDurchlaessig;
        /// <summary>
        /// Durchlässige Flächen im Einzugsgebiet
        /// </summary>
        [ResultOutput("double")]
        [Unit("ha", "ha", "Hektar")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_FlaecheDurchlaessig", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double FlaecheDurchlaessig
        {
            get
            {
                return m_FlaecheDurchlaessig;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_FlaecheDurchlaessig)
                {
                    SetModified();
                    m_FlaecheDurchlaessig = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("FlaecheDurchlaessig");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("FlaecheDurchlaessig");
                    NotifyPropertyChangedFinished("FlaecheDurchlaessig");
                }
            }
        }

        /// <summary>
        /// Catchment area times population density summed over included pipes with a sub-catchment,
        /// then rounded once to a whole number.
        /// </summary>
        protected int m_EinwohnerGesamt;
        /// <summary>
        /// Einwohner im Modell
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_EinwohnerGesamt", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int EinwohnerGesamt
        {
            get
            {
                return m_EinwohnerGesamt;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_EinwohnerGesamt)
                {
                    SetModified();
                    m_EinwohnerGesamt = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("EinwohnerGesamt");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("EinwohnerGesamt");
                    NotifyPropertyChangedFinished("EinwohnerGesamt");
                }
            }
        }

        /// <summary>
        /// In group mode, the distinct sub-catchments referenced by included pipes. In whole-model
        /// mode, every sub-catchment in the model, referenced or not.
        /// </summary>
        protected int m_AnzahlTeileinzugsgebiete;
        /// <summary>
        /// Anzahl der Teileinzugsgebiete
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlTeileinzugsgebiete", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlTeileinzugsgebiete
        {
            get
            {
                return m_AnzahlTeileinzugsgebiete;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlTeileinzugsgebiete)
                {
                    SetModified();
                    m_AnzahlTeileinzugsgebiete = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlTeileinzugsgebiete");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlTeileinzugsgebiete");
                    NotifyPropertyChangedFinished("AnzahlTeileinzugsgebiete");
                }
            }
        }

        /// <summary>
        /// Lowest pipe-end sole height over pipes not named "FR.AUS.". Only ends with a named node
        /// count, and it stays at Double.MaxValue when none qualifies.
        /// </summary>
        protected double m_RohrsohleMin;
        /// <summary>
        /// minimale Sohlhöhe (Rohr) im Modell
        /// </summary>
        [ResultOutput("double")]
        [Unit("m_NN", "m NN", "Meter NN ")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_RohrsohleMin", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double RohrsohleMin
        {
            get
            {
                return m_RohrsohleMin;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_RohrsohleMin)
                {
                    SetModified();
                    m_RohrsohleMin = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("RohrsohleMin");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("RohrsohleMin");
                    NotifyPropertyChangedFinished("RohrsohleMin");
                }
            }
        }

        /// <summary>
        /// Highest pipe-end sole height under the same rules. It stays at Double.MinValue when no
        /// pipe end qualifies.
        /// </summary>
        protected double m_RohrsohleMax;
        /// <summary>
        /// maximale Sohlhöhe (Rohr) im Modell
        /// </summary>
        [ResultOutput("double")]
        [Unit("m_NN", "m NN", "Meter NN ")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_RohrsohleMax", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double RohrsohleMax
        {
            get
            {
                return m_RohrsohleMax;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_RohrsohleMax)
                {
                    SetModified();
                    m_RohrsohleMax = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("RohrsohleMax");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("RohrsohleMax");
                    NotifyPropertyChangedFinished("RohrsohleMax");
                }
            }
        }

        /// <summary>
        /// Highest node sole height over the upper and lower nodes of included pipes. Nodes named
        /// "FR.AUS." and heights equal to double.MaxValue are left out.
        /// </summary>
        protected double m_SchachtsohleMax;
        /// <summary>
        /// maximale Sohlhöhe (Schacht) im Modell
        /// </summary>
        [ResultOutput("double")]
        [Unit("m_NN", "m NN", "Meter NN ")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_SchachtsohleMax", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double SchachtsohleMax
        {
            get
            {
                return m_SchachtsohleMax;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_SchachtsohleMax)
                {
                    SetModified();
                    m_SchachtsohleMax = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("SchachtsohleMax");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("SchachtsohleMax");
                    NotifyPropertyChangedFinished("SchachtsohleMax");
                }
            }
        }

        /// <summary>
        /// Lowest node sole height under the same rules.
        /// </summary>
        protected double m_SchachtsohleMin;
        /// <summary>
        /// minimale Sohlhöhe (Schacht) im Modell
        /// </summary>
        [ResultOutput("double")]
        [Unit("m_NN", "m NN", "Meter NN ")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_SchachtsohleMin", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double SchachtsohleMin
        {
            get
            {
                return m_SchachtsohleMin;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_SchachtsohleMin)
                {
                    SetModified();
                    m_SchachtsohleMin = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("SchachtsohleMin");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("SchachtsohleMin");
                    NotifyPropertyChangedFinished("SchachtsohleMin");
                }
            }
        }

        /// <summary>
        /// Lowest crown height from nodes, and from storage structures at a pipe's upper end. Null
        /// and Double.MinValue crown heights are left out.
        /// </summary>
        protected double m_SchachtscheitelMin;
        /// <summary>
        /// minimale Scheitelhöhe (Schacht/Speicherbauwerk) im Modell
        /// </summary>
        [ResultOutput("double")]
        [Unit("m_NN", "m NN", "Meter NN ")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_SchachtscheitelMin", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double SchachtscheitelMin
        {
            get
            {
                return m_SchachtscheitelMin;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_SchachtscheitelMin)
                {
                    SetModified();
                    m_SchachtscheitelMin = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("SchachtscheitelMin");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("SchachtscheitelMin");
                    NotifyPropertyChangedFinished("SchachtscheitelMin");
                }
            }
        }

        /// <summary>
        /// Highest crown height under the same rules.
        /// </summary>
        protected double m_SchachtscheitelMax;
        /// <summary>
        /// maximale Scheitelhöhe (Schacht/Speicherbauwerk) im Modell
        /// </summary>
        [ResultOutput("double")]
        [Unit("m_NN", "m NN", "Meter NN ")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_SchachtscheitelMax", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double SchachtscheitelMax
        {
            get
            {
                return m_SchachtscheitelMax;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_SchachtscheitelMax)
                {
                    SetModified();
                    m_SchachtscheitelMax = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("SchachtscheitelMax");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("SchachtscheitelMax");
                    NotifyPropertyChangedFinished("SchachtscheitelMax");
                }
            }
        }

        /// <summary>
        /// Lowest ground level over the nodes of included pipes and over storage structures at
        /// either end.
        /// </summary>
        protected double m_GelaendeMin;
        /// <summary>
        /// minimale Geländehöhe im Modell
        /// </summary>
        [ResultOutput("double")]
        [Unit("m_NN", "m NN", "Meter NN ")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_GelaendeMin", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double GelaendeMin
        {
            get
            {
                return m_GelaendeMin;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_GelaendeMin)
                {
                    SetModified();
                    m_GelaendeMin = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("GelaendeMin");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("GelaendeMin");
                    NotifyPropertyChangedFinished("GelaendeMin");
                }
            }
        }

        /// <summary>
        /// Highest ground level under the same rules. A value of double.MaxValue is never taken.
        /// </summary>
        protected double m_GelaendeMax;
        /// <summary>
        /// maximale Geländehöhe im Modell
        /// </summary>
        [ResultOutput("double")]
        [Unit("m_NN", "m NN", "Meter NN ")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_GelaendeMax", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double GelaendeMax
        {
            get
            {
                return m_GelaendeMax;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_GelaendeMax)
                {
                    SetModified();
                    m_GelaendeMax = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("GelaendeMax");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("GelaendeMax");
                    NotifyPropertyChangedFinished("GelaendeMax");
                }
            }
        }

        /// <summary>
        /// Shortest pipe among pipes not named with "FR.AUS.". Zero-length pipes do count here,
        /// unlike in the slope extremes.
        /// </summary>
        protected double m_RohrlaengeMin;
        /// <summary>
        /// Länge der kürzesten Rohrstrecke im Modell
        /// </summary>
        [ResultOutput("double")]
        [Unit("m", "m", "")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_RohrlaengeMin", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double RohrlaengeMin
        {
            get
            {
                return m_RohrlaengeMin;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_RohrlaengeMin)
                {
                    SetModified();
                    m_RohrlaengeMin = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("RohrlaengeMin");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("RohrlaengeMin");
                    NotifyPropertyChangedFinished("RohrlaengeMin");
                }
            }
        }

        /// <summary>
        /// Longest pipe among pipes not named with "FR.AUS.".
        /// </summary>
        protected double m_RohrlaengeMax;
        /// <summary>
        /// Länge der längsten Rohrstrecke im Modell
        /// </summary>
        [ResultOutput("double")]
        [Unit("m", "m", "")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_RohrlaengeMax", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double RohrlaengeMax
        {
            get
            {
                return m_RohrlaengeMax;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_RohrlaengeMax)
                {
                    SetModified();
                    m_RohrlaengeMax = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("RohrlaengeMax");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("RohrlaengeMax");
                    NotifyPropertyChangedFinished("RohrlaengeMax");
                }
            }
        }

        /// <summary>
        /// Catchment area summed over every included pipe, whether or not the pipe links to a
        /// sub-catchment.
        /// </summary>
        protected double m_FlaecheTeileinzugsgebiete;
        /// <summary>
        /// Fläche der Teileinzugsgebiete
        /// </summary>
        [ResultOutput("double")]
        [Unit("ha", "ha", "Hektar")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_FlaecheTeileinzugsgebiete", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double FlaecheTeileinzugsgebiete
        {
            get
            {
                return m_FlaecheTeileinzugsgebiete;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_FlaecheTeileinzugsgebiete)
                {
                    SetModified();
                    m_FlaecheTeileinzugsgebiete = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("FlaecheTeileinzugsgebiete");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("FlaecheTeileinzugsgebiete");
                    NotifyPropertyChangedFinished("FlaecheTeileinzugsgebiete");
                }
            }
        }

        /// <summary>
        /// Smallest slope over included pipes with a positive length.
        /// </summary>
        protected double m_RohrgefaelleMin;
        /// <summary>
        /// kleinstes Gefälle im Modell
        /// </summary>
        [ResultOutput("double")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_RohrgefaelleMin", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double RohrgefaelleMin
        {
            get
            {
                return m_RohrgefaelleMin;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_RohrgefaelleMin)
                {
                    SetModified();
                    m_RohrgefaelleMin = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("RohrgefaelleMin");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("RohrgefaelleMin");
                    NotifyPropertyChangedFinished("RohrgefaelleMin");
                }
            }
        }

        /// <summary>
        /// Largest slope over included pipes with a positive length. Pipes named "FR.AUS." are
        /// included here.
        /// </summary>
        protected double m_RohrgefaelleMax;
        /// <summary>
        /// grösstes Gefälle im Modell
        /// </summary>
        [ResultOutput("double")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_RohrgefaelleMax", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double RohrgefaelleMax
        {
            get
            {
                return m_RohrgefaelleMax;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_RohrgefaelleMax)
                {
                    SetModified();
                    m_RohrgefaelleMax = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("RohrgefaelleMax");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("RohrgefaelleMax");
                    NotifyPropertyChangedFinished("RohrgefaelleMax");
                }
            }
        }

        /// <summary>
        /// Number of gates, filtered by group membership in group mode.
        /// </summary>
        protected int m_AnzahlSchieber;
        /// <summary>
        /// Anzahl der Schieber
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlSchieber", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlSchieber
        {
            get
            {
                return m_AnzahlSchieber;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlSchieber)
                {
                    SetModified();
                    m_AnzahlSchieber = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlSchieber");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlSchieber");
                    NotifyPropertyChangedFinished("AnzahlSchieber");
                }
            }
        }

        /// <summary>
        /// Sub-catchment foul-water flow × 1E-3 × pipe catchment area, summed over included pipes
        /// with a sub-catchment.
        /// </summary>
        protected double m_TWAbflussSchmutz;
        /// <summary>
        /// Trockenwetterabfluss Schmutzwasser
        /// </summary>
        [ResultOutput("double")]
        [Unit("cbm_s", "cbm/s", "")]
        [Description(@"Trockenwetterabfluss Schmutzwasser")]
        [EvdaniaMetaData("NetzStatistik_TWAbflussSchmutz", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double TWAbflussSchmutz
        {
            get
            {
                return m_TWAbflussSchmutz;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_TWAbflussSchmutz)
                {
                    SetModified();
                    m_TWAbflussSchmutz = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("TWAbflussSchmutz");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("TWAbflussSchmutz");
                    NotifyPropertyChangedFinished("TWAbflussSchmutz");
                }
            }
        }

        /// <summary>
        /// Sub-catchment infiltration flow × 1E-3 × pipe catchment area, summed like the foul-water
        /// flow.
        /// </summary>
        protected double m_TWAbflussFremd;
        /// <summary>
        /// Trockenwetterabfluss Fremdwasser
        /// </summary>
        [ResultOutput("double")]
        [Description(@"Trockenwetterabfluss Fremdwasser")]
        [EvdaniaMetaData("NetzStatistik_TWAbflussFremd", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double TWAbflussFremd
        {
            get
            {
                return m_TWAbflussFremd;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_TWAbflussFremd)
                {
                    SetModified();
                    m_TWAbflussFremd = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("TWAbflussFremd");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("TWAbflussFremd");
                    NotifyPropertyChangedFinished("TWAbflussFremd");
                }
            }
        }

        /// <summary>
        /// Constant inflow summed over every included pipe.
        /// </summary>
        protected double m_TWAbflussKonstant;
        /// <summary>
        /// Trockenwetterabfluss Konstant
        /// </summary>
        [ResultOutput("double")]
        [Description(@"Trockenwetterabfluss Konstant")]
        [EvdaniaMetaData("NetzStatistik_TWAbflussKonstant", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double TWAbflussKonstant
        {
            get
            {
                return m_TWAbflussKonstant;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_TWAbflussKonstant)
                {
                    SetModified();
                    m_TWAbflussKonstant = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("TWAbflussKonstant");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("TWAbflussKonstant");
                    NotifyPropertyChangedFinished("TWAbflussKonstant");
                }
            }
        }

        /// <summary>
        /// Incremented per included pipe whose Gesamtflaeche is positive, but only when the pipe's
        /// lower node exists and is not named "FR.AUS.".
        /// </summary>
        protected int m_AnzahlHaltungenFlaeche;
        /// <summary>
        /// Anzahl der Haltungen mit angeschlossener Fläche
        /// </summary>
        [ResultOutput("int")]
        [Description(@"Anzahl der Haltungen mit angeschlossener Fläche")]
        [EvdaniaMetaData("NetzStatistik_AnzahlHaltungenFlaeche", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlHaltungenFlaeche
        {
            get
            {
                return m_AnzahlHaltungenFlaeche;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlHaltungenFlaeche)
                {
                    SetModified();
                    m_AnzahlHaltungenFlaeche = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlHaltungenFlaeche");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlHaltungenFlaeche");
                    NotifyPropertyChangedFinished("AnzahlHaltungenFlaeche");
                }
            }
        }

        /// <summary>
        /// In group mode, the distinct streets referenced by included pipes. In whole-model mode,
        /// every street in the model.
        /// </summary>
        protected int m_AnzahlStrassen;
        /// <summary>
        /// Anzahl der Straßen
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlStrassen", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlStrassen
        {
            get
            {
                return m_AnzahlStrassen;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlStrassen)
                {
                    SetModified();
                    m_AnzahlStrassen = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlStrassen");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlStrassen");
                    NotifyPropertyChangedFinished("AnzahlStrassen");
                }
            }
        }

        /// <summary>
        /// Substance quantities in the whole model, in both modes.
        /// </summary>
        protected int m_AnzahlStoffe;
        /// <summary>
        /// Anzahl der Stoffgrößen
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlStoffe", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlStoffe
        {
            get
            {
                return m_AnzahlStoffe;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlStoffe)
                {
                    SetModified();
                    m_AnzahlStoffe = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlStoffe");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlStoffe");
                    NotifyPropertyChangedFinished("AnzahlStoffe");
                }
            }
        }

        /// <summary>
        /// Rain recorders in the whole model, in both modes.
        /// </summary>
        protected int m_AnzahlRegenschreiber;
        /// <summary>
        /// Anzahl der Regenschreiber
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlRegenschreiber", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlRegenschreiber
        {
            get
            {
                return m_AnzahlRegenschreiber;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlRegenschreiber)
                {
                    SetModified();
                    m_AnzahlRegenschreiber = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlRegenschreiber");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlRegenschreiber");
                    NotifyPropertyChangedFinished("AnzahlRegenschreiber");
                }
            }
        }

        /// <summary>
        /// Lowest cover level, taken only from downstream SchachtDO nodes whose cover level is not
        /// double.MaxValue.
        /// </summary>
        protected double m_DeckelhoeheMin;
        /// <summary>
        /// minimale Deckelhöhe im Modell
        /// </summary>
        [ResultOutput("double")]
        [Unit("m_NN", "m NN", "Meter NN ")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_DeckelhoeheMin", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double DeckelhoeheMin
        {
            get
            {
                return m_DeckelhoeheMin;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_DeckelhoeheMin)
                {
                    SetModified();
                    m_DeckelhoeheMin = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("DeckelhoeheMin");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("DeckelhoeheMin");
                    NotifyPropertyChangedFinished("DeckelhoeheMin");
                }
            }
        }

        /// <summary>
        /// Highest cover level under the same rule.
        /// </summary>
        protected double m_DeckelhoeheMax;
        /// <summary>
        /// maximale Deckelhöhe im Modell
        /// </summary>
        [ResultOutput("double")]
        [Unit("m_NN", "m NN", "Meter NN ")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_DeckelhoeheMax", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double DeckelhoeheMax
        {
            get
            {
                return m_DeckelhoeheMax;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_DeckelhoeheMax)
                {
                    SetModified();
                    m_DeckelhoeheMax = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("DeckelhoeheMax");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("DeckelhoeheMax");
                    NotifyPropertyChangedFinished("DeckelhoeheMax");
                }
            }
        }

        /// <summary>
        /// One count per EProfiltyp value, in the same order as ProfiltypLaenge. Every profiled
        /// edge of a type counts, pipes or not.
        /// </summary>
        protected List<int> m_ProfiltypAnzahl;
        /// <summary>
        /// Häufigkeit aller Profiltypen
        /// </summary>
        [ResultOutput("List<int>")]
        [Description(@"Häufigkeit aller Profiltypen")]
        [EvdaniaMetaData("NetzStatistik_ProfiltypAnzahl", EvdaniaDataType2.Default, false, true, false, false, false)]
        public List<int> ProfiltypAnzahl
        {
            get
            {
                return m_ProfiltypAnzahl;
            }
            set
            {
                bool setPropertyChanged = false;
                // Lists are compared by reference, so assigning a new list always counts as a
                // change, while changing the items of the current list raises no notification.
                if(value != m_ProfiltypAnzahl)
                {
                    SetModified();
                    m_ProfiltypAnzahl = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("ProfiltypAnzahl");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("ProfiltypAnzahl");
                    NotifyPropertyChangedFinished("ProfiltypAnzahl");
                }
            }
        }

        /// <summary>
        /// Summed pipe length per profile type, index-aligned with ProfiltypAnzahl. Non-pipe edges
        /// add nothing here.
        /// </summary>
        protected List<double> m_ProfiltypLaenge;
        /// <summary>
        /// Längen pro Profiltyp
        /// </summary>
        [ResultOutput("List<double>")]
        [Description(@"Längen pro Profiltyp")]
        [EvdaniaMetaData("NetzStatistik_ProfiltypLaenge", EvdaniaDataType2.Default, false, true, false, false, false)]
        public List<double> ProfiltypLaenge
        {
            get
            {
                return m_ProfiltypLaenge;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_ProfiltypLaenge)
                {
                    SetModified();
                    m_ProfiltypLaenge = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("ProfiltypLaenge");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("ProfiltypLaenge");
                    NotifyPropertyChangedFinished("ProfiltypLaenge");
                }
            }
        }

        /// <summary>
        /// Subnet count from the system's subnet analysis, which runs on the whole model even in
        /// group mode.
        /// </summary>
        protected int m_Subnetze;
        /// <summary>
        /// Anzahl der Subnetze
        /// </summary>
        [ResultOutput("int")]
        [Description(@"Anzahl der Subnetze")]
        [EvdaniaMetaData("NetzStatistik_Subnetze", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int Subnetze
        {
            get
            {
                return m_Subnetze;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_Subnetze)
                {
                    SetModified();
                    m_Subnetze = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("Subnetze");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("Subnetze");
                    NotifyPropertyChangedFinished("Subnetze");
                }
            }
        }

        /// <summary>
        /// The second value returned by the subnet analysis, whole model as well.
        /// </summary>
        protected int m_SubnetzeOhneAuslass;
        /// <summary>
        /// Anzahl der Subnetze ohne Auslass
        /// </summary>
        [ResultOutput("int")]
        [Description(@"Anzahl der Subnetze ohne Auslass")]
        [EvdaniaMetaData("NetzStatistik_SubnetzeOhneAuslass", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int SubnetzeOhneAuslass
        {
            get
            {
                return m_SubnetzeOhneAuslass;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_SubnetzeOhneAuslass)
                {
                    SetModified();
                    m_SubnetzeOhneAuslass = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("SubnetzeOhneAuslass");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("SubnetzeOhneAuslass");
                    NotifyPropertyChangedFinished("SubnetzeOhneAuslass");
                }
            }
        }

        /// <summary>
        /// Q regulators. They are excluded from the conduit count but added back into
        /// AnzahlElemente.
        /// </summary>
        protected int m_AnzahlQRegler;
        /// <summary>
        /// Anzahl der Q-Regler
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlQRegler", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlQRegler
        {
            get
            {
                return m_AnzahlQRegler;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlQRegler)
                {
                    SetModified();
                    m_AnzahlQRegler = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlQRegler");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlQRegler");
                    NotifyPropertyChangedFinished("AnzahlQRegler");
                }
            }
        }

        /// <summary>
        /// H regulators, treated like the Q regulators.
        /// </summary>
        protected int m_AnzahlHRegler;
        /// <summary>
        /// Anzahl der H-Regler
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlHRegler", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlHRegler
        {
            get
            {
                return m_AnzahlHRegler;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlHRegler)
                {
                    SetModified();
                    m_AnzahlHRegler = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlHRegler");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlHRegler");
                    NotifyPropertyChangedFinished("AnzahlHRegler");
                }
            }
        }

        /// <summary>
        /// Length-weighted mean slope: the sum of slope times length over all included pipes
        /// divided by LaengeKanalnetz, or 0 when there is no length. While the edge loop runs it
        /// holds the unweighted sum.
        /// </summary>
        protected double m_RohrgefaelleMittel;
        /// <summary>
        /// gemitteltes Gefälle im Modell (Netz)
        /// </summary>
        [ResultOutput("double")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_RohrgefaelleMittel", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double RohrgefaelleMittel
        {
            get
            {
                return m_RohrgefaelleMittel;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_RohrgefaelleMittel)
                {
                    SetModified();
                    m_RohrgefaelleMittel = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("RohrgefaelleMittel");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("RohrgefaelleMittel");
                    NotifyPropertyChangedFinished("RohrgefaelleMittel");
                }
            }
        }

        /// <summary>
        /// Throttles, filtered by group membership in group mode.
        /// </summary>
        protected int m_AnzahlDrosseln;
        /// <summary>
        /// Anzahl der Drosseln
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlDrosseln", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlDrosseln
        {
            get
            {
                return m_AnzahlDrosseln;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlDrosseln)
                {
                    SetModified();
                    m_AnzahlDrosseln = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlDrosseln");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlDrosseln");
                    NotifyPropertyChangedFinished("AnzahlDrosseln");
                }
            }
        }

        /// <summary>
        /// All areas in the whole model, or the member areas in group mode. This counts areas that
        /// fail the drainage test as well.
        /// </summary>
        protected int m_AnzahlFlaechen;
        /// <summary>
        /// Anzahl der Flaechen
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlFlaechen", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlFlaechen
        {
            get
            {
                return m_AnzahlFlaechen;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlFlaechen)
                {
                    SetModified();
                    m_AnzahlFlaechen = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlFlaechen");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlFlaechen");
                    NotifyPropertyChangedFinished("AnzahlFlaechen");
                }
            }
        }

        /// <summary>
        /// Runoff parameter sets, counted across the whole model in both modes.
        /// </summary>
        protected int m_AnzahlAbflussparameter;
        /// <summary>
        /// Anzahl Abflussparameter
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlAbflussparameter", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlAbflussparameter
        {
            get
            {
                return m_AnzahlAbflussparameter;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlAbflussparameter)
                {
                    SetModified();
                    m_AnzahlAbflussparameter = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlAbflussparameter");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlAbflussparameter");
                    NotifyPropertyChangedFinished("AnzahlAbflussparameter");
                }
            }
        }

        /// <summary>
        /// Soil classes, whole model in both modes.
        /// </summary>
        protected int m_AnzahlBodenklassen;
        /// <summary>
        /// Anzahl der Bodenklassen
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlBodenklassen", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlBodenklassen
        {
            get
            {
                return m_AnzahlBodenklassen;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlBodenklassen)
                {
                    SetModified();
                    m_AnzahlBodenklassen = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlBodenklassen");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlBodenklassen");
                    NotifyPropertyChangedFinished("AnzahlBodenklassen");
                }
            }
        }

        /// <summary>
        /// Rain series, whole model in both modes.
        /// </summary>
        protected int m_AnzahlRegenreihen;
        /// <summary>
        /// Anzahl der Regenreihen
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlRegenreihen", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlRegenreihen
        {
            get
            {
                return m_AnzahlRegenreihen;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlRegenreihen)
                {
                    SetModified();
                    m_AnzahlRegenreihen = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlRegenreihen");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlRegenreihen");
                    NotifyPropertyChangedFinished("AnzahlRegenreihen");
                }
            }
        }

        /// <summary>
        /// Evaporation series, whole model in both modes.
        /// </summary>
        protected int m_AnzahlVerdunstung;
        /// <summary>
        /// Anzahl der Verdunstungsreihen
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlVerdunstung", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlVerdunstung
        {
            get
            {
                return m_AnzahlVerdunstung;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlVerdunstung)
                {
                    SetModified();
                    m_AnzahlVerdunstung = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlVerdunstung");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlVerdunstung");
                    NotifyPropertyChangedFinished("AnzahlVerdunstung");
                }
            }
        }

        /// <summary>
        /// Open special profiles. This number is also subtracted from the special-profile count.
        /// </summary>
        protected int m_AnzahlGerinne;
        /// <summary>
        /// Anzahl der Gerinne im Netzwerk
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlGerinne", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlGerinne
        {
            get
            {
                return m_AnzahlGerinne;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlGerinne)
                {
                    SetModified();
                    m_AnzahlGerinne = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlGerinne");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlGerinne");
                    NotifyPropertyChangedFinished("AnzahlGerinne");
                }
            }
        }

        /// <summary>
        /// Time patterns, whole model in both modes.
        /// </summary>
        protected int m_AnzahlZeitmuster;
        /// <summary>
        /// Anzahl der Zeitmuster
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlZeitmuster", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlZeitmuster
        {
            get
            {
                return m_AnzahlZeitmuster;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlZeitmuster)
                {
                    SetModified();
                    m_AnzahlZeitmuster = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlZeitmuster");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlZeitmuster");
                    NotifyPropertyChangedFinished("AnzahlZeitmuster");
                }
            }
        }

        /// <summary>
        /// KostraDO objects, whole model in both modes.
        /// </summary>
        protected int m_AnzahlKostraDWD;
        /// <summary>
        /// Anzahl Regenreihen vom KOSTRADWD
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlKostraDWD", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlKostraDWD
        {
            get
            {
                return m_AnzahlKostraDWD;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlKostraDWD)
                {
                    SetModified();
                    m_AnzahlKostraDWD = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlKostraDWD");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlKostraDWD");
                    NotifyPropertyChangedFinished("AnzahlKostraDWD");
                }
            }
        }

        /// <summary>
        /// Control rules, whole model in both modes.
        /// </summary>
        protected int m_AnzahlRegeln;
        /// <summary>
        /// Anzahl der Steuerungsregeln im Netzwerk
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlRegeln", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlRegeln
        {
            get
            {
                return m_AnzahlRegeln;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlRegeln)
                {
                    SetModified();
                    m_AnzahlRegeln = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlRegeln");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlRegeln");
                    NotifyPropertyChangedFinished("AnzahlRegeln");
                }
            }
        }

        /// <summary>
        /// Profile lists, whole model in both modes.
        /// </summary>
        protected int m_AnzahlProfillisten;
        /// <summary>
        /// Anzahl Profillisten
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlProfillisten", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlProfillisten
        {
            get
            {
                return m_AnzahlProfillisten;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlProfillisten)
                {
                    SetModified();
                    m_AnzahlProfillisten = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlProfillisten");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlProfillisten");
                    NotifyPropertyChangedFinished("AnzahlProfillisten");
                }
            }
        }

        /// <summary>
        /// Fixed at 1 in group mode. Otherwise the number of GruppeDO objects.
        /// </summary>
        protected int m_AnzahlGruppen;
        /// <summary>
        /// Anzahl der Gruppen im Netzwerk
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlGruppen", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlGruppen
        {
            get
            {
                return m_AnzahlGruppen;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlGruppen)
                {
                    SetModified();
                    m_AnzahlGruppen = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlGruppen");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlGruppen");
                    NotifyPropertyChangedFinished("AnzahlGruppen");
                }
            }
        }

        /// <summary>
        /// Area of included outer catchments that have both a rain recorder and a manhole. The
        /// base-inflow sum uses all included outer catchments instead.
        /// </summary>
        protected double m_FlaecheAussengebiete;
        /// <summary>
        /// Gesamtfläche der Außengebiete
        /// </summary>
        [ResultOutput("double")]
        [Unit("ha", "ha", "Hektar")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_FlaecheAussengebiete", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double FlaecheAussengebiete
        {
            get
            {
                return m_FlaecheAussengebiete;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_FlaecheAussengebiete)
                {
                    SetModified();
                    m_FlaecheAussengebiete = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("FlaecheAussengebiete");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("FlaecheAussengebiete");
                    NotifyPropertyChangedFinished("FlaecheAussengebiete");
                }
            }
        }

        /// <summary>
        /// Outer catchments by group membership, or all of them, with or without an assigned
        /// recorder or manhole.
        /// </summary>
        protected int m_AnzahlAussengebiete;
        /// <summary>
        /// Anzahl von Außengebieten
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlAussengebiete", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlAussengebiete
        {
            get
            {
                return m_AnzahlAussengebiete;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlAussengebiete)
                {
                    SetModified();
                    m_AnzahlAussengebiete = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlAussengebiete");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlAussengebiete");
                    NotifyPropertyChangedFinished("AnzahlAussengebiete");
                }
            }
        }

        /// <summary>
        /// Dischargers by membership or in total, including those without a pipe that add no
        /// inflow.
        /// </summary>
        protected int m_AnzahlEinzeleinleiter;
        /// <summary>
        /// Anzahl von Einzeleinleitern
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlEinzeleinleiter", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlEinzeleinleiter
        {
            get
            {
                return m_AnzahlEinzeleinleiter;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlEinzeleinleiter)
                {
                    SetModified();
                    m_AnzahlEinzeleinleiter = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlEinzeleinleiter");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlEinzeleinleiter");
                    NotifyPropertyChangedFinished("AnzahlEinzeleinleiter");
                }
            }
        }

        /// <summary>
        /// Model inflow of included pipe-attached dischargers whose origin is fresh-water
        /// consumption.
        /// </summary>
        protected double m_SummeEELZuflussFrischwasser;
        /// <summary>
        /// Summe der Zuflüsse, die am Einzeleinleiter an das Frischwasser gekoppelt sind
        /// </summary>
        [ResultOutput("double")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_SummeEELZuflussFrischwasser", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double SummeEELZuflussFrischwasser
        {
            get
            {
                return m_SummeEELZuflussFrischwasser;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_SummeEELZuflussFrischwasser)
                {
                    SetModified();
                    m_SummeEELZuflussFrischwasser = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("SummeEELZuflussFrischwasser");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("SummeEELZuflussFrischwasser");
                    NotifyPropertyChangedFinished("SummeEELZuflussFrischwasser");
                }
            }
        }

        /// <summary>
        /// Model inflow of included pipe-attached dischargers whose origin is population.
        /// </summary>
        protected double m_SummeEELZuflussEinwohner;
        /// <summary>
        /// Summe der Zuflüsse, die am Einzeleinleiter an die Einwohner gekoppelt sind
        /// </summary>
        [ResultOutput("double")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_SummeEELZuflussEinwohner", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double SummeEELZuflussEinwohner
        {
            get
            {
                return m_SummeEELZuflussEinwohner;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_SummeEELZuflussEinwohner)
                {
                    SetModified();
                    m_SummeEELZuflussEinwohner = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("SummeEELZuflussEinwohner");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("SummeEELZuflussEinwohner");
                    NotifyPropertyChangedFinished("SummeEELZuflussEinwohner");
                }
            }
        }

        /// <summary>
        /// Model inflow of included pipe-attached dischargers whose origin is Direkt.
        /// </summary>
        protected double m_SummeEELZuflussDirekt;
        /// <summary>
        /// Summe der Zuflüsse, die am Einzeleinleiter direkt eingestellt werden
        /// </summary>
        [ResultOutput("double")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_SummeEELZuflussDirekt", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double SummeEELZuflussDirekt
        {
            get
            {
                return m_SummeEELZuflussDirekt;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_SummeEELZuflussDirekt)
                {
                    SetModified();
                    m_SummeEELZuflussDirekt = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("SummeEELZuflussDirekt");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("SummeEELZuflussDirekt");
                    NotifyPropertyChangedFinished("SummeEELZuflussDirekt");
                }
            }
        }

        protected double m_SummeEELZuflussSiedlungstyp;
        /// <summary>
        /// Summe der Zuflüsse, die am Einzeleinleiter an den Nutzungstyp gekoppelt sind
        /// </summary>
        [ResultOutput("double")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_SummeEELZuflussSiedlungstyp", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double SummeEELZuflussSiedlungstyp
        {
            get
            {
                return m_SummeEELZuflussSiedlungstyp;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_SummeEELZuflussSiedlungstyp)
                {
                    SetModified();
                    m_SummeEELZuflussSiedlungstyp = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("SummeEELZuflussSiedlungstyp");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("SummeEELZuflussSiedlungstyp");
                    NotifyPropertyChangedFinished("SummeEELZuflussSiedlungstyp");
                }
            }
        }

        /// <summary>
        /// Included areas that fail the drainage test, of any type. It is one of the three parts of
        /// FlaecheGesamt.
        /// </summary>
        protected double m_FlaecheKeinAbfluss;
        /// <summary>
        /// Flächenangabe Gesamtfläche, die nicht an ein Entwässerungssystem angeschlossen ist
        /// </summary>
        [ResultOutput("double")]
        [Unit("ha", "ha", "Hektar")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_FlaecheKeinAbfluss", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double FlaecheKeinAbfluss
        {
            get
            {
                return m_FlaecheKeinAbfluss;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_FlaecheKeinAbfluss)
                {
                    SetModified();
                    m_FlaecheKeinAbfluss = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("FlaecheKeinAbfluss");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("FlaecheKeinAbfluss");
                    NotifyPropertyChangedFinished("FlaecheKeinAbfluss");
                }
            }
        }

        /// <summary>
        /// Rain grids, whole model in both modes.
        /// </summary>
        protected int m_AnzahlRegenraster;
        /// <summary>
        /// Anzahl Regenraster
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlRegenraster", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlRegenraster
        {
            get
            {
                return m_AnzahlRegenraster;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlRegenraster)
                {
                    SetModified();
                    m_AnzahlRegenraster = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlRegenraster");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlRegenraster");
                    NotifyPropertyChangedFinished("AnzahlRegenraster");
                }
            }
        }

        /// <summary>
        /// Measurement data sets, whole model in both modes.
        /// </summary>
        protected int m_AnzahlMessdaten;
        /// <summary>
        /// Anzahl der Messdaten
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlMessdaten", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlMessdaten
        {
            get
            {
                return m_AnzahlMessdaten;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlMessdaten)
                {
                    SetModified();
                    m_AnzahlMessdaten = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlMessdaten");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlMessdaten");
                    NotifyPropertyChangedFinished("AnzahlMessdaten");
                }
            }
        }

        /// <summary>
        /// Infiltration elements, filtered by group membership in group mode.
        /// </summary>
        protected int m_AnzahlVersickerungselemente;
        /// <summary>
        /// Anzahl der Versickerungselemente im Netz
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlVersickerungselemente", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlVersickerungselemente
        {
            get
            {
                return m_AnzahlVersickerungselemente;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlVersickerungselemente)
                {
                    SetModified();
                    m_AnzahlVersickerungselemente = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlVersickerungselemente");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlVersickerungselemente");
                    NotifyPropertyChangedFinished("AnzahlVersickerungselemente");
                }
            }
        }

        /// <summary>
        /// Structures are counted across the whole model in both modes.
        /// </summary>
        protected int m_AnzahlBauwerke;
        /// <summary>
        /// Anzahl von Bauwerken im Modell
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlBauwerke", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlBauwerke
        {
            get
            {
                return m_AnzahlBauwerke;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlBauwerke)
                {
                    SetModified();
                    m_AnzahlBauwerke = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlBauwerke");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlBauwerke");
                    NotifyPropertyChangedFinished("AnzahlBauwerke");
                }
            }
        }

        /// <summary>
        /// Fixed at 0 in group mode. Otherwise the number of MetagruppeDO objects.
        /// </summary>
        protected int m_AnzahlSammelgruppen;
        /// <summary>
        /// Anzahl der Metagruppen im Modell
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlSammelgruppen", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlSammelgruppen
        {
            get
            {
                return m_AnzahlSammelgruppen;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlSammelgruppen)
                {
                    SetModified();
                    m_AnzahlSammelgruppen = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlSammelgruppen");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlSammelgruppen");
                    NotifyPropertyChangedFinished("AnzahlSammelgruppen");
                }
            }
        }

        /// <summary>
        /// Smallest slope class as an integer over all included areas, draining or not. It keeps
        /// its start value when there is no area.
        /// </summary>
        protected int m_NeigungsklasseMin;
        /// <summary>
        /// kleinste Neigungsklasse
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_NeigungsklasseMin", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int NeigungsklasseMin
        {
            get
            {
                return m_NeigungsklasseMin;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_NeigungsklasseMin)
                {
                    SetModified();
                    m_NeigungsklasseMin = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("NeigungsklasseMin");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("NeigungsklasseMin");
                    NotifyPropertyChangedFinished("NeigungsklasseMin");
                }
            }
        }

        /// <summary>
        /// Largest slope class as an integer, under the same rules as the minimum.
        /// </summary>
        protected int m_NeigungsklasseMax;
        /// <summary>
        /// größte Neigungsklasse
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_NeigungsklasseMax", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int NeigungsklasseMax
        {
            get
            {
                return m_NeigungsklasseMax;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_NeigungsklasseMax)
                {
                    SetModified();
                    m_NeigungsklasseMax = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("NeigungsklasseMax");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("NeigungsklasseMax");
                    NotifyPropertyChangedFinished("NeigungsklasseMax");
                }
            }
        }

        /// <summary>
        /// Area-weighted mean slope class, or the common class when Min and Max agree. Stored
        /// rounded to two decimals.
        /// </summary>
        protected double m_NeigungsklasseMittel;
        /// <summary>
        /// flächengewichtete mittlere Neigungsklasse
        /// </summary>
        [ResultOutput("double")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_NeigungsklasseMittel", 2, false, true, false, false, false)]
        public double NeigungsklasseMittel
        {
            get
            {
                return m_NeigungsklasseMittel;
            }
            set
            {
                bool setPropertyChanged = false;
                // Rounding happens before the comparison, so a new value that rounds to the stored
                // one, such as 2.3333 against 2.33, counts as no change and raises nothing.
                value = Math.Round(value, 2);
                if(value != m_NeigungsklasseMittel)
                {
                    SetModified();
                    m_NeigungsklasseMittel = Math.Round(value, 2);
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("NeigungsklasseMittel");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("NeigungsklasseMittel");
                    NotifyPropertyChangedFinished("NeigungsklasseMittel");
                }
            }
        }

        /// <summary>
        /// Rainwater treatment objects, whole model in both modes.
        /// </summary>
        protected int m_AnzahlRegenwasserbehandlung;
        /// <summary>
        /// Anzahl von Regenwasserbehandlungsanlagen
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlRegenwasserbehandlung", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlRegenwasserbehandlung
        {
            get
            {
                return m_AnzahlRegenwasserbehandlung;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlRegenwasserbehandlung)
                {
                    SetModified();
                    m_AnzahlRegenwasserbehandlung = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlRegenwasserbehandlung");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlRegenwasserbehandlung");
                    NotifyPropertyChangedFinished("AnzahlRegenwasserbehandlung");
                }
            }
        }

        /// <summary>
        /// Parcels, filtered by group membership in group mode.
        /// </summary>
        protected int m_AnzahlFlurstuecke;
        /// <summary>
        /// Anzahl der Flurstuecke
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlFlurstuecke", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlFlurstuecke
        {
            get
            {
                return m_AnzahlFlurstuecke;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlFlurstuecke)
                {
                    SetModified();
                    m_AnzahlFlurstuecke = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlFlurstuecke");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlFlurstuecke");
                    NotifyPropertyChangedFinished("AnzahlFlurstuecke");
                }
            }
        }

        /// <summary>
        /// GipsEinzugsflaecheDO objects, filtered by group membership in group mode.
        /// </summary>
        protected int m_AnzahlEinzugsflaechen;
        /// <summary>
        /// Anzahl der GIPS-Einzugsflaechen
        /// </summary>
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlEinzugsflaechen", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlEinzugsflaechen
        {
            get
            {
                return m_AnzahlEinzugsflaechen;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlEinzugsflaechen)
                {
                    SetModified();
                    m_AnzahlEinzugsflaechen = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlEinzugsflaechen");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlEinzugsflaechen");
                    NotifyPropertyChangedFinished("AnzahlEinzugsflaechen");
                }
            }
        }

        /// <summary>
        /// Gesamtflaeche times BasisZufluss summed over every included outer catchment, assigned or
        /// not.
        /// </summary>
        protected double m_SummeAgBasis;
        /// <summary>
        /// Summe der temporären Zuflüsse über Außengebiete direkt am Schacht (Basis)
        /// </summary>
        [ResultOutput("double")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_SummeAgBasis", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double SummeAgBasis
        {
            get
            {
                return m_SummeAgBasis;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_SummeAgBasis)
                {
                    SetModified();
                    m_SummeAgBasis = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("SummeAgBasis");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("SummeAgBasis");
                    NotifyPropertyChangedFinished("SummeAgBasis");
                }
            }
        }

        /// <summary>
        /// Paved draining areas whose load category is Eins.
        /// </summary>
        protected double m_FlaecheKategorieEins;
        /// <summary>
        /// Belastungskategorie Summe EINS
        /// </summary>
        [ResultOutput("double")]
        [Unit("ha", "ha", "Hektar")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_FlaecheKategorieEins", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double FlaecheKategorieEins
        {
            get
            {
                return m_FlaecheKategorieEins;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_FlaecheKategorieEins)
                {
                    SetModified();
                    m_FlaecheKategorieEins = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("FlaecheKategorieEins");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("FlaecheKategorieEins");
                    NotifyPropertyChangedFinished("FlaecheKategorieEins");
                }
            }
        }

        /// <summary>
        /// Paved draining areas whose load category is Zwei.
        /// </summary>
        protected double m_FlaecheKategorieZwei;
        /// <summary>
        /// Belastungskategorie Summe ZWEI
        /// </summary>
        [ResultOutput("double")]
        [Unit("ha", "ha", "Hektar")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_FlaecheKategorieZwei", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double FlaecheKategorieZwei
        {
            get
            {
                return m_FlaecheKategorieZwei;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_FlaecheKategorieZwei)
                {
                    SetModified();
                    m_FlaecheKategorieZwei = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("FlaecheKategorieZwei");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("FlaecheKategorieZwei");
                    NotifyPropertyChangedFinished("FlaecheKategorieZwei");
                }
            }
        }

        /// <summary>
        /// Paved draining areas whose load category is Drei.
        /// </summary>
        protected double m_FlaecheKategorieDrei;
        /// <summary>
        /// Belastungskategorie Summe DREI
        /// </summary>
        [ResultOutput("double")]
        [Unit("ha", "ha", "Hektar")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_FlaecheKategorieDrei", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double FlaecheKategorieDrei
        {
            get
            {
                return m_FlaecheKategorieDrei;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_FlaecheKategorieDrei)
                {
                    SetModified();
                    m_FlaecheKategorieDrei = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("FlaecheKategorieDrei");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("FlaecheKategorieDrei");
                    NotifyPropertyChangedFinished("FlaecheKategorieDrei");
                }
            }
        }

        /// <summary>
        /// Paved draining areas whose load category is Keine. Categories outside these four land in
        /// no sum.
        /// </summary>
        protected double m_FlaecheKategorieOhne;
        /// <summary>
        /// fehlende Belastungskategorie und Teilzugsgebietszuweisung bei versiegelten Flächen
        /// </summary>
        [ResultOutput("double")]
        [Unit("ha", "ha", "Hektar")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_FlaecheKategorieOhne", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double FlaecheKategorieOhne
        {
            get
            {
                return m_FlaecheKategorieOhne;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_FlaecheKategorieOhne)
                {
                    SetModified();
                    m_FlaecheKategorieOhne = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("FlaecheKategorieOhne");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("FlaecheKategorieOhne");
                    NotifyPropertyChangedFinished("FlaecheKategorieOhne");
                }
            }
        }

        /// <summary>
        /// Pipes whose Anzahl is greater than 1, filtered by membership in group mode.
        /// </summary>
        protected int m_AnzahlRohre;
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlRohre", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlRohre
        {
            get
            {
                return m_AnzahlRohre;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlRohre)
                {
                    SetModified();
                    m_AnzahlRohre = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlRohre");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlRohre");
                    NotifyPropertyChangedFinished("AnzahlRohre");
                }
            }
        }

        /// <summary>
        /// Edges for which CheckParallel returns false, filtered by membership in group mode.
        /// </summary>
        protected int m_AnzahlParalleleRohre;
        [ResultOutput("int")]
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_AnzahlParalleleRohre", EvdaniaDataType2.Default, false, true, false, false, false)]
        public int AnzahlParalleleRohre
        {
            get
            {
                return m_AnzahlParalleleRohre;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_AnzahlParalleleRohre)
                {
                    SetModified();
                    m_AnzahlParalleleRohre = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("AnzahlParalleleRohre");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("AnzahlParalleleRohre");
                    NotifyPropertyChangedFinished("AnzahlParalleleRohre");
                }
            }
        }

        /// <summary>
        /// Summed length of the pipes counted in AnzahlRohre, computed by SummierteLaenge from the
        /// same filter.
        /// </summary>
        protected double m_LaengeAnzRohre;
        [Description(@"")]
        [EvdaniaMetaData("NetzStatistik_LaengeAnzRohre", EvdaniaDataType2.Default, false, true, false, false, false)]
        public double LaengeAnzRohre
        {
            get
            {
                return m_LaengeAnzRohre;
            }
            set
            {
                bool setPropertyChanged = false;
                if(value != m_LaengeAnzRohre)
                {
                    m_LaengeAnzRohre = value;
                    setPropertyChanged = true;
                }
                if(setPropertyChanged)
                    NotifyPropertyChangedStarted("LaengeAnzRohre");
                if(setPropertyChanged)
                {
                    NotifyPropertyChanged("LaengeAnzRohre");
                    NotifyPropertyChangedFinished("LaengeAnzRohre");
                }
            }
        }
        /// <summary>
        /// Marks this object as one that is written as result output.
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The result row goes to the table named NetzStatistik.
        /// </summary>
        protected override string ResultTable
        {
            get
            {
                return "NetzStatistik";
            }
        }
        /// <summary>
        /// Binds each statistic to its named parameter and runs the command once. The prepared
        /// command must declare every parameter named here. The untouched sentinel extremes are
        /// stored as they are.
        /// </summary>
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
            command.Parameters["@AnzahlPumpen"].Value = AnzahlPumpen;
            command.Parameters["@AnzahlSonderprofile"].Value = AnzahlSonderprofile;
            command.Parameters["@AnzahlTiden"].Value = AnzahlTiden;
            command.Parameters["@AnzahlSpeicherschaechte"].Value = AnzahlSpeicherschaechte;
            command.Parameters["@AnzahlSchaechte"].Value = AnzahlSchaechte;
            command.Parameters["@AnzahlElemente"].Value = AnzahlElemente;
            command.Parameters["@AnzahlTorAuslaesse"].Value = AnzahlTorAuslaesse;
            command.Parameters["@AnzahlFreieAuslaesse"].Value = AnzahlFreieAuslaesse;
            command.Parameters["@AnzahlWehre"].Value = AnzahlWehre;
            command.Parameters["@AnzahlHaltungen"].Value = AnzahlHaltungen;
            command.Parameters["@AnzahlGS"].Value = AnzahlGS;
            command.Parameters["@LaengeKanalnetz"].Value = LaengeKanalnetz;
            command.Parameters["@VolumenHaltungen"].Value = VolumenHaltungen;
            command.Parameters["@FlaecheGesamt"].Value = FlaecheGesamt;
            command.Parameters["@FlaecheUndurchlaessig"].Value = FlaecheUndurchlaessig;
            command.Parameters["@FlaecheDurchlaessig"].Value = FlaecheDurchlaessig;
            command.Parameters["@EinwohnerGesamt"].Value = EinwohnerGesamt;
            command.Parameters["@AnzahlTeileinzugsgebiete"].Value = AnzahlTeileinzugsgebiete;
            command.Parameters["@RohrsohleMin"].Value = RohrsohleMin;
            command.Parameters["@RohrsohleMax"].Value = RohrsohleMax;
            command.Parameters["@SchachtsohleMax"].Value = SchachtsohleMax;
            command.Parameters["@SchachtsohleMin"].Value = SchachtsohleMin;
            command.Parameters["@SchachtscheitelMin"].Value = SchachtscheitelMin;
            command.Parameters["@SchachtscheitelMax"].Value = SchachtscheitelMax;
            command.Parameters["@GelaendeMin"].Value = GelaendeMin;
            command.Parameters["@GelaendeMax"].Value = GelaendeMax;
            command.Parameters["@RohrlaengeMin"].Value = RohrlaengeMin;
            command.Parameters["@RohrlaengeMax"].Value = RohrlaengeMax;
            command.Parameters["@FlaecheTeileinzugsgebiete"].Value = FlaecheTeileinzugsgebiete;
            command.Parameters["@RohrgefaelleMin"].Value = RohrgefaelleMin;
            command.Parameters["@RohrgefaelleMax"].Value = RohrgefaelleMax;
            command.Parameters["@AnzahlSchieber"].Value = AnzahlSchieber;
            command.Parameters["@TWAbflussSchmutz"].Value = TWAbflussSchmutz;
            command.Parameters["@TWAbflussFremd"].Value = TWAbflussFremd;
            command.Parameters["@TWAbflussKonstant"].Value = TWAbflussKonstant;
            command.Parameters["@AnzahlHaltungenFlaeche"].Value = AnzahlHaltungenFlaeche;
            command.Parameters["@AnzahlStrassen"].Value = AnzahlStrassen;
            command.Parameters["@AnzahlStoffe"].Value = AnzahlStoffe;
            command.Parameters["@AnzahlRegenschreiber"].Value = AnzahlRegenschreiber;
            command.Parameters["@DeckelhoeheMin"].Value = DeckelhoeheMin;
            command.Parameters["@DeckelhoeheMax"].Value = DeckelhoeheMax;
            // Both profile-type lists are converted by BLOBConverter into a single column value
            // each, keeping their index alignment.
            command.Parameters["@ProfiltypAnzahl"].Value = Evdania.Extran.Database.BLOBConverter.ToBLOB(ProfiltypAnzahl);
            command.Parameters["@ProfiltypLaenge"].Value = Evdania.Extran.Database.BLOBConverter.ToBLOB(ProfiltypLaenge);
            command.Parameters["@Subnetze"].Value = Subnetze;
            command.Parameters["@SubnetzeOhneAuslass"].Value = SubnetzeOhneAuslass;
            command.Parameters["@AnzahlQRegler"].Value = AnzahlQRegler;
            command.Parameters["@AnzahlHRegler"].Value = AnzahlHRegler;
            command.Parameters["@RohrgefaelleMittel"].Value = RohrgefaelleMittel;
            command.Parameters["@AnzahlDrosseln"].Value = AnzahlDrosseln;
            command.Parameters["@AnzahlFlaechen"].Value = AnzahlFlaechen;
            command.Parameters["@AnzahlAbflussparameter"].Value = AnzahlAbflussparameter;
            command.Parameters["@AnzahlBodenklassen"].Value = AnzahlBodenklassen;
            command.Parameters["@AnzahlRegenreihen"].Value = AnzahlRegenreihen;
            command.Parameters["@AnzahlVerdunstung"].Value = AnzahlVerdunstung;
            command.Parameters["@AnzahlGerinne"].Value = AnzahlGerinne;
            command.Parameters["@AnzahlZeitmuster"].Value = AnzahlZeitmuster;
            command.Parameters["@AnzahlKostraDWD"].Value = AnzahlKostraDWD;
            command.Parameters["@AnzahlRegeln"].Value = AnzahlRegeln;
            command.Parameters["@AnzahlProfillisten"].Value = AnzahlProfillisten;
            command.Parameters["@AnzahlGruppen"].Value = AnzahlGruppen;
            command.Parameters["@FlaecheAussengebiete"].Value = FlaecheAussengebiete;
            command.Parameters["@AnzahlAussengebiete"].Value = AnzahlAussengebiete;
            command.Parameters["@AnzahlEinzeleinleiter"].Value = AnzahlEinzeleinleiter;
            command.Parameters["@SummeEELZuflussFrischwasser"].Value = SummeEELZuflussFrischwasser;
            command.Parameters["@SummeEELZuflussEinwohner"].Value = SummeEELZuflussEinwohner;
            command.Parameters["@SummeEELZuflussDirekt"].Value = SummeEELZuflussDirekt;
            command.Parameters["@SummeEELZuflussSiedlungstyp"].Value = SummeEELZuflussSiedlungstyp;
            command.Parameters["@FlaecheKeinAbfluss"].Value = FlaecheKeinAbfluss;
            command.Parameters["@AnzahlRegenraster"].Value = AnzahlRegenraster;
            command.Parameters["@AnzahlMessdaten"].Value = AnzahlMessdaten;
            command.Parameters["@AnzahlVersickerungselemente"].Value = AnzahlVersickerungselemente;
            command.Parameters["@AnzahlBauwerke"].Value = AnzahlBauwerke;
            command.Parameters["@AnzahlSammelgruppen"].Value = AnzahlSammelgruppen;
            command.Parameters["@NeigungsklasseMin"].Value = NeigungsklasseMin;
            command.Parameters["@NeigungsklasseMax"].Value = NeigungsklasseMax;
            command.Parameters["@NeigungsklasseMittel"].Value = NeigungsklasseMittel;
            command.Parameters["@AnzahlRegenwasserbehandlung"].Value = AnzahlRegenwasserbehandlung;
            command.Parameters["@AnzahlFlurstuecke"].Value = AnzahlFlurstuecke;
            command.Parameters["@AnzahlEinzugsflaechen"].Value = AnzahlEinzugsflaechen;
            command.Parameters["@SummeAgBasis"].Value = SummeAgBasis;
            command.Parameters["@FlaecheKategorieEins"].Value = FlaecheKategorieEins;
            command.Parameters["@FlaecheKategorieZwei"].Value = FlaecheKategorieZwei;
            command.Parameters["@FlaecheKategorieDrei"].Value = FlaecheKategorieDrei;
            command.Parameters["@FlaecheKategorieOhne"].Value = FlaecheKategorieOhne;
            command.Parameters["@AnzahlRohre"].Value = AnzahlRohre;
            command.Parameters["@AnzahlParalleleRohre"].Value = AnzahlParalleleRohre;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // The modification time goes through a converter that also receives the command,
            // rather than being assigned directly.
            command.Parameters["@LastModified"].Value = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            command.Parameters["@Id"].Value = Id;
            // The @Original_Id parameter is optional. It is set to the current Id only when the
            // command declares it, so the same method serves commands with and without it.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;

            // Executed without reading any result.
            command.ExecuteNonQuery();
        }


        /// <summary>
        /// Nothing of this type is written as model data.
        /// </summary>
        protected override bool ModelOutput
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Has no body, so for the model data path no parameter is set and the command is never
        /// executed.
        /// </summary>
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
        }

        /// <summary>
        /// Picks the write path from the attribute type argument. Only ResultOutputAttribute binds
        /// and executes, and every other type goes to the empty model-data method.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // This is an exact type comparison, so a subclass of ResultOutputAttribute takes the
            // model-data path.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            ExecuteDbCommandStamm(command);
        }

    }
}
