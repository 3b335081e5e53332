/*
 * Gives the structure data object its behaviour beyond its stored fields. It turns the per-step
 * event flags read from the simulation DTO into closed event balances per category. It sums areas,
 * inflows, loads and inhabitants over the linked catchment. It keeps its group of nodes, edges and
 * neighbouring structures as separate link entities found through ListRefs. The balance
 * dictionaries are per-instance state: CheckEreignistrennung fills them while a simulation runs,
 * and the Get and Berechne methods read only balances that are already closed. Adding or removing
 * nodes and edges, coordinate changes under validation and UnDelete rebuild the derived rectangle
 * in Geometry2, unless a real polygon is stored there.
 */
using Geometry = NetTopologySuite.Geometries.MultiPolygon;
using NetTopologySuite.Geometries;
using FlaecheTyp = System.Double;
using System.Collections.Generic;
using System.Data.Common;
using System.ComponentModel;
using System.Collections;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Distance = System.Double;
using Volume = System.Double;
using Time = System.Double;
using System;
using Evdania.Gis.Interfaces;
using Evdania.Gis.Base;
using Evdania.Extran.Data.HECDataObjects;
using System.Data;
using Evdania.Extran.Simulation;
using Evdania.Extran.Simulation.Netzobjekte;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Ein BauwerkDO ist ein Dataobject zum Umgang mit Objekten vom Typ Bauwerk
	/// </summary>
	[Evdania.Extran.Database.DBModel("Bauwerk", true)]
	[Evdania.Extran.Database.ResultOutput("Bauwerk", true)]
	[Description("")]
	[HEConnect(true)]
	[Serializable()]
	public partial class BauwerkDO
	:
		ElementDO,
		IProjectableGeometry,
		IPunctualGeometry,
		IMultiPolygonGeometry,
		Evdania.Extran.Simulation.IBauwerk,
        IEreignisbilanzierung,
		IGipsObjectExt,
		IExtendedObject,
		IGeometrieObjekt,
		IMapObjekt
	{
        #region Ereignisbilanzierung
 
        /// <summary>
        /// The three balance categories, in the same set that seeds the per-category dictionaries
        /// below; callers can loop over this array instead of listing the enum values themselves.
        /// </summary>
        public static readonly EBauwerkEreignis[] EreignisKategorie = new[] { EBauwerkEreignis.GESAMT, EBauwerkEreignis.ZUFLUSS, EBauwerkEreignis.ENTLASTUNG };
        /// <summary>
        /// Enthält die Erfassung der Den-Wert-Kürzenden-Ereignisse der aktuellen Simulationszeit.
        /// </summary>
        private readonly Dictionary<EBauwerkEreignis, bool> laufendesEreignis = new Dictionary<EBauwerkEreignis, bool>(){{EBauwerkEreignis.GESAMT,false},{EBauwerkEreignis.ZUFLUSS, false},{EBauwerkEreignis.ENTLASTUNG, false}};
        /// <summary>
        /// Enthält die Anzahl der Bauwerkereignisse 
        /// </summary>
        private readonly Dictionary<EBauwerkEreignis, int> lastEreignisAnzahl = new Dictionary<EBauwerkEreignis, int>() { { EBauwerkEreignis.GESAMT, 0 }, { EBauwerkEreignis.ZUFLUSS, 0 }, { EBauwerkEreignis.ENTLASTUNG, 0 } };
		/// <summary>
		/// Enthält die aktuell laufende/letzte Bilanz
		/// </summary>
		private readonly Dictionary<EBauwerkEreignis, EreignisBilanzBauwerk> aktuelleBilanz = new Dictionary<EBauwerkEreignis, EreignisBilanzBauwerk>();
		/// <summary>
		/// Die Ereignisbilanzen des Bauwerks
		/// </summary>
		private readonly Dictionary<EBauwerkEreignis, List<EreignisBilanzBauwerk>> bilanzListe = new Dictionary<EBauwerkEreignis, List<EreignisBilanzBauwerk>> { { EBauwerkEreignis.GESAMT, new List<EreignisBilanzBauwerk>() }, { EBauwerkEreignis.ZUFLUSS, new List<EreignisBilanzBauwerk>() }, { EBauwerkEreignis.ENTLASTUNG, new List<EreignisBilanzBauwerk>() } };
        /// <summary>
        /// Aktuell laufende/letzte Bilanz je Kategorie
        /// </summary>
        public Dictionary<EBauwerkEreignis, EreignisBilanzBauwerk> AktuelleBilanz => aktuelleBilanz;

        /// <summary>
        /// Copies the global event thresholds and separation time onto this structure, but only
        /// when it has no individual settings of its own; a null setting leaves the current values
        /// as they are.
        /// </summary>
        public void SetEreignistrennung(EreignisbilanzierungEinstellungDO einstellung)
        {
            // With EreignisIndividuell set, the structure's own thresholds win and the shared
            // setting is ignored.
            if (!EreignisIndividuell && einstellung != null)
            {
                EreignisGrenzwertAnfang = einstellung.GrenzwertAnfang;
                EreignisGrenzwertEnde = einstellung.GrenzwertEnde;

                EreignisTrenndauer = einstellung.Trenndauer;
            }
        }

        /// <summary>
        /// Sums the throttle outflow of every closed balance in the category; with no closed events
        /// the sum is 0. Only the three seeded categories are keys of bilanzListe, so any other
        /// value throws KeyNotFoundException.
        /// </summary>
        public double GetDrosselabfluss(EBauwerkEreignis kategorie = EBauwerkEreignis.ENTLASTUNG)
        {
            return bilanzListe[kategorie].Sum(bilanz => bilanz.DrosselabflussEntlastung);
        }

        /// <summary>
        /// Same sum as GetDrosselabfluss, but over the throttle value each closed event recorded at
        /// its start.
        /// </summary>
        public double GetDrosselabflussStart(EBauwerkEreignis kategorie = EBauwerkEreignis.ENTLASTUNG)
        {
            return bilanzListe[kategorie].Sum(bilanz => bilanz.DrosselabflussEntlastungStart);
        }
        /// <summary>
        /// Prüft, ob ein Ereignis der Kategorie beginnt oder endet, und schließt die laufende Bilanz ggf. ab.
        /// </summary>
        public bool CheckEreignistrennung(EBauwerkEreignis kategorie, bool finish)
        {
			// whenEreigniseFinished is the return value; whenNewEreignis keeps the block below
			// from closing the balance it opened in this same call.
			var whenEreigniseFinished = false;
			var whenNewEreignis = false;
            // The DTO must implement IBauwerkDTO, because the calls below use it without a null
            // check; it supplies the in-event flag, the counter, the times and the volumes for
            // each category.
            var dto = DTO as IBauwerkDTO;
            var imEreignis = dto.GetImEreignis(kategorie);
            // The DTO's event counter goes up when it starts an event; comparing it with the value
            // stored at start shows whether a new event began without an off step in between.
            var ereignisAnzahl = dto.GetEreignisAnzahl(kategorie);
			// Start transition: the DTO reports an event while the local flag is still off, so a
			// fresh balance is opened.
			if (imEreignis && !laufendesEreignis[kategorie]) //start
			{
				laufendesEreignis[kategorie] = true;
                whenNewEreignis = true;
                // Stores the counter at start; a larger counter in a later call closes this
                // balance even though imEreignis stays true.
                lastEreignisAnzahl[kategorie] = ereignisAnzahl;
                // Replaces the previous current balance of this category; earlier closed balances
                // remain in bilanzListe.
                aktuelleBilanz[kategorie] = new EreignisBilanzBauwerk(){Kategorie = kategorie};
                var activeBilanz = aktuelleBilanz[kategorie];
				activeBilanz.Bauwerk = Name;
				activeBilanz.Anfang = dto.GetEreignisAnfang(kategorie);
				activeBilanz.Volumen = 0;
				// The end starts equal to the start; the real end, volume and throttle values are
				// written only when the event closes.
				activeBilanz.Ende = activeBilanz.Anfang;
				activeBilanz.DrosselabflussEntlastung = 0;
				activeBilanz.DrosselabflussEntlastungStart = 0;
				
			}
			// Closing needs an open balance, the local flag on, and a balance not opened in this
			// call. A first call with imEreignis and finish both true therefore only opens and
			// returns false; a later call closes it.
			if (aktuelleBilanz.ContainsKey(kategorie) && laufendesEreignis[kategorie] && !whenNewEreignis) //läuft nichts mehr
			{    
				// Closes when the DTO left the event, when finish is requested, or when the
				// counter rose past the value stored at start.
				if (!imEreignis || finish || lastEreignisAnzahl[kategorie] < ereignisAnzahl) //ende-letzter wert vom vorherigen
                {
					var activeBilanz = aktuelleBilanz[kategorie];
					laufendesEreignis[kategorie] = false;
					// Volume, end and throttle values come from the DTO at the moment of closing,
					// not from sums kept here.
					activeBilanz.Volumen = dto.GetEreignisVolumen(kategorie);
					activeBilanz.Ende = dto.GetEreignisEnde(kategorie);
					// Duration in minutes, e.g. start 10:00 and end 11:30 give 90.
					activeBilanz.Dauer = (activeBilanz.Ende - activeBilanz.Anfang).TotalMinutes;
					activeBilanz.DrosselabflussEntlastung = dto.GetDrosselabfluss(kategorie);
					activeBilanz.DrosselabflussEntlastungStart = dto.GetDrosselabflussStart(kategorie);
                    // The else branch only runs if the category list was set to null; normally the
                    // seeded list is extended.
                    if (bilanzListe[kategorie] != null) 
						bilanzListe[kategorie].Add(activeBilanz);
					else
						bilanzListe[kategorie] = new List<EreignisBilanzBauwerk> {activeBilanz};
					whenEreigniseFinished = true;
					// Resets the DTO counter after closing, so the next start stores a fresh count
					// and the comparison above starts over.
					dto.SetEreignisAnzahl(kategorie, 0);
                }
			}
			// True only on the call that closed a balance, so a caller can react once per finished
			// event.
			return whenEreigniseFinished;
		}
		/// <summary>
		/// Prüfung, ob ein KW-Bauwerk auch eine MW-Bestimmung zur KA hat.
		/// </summary>
		/// <returns></returns>
		private bool CheckMischwasserabflussZurKlaeranl()
		{
			// Only treatment-plant structures (KA) are checked; any other kind passes. A KA passes
			// only with a positive flow, e.g. 0 or -1 fail and 0.5 passes.
			if (ArtDWAA166 != EMWBauwerkArtDWAA166.KA) return true;
			else if (MischwasserabflussZuKlaeranl < 0 || MischwasserabflussZuKlaeranl.Equals(0)) return false;
			else return true;
		}
		/// <summary>
		/// Prüfung, ob für ein KW-Bauwerk auch ein Gesamtvolumen hinterlegt ist (ungleich 0).
		/// </summary>
		/// <returns></returns>
		private bool CheckErforderlichesGesamtvolumen()
		{
			// Same rule as the flow check: non-KA structures pass, and a KA needs a positive
			// required total volume.
			if (ArtDWAA166 != EMWBauwerkArtDWAA166.KA) return true;
			else if (ErforderlichesGesamtvolumen < 0 || ErforderlichesGesamtvolumen.Equals(0)) return false;
			else return true;
		}
		/// <summary>
		/// Ereignishäufigkeitsbilanzen des Bauwerks
		/// </summary>
		public EreignisBilanzHaeufigkeitBauwerk BerechneEreignisHaeufigkeit(EBauwerkEreignis kategorie)
		{
			// Stays null when Ereignisbilanzierung is off, so callers must handle a missing
			// result.
			EreignisBilanzHaeufigkeitBauwerk ereignisBilanzHaeufigkeit = null;
			if (Ereignisbilanzierung)
			{
				ereignisBilanzHaeufigkeit = new EreignisBilanzHaeufigkeitBauwerk() { Kategorie = kategorie };
				// A set of dates, so days touched by several events are counted once in
				// Kalendertage.
				var kalenderTage = new HashSet<DateTime>();
				foreach (var anzBilanzV in bilanzListe[kategorie])
				{
					ereignisBilanzHaeufigkeit.Kategorie = kategorie;
					// Every closed balance of the category counts as one event, whatever its
					// length.
					ereignisBilanzHaeufigkeit.Ereignisse++;	
					var datum = anzBilanzV.Anfang;
					if (!kalenderTage.Contains(datum.Date)) kalenderTage.Add(datum.Date);
					// Walks day by day from the start until the day of year matches the end. Start
					// on the 3rd at 22:00 and end on the 5th at 01:00 add the 3rd, 4th and 5th; an
					// event within one day adds only its start date.
					while (datum.DayOfYear != anzBilanzV.Ende.DayOfYear)
					{
						datum = datum.AddDays(1);
						if (!kalenderTage.Contains(datum.Date)) kalenderTage.Add(datum.Date);
					}
				}
				// The day count is taken after all balances, so overlapping events share days.
				ereignisBilanzHaeufigkeit.Kalendertage = kalenderTage.Count;
				ereignisBilanzHaeufigkeit.Bauwerk = Name;
			}
			return ereignisBilanzHaeufigkeit;
		}

        #endregion

        #region Eigene (Business)Methoden

        /// <summary>
        /// Sets both coordinates between one start and one finish notification for Position, so
        /// listeners get one position change instead of two separate axis changes.
        /// </summary>
        public void SetCoords(double xCoord, double yCoord)
        {
            NotifyPropertyChangedStarted("Position");
            this.XKoordinate = xCoord;
            this.YKoordinate = yCoord;
            NotifyPropertyChangedFinished("Position");
        }

        /// <summary>
        /// Runs after the base handling, and only while a system exists with validation on, so bulk
        /// loads without validation skip these recalculations.
        /// </summary>
        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);
            
            if (evdaniaSystem != null && evdaniaSystem.DoValidation)
            {
                // Any property whose name begins with Einzugsgebiet triggers the full catchment
                // recalculation, not only the property of that exact name.
                if (property.StartsWith("Einzugsgebiet"))
                    BerechneEinzugsgebiet();
                if (property == "Einzugsgebiet")
                    NotifyPropertyChanged("EinwohnerEinzugsgebiet");
                // Either coordinate alone rebuilds the geometry; UpdateGeometry keeps a real
                // polygon and only uses the coordinates when no member gives a position.
                if (property == "XKoordinate" || property == "YKoordinate")
                    UpdateGeometry();
            }
        }


        /// <summary>
        /// Copies this structure's link entities onto the new copy after the base copy. With
        /// validation, the new links point at the same edge, node or neighbour objects and at the
        /// copy; without it, they hold names and the reference fields stay null.
        /// </summary>
        protected override void DoInnerCopy(EvdaniaSystem system, BusinessEntity entityNew, bool newName)
        {
            base.DoInnerCopy(system, entityNew, newName);
            // The new entity is used as the owner of every copied link; its Name is read in the
            // branch without validation.
            BauwerkDO z = entityNew as BauwerkDO;

            // Node and edge links are copied whichever direction they were found in; neighbour
            // links need the ownership check below.
            foreach (BusinessEntity be in ListRefs)
            {
                if (be is BauwerkKanteDO)
                {
                    BauwerkKanteDO bk = be as BauwerkKanteDO;
                    BauwerkKanteDO bk_Copy= system.CreateEntity <BauwerkKanteDO>();

                    // With validation the links are tied by object reference.
                    if (system.DoValidation)
                    {
                        bk_Copy.KanteRef = (be as BauwerkKanteDO).KanteRef;
                        bk_Copy.BauwerkRef = z;
                    }
                    else
                    {
                        // Without validation the references are cleared and the links are tied
                        // only by the edge name and the copy's name.
                        bk_Copy.KanteRef = null;
                        bk_Copy.BauwerkRef = null;
                        bk_Copy.Kante = bk.Kante;
                        bk_Copy.Bauwerk = z.Name;
                    }
                    bk_Copy.Bilanz = bk.Bilanz;
                    // Edge links carry a category, which CheckKategorie later reads; node links
                    // have none, so the node branch does not copy one.
                    bk_Copy.Kategorie = bk.Kategorie;
                    bk_Copy.Info = bk.Info;
                    bk_Copy.SetName();
                }
                if (be is BauwerkKnotenDO)
                {
                    BauwerkKnotenDO bk = be as BauwerkKnotenDO;
                    BauwerkKnotenDO bk_Copy = system.CreateEntity<BauwerkKnotenDO>();

                    if (system.DoValidation)
                    {
                        bk_Copy.KnotenRef = (be as BauwerkKnotenDO).KnotenRef;
                        bk_Copy.BauwerkRef = z;
                    }
                    else
                    {
                        bk_Copy.KnotenRef = null;
                        bk_Copy.BauwerkRef = null;
                        bk_Copy.Knoten= bk.Knoten;
                        bk_Copy.Bauwerk = z.Name;
                    }
                    bk_Copy.Bilanz = bk.Bilanz;
                    bk_Copy.Info = bk.Info;
                    bk_Copy.SetName();
                }
 
                var bwVorgNachf = be as BauwerkVorgaengerNachfolgerDO;
                if (bwVorgNachf != null)
                {
                    // Only links this structure owns are copied; links where it is the neighbour
                    // belong to the other structure and are not duplicated.
                    if (bwVorgNachf.BauwerkRef == this)
                    {
                        BauwerkVorgaengerNachfolgerDO bw = system.CreateEntity<BauwerkVorgaengerNachfolgerDO>();

                        if (system.DoValidation)
                        {
                            bw.Typ = bwVorgNachf.Typ;
                            bw.BauwerkRef = z;
                            bw.BauwerkVorgaengerNachfolgerRef = bwVorgNachf.BauwerkVorgaengerNachfolgerRef;
                        }
                        else
                        {
                            bw.Typ = bwVorgNachf.Typ;
                            bw.Bauwerk = z.Name;
                            bw.BauwerkVorgaengerNachfolger = bwVorgNachf.BauwerkVorgaengerNachfolger;
                            bw.BauwerkRef = null;
                            bw.BauwerkVorgaengerNachfolgerRef = null;
                        }
                        bw.SetName();
                    }
                }
            }
        }

        #region Abhängige Objekte löschen
        /// <summary>
        /// Removes every dependent entity that refers to this structure, then the structure itself
        /// through base.Delete, which runs last.
        /// </summary>
        public override void Delete()
        {
            IsBeingDeleted = true;

            //erzeuge Referenzen
            List<BauwerkKnotenDO> bwknotenlist = evdaniaSystem.GetList<BauwerkKnotenDO>(gz => gz.BauwerkRef == this);
            foreach (BauwerkKnotenDO bwknoten in bwknotenlist)
            {
                evdaniaSystem.Delete(bwknoten);
            }

            List<BauwerkKanteDO> bwkantelist = evdaniaSystem.GetList<BauwerkKanteDO>(gz => gz.BauwerkRef == this);
            foreach (BauwerkKanteDO bwkante in bwkantelist)
            {
                evdaniaSystem.Delete(bwkante);
            }

            // Neighbour links are removed in both directions: where this structure owns the link
            // and where it is the target.
            List<BauwerkVorgaengerNachfolgerDO> bwvonalist =
                evdaniaSystem.GetList < BauwerkVorgaengerNachfolgerDO>(
                    bvn => bvn.BauwerkRef == this || bvn.BauwerkVorgaengerNachfolgerRef == this);
            foreach (BauwerkVorgaengerNachfolgerDO bwvona in bwvonalist)
            {
                evdaniaSystem.Delete(bwvona);
            }

            // Substance concentrations and the dry-weather statistics, including their substance
            // variant, are removed with the structure.
            List<BauwerkStoffTwKonzentrationDO> bwkonnonstofflist = evdaniaSystem.GetList<BauwerkStoffTwKonzentrationDO>(gz => gz.BauwerkRef == this);
            foreach (BauwerkStoffTwKonzentrationDO bwstoffkonz in bwkonnonstofflist)
            {
                evdaniaSystem.Delete(bwstoffkonz);
            }

            List<StatistikTrockenwetterzuflussDO> bwkonnontwzlist = evdaniaSystem.GetList<StatistikTrockenwetterzuflussDO>(gz => gz.BauwerkRef == this);
            foreach (StatistikTrockenwetterzuflussDO bwstoffkonz in bwkonnontwzlist)
            {
                evdaniaSystem.Delete(bwstoffkonz);
            }

            List<StatistikTrockenwetterzuflussStoffDO> bwkonnontwzstofflist = evdaniaSystem.GetList<StatistikTrockenwetterzuflussStoffDO>(gz => gz.BauwerkRef == this);
            foreach (StatistikTrockenwetterzuflussStoffDO bwstoffkonz in bwkonnontwzstofflist)
            {
                evdaniaSystem.Delete(bwstoffkonz);
            }

            base.Delete();
        }

        /// <summary>
        /// Restores the structure, then the dependents deleted with it, matched by the stored
        /// structure name rather than by reference, and finally sets the references of all live
        /// links with that name back to this instance.
        /// </summary>
        public override void UnDelete()
        {
            base.UnDelete();

            // The query is copied into a list before undeleting, so the loop does not enumerate
            // DeletedEntites while entries are being restored.
            var kantelist = new List<IBusinessEntity>(evdaniaSystem.DeletedEntites.Where(ib => ib is BauwerkKanteDO && (ib as BauwerkKanteDO).Bauwerk == Name));
            foreach (var kante in kantelist)
                evdaniaSystem.UnDelete(kante);

            var knotenlist = new List<IBusinessEntity>(evdaniaSystem.DeletedEntites.Where(ib => ib is BauwerkKnotenDO && (ib as BauwerkKnotenDO).Bauwerk == Name));
            foreach (var knoten in knotenlist)
                evdaniaSystem.UnDelete(knoten);

            var stoffkonzlist = new List<IBusinessEntity>(evdaniaSystem.DeletedEntites.Where(ib => ib is BauwerkStoffTwKonzentrationDO && (ib as BauwerkStoffTwKonzentrationDO).Bauwerk == Name));
            foreach (var stoff in stoffkonzlist)
                evdaniaSystem.UnDelete(stoff);

            // Neighbour links are restored when this structure is either the owner or the target,
            // the same way Delete removed them.
            var vonlist = new List<IBusinessEntity>(evdaniaSystem.DeletedEntites.Where(ib => { var von = ib as BauwerkVorgaengerNachfolgerDO; return von != null && (von.Bauwerk == Name || von.BauwerkVorgaengerNachfolger == Name); }));
            foreach (var von in vonlist)
                evdaniaSystem.UnDelete(von);

            // After restoring, every live link that names this structure gets its reference set to
            // this instance again, including links that were never deleted.
            var bkante = evdaniaSystem.GetList<BauwerkKanteDO>().Where(k => k.Bauwerk == Name);
            foreach (var st_Kante in bkante)
                st_Kante.BauwerkRef = this;

            var bkn = evdaniaSystem.GetList<BauwerkKnotenDO>().Where(k => k.Bauwerk == Name);
            foreach (var st_Kante in bkn)
                st_Kante.BauwerkRef = this;

            var bwvwb = evdaniaSystem.GetList<BauwerkStoffTwKonzentrationDO>().Where(k => k.Bauwerk == Name);
            foreach (var st_KnKonz in bwvwb)
                st_KnKonz.BauwerkRef = this;

            var bwvn = evdaniaSystem.GetList<BauwerkVorgaengerNachfolgerDO>().Where(k => k.Bauwerk == Name);
            foreach (var bw in bwvn)
                bw.BauwerkRef = this;

            // Incoming neighbour links name this structure as target, so their target reference is
            // reset rather than their owner reference.
            var bwvnIn = evdaniaSystem.GetList<BauwerkVorgaengerNachfolgerDO>().Where(k => k.BauwerkVorgaengerNachfolger == Name);
            foreach (var bw in bwvnIn)
                bw.BauwerkVorgaengerNachfolgerRef = this;

            // The membership is back, so the derived rectangle is rebuilt from the restored nodes
            // and edges.
            UpdateGeometry();
        }

        #endregion

        #region Berechnungen

        /// <summary>
        /// Recomputes the catchment totals from the pipes and areas of EinzugsgebietRef, then the
        /// dependent storage volume, substance concentrations and inhabitant notification. Without
        /// a catchment all totals are 0 and Neigungsgruppe is 1.
        /// </summary>
        public void BerechneEinzugsgebiet(bool mustUpdateBauwerkStoffTwKonz = true)
        {
            if (EinzugsgebietRef == null)
            {
                Flaeche = 0;
                FlaecheRW = 0;
                QtEinzeleinleiter = 0;
                QtGesamt = 0;
                QtSiedlungstyp = 0;
                FlaecheRWBefestigt = 0;
                FlaecheRWUnbefestigt = 0;
                AbflusswirksameFlaeche = 0;
                AbflussFW = 0;
                Neigungsgruppe = 1;
            }
            else
            {
                double flaeche = 0, flaecheRw = 0, flaecheRwBef = 0, flaecheRwUnbef = 0;
                double konstZufluss = 0, konstZuflussTezg = 0, konstZuflussGesamt = 0;
                double abflussbeiwert = 0;
                // AbflussFW is summed on the property itself, so it is reset here before the pipe
                // loop.
                AbflussFW = 0;


                foreach (ElementDO elem in EinzugsgebietRef.GetElementListe())
                {
                    if (elem is RohrDO)
                    {
                        RohrDO r = elem as RohrDO;
                        // Each pipe first recomputes its constant inflows, so the sums below read
                        // fresh values.
                        r.BerechneKonstantenZufluss();
                        r.BerechneKonstantenZuflussTezg();
                        // The rain-water area is paved plus unpaved pipe area; Flaeche is summed
                        // separately from r.Einzugsgebiet.
                        flaecheRw += r.BefestigteFlaeche + r.UnbefestigteFlaeche;
                        flaecheRwBef += r.BefestigteFlaeche;
                        flaecheRwUnbef += r.UnbefestigteFlaeche;
                        flaeche += r.Einzugsgebiet;
                        konstZufluss += r.KonstanterZuflussLiter;
                        konstZuflussTezg += r.KonstanterZuflussTezgLiter;
                        konstZuflussGesamt += r.KonstanterZuflussGesamtLiter;
                        if (r.TeileinzugsgebietRef != null)
                            AbflussFW += r.Einzugsgebiet * r.TeileinzugsgebietRef.Fremdwasserabfluss;
                        AbflussFW += r.GetFwZuflussEelLiter();
                    }
                }
                var neigungstop = 0d;
                // The load category areas are reset before the area loop, because they are summed
                // on the properties directly.
                FlaecheBelKategorieOhne =  0;
                FlaecheBelKategorieEins =  0;
                FlaecheBelKategorieZwei =  0 ;
                FlaecheBelKategorieDrei =  0;

                foreach (FlaecheDO flaeche2 in EinzugsgebietRef.GetFlaechenListe())
                {
                    // Only areas whose Haltung is a member of the catchment count, even if they
                    // appear in its area list.
                    if (EinzugsgebietRef.Contains(flaeche2.HaltungRef))
                    {
                        // Only paved areas with a parameter set add to the effective area and the
                        // load categories. For example, 2.0 times an end coefficient of 0.8 adds
                        // 1.6.
                        if (flaeche2.ParametersatzRef != null && flaeche2.Typ == ETypFlaechenArt2.Befestigt)
                        {
                            abflussbeiwert += flaeche2.Groesse * flaeche2.ParametersatzRef.AbflussbeiwertEnde;
                            switch (flaeche2.Belastungskategorie)
                            {
                                case EBelastungskategorie.Keine:
                                    FlaecheBelKategorieOhne += flaeche2.Groesse;
                                    break;
                                case EBelastungskategorie.Eins:
                                    FlaecheBelKategorieEins += flaeche2.Groesse;
                                    break;
                                case EBelastungskategorie.Zwei:
                                    FlaecheBelKategorieZwei += flaeche2.Groesse;
                                    break;
                                case EBelastungskategorie.Drei:
                                    FlaecheBelKategorieDrei += flaeche2.Groesse;
                                    break;
                            }
                        }
                        // The slope sum is weighted by size over every counted area, paved or not,
                        // using the numeric value of the slope class.
                        neigungstop += flaeche2.Groesse* (int)flaeche2.Neigungsklasse;
                    }
                }

                Flaeche = flaeche;
                FlaecheRW = flaecheRw;
                FlaecheRWBefestigt = flaecheRwBef;
                FlaecheRWUnbefestigt = flaecheRwUnbef;
                QtEinzeleinleiter = konstZufluss;
                QtGesamt = konstZuflussGesamt;
                QtSiedlungstyp = konstZuflussTezg;
                AbflusswirksameFlaeche = abflussbeiwert;
                // The slope group is the weighted sum divided by the pipe rain-water area, not by
                // the area sizes, rounded to even. Areas 1.0 in class 1 and 3.0 in class 3 with
                // flaecheRw 4 give 10/4 = 2.5, which rounds to 2.
                if (flaecheRw > 0) 
                    Neigungsgruppe = (int)Math.Round(neigungstop / flaecheRw, 0);
                else 
                    Neigungsgruppe = 1;
            }
            // Runs after FlaecheRWBefestigt is set, because the storage volume divides by it.
            BerechneSpezifischesSpeichervolumen();
            BerechneStoffTrockenwetterkonzentrationen(mustUpdateBauwerkStoffTwKonz);
            BerechneEinwohnerEinzugsgebiet();
        }

        /// <summary>
        /// Die Einwohner sind ein dynamischer Parameter, der auf Anfrage 
        /// auf Basis der aktuell hinterlegten Teileinzugsgebiete, Einzeleinleiter
        /// </summary>
        private void BerechneEinwohnerEinzugsgebiet()
        {
            // Only raises the change notification; the value itself is computed on request by
            // CalcEinwohnerEinzugsgebiet.
            NotifyPropertyChanged("EinwohnerEinzugsgebiet");
        }


        public void BerechneSpezifischesSpeichervolumen()
        {
            // Storage volume per paved area, e.g. (500 + 300) / 4 = 200; 0 without a catchment or
            // with no paved area, which avoids dividing by zero.
            if (EinzugsgebietRef == null || FlaecheRWBefestigt == 0) SpezSpeichervolumen = 0;
            else SpezSpeichervolumen = (VolumenBauwerk + VolumenKanalnetz) / FlaecheRWBefestigt;
        }

        /// <summary>
        /// Sets each substance's dry-weather concentration to the flow-weighted mean over the
        /// catchment: the sum of concentration times flow, divided by the total flow.
        /// </summary>
        public void BerechneStoffTrockenwetterkonzentrationen(bool mustUpdateBauwerkStoffTwKonz = true)
        {

            // Creates any missing concentration records first.
            // AddMissedBauwerkStoffTwKonzentrationen calls back with false, which keeps the two
            // methods from calling each other again.
            if (mustUpdateBauwerkStoffTwKonz)
                AddMissedBauwerkStoffTwKonzentrationen(evdaniaSystem, this);

            // Without a catchment every existing concentration record is set to 0 and nothing else
            // is computed.
            if (EinzugsgebietRef == null)
            {
                IEnumerable<BauwerkStoffTwKonzentrationDO> bauwerkStoffeList = ListRefs.OfType<BauwerkStoffTwKonzentrationDO>();

                foreach (BauwerkStoffTwKonzentrationDO bauwerkStoffe in bauwerkStoffeList)
                {
                    bauwerkStoffe.TrockenwetterKonzentration = 0;
                }

                return;
            }
            // bw maps a substance name to its summed load; konzentration holds the total flow used
            // as the divisor.
            var bw = new Dictionary<string, double>();
            double konzentration = 0;
            // All substance assignments of dischargers are loaded once and then filtered per
            // discharger by GetStoffzuordnung.
            var _stoffEinzeleinleiter = evdaniaSystem.GetEnum<StoffEinzeleinleiterDO>().ToList();

            List<StoffEinzeleinleiterDO> GetStoffzuordnung(EinzeleinleiterDO eel)
            {
                return _stoffEinzeleinleiter.Where(t => t.EinzeleinleiterRef == eel).OrderBy(db => db.Stoff).ToList();
            }
            var existiertSchonEEL = new List<string>();
            foreach (ElementDO elem in EinzugsgebietRef.GetElementListe())
            {
                if (elem is RohrDO)
                {
                    RohrDO r = elem as RohrDO;
                    // A pipe with discharger inflow adds that inflow to the total, and each
                    // attached discharger adds concentration times its modelled flow to the load.
                    if (r.KonstanterZuflussLiter > 0)
                    {
                        konzentration += r.KonstanterZuflussLiter;
                        var listeeel = r.ListRefs.Where(k => k is EinzeleinleiterDO).ToList();
                        foreach (EinzeleinleiterDO eel in listeeel)
                        {
                            // Names are recorded so the second pass below does not count these
                            // dischargers again.
                            existiertSchonEEL.Add(eel.Name);
                            foreach (var st in GetStoffzuordnung(eel))
                            {
                                if (!bw.ContainsKey(st.Stoff)) bw.Add(st.Stoff, 0);

                                bw[st.Stoff] += st.Konzentration * eel.ZuflussModell;
                            }
                        }
                    }

                    // Settlement inflow adds to the total, and its load uses the pipe's settlement
                    // flow with the subcatchment's substance concentrations.
                    if (r.KonstanterZuflussTezgLiter > 0)
                    {
                        konzentration += r.KonstanterZuflussTezgLiter;
                        if (r.TeileinzugsgebietRef != null)
                        {
                            foreach (StoffSiedlungstypDO st in r.TeileinzugsgebietRef.Stoffzuordnung)
                            {
                                if (!bw.ContainsKey(st.Stoff)) bw.Add(st.Stoff, 0);

                                bw[st.Stoff] += st.Konzentration * r.KonstanterZuflussTezgLiter;
                            }
                        }
                    }
                }
            }
            // Dischargers in the group that were not reached through a pipe in the element list
            // are added to the loads via their own flow. That flow is not added to the
            // total inflow.
            var eels = EinzugsgebietRef.GetList<EinzeleinleiterDO>();
            foreach (var local_eel in eels)
            {
                // A discharger not reached through a pipe counts only if it has a pipe reference.
                if (!existiertSchonEEL.Contains(local_eel.Name) && local_eel.RohrRef!= null)
                {
                    foreach (var st in GetStoffzuordnung(local_eel))
                    {
                        if (!bw.ContainsKey(st.Stoff)) bw.Add(st.Stoff, 0);

                        bw[st.Stoff] += st.Konzentration * local_eel.ZuflussModell;
                    }

                }
            }
            // With no total flow the records keep their old values. Example: 2 l/s at 100 and 8
            // l/s at 50 give (200 + 400) / 10 = 60.
            if (konzentration != 0)
            {
                foreach (var schluessel in bw)
                {
                    if (bw.TryGetValue(schluessel.Key, out var aggregationGeamt))
                    {
                        BauwerkStoffTwKonzentrationDO bw_Stoff = null;

                        // The first record whose substance name matches takes the value;
                        // substances without a record are skipped.
                        foreach(BauwerkStoffTwKonzentrationDO bwstoff in ListRefs.OfType<BauwerkStoffTwKonzentrationDO>())
                        {
                            if(bwstoff.Stoff.Equals(schluessel.Key))
                            {
                                bw_Stoff = bwstoff;
                                break;
                            }
                        }

                        if (bw_Stoff != null)
                        {
                            bw_Stoff.TrockenwetterKonzentration = aggregationGeamt / konzentration;
                        }
                    }
                }
           }
        }

        #endregion

        /// <summary>
        /// A structure can be created from a point or a multipolygon; every other geometry type is
        /// refused.
        /// </summary>
        public override bool CanBeCreatedFrom(Type geometryType)
        {
            if (geometryType == typeof(Point)) return true;
            if (geometryType == typeof(Geometry)) return true;
            return false;
        }

        /// <summary>
        /// Point view of the coordinates: null when either coordinate is missing; setting a point
        /// goes through SetCoords.
        /// </summary>
        public Point GeometryPoint
        {
            get
            {
                if (XKoordinate.HasValue && YKoordinate.HasValue)
                    return GeometryUtils.CreatePoint(XKoordinate.Value, YKoordinate.Value);
                return null;
            }
            set
            {
                if (value == null)
                {
                    // A null point clears both coordinates directly, without the Position
                    // notification bracket.
                    XKoordinate = null;
                    YKoordinate = null;
                }
                else
                {
                    SetCoords(value.X, value.Y);
                }
            }
        }

        /// <summary>
        /// Another name for Geometry2.
        /// </summary>
        public Geometry GeometryMultiPolygon
        {
            get { return Geometry2; }
            set
            {
                Geometry2 = value;
            }
        }

        /// <summary>
        /// True only if the edge links include at least one treatment-plant overflow, one throttle
        /// outflow, and one basin overflow or catchment outlet. Two overflow edges and no throttle
        /// edge give false.
        /// </summary>
        public bool CheckKategorie()
        {
            var zahl1 = 0;
            var zahl2 = 0;
            var zahl3 = 0;

            var kanten = ListRefs.Where(b => b is BauwerkKanteDO);
            foreach (BauwerkKanteDO kante in kanten)
            {
                var kategorie = kante.Kategorie;
                if (kategorie == EKategorieBauwerk.Klaeranlagenueberlauf) zahl1 += 1;
                if (kategorie == EKategorieBauwerk.Drosselabfluss) zahl2 += 1;
                if (kategorie == EKategorieBauwerk.Beckenueberlauf || kategorie == EKategorieBauwerk.Einzugsgebietsausgang) zahl3 += 1;
            }

            if (zahl1 == 0 || zahl2 == 0 || zahl3 == 0) return false;
            return true;
        }

        /// <summary>
        /// Moves the old GEOMETRY blob of each BAUWERK row into the X and Y coordinates of the
        /// matching structure, then drops the geometry triggers and the column. It returns early if
        /// the database is closed or has no such column, so a second run stops at the column check.
        /// </summary>
        public static void ConvertKoordinatesFromHE85Database(ExtranSystem system)
        {
            // Reads from the model database or the report database, depending on which one the
            // system was loaded from.
            var database = system.FromModelDatabase ? system.ModelDatabase : system.ReportDatabase;
            if (!database.IsOpen) return;
            var bwsColumns = database.GetColumnNames("BAUWERK");
            if (!bwsColumns.ContainsKey("GEOMETRY")) return;

            var sqlRead = @"SELECT ID, GEOMETRY FROM BAUWERK";
            using (DbDataReader reader = database.Read(sqlRead))
            {
                while (reader.Read())
                {
                    var id = reader.GetInt32(0);
                    var geometryValue = reader[1];
                    // Only byte-array values are converted; other values, such as a database null,
                    // are skipped.
                    if (geometryValue is byte[] blobValue)
                    {
                        try
                        {
                            // Conversion or lookup errors are swallowed per row, so one bad blob
                            // does not stop the others; a NaN coordinate becomes null.
                            var point = BLOBConverter.BLOB2Point(blobValue);
                            var bw = system.GetById(id) as BauwerkDO;
                            if (bw != null)
                            {
                                bw.XKoordinate = double.IsNaN(point.X) ? (double?) null : point.X;
                                bw.YKoordinate = double.IsNaN(point.Y) ? (double?) null : point.Y;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // The triggers named after the geometry column are removed before the column itself is
            // dropped.
            var triggers = new List<string>()
            {
                "ggi_Bauwerk_Geometry",
                "ggu_Bauwerk_Geometry"
            };

            foreach (var trigger in triggers)
            {
                var sql = "DROP TRIGGER IF EXISTS " + trigger;
                database.ExecuteDirectNonQuery(sql);
            }

            var sqlUpdate = $@"ALTER TABLE BAUWERK DROP COLUMN GEOMETRY";
            database.ExecuteDirectNonQuery(sqlUpdate);
        }

        #region Geometriebehandlung

        /// <summary>
        /// Rebuilds the derived rectangle from the member nodes and edge end points, padded and
        /// widened as shown below. If no member gives a position, it falls back to a 5 by 5 square
        /// around the structure's own coordinate, and otherwise leaves Geometry2 null. A real
        /// polygon is never overwritten.
        /// </summary>
        public void UpdateGeometry()
        {
            if (HasRealGeometry2)
                return;

            // Starting from the extreme values, xmin ends up no larger than xmax only if at least
            // one point was added; the check further down depends on that.
            double xmin = Double.MaxValue, ymin = Double.MaxValue, xmax = double.MinValue, ymax = double.MinValue;

            foreach (var knoten in GetBauwerkElementList<BauwerkKnotenDO>())
            {
                var knotenElement = knoten.KnotenRef;
                if (knotenElement != null)
                {
                    if (knotenElement.XKoordinate.HasValue && knotenElement.YKoordinate.HasValue)
                    {
                        // A coordinate of exactly 0 counts as unset, so a node with either axis at
                        // 0 does not widen the box.
                        if (knotenElement.XKoordinate.Value != 0 && knotenElement.YKoordinate.Value != 0)
                        {
                            xmin = Math.Min(xmin, knotenElement.XKoordinate.Value);
                            ymin = Math.Min(ymin, knotenElement.YKoordinate.Value);
                            xmax = Math.Max(xmax, knotenElement.XKoordinate.Value);
                            ymax = Math.Max(ymax, knotenElement.YKoordinate.Value);
                        }
                    }
                }          
            }

            foreach (var kante in GetBauwerkElementList<BauwerkKanteDO>())
            {
                var kanteElement = kante.KanteRef;
                if (kanteElement != null && kanteElement.Geometry != null)
                {
                    // An edge end point counts only if the shaft at that end has both coordinates
                    // set and not 0; the position itself comes from the edge geometry's start
                    // point, not from the shaft.
                    if (kanteElement.SchachtObenRef?.XKoordinate != null && kanteElement.SchachtObenRef.YKoordinate != null)
                    {
                        if (kanteElement.SchachtObenRef?.XKoordinate != 0 && kanteElement.SchachtObenRef?.YKoordinate != 0)
                        {
                            xmin = Math.Min(xmin, kanteElement.Geometry.StartPoint.X);
                            ymin = Math.Min(ymin, kanteElement.Geometry.StartPoint.Y);
                            xmax = Math.Max(xmax, kanteElement.Geometry.StartPoint.X);
                            ymax = Math.Max(ymax, kanteElement.Geometry.StartPoint.Y);
                        }
                    }

                    // Same rule for the lower shaft, using the edge geometry's end point.
                    if (kanteElement.SchachtUntenRef?.XKoordinate != null && kanteElement.SchachtUntenRef.YKoordinate != null)
                    {
                        if (kanteElement.SchachtUntenRef?.XKoordinate != 0 && kanteElement.SchachtUntenRef?.YKoordinate != 0)
                        {
                            xmin = Math.Min(xmin, kanteElement.Geometry.EndPoint.X);
                            ymin = Math.Min(ymin, kanteElement.Geometry.EndPoint.Y);
                            xmax = Math.Max(xmax, kanteElement.Geometry.EndPoint.X);
                            ymax = Math.Max(ymax, kanteElement.Geometry.EndPoint.Y);
                        }
                    }
                }
            }

            

            Geometry g = null;
            if (xmin <= xmax && ymin <= ymax)
            {
                double breitex = xmax - xmin;
                double breitey = ymax - ymin;
                // A 5 percent margin on each side. X from 0 to 100 and Y from 0 to 10 become -5 to
                // 105 and -0.5 to 10.5.
                double rand_x = breitex * 0.05;
                double rand_y = breitey * 0.05;
                xmin -= rand_x; ymin -= rand_y; xmax += rand_x; ymax += rand_y;
                breitex = xmax - xmin;
                breitey = ymax - ymin;
                // Keeps the short side at least a fifth of the long side. In the example the width
                // is 110, so the height 11 grows by (22 - 11) / 2 = 5.5 on each side, giving -6 to
                // 16.
                if (breitex * 0.2 > breitey)
                {
                    double diff = (breitex * 0.2 - breitey) / 2;
                    ymin -= diff; ymax += diff;
                }
                else if (breitey * 0.2 > breitex)
                {
                    double diff = (breitey * 0.2 - breitex) / 2;
                    xmin -= diff; xmax += diff;
                }
                breitex = xmax - xmin;
                breitey = ymax - ymin;
                // Each side is at least 5 units, centred on the old middle. A single node at (10,
                // 20) gives 7.5 to 12.5 and 17.5 to 22.5.
                if (breitex < 5)
                {
                    double x_mitte = (xmin + xmax) * 0.5;
                    xmin = x_mitte - 2.5;
                    xmax = x_mitte + 2.5;
                }
                if (breitey < 5)
                {
                    double y_mitte = (ymin + ymax) * 0.5;
                    ymin = y_mitte - 2.5;
                    ymax = y_mitte + 2.5;
                }
                g = GetPolygon(xmin, xmax, ymin, ymax);
            }
            else if (XKoordinate.HasValue && !Double.IsNaN(XKoordinate.Value)
                    && YKoordinate.HasValue && !Double.IsNaN(YKoordinate.Value))
            {
                // No member gave a position, so a 5 by 5 square is built around the structure's
                // own coordinate, provided both coordinates exist and are not NaN.
                xmin = XKoordinate.Value - 2.5;
                xmax = XKoordinate.Value + 2.5;
                ymin = YKoordinate.Value - 2.5;
                ymax = YKoordinate.Value + 2.5;
                g = GetPolygon(xmin, xmax, ymin, ymax);
            }
            // Null here when neither members nor own coordinates gave a position.
            Geometry2 = g;
            NotifyPropertyChanged("Geometry2");
        }

        /// <summary>
        /// Builds a closed axis-parallel rectangle: four corners counterclockwise from the lower
        /// left, with the first corner repeated to close the ring.
        /// </summary>
        private MultiPolygon GetPolygon(double xmin, double xmax, double ymin, double ymax)
        {
            var points = new[] {
                new Coordinate(xmin, ymin),
                new Coordinate(xmax, ymin),
                new Coordinate(xmax, ymax),
                new Coordinate(xmin, ymax),
                new Coordinate(xmin, ymin)
            };
            return GeometryUtils.CreateMultiPolygon(points);
        }

        #endregion

        /// <summary>
        /// Collects the referenced edges and nodes of this group, skipping links whose reference is
        /// null; neighbour structures are not included. ExecuteAddElementsAusListe compares its
        /// count before and after adding.
        /// </summary>
        public List<ModellObjektDO> GetModellObjektListe()
        {
            List<ModellObjektDO> result = new List<ModellObjektDO>();
            foreach (BusinessEntity b in ListRefs)
            {
                if (b is BauwerkKanteDO)
                {
                    BauwerkKanteDO re = b as BauwerkKanteDO;
                    if (re.KanteRef != null)
                        result.Add(re.KanteRef);
                }
                if (b is BauwerkKnotenDO)
                {
                    BauwerkKnotenDO re = b as BauwerkKnotenDO;
                    if (re.KnotenRef != null)
                        result.Add(re.KnotenRef);
                }
            }

            return result;
        }

        /// <summary>
        /// Only the nodes of the group, skipping links without a node reference.
        /// </summary>
        public List<ModellObjektDO> GetModellObjektListeKnoten()
        {
            List<ModellObjektDO> result = new List<ModellObjektDO>();
            IEnumerable<IBusinessEntity> knoten = ListRefs.Where(gz => gz is BauwerkKnotenDO);
            foreach (BusinessEntity b in knoten)
            {
                BauwerkKnotenDO re = b as BauwerkKnotenDO;
                if (re.KnotenRef != null)
                    result.Add(re.KnotenRef);
            }
            return result;
        }

        /// <summary>
        /// Only the edges of the group, skipping links without an edge reference.
        /// </summary>
        public List<ModellObjektDO> GetModellObjektListeKanten()
        {
            List<ModellObjektDO> result = new List<ModellObjektDO>();
            IEnumerable<IBusinessEntity> kanten = ListRefs.Where(gz => gz is BauwerkKanteDO);
            foreach (BusinessEntity b in kanten)
            {
                BauwerkKanteDO re = b as BauwerkKanteDO;
                if (re.KanteRef != null)
                    result.Add(re.KanteRef);
            }
            return result;
        }

        /// <summary>
        /// Returns every entry of ListRefs of the requested type. Neighbour links that point at
        /// this structure as target are left out, so for that type only the links this structure
        /// owns are returned.
        /// </summary>
        public List<typ> GetBauwerkElementList<typ>() where typ : EvdaniaObjektDO
        {
            List<typ> result = new List<typ>();
            foreach (BusinessEntity entity in ListRefs)
            {
                typ objekt = entity as typ;

                if (objekt != null)
                {
                    BauwerkVorgaengerNachfolgerDO bw = objekt as BauwerkVorgaengerNachfolgerDO;
                    if (bw != null)
                    {
                        if (bw.BauwerkVorgaengerNachfolgerRef != this)
                            result.Add(objekt);
                    }
                    else
                        result.Add(objekt);
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike GetBauwerkElementList, this returns neighbour links in both directions.
        /// </summary>
        public List<BauwerkVorgaengerNachfolgerDO> GetBauwerkVorgaengerNachfolgerDOs()
        {
            List<BauwerkVorgaengerNachfolgerDO> result = new List<BauwerkVorgaengerNachfolgerDO>();
            foreach (BusinessEntity entity in ListRefs)
            {

                BauwerkVorgaengerNachfolgerDO vorgaengerNachfolger = entity as BauwerkVorgaengerNachfolgerDO;
                if (vorgaengerNachfolger != null)
                {
                    result.Add(vorgaengerNachfolger);
                }
            }
            return result;
        }


        #region btn-Methoden für ElementHinzfuegenForm

        /// <summary>
        /// Adds each listed element that may be part of a group. With mitAngschlElementen set, an
        /// edge also brings both of its shafts and a node brings its edges.
        /// </summary>
        public void ExecuteAddElementsAusListe(string className, BindingList<IBusinessEntity> elems, bool mitAngschlElementen)
        {
            // The node and edge count before adding; a different count afterwards raises one
            // Koordinate notification for the whole batch.
            int anz1 = GetModellObjektListe().Count;//nur zum start zählen
            foreach (var item in elems)
            {
                var elem = item as EvdaniaObjektDO;
                if (elem != null && elem.CanBePartOfGroup())
                {
                    TryAddEntity(className, elem);
                    if (mitAngschlElementen)
                    {
                        if (elem is KanteDO)
                        {
                            KanteDO kante = elem as KanteDO;
                            if (kante.SchachtObenRef != null)
                            {
                                var oben = kante.SchachtObenRef;
                                var localClassName = oben.GetClassName();
                                TryAddEntity(localClassName, oben);
                            }
                            if (kante.SchachtUntenRef != null)
                            {
                                var unten = kante.SchachtUntenRef;
                                var localClassName = unten.GetClassName();
                                TryAddEntity(localClassName, unten);
                            }
                        }
                        else if (elem is KnotenDO)
                        {
                            TryAddRelatedEntities<KanteDO>(elem);
                        }
                    }
                }
            }
            if (anz1 != GetModellObjektListe().Count) NotifyPropertyChanged("Koordinate");
        }

        /// <summary>
        /// Membership goes through the link entities: an edge or node counts when a link references
        /// it, and a structure counts only when it is the target of a neighbour link.
        /// </summary>
        public bool Contains(BusinessEntity element)
        {
            foreach (BusinessEntity stRef in ListRefs)
            {
                if (stRef is BauwerkKanteDO && (stRef as BauwerkKanteDO).KanteRef == element)
                    return true;
                if (stRef is BauwerkKnotenDO&& (stRef as BauwerkKnotenDO).KnotenRef == element)
                    return true;
                if (stRef is BauwerkVorgaengerNachfolgerDO && (stRef as BauwerkVorgaengerNachfolgerDO).BauwerkVorgaengerNachfolgerRef == element)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Adds each entry of the given entity's ListRefs that is of type T or derives from it,
        /// e.g. the edges attached to a node.
        /// </summary>
        private void TryAddRelatedEntities<T>(BusinessEntity entity) where T : EvdaniaObjektDO
        {
            Type t = typeof(T);
            foreach (EvdaniaObjektDO obj in entity.ListRefs.OfType<EvdaniaObjektDO>())
            {
                if (obj.GetType() == t || obj.GetType().IsSubclassOf(t))
                {
                    var localClassName = obj.GetClassName();
                    TryAddEntity(localClassName, obj);
                }
            }
        }

        /// <summary>
        /// Creates one link for an element not yet in the group: a node link, an edge link or a
        /// neighbour link, checked in that order. It returns false for duplicates, for this
        /// structure itself and for any other type.
        /// </summary>
        public bool TryAddEntity(string className, EvdaniaObjektDO entity)
        {
            if (!Contains(entity))
            {
                if (entity is KnotenDO)
                {
                    BauwerkKnotenDO newKn = EvdaniaSystem.CreateEntity<BauwerkKnotenDO>();
                    newKn.BauwerkRef = this;
                    newKn.KnotenRef = entity as KnotenDO;
                    newKn.SetName();
                    // Each node or edge added rebuilds the geometry at once; adding a neighbour
                    // structure does not change it.
                    UpdateGeometry();
                    return true;
                }
                if (entity is KanteDO)
                {
                    BauwerkKanteDO newKa = EvdaniaSystem.CreateEntity<BauwerkKanteDO>();
                    newKa.BauwerkRef = this;
                    newKa.KanteRef = entity as KanteDO;
                    newKa.SetName();
                    UpdateGeometry();
                    return true;
                }
                var bauwerk = entity as BauwerkDO;
                if (bauwerk != null && this != bauwerk)
                {
                    BauwerkVorgaengerNachfolgerDO vonRef = EvdaniaSystem.CreateEntity<BauwerkVorgaengerNachfolgerDO>();
                    vonRef.BauwerkRef = this;
                    vonRef.BauwerkVorgaengerNachfolgerRef = bauwerk;
                    vonRef.SetName();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the listed group elements, and with mitAngschlElementen also their shafts or
        /// edges.
        /// </summary>
        public void ExecuteDeleteElementsAusListe(string className, BindingList<IBusinessEntity> elems, bool mitAngschlElementen)
        {
            bool changed = false;
            foreach (var item in elems)
            {
                var elem = item as EvdaniaObjektDO;
                // TryRemoveEntity runs for every eligible element, because the check of
                // mitAngschlElementen comes after it. Removal therefore happens in both modes,
                // while the attached elements, the final geometry refresh and SetModified happen
                // only when that flag is set.
                if (elem != null && elem.CanBePartOfGroup() && TryRemoveEntity(elem) && mitAngschlElementen)
                {
                    changed = true;
                    if (elem is KanteDO)
                    {
                        KanteDO kante = elem as KanteDO;
                        if (kante.SchachtObenRef != null) TryRemoveEntity(kante.SchachtObenRef);
                        if (kante.SchachtUntenRef != null) TryRemoveEntity(kante.SchachtUntenRef);
                    }
                    else if (elem is KnotenDO)
                    {
                        TryRemoveRelatedEntities<KanteDO>(elem);
                    }
                }
            }
            if (changed)
            {
                UpdateGeometry();
                SetModified();
            }
        }

        /// <summary>
        /// Deletes the first link that references the element and returns true, so at most one link
        /// goes per call. The element itself stays in the system; only its membership is removed.
        /// </summary>
        private bool TryRemoveEntity(EvdaniaObjektDO entity)
        {
            foreach (BusinessEntity stRef in ListRefs)
            {
                var kante = stRef as BauwerkKanteDO;
                if (kante?.KanteRef == entity)
                {
                    entity.EvdaniaSystem.Delete(kante);
                    //veranlasse Neuzeichnung des noch im SG enthaltenden Objekts
                    entity.NotifyRemovedFromGroup();

                    UpdateGeometry();

                    return true;
                }
                var knoten = stRef as BauwerkKnotenDO;
                if (knoten?.KnotenRef == entity)
                {
                    entity.EvdaniaSystem.Delete(knoten);
                    //veranlasse Neuzeichnung des noch im SG enthaltenden Objekts
                    entity.NotifyRemovedFromGroup();

                    UpdateGeometry();

                    return true;
                }
                var bwvwb = stRef as BauwerkVorgaengerNachfolgerDO;
                // Removing a neighbour link does not rebuild the geometry, because neighbours
                // never contribute to it.
                if (bwvwb?.BauwerkVorgaengerNachfolgerRef == entity)
                {
                    entity.EvdaniaSystem.Delete(bwvwb);
                    //veranlasse Neuzeichnung des noch im SG enthaltenden Objekts
                    entity.NotifyRemovedFromGroup();

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes from the group each entry of the given entity's ListRefs that is of type T or
        /// derives from it, e.g. a node's edges.
        /// </summary>
        private void TryRemoveRelatedEntities<T>(BusinessEntity entity) where T : EvdaniaObjektDO
        {
            Type t = typeof(T);
            foreach (EvdaniaObjektDO obj in entity.ListRefs.OfType<EvdaniaObjektDO>())
            {
                if (obj.GetType() == t || obj.GetType().IsSubclassOf(t))
                    TryRemoveEntity(obj);
            }
        }

        #endregion

        #endregion

        #region GipsHandling

        /// <summary>
        /// Only the keys name and kommentar, matched with exact case, give a value; every other key
        /// gives an empty string.
        /// </summary>
        public override string GetGipsProperty(string content)
        {
            string out_value = "";
            switch (content)
            {
                case "name":
                    out_value = Name;
                    break;
                case "kommentar":
                    out_value = Kommentar;
                    break;
            }
            return out_value;
        }

        #endregion

        #region IGeometrieObjekt-Implementierung

        /// <summary>
        /// Geometry2 after GetValidGeometryOrNull, so the caller gets either that geometry or null.
        /// </summary>
        public NetTopologySuite.Geometries.Geometry GetGeometry()
        {
            return GetValidGeometryOrNull(Geometry2);
        }

        /// <summary>
        /// The centroid as single-precision floats, or null without a geometry. Float keeps about
        /// seven significant digits, so large projected coordinates lose their fractional part.
        /// </summary>
        public System.Drawing.PointF? GetGeometry2Coords()
        {
            var geometry = GetGeometry();
            if (null == geometry || null == geometry.Centroid)
                return null;

            return new System.Drawing.PointF((float)geometry.Centroid.X, (float)geometry.Centroid.Y);
        }

        string IGeometrieObjekt.Objektart => base.Objektart;

        #endregion

        #region Reprojektion

        public byte OrderOfTransform => 9;

        /// <summary>
        /// Returns the reprojection as a deferred action instead of running it. With ignore0Coords,
        /// a point with either coordinate at 0 is left as is. Geometry2 is reprojected only when it
        /// is a real polygon; a derived rectangle is not changed by this action.
        /// </summary>
        public Action ReprojectGeometry(DotSpatial.Projections.ProjectionInfo pSource, DotSpatial.Projections.ProjectionInfo pTarget, DotSpatial.Projections.DatumTransform dt, bool ignore0Coords)
        {
            return () =>
            {
                if (XKoordinate.HasValue && YKoordinate.HasValue && (!ignore0Coords || (XKoordinate != 0 && YKoordinate != 0)))
                {
                    var coords = new[] { XKoordinate.Value, YKoordinate.Value };
                    // One point in an x,y array with a single zero height, start index 0 and count
                    // 1; the results are written back into the same array.
                    DotSpatial.Projections.Reproject.ReprojectPoints(coords, new double[1], pSource, 0, pTarget, 0, dt, 0, 1);
                    XKoordinate = coords[0];
                    YKoordinate = coords[1];
                }
                if (Geometry2 != null && HasRealGeometry2)
                {
                    var geometryReprojected = ReprojectGeometryHelper.MultiPolygon(Geometry2, pSource, pTarget, dt, ignore0Coords);
                    Geometry2 = geometryReprojected;
                }
            };
        }

        #endregion

        /// <summary>
        /// Inhabitants are summed from two sources: discharger inhabitants plus settlement density
        /// times pipe area. 120 discharger inhabitants plus density 40 on 2.5 give 220; without a
        /// catchment the result is 0.
        /// </summary>
        public double CalcEinwohnerEinzugsgebiet()
        {
            if (EinzugsgebietRef == null) return 0;
            return (CalcEinwohnerEinzugsgebietEEL()) + (CalcEinwohnerEinzugsgebietSiedlungstypen());
        }

        private double CalcEinwohnerEinzugsgebietEEL()
        {
            double res = 0;
            var rohrelementliste = EinzugsgebietRef.GetObjektListe<RohrDO>();

            foreach (RohrDO rohr in rohrelementliste)
            {
                var eelList = rohr.ListRefs.OfType<EinzeleinleiterDO>();
                foreach (EinzeleinleiterDO eel in eelList)
                {
                    // Only dischargers whose origin is inhabitants count, and those without a
                    // value are skipped.
                    if (eel.Herkunft == EHerkunft.Einwohner)
                    {
                        if (eel.Einwohner.HasValue) res += eel.Einwohner.Value;
                    }
                }
            }

            return res;
        }

        private double CalcEinwohnerEinzugsgebietSiedlungstypen()
        {
            var rohrelementliste = EinzugsgebietRef.GetObjektListe<RohrDO>();

            double res = 0;

            foreach (RohrDO rohr in rohrelementliste)
            {
                if (rohr.TeileinzugsgebietRef != null)
                {
                    // Pipes without a subcatchment add nothing; the density is multiplied by the
                    // pipe's own catchment area.
                    res += rohr.TeileinzugsgebietRef.Einwohnerdichte * rohr.Einzugsgebiet;
                }
            }

            return res;
        }

        /// <summary>
        /// Cleans up the concentration records first and only then adds the missing ones, so new
        /// records are created only for substances that still exist.
        /// </summary>
        internal static void UpdateBauwerkStoffTwKonzentrationListe(EvdaniaSystem system)
        {
            // Verwaiste BauwerkStoffTwKonzentrationen löschen, deren Stoff nicht mehr existiert
            ClearOrphanedBauwerkStoffTwKonzentrationen(system);

            // Fehlende BauwerkStoffTwKonzentrationen für alle Bauwerke ergänzen
            var allBauwerke = system.GetList<BauwerkDO>();
            // AddMissedBauwerkStoffTwKonzentrationen also recomputes each structure's
            // concentrations after adding its records.
            foreach (BauwerkDO b in allBauwerke)
            {
                AddMissedBauwerkStoffTwKonzentrationen(system, b);
            }
        }

        /// <summary>
        /// A record is orphaned when no substance parameter has a name equal to its Stoff. Orphans
        /// are collected first and deleted afterwards, so nothing is deleted while the list is
        /// being read.
        /// </summary>
        private static void ClearOrphanedBauwerkStoffTwKonzentrationen(EvdaniaSystem system)
        {
            var bauwerkStoffTwKonzentrationen = system.GetList<BauwerkStoffTwKonzentrationDO>();
            var stoffgroessen = system.GetList<StoffgroesseDO>();

            var orpanedBauwerkStoffTwKonzentrationen = new List<BauwerkStoffTwKonzentrationDO>();

            foreach (BauwerkStoffTwKonzentrationDO bwStoffKonz in bauwerkStoffTwKonzentrationen)
            {
                if (!stoffgroessen.Any(s => s.Name.Equals(bwStoffKonz.Stoff)))
                {
                    orpanedBauwerkStoffTwKonzentrationen.Add(bwStoffKonz);
                }
            }

            foreach (BauwerkStoffTwKonzentrationDO bwStoffKonz in orpanedBauwerkStoffTwKonzentrationen)
            {
                system.Delete(bwStoffKonz);
            }
        }

        /// <summary>
        /// Creates one record per substance parameter that this structure lacks, matched by name,
        /// and then recomputes its concentrations with false so it does not come back here. A
        /// substance with Id 7 on structure 42 gets the name 7_SB_42.
        /// </summary>
        private static void AddMissedBauwerkStoffTwKonzentrationen(EvdaniaSystem system, BauwerkDO bauwerk)
        {
            var stoffgroessen = system.GetList<StoffgroesseDO>();
            var bauwerksStoffe = system.GetList<BauwerkStoffTwKonzentrationDO>(bwStTWkonz => bwStTWkonz.BauwerkRef == bauwerk);

            foreach (StoffgroesseDO s in stoffgroessen)
            {
                if (!bauwerksStoffe.Any(bwStoff => bwStoff.Stoff.Equals(s.Name)))
                {
                    BauwerkStoffTwKonzentrationDO newBWStKnKonz = system.CreateEntity<BauwerkStoffTwKonzentrationDO>();
                    newBWStKnKonz.Name = s.Id.ToString() + "_SB_" + bauwerk.Id.ToString();
                    newBWStKnKonz.StoffRef = s;
                    newBWStKnKonz.BauwerkRef = bauwerk;
                }
            }

            bauwerk.BerechneStoffTrockenwetterkonzentrationen(false);
        }

        /// <summary>
        /// True only for the treatment-plant kind (KA), the same kind the two private checks above
        /// test.
        /// </summary>
        public bool IsKlaerwerk
        {
            get
            {
                return ArtDWAA166 == EMWBauwerkArtDWAA166.KA;
            }
        }

        /// <summary>
        /// The multipolygon interface reads and writes Geometry2 directly.
        /// </summary>
        NetTopologySuite.Geometries.MultiPolygon IMultiPolygonGeometry.Geometry
        {
            get { return Geometry2; }
            set { Geometry2 = value; }
        }

        /// <summary>
        /// Point view for the interface. Unlike GeometryPoint, the setter writes X and Y one after
        /// the other, without the Position notification bracket.
        /// </summary>
        NetTopologySuite.Geometries.Point IPunctualGeometry.Geometry
        {
            get
            {
                if (!XKoordinate.HasValue || !YKoordinate.HasValue) 
                    return null;
                
                return GeometryUtils.CreatePoint(XKoordinate.Value, YKoordinate.Value);
            }
            set
            {
                if (value == null)
                {
                    XKoordinate = YKoordinate = null;
                }
                else 
                {
                    XKoordinate = value.X;
                    YKoordinate = value.Y;
                }
            }
        }
    }
}
