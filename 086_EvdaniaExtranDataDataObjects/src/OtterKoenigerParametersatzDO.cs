/*
 * Holds a set of rain-event parameters: Wiederkehrzeit, MaxRegendauer, Regenbeginn, the
 * precipitation and model-rain-group methods, a linked RegenreiheDO, Trockenaequivalent and
 * ZentrierartMRGruppen. It adds change tracking, validation and database write-out for them.
 * Property setters mark the object modified, raise started, changed and finished notifications,
 * and re-run their validation rule. Copy2Old snapshots the fields that CopyFromOld restores and
 * that IsWiederkehrzeitUnchanged compares against while a batch runs. The events in ListRefs are
 * filtered to OtterKoenigerEreignisDO for counting, sorting and deletion, and CreateModellregen
 * gives each event a fresh rain series built from a stored distribution. ExecuteDbCommand fills
 * either the result-table command or the model-table command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Data.DataObjects.Properties;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Datenobjekt des Otter-König-Parametersatzes
	/// </summary>
	[Serializable]
	[ResultOutput("OtterKoenigerParametersatz", true)]
	[DBModel("OtterKoenigerParametersatz", true)]
	[System.ComponentModel.Description("")]
	public class OtterKoenigerParametersatzDO : SerienParametersatzDO
	{
		// Attributdeklarationen
		#region Attribute
		/// <summary>
		/// Wiederkehrzeit
		/// </summary>
		protected double m_Wiederkehrzeit;
		/// <summary>
		/// Snapshot of m_Wiederkehrzeit taken in Copy2Old. IsWiederkehrzeitUnchanged compares
		/// against it, and CopyFromOld writes it back through the property setter.
		/// </summary>
		protected double m_WiederkehrzeitOld;

		/// <summary>
		/// Validierungsregel für Wiederkehrzeit
		/// </summary>
		public static ValidationRule<OtterKoenigerParametersatzDO> ruleOtterKoenigerParametersatzWiederkehrzeit =
			new ValidationRule<OtterKoenigerParametersatzDO>(
				entity => ruleOtterKoenigerParametersatzWiederkehrzeit.Validate(entity, entity.Wiederkehrzeit),
				new CheckElement[]
				{
					new CheckCondition<OtterKoenigerParametersatzDO>
					{
						// The first condition is an error only while a batch runs and
						// Wiederkehrzeit differs from its snapshot. With no batch running, any
						// value passes this condition. The second condition applies the range
						// check in CheckWiederkehrzeitRangeValid.
						Condition = Me => Me.BatchIsRunning == false || Me.IsWiederkehrzeitUnchanged,
						Message = EvdaniaObjektDO.GetResourceString("OtterKoenigerParametersatzDO_Wiederkehrzeit_ConditionValidator1"),
						Typ = ValidationType.Error
					},
					new CheckCondition<OtterKoenigerParametersatzDO>()
					{
						Condition = Me => Me.CheckWiederkehrzeitRangeValid(),
						Message = EvdaniaObjektDO.GetResourceString("OtterKoenigerParametersatzDO_Wiederkehrzeit_ConditionValidator2"),
						Typ = ValidationType.Error
					}
				}, "ruleOtterKoenigerParametersatzWiederkehrzeit".GetHashCode(), "Wiederkehrzeit");

		/// <summary>
		/// Maximalte Regendauer
		/// </summary>
		protected double m_MaxRegendauer;
		/// <summary>
		/// Snapshot for MaxRegendauer, filled by Copy2Old and restored by CopyFromOld.
		/// </summary>
		protected double m_MaxRegendauerOld;

		/// <summary>
		/// Validierungsregel für MaxRegendauer
		/// </summary>
		public static ValidationRule<OtterKoenigerParametersatzDO> ruleOtterKoenigerParametersatzMaxRegendauer =
			new ValidationRule<OtterKoenigerParametersatzDO>(
				entity => ruleOtterKoenigerParametersatzMaxRegendauer.Validate(entity, entity.MaxRegendauer),
				new CheckElement[]
				{
					new CheckDouble
					{
						// Lower bound 0 with boundaries included, so 0 is accepted and any
						// negative duration is an error.
						Lower = 0,
						IncludeBoundaries = true,
						Typ = ValidationType.Error
					}
				}, "ruleOtterKoenigerParametersatzMaxRegendauer".GetHashCode(), "MaxRegendauer");
			
			
			/// <summary>
		/// Regenbeginn
		/// </summary>
		protected DateTime m_Regenbeginn;
		/// <summary>
		/// Snapshot for Regenbeginn, filled by Copy2Old and restored by CopyFromOld.
		/// </summary>
		protected DateTime m_RegenbeginnOld;

		/// <summary>
		/// Art Bestimmung der Niederschlagshöhe
		/// </summary>
		protected EArtBestimmungNiederschlagshoehe m_ArtBestimmungNiederschlagshoehe = EArtBestimmungNiederschlagshoehe.KostraDWD;
		/// <summary>
		/// The field starts at KostraDWD, but SetDefaultValues replaces it with ManuelleEingabe
		/// when no KostraDO exists.
		/// </summary>
		protected EArtBestimmungNiederschlagshoehe m_ArtBestimmungNiederschlagshoeheOld;

		/// <summary>
		/// Methode zur Herleitung einer Modellregengruppes
		/// </summary>
		protected EModellregengruppenMethode m_ArtModellregengruppenMethode;
		/// <summary>
		/// Snapshot for the model-rain-group method, filled by Copy2Old and restored by
		/// CopyFromOld.
		/// </summary>
		protected EModellregengruppenMethode m_ArtModellregengruppenMethodeOld;
		
		/// <summary>
		/// Regenreihe
		/// </summary>
		protected string m_Regenreihe;
		/// <summary>
		/// Snapshot of the series name. CopyFromOld restores it through the Regenreihe setter,
		/// which also re-links the reference.
		/// </summary>
		protected string m_RegenreiheOld;
		/// <summary>
		/// The reference paired with the name in m_Regenreihe. The Regenreihe and RegenreiheRef
		/// setters, and CheckReferences, keep the two in step.
		/// </summary>
		private RegenreiheDO m_RegenreiheRef;

		/// <summary>
		/// Validierungsregel für Regenreihe
		/// </summary>
		public static ValidationRule<OtterKoenigerParametersatzDO> ruleOtterKoenigerParametersatzRegenreiheRef =
			new ValidationRule<OtterKoenigerParametersatzDO>(entity => ruleOtterKoenigerParametersatzRegenreiheRef.Validate(entity, entity.m_RegenreiheRef),
				new CheckElement[]
				{
					new CheckReference{Reference = "Regenreihe", Typ = ValidationType.Warning, Optional = true, Category = "", ErrorNumber = ""}
				}, "ruleOtterKoenigerParametersatzRegenreiheRef".GetHashCode(), "Regenreihe");


		/// <summary>
		/// Trockenäquivalent
		/// </summary>
		protected double m_Trockenaequivalent = 0.1;
		/// <summary>
		/// Snapshot for Trockenaequivalent. The live field starts at 0.1, and this snapshot only
		/// holds a value after Copy2Old.
		/// </summary>
		protected double m_TrockenaequivalentOld;

		/// <summary>
		/// ZentrierartMRGruppen
		/// </summary>
		protected EModellregengruppenSchaardtZentrierArt m_ZentrierartMRGruppen;
		/// <summary>
		/// Snapshot for ZentrierartMRGruppen, filled by Copy2Old and restored by CopyFromOld.
		/// </summary>
		protected EModellregengruppenSchaardtZentrierArt m_ZentrierartMRGruppenOld;
		#endregion Attribute

		#region public Methoden
		/// <summary>
		/// Setzt die Standardwerte der nutzerspezifischen Eigenschaften des Objektes.
		/// </summary>
		public override void SetDefaultValues()
		{
			// The base defaults are applied first, so the assignments below override anything the
			// base sets for the same properties.
			base.SetDefaultValues();

			// Time of day is dropped, so Regenbeginn defaults to midnight at the start of today in
			// local time.
			var jetzt = DateTime.Now;
			Regenbeginn = new DateTime(jetzt.Year, jetzt.Month, jetzt.Day, 0, 0, 0, 0);

			// The default depends on whether any KostraDO exists in the system at the time
			// defaults are set. Adding Kostra data later does not change this property.
			if (EvdaniaSystem.GetList<KostraDO>().Any())
			{
				ArtBestimmungNiederschlagshoehe = EArtBestimmungNiederschlagshoehe.KostraDWD;
			}
			else
			{
				ArtBestimmungNiederschlagshoehe = EArtBestimmungNiederschlagshoehe.ManuelleEingabe;
			}
		}

		/// <summary>
		/// Because &amp;&amp; binds tighter than ||, the check passes with zero or fewer events.
		/// Otherwise both ExtranRef and HystemRef must be set.
		/// </summary>
		protected override bool CheckParameterRef_HystemExtran()
		{
			return AnzahlEreignisse <= 0 || ExtranRef != null && HystemRef != null;
		}

		/// <summary>
		/// Prüft, ob die Wiederkehrzeit kleiner/gleich der Regendauer der längsten Regendauer ist. 
		/// </summary>
		/// <returns>Ergebnis.</returns>
		private bool CheckWiederkehrzeitKleinerGleichRegendauer()
		{
			if (RegenreiheRef == null)
			{
				return true;
			}
			if (Wiederkehrzeit < 1)
			{
				return false;
			}
			if (Wiederkehrzeit > RegenreiheRef.JahreRegenreihe)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Prüft, ob die Wiederkehrzeit im guültigen Bereich ist (in Abhängigkeit von der Art der Herleitung einer Modellregengruppe).
		/// </summary>
		/// <returns>true, wenn Wiederkehrzeit im gültigen Bereich ist; sonst false</returns>
		private bool CheckWiederkehrzeitRangeValid()
		{
			// The range check applies only to the method KeineSchaardtZentrierungTuDalsanex; any
			// other method accepts every return period.
			if (ArtModellregengruppenMethode != EModellregengruppenMethode.OTTER_KOENIGER)
			{
				return true;
			}

			double wiederkehrzeitMin = 0.5;
			if ((KostraDatensatzRef != null) && (KostraDatensatzRef.Typ == EKostraTyp.Staerkefunktion))
			{
				wiederkehrzeitMin = 1;
			}
			if ((Wiederkehrzeit < wiederkehrzeitMin) || (Wiederkehrzeit > 100))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// This fails only when all three hold at once: KostraDWD is selected, at least one event
		/// exists, and no Kostra record is linked. Manual input never needs the reference.
		/// </summary>
		protected override bool CheckKostraRef()
		{
			return ArtBestimmungNiederschlagshoehe != EArtBestimmungNiederschlagshoehe.KostraDWD 
						 || AnzahlEreignisse <= 0 
						 || KostraDatensatzRef != null;
		}

		/// <summary>
		/// Berechnet die Regenhäufigkeit in 1/a aus der Wiederkehrzeit.
		/// Falls die Wiederkehrzeit = 0 ist, gibt die Methode auch 0 zurück.
		/// </summary>
		/// <returns>Wert der Regenhäufigkeit</returns>
		private double CalcRegenhaeufigkeit()
		{
			// This is the reciprocal of Wiederkehrzeit; for example, 5 gives 0.2 and 0.5 gives 2.
			// A zero value is mapped to 0 to avoid an infinite result.
			return (Wiederkehrzeit != 0) ? (1.0 / Wiederkehrzeit) : 0.0;
		}

		/// <summary>
		/// Liefert die RegenEreignisse sortiert.
		/// </summary>
		/// <returns></returns>
		protected override List<RegenEreignisDO> GetRegenEreignisSortetList()
		{
			// Only OtterKoenigerEreignisDO entries of ListRefs take part; any other entries are
			// ignored.
			List<OtterKoenigerEreignisDO> ereignisse = ListRefs.Where(l => l is OtterKoenigerEreignisDO).Cast<OtterKoenigerEreignisDO>().ToList();

			// The binding list applies this object's Sortierung. Enumerating it yields the events
			// in that order, which is then copied into a plain list of the base type.
			var ereignisseBindingList = new EvdaniaBindingList<OtterKoenigerEreignisDO>(ereignisse, this.evdaniaSystem);
			ereignisseBindingList.Sortierung = this.Sortierung;

			var sortEList = new List<RegenEreignisDO>();
			foreach (var regenEreignisDo in ereignisseBindingList)
			{
				sortEList.Add(regenEreignisDo);
			}

			return sortEList;
		}

		public EvdaniaBindingList<OtterKoenigerEreignisDO> GetEreignisListe()
		{
			// Returns the same filtered events as GetSimpleEreignisListe, wrapped in a binding
			// list tied to this system and without setting Sortierung.
			List<OtterKoenigerEreignisDO> ereignisse = GetSimpleEreignisListe();
			var ereignisseBindingList = new EvdaniaBindingList<OtterKoenigerEreignisDO>(ereignisse, this.evdaniaSystem);
			return ereignisseBindingList;
		}
		
		public List<OtterKoenigerEreignisDO> GetSimpleEreignisListe()
		{
			List<OtterKoenigerEreignisDO> ereignisse = ListRefs.Where(l => l is OtterKoenigerEreignisDO).Cast<OtterKoenigerEreignisDO>().ToList();
			// IstErgebnisVorhanden is called on every event before the list is returned; its
			// return value is not used here.
			ereignisse.ForEach(e => e.IstErgebnisVorhanden());
			return ereignisse;
		}

		public override List<RegenEreignisDO> GetSimpleEreignisListeAsRegenEreignisDO()
		{
			return GetSimpleEreignisListe().Cast<RegenEreignisDO>().ToList();
		}

		/// <summary>
		/// Runs the same per-event IstErgebnisVorhanden call as GetSimpleEreignisListe without
		/// building a result.
		/// </summary>
		public void AktualisiereErgebnisVorhanden()
		{
 			var ereignisse = ListRefs.Where(l => l is OtterKoenigerEreignisDO).Cast<OtterKoenigerEreignisDO>().ToList();
 			ereignisse.ForEach(e => e.IstErgebnisVorhanden());
 		}

		/// <summary>
		/// Counts only events whose Nr is in listEreignisseZuBerechnenVorSimStart and whose
		/// IstErgebnisVerfuegbar returns true. Events outside that list never count, even if
		/// results exist.
		/// </summary>
		public int GetAnzahlErgebnisseVorhanden()
		{
			var ereignisse = ListRefs.Where(l => l is OtterKoenigerEreignisDO).Cast<OtterKoenigerEreignisDO>().ToList();
			var anzahl = ereignisse.Count(e => listEreignisseZuBerechnenVorSimStart.Contains(e.Nr) && e.IstErgebnisVerfuegbar());
			return anzahl;
		}

		/// <summary>
		/// Unlike GetAnzahlErgebnisseVorhanden, this counts across all events, using
		/// IstErgebnisVorhanden instead of IstErgebnisVerfuegbar.
		/// </summary>
		public int GetAnzahlErgebnisseAlleVorhanden()
		{
			var ereignisse = ListRefs.Where(l => l is OtterKoenigerEreignisDO).Cast<OtterKoenigerEreignisDO>().ToList();
			var anzahl = ereignisse.Count(e => e.IstErgebnisVorhanden());
			return anzahl;
		}

		public void CreateModellregen(OtterKoenigerEreignisDO oke)
		{
			// Replaces any existing series of the event with a new, empty one before the
			// precipitation values are filled in.
			PrepareRegenreihe(oke);

			// The distribution is looked up by the event's Dauerstufe. The loop reads its
			// AnzahlInterval entries.
			OtterKoenigerEinheitsmodellregen.RelNiederschlagsHoeheFuerIntervalle regenverteilung = GetRegenverteilung(oke);

			int n = regenverteilung.AnzahlInterval;
			oke.RegenreiheRef.Niederschlag = new List<EvdaniaKeyValuePair<DateTime, double?>>();
			for (int i = 0; i < n; i++)
			{
				var regenanteil = regenverteilung[i];
				// Each entry is a percentage of the event's Regensumme. Example: Regensumme 20 and
				// an entry of 15 give 20 * 15 / 100 = 3.
				var regenN = oke.Regensumme * regenanteil / 100;
				// Entry i is stamped at Beginn plus i interval widths, so the first value falls on
				// Beginn itself.
				oke.RegenreiheRef.Niederschlag.Add(new EvdaniaKeyValuePair<DateTime, double?>(oke.Beginn.AddMinutes(i * OtterKoenigerEinheitsmodellregen.IntervallBreite), regenN));
			}

			// Runs only after every interval value has been added, so AktualisiereGrenzen and
			// Validate see the complete series.
			PostprocessRegenreihe(oke);
		}

		private static OtterKoenigerEinheitsmodellregen.RelNiederschlagsHoeheFuerIntervalle GetRegenverteilung(OtterKoenigerEreignisDO oke)
		{
			OtterKoenigerEinheitsmodellregen.RelNiederschlagsHoeheFuerIntervalle regenverteilung = null;
			// TryGetValue leaves regenverteilung null when no distribution exists for the
			// Dauerstufe, and that null is returned.
			OtterKoenigerEinheitsmodellregen.ModellregenStufen.TryGetValue(oke.Dauerstufe, out regenverteilung);
			return regenverteilung;
		}

		private void PrepareRegenreihe(OtterKoenigerEreignisDO oke)
		{
			if (oke.RegenreiheRef != null)
			{
				// The event's previous series is deleted from the system, not merely unlinked.
				evdaniaSystem.Delete(oke.RegenreiheRef);
			}
			RegenreiheDO regenreihe = evdaniaSystem.CreateEntity<RegenreiheDO>();
			// The name is generated before the old series' removal can be relied on.
			// GetValidNameRegenreihe checks existing names through EvdaniaSystem.GetByName.
			regenreihe.Name = GetValidNameRegenreihe(oke);
			// The series uses the same interval width as the distribution that CreateModellregen
			// writes into it.
			regenreihe.Intervallbreite = OtterKoenigerEinheitsmodellregen.IntervallBreite;
			regenreihe.Station = "_OK_";
			regenreihe.Regenbeginn = oke.Beginn;
			regenreihe.Regenende = oke.Ende;
			regenreihe.Dauerstufe = oke.Dauerstufe;
			// The series takes Wiederkehrzeit from this parameter set, not from the event.
			regenreihe.Wiederkehrzeit = Wiederkehrzeit;
			regenreihe.Datengrundlage = Resources.GrundlageOK;

			oke.RegenreiheRef = regenreihe;
		}

		private string GetValidNameRegenreihe(OtterKoenigerEreignisDO oke)
		{
			// The name is "_", the Wiederkehrzeit snippet, the event's Dauerstufe snippet, "_",
			// then this set's Name. Names of at most 30 characters are returned as built.
			string nameRegenreihe = string.Format("_{0}{1}_{2}", GetHinweistextLastfall(), oke.GetHinweistextDauerstufe(), Name);
			if (nameRegenreihe.Length > 30)
			{
				// Longer names are cut to 30 characters and looked up with GetByName. A suffix is
				// only added when that cut name already exists.
				string nameRegenreiheMin = nameRegenreihe.Substring(0, 30);
				string nameRegenreiheMinOld = nameRegenreiheMin;
				var founds = this.EvdaniaSystem.GetByName(nameRegenreiheMinOld);
				if (founds != null)
				{
					int i = 1;
					do
					{
						int ziffernLaengeBisher = i.ToString().Length;
						int ziffernLaengeIncrement = ziffernLaengeBisher + 2;
						nameRegenreiheMin = nameRegenreihe.Substring(0, 30 - ziffernLaengeIncrement);
						// The counter is incremented before formatting, so the first suffix tried
						// is "(2)". The base is shortened by the suffix length, for example 27
						// characters plus "(2)" gives 30. Each further match tries the next
						// number.
						nameRegenreiheMinOld = nameRegenreiheMin + string.Format("({0})", ++i);
						founds = this.EvdaniaSystem.GetByName(nameRegenreiheMinOld);
					} while (founds != null);
				}
				nameRegenreihe = nameRegenreiheMinOld;
			}
			return nameRegenreihe;
		}

		/// <summary>
		/// Liefert den Textschnipsel für die Wiederkehrzeit.
		/// </summary>
		/// <returns></returns>
		internal string GetHinweistextLastfall()
		{
			string hinweistextLastfall = "";
			double wiederkehrzeit = Wiederkehrzeit;

			// Shifting one decimal place exposes the first fractional digit as the last character
			// of the rounded string. Example: 2.5 gives "25", while 5 gives "50".
			double ebusStellen = wiederkehrzeit * 10;
			string v = ebusStellen.ToString("F0");
			string letzteStelle = v.Substring(v.Length - 1, 1);
			if (letzteStelle.Equals("0"))
			{
				// Whole values are zero-padded to three digits; for example, 5 becomes "005" and
				// the method returns "T005".
				hinweistextLastfall = string.Format("{0:000}", wiederkehrzeit);
			}
			else
			{
				double ebusGanzeZahl = Math.Truncate(wiederkehrzeit);
				double ebusNachKomma = (wiederkehrzeit - ebusGanzeZahl) * 10;
				// Otherwise the integer part is padded and the first decimal is appended after an
				// underscore; for example, 2.5 gives "002_5", and 0.5 gives "000_5".
				hinweistextLastfall = string.Format("{0:000}_{1}", ebusGanzeZahl, ebusNachKomma.ToString("F0"));
			}
			return "T" + hinweistextLastfall;
		}

		private static void PostprocessRegenreihe(OtterKoenigerEreignisDO oke)
		{
			// AktualisiereGrenzen is called on the filled series first, and only then is the event
			// validated.
			oke.RegenreiheRef.AktualisiereGrenzen();
			oke.Validate();
		}

		protected override void InternalPropertyChanged(string property)
		{
			base.InternalPropertyChanged(property);
			if (property == "Wiederkehrzeit")
			{
				// Regenhaeufigkeit has no field of its own and is computed from Wiederkehrzeit, so
				// its notification is raised here.
				NotifyPropertyChanged("Regenhaeufigkeit");
				// The default names for the result file and the batch file are reset whenever
				// Wiederkehrzeit changes.
				SetDefaultNameErgebnisAusgabedatei();
				SetDefaultNameBatchdatei();
			}
		}

		protected override string GetErgebnisDbNamePartMiddle()
		{
			var dbTeil = "";
			// Returns an empty string when Name or the database Basename is empty, or when
			// Wiederkehrzeit is 0 or less.
			if (!string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(EvdaniaSystem.ModelDatabase.Basename) && (Wiederkehrzeit > 0))
			{
				// Example: Basename "Modell.idbm", Name "Test" and Wiederkehrzeit 5 give
				// "Modell_Test_T005_OK", provided ReplaceImproperChars leaves "Test" unchanged.
				dbTeil = EvdaniaSystem.ModelDatabase.Basename.Replace(".idbm", "") + "_" + RechenlaufBasisDO.ReplaceImproperChars(Name, false) + "_" + GetHinweistextLastfall() + "_OK";
			}
			return dbTeil;
		}
		public override void DeleteEreignisse()
		{
			// The matching events are copied into a new list first, so the loop does not enumerate
			// ListRefs directly while entities are being deleted.
			var ereignisse = new List<IBusinessEntity>(ListRefs.Where(l => l is RegenEreignisDO));
			foreach (BusinessEntity regenEreignis in ereignisse)
			{
				var okEreignis = regenEreignis as OtterKoenigerEreignisDO;
				if (okEreignis != null && okEreignis.RegenreiheRef != null)
				{
					var regenreiheRef = okEreignis.RegenreiheRef;
					// The linked series is deleted only when its ListRefs holds exactly one entry;
					// otherwise it is left in place and only the event is deleted.
					if (regenreiheRef.ListRefs.Count == 1)
					{
						evdaniaSystem.Delete(regenreiheRef);
					}
				}
				evdaniaSystem.Delete(regenEreignis);
			}
		}

    public bool IsWiederkehrzeitValid()
    {
      // Returns true when no entry in ErrorList names Wiederkehrzeit, so warnings or errors on
      // other properties do not affect the result.
      return ErrorList.All(v => v.Value.PropertyName.Equals("Wiederkehrzeit") == false);
    }

    public static void TrenneHystemRegenreiheAb(EvdaniaSystem evdaniaSystem, string hystemParametername, string extranParametername)
    {
      HystemParametersatzDO hyspar = null;

      // Without a Hystem name, the Hystem set is reached through the named Extran set's
      // HystemParametersatzRef. If either name or link is missing, the method returns without
      // changes.
      if (string.IsNullOrEmpty(hystemParametername))
      {
        if (string.IsNullOrEmpty(extranParametername))
        {
          return;
        }

        var extranpar = evdaniaSystem.GetByName<ExtranParametersatzDO>(extranParametername);
        if (extranpar == null)
        {
          return;
        }

        if (extranpar.HystemParametersatzRef == null)
        {
          return;
        }

        hyspar = extranpar.HystemParametersatzRef;
      }
      else
      {
        hyspar = evdaniaSystem.GetByName<HystemParametersatzDO>(hystemParametername);
      }

      // Nothing is changed when no Hystem set is found or when its series source is Regenraster.
      if (hyspar == null || hyspar.HerkunftRegenreihe == HystemParametersatzDO.EHerkunftRegenreihe.Regenraster)
      {
        return;
      }

      // The assignment list only gates the loops below. If at least one RegenschreiberZuordnungDO
      // refers to this Hystem set, the RegenreiheRef of every event in every
      // OtterKoenigerParametersatzDO is set to null. Repeating this for further assignments gives
      // the same result.
      var regenschreiberZuordnungListe = evdaniaSystem.GetEnum<RegenschreiberZuordnungDO>(z => z.HystemParametersatzRef == hyspar);
      var otterKoenigerParametersatzListe = evdaniaSystem.GetList<OtterKoenigerParametersatzDO>();

      foreach (var regenschreiberZuordnung in regenschreiberZuordnungListe)
      {
        foreach (var otterKoenigerParametersatz in otterKoenigerParametersatzListe)
        {
          var regenEreignisListe = new List<IBusinessEntity>(otterKoenigerParametersatz.ListRefs.Where(l => l is RegenEreignisDO));
          foreach (BusinessEntity regenEreignis in regenEreignisListe)
          {
            var okEreignis = regenEreignis as OtterKoenigerEreignisDO;
            if (okEreignis != null && okEreignis.RegenreiheRef != null)
            {
              // Only the reference is cleared; the RegenreiheDO itself stays in the system.
              okEreignis.RegenreiheRef = null;
            }
          }
        }
      }
    }

		public override void BatchStarten()
		{
      // Accept runs before the base start, and Validate runs after it, so the Wiederkehrzeit batch
      // condition is evaluated in the state left by the base start.
      Accept();
			base.BatchStarten();
			Validate();
		}

		public override void BatchStoppen()
		{
			base.BatchStoppen();
			// Re-validation after stopping lets the batch condition on Wiederkehrzeit be
			// re-evaluated in the state the base stop leaves.
			Validate();
		}

    public bool IsWiederkehrzeitUnchanged
    {
      get
      {
        // A value counts as unchanged when the object is accepted or when it equals the snapshot
        // from Copy2Old. Only a change while a batch runs triggers the first Wiederkehrzeit error.
        if (isAccepted == true 
            || Wiederkehrzeit == m_WiederkehrzeitOld
            )
          {
          return true;
        }
        return false;
      }
    }

    // Methodendeklarationen
    #region Methoden
    /// <summary>
    /// Liefert die HelpId des Datenobjektes.
    /// </summary>
    /// <returns>Die HelpId des Datenobjektes.</returns>
    public override int GetHelpId()
		{
			return 0;
		}

		/// <summary>
		/// Setzt und liefert Wiederkehrzeit
		/// </summary>
		[ResultOutput("double")]
		[DBModel("double")]
		[System.ComponentModel.Description("")]
		[Unit("a", "a", "Wiederkehrzeit")]
		[EvdaniaMetaData("OtterKoenigerParametersatzDO_Wiederkehrzeit", 3, false, true, false, false, false, -1, false)]
		public double Wiederkehrzeit
		{
			get { return  m_Wiederkehrzeit; }
			set
			{
				var changed = false;
				// The value is rounded to three decimals before comparing, so 2.0004 against a
				// stored 2.0 counts as no change and raises no notifications.
				value = Math.Round(value, 3);
				if (m_Wiederkehrzeit != value)
				{
					SetModified();
					m_Wiederkehrzeit = Math.Round(value, 3);
					changed = true;
				}
				if (changed) NotifyPropertyChangedStarted("Wiederkehrzeit");
				// The rule is checked on every assignment, including unchanged ones, so its error
				// state is refreshed even without a change.
				ruleOtterKoenigerParametersatzWiederkehrzeit.IsValid(this);
				if (changed) { NotifyPropertyChanged("Wiederkehrzeit"); NotifyPropertyChangedFinished("Wiederkehrzeit"); }
			}
		}

		/// <summary>
		/// Liefert Regenhaeufigkeit in 1/a
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("1_a", "1/a", "")]
		[EvdaniaMetaData("OtterKoenigerParametersatzDO_Regenhaeufigkeit", 3, false, true, true, true, false, -1, false)]
		public double Regenhaeufigkeit
		{
			// Computed on each read from Wiederkehrzeit and never stored, so it has no setter and
			// no snapshot.
			get { return CalcRegenhaeufigkeit(); }
		}

		/// <summary>
		/// Setzt und liefert Maximale Regendauer
		/// </summary>
		[ResultOutput("double")]
		[DBModel("double")]
		[System.ComponentModel.Description("Längste maßgebliche Regendauer")]
		[Unit("min", "min", "Minuten")]
		[EvdaniaMetaData("OtterKoenigerParametersatzDO_MaxRegendauer", -1, false, true, false, false, false, -1, true)]
		public double MaxRegendauer
		{
			get { return  m_MaxRegendauer; }
			set
			{
				var changed = false;
				if (m_MaxRegendauer != value)
				{
					SetModified();
					m_MaxRegendauer = value;
					changed = true;
				}
				if (changed) NotifyPropertyChangedStarted("MaxRegendauer");
				// The non-negative rule runs on every assignment, while notifications are raised
				// only on an actual change.
				ruleOtterKoenigerParametersatzMaxRegendauer.IsValid(this);
				if (changed) { NotifyPropertyChanged("MaxRegendauer"); NotifyPropertyChangedFinished("MaxRegendauer"); }
			}
		}

		/// <summary>
		/// Setzt und liefert 
		/// </summary>
		[ResultOutput("DateTime")]
		[DBModel("DateTime")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("OtterKoenigerParametersatzDO_Regenbeginn", -1, false, true, false, false, false, -1, true)]
		public DateTime Regenbeginn
		{
			get { return  m_Regenbeginn; }
			set
			{
				var changed = false;
				if (m_Regenbeginn != value)
				{
					SetModified();
					m_Regenbeginn = value;
					changed = true;
				}
				// Regenbeginn has no validation rule, so an unchanged value causes no work beyond
				// the comparison.
				if (changed) NotifyPropertyChangedStarted("Regenbeginn");
				if (changed) { NotifyPropertyChanged("Regenbeginn"); NotifyPropertyChangedFinished("Regenbeginn"); }
			}
		}

		/// <summary>
		/// Setzt und liefert 
		/// </summary>
		[ResultOutput("EArtBestimmungNiederschlagshoehe")]
		[DBModel("EArtBestimmungNiederschlagshoehe")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("OtterKoenigerParametersatzDO_ArtBestimmungNiederschlagshoehe", -1, false, true, false, false, false, -1, true)]
		public EArtBestimmungNiederschlagshoehe ArtBestimmungNiederschlagshoehe
		{
			get { return  m_ArtBestimmungNiederschlagshoehe; }
			set
			{
				var changed = false;
				if (m_ArtBestimmungNiederschlagshoehe != value)
				{
					SetModified();
					m_ArtBestimmungNiederschlagshoehe = value;
					changed = true;
				}
				// Changing this value does not re-run the Kostra reference check; that check runs
				// through CheckKostraRef.
				if (changed) NotifyPropertyChangedStarted("ArtBestimmungNiederschlagshoehe");
				if (changed) { NotifyPropertyChanged("ArtBestimmungNiederschlagshoehe"); NotifyPropertyChangedFinished("ArtBestimmungNiederschlagshoehe"); }
			}
		}

		/// <summary>
		/// Setzt und liefert 
		/// </summary>
		[ResultOutput("EModellregengruppenMethode")]
		[DBModel("EModellregengruppenMethode")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("OtterKoenigerParametersatzDO_ArtModellregengruppenMethode", -1, false, false, false, false, false, -1, false)]
		public EModellregengruppenMethode ArtModellregengruppenMethode
		{
			get { return  m_ArtModellregengruppenMethode; }
			set
			{
				var changed = false;
				if (m_ArtModellregengruppenMethode != value)
				{
					SetModified();
					m_ArtModellregengruppenMethode = value;
					changed = true;
				}
				// This value decides whether CheckWiederkehrzeitRangeValid applies its range, but
				// setting it does not re-run the Wiederkehrzeit rule.
				if (changed) NotifyPropertyChangedStarted("ArtModellregengruppenMethode");
				if (changed) { NotifyPropertyChanged("ArtModellregengruppenMethode"); NotifyPropertyChangedFinished("ArtModellregengruppenMethode"); }
			}
		}

		/// <summary>
		/// Setzt und liefert Regenreihe
		/// </summary>
		[ResultOutput(30)]
		[DBModel(30)]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("OtterKoenigerParametersatzDO_Regenreihe", -1, false, false, false, false, true, 30, true)]
		public string Regenreihe
		{
			get { return  m_Regenreihe; }
			set
			{
				var changed = false;
				// Trailing whitespace is trimmed only when the system exists and its TrimEnd flag
				// is set. A null value is stored as null.
				if ((evdaniaSystem != null) && ((evdaniaSystem.TrimEnd) && (value != null)))
				{
					value = value.TrimEnd(null);
				}
				if (m_Regenreihe != value)
				{
					SetModified();
					m_Regenreihe = value;
					changed = true;
				}
				if (changed) NotifyPropertyChangedStarted("Regenreihe");
				// Reference lookup and rule evaluation run even when the name did not change, so a
				// series that appeared or vanished under the same name is picked up.
				SetReferenceName(ref this.m_RegenreiheRef, m_Regenreihe);
				ruleOtterKoenigerParametersatzRegenreiheRef.IsValid(this);
				// RegenreiheRef is notified together with Regenreihe because the name change may
				// have re-linked the reference.
				if (changed) { NotifyPropertyChanged("Regenreihe"); NotifyPropertyChanged("RegenreiheRef"); NotifyPropertyChangedFinished("Regenreihe"); }
			}
		}

		/// <summary>
		/// Referenz auf Regenreihe.
		/// </summary>
		[System.ComponentModel.Description("Referenz")]
    [DBModel("int?")]
    [ResultOutput("int?")]
    public RegenreiheDO RegenreiheRef
		{
			get { return m_RegenreiheRef; }
			set
			{
				// NotifyPropertyChanged muss auch aufgerufen werden, wenn sich Referenznamen geändert hat, auch wenn die Referenz nicht gesetzt wurde.
				var changed = !ReferenceEquals(value, this.m_RegenreiheRef);

				if (changed) NotifyPropertyChangedStarted("RegenreiheRef");
				string oldregenreiheRefName = m_Regenreihe;
				SetReference(ref this.m_RegenreiheRef, ref this.m_Regenreihe, value);
				ruleOtterKoenigerParametersatzRegenreiheRef.IsValid(this);

				if (changed)
				{
					// Only an actual change of the referenced object marks the set modified. A
					// name-only update through SetReference does not.
					SetModified();
					NotifyPropertyChanged("RegenreiheRef"); NotifyPropertyChangedFinished("RegenreiheRef");
					if (oldregenreiheRefName != m_Regenreihe)
					{
						NotifyPropertyChanged("Regenreihe");
					}
				}
			}
		}

		/// <summary>
		/// Setzt und liefert Trockenäquivalent
		/// </summary>
		[ResultOutput("double")]
		[DBModel("double")]
		[System.ComponentModel.Description("")]
		[Unit("mm_Intervallbreite", "mm / 5 min", "")]
		[EvdaniaMetaData("OtterKoenigerParametersatzDO_Trockenaequivalent", -1, false, false, false, false, false, -1, true)]
		public double Trockenaequivalent
		{
			// The stored default is 0.1; no validation rule limits this value.
			get { return  m_Trockenaequivalent; }
			set
			{
				var changed = false;
				if (m_Trockenaequivalent != value)
				{
					SetModified();
					m_Trockenaequivalent = value;
					changed = true;
				}
				if (changed) NotifyPropertyChangedStarted("Trockenaequivalent");
				if (changed) { NotifyPropertyChanged("Trockenaequivalent"); NotifyPropertyChangedFinished("Trockenaequivalent"); }
			}
		}

		/// <summary>
		/// Setzt und liefert ZentrierartMRGruppen
		/// </summary>
		[ResultOutput("EModellregengruppenSchaardtZentrierArt")]
		[DBModel("EModellregengruppenSchaardtZentrierArt")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("OtterKoenigerParametersatzDO_ZentrierartMRGruppen", -1, false, false, false, false, false, -1, true)]
		public EModellregengruppenSchaardtZentrierArt ZentrierartMRGruppen
		{
			get { return  m_ZentrierartMRGruppen; }
			set
			{
				var changed = false;
				if (m_ZentrierartMRGruppen != value)
				{
					SetModified();
					m_ZentrierartMRGruppen = value;
					changed = true;
				}
				if (changed) NotifyPropertyChangedStarted("ZentrierartMRGruppen");
				if (changed) { NotifyPropertyChanged("ZentrierartMRGruppen"); NotifyPropertyChangedFinished("ZentrierartMRGruppen"); }
			}
		}

		protected override bool ResultOutput
		{
			// Marks this object for output to the result table named by ResultTable.
			get { return true; }
		}

		protected override string ResultTable
		{
			get { return "OtterKoenigerParametersatz"; }
		}

		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
			// The result command additionally receives the computed Regenhaeufigkeit and
			// AktuellesEreignis, which the model command in ExecuteDbCommandStamm does not
			// receive.
			command.Parameters["@Wiederkehrzeit"].Value = Wiederkehrzeit;
			command.Parameters["@Regenhaeufigkeit"].Value = Regenhaeufigkeit;
			command.Parameters["@MaxRegendauer"].Value = MaxRegendauer;
			command.Parameters["@Regenbeginn"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Regenbeginn);
			command.Parameters["@ArtBestimmungNiederschlagshoehe"].Value = ArtBestimmungNiederschlagshoehe;
			command.Parameters["@ArtModellregengruppenMethode"].Value = ArtModellregengruppenMethode;
			command.Parameters["@Regenreihe"].Value = Regenreihe;
			// Object references are stored as their Id, or as DBNull when unset; the same pattern
			// is used for ExtranRef, HystemRef and KostraDatensatzRef.
			if (RegenreiheRef != null) command.Parameters["@RegenreiheRef"].Value = RegenreiheRef.Id;
			else  command.Parameters["@RegenreiheRef"].Value = System.DBNull.Value;
			command.Parameters["@Trockenaequivalent"].Value = Trockenaequivalent;
			command.Parameters["@ZentrierartMRGruppen"].Value = ZentrierartMRGruppen;
			command.Parameters["@AktuellesEreignis"].Value = AktuellesEreignis;
			command.Parameters["@AnzahlBatchdateien"].Value = AnzahlBatchdateien;
			command.Parameters["@Batchdatei"].Value = Batchdatei;
			command.Parameters["@Extran"].Value = Extran;
			if (ExtranRef != null) command.Parameters["@ExtranRef"].Value = ExtranRef.Id;
			else  command.Parameters["@ExtranRef"].Value = System.DBNull.Value;
			command.Parameters["@Hystem"].Value = Hystem;
			if (HystemRef != null) command.Parameters["@HystemRef"].Value = HystemRef.Id;
			else  command.Parameters["@HystemRef"].Value = System.DBNull.Value;
			command.Parameters["@KostraDatensatz"].Value = KostraDatensatz;
			if (KostraDatensatzRef != null) command.Parameters["@KostraDatensatzRef"].Value = KostraDatensatzRef.Id;
			else  command.Parameters["@KostraDatensatzRef"].Value = System.DBNull.Value;
			command.Parameters["@Leerlaufzeit"].Value = Leerlaufzeit;
			command.Parameters["@ModelldatenDatei"].Value = ModelldatenDatei;
			command.Parameters["@ErgebnisAusgabedatei"].Value = ErgebnisAusgabedatei;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

			// @Original_Id is filled only when the command defines it, so the same method serves
			// commands with and without that parameter.
			if(command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = Id;

			command.ExecuteNonQuery();
		}
		
		protected override bool ModelOutput
		{
			get { return true; }
		}
		
		/// <summary>
		/// The model command writes Bildschirmausgabe but no Regenhaeufigkeit or AktuellesEreignis,
		/// unlike the result command.
		/// </summary>
		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
			command.Parameters["@Wiederkehrzeit"].Value = Wiederkehrzeit;
			command.Parameters["@MaxRegendauer"].Value = MaxRegendauer;
			command.Parameters["@Regenbeginn"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Regenbeginn);
			command.Parameters["@ArtBestimmungNiederschlagshoehe"].Value = ArtBestimmungNiederschlagshoehe;
			command.Parameters["@ArtModellregengruppenMethode"].Value = ArtModellregengruppenMethode;
			command.Parameters["@Regenreihe"].Value = Regenreihe;
			if (RegenreiheRef != null) command.Parameters["@RegenreiheRef"].Value = RegenreiheRef.Id;
			else  command.Parameters["@RegenreiheRef"].Value = System.DBNull.Value;
			command.Parameters["@Trockenaequivalent"].Value = Trockenaequivalent;
			command.Parameters["@ZentrierartMRGruppen"].Value = ZentrierartMRGruppen;
			command.Parameters["@AnzahlBatchdateien"].Value = AnzahlBatchdateien;
			command.Parameters["@Batchdatei"].Value = Batchdatei;
			command.Parameters["@Extran"].Value = Extran;
			if (ExtranRef != null) command.Parameters["@ExtranRef"].Value = ExtranRef.Id;
			else  command.Parameters["@ExtranRef"].Value = System.DBNull.Value;
			command.Parameters["@Hystem"].Value = Hystem;
			if (HystemRef != null) command.Parameters["@HystemRef"].Value = HystemRef.Id;
			else  command.Parameters["@HystemRef"].Value = System.DBNull.Value;
			command.Parameters["@KostraDatensatz"].Value = KostraDatensatz;
			if (KostraDatensatzRef != null) command.Parameters["@KostraDatensatzRef"].Value = KostraDatensatzRef.Id;
			else  command.Parameters["@KostraDatensatzRef"].Value = System.DBNull.Value;
			command.Parameters["@Leerlaufzeit"].Value = Leerlaufzeit;
			command.Parameters["@ModelldatenDatei"].Value = ModelldatenDatei;
			command.Parameters["@ErgebnisAusgabedatei"].Value = ErgebnisAusgabedatei;
			command.Parameters["@Bildschirmausgabe"].Value = Bildschirmausgabe;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

			if(command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = Id;

			command.ExecuteNonQuery();
		}

		protected override void Copy2Old()
		{
			// Every snapshot taken here is compared or restored later: IsWiederkehrzeitUnchanged
			// reads the Wiederkehrzeit snapshot, and CopyFromOld restores each field.
			m_WiederkehrzeitOld = m_Wiederkehrzeit;
			m_MaxRegendauerOld = m_MaxRegendauer;
			m_RegenbeginnOld = m_Regenbeginn;
			m_ArtBestimmungNiederschlagshoeheOld = m_ArtBestimmungNiederschlagshoehe;
			m_ArtModellregengruppenMethodeOld = m_ArtModellregengruppenMethode;
			m_RegenreiheOld = m_Regenreihe;
			m_TrockenaequivalentOld = m_Trockenaequivalent;
			m_ZentrierartMRGruppenOld = m_ZentrierartMRGruppen;
			m_AnzahlBatchdateienOld = m_AnzahlBatchdateien;
			m_BatchdateiOld = m_Batchdatei;
			m_ExtranOld = m_Extran;
			m_HystemOld = m_Hystem;
			m_KostraDatensatzOld = m_KostraDatensatz;
			m_LeerlaufzeitOld = m_Leerlaufzeit;
			m_ModelldatenDateiOld = m_ModelldatenDatei;
			m_ErgebnisAusgabedateiOld = m_ErgebnisAusgabedatei;
			m_BildschirmausgabeOld = m_Bildschirmausgabe;
			m_NameOld = m_Name;
			sq = sp;
		}

		protected override void CopyFromOld()
		{
			// Restoring goes through the property setters, so each one rounds, re-validates and
			// raises notifications as on a normal assignment.
			Wiederkehrzeit = m_WiederkehrzeitOld;
			MaxRegendauer = m_MaxRegendauerOld;
			Regenbeginn = m_RegenbeginnOld;
			ArtBestimmungNiederschlagshoehe = m_ArtBestimmungNiederschlagshoeheOld;
			ArtModellregengruppenMethode = m_ArtModellregengruppenMethodeOld;
			// Assigning the name re-links RegenreiheRef through the Regenreihe setter, rather than
			// restoring the reference object directly.
			Regenreihe = m_RegenreiheOld;
			Trockenaequivalent = m_TrockenaequivalentOld;
			ZentrierartMRGruppen = m_ZentrierartMRGruppenOld;
			AnzahlBatchdateien = m_AnzahlBatchdateienOld;
			Batchdatei = m_BatchdateiOld;
			Extran = m_ExtranOld;
			Hystem = m_HystemOld;
			KostraDatensatz = m_KostraDatensatzOld;
			Leerlaufzeit = m_LeerlaufzeitOld;
			ModelldatenDatei = m_ModelldatenDateiOld;
			ErgebnisAusgabedatei = m_ErgebnisAusgabedateiOld;
			Bildschirmausgabe = m_BildschirmausgabeOld;
			Name = m_NameOld;
			Kommentar = sq;
		}
		
		protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command) 
		{
			// ResultOutputAttribute selects the result-table command; any other attribute type
			// uses the model-table command.
			if (typeof (DBAttributeTyp) == typeof (ResultOutputAttribute))
			{
				ExecuteDbCommandResult(command);
			}
			else
			{
				ExecuteDbCommandStamm(command);
			}
		}

    public override bool Validate()
    {
      bool valid = base.Validate();
      // The &= operator does not short-circuit, so both rules run and record their messages even
      // after the base validation has failed.
      valid &= ruleOtterKoenigerParametersatzWiederkehrzeit.IsValid(this);
      valid &= ruleOtterKoenigerParametersatzMaxRegendauer.IsValid(this);

      return valid;
    }

		public override void CheckReferences()
		{
			base.CheckReferences();
			// Re-links the series from its stored name and re-checks the optional reference rule,
			// which only yields a warning.
			SetReferenceName(ref this.m_RegenreiheRef, m_Regenreihe);
			ruleOtterKoenigerParametersatzRegenreiheRef.IsValid(this);
		}

		#endregion Methoden
		#endregion public Methoden
	}
}
