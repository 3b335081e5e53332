/*
 * Models one measurement input of the control: what kind of value it measures, where its data
 * comes from during simulation, a time offset, and an optional pollutant reference. Each property
 * setter ignores unchanged values and otherwise raises change notifications, including for
 * dependent properties such as HasOnlineValue, GueteId and ContentNumber. The checks on external
 * data, data source and pollutant reach the control settings through
 * Elementgruppe.Regelinterpreter.ControlParameter, so they need the element to belong to a group
 * with an interpreter. IsSchmutzstoffValid alone tolerates a missing group or interpreter. The
 * counting methods walk the interpreter's rules, rule packages and elements to find references to
 * this instance.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using evdania.Control.Core.HE_Model;
using evdania.Control.Core.Tools;
using evdania.Control.Core.Validatoren;
using E = evdania.Control.Core.Properties.Resources;

namespace evdania.Control.Core.Model
{
	/// <summary>
	/// Dateneingang innerhalb der Steuerung (Messgerät)
	/// </summary>
	public class Messelement : Simulationselement
	{
		/// <summary>
		/// The numbers are set explicitly and have gaps, so a new member needs an unused number
		/// rather than the next position.
		/// </summary>
		public enum EMesselementArt
		{
			[DescriptionLoc("AllgemeinesMessgerät")]
			AllgemeinesMessgerät = 0,
			[DescriptionLoc("Wasserstand")]
			Wasserstand = 1,
			[DescriptionLoc("Durchfluss")]
			Durchfluss = 2,
			[DescriptionLoc("Niederschlag")]
			Niederschlag = 3,
			[DescriptionLoc("Temperatur")]
			Temperatur = 4,
			[DescriptionLoc("Windrichtung")]
			Windrichtung = 5,
			[DescriptionLoc("Windgeschwindigkeit")]
			Windgeschwindigkeit = 6,
			[DescriptionLoc("Luftdruck")]
			Luftdruck = 7,
			[DescriptionLoc("Güteparameter")]
			Güteparameter = 10,
			[DescriptionLoc("Tendenz")]
			Tendenz = 17,
			[DescriptionLoc("Prognose")]
			Prognose = 18,
			[DescriptionLoc("Gebietsniederschlag")]
			Gebietsniederschlag = 19,
			[DescriptionLoc("GebietsniederschlagStatistik")]
			GebietsniederschlagStatistik = 20,
			[DescriptionLoc("Beckenüberlauf")]
			Beckenüberlauf = 21,
			[DescriptionLoc("Klärüberlauf")]
			Klärüberlauf = 22,
			[DescriptionLoc("Aussenwasserstand")]
			Außenwasserstand = 23,
			[DescriptionLoc("Regenschreiber")]
			Regenschreiber = 24,
			[DescriptionLoc("Abfluss")]
			Abfluss = 25,
			GebietsniederschlagKosim = 26,
			RadarBasedDropTracking = 27,
			Gebietsniederschlag_Durchfluss = 28,
			Pegel = 29,
			Speicher = 30,
			Regenpixel = 31,
		}

		/// <summary>
		/// The numeric value is part of GueteId, multiplied by 100, so renumbering members changes
		/// every derived quality id.
		/// </summary>
		public enum ESchmutzfrachtKosim
		{
			[DescriptionLoc("Drosselablauf")]
			Drosselablauf = 0,
			[DescriptionLoc("Beckenüberlauf")]
			Beckenüberlauf = 1,
			[DescriptionLoc("Klärüberlauf")]
			Klärüberlauf = 2
		}

		public enum ESimulationDatenquelle
		{
			[DescriptionLoc("Unbekannt")]
			Unbekannt = 0,
			[DescriptionLoc("Simulation")]
			Simulation = 1,
			[DescriptionLoc("MD")]
			MD = 2,
			[DescriptionLoc("UVF")]
			UVF = 3,
			[DescriptionLoc("UVFSumme")]
			UVFSumme = 4,
			[DescriptionLoc("DataFile")]
			DataFile = 5,
			[DescriptionLoc("Keine")]
			Keine = 6,
			HEDatabase = 7,
			Extern_CSV = 8
		}

		/// <summary>
		/// Result codes of IsSchmutzstoffValid; OK is also returned whenever the check cannot
		/// apply.
		/// </summary>
		public enum SchmutzstoffFehler
		{
			OK = 0,
			SonstigerFehler = 1,
			ExternesElementKeinSchachtelement = 2,
			SchmutzstoffNichtGefunden = 3
		}

		/// <summary>
		/// Field initial values must match the DefaultValue attributes on their properties:
		/// XmlSerializer omits a value equal to its default, and reading it back relies on the
		/// field already holding that value.
		/// </summary>
		private EMesselementArt _art = EMesselementArt.Wasserstand;
		private ESchmutzfrachtKosim _schmutzfrachtTypAbfluss = Messelement.ESchmutzfrachtKosim.Drosselablauf;
		private bool _real = true;
		private TimeSpan _zeitversatz = new System.TimeSpan(0);

		private string _schmutzstoff;
        private ESimulationDatenquelle _simulationDatenquelle;
        private double _onlineWert;
        private string _sqlFuerPrognose = string.Empty;
		private bool _sqlFuerPrognoseZeitreihe = false;
		private bool _isOnlinePrognose = false;

	    /// <summary>
	    /// The Art setter also notifies HasOnlineValue, because that property depends on Art.
	    /// </summary>
	    [XmlAttribute("Typ"), DefaultValue(EMesselementArt.Wasserstand)]
		public EMesselementArt Art
		{
			get { return _art; }
			set {
				if (value == _art)
					return;
				_art = value;
				OnPropertyChanged("Art");
				OnPropertyChanged("HasOnlineValue");
			}
		}
		
		[XmlAttribute, DefaultValue(ESchmutzfrachtKosim.Drosselablauf)]
		public ESchmutzfrachtKosim SchmutzfrachtTypAbfluss
	    {
	        get { return _schmutzfrachtTypAbfluss; }
	        set {
	            if (value == _schmutzfrachtTypAbfluss) return;
	            _schmutzfrachtTypAbfluss = value;
	            OnPropertyChanged("SchmutzfrachtTypAbfluss");
	            OnPropertyChanged("GueteId");
	        }
	    }
		
		[XmlAttribute, DefaultValue(true)]
		public bool Real
		{
			get { return _real; }
			set {
				if (value == _real)
					return;
				_real = value;
				OnPropertyChanged("Real");
			}
		}

		/// <summary>
		/// Anzeige/Eingabe Zeitverschiebung in Form eines Strings entspr. der Konvention (Format Constants.DurationFormat, Beispiel: "P0Y1M3DT4H5M6S")
		/// </summary>
		[XmlAttribute("Zeitversatz"), DefaultValue("P0Y")]
		public string ZeitversatzString
		{
			get {
				// A zero offset is written as "P0Y" to match the DefaultValue, so the serializer
				// omits it; other values use the XML duration format, e.g. 1 h 30 min gives
				// "PT1H30M".
				if (Zeitversatz.Ticks == 0) return "P0Y";
				return XmlConvert.ToString(Zeitversatz);
			}
			set { 
				// Parsing goes through Zeitversatz, so both Zeitversatz and ZeitversatzString
				// raise notifications.
				Zeitversatz = XmlConvert.ToTimeSpan(value);
			}
		}
		
		[XmlAttribute]
		public string Schmutzstoff
	    {
	        get { return _schmutzstoff; }
	        set {
	            if (value == _schmutzstoff) return;
	            _schmutzstoff = value;
	            OnPropertyChanged("Schmutzstoff");
	            OnPropertyChanged("ContentNumber");
	        }
	    }

		[XmlAttribute, DefaultValue(ESimulationDatenquelle.Unbekannt), DisplayNameLoc("SimulationDatenquelle")]
	    public ESimulationDatenquelle SimulationDatenquelle
	    {
	        get { return _simulationDatenquelle; }
	        set {
	            if (value == _simulationDatenquelle) return;
	            _simulationDatenquelle = value;
	            OnPropertyChanged("SimulationDatenquelle");
	        }
	    }

	    [Browsable(false)]
        public double OnlineWert
	    {
	        get { return _onlineWert; }
	        set {
	            // double.Equals treats NaN as equal to NaN, so repeatedly assigning NaN raises no
	            // further notifications, unlike ==.
	            if (value.Equals(_onlineWert)) return;
	            _onlineWert = value;
	            OnPropertyChanged("OnlineWert");
	        }
	    }

	    [DescriptionLoc("HasOnlineValue")]
	    public bool HasOnlineValue
	    {
	        get
	        {
	            // True only when an external name is set and the kind is Durchfluss, Wasserstand
	            // or Abfluss.
	            return !string.IsNullOrEmpty(ExternerName) &&
	                   (Art == EMesselementArt.Durchfluss
	                    || Art == EMesselementArt.Wasserstand
	                    || Art == EMesselementArt.Abfluss);
	        }
	    }

	    /// <summary>
	    ///       Prüfung, ob die, bei einem Messelement angegebene, externe Datei vorhanden ist oder ein externes Element existiert und kein Fehler beim Server-Zugriff vorliegt
	    ///     </summary>
	    /// <returns></returns>
	    public bool ExterneDateiVorhanden()
	    {
	        // The checks run in order and the first match decides: no external name or source
	        // Keine counts as present.
	        if (string.IsNullOrEmpty(ExternerName))
	            return true;

	        if (SimulationDatenquelle == ESimulationDatenquelle.Keine)
	            return true;

	        // For DataFile, the file checked is ControlParameter.DataFile resolved against the
	        // parameter file, not ExternerName, and it must exist on disk.
	        if (SimulationDatenquelle == ESimulationDatenquelle.DataFile)
	        {
	            var dateiname = Helper.GetExternalFilename(Elementgruppe.Regelinterpreter.ControlParameter.Parameterdatei, Elementgruppe.Regelinterpreter.ControlParameter.DataFile);
	            return !string.IsNullOrEmpty(dateiname) && File.Exists(dateiname);
	        }

	        if (SimulationDatenquelle == ESimulationDatenquelle.Simulation)
	        {
	            // With a model database the linked external element must have been found; without
	            // one, Simulation is accepted unchecked.
	            if (Elementgruppe.Regelinterpreter.ControlParameter.HasModelldatenbank)
	                return ExternalElement != null;

	            return true;
	        }

	        // The remaining sources (MD, UVF, UVFSumme, Unbekannt, HEDatabase, Extern_CSV) only
	        // require that the name resolves to a non-empty path; existence is not tested.
	        var filename = Helper.GetExternalFilename(Elementgruppe.Regelinterpreter.ControlParameter.Parameterdatei, ExternerName);
	        return !string.IsNullOrEmpty(filename);
	    }

	    public override string GetTyp()
		{
		    return Art.ToString();
		}

		/// <summary>
		/// Prüfung, ob bei der Funktionsart des Messelementes ein FileDatasource möglich ist
		/// </summary>
		/// <returns></returns>
		public bool FileDataSourcePossible()
		{
			// Only these six kinds can read from a file; the data-source guessing in
			// CheckArtExternerName depends on this list.
			switch (Art)
			{
				case EMesselementArt.AllgemeinesMessgerät:
				case EMesselementArt.Niederschlag:
				case EMesselementArt.Tendenz:
				case EMesselementArt.Prognose:
				case EMesselementArt.GebietsniederschlagStatistik:
				case EMesselementArt.Regenschreiber:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Überprüfung, ob SimulationDatenquelle korrekt festgelegt ist
		/// </summary>
		public void CheckArtExternerName()
		{
			// Clearing the external name resets the source to Unbekannt.
			if (string.IsNullOrEmpty(ExternerName))
			{
                SimulationDatenquelle = ESimulationDatenquelle.Unbekannt;
			}
			else
			{
				// A source is guessed only while it is still Unbekannt and the kind allows a file;
				// otherwise it is left unchanged.
				if (SimulationDatenquelle == ESimulationDatenquelle.Unbekannt && FileDataSourcePossible()) 
				{
					//Datei im bestehenden Verzeichnis
					if (File.Exists(ExternerName))
					{
						// An existing file defaults to MD unless its extension, compared
						// case-insensitively, is .uvf; e.g. "Pegel.UVF" becomes UVF.
						SimulationDatenquelle = ESimulationDatenquelle.MD; //MD als Standard wird gesetzt

						if (ExternerName.ToLower().EndsWith(".uvf"))
						{
							SimulationDatenquelle = ESimulationDatenquelle.UVF;
							return;
						}
					}
					else if (ExternerName.ToLower().EndsWith(".uvf"))
					{
						SimulationDatenquelle = ESimulationDatenquelle.UVF;
						return;
					}
					else if (ExternerName.ToLower().EndsWith(".md") || ExternerName.ToLower().EndsWith(".reg") || ExternerName.ToLower().EndsWith(".dat"))
					{
						SimulationDatenquelle = ESimulationDatenquelle.MD;
						return;
					}
                    else
                    {
                        // With no recognised extension the name is treated as a simulation
                        // element, unless a model database is connected and no matching external
                        // element exists, in which case the source stays Unbekannt.
                        if (Elementgruppe.Regelinterpreter.ControlParameter.IsConnectedToModelDatabase() && (ExternalElement == null))
                        {
                            SimulationDatenquelle = ESimulationDatenquelle.Unbekannt;
                            return;
                        }

                        SimulationDatenquelle = ESimulationDatenquelle.Simulation;
                    }
				}
			}

			return;
		}

		public int ContentNumber
		{
			get
			{
				// A failed parse leaves 0, so a null, empty or non-numeric pollutant name gives 0.
				int.TryParse(Schmutzstoff, out var contentNumber);
				return contentNumber;
			}
		}

		[Browsable(false)]
		public int GueteId
		{
			get
			{
				// E.g. Schmutzstoff "3" with Klärüberlauf (2) gives 3 + 10 + 1 + 200 = 214; a
				// non-numeric pollutant with Drosselablauf gives 11.
				return ContentNumber + 10 + 1 + ((int)SchmutzfrachtTypAbfluss*100);
			}
		}
		
		/// <summary>
		/// SQL-Statement für Daten aus Prognose
		/// </summary>
		[DisplayNameLoc("SqlFuerPrognose")]
		public string SqlFuerPrognose
		{
			get { return _sqlFuerPrognose; }
			set
			{
				// Tabs, spaces and line feeds are trimmed from both ends, e.g. "  SELECT x\n"
				// becomes "SELECT x"; null and empty values are stored as given.
				var wert = string.IsNullOrEmpty(value) ? value : value.Trim('\t', ' ', '\n');
				if (wert == _sqlFuerPrognose)
					return;
				_sqlFuerPrognose = wert;
				OnPropertyChanged("SqlFuerPrognose");
				// Setting a non-empty statement switches the element to online forecast; clearing
				// it switches that off.
				IsOnlinePrognose = !string.IsNullOrEmpty(_sqlFuerPrognose);
			}
		}

		/// <summary>
		/// SQL-Statement für Zeitreihen aus Prognose
		/// </summary>
		[DisplayNameLoc("SqlFuerPrognoseZeitreihe")]
		public bool SqlFuerPrognoseZeitreihe
		{
			get { return _sqlFuerPrognoseZeitreihe; }
			set
			{
				if (value == _sqlFuerPrognoseZeitreihe)
					return;
				_sqlFuerPrognoseZeitreihe = value;
				OnPropertyChanged("SqlFuerPrognoseZeitreihe");
			}
		}

		/// <summary>
		/// Flag, dass die ExterneDatei von der Online-Prognose kommt (steuert Anzeige Zeitbereich, "SqlFuerPrognoseDatei" ist nicht mehr vorhanden)
		/// </summary>
		[DisplayNameLoc("IsOnlinePrognose")]
		public bool IsOnlinePrognose
		{
			get { return _isOnlinePrognose; }
			set
			{
				if (value == _isOnlinePrognose)
					return;
				_isOnlinePrognose = value;
				OnPropertyChanged("IsOnlinePrognose");
			}
		}

		public string GetTransferName()
		{
			// An online-forecast element is transferred under its own name instead of the external
			// name.
			if (IsOnlinePrognose)
				return Name;
			return ExternerName;
		}

		/// <summary>
		/// Zeitversatz gegenüber dem Simulationsstart 
		/// </summary>
		[DisplayNameLoc("Zeitversatz")]
		public TimeSpan Zeitversatz
		{
			get { return _zeitversatz; }
			set {
				if (value.Equals(_zeitversatz))
					return;
				_zeitversatz = value;
				OnPropertyChanged("Zeitversatz");
				OnPropertyChanged("ZeitversatzString");
			}
		}

		/// <summary>
		/// Ermittle, wie viele Regelbedingungen der Regeln referenzieren dieses Messelement?
		/// </summary>
		public int GetAnzahlRegeln()
		{
			var anz = 0;
			// The inner loop stops at the first matching condition, so each rule counts at most
			// once even when several of its conditions use this element.
			foreach (Regel regel in Elementgruppe.Regelinterpreter.RegelListe)
			{
				foreach (var r in regel.RegelbedingungListe)
				{
					if (r.Element == this)
					{
						anz++;
						break;
					}
				}
			}
			return anz;
		}

		public override bool IsSumAggregation()
		{
			// Precipitation, trend and area precipitation values are summed when aggregated; every
			// other kind follows the base class.
			switch (Art)
			{
				case EMesselementArt.Niederschlag:
				case EMesselementArt.Tendenz:
				case EMesselementArt.Gebietsniederschlag:
					return true;
			}

			return base.IsSumAggregation();
		}

		/// <summary>
		/// Ermittle, wie viele Paketbedingungen der Regelpakete referenzieren dieses Messelement?
		///   Performance im Browser für die Tooltip-Anzeige
		/// </summary>
		public int GetAnzahlRegelpakete()
		{
			// As in GetAnzahlRegeln, each package counts at most once.
			var anz = 0;
			foreach (var regelpaket in Elementgruppe.Regelinterpreter.RegelpaketListe)
			{
				foreach (var r in regelpaket.PaketbedingungListe)
				{
					if (r.Element == this)
					{
						anz++;
						break;
					}
				}
			}
			return anz;
		}

		/// <summary>
		/// Ermittle, wie viele berechnete Elemente dieses Messelement referenzieren?
		///   Performance im Browser für die Tooltip-Anzeige
		/// </summary>
		public int GetAnzahlBerechnet()
		{
			var anz = 0;
			foreach (var element in Elementgruppe.Regelinterpreter.ElementListe)
			{
				// A standard computed element counts when its single element is this one; a
				// formula element counts once if its element list contains this one, however
				// often.
				if (element is BerechnetesElementStandard be)
				{
					if (be.Element == this)
						anz++;
				}
				else if (element is BerechnetesElementFormel bx)
				{
					if (bx.GetElementListe().Contains(this))
						anz++;
				}
			}
			return anz;
		}

		public override void Validate()
		{
			var validator = new MesselementValidator();
			// The validator's result is handed to ValidateInternal, which records the outcome on
			// this element.
			ValidateInternal(validator.Validate(this));
		}

		public override Element Clone(string newName)
		{
			// Returns null when the base clone fails or yields a different type.
			if (!(base.Clone(newName) is Messelement clone)) return null;

			clone.Art = Art;
			clone.SchmutzfrachtTypAbfluss = SchmutzfrachtTypAbfluss;
			clone.Real = Real;
			clone.Zeitversatz = Zeitversatz;
			clone.Schmutzstoff = Schmutzstoff;
			clone.SimulationDatenquelle = SimulationDatenquelle;
			// SqlFuerPrognose is copied before IsOnlinePrognose because its setter derives the
			// flag; the later assignment makes the clone's flag match the source's.
			clone.SqlFuerPrognose = SqlFuerPrognose;
			clone.SqlFuerPrognoseZeitreihe = SqlFuerPrognoseZeitreihe;
			clone.IsOnlinePrognose = IsOnlinePrognose;
			return clone;
		}

        /// <summary>
		/// Prüfung, ob zugehöriges externes Element (oder eine Gruppe) vorhanden ist
		/// </summary>
		/// <returns></returns>
		public SchmutzstoffFehler IsSchmutzstoffValid()
		{
            // The checks narrow down step by step; an empty pollutant, a missing interpreter or no
            // model database all count as OK.
            if (string.IsNullOrEmpty(Schmutzstoff))
                return SchmutzstoffFehler.OK;

			var regelinterpreter = Elementgruppe?.Regelinterpreter;
			if (regelinterpreter == null || !regelinterpreter.ControlParameter.HasModelldatenbank)
				return SchmutzstoffFehler.OK;

			if (regelinterpreter.ControlParameter.Simulationsprogramm == ControlParameter.ESimulationsprogramm.Extran)
			{
				// For Extran, the external element must be a shaft element before the pollutant
				// itself is looked at.
				if (ExternalElement == null || !(ExternalElement is ExtranSchachtelement))
					return SchmutzstoffFehler.ExternesElementKeinSchachtelement;

				//Stoffdaten
				if (Schmutzstoff.Length > 0 && int.TryParse(Schmutzstoff, out _))
					return SchmutzstoffFehler.OK;

				var hyModel = regelinterpreter.ControlParameter.HeModel;
                if (hyModel != null && hyModel.GetStoffe().FirstOrDefault(s => s.Name == Schmutzstoff) == null)
					return SchmutzstoffFehler.SchmutzstoffNichtGefunden;

				return SchmutzstoffFehler.OK;
			}

			// For Kosim and any other program every path ends in OK.
			if (regelinterpreter.ControlParameter.Simulationsprogramm == ControlParameter.ESimulationsprogramm.Kosim)
			{
				//Stoffdaten
				if (Schmutzstoff.Length > 0 && int.TryParse(Schmutzstoff, out _))
					return SchmutzstoffFehler.OK;

                var kosimModel = regelinterpreter.ControlParameter.KosimModel;

				return SchmutzstoffFehler.OK;
			}

			return SchmutzstoffFehler.OK;
		}
    }
}
