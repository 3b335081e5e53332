/*
 * Holds the settings of the main simulation run: time steps, dry-weather inflow options, hot-start
 * output, iteration limits, output selection, routing, surface and roughness choices, and a link
 * to a Hystem parameter set by name and by object. Nearly every property setter follows one
 * pattern. It compares the incoming value with its backing field. On a real change it calls
 * SetModified, stores the value and raises NotifyPropertyChangedStarted. It then optionally runs a
 * rule's IsValid and finally raises NotifyPropertyChanged and NotifyPropertyChangedFinished.
 * HystemParametersatz and HystemParametersatzRef are kept in step: setting the name passes it to
 * SetReferenceName with the reference field, and setting the reference lets SetReference rewrite
 * the name field.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Database;
using Evdania.Business.Framework;
using Evdania.Extran.Simulation;
using System.ComponentModel;
using Evdania.Extran.Data.HECDataObjects;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;


namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Unterklasse des extended DataObjects. Parametersatz für die Hauptberechnung
	/// </summary>
	public partial class ExtranParametersatzDO : RechenlaufParametersatzDO, IParametersatzBasis, IParametersatzExtran
	{
		#region Properties

		/// <summary>
		/// Simulationszeitschritt [s]
		/// </summary>
		[ResultOutput("double")]
		[DBModel("double")]
		[Description("Simulationszeitschritt")]
		[Unit("s", "s", "Sekunde")]
		[EvdaniaMetaData("ExtranParametersatzDO_SimulationZeitschritt", -1, false, true, false, false, false, -1, true)]
		public double SimulationZeitschritt
		{
			get { return m_SimulationZeitschritt; }
			set
			{
				// The flag records whether the assignment differs from the stored value, and every
				// notification below depends on it, so assigning the current value again raises no
				// events.
				bool valueChanged = false;
				// Doubles are compared exactly: storing 0.3 and then assigning 0.1 + 0.2 (which is
				// 0.30000000000000004) counts as a change.
				if (value != m_SimulationZeitschritt)
				{
					// SetModified runs only on a real change and before the field is overwritten.
					SetModified();
					m_SimulationZeitschritt = value;
					valueChanged = true;
				}
				// Started is raised before the rule check and Changed/Finished after it, so the
				// rule already sees the new value stored in the field.
				if (valueChanged) NotifyPropertyChangedStarted("SimulationZeitschritt");
				// The rule is evaluated on every assignment, even an unchanged one, and its
				// boolean result is ignored here; the value stays stored whatever the rule
				// returns.
				ruleExtranParametersatzSimulationZeitschritt.IsValid(this);
				if (valueChanged)
				{
					NotifyPropertyChanged("SimulationZeitschritt");
					NotifyPropertyChangedFinished("SimulationZeitschritt");
				}
			}
		}

		/// <summary>
		/// Berichtzeitschritt
		/// </summary>
		[ResultOutput("TimeSpan")]
		[DBModel("TimeSpan")]
		[Description("Ausgabezeitschritt")]
		[EvdaniaMetaData("ExtranParametersatzDO_BerichtZeitschritt", -1, false, true, false, false, false, -1, true)]
		public TimeSpan BerichtZeitschritt
		{
			get { return m_BerichtZeitschritt; }
			set
			{
				bool valueChanged = false;
				// TimeSpan equality compares ticks, so assigning TimeSpan.FromSeconds(300) over a
				// stored TimeSpan.FromMinutes(5) is no change and raises nothing.
				if (value != m_BerichtZeitschritt)
				{
					SetModified();
					m_BerichtZeitschritt = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("BerichtZeitschritt");
				// The report time step has its own rule, checked on each assignment like the
				// simulation time step.
				ruleExtranParametersatzBerichtZeitschritt.IsValid(this);
				if (valueChanged)
				{
					NotifyPropertyChanged("BerichtZeitschritt");
					NotifyPropertyChangedFinished("BerichtZeitschritt");
				}
			}
		}

		/// <summary>
		/// Trockenwetterzufluss = Ja
		/// </summary>
		[ResultOutput("bool")]
		[DBModel("bool")]
		[Description("Trockenwetterzufluss wird berücksichtigt")]
		[EvdaniaMetaData("ExtranParametersatzDO_TrockenwetterzuflussJa", -1, false, true, false, false, false, -1, true)]
		public bool TrockenwetterzuflussJa
		{
			get { return m_TrockenwetterzuflussJa; }
			set
			{
				bool valueChanged = false;
				// This setter checks no rule; only the change-gated notifications follow the
				// store.
				if (value != m_TrockenwetterzuflussJa)
				{
					SetModified();
					m_TrockenwetterzuflussJa = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("TrockenwetterzuflussJa");
				if (valueChanged)
				{
					NotifyPropertyChanged("TrockenwetterzuflussJa");
					NotifyPropertyChangedFinished("TrockenwetterzuflussJa");
				}
			}
		}

		/// <summary>
		/// Nur Trockenwetterzufluss (kein Oberflächenzufluss aus der Wellendatei)
		/// </summary>
		[ResultOutput("bool")]
		[DBModel("bool")]
		[Description("Nur Trockenwetterzufluss (kein Oberflächenzufluss aus Wellendatei)")]
		[EvdaniaMetaData("ExtranParametersatzDO_NurTrockenwetterzufluss", -1, false, true, false, false, false, -1, true)]
		public bool NurTrockenwetterzufluss
		{
			get { return m_NurTrockenwetterzufluss; }
			set
			{
				bool valueChanged = false;
				// This flag is set independently of TrockenwetterzuflussJa; neither setter reads
				// or adjusts the other.
				if (value != m_NurTrockenwetterzufluss)
				{
					SetModified();
					m_NurTrockenwetterzufluss = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("NurTrockenwetterzufluss");
				if (valueChanged)
				{
					NotifyPropertyChanged("NurTrockenwetterzufluss");
					NotifyPropertyChangedFinished("NurTrockenwetterzufluss");
				}
			}
		}

		/// <summary>
		/// HotStart
		/// </summary>
		[DBModel("bool")]
		[Description("Hot Start am Simulationsende erzeugen. Enthält den aktuellen Systemzustand.")]
		[EvdaniaMetaData("ExtranParametersatzDO_HotStart", -1, false, false, false, false, false, -1, true)]
		public bool HotStart
		{
			get { return m_HotStart; }
			set
			{
				bool valueChanged = false;
				// Same change-only pattern with no rule; the flag is only stored and announced.
				if (value != m_HotStart)
				{
					SetModified();
					m_HotStart = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("HotStart");
				if (valueChanged)
				{
					NotifyPropertyChanged("HotStart");
					NotifyPropertyChangedFinished("HotStart");
				}
			}
		}

		/// <summary>
		/// MaxEinstauiterationen
		/// </summary>
		[ResultOutput("int")]
		[DBModel("int")]
		[Description("Maximale Anzahl Iterationen")]
		[EvdaniaMetaData("ExtranParametersatzDO_MaxEinstauiterationen", -1, false, true, false, false, false, -1, true)]
		public int MaxEinstauiterationen
		{
			get { return m_MaxEinstauiterationen; }
			set
			{
				bool valueChanged = false;
				// Integers compare exactly, so assigning 50 twice marks the object modified and
				// notifies only on the first assignment.
				if (value != m_MaxEinstauiterationen)
				{
					SetModified();
					m_MaxEinstauiterationen = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("MaxEinstauiterationen");
				// The iteration limit is checked by its rule after the value is stored, whether or
				// not it changed.
				ruleExtranParametersatzMaxEinstauiterationen.IsValid(this);
				if (valueChanged)
				{
					NotifyPropertyChanged("MaxEinstauiterationen");
					NotifyPropertyChangedFinished("MaxEinstauiterationen");
				}
			}
		}

		/// <summary>
		/// ControlParameter
		/// </summary>
		[Description("Control-Parameter")]
		[EvdaniaMetaData("ExtranParametersatzDO_ControlParameter", -1, true, false, false, false, false, -1, true)]
		public ControlExtranParametersatzDO ControlParameter
		{
			get { return m_ControlParameter; }
			set
			{
				bool valueChanged = false;
				// Unlike most setters here, this one does not call SetModified, so swapping the
				// control parameter object only raises the notifications.
				if (value != m_ControlParameter)
				{
					m_ControlParameter = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("ControlParameter");
				if (valueChanged)
				{
					NotifyPropertyChanged("ControlParameter");
					NotifyPropertyChangedFinished("ControlParameter");
				}
			}
		}

		/// <summary>
		/// KOSIM-CSV-Datei
		/// </summary>
		[ResultOutput(256)]
		[DBModel(256)]
		[Description("KOSIM-CSV-Datei")]
		[EvdaniaMetaData("ExtranParametersatzDO_KosimCSVDatei", -1, true, false, false, false, false, 256, true)]
		public string KosimCSVDatei
		{
			get { return m_KosimCSVDatei; }
			set
			{
				bool valueChanged = false;
				// String != compares text, not instances, so an equal string built elsewhere is no
				// change, while null against any text is one.
				if (value != m_KosimCSVDatei)
				{
					SetModified();
					m_KosimCSVDatei = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("KosimCSVDatei");
				// The file-name rule runs on every assignment, including null and unchanged
				// values.
				ruleExtranParametersatzKosimCSVDatei.IsValid(this);
				if (valueChanged)
				{
					NotifyPropertyChanged("KosimCSVDatei");
					NotifyPropertyChangedFinished("KosimCSVDatei");
				}
			}
		}

		/// <summary>
		/// Doppeltrapezansatz. Alle neueren Versionen arbeiten nur mit diesem Ansatz
		/// Bei SWMM wird der Vereinfachte Ansatz verwendet.
		/// </summary>
		[ResultOutput("bool")]
		[DBModel("bool")]
		[Description("Vereinfachte oder komplexe Vorlandberechnung mit senkrechten Trennwänden")]
		[EvdaniaMetaData("ExtranParametersatzDO_AnsatzDoppeltrapezSWMM", -1, false, false, false, false, false, -1, true)]
		public bool AnsatzDoppeltrapezSWMM
		{
			get { return m_AnsatzDoppeltrapezSWMM; }
			set
			{
				bool valueChanged = false;
				// Plain flag with no rule; a change is stored and announced like the other
				// booleans.
				if (value != m_AnsatzDoppeltrapezSWMM)
				{
					SetModified();
					m_AnsatzDoppeltrapezSWMM = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("AnsatzDoppeltrapezSWMM");
				if (valueChanged)
				{
					NotifyPropertyChanged("AnsatzDoppeltrapezSWMM");
					NotifyPropertyChangedFinished("AnsatzDoppeltrapezSWMM");
				}
			}
		}

		/// <summary>
		/// Mindesthaltungslaenge
		/// </summary>
		[ResultOutput("double")]
		[DBModel("double")]
		[Description("Mindesthaltungslänge")]
		[Unit("m", "m", "Meter")]
		[EvdaniaMetaData("ExtranParametersatzDO_Mindesthaltungslaenge", -1, true, true, false, false, false, -1, true)]
		public double? Mindesthaltungslaenge
		{
			get { return m_Mindesthaltungslaenge; }
			set
			{
				bool valueChanged = false;
				// Lifted nullable comparison: null against null is no change, null against 5.0 is
				// a change, and 5.0 against 5.0 is none.
				if (value != m_Mindesthaltungslaenge)
				{
					SetModified();
					m_Mindesthaltungslaenge = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("Mindesthaltungslaenge");
				// The rule is evaluated even when the value is null.
				ruleExtranParametersatzMindesthaltungslaenge.IsValid(this);
				if (valueChanged)
				{
					NotifyPropertyChanged("Mindesthaltungslaenge");
					NotifyPropertyChangedFinished("Mindesthaltungslaenge");
				}
			}
		}

		/// <summary>
		/// GueteSimulation
		/// </summary>
		[ResultOutput("bool")]
		[DBModel("bool")]
		[Description("")]
		[EvdaniaMetaData("ExtranParametersatzDO_GueteSimulation", -1, false, true, false, false, false, -1, true)]
		public bool GueteSimulation
		{
			get { return m_GueteSimulation; }
			set
			{
				bool valueChanged = false;
				// No rule is attached; only the change-gated notifications follow.
				if (value != m_GueteSimulation)
				{
					SetModified();
					m_GueteSimulation = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("GueteSimulation");
				if (valueChanged)
				{
					NotifyPropertyChanged("GueteSimulation");
					NotifyPropertyChangedFinished("GueteSimulation");
				}
			}
		}

		/// <summary>
		/// Abflusskriterium zur Berechnung des Grenzabflusses
		/// </summary>
		[ResultOutput("EAbflussGrenzkriterium")]
		[DBModel("EAbflussGrenzkriterium")]
		[Description("Kriterium zur Berechnung des Grenzabflusses")]
		[EvdaniaMetaData("ExtranParametersatzDO_GrenzabflussKriterium", -1, false, true, false, false, false, -1, true)]
		public EAbflussGrenzkriterium GrenzabflussKriterium
		{
			get { return m_GrenzabflussKriterium; }
			set
			{
				bool valueChanged = false;
				// Enum values compare by their underlying number, so only a different member
				// counts as a change.
				if (value != m_GrenzabflussKriterium)
				{
					SetModified();
					m_GrenzabflussKriterium = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("GrenzabflussKriterium");
				if (valueChanged)
				{
					NotifyPropertyChanged("GrenzabflussKriterium");
					NotifyPropertyChangedFinished("GrenzabflussKriterium");
				}
			}
		}

		/// <summary>
		/// Welches Modell soll zur Berechnung der Fließzeiten herangezogen werden
		/// </summary>
		[ResultOutput("ERoutingModell")]
		[DBModel("ERoutingModell")]
		[EvdaniaMetaData("ExtranParametersatzDO_RoutingModell", -1, false, false, false, false, false, -1, false)]
		[Description("Auswahl des Routingmodels")]
		public ERoutingModell RoutingModell
		{
			get { return m_RoutingModell; }
			set
			{
				bool valueChanged = false;
				// Independent of TWRoutingModell; setting one leaves the other untouched.
				if (value != m_RoutingModell)
				{
					SetModified();
					m_RoutingModell = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("RoutingModell");
				if (valueChanged)
				{
					NotifyPropertyChanged("RoutingModell");
					NotifyPropertyChangedFinished("RoutingModell");
				}
			}
		}

		/// <summary>
		/// In wie weit wirken sich die Schächte auf die Oberflächenberechnung aus
		/// </summary>
		[ResultOutput("ESchachtoberflaechenberechnung")]
		[DBModel("ESchachtoberflaechenberechnung")]
		[Description("Art der Schachtoberflächenberechnung")]
		[EvdaniaMetaData("ExtranParametersatzDO_Schachtoberflaechenberechnung", -1, false, true, false, false, false, -1, true)]
		public ESchachtoberflaechenberechnung Schachtoberflaechenberechnung
		{
			get { return m_Schachtoberflaechenberechnung; }
			set
			{
				bool valueChanged = false;
				// Enum field with no rule; a change is stored and announced.
				if (value != m_Schachtoberflaechenberechnung)
				{
					SetModified();
					m_Schachtoberflaechenberechnung = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("Schachtoberflaechenberechnung");
				if (valueChanged)
				{
					NotifyPropertyChanged("Schachtoberflaechenberechnung");
					NotifyPropertyChangedFinished("Schachtoberflaechenberechnung");
				}
			}
		}

		/// <summary>
		/// Welcher Rauheitsansatz soll genommen werden, wenn die Daten nichts anderes her geben
		/// </summary>
		[DBModel("EKBWert")]
		[Description("Welcher Rauheitsansatz soll genommen werden, wenn die Daten nichts anderes her geben.")]
		[EvdaniaMetaData("ExtranParametersatzDO_Rauigkeitsansatz", -1, true, false, false, false, false, -1, true)]
		public EKBWert Rauigkeitsansatz
		{
			get { return m_Rauigkeitsansatz; }
			set
			{
				bool valueChanged = false;
				// Fallback roughness choice, stored and announced on change with no rule.
				if (value != m_Rauigkeitsansatz)
				{
					SetModified();
					m_Rauigkeitsansatz = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("Rauigkeitsansatz");
				if (valueChanged)
				{
					NotifyPropertyChanged("Rauigkeitsansatz");
					NotifyPropertyChangedFinished("Rauigkeitsansatz");
				}
			}
		}

		/// <summary>
		/// Startzeit
		/// </summary>
		[ResultOutput("DateTime")]
		[DBModel("DateTime")]
		[Description("")]
		[EvdaniaMetaData("ExtranParametersatzDO_TeilnetzausgabeAnfang", -1, false, true, false, false, false, -1, true)]
		public DateTime TeilnetzausgabeAnfang
		{
			get { return m_TeilnetzausgabeAnfang; }
			set
			{
				bool valueChanged = false;
				// DateTime equality compares ticks and ignores Kind, so a Local and a Utc value
				// with the same ticks count as equal and raise nothing.
				if (value != m_TeilnetzausgabeAnfang)
				{
					SetModified();
					m_TeilnetzausgabeAnfang = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("TeilnetzausgabeAnfang");
				if (valueChanged)
				{
					NotifyPropertyChanged("TeilnetzausgabeAnfang");
					NotifyPropertyChangedFinished("TeilnetzausgabeAnfang");
				}
			}
		}

		/// <summary>
		/// Zeitschritt
		/// </summary>
		[ResultOutput("TimeSpan")]
		[DBModel("TimeSpan")]
		[Description("")]
		[Unit("s", "s", "Sekunde")]
		[EvdaniaMetaData("ExtranParametersatzDO_TeilnetzausgabeZeitschritt", -1, false, true, false, false, false, -1, true)]
		public TimeSpan TeilnetzausgabeZeitschritt
		{
			get { return m_TeilnetzausgabeZeitschritt; }
			set
			{
				bool valueChanged = false;
				// Stored as a TimeSpan even though the attributes declare seconds; the comparison
				// is by ticks.
				if (value != m_TeilnetzausgabeZeitschritt)
				{
					SetModified();
					m_TeilnetzausgabeZeitschritt = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("TeilnetzausgabeZeitschritt");
				if (valueChanged)
				{
					NotifyPropertyChanged("TeilnetzausgabeZeitschritt");
					NotifyPropertyChangedFinished("TeilnetzausgabeZeitschritt");
				}
			}
		}

		/// <summary>
		/// Teilnetzelemente
		/// </summary>
		[ResultOutput("List<string>")]
		[DBModel("List<string>")]
		[Description("")]
		[EvdaniaMetaData("ExtranParametersatzDO_Teilnetzelemente", -1, false, true, false, false, false, -1, true)]
		public List<string> Teilnetzelemente
		{
			get { return m_Teilnetzelemente; }
			set
			{
				bool valueChanged = false;
				// List != compares references, so assigning a new list with the same entries
				// counts as a change, while adding to or removing from the stored list never
				// passes through this setter and raises nothing.
				if (value != m_Teilnetzelemente)
				{
					// The list instance itself is stored, not a copy, so later edits through the
					// caller's reference change this property's contents.
					SetModified();
					m_Teilnetzelemente = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("Teilnetzelemente");
				if (valueChanged)
				{
					NotifyPropertyChanged("Teilnetzelemente");
					NotifyPropertyChangedFinished("Teilnetzelemente");
				}
			}
		}

		/// <summary>
		/// Wellendatei
		/// </summary>
		[ResultOutput("List<string>")]
		[DBModel("List<string>")]
		[Description("")]
		[EvdaniaMetaData("ExtranParametersatzDO_Wellendatei", -1, false, true, false, false, false, -1, true)]
		public List<string> Wellendatei
		{
			get { return m_Wellendatei; }
			set
			{
				bool valueChanged = false;
				// Same reference semantics as Teilnetzelemente: only assigning a different list
				// instance marks a change.
				if (value != m_Wellendatei)
				{
					SetModified();
					m_Wellendatei = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("Wellendatei");
				if (valueChanged)
				{
					NotifyPropertyChanged("Wellendatei");
					NotifyPropertyChangedFinished("Wellendatei");
				}
			}
		}

		/// <summary>
		/// NurTrockenwetterInit
		/// </summary>
		[ResultOutput("bool")]
		[DBModel("bool")]
		[Description("Es wird nur eine Trockenwetterinitialisierung durchgeführt.")]
		[EvdaniaMetaData("ExtranParametersatzDO_NurTrockenwetterInit", -1, false, true, false, false, false, -1, true)]
		public bool NurTrockenwetterInit
		{
			get { return m_NurTrockenwetterInit; }
			set
			{
				bool valueChanged = false;
				// Flag with no rule; a change is stored and announced.
				if (value != m_NurTrockenwetterInit)
				{
					SetModified();
					m_NurTrockenwetterInit = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("NurTrockenwetterInit");
				if (valueChanged)
				{
					NotifyPropertyChanged("NurTrockenwetterInit");
					NotifyPropertyChangedFinished("NurTrockenwetterInit");
				}
			}
		}

		/// <summary>
		/// KompletteAusgabe
		/// </summary>
		[ResultOutput("bool")]
		[DBModel("bool")]
		[Description("Es wird eine komplette laufende Ausgabe erzeugt. Sonst nur die gewünschten Elemente.")]
		[EvdaniaMetaData("ExtranParametersatzDO_KompletteAusgabe", -1, false, true, false, false, false, -1, true)]
		public bool KompletteAusgabe
		{
			get { return m_KompletteAusgabe; }
			set
			{
				bool valueChanged = false;
				// Flag with no rule; when false, the flag's description limits output to the
				// selected elements.
				if (value != m_KompletteAusgabe)
				{
					SetModified();
					m_KompletteAusgabe = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("KompletteAusgabe");
				if (valueChanged)
				{
					NotifyPropertyChanged("KompletteAusgabe");
					NotifyPropertyChangedFinished("KompletteAusgabe");
				}
			}
		}

		/// <summary>
		/// FinalHotStart
		/// </summary>
		[ResultOutput(256)]
		[DBModel(256)]
		[Description("Systemzustandsdatei (wird immer am Ende der Simulation geschrieben).")]
		[EvdaniaMetaData("ExtranParametersatzDO_FinalHotStart", -1, true, true, false, false, false, 256, true)]
		public string FinalHotStart
		{
			get { return m_FinalHotStart; }
			set
			{
				bool valueChanged = false;
				// String comparison by text, as in KosimCSVDatei.
				if (value != m_FinalHotStart)
				{
					SetModified();
					m_FinalHotStart = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("FinalHotStart");
				// The state-file rule runs on every assignment, regardless of whether the name
				// changed.
				ruleExtranParametersatzFinalHotStart.IsValid(this);
				if (valueChanged)
				{
					NotifyPropertyChanged("FinalHotStart");
					NotifyPropertyChangedFinished("FinalHotStart");
				}
			}
		}

		/// <summary>
		/// TW_IdealePumpen
		/// </summary>
		[ResultOutput("bool")]
		[DBModel("bool")]
		[Description("")]
		[EvdaniaMetaData("ExtranParametersatzDO_TWIdealePumpen", -1, false, true, false, false, false, -1, true)]
		public bool TWIdealePumpen
		{
			get { return m_TWIdealePumpen; }
			set
			{
				bool valueChanged = false;
				// Flag with no rule; a change is stored and announced.
				if (value != m_TWIdealePumpen)
				{
					SetModified();
					m_TWIdealePumpen = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("TWIdealePumpen");
				if (valueChanged)
				{
					NotifyPropertyChanged("TWIdealePumpen");
					NotifyPropertyChangedFinished("TWIdealePumpen");
				}
			}
		}

		/// <summary>
		/// TW_KonstanteZeitschritte
		/// </summary>
		[ResultOutput("int")]
		[DBModel("int")]
		[Description("In diesem Zeitraum darf sich der Abfluss nicht ändern.")]
		[EvdaniaMetaData("ExtranParametersatzDO_TWKonstanteZeitschritte", -1, false, true, false, false, false, -1, true)]
		public int TWKonstanteZeitschritte
		{
			get { return m_TWKonstanteZeitschritte; }
			set
			{
				bool valueChanged = false;
				if (value != m_TWKonstanteZeitschritte)
				{
					SetModified();
					m_TWKonstanteZeitschritte = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("TWKonstanteZeitschritte");
				// The count of constant steps is checked by its rule on every assignment.
				ruleExtranParametersatzTWKonstanteZeitschritte.IsValid(this);
				if (valueChanged)
				{
					NotifyPropertyChanged("TWKonstanteZeitschritte");
					NotifyPropertyChangedFinished("TWKonstanteZeitschritte");
				}
			}
		}

		/// <summary>
		/// TW_MaxIterationen
		/// </summary>
		[Description("")]
		[EvdaniaMetaData("ExtranParametersatzDO_TWMaxIterationen", -1, false, false, false, false, false, -1, false)]
		public int TWMaxIterationen
		{
			get { return m_TWMaxIterationen; }
			set
			{
				bool valueChanged = false;
				// Like ControlParameter, this setter does not call SetModified; a change is stored
				// and announced only.
				if (value != m_TWMaxIterationen)
				{
					m_TWMaxIterationen = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("TWMaxIterationen");
				// The rule still runs on each assignment even though SetModified is not called.
				ruleExtranParametersatzTWMaxIterationen.IsValid(this);
				if (valueChanged)
				{
					NotifyPropertyChanged("TWMaxIterationen");
					NotifyPropertyChangedFinished("TWMaxIterationen");
				}
			}
		}

		/// <summary>
		/// TW_MinDurchflussaenderung
		/// </summary>
		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("cbm_s", "cbm/s", "")]
		[EvdaniaMetaData("ExtranParametersatzDO_TWMinDurchflussaenderung", 5, false, true, false, false, false, -1, true)]
		public double TWMinDurchflussaenderung
		{
			get { return m_TWMinDurchflussaenderung; }
			set
			{
				bool valueChanged = false;
				// Rounding to five decimals happens before the comparison, so 0.123456789 is
				// stored as 0.12346, and assigning 0.123461 over a stored 0.12346 rounds to the
				// same number and is no change.
				value = Math.Round(value, 5);
				if (value != m_TWMinDurchflussaenderung)
				{
					SetModified();
					m_TWMinDurchflussaenderung = Math.Round(value, 5);
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("TWMinDurchflussaenderung");
				ruleExtranParametersatzTWMinDurchflussaenderung.IsValid(this);
				if (valueChanged)
				{
					NotifyPropertyChanged("TWMinDurchflussaenderung");
					NotifyPropertyChangedFinished("TWMinDurchflussaenderung");
				}
			}
		}

		/// <summary>
		/// TW_RoutingModell
		/// </summary>
		[ResultOutput("ERoutingModell")]
		[DBModel("ERoutingModell")]
		[Description("")]
		[EvdaniaMetaData("ExtranParametersatzDO_TWRoutingModell", -1, false, false, false, false, false, -1, false)]
		public ERoutingModell TWRoutingModell
		{
			get { return m_TWRoutingModell; }
			set
			{
				bool valueChanged = false;
				// Enum compared by member; independent of RoutingModell.
				if (value != m_TWRoutingModell)
				{
					SetModified();
					m_TWRoutingModell = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("TWRoutingModell");
				if (valueChanged)
				{
					NotifyPropertyChanged("TWRoutingModell");
					NotifyPropertyChangedFinished("TWRoutingModell");
				}
			}
		}

		/// <summary>
		/// TW_Vorlauf
		/// </summary>
		[ResultOutput("TimeSpan")]
		[DBModel("TimeSpan")]
		[Description("")]
		[EvdaniaMetaData("ExtranParametersatzDO_TWVorlauf", -1, false, true, false, false, false, -1, true)]
		public TimeSpan TWVorlauf
		{
			get { return m_TWVorlauf; }
			set
			{
				bool valueChanged = false;
				// TimeSpan compared by ticks; no rule is attached.
				if (value != m_TWVorlauf)
				{
					SetModified();
					m_TWVorlauf = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("TWVorlauf");
				if (valueChanged)
				{
					NotifyPropertyChanged("TWVorlauf");
					NotifyPropertyChangedFinished("TWVorlauf");
				}
			}
		}

		/// <summary>
		/// TW_Zeitschritt
		/// </summary>
		[ResultOutput("TimeSpan")]
		[DBModel("TimeSpan")]
		[Description("")]
		[Unit("s", "s", "Sekunde")]
		[EvdaniaMetaData("ExtranParametersatzDO_TWZeitschritt", -1, false, true, false, false, false, -1, true)]
		public TimeSpan TWZeitschritt
		{
			get { return m_TWZeitschritt; }
			set
			{
				bool valueChanged = false;
				// Stored as a TimeSpan although the attributes declare seconds; change-only
				// notification as elsewhere.
				if (value != m_TWZeitschritt)
				{
					SetModified();
					m_TWZeitschritt = value;
					valueChanged = true;
				}
				if (valueChanged) NotifyPropertyChangedStarted("TWZeitschritt");
				if (valueChanged)
				{
					NotifyPropertyChanged("TWZeitschritt");
					NotifyPropertyChangedFinished("TWZeitschritt");
				}
			}
		}

		/// <summary>
		/// Verknüpfter Hystem-Extran-Parametersatz 
		/// </summary>
		[ResultOutput(30)]
		[DBModel(30)]
		[Description("Verknüpfter Hystem-Parametersatz für kombinierten Rechenlauf")]
		[EvdaniaMetaData("ExtranParametersatzDO_HystemParametersatz", -1, true, true, false, false, true, 30, true)]
		public string HystemParametersatz
		{
			get { return m_HystemParametersatz; }
			set
			{
				// Trailing whitespace is trimmed before the comparison, and only when
				// evdaniaSystem exists, its TrimEnd flag is true and the value is non-null. With
				// trimming on, "HS1  " over a stored "HS1" is no change.
				bool valueChanged = false;
				// trailing whitespaces löschen
				if (evdaniaSystem != null && evdaniaSystem.TrimEnd)
					if (value != null)
						value = value.TrimEnd();

				if (value != m_HystemParametersatz)
				{
					SetModified();
					m_HystemParametersatz = value;
					valueChanged = true;
				}
				// Started fires only on a real change, but the reference update and both rules
				// below run on every assignment.
				if (valueChanged) NotifyPropertyChangedStarted("HystemParametersatz");
				// The reference field is passed by ref with the just-stored name, so
				// SetReferenceName can replace the linked object to match the name, even when the
				// name itself did not change.
				SetReferenceName<HystemParametersatzDO>(ref m_HystemParametersatzRef, m_HystemParametersatz);
				// The name rule and then the reference rule are checked, because this setter may
				// have changed both fields.
				ruleExtranParametersatzHystemParametersatz.IsValid(this);
				ruleExtranParametersatzHystemParametersatzRef.IsValid(this);
				if (valueChanged)
				{
					NotifyPropertyChanged("HystemParametersatz");
					// Listeners of the reference property are told as well, since the reference
					// field may have been replaced by SetReferenceName.
					NotifyPropertyChanged("HystemParametersatzRef");
					NotifyPropertyChangedFinished("HystemParametersatz");
				}
			}
		}

		/// <summary>
		/// Referenz auf HystemParametersatzDO
		/// </summary>
		[ResultOutput("int?")]
		[DBModel("int?")]
		[Description("Referenz")]
		public HystemParametersatzDO HystemParametersatzRef
		{
			get { return m_HystemParametersatzRef; }
			set
			{
				// The change test compares the new object with the current reference before
				// SetReference touches either field.
				bool valueChanged = (value != m_HystemParametersatzRef);
				if (valueChanged) NotifyPropertyChangedStarted("HystemParametersatzRef");
				// The old name is captured before SetReference, because that call receives the
				// name field by ref and may overwrite it.
				string oldItemName = m_HystemParametersatz;
				// SetReference runs on every assignment, changed or not, and updates both the
				// reference field and the name field.
				SetReference<HystemParametersatzDO>(ref m_HystemParametersatzRef, ref m_HystemParametersatz, value);
				ruleExtranParametersatzHystemParametersatzRef.IsValid(this);
				if (valueChanged)
				{
					// Here SetModified runs after SetReference and only when the reference object
					// differs, unlike the name setter, which calls it before storing.
					SetModified();
					NotifyPropertyChanged("HystemParametersatzRef");
					NotifyPropertyChangedFinished("HystemParametersatzRef");
					// If Reference was set to a value, even if it results in the same Itemname, send the event for this property 
					// because it was possible that it was null before
					if (oldItemName != m_HystemParametersatz) NotifyPropertyChanged("HystemParametersatz");
				}
			}
		}

		#endregion
	}
}
