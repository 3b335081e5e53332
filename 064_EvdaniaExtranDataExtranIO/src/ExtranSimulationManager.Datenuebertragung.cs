/*
 * Filters a run's measurement series, sets initial water levels by spreading them through the
 * sewer network, and hands the network objects to the simulation. DeleteUnusedMessdatenAndPrepare
 * prepares each series for the simulation or report window and sorts it into the control,
 * flow-adjustment, water-level-adjustment or deviation lists. It deletes series that end up
 * without data. BerechneAnfangswasserstand takes levels from outlets and coupling boundaries and
 * calls PropagiereAnfangswasserstand, which spreads each level breadth-first across edges it can
 * pass. DatenUebertragen adds curves, profiles, nodes, edges, rules and structures to the
 * simulation and stores each returned DTO on its object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.Langzeit;
using Evdania.ProgramManagement;

namespace Evdania.Extran.Data.ExtranIO
{
	/// <summary>
	/// Managerklasse des Datenmanagements für Simulationsläufe.
	/// Das Mangementsubsystem ist für die Füllung des Modells zuständig. Alle Daten
	/// werden in zentralen Listen verwaltet. Bei der Validierung der Daten
	/// werden Referenzen des Datenmodells aufgelöst. Die Listen enthalten alle
	/// Objekte ausser den Zeitreihen, die paarweise in Messdaten und Prognosen unterteilt werden.
	/// Diese sind einseitig von den Objekten (Messwert ist Attribut des zugehörigen Elements)
	/// aus erreichbar.
	/// </summary>
	public partial class ExtranSimulationManager : ExtranManager
	{
		/// <summary>
		/// Eliminiert alle Messdaten aus Liste die nicht genutzt werden oder für die Simulation
		/// bedeutungslos sind.
		/// </summary>
		private void DeleteUnusedMessdatenAndPrepare(bool dataCheckOnly)
		{
			// Series to remove are collected here and deleted after the loop, so extranSystem is
			// not changed while it is being enumerated.
			List<MessdatenDO> toDelete = new List<MessdatenDO>();
			foreach (MessdatenDO messdaten in extranSystem.GetEnum<MessdatenDO>())
			{
				// When dataCheckOnly is true or parameter is null, no series is prepared, sorted
				// or deleted.
				if (!dataCheckOnly && parameter != null)
				{
					#region Prüfung welche Messdaten an die Simulation gesendet werden.
					// Sim series that control an element are prepared over the simulation window,
					// not the report window.
					if (messdaten.Typ == EZeitreihe.Sim && messdaten.MessdatenSteuernElement && messdaten.ElementRef != null)
					{
						#region steuernde Messdaten
						bool isZielElement = messdaten.ElementRef is PumpeDO || messdaten.ElementRef is DrosselDO || messdaten.ElementRef is QReglerDO;
						messdaten.PrepareMessdatenSimulation(parameter.SimulationAnfang, parameter.SimulationEnde);
						// Only a controlled pump, throttle or Q regulator loses its empty series;
						// a controlling series on any other element stays in
						// steuerungMessdatenListe even without values.
						if (!messdaten.MessdatenVorhanden() && isZielElement)
						{
							toDelete.Add(messdaten);
						}
						else
						{
							steuerungMessdatenListe.Add(messdaten);
						}

						#endregion
					}

					else if (messdaten.Typ == EZeitreihe.Sim)
					{
						//Prio 1 wenn laufende Simulation oder Messdaten für die Kalibrierung relevant sind, dann übertragen
						messdaten.IsHeOnlineSim = IsHEOnlineSim;
						messdaten.PrepareMessdatenSimulation(parameter.BerichtAnfang, parameter.BerichtEnde);

						// In an HE online simulation the series is kept even when it holds no
						// values for the report window.
						if (messdaten.MessdatenVorhanden() || IsHEOnlineSim)
						{
							#region Prio 2 laufende Simulation

							// Flow adjustment needs all three: no prognosis transition, the
							// series' own OnlineAnpassung flag, and the global anpassungMessdaten
							// switch.
							if (PrognosisTransition == null && messdaten.OnlineAnpassung && anpassungMessdaten) //Im Onlinefrieren werden Messdaten nicht zur Anpassung benutzt.
							{
								// Q and H regulators derive from RohrDO but are never used for
								// flow adjustment; the pipe must also be in rohrListe.
								if (messdaten.ElementRef is RohrDO rohr &&
									!(rohr is QReglerDO) && !(rohr is HReglerDO) &&
								IsAvailableForOnlineAdjustment(rohr) &&
									rohrListe.Contains(rohr))
								{
									messdatenDurchflussListe.Add(messdaten);

									AddFlowAdjustmentNodesToRunningOutput(rohr, knotenListeLaufend);
								}
							}

							// The deviation object is created independently of the adjustment
							// branch, for any edge that is part of the running output.
							if (messdaten.ElementRef is KanteDO kante && kantenListeLaufend.Contains(kante))
							{
								var abweichung = new AbweichungKante(messdaten) { Name = messdaten.ElementRef.Name };
								kante.Abweichung = abweichung;
								abweichungKanteListe.Add(abweichung);
							}

							#endregion
						}
						else //Prio 4
						{
							toDelete.Add(messdaten);
						}
					}

					if (messdaten.Typ == EZeitreihe.Wasserstand)
					{
						messdaten.IsHeOnlineSim = IsHEOnlineSim;
						messdaten.PrepareMessdatenSimulation(parameter.BerichtAnfang, parameter.BerichtEnde);
						if (messdaten.MessdatenVorhanden() || IsHEOnlineSim)
						{
							#region Prio 2 Prüfung wo der Messwert zur Anpassung verwendet wird
							if (PrognosisTransition == null)
							{
								if (messdaten.ElementRef is KnotenDO knoten)
								{
									if (IsAvailableForOnlineAdjustment(knoten) &&
										messdaten.OnlineAnpassung && anpassungMessdaten)
									{
										messdatenWasserstandListe.Add(messdaten);
									}
								}
							}

							if (messdaten.ElementRef is KnotenDO knoten2 && knotenListeLaufend.Contains(knoten2))
							{
								// The node's invert level is passed with the series when its
								// deviation object is built.
								var abweichung = new AbweichungKnoten(messdaten, knoten2.Sohlhoehe) { Name = messdaten.ElementRef.Name };
								knoten2.Abweichung = abweichung;
								abweichungKnotenListe.Add(abweichung);
							}
							#endregion
						}
						else //Prio 4 weder Details noch Prädiktion
						{
							toDelete.Add(messdaten);
						}
					}

					if (messdaten.Typ == EZeitreihe.Niederschlag)
					{
						messdaten.PrepareMessdatenSimulation(parameter.BerichtAnfang, parameter.BerichtEnde);
						if (!messdaten.MessdatenVorhanden())
						{
							toDelete.Add(messdaten);
						}
					}

					// Target-flow series are dropped outright unless the run lets measurements
					// control elements, and then only kept if they control an element and have
					// data in the simulation window.
					if (messdaten.Typ == EZeitreihe.ZielvorgabeQ2 || messdaten.Typ == EZeitreihe.ZielvorgabeQZu)
					{
						if (!parameter.MessdatenSteuernElemente)
						{
							toDelete.Add(messdaten);
						}
						else
						{
							if (!messdaten.MessdatenSteuernElement || messdaten.ElementRef == null)
							{
								toDelete.Add(messdaten);
							}
							else
							{
								messdaten.PrepareMessdatenSimulation(parameter.SimulationAnfang, parameter.SimulationEnde);
								if (!messdaten.MessdatenVorhanden())
								{
									toDelete.Add(messdaten);
								}
								else
								{
									steuerungMessdatenListe.Add(messdaten);
								}
							}
						}
					}
					#endregion
				}
			}

			// Deleting the series here also removes them from the enumeration that later steps
			// use.
			foreach (MessdatenDO messdatum in toDelete)
			{
				extranSystem.Delete(messdatum);
			}
		}


		/// <summary>
		/// Blocks until a pending report task has finished, then clears it so a second call returns
		/// at once; with no task it does nothing.
		/// </summary>
		private void WaitForReporter()
		{
			if (reportCallerTask != null)
			{
				reportCallerTask.Wait();
				reportCallerTask = null;
			}
		}

		/// <summary>
		/// Sets starting levels from outlets with a fixed water level and, when coupling is active,
		/// from groundwater coupling boundaries.
		/// </summary>
		private void BerechneAnfangswasserstand()
		{
			List<AuslassDO> auslaesse = extranSystem.GetList<AuslassDO>();

			//Es darf nichts wiedersprochen werden. Werte können immer gesetzt werden.
			extranSystem.DoValidation = false;
			foreach (var aus in auslaesse)
			{

				// Outlets with a non-return flap are skipped, and only a constant level above the
				// outlet invert is spread.
				if (aus.KonstanterWasserspiegel.HasValue && !aus.Rueckschlagklappe)
				{
					if (aus.Sohlhoehe < aus.KonstanterWasserspiegel.Value)
					{
						PropagiereAnfangswasserstand(aus, aus.KonstanterWasserspiegel.Value);
					}
				}
			}
			if (wasserstandRandbedingungKopplungAktiv)
			{
				foreach (var grundwasserkopplung in grundwasserkopplungListe)
				{
					// Level is node invert plus the coupling value interpolated at
					// SimulationAnfang, e.g. invert 100.0 and value 1.5 give 101.5, which is
					// spread because it exceeds 100.0.
					var wasserstand =
						grundwasserkopplung.Key.Sohlhoehe +
						WasserstandRandbedingungKopplung.Interpolate(grundwasserkopplung.Value, parameter.SimulationAnfang);
					//Wird ein höherer Wasserstand erwartet, so wird der Anfangswasserstand in das Netz ausgebreitet
					if (grundwasserkopplung.Key.Sohlhoehe < wasserstand)
					{
						PropagiereAnfangswasserstand(grundwasserkopplung.Key, wasserstand);
					}
				}
			}
			// Validation is switched back on only after all seeds have been propagated.
			extranSystem.DoValidation = true;
		}

		/// <summary>
		/// Breadth-first spread of one water level from a start node through all edges the level
		/// can pass.
		/// </summary>
		private void PropagiereAnfangswasserstand(KnotenDO knoten, double wasserstand)
		{
			Queue<KnotenDO> queue = new Queue<KnotenDO>();

			//Ausbreitung per Breitensuche. Solange die Ausbreitung nicht wiederspricht (zirkulaere Abhängigkeiten)
			//wird der Wasserstand in die benachbarten Knoten weitergetragen.
			while (knoten != null)
			{
				// A node that already holds an equal or higher starting level above its invert is
				// not overwritten and its edges are not followed.
				if (knoten.Anfangswasserstand is double aw && aw >= wasserstand && knoten.Sohlhoehe < wasserstand)
				{
					knoten = queue.Count == 0 ? null : queue.Dequeue();
					continue;
				}
				// The stored level is capped at ground level, e.g. level 101.5 with ground at
				// 101.0 stores 101.0.
				knoten.Anfangswasserstand = Math.Min(knoten.Gelaendehoehe, wasserstand);
				foreach (var kante in knoten.GetKanten())
				{
					// An edge already set to this level is skipped, so each edge enqueues its far
					// node at most once per call.
					if (!kante.CanSimulate || kante.Anfangswasserstand == wasserstand)
						continue;
					// The current node is the lower end, so water would have to flow back
					// upstream; non-return flaps block this.
					if (kante.SchachtUntenRef == knoten)
					{
						// per default können wir Wasser in den KnotenDO einglätten
						bool breakCondition = true;
						//können wir Wasser hinausglätten? Falls ja müssen wir es nch in den weiteren Knoten ausbreiten.
						if (kante is RohrDO)
						{
							breakCondition = !(kante as RohrDO).Rueckschlagklappe;
							// Both pipe inverts must lie below the level for it to pass.
							breakCondition &= ((kante as RohrDO).SohlhoeheObenOr0 < wasserstand) && ((kante as RohrDO).SohlhoeheUntenOr0 < wasserstand);
							if (kante is QReglerDO)
							{
								// A Q regulator with MaxRueckfluss of 0 allows no backflow and
								// stops the spread.
								breakCondition &= (kante as QReglerDO).MaxRueckfluss != 0;
							}
						}
						else if (kante is WehrDO)
						{
							breakCondition = !(kante as WehrDO).Rueckschlagklappe;
							breakCondition &= (kante as WehrDO).Schwellenhoehe < wasserstand;
						}
						else if (kante is GrundSeitenauslassDO)
						{
							breakCondition = !(kante as GrundSeitenauslassDO).Rueckschlagklappe;
							breakCondition &= (kante as GrundSeitenauslassDO).HoeheUnterkante < wasserstand;
						}
						else if (kante is DrosselDO)
						{
							breakCondition = !(kante as DrosselDO).Rueckschlagklappe;
							// The throttle threshold is the upper shaft's invert plus Sohlabstand.
							breakCondition &= ((kante as DrosselDO).Sohlabstand + kante.SchachtObenRef.Sohlhoehe) < wasserstand;
						}
						else if (kante is PumpeDO)
						{
							breakCondition = false; //Pumpe glättet definitiv nicht in den KnotenDO.
						}

						// Edge types not tested above keep breakCondition true and always pass the
						// level on.
						if (breakCondition)
						{
							kante.Anfangswasserstand = wasserstand;
							queue.Enqueue(kante.SchachtObenRef);
						}
					}
					else if (kante.SchachtObenRef == knoten)
					{
						bool breakCondition = true;
						if (kante is RohrDO)
						{
							breakCondition = (kante as RohrDO).SohlhoeheObenOr0 < wasserstand && (kante as RohrDO).SohlhoeheUntenOr0 < wasserstand;
						}
						else if (kante is WehrDO)
						{
							breakCondition = (kante as WehrDO).Schwellenhoehe < wasserstand;
						}
						else if (kante is DrosselDO)
						{
							breakCondition = (kante as DrosselDO).Sohlabstand + kante.SchachtObenRef.Sohlhoehe < wasserstand;
						}
						else if (kante is GrundSeitenauslassDO)
						{
							breakCondition = (kante as GrundSeitenauslassDO).HoeheUnterkante < wasserstand;
						}
						else if (kante is PumpeDO)
						{
							breakCondition = false; //Pumpe glättet definitiv nicht in den KnotenDO.
						}

						if (breakCondition)
						{
							kante.Anfangswasserstand = wasserstand;
							queue.Enqueue(kante.SchachtUntenRef);
						}
					}
				}
				// The loop ends when the queue is empty.
				if (queue.Count == 0)
				{
					knoten = null;
				}
				else
				{
					knoten = queue.Dequeue();
				}
			}
		}

		/// <summary>
		/// Adds all simulatable objects to the simulation in a fixed order and keeps each returned
		/// DTO on its data object.
		/// </summary>
		private void DatenUebertragen()
		{
			if (parameter != null)
			{
				// An optional run-wide inflow share overwrites the value on every subcatchment.
				if (parameter.ZuflussanteilSchachtUnten.HasValue)
				{
					extranSystem.GetList<TeileinzugsgebietDO>().ForEach(t =>
							t.ZuflussanteilSchachtUnten = parameter.ZuflussanteilSchachtUnten.Value);
				}
			}

			extranSystem.GetList<KurveDO>().ForEach(s => simulation.Add(s));

			if (gueteSimulation)
			{
				stoffliste.ForEach(s => s.DTO = simulation.Add(s));
			}

			extranSystem.GetList<SonderprofilDO>().ForEach(s =>
			{
				// Special profiles are added only when something references them.
				if (s.ListRefs.Count > 0) s.DTO = simulation.Add(s);
			});

			schachtListe.ForEach(s =>
			{
				// double.MaxValue marks a missing height; one height fills the other, and when
				// both are missing both stay MaxValue.
				if (s.Deckelhoehe == double.MaxValue) s.Deckelhoehe = s.Gelaendehoehe;
				if (s.Gelaendehoehe == double.MaxValue) s.Gelaendehoehe = s.Deckelhoehe;
				s.DTO = simulation.Add(s);
			});

			if (gueteSimulation)
			{
				int anzahl = stoffliste.Count;
				// Every node is sized for the substance count once substances have been added.
				knotenListe.ForEach(k => k.InitStoff(anzahl));
			}

			extranSystem.GetList<AuslassDO>(s => s.CanSimulate).ForEach(s => s.DTO = simulation.Add(s));
			extranSystem.GetList<SpeicherschachtDO>(s => s.CanSimulate).ForEach(s =>
			{
				// Functional storage shafts are raised to ground level. Others are raised to the
				// top table entry plus invert, e.g. invert 95.0 and last key 4.0 give 99.0.
				if (s.Typ == ESpeicherschacht.Funktional && s.HoeheVollfuellung < s.Gelaendehoehe)
				{
					s.HoeheVollfuellung = s.Gelaendehoehe;
				}
				else if (s.Tabelle != null && s.Tabelle.Count > 0 && s.HoeheVollfuellung < s.Tabelle.Last().Key + s.Sohlhoehe)
				{
					s.HoeheVollfuellung = s.Tabelle.Last().Key + s.Sohlhoehe;
				}

				s.DTO = simulation.Add(s);
			});
			extranSystem.GetList<VersickerungselementDO>(s => s.CanSimulate).ForEach(s =>
			{
				// Same rule as for storage shafts, except that only Mulde_Teich elements use the
				// table bound.
				if (s.Typ != EVersickerungselement.Mulde_Teich && s.HoeheVollfuellung < s.Gelaendehoehe)
				{
					s.HoeheVollfuellung = s.Gelaendehoehe;
				}
				else if (s.Tabelle != null && s.Tabelle.Count > 0 && s.HoeheVollfuellung < s.Tabelle.Last().Key + s.Sohlhoehe)
				{
					s.HoeheVollfuellung = s.Tabelle.Last().Key + s.Sohlhoehe;
				}

				s.DTO = simulation.Add(s);
			});
			extranSystem.GetList<AbzweigDO>(s => s.CanSimulate).ForEach(s => s.DTO = simulation.Add(s));

			// QReglerDO und HReglerDO werden ausgenommen, da sie als Aufgeständerte Rohre modelliert
			// werden.
			rohrListe.ForEach(s =>
													{
														// Regulators are left out here and added below from
														// their own lists.
														if (!(s is QReglerDO) && !(s is HReglerDO))
														{
															s.DTO = simulation.Add(s);
														}
													});
			extranSystem.GetList<WehrDO>().ForEach(s =>
			{
				// A weir that cannot move loses any starting position.
				if (!s.Verfahrbar)
					s.Anfangsstellung = null;
				if (s.CanSimulate)
					s.DTO = simulation.Add(s);
			});
			extranSystem.GetList<SchieberDO>().ForEach(s =>
			{
				if (s.CanSimulate)
					s.DTO = simulation.Add(s);
			});
			extranSystem.GetList<PumpeDO>().ForEach(s =>
			{
				// The pump table is checked for every pump, including those that are not
				// simulated.
				s.PruefePumpeTabelle();
				if (s.CanSimulate)
				{
					s.DTO = simulation.Add(s);
				}
			});
			extranSystem.GetList<DrosselDO>().ForEach(s =>
			{
				if (s.CanSimulate)
				{
					s.DTO = simulation.Add(s);
				}
			});
			extranSystem.GetList<GrundSeitenauslassDO>().ForEach(s =>
			{
				if (s.CanSimulate)
					s.DTO = simulation.Add(s);
			});
			extranSystem.GetList<QReglerDO>().ForEach(s =>
			{
				if (s.CanSimulate)
				{
					// A regulator without a setpoint uses its maximum.
					if (!s.Sollwert.HasValue) s.Sollwert = s.Maximum;
					s.DTO = simulation.Add(s);
				}
			});
			extranSystem.GetList<HReglerDO>().ForEach(s =>
			{
				if (s.CanSimulate)
				{
					if (!s.Sollwert.HasValue) s.Sollwert = s.Maximum;
					s.DTO = simulation.Add(s);
				}
			});
			// Rules are added without keeping a DTO.
			extranSystem.GetList<RegelDO>().ForEach(s => simulation.Add(s));
			if (gueteSimulation)
			{
				if (stoffliste.Count > 0)
				{
					extranSystem.GetList<AbwasserbehandlungDO>().ForEach(abw =>
					{
						// Treatment is added only where the node is marked for it; a missing node
						// reference counts as false.
						if (abw.KnotenRef?.Behandlung ?? false)
						{
							abw.DTO = simulation.Add(abw);
						}
					});
				}
			}
			foreach (BauwerkDO b in bauwerkListe)
			{
				b.DTO = simulation.Add(b);
				// Structure elements are attached only when the structure's DTO implements
				// IBauwerkDTO; only elements with Bilanz set are included.
				IBauwerkDTO bauwerkSimulation = b.DTO as IBauwerkDTO;
				if (bauwerkSimulation != null)
				{
					foreach (BauwerkKanteDO element in b.GetBauwerkElementList<BauwerkKanteDO>())
					{
						if (element.Bilanz)
						{
							bauwerkSimulation.AddElement(element.Kante, false, element.Kategorie);
						}
					}

					foreach (BauwerkKnotenDO element in b.GetBauwerkElementList<BauwerkKnotenDO>())
					{
						if (element.Bilanz)
						{
							// Balance nodes are always attached as catchment outlets, whatever
							// category they carry.
							bauwerkSimulation.AddElement(element.Knoten, true, EKategorieBauwerk.Einzugsgebietsausgang);
						}
					}
				}
			}
		}
	}
}
