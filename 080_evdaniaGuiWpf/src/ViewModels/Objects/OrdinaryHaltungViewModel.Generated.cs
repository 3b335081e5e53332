/*
 * Wraps one RohrDO entity for WPF binding. Nearly every property reads straight through to the
 * member of the same name on EvdaniaObjekt, and each setter writes back only when the new value
 * differs from the stored one. A write is bracketed by NotifyPropertyChangeStarted and
 * NotifyPropertyChangeFinished, with OnPropertyChanged raised between them once the entity already
 * holds the new value. A few overrides map the base HaltungViewModel members (RohrLaenge,
 * RohrSohlhoeheUnten/Oben, SetRauigkeitsansatz) onto these pass-throughs, and
 * SetSchachtOben/SetSchachtUnten first ask VerifyAssignmentByUser. OnEntityPropertyChanged adds
 * one derived notification, for IsBebauungsklasseBenutzerDefiniert, when the entity reports a new
 * building class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using NetTopologySuite.Geometries;


namespace evdania.Gui.Wpf.ViewModels.Objects
{
    #region OrdinaryHaltungViewModel
	
	#region Partial definitions
	/// <summary>
	/// The view model of a RohrDO object.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Evdania.Gui.SourceGenerator", "1.0.0")]
	internal class OrdinaryHaltungViewModel
		: HaltungViewModel<RohrDO>
	{
		#region Constructor
	
		/// <summary>
		/// Initializes a new instance of the <see cref="OrdinaryHaltungViewModel"/> class.
		/// </summary>
		/// <param name="system">The system instance.</param>
		/// <param name="rohr">The BaseEntity object.</param>
		public OrdinaryHaltungViewModel(EvdaniaSystem system, RohrDO rohr)
			: base(system, rohr)
		{
		}
		
		#endregion

	    #region Help
    
		/// <summary>
		/// Returns the same help topic for every instance, whatever state the wrapped entity is in,
		/// so this member never touches EvdaniaObjekt.
		/// </summary>
		public override string HelpId => EvdaniaHelpTopicId_HystemExtran.HaltungenDefinieren;

		#endregion

		#region Properties 

		#region HaltungLangzeitExt_Bebauungsklasse

		/// <summary>
		/// This is true only when the building class is EBebauungsklasse.Benutzerdefiniert, which this form
		/// treats as user defined. It has no setter, so it changes only through the event raised in
		/// OnEntityPropertyChanged.
		/// </summary>
		public bool IsBebauungsklasseBenutzerDefiniert
		{ 
			get
			{
                // With no entity this returns false instead of throwing. The other accessors in
                // this class read EvdaniaObjekt without a check and need an entity to be present.
                if(EvdaniaObjekt == null) return false;
                // Only the enum value is compared, so every other member, and any cast integer
                // outside the declared set, yields false.
                return EvdaniaObjekt.HaltungLangzeitExt_Bebauungsklasse == EBebauungsklasse.Benutzerdefiniert;
            }
		}

		#endregion

		#region RohrLaenge

		/// <summary>
		/// The base-class length maps onto Laenge, so a write through RohrLaenge takes the Laenge
		/// setter path. An unchanged value is skipped, and the change event shown in this class is
		/// raised under the name Laenge.
		/// </summary>
		public override double RohrLaenge
		{
			get => Laenge;
			set => Laenge = value;
		}

		#endregion

		#region RohrSohlhoeheUnten

		/// <summary>
		/// Uses the nullable bottom height rather than the plain double SohlhoeheUnten, so null can
		/// pass in both directions. Writing null when the entity already holds null raises nothing,
		/// because the lifted != treats two nulls as equal.
		/// </summary>
		public override double? RohrSohlhoeheUnten
		{
			get => SohlhoeheUntenNullable;
			set => SohlhoeheUntenNullable = value;
		}

		#endregion

		#region RohrSohlhoeheOben

		/// <summary>
		/// Same mapping as RohrSohlhoeheUnten, for the top end. A change raises
		/// SohlhoeheObenNullable, and this path announces nothing under the plain double
		/// SohlhoeheOben name.
		/// </summary>
		public override double? RohrSohlhoeheOben
		{
			get => SohlhoeheObenNullable;
			set => SohlhoeheObenNullable = value;
		}

		#endregion

		#region Rauigkeitsansatz

		/// <summary>
		/// Goes through the Rauigkeitsansatz property rather than writing the entity directly, so
		/// the started/finished bracket and the change event fire, and a repeated value is ignored.
		/// </summary>
		protected override void SetRauigkeitsansatz(bool value)
		{
			Rauigkeitsansatz = value;
		}

		#endregion

		#endregion

		#region Methods
		
		/// <summary>
		/// Runs the base handling first, so whatever the base updates on an entity change is done
		/// before the dependent flag is announced. Listeners to IsBebauungsklasseBenutzerDefiniert
		/// then read an entity that already holds the new building class.
		/// </summary>
		protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnEntityPropertyChanged(sender, e);

			// nameof yields this view model's property name, which is spelled the same as the
			// entity member, so this matches the entity's event for that field. Any other name, or
			// a null PropertyName, falls through with no extra notification.
			if (e.PropertyName == nameof(HaltungLangzeitExt_Bebauungsklasse))
			{
			    // The HaltungLangzeitExt_Bebauungsklasse setter in this class raises only its own
			    // name. Without this call, a binding to the derived flag would keep its old value
			    // after the class changes.
			    OnPropertyChanged(nameof(IsBebauungsklasseBenutzerDefiniert));
			}
		}

		#region SchachtOben

		/// <summary>
		/// Returns true whenever VerifyAssignmentByUser accepts, even when the name equals the
		/// current one and the property setter therefore changes nothing. False means the entity
		/// was left untouched.
		/// </summary>
		protected override bool SetSchachtOben(string schachtOben)
		{
			// The check runs before the write, so a refused change never reaches the entity and
			// raises no started, changed or finished event.
			if (VerifyAssignmentByUser(nameof(SchachtOben)))
			{
				// Sets only the name string. SchachtObenRef is a separate pass-through and is not
				// assigned here, so keeping the two consistent is up to the entity or the caller.
				SchachtOben = schachtOben;
				return true;
			}

			return false;
		}

		#endregion

		#region SchachtUnten

		/// <summary>
		/// Same gate as SetSchachtOben for the lower end, keyed on the SchachtUnten name when
		/// asking for confirmation, with the same true/false meaning.
		/// </summary>
		protected override bool SetSchachtUnten(string schachtUnten)
		{
			if (VerifyAssignmentByUser(nameof(SchachtUnten)))
			{
				// Writes the name only. SchachtUntenRef is not touched and gets no change event
				// from this call.
				SchachtUnten = schachtUnten;
				return true;
			}

			return false;
		}

		#endregion
	
		#endregion

		#endregion

		#region Properties of EvdaniaObjekt		
		#region HaltungVerlustExt_FaktorVoll
		/// <summary>
		/// Every writable pass-through below follows this shape: compare with the stored entity
		/// value, and only on a difference announce the start, write the entity, raise
		/// PropertyChanged, then announce the finish.
		/// </summary>
		public double HaltungVerlustExt_FaktorVoll
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_FaktorVoll;
			}
			
			set
			{					
				// This is a double comparison. NaN never equals itself, so assigning NaN runs the
				// full notification sequence every time. 0.0 and -0.0 compare equal, so switching
				// between them is skipped and the entity keeps its old sign.
				if (EvdaniaObjekt.HaltungVerlustExt_FaktorVoll != value)
				{
					// The bracket uses a string literal while the change event uses nameof.
					// Renaming the property needs the literal changed by hand, or the two names
					// will disagree. Start is announced while the entity still holds the old
					// value.
					NotifyPropertyChangeStarted("HaltungVerlustExt_FaktorVoll");
					
					EvdaniaObjekt.HaltungVerlustExt_FaktorVoll = value;

					// Raised after the write, so a binding that re-reads the property on this
					// event gets the new value.
					OnPropertyChanged(nameof(HaltungVerlustExt_FaktorVoll));

					// Closes the bracket opened above. There is no try/finally, so an exception
					// from the entity setter or from a PropertyChanged handler leaves Finished
					// uncalled.
					NotifyPropertyChangeFinished("HaltungVerlustExt_FaktorVoll");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_EinzelrohrLaenge
		public double HaltungVerlustExt_EinzelrohrLaenge
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_EinzelrohrLaenge;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_EinzelrohrLaenge != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_EinzelrohrLaenge");
					
					EvdaniaObjekt.HaltungVerlustExt_EinzelrohrLaenge = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_EinzelrohrLaenge));

					NotifyPropertyChangeFinished("HaltungVerlustExt_EinzelrohrLaenge");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_EinzelrohrAnzahl
		/// <summary>
		/// Integer equality is exact, so any different count, zero or negative included, is written
		/// through. This class checks no range.
		/// </summary>
		public int HaltungVerlustExt_EinzelrohrAnzahl
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_EinzelrohrAnzahl;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_EinzelrohrAnzahl != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_EinzelrohrAnzahl");
					
					EvdaniaObjekt.HaltungVerlustExt_EinzelrohrAnzahl = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_EinzelrohrAnzahl));

					NotifyPropertyChangeFinished("HaltungVerlustExt_EinzelrohrAnzahl");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_VerlBeiwEinzelrohr
		/// <summary>
		/// Stored as given, with no bounds check. Only this name is announced, even if the entity
		/// derives other loss values from it.
		/// </summary>
		public double HaltungVerlustExt_VerlBeiwEinzelrohr
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_VerlBeiwEinzelrohr;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_VerlBeiwEinzelrohr != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_VerlBeiwEinzelrohr");
					
					EvdaniaObjekt.HaltungVerlustExt_VerlBeiwEinzelrohr = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_VerlBeiwEinzelrohr));

					NotifyPropertyChangeFinished("HaltungVerlustExt_VerlBeiwEinzelrohr");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_RohrverbAnzahl
		/// <summary>
		/// A count like the other Anzahl members: any different int is written, and an equal one is
		/// ignored.
		/// </summary>
		public int HaltungVerlustExt_RohrverbAnzahl
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_RohrverbAnzahl;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_RohrverbAnzahl != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_RohrverbAnzahl");
					
					EvdaniaObjekt.HaltungVerlustExt_RohrverbAnzahl = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_RohrverbAnzahl));

					NotifyPropertyChangeFinished("HaltungVerlustExt_RohrverbAnzahl");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_VerlBeiwertRohrverb
		public double HaltungVerlustExt_VerlBeiwertRohrverb
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertRohrverb;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertRohrverb != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_VerlBeiwertRohrverb");
					
					EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertRohrverb = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_VerlBeiwertRohrverb));

					NotifyPropertyChangeFinished("HaltungVerlustExt_VerlBeiwertRohrverb");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_HausAnschlDurchmesser
		/// <summary>
		/// An int diameter, separate from HaltungVerlustExt_HausAnschlAnzahl and the
		/// house-connection coefficient. Each of the three raises only its own name.
		/// </summary>
		public int HaltungVerlustExt_HausAnschlDurchmesser
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_HausAnschlDurchmesser;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_HausAnschlDurchmesser != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_HausAnschlDurchmesser");
					
					EvdaniaObjekt.HaltungVerlustExt_HausAnschlDurchmesser = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_HausAnschlDurchmesser));

					NotifyPropertyChangeFinished("HaltungVerlustExt_HausAnschlDurchmesser");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_VerlBeiwertHausAnschl
		public double HaltungVerlustExt_VerlBeiwertHausAnschl
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertHausAnschl;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertHausAnschl != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_VerlBeiwertHausAnschl");
					
					EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertHausAnschl = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_VerlBeiwertHausAnschl));

					NotifyPropertyChangeFinished("HaltungVerlustExt_VerlBeiwertHausAnschl");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_StrassenEinlDurchmesser
		/// <summary>
		/// The street-inlet diameter, count and coefficient are three separate pass-throughs.
		/// Setting one leaves the other two untouched and unannounced.
		/// </summary>
		public int HaltungVerlustExt_StrassenEinlDurchmesser
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_StrassenEinlDurchmesser;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_StrassenEinlDurchmesser != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_StrassenEinlDurchmesser");
					
					EvdaniaObjekt.HaltungVerlustExt_StrassenEinlDurchmesser = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_StrassenEinlDurchmesser));

					NotifyPropertyChangeFinished("HaltungVerlustExt_StrassenEinlDurchmesser");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_StrassenEinlAnzahl
		public int HaltungVerlustExt_StrassenEinlAnzahl
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_StrassenEinlAnzahl;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_StrassenEinlAnzahl != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_StrassenEinlAnzahl");
					
					EvdaniaObjekt.HaltungVerlustExt_StrassenEinlAnzahl = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_StrassenEinlAnzahl));

					NotifyPropertyChangeFinished("HaltungVerlustExt_StrassenEinlAnzahl");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_VerlBeiWertStrEinlauf
		public double HaltungVerlustExt_VerlBeiWertStrEinlauf
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_VerlBeiWertStrEinlauf;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_VerlBeiWertStrEinlauf != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_VerlBeiWertStrEinlauf");
					
					EvdaniaObjekt.HaltungVerlustExt_VerlBeiWertStrEinlauf = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_VerlBeiWertStrEinlauf));

					NotifyPropertyChangeFinished("HaltungVerlustExt_VerlBeiWertStrEinlauf");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_VerlBeiwertRohr
		/// <summary>
		/// One of several loss coefficients on the entity. This setter stores the value directly
		/// and does not recompute or notify HaltungVerlustExt_SummeRaubeiwert.
		/// </summary>
		public double HaltungVerlustExt_VerlBeiwertRohr
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertRohr;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertRohr != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_VerlBeiwertRohr");
					
					EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertRohr = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_VerlBeiwertRohr));

					NotifyPropertyChangeFinished("HaltungVerlustExt_VerlBeiwertRohr");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_Regelschacht
		/// <summary>
		/// A bool setter acts only on an actual flip. Setting true twice raises the events once.
		/// </summary>
		public bool HaltungVerlustExt_Regelschacht
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_Regelschacht;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_Regelschacht != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_Regelschacht");
					
					EvdaniaObjekt.HaltungVerlustExt_Regelschacht = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_Regelschacht));

					NotifyPropertyChangeFinished("HaltungVerlustExt_Regelschacht");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_WinkelSchacht
		/// <summary>
		/// The angle is stored as given. A change does not cause this class to announce
		/// HaltungVerlustExt_VerlBeiwertSchacht.
		/// </summary>
		public double HaltungVerlustExt_WinkelSchacht
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_WinkelSchacht;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_WinkelSchacht != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_WinkelSchacht");
					
					EvdaniaObjekt.HaltungVerlustExt_WinkelSchacht = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_WinkelSchacht));

					NotifyPropertyChangeFinished("HaltungVerlustExt_WinkelSchacht");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_VerlBeiwertSchacht
		public double HaltungVerlustExt_VerlBeiwertSchacht
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertSchacht;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertSchacht != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_VerlBeiwertSchacht");
					
					EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertSchacht = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_VerlBeiwertSchacht));

					NotifyPropertyChangeFinished("HaltungVerlustExt_VerlBeiwertSchacht");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_SummeRaubeiwert
		/// <summary>
		/// The sum is writable here like any other field, so a value set directly is stored as is.
		/// Nothing in this class rebuilds it from the individual coefficients.
		/// </summary>
		public double HaltungVerlustExt_SummeRaubeiwert
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_SummeRaubeiwert;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_SummeRaubeiwert != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_SummeRaubeiwert");
					
					EvdaniaObjekt.HaltungVerlustExt_SummeRaubeiwert = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_SummeRaubeiwert));

					NotifyPropertyChangeFinished("HaltungVerlustExt_SummeRaubeiwert");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_Rauheit_Alt
		/// <summary>
		/// Separate from HaltungVerlustExt_RauheitRohr and from the RauhigkeitAnzeige members. Each
		/// raises only its own name.
		/// </summary>
		public double HaltungVerlustExt_Rauheit_Alt
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_Rauheit_Alt;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_Rauheit_Alt != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_Rauheit_Alt");
					
					EvdaniaObjekt.HaltungVerlustExt_Rauheit_Alt = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_Rauheit_Alt));

					NotifyPropertyChangeFinished("HaltungVerlustExt_Rauheit_Alt");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_RauheitRohr
		public double HaltungVerlustExt_RauheitRohr
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_RauheitRohr;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_RauheitRohr != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_RauheitRohr");
					
					EvdaniaObjekt.HaltungVerlustExt_RauheitRohr = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_RauheitRohr));

					NotifyPropertyChangeFinished("HaltungVerlustExt_RauheitRohr");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_HausAnschlAnzahl
		public int HaltungVerlustExt_HausAnschlAnzahl
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_HausAnschlAnzahl;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_HausAnschlAnzahl != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_HausAnschlAnzahl");
					
					EvdaniaObjekt.HaltungVerlustExt_HausAnschlAnzahl = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_HausAnschlAnzahl));

					NotifyPropertyChangeFinished("HaltungVerlustExt_HausAnschlAnzahl");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_VerlBeiwStroemZusammenfrng
		/// <summary>
		/// The coefficient and the HaltungVerlustExt_VerwendeVBWStroemungsZF flag below are
		/// independent. Setting either one neither changes nor announces the other.
		/// </summary>
		public double HaltungVerlustExt_VerlBeiwStroemZusammenfrng
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_VerlBeiwStroemZusammenfrng;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_VerlBeiwStroemZusammenfrng != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_VerlBeiwStroemZusammenfrng");
					
					EvdaniaObjekt.HaltungVerlustExt_VerlBeiwStroemZusammenfrng = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_VerlBeiwStroemZusammenfrng));

					NotifyPropertyChangeFinished("HaltungVerlustExt_VerlBeiwStroemZusammenfrng");
				}
			}
		}
		#endregion
		#region HaltungVerlustExt_VerwendeVBWStroemungsZF
		/// <summary>
		/// A bool switch stored as is. Whether the coefficient above is used is not checked or
		/// enforced in this class.
		/// </summary>
		public bool HaltungVerlustExt_VerwendeVBWStroemungsZF
		{
			get
			{
				return EvdaniaObjekt.HaltungVerlustExt_VerwendeVBWStroemungsZF;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungVerlustExt_VerwendeVBWStroemungsZF != value)
				{
					NotifyPropertyChangeStarted("HaltungVerlustExt_VerwendeVBWStroemungsZF");
					
					EvdaniaObjekt.HaltungVerlustExt_VerwendeVBWStroemungsZF = value;

					OnPropertyChanged(nameof(HaltungVerlustExt_VerwendeVBWStroemungsZF));

					NotifyPropertyChangeFinished("HaltungVerlustExt_VerwendeVBWStroemungsZF");
				}
			}
		}
		#endregion
		#region HaltungLangzeitExt_Bebauungsklasse
		/// <summary>
		/// Enums are compared by underlying value, so a cast integer outside the declared members
		/// is accepted and stored too. Only this name is raised here; the dependent flag is
		/// refreshed by OnEntityPropertyChanged when the entity reports the change.
		/// </summary>
		public EBebauungsklasse HaltungLangzeitExt_Bebauungsklasse
		{
			get
			{
				return EvdaniaObjekt.HaltungLangzeitExt_Bebauungsklasse;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungLangzeitExt_Bebauungsklasse != value)
				{
					NotifyPropertyChangeStarted("HaltungLangzeitExt_Bebauungsklasse");
					
					EvdaniaObjekt.HaltungLangzeitExt_Bebauungsklasse = value;

					OnPropertyChanged(nameof(HaltungLangzeitExt_Bebauungsklasse));

					NotifyPropertyChangeFinished("HaltungLangzeitExt_Bebauungsklasse");
				}
			}
		}
		#endregion
		#region HaltungLangzeitExt_RegenspendeHaeufigkeit
		/// <summary>
		/// A nullable comparison: null to a number, or a number to null, counts as a change, while
		/// null to null does not.
		/// </summary>
		public double? HaltungLangzeitExt_RegenspendeHaeufigkeit
		{
			get
			{
				return EvdaniaObjekt.HaltungLangzeitExt_RegenspendeHaeufigkeit;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungLangzeitExt_RegenspendeHaeufigkeit != value)
				{
					NotifyPropertyChangeStarted("HaltungLangzeitExt_RegenspendeHaeufigkeit");
					
					EvdaniaObjekt.HaltungLangzeitExt_RegenspendeHaeufigkeit = value;

					OnPropertyChanged(nameof(HaltungLangzeitExt_RegenspendeHaeufigkeit));

					NotifyPropertyChangeFinished("HaltungLangzeitExt_RegenspendeHaeufigkeit");
				}
			}
		}
		#endregion
		#region HaltungLangzeitExt_HydrZustandsklasse
		/// <summary>
		/// A plain int with no range check in this class. Any different value is written and
		/// announced.
		/// </summary>
		public int HaltungLangzeitExt_HydrZustandsklasse
		{
			get
			{
				return EvdaniaObjekt.HaltungLangzeitExt_HydrZustandsklasse;
			}
			
			set
			{					
				if (EvdaniaObjekt.HaltungLangzeitExt_HydrZustandsklasse != value)
				{
					NotifyPropertyChangeStarted("HaltungLangzeitExt_HydrZustandsklasse");
					
					EvdaniaObjekt.HaltungLangzeitExt_HydrZustandsklasse = value;

					OnPropertyChanged(nameof(HaltungLangzeitExt_HydrZustandsklasse));

					NotifyPropertyChangeFinished("HaltungLangzeitExt_HydrZustandsklasse");
				}
			}
		}
		#endregion
		#region Laenge
		/// <summary>
		/// This is the member behind the base RohrLaenge override, so writes from either path share
		/// this one change check and one event name.
		/// </summary>
		public double Laenge
		{
			get
			{
				return EvdaniaObjekt.Laenge;
			}
			
			set
			{					
				if (EvdaniaObjekt.Laenge != value)
				{
					NotifyPropertyChangeStarted("Laenge");
					
					EvdaniaObjekt.Laenge = value;

					OnPropertyChanged(nameof(Laenge));

					NotifyPropertyChangeFinished("Laenge");
				}
			}
		}
		#endregion
		#region Rauigkeitsbeiwert
		/// <summary>
		/// A plain double pass-through, separate from Rauigkeitsansatz and the RauhigkeitAnzeige
		/// members. Changing it announces only Rauigkeitsbeiwert.
		/// </summary>
		public double Rauigkeitsbeiwert
		{
			get
			{
				return EvdaniaObjekt.Rauigkeitsbeiwert;
			}
			
			set
			{					
				if (EvdaniaObjekt.Rauigkeitsbeiwert != value)
				{
					NotifyPropertyChangeStarted("Rauigkeitsbeiwert");
					
					EvdaniaObjekt.Rauigkeitsbeiwert = value;

					OnPropertyChanged(nameof(Rauigkeitsbeiwert));

					NotifyPropertyChangeFinished("Rauigkeitsbeiwert");
				}
			}
		}
		#endregion
		#region MaximalerDurchfluss
		/// <summary>
		/// Nullable, so clearing the value to null counts as a change whenever a number was stored.
		/// </summary>
		public double? MaximalerDurchfluss
		{
			get
			{
				return EvdaniaObjekt.MaximalerDurchfluss;
			}
			
			set
			{					
				if (EvdaniaObjekt.MaximalerDurchfluss != value)
				{
					NotifyPropertyChangeStarted("MaximalerDurchfluss");
					
					EvdaniaObjekt.MaximalerDurchfluss = value;

					OnPropertyChanged(nameof(MaximalerDurchfluss));

					NotifyPropertyChangeFinished("MaximalerDurchfluss");
				}
			}
		}
		#endregion
		#region Eintrittsverlust
		/// <summary>
		/// The entry, exit and wall-friction losses are three separate nullable pass-throughs. Each
		/// may be null on its own, and each raises only its own name.
		/// </summary>
		public double? Eintrittsverlust
		{
			get
			{
				return EvdaniaObjekt.Eintrittsverlust;
			}
			
			set
			{					
				if (EvdaniaObjekt.Eintrittsverlust != value)
				{
					NotifyPropertyChangeStarted("Eintrittsverlust");
					
					EvdaniaObjekt.Eintrittsverlust = value;

					OnPropertyChanged(nameof(Eintrittsverlust));

					NotifyPropertyChangeFinished("Eintrittsverlust");
				}
			}
		}
		#endregion
		#region Austrittsverlust
		public double? Austrittsverlust
		{
			get
			{
				return EvdaniaObjekt.Austrittsverlust;
			}
			
			set
			{					
				if (EvdaniaObjekt.Austrittsverlust != value)
				{
					NotifyPropertyChangeStarted("Austrittsverlust");
					
					EvdaniaObjekt.Austrittsverlust = value;

					OnPropertyChanged(nameof(Austrittsverlust));

					NotifyPropertyChangeFinished("Austrittsverlust");
				}
			}
		}
		#endregion
		#region Wandreibungsverlust
		public double? Wandreibungsverlust
		{
			get
			{
				return EvdaniaObjekt.Wandreibungsverlust;
			}
			
			set
			{					
				if (EvdaniaObjekt.Wandreibungsverlust != value)
				{
					NotifyPropertyChangeStarted("Wandreibungsverlust");
					
					EvdaniaObjekt.Wandreibungsverlust = value;

					OnPropertyChanged(nameof(Wandreibungsverlust));

					NotifyPropertyChangeFinished("Wandreibungsverlust");
				}
			}
		}
		#endregion
		#region Rueckschlagklappe
		/// <summary>
		/// A bool flag. Only a real flip reaches the entity and raises events.
		/// </summary>
		public bool Rueckschlagklappe
		{
			get
			{
				return EvdaniaObjekt.Rueckschlagklappe;
			}
			
			set
			{					
				if (EvdaniaObjekt.Rueckschlagklappe != value)
				{
					NotifyPropertyChangeStarted("Rueckschlagklappe");
					
					EvdaniaObjekt.Rueckschlagklappe = value;

					OnPropertyChanged(nameof(Rueckschlagklappe));

					NotifyPropertyChangeFinished("Rueckschlagklappe");
				}
			}
		}
		#endregion
		#region KonstanterZufluss
		/// <summary>
		/// Writable constant inflow. The read-only KonstanterZuflussLiter and
		/// KonstanterZuflussGesamtLiter members get no change event from this setter.
		/// </summary>
		public double KonstanterZufluss
		{
			get
			{
				return EvdaniaObjekt.KonstanterZufluss;
			}
			
			set
			{					
				if (EvdaniaObjekt.KonstanterZufluss != value)
				{
					NotifyPropertyChangeStarted("KonstanterZufluss");
					
					EvdaniaObjekt.KonstanterZufluss = value;

					OnPropertyChanged(nameof(KonstanterZufluss));

					NotifyPropertyChangeFinished("KonstanterZufluss");
				}
			}
		}
		#endregion
		#region KonstanterZuflussTezg
		/// <summary>
		/// Separate from KonstanterZufluss. Neither setter announces the other or the derived litre
		/// totals.
		/// </summary>
		public double KonstanterZuflussTezg
		{
			get
			{
				return EvdaniaObjekt.KonstanterZuflussTezg;
			}
			
			set
			{					
				if (EvdaniaObjekt.KonstanterZuflussTezg != value)
				{
					NotifyPropertyChangeStarted("KonstanterZuflussTezg");
					
					EvdaniaObjekt.KonstanterZuflussTezg = value;

					OnPropertyChanged(nameof(KonstanterZuflussTezg));

					NotifyPropertyChangeFinished("KonstanterZuflussTezg");
				}
			}
		}
		#endregion
		#region Anzahl
		/// <summary>
		/// int? lets the count be cleared. A move from a number to null, or back, is written and
		/// announced.
		/// </summary>
		public int? Anzahl
		{
			get
			{
				return EvdaniaObjekt.Anzahl;
			}
			
			set
			{					
				if (EvdaniaObjekt.Anzahl != value)
				{
					NotifyPropertyChangeStarted("Anzahl");
					
					EvdaniaObjekt.Anzahl = value;

					OnPropertyChanged(nameof(Anzahl));

					NotifyPropertyChangeFinished("Anzahl");
				}
			}
		}
		#endregion
		#region Oberflaechenzufluss
		/// <summary>
		/// Writable, separate from OberflaechenzuflussMax and OberflaechenzuflussGesamt, which get
		/// no event when this changes.
		/// </summary>
		public double Oberflaechenzufluss
		{
			get
			{
				return EvdaniaObjekt.Oberflaechenzufluss;
			}
			
			set
			{					
				if (EvdaniaObjekt.Oberflaechenzufluss != value)
				{
					NotifyPropertyChangeStarted("Oberflaechenzufluss");
					
					EvdaniaObjekt.Oberflaechenzufluss = value;

					OnPropertyChanged(nameof(Oberflaechenzufluss));

					NotifyPropertyChangeFinished("Oberflaechenzufluss");
				}
			}
		}
		#endregion
		#region HatFlaeche
		/// <summary>
		/// Read-only view of the entity. Nothing in this class raises a change event for
		/// HatFlaeche, so a bound control refreshes only when some event names it.
		/// </summary>
		public bool HatFlaeche
		{
			get
			{
				return EvdaniaObjekt.HatFlaeche;
			}
			
		}
		#endregion
		#region OberflaechenzuflussMax
		public double OberflaechenzuflussMax
		{
			get
			{
				return EvdaniaObjekt.OberflaechenzuflussMax;
			}
			
			set
			{					
				if (EvdaniaObjekt.OberflaechenzuflussMax != value)
				{
					NotifyPropertyChangeStarted("OberflaechenzuflussMax");
					
					EvdaniaObjekt.OberflaechenzuflussMax = value;

					OnPropertyChanged(nameof(OberflaechenzuflussMax));

					NotifyPropertyChangeFinished("OberflaechenzuflussMax");
				}
			}
		}
		#endregion
		#region Rauigkeitsansatz
		/// <summary>
		/// Also written by SetRauigkeitsansatz, so both paths share this change check and the same
		/// started/changed/finished sequence.
		/// </summary>
		public bool Rauigkeitsansatz
		{
			get
			{
				return EvdaniaObjekt.Rauigkeitsansatz;
			}
			
			set
			{					
				if (EvdaniaObjekt.Rauigkeitsansatz != value)
				{
					NotifyPropertyChangeStarted("Rauigkeitsansatz");
					
					EvdaniaObjekt.Rauigkeitsansatz = value;

					OnPropertyChanged(nameof(Rauigkeitsansatz));

					NotifyPropertyChangeFinished("Rauigkeitsansatz");
				}
			}
		}
		#endregion
		#region FrachtListe
		/// <summary>
		/// List&lt;T&gt; has no == overload, so the check compares references. Assigning a
		/// different list with the same items counts as a change. Adding to or removing from the
		/// current list raises nothing, because this setter is never called.
		/// </summary>
		public List<FrachtAbflussOberflaecheDO> FrachtListe
		{
			get
			{
				return EvdaniaObjekt.FrachtListe;
			}
			
			set
			{					
				if (EvdaniaObjekt.FrachtListe != value)
				{
					NotifyPropertyChangeStarted("FrachtListe");
					
					EvdaniaObjekt.FrachtListe = value;

					OnPropertyChanged(nameof(FrachtListe));

					NotifyPropertyChangeFinished("FrachtListe");
				}
			}
		}
		#endregion
		#region GeschwindigkeitVollfuellung
		/// <summary>
		/// Nullable. A clear to null is written and announced like any numeric change.
		/// </summary>
		public double? GeschwindigkeitVollfuellung
		{
			get
			{
				return EvdaniaObjekt.GeschwindigkeitVollfuellung;
			}
			
			set
			{					
				if (EvdaniaObjekt.GeschwindigkeitVollfuellung != value)
				{
					NotifyPropertyChangeStarted("GeschwindigkeitVollfuellung");
					
					EvdaniaObjekt.GeschwindigkeitVollfuellung = value;

					OnPropertyChanged(nameof(GeschwindigkeitVollfuellung));

					NotifyPropertyChangeFinished("GeschwindigkeitVollfuellung");
				}
			}
		}
		#endregion
		#region DurchflussVollfuellung
		public double? DurchflussVollfuellung
		{
			get
			{
				return EvdaniaObjekt.DurchflussVollfuellung;
			}
			
			set
			{					
				if (EvdaniaObjekt.DurchflussVollfuellung != value)
				{
					NotifyPropertyChangeStarted("DurchflussVollfuellung");
					
					EvdaniaObjekt.DurchflussVollfuellung = value;

					OnPropertyChanged(nameof(DurchflussVollfuellung));

					NotifyPropertyChangeFinished("DurchflussVollfuellung");
				}
			}
		}
		#endregion
		#region Querschnitt
		/// <summary>
		/// Nullable. Separate from the Geometrie members and from HydraulischerRadius, which get no
		/// event from this setter.
		/// </summary>
		public double? Querschnitt
		{
			get
			{
				return EvdaniaObjekt.Querschnitt;
			}
			
			set
			{					
				if (EvdaniaObjekt.Querschnitt != value)
				{
					NotifyPropertyChangeStarted("Querschnitt");
					
					EvdaniaObjekt.Querschnitt = value;

					OnPropertyChanged(nameof(Querschnitt));

					NotifyPropertyChangeFinished("Querschnitt");
				}
			}
		}
		#endregion
		#region Teileinzugsgebiet
		/// <summary>
		/// Strings are compared by content, ordinally. null and an empty string count as different,
		/// so switching between them is written and announced.
		/// </summary>
		public string Teileinzugsgebiet
		{
			get
			{
				return EvdaniaObjekt.Teileinzugsgebiet;
			}
			
			set
			{					
				if (EvdaniaObjekt.Teileinzugsgebiet != value)
				{
					NotifyPropertyChangeStarted("Teileinzugsgebiet");
					
					EvdaniaObjekt.Teileinzugsgebiet = value;

					OnPropertyChanged(nameof(Teileinzugsgebiet));

					NotifyPropertyChangeFinished("Teileinzugsgebiet");
				}
			}
		}
		#endregion
		#region TeileinzugsgebietRef
		/// <summary>
		/// The reference object is set separately from the Teileinzugsgebiet name, compared with
		/// its type's != operator. This class does not keep the two in step, and setting one raises
		/// no event for the other.
		/// </summary>
		public TeileinzugsgebietDO TeileinzugsgebietRef
		{
			get
			{
				return EvdaniaObjekt.TeileinzugsgebietRef;
			}
			
			set
			{					
				if (EvdaniaObjekt.TeileinzugsgebietRef != value)
				{
					NotifyPropertyChangeStarted("TeileinzugsgebietRef");
					
					EvdaniaObjekt.TeileinzugsgebietRef = value;

					OnPropertyChanged(nameof(TeileinzugsgebietRef));

					NotifyPropertyChangeFinished("TeileinzugsgebietRef");
				}
			}
		}
		#endregion
		#region Gefaelle
		/// <summary>
		/// Read-only, with no setter and no change event from this class, so it stays as first read
		/// unless an event for Gefaelle is raised.
		/// </summary>
		public double Gefaelle
		{
			get
			{
				return EvdaniaObjekt.Gefaelle;
			}
			
		}
		#endregion
		#region GeschwindigkeitTrocken
		public double GeschwindigkeitTrocken
		{
			get
			{
				return EvdaniaObjekt.GeschwindigkeitTrocken;
			}
			
			set
			{					
				if (EvdaniaObjekt.GeschwindigkeitTrocken != value)
				{
					NotifyPropertyChangeStarted("GeschwindigkeitTrocken");
					
					EvdaniaObjekt.GeschwindigkeitTrocken = value;

					OnPropertyChanged(nameof(GeschwindigkeitTrocken));

					NotifyPropertyChangeFinished("GeschwindigkeitTrocken");
				}
			}
		}
		#endregion
		#region Strasse
		/// <summary>
		/// The name string, separate from StrasseRef below. Updating one leaves the other as it
		/// was.
		/// </summary>
		public string Strasse
		{
			get
			{
				return EvdaniaObjekt.Strasse;
			}
			
			set
			{					
				if (EvdaniaObjekt.Strasse != value)
				{
					NotifyPropertyChangeStarted("Strasse");
					
					EvdaniaObjekt.Strasse = value;

					OnPropertyChanged(nameof(Strasse));

					NotifyPropertyChangeFinished("Strasse");
				}
			}
		}
		#endregion
		#region StrasseRef
		/// <summary>
		/// A reference pass-through, compared with StrasseDO's != operator. Setting it does not
		/// rewrite or announce the Strasse name.
		/// </summary>
		public StrasseDO StrasseRef
		{
			get
			{
				return EvdaniaObjekt.StrasseRef;
			}
			
			set
			{					
				if (EvdaniaObjekt.StrasseRef != value)
				{
					NotifyPropertyChangeStarted("StrasseRef");
					
					EvdaniaObjekt.StrasseRef = value;

					OnPropertyChanged(nameof(StrasseRef));

					NotifyPropertyChangeFinished("StrasseRef");
				}
			}
		}
		#endregion
		#region Gesamtflaeche
		/// <summary>
		/// A writable total, stored independently of BefestigteFlaeche and UnbefestigteFlaeche.
		/// Changing the parts raises no event for this member.
		/// </summary>
		public double Gesamtflaeche
		{
			get
			{
				return EvdaniaObjekt.Gesamtflaeche;
			}
			
			set
			{					
				if (EvdaniaObjekt.Gesamtflaeche != value)
				{
					NotifyPropertyChangeStarted("Gesamtflaeche");
					
					EvdaniaObjekt.Gesamtflaeche = value;

					OnPropertyChanged(nameof(Gesamtflaeche));

					NotifyPropertyChangeFinished("Gesamtflaeche");
				}
			}
		}
		#endregion
		#region OberflaechenzuflussGesamt
		public double OberflaechenzuflussGesamt
		{
			get
			{
				return EvdaniaObjekt.OberflaechenzuflussGesamt;
			}
			
			set
			{					
				if (EvdaniaObjekt.OberflaechenzuflussGesamt != value)
				{
					NotifyPropertyChangeStarted("OberflaechenzuflussGesamt");
					
					EvdaniaObjekt.OberflaechenzuflussGesamt = value;

					OnPropertyChanged(nameof(OberflaechenzuflussGesamt));

					NotifyPropertyChangeFinished("OberflaechenzuflussGesamt");
				}
			}
		}
		#endregion
		#region Kanalart
		/// <summary>
		/// An enum compared by underlying value. Values outside the declared members are stored
		/// like any other.
		/// </summary>
		public EKanalart Kanalart
		{
			get
			{
				return EvdaniaObjekt.Kanalart;
			}
			
			set
			{					
				if (EvdaniaObjekt.Kanalart != value)
				{
					NotifyPropertyChangeStarted("Kanalart");
					
					EvdaniaObjekt.Kanalart = value;

					OnPropertyChanged(nameof(Kanalart));

					NotifyPropertyChangeFinished("Kanalart");
				}
			}
		}
		#endregion
		#region BerechneteLaenge
		/// <summary>
		/// Read-only nullable value with no change event from this class. A bound field keeps its
		/// old display after Laenge changes unless something raises BerechneteLaenge.
		/// </summary>
		public double? BerechneteLaenge
		{
			get
			{
				return EvdaniaObjekt.BerechneteLaenge;
			}
			
		}
		#endregion
		#region ZeitmusterZufluss
		/// <summary>
		/// The pattern name, separate from ZeitmusterZuflussRef. Each write announces only the
		/// member written.
		/// </summary>
		public string ZeitmusterZufluss
		{
			get
			{
				return EvdaniaObjekt.ZeitmusterZufluss;
			}
			
			set
			{					
				if (EvdaniaObjekt.ZeitmusterZufluss != value)
				{
					NotifyPropertyChangeStarted("ZeitmusterZufluss");
					
					EvdaniaObjekt.ZeitmusterZufluss = value;

					OnPropertyChanged(nameof(ZeitmusterZufluss));

					NotifyPropertyChangeFinished("ZeitmusterZufluss");
				}
			}
		}
		#endregion
		#region ZeitmusterZuflussRef
		/// <summary>
		/// Compared with ZeitmusterDO's != operator. This setter does not update the
		/// ZeitmusterZufluss name.
		/// </summary>
		public ZeitmusterDO ZeitmusterZuflussRef
		{
			get
			{
				return EvdaniaObjekt.ZeitmusterZuflussRef;
			}
			
			set
			{					
				if (EvdaniaObjekt.ZeitmusterZuflussRef != value)
				{
					NotifyPropertyChangeStarted("ZeitmusterZuflussRef");
					
					EvdaniaObjekt.ZeitmusterZuflussRef = value;

					OnPropertyChanged(nameof(ZeitmusterZuflussRef));

					NotifyPropertyChangeFinished("ZeitmusterZuflussRef");
				}
			}
		}
		#endregion
		#region Abflussart
		/// <summary>
		/// An enum pass-through. Only a different underlying value reaches the entity.
		/// </summary>
		public EAbflussart Abflussart
		{
			get
			{
				return EvdaniaObjekt.Abflussart;
			}
			
			set
			{					
				if (EvdaniaObjekt.Abflussart != value)
				{
					NotifyPropertyChangeStarted("Abflussart");
					
					EvdaniaObjekt.Abflussart = value;

					OnPropertyChanged(nameof(Abflussart));

					NotifyPropertyChangeFinished("Abflussart");
				}
			}
		}
		#endregion
		#region Individualkonzept
		/// <summary>
		/// A bool flag with the usual flip-only write.
		/// </summary>
		public bool Individualkonzept
		{
			get
			{
				return EvdaniaObjekt.Individualkonzept;
			}
			
			set
			{					
				if (EvdaniaObjekt.Individualkonzept != value)
				{
					NotifyPropertyChangeStarted("Individualkonzept");
					
					EvdaniaObjekt.Individualkonzept = value;

					OnPropertyChanged(nameof(Individualkonzept));

					NotifyPropertyChangeFinished("Individualkonzept");
				}
			}
		}
		#endregion
		#region HydraulischerRadius
		/// <summary>
		/// Writable here even though it sits beside geometry members. A value set directly is
		/// stored as given, and no geometry member is announced.
		/// </summary>
		public double HydraulischerRadius
		{
			get
			{
				return EvdaniaObjekt.HydraulischerRadius;
			}
			
			set
			{					
				if (EvdaniaObjekt.HydraulischerRadius != value)
				{
					NotifyPropertyChangeStarted("HydraulischerRadius");
					
					EvdaniaObjekt.HydraulischerRadius = value;

					OnPropertyChanged(nameof(HydraulischerRadius));

					NotifyPropertyChangeFinished("HydraulischerRadius");
				}
			}
		}
		#endregion
		#region RauhigkeitAnzeige
		/// <summary>
		/// Three separate entity members carry roughness for display: this one, RauhigkeitAnzeigeMM
		/// and RauhigkeitAnzeigeM13S. Setting one raises no event for the other two here.
		/// </summary>
		public double RauhigkeitAnzeige
		{
			get
			{
				return EvdaniaObjekt.RauhigkeitAnzeige;
			}
			
			set
			{					
				if (EvdaniaObjekt.RauhigkeitAnzeige != value)
				{
					NotifyPropertyChangeStarted("RauhigkeitAnzeige");
					
					EvdaniaObjekt.RauhigkeitAnzeige = value;

					OnPropertyChanged(nameof(RauhigkeitAnzeige));

					NotifyPropertyChangeFinished("RauhigkeitAnzeige");
				}
			}
		}
		#endregion
		#region FaktorTauMin
		/// <summary>
		/// Read-only, with no change event from this class.
		/// </summary>
		public double FaktorTauMin
		{
			get
			{
				return EvdaniaObjekt.FaktorTauMin;
			}
			
		}
		#endregion
		#region Materialart
		/// <summary>
		/// The enum material type, separate from the Material string further down. Neither setter
		/// touches the other.
		/// </summary>
		public EMaterialart Materialart
		{
			get
			{
				return EvdaniaObjekt.Materialart;
			}
			
			set
			{					
				if (EvdaniaObjekt.Materialart != value)
				{
					NotifyPropertyChangeStarted("Materialart");
					
					EvdaniaObjekt.Materialart = value;

					OnPropertyChanged(nameof(Materialart));

					NotifyPropertyChangeFinished("Materialart");
				}
			}
		}
		#endregion
		#region Einzugsgebiet
		/// <summary>
		/// A plain double pass-through with no range check in this class.
		/// </summary>
		public double Einzugsgebiet
		{
			get
			{
				return EvdaniaObjekt.Einzugsgebiet;
			}
			
			set
			{					
				if (EvdaniaObjekt.Einzugsgebiet != value)
				{
					NotifyPropertyChangeStarted("Einzugsgebiet");
					
					EvdaniaObjekt.Einzugsgebiet = value;

					OnPropertyChanged(nameof(Einzugsgebiet));

					NotifyPropertyChangeFinished("Einzugsgebiet");
				}
			}
		}
		#endregion
		#region KonstanterZuflussLiter
		/// <summary>
		/// These three litre values are read-only and are never announced by this class, including
		/// when KonstanterZufluss or KonstanterZuflussTezg is set.
		/// </summary>
		public double KonstanterZuflussLiter
		{
			get
			{
				return EvdaniaObjekt.KonstanterZuflussLiter;
			}
			
		}
		#endregion
		#region KonstanterZuflussTezgLiter
		public double KonstanterZuflussTezgLiter
		{
			get
			{
				return EvdaniaObjekt.KonstanterZuflussTezgLiter;
			}
			
		}
		#endregion
		#region KonstanterZuflussGesamtLiter
		public double KonstanterZuflussGesamtLiter
		{
			get
			{
				return EvdaniaObjekt.KonstanterZuflussGesamtLiter;
			}
			
		}
		#endregion
		#region BefestigteFlaeche
		/// <summary>
		/// The paved and unpaved areas are set independently. Neither setter announces
		/// Gesamtflaeche.
		/// </summary>
		public double BefestigteFlaeche
		{
			get
			{
				return EvdaniaObjekt.BefestigteFlaeche;
			}
			
			set
			{					
				if (EvdaniaObjekt.BefestigteFlaeche != value)
				{
					NotifyPropertyChangeStarted("BefestigteFlaeche");
					
					EvdaniaObjekt.BefestigteFlaeche = value;

					OnPropertyChanged(nameof(BefestigteFlaeche));

					NotifyPropertyChangeFinished("BefestigteFlaeche");
				}
			}
		}
		#endregion
		#region UnbefestigteFlaeche
		public double UnbefestigteFlaeche
		{
			get
			{
				return EvdaniaObjekt.UnbefestigteFlaeche;
			}
			
			set
			{					
				if (EvdaniaObjekt.UnbefestigteFlaeche != value)
				{
					NotifyPropertyChangeStarted("UnbefestigteFlaeche");
					
					EvdaniaObjekt.UnbefestigteFlaeche = value;

					OnPropertyChanged(nameof(UnbefestigteFlaeche));

					NotifyPropertyChangeFinished("UnbefestigteFlaeche");
				}
			}
		}
		#endregion
		#region Transporthaltung
		/// <summary>
		/// A bool flag with the usual flip-only write.
		/// </summary>
		public bool Transporthaltung
		{
			get
			{
				return EvdaniaObjekt.Transporthaltung;
			}
			
			set
			{					
				if (EvdaniaObjekt.Transporthaltung != value)
				{
					NotifyPropertyChangeStarted("Transporthaltung");
					
					EvdaniaObjekt.Transporthaltung = value;

					OnPropertyChanged(nameof(Transporthaltung));

					NotifyPropertyChangeFinished("Transporthaltung");
				}
			}
		}
		#endregion
		#region HasGegengefaelle
		/// <summary>
		/// A read-only flag. This class raises no event when heights or length change, so a binding
		/// refreshes only when HasGegengefaelle is named in an event.
		/// </summary>
		public bool HasGegengefaelle
		{
			get
			{
				return EvdaniaObjekt.HasGegengefaelle;
			}
			
		}
		#endregion
		#region Regenschreiberzuordnung
		/// <summary>
		/// A read-only string. There is no setter, and this class raises no change event for it.
		/// </summary>
		public string Regenschreiberzuordnung
		{
			get
			{
				return EvdaniaObjekt.Regenschreiberzuordnung;
			}
			
		}
		#endregion
		#region Inliner
		/// <summary>
		/// A bool flag. Changing it announces only Inliner, not Wanddicke or the outer dimensions.
		/// </summary>
		public bool Inliner
		{
			get
			{
				return EvdaniaObjekt.Inliner;
			}
			
			set
			{					
				if (EvdaniaObjekt.Inliner != value)
				{
					NotifyPropertyChangeStarted("Inliner");
					
					EvdaniaObjekt.Inliner = value;

					OnPropertyChanged(nameof(Inliner));

					NotifyPropertyChangeFinished("Inliner");
				}
			}
		}
		#endregion
		#region Wanddicke
		/// <summary>
		/// Nullable wall thickness. Setting it raises no event for AussenmassBreite or
		/// AussenmassHoehe, which are read-only.
		/// </summary>
		public double? Wanddicke
		{
			get
			{
				return EvdaniaObjekt.Wanddicke;
			}
			
			set
			{					
				if (EvdaniaObjekt.Wanddicke != value)
				{
					NotifyPropertyChangeStarted("Wanddicke");
					
					EvdaniaObjekt.Wanddicke = value;

					OnPropertyChanged(nameof(Wanddicke));

					NotifyPropertyChangeFinished("Wanddicke");
				}
			}
		}
		#endregion
		#region AussenmassBreite
		/// <summary>
		/// The outer width and height are read-only nullable values with no change event from this
		/// class.
		/// </summary>
		public double? AussenmassBreite
		{
			get
			{
				return EvdaniaObjekt.AussenmassBreite;
			}
			
		}
		#endregion
		#region AussenmassHoehe
		public double? AussenmassHoehe
		{
			get
			{
				return EvdaniaObjekt.AussenmassHoehe;
			}
			
		}
		#endregion
		#region MittlereEinbautiefe
		/// <summary>
		/// Read-only and nullable, with no change event from this class.
		/// </summary>
		public double? MittlereEinbautiefe
		{
			get
			{
				return EvdaniaObjekt.MittlereEinbautiefe;
			}
			
		}
		#endregion
		#region WasserstandUntenTrocken
		/// <summary>
		/// The dry water levels at the lower and upper ends are separate nullable pass-throughs.
		/// null to null is no change.
		/// </summary>
		public double? WasserstandUntenTrocken
		{
			get
			{
				return EvdaniaObjekt.WasserstandUntenTrocken;
			}
			
			set
			{					
				if (EvdaniaObjekt.WasserstandUntenTrocken != value)
				{
					NotifyPropertyChangeStarted("WasserstandUntenTrocken");
					
					EvdaniaObjekt.WasserstandUntenTrocken = value;

					OnPropertyChanged(nameof(WasserstandUntenTrocken));

					NotifyPropertyChangeFinished("WasserstandUntenTrocken");
				}
			}
		}
		#endregion
		#region WasserstandObenTrocken
		public double? WasserstandObenTrocken
		{
			get
			{
				return EvdaniaObjekt.WasserstandObenTrocken;
			}
			
			set
			{					
				if (EvdaniaObjekt.WasserstandObenTrocken != value)
				{
					NotifyPropertyChangeStarted("WasserstandObenTrocken");
					
					EvdaniaObjekt.WasserstandObenTrocken = value;

					OnPropertyChanged(nameof(WasserstandObenTrocken));

					NotifyPropertyChangeFinished("WasserstandObenTrocken");
				}
			}
		}
		#endregion
		#region RauhigkeitAnzeigeMM
		/// <summary>
		/// Same value family as RauhigkeitAnzeige, kept as its own member. A write here announces
		/// only RauhigkeitAnzeigeMM.
		/// </summary>
		public double RauhigkeitAnzeigeMM
		{
			get
			{
				return EvdaniaObjekt.RauhigkeitAnzeigeMM;
			}
			
			set
			{					
				if (EvdaniaObjekt.RauhigkeitAnzeigeMM != value)
				{
					NotifyPropertyChangeStarted("RauhigkeitAnzeigeMM");
					
					EvdaniaObjekt.RauhigkeitAnzeigeMM = value;

					OnPropertyChanged(nameof(RauhigkeitAnzeigeMM));

					NotifyPropertyChangeFinished("RauhigkeitAnzeigeMM");
				}
			}
		}
		#endregion
		#region RauhigkeitAnzeigeM13S
		/// <summary>
		/// A third roughness member with its own name and its own event. It does not announce the
		/// other two.
		/// </summary>
		public double RauhigkeitAnzeigeM13S
		{
			get
			{
				return EvdaniaObjekt.RauhigkeitAnzeigeM13S;
			}
			
			set
			{					
				if (EvdaniaObjekt.RauhigkeitAnzeigeM13S != value)
				{
					NotifyPropertyChangeStarted("RauhigkeitAnzeigeM13S");
					
					EvdaniaObjekt.RauhigkeitAnzeigeM13S = value;

					OnPropertyChanged(nameof(RauhigkeitAnzeigeM13S));

					NotifyPropertyChangeFinished("RauhigkeitAnzeigeM13S");
				}
			}
		}
		#endregion
		#region Geometrie1MM
		/// <summary>
		/// The millimetre form of Geometrie1 is a separate member. Setting one does not raise an
		/// event for the other.
		/// </summary>
		public double Geometrie1MM
		{
			get
			{
				return EvdaniaObjekt.Geometrie1MM;
			}
			
			set
			{					
				if (EvdaniaObjekt.Geometrie1MM != value)
				{
					NotifyPropertyChangeStarted("Geometrie1MM");
					
					EvdaniaObjekt.Geometrie1MM = value;

					OnPropertyChanged(nameof(Geometrie1MM));

					NotifyPropertyChangeFinished("Geometrie1MM");
				}
			}
		}
		#endregion
		#region Geometrie2MM
		/// <summary>
		/// Nullable counterpart of Geometrie2 in millimetres, with its own change event only.
		/// </summary>
		public double? Geometrie2MM
		{
			get
			{
				return EvdaniaObjekt.Geometrie2MM;
			}
			
			set
			{					
				if (EvdaniaObjekt.Geometrie2MM != value)
				{
					NotifyPropertyChangeStarted("Geometrie2MM");
					
					EvdaniaObjekt.Geometrie2MM = value;

					OnPropertyChanged(nameof(Geometrie2MM));

					NotifyPropertyChangeFinished("Geometrie2MM");
				}
			}
		}
		#endregion
		#region Profiltyp
		/// <summary>
		/// An enum profile type. Changing it announces only Profiltyp, not the Geometrie members or
		/// Sonderprofilbezeichnung.
		/// </summary>
		public EProfiltyp Profiltyp
		{
			get
			{
				return EvdaniaObjekt.Profiltyp;
			}
			
			set
			{					
				if (EvdaniaObjekt.Profiltyp != value)
				{
					NotifyPropertyChangeStarted("Profiltyp");
					
					EvdaniaObjekt.Profiltyp = value;

					OnPropertyChanged(nameof(Profiltyp));

					NotifyPropertyChangeFinished("Profiltyp");
				}
			}
		}
		#endregion
		#region Sonderprofilbezeichnung
		/// <summary>
		/// The special-profile name string, separate from SonderprofilbezeichnungRef. Each setter
		/// writes only its own member.
		/// </summary>
		public string Sonderprofilbezeichnung
		{
			get
			{
				return EvdaniaObjekt.Sonderprofilbezeichnung;
			}
			
			set
			{					
				if (EvdaniaObjekt.Sonderprofilbezeichnung != value)
				{
					NotifyPropertyChangeStarted("Sonderprofilbezeichnung");
					
					EvdaniaObjekt.Sonderprofilbezeichnung = value;

					OnPropertyChanged(nameof(Sonderprofilbezeichnung));

					NotifyPropertyChangeFinished("Sonderprofilbezeichnung");
				}
			}
		}
		#endregion
		#region SonderprofilbezeichnungRef
		/// <summary>
		/// Compared with SonderprofilDO's != operator. This setter leaves the name string
		/// unchanged.
		/// </summary>
		public SonderprofilDO SonderprofilbezeichnungRef
		{
			get
			{
				return EvdaniaObjekt.SonderprofilbezeichnungRef;
			}
			
			set
			{					
				if (EvdaniaObjekt.SonderprofilbezeichnungRef != value)
				{
					NotifyPropertyChangeStarted("SonderprofilbezeichnungRef");
					
					EvdaniaObjekt.SonderprofilbezeichnungRef = value;

					OnPropertyChanged(nameof(SonderprofilbezeichnungRef));

					NotifyPropertyChangeFinished("SonderprofilbezeichnungRef");
				}
			}
		}
		#endregion
		#region Geometrie1
		/// <summary>
		/// A non-nullable double, while Geometrie2 to Geometrie4 are nullable. Only this first
		/// value cannot be cleared to null through the view model.
		/// </summary>
		public double Geometrie1
		{
			get
			{
				return EvdaniaObjekt.Geometrie1;
			}
			
			set
			{					
				if (EvdaniaObjekt.Geometrie1 != value)
				{
					NotifyPropertyChangeStarted("Geometrie1");
					
					EvdaniaObjekt.Geometrie1 = value;

					OnPropertyChanged(nameof(Geometrie1));

					NotifyPropertyChangeFinished("Geometrie1");
				}
			}
		}
		#endregion
		#region Geometrie2
		/// <summary>
		/// Nullable. A switch between null and a number counts as a change.
		/// </summary>
		public double? Geometrie2
		{
			get
			{
				return EvdaniaObjekt.Geometrie2;
			}
			
			set
			{					
				if (EvdaniaObjekt.Geometrie2 != value)
				{
					NotifyPropertyChangeStarted("Geometrie2");
					
					EvdaniaObjekt.Geometrie2 = value;

					OnPropertyChanged(nameof(Geometrie2));

					NotifyPropertyChangeFinished("Geometrie2");
				}
			}
		}
		#endregion
		#region Geometrie3
		public double? Geometrie3
		{
			get
			{
				return EvdaniaObjekt.Geometrie3;
			}
			
			set
			{					
				if (EvdaniaObjekt.Geometrie3 != value)
				{
					NotifyPropertyChangeStarted("Geometrie3");
					
					EvdaniaObjekt.Geometrie3 = value;

					OnPropertyChanged(nameof(Geometrie3));

					NotifyPropertyChangeFinished("Geometrie3");
				}
			}
		}
		#endregion
		#region Geometrie4
		public double? Geometrie4
		{
			get
			{
				return EvdaniaObjekt.Geometrie4;
			}
			
			set
			{					
				if (EvdaniaObjekt.Geometrie4 != value)
				{
					NotifyPropertyChangeStarted("Geometrie4");
					
					EvdaniaObjekt.Geometrie4 = value;

					OnPropertyChanged(nameof(Geometrie4));

					NotifyPropertyChangeFinished("Geometrie4");
				}
			}
		}
		#endregion
		#region SohlhoeheUnten
		/// <summary>
		/// The non-nullable counterpart of SohlhoeheUntenNullable. The base override
		/// RohrSohlhoeheUnten uses the nullable one, and each raises only its own name.
		/// </summary>
		public double SohlhoeheUnten
		{
			get
			{
				return EvdaniaObjekt.SohlhoeheUnten;
			}
			
			set
			{					
				if (EvdaniaObjekt.SohlhoeheUnten != value)
				{
					NotifyPropertyChangeStarted("SohlhoeheUnten");
					
					EvdaniaObjekt.SohlhoeheUnten = value;

					OnPropertyChanged(nameof(SohlhoeheUnten));

					NotifyPropertyChangeFinished("SohlhoeheUnten");
				}
			}
		}
		#endregion
		#region SohlhoeheOben
		/// <summary>
		/// A plain double top height. Writes through RohrSohlhoeheOben go to SohlhoeheObenNullable
		/// instead, so this name is not announced on that path.
		/// </summary>
		public double SohlhoeheOben
		{
			get
			{
				return EvdaniaObjekt.SohlhoeheOben;
			}
			
			set
			{					
				if (EvdaniaObjekt.SohlhoeheOben != value)
				{
					NotifyPropertyChangeStarted("SohlhoeheOben");
					
					EvdaniaObjekt.SohlhoeheOben = value;

					OnPropertyChanged(nameof(SohlhoeheOben));

					NotifyPropertyChangeFinished("SohlhoeheOben");
				}
			}
		}
		#endregion
		#region SohlhoeheObenNullable
		/// <summary>
		/// The member behind RohrSohlhoeheOben. The nullable comparison treats null to null as no
		/// change.
		/// </summary>
		public double? SohlhoeheObenNullable
		{
			get
			{
				return EvdaniaObjekt.SohlhoeheObenNullable;
			}
			
			set
			{					
				if (EvdaniaObjekt.SohlhoeheObenNullable != value)
				{
					NotifyPropertyChangeStarted("SohlhoeheObenNullable");
					
					EvdaniaObjekt.SohlhoeheObenNullable = value;

					OnPropertyChanged(nameof(SohlhoeheObenNullable));

					NotifyPropertyChangeFinished("SohlhoeheObenNullable");
				}
			}
		}
		#endregion
		#region SohlhoeheUntenNullable
		/// <summary>
		/// The member behind RohrSohlhoeheUnten. Clearing it to null is written and announced when
		/// a number was stored.
		/// </summary>
		public double? SohlhoeheUntenNullable
		{
			get
			{
				return EvdaniaObjekt.SohlhoeheUntenNullable;
			}
			
			set
			{					
				if (EvdaniaObjekt.SohlhoeheUntenNullable != value)
				{
					NotifyPropertyChangeStarted("SohlhoeheUntenNullable");
					
					EvdaniaObjekt.SohlhoeheUntenNullable = value;

					OnPropertyChanged(nameof(SohlhoeheUntenNullable));

					NotifyPropertyChangeFinished("SohlhoeheUntenNullable");
				}
			}
		}
		#endregion
		#region GipsObjectExt_Handle
		/// <summary>
		/// long? handle. Any different value, or a move to or from null, is written through.
		/// </summary>
		public long? GipsObjectExt_Handle
		{
			get
			{
				return EvdaniaObjekt.GipsObjectExt_Handle;
			}
			
			set
			{					
				if (EvdaniaObjekt.GipsObjectExt_Handle != value)
				{
					NotifyPropertyChangeStarted("GipsObjectExt_Handle");
					
					EvdaniaObjekt.GipsObjectExt_Handle = value;

					OnPropertyChanged(nameof(GipsObjectExt_Handle));

					NotifyPropertyChangeFinished("GipsObjectExt_Handle");
				}
			}
		}
		#endregion
		#region GipsObjectExt_Configuration
		/// <summary>
		/// A read-only string, not announced by GipsObjectExt_ConfigurationId or
		/// GipsObjectExt_ConfigurationObj changes in this class.
		/// </summary>
		public string GipsObjectExt_Configuration
		{
			get
			{
				return EvdaniaObjekt.GipsObjectExt_Configuration;
			}
			
		}
		#endregion
		#region GipsObjectExt_Redraw
		/// <summary>
		/// A bool flag with the usual flip-only write.
		/// </summary>
		public bool GipsObjectExt_Redraw
		{
			get
			{
				return EvdaniaObjekt.GipsObjectExt_Redraw;
			}
			
			set
			{					
				if (EvdaniaObjekt.GipsObjectExt_Redraw != value)
				{
					NotifyPropertyChangeStarted("GipsObjectExt_Redraw");
					
					EvdaniaObjekt.GipsObjectExt_Redraw = value;

					OnPropertyChanged(nameof(GipsObjectExt_Redraw));

					NotifyPropertyChangeFinished("GipsObjectExt_Redraw");
				}
			}
		}
		#endregion
		#region GipsObjectExt_ConfigurationId
		/// <summary>
		/// The id and the configuration object below are set independently. Changing one leaves the
		/// other as stored.
		/// </summary>
		public int? GipsObjectExt_ConfigurationId
		{
			get
			{
				return EvdaniaObjekt.GipsObjectExt_ConfigurationId;
			}
			
			set
			{					
				if (EvdaniaObjekt.GipsObjectExt_ConfigurationId != value)
				{
					NotifyPropertyChangeStarted("GipsObjectExt_ConfigurationId");
					
					EvdaniaObjekt.GipsObjectExt_ConfigurationId = value;

					OnPropertyChanged(nameof(GipsObjectExt_ConfigurationId));

					NotifyPropertyChangeFinished("GipsObjectExt_ConfigurationId");
				}
			}
		}
		#endregion
		#region GipsObjectExt_ConfigurationObj
		/// <summary>
		/// Compared with GipsObjectConfigurationDO's != operator. GipsObjectExt_ConfigurationId is
		/// not updated here.
		/// </summary>
		public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj
		{
			get
			{
				return EvdaniaObjekt.GipsObjectExt_ConfigurationObj;
			}
			
			set
			{					
				if (EvdaniaObjekt.GipsObjectExt_ConfigurationObj != value)
				{
					NotifyPropertyChangeStarted("GipsObjectExt_ConfigurationObj");
					
					EvdaniaObjekt.GipsObjectExt_ConfigurationObj = value;

					OnPropertyChanged(nameof(GipsObjectExt_ConfigurationObj));

					NotifyPropertyChangeFinished("GipsObjectExt_ConfigurationObj");
				}
			}
		}
		#endregion
		#region GipsObjectExt_ColorIndex
		/// <summary>
		/// short? compared after lifting, so any different value, or a move to or from null, is
		/// written. Separate from the ColorIndex member near the end.
		/// </summary>
		public short? GipsObjectExt_ColorIndex
		{
			get
			{
				return EvdaniaObjekt.GipsObjectExt_ColorIndex;
			}
			
			set
			{					
				if (EvdaniaObjekt.GipsObjectExt_ColorIndex != value)
				{
					NotifyPropertyChangeStarted("GipsObjectExt_ColorIndex");
					
					EvdaniaObjekt.GipsObjectExt_ColorIndex = value;

					OnPropertyChanged(nameof(GipsObjectExt_ColorIndex));

					NotifyPropertyChangeFinished("GipsObjectExt_ColorIndex");
				}
			}
		}
		#endregion
		#region GipsObjectExt_ZusatzInfo
		/// <summary>
		/// The bool ZusatzInfo and the string ZusatzInfo2 are unrelated members despite the shared
		/// name.
		/// </summary>
		public bool GipsObjectExt_ZusatzInfo
		{
			get
			{
				return EvdaniaObjekt.GipsObjectExt_ZusatzInfo;
			}
			
			set
			{					
				if (EvdaniaObjekt.GipsObjectExt_ZusatzInfo != value)
				{
					NotifyPropertyChangeStarted("GipsObjectExt_ZusatzInfo");
					
					EvdaniaObjekt.GipsObjectExt_ZusatzInfo = value;

					OnPropertyChanged(nameof(GipsObjectExt_ZusatzInfo));

					NotifyPropertyChangeFinished("GipsObjectExt_ZusatzInfo");
				}
			}
		}
		#endregion
		#region GipsObjectExt_ZusatzInfo2
		/// <summary>
		/// String content comparison, so null and an empty string count as different.
		/// </summary>
		public string GipsObjectExt_ZusatzInfo2
		{
			get
			{
				return EvdaniaObjekt.GipsObjectExt_ZusatzInfo2;
			}
			
			set
			{					
				if (EvdaniaObjekt.GipsObjectExt_ZusatzInfo2 != value)
				{
					NotifyPropertyChangeStarted("GipsObjectExt_ZusatzInfo2");
					
					EvdaniaObjekt.GipsObjectExt_ZusatzInfo2 = value;

					OnPropertyChanged(nameof(GipsObjectExt_ZusatzInfo2));

					NotifyPropertyChangeFinished("GipsObjectExt_ZusatzInfo2");
				}
			}
		}
		#endregion
		#region GipsObjectExt_LastHandle
		/// <summary>
		/// A separate long? from GipsObjectExt_Handle. Setting one does not touch the other.
		/// </summary>
		public long? GipsObjectExt_LastHandle
		{
			get
			{
				return EvdaniaObjekt.GipsObjectExt_LastHandle;
			}
			
			set
			{					
				if (EvdaniaObjekt.GipsObjectExt_LastHandle != value)
				{
					NotifyPropertyChangeStarted("GipsObjectExt_LastHandle");
					
					EvdaniaObjekt.GipsObjectExt_LastHandle = value;

					OnPropertyChanged(nameof(GipsObjectExt_LastHandle));

					NotifyPropertyChangeFinished("GipsObjectExt_LastHandle");
				}
			}
		}
		#endregion
		#region SchachtOben
		/// <summary>
		/// SetSchachtOben reaches this after confirmation, but the property is public, so a direct
		/// write, for example from a binding, does not pass through VerifyAssignmentByUser.
		/// </summary>
		public string SchachtOben
		{
			get
			{
				return EvdaniaObjekt.SchachtOben;
			}
			
			set
			{					
				if (EvdaniaObjekt.SchachtOben != value)
				{
					NotifyPropertyChangeStarted("SchachtOben");
					
					EvdaniaObjekt.SchachtOben = value;

					OnPropertyChanged(nameof(SchachtOben));

					NotifyPropertyChangeFinished("SchachtOben");
				}
			}
		}
		#endregion
		#region SchachtObenRef
		/// <summary>
		/// A reference pass-through for the upper node. SetSchachtOben does not assign it, and
		/// setting it does not change the SchachtOben string.
		/// </summary>
		public KnotenDO SchachtObenRef
		{
			get
			{
				return EvdaniaObjekt.SchachtObenRef;
			}
			
			set
			{					
				if (EvdaniaObjekt.SchachtObenRef != value)
				{
					NotifyPropertyChangeStarted("SchachtObenRef");
					
					EvdaniaObjekt.SchachtObenRef = value;

					OnPropertyChanged(nameof(SchachtObenRef));

					NotifyPropertyChangeFinished("SchachtObenRef");
				}
			}
		}
		#endregion
		#region SchachtUnten
		/// <summary>
		/// Also public, so a direct write skips the VerifyAssignmentByUser check that
		/// SetSchachtUnten performs.
		/// </summary>
		public string SchachtUnten
		{
			get
			{
				return EvdaniaObjekt.SchachtUnten;
			}
			
			set
			{					
				if (EvdaniaObjekt.SchachtUnten != value)
				{
					NotifyPropertyChangeStarted("SchachtUnten");
					
					EvdaniaObjekt.SchachtUnten = value;

					OnPropertyChanged(nameof(SchachtUnten));

					NotifyPropertyChangeFinished("SchachtUnten");
				}
			}
		}
		#endregion
		#region SchachtUntenRef
		/// <summary>
		/// The lower-node reference, independent of the SchachtUnten string in this class.
		/// </summary>
		public KnotenDO SchachtUntenRef
		{
			get
			{
				return EvdaniaObjekt.SchachtUntenRef;
			}
			
			set
			{					
				if (EvdaniaObjekt.SchachtUntenRef != value)
				{
					NotifyPropertyChangeStarted("SchachtUntenRef");
					
					EvdaniaObjekt.SchachtUntenRef = value;

					OnPropertyChanged(nameof(SchachtUntenRef));

					NotifyPropertyChangeFinished("SchachtUntenRef");
				}
			}
		}
		#endregion
		#region Anfangsdurchfluss
		/// <summary>
		/// Nullable initial flow. null to null is no change, while any switch involving a number is
		/// written.
		/// </summary>
		public double? Anfangsdurchfluss
		{
			get
			{
				return EvdaniaObjekt.Anfangsdurchfluss;
			}
			
			set
			{					
				if (EvdaniaObjekt.Anfangsdurchfluss != value)
				{
					NotifyPropertyChangeStarted("Anfangsdurchfluss");
					
					EvdaniaObjekt.Anfangsdurchfluss = value;

					OnPropertyChanged(nameof(Anfangsdurchfluss));

					NotifyPropertyChangeFinished("Anfangsdurchfluss");
				}
			}
		}
		#endregion
		#region DurchflussTrocken
		/// <summary>
		/// A plain double, separate from GeschwindigkeitTrocken and the dry water levels, which get
		/// no event when it changes.
		/// </summary>
		public double DurchflussTrocken
		{
			get
			{
				return EvdaniaObjekt.DurchflussTrocken;
			}
			
			set
			{					
				if (EvdaniaObjekt.DurchflussTrocken != value)
				{
					NotifyPropertyChangeStarted("DurchflussTrocken");
					
					EvdaniaObjekt.DurchflussTrocken = value;

					OnPropertyChanged(nameof(DurchflussTrocken));

					NotifyPropertyChangeFinished("DurchflussTrocken");
				}
			}
		}
		#endregion
		#region Anfangswasserstand
		/// <summary>
		/// The initial water level, state and volume are three independent doubles. Setting one
		/// does not recompute or announce the others here.
		/// </summary>
		public double Anfangswasserstand
		{
			get
			{
				return EvdaniaObjekt.Anfangswasserstand;
			}
			
			set
			{					
				if (EvdaniaObjekt.Anfangswasserstand != value)
				{
					NotifyPropertyChangeStarted("Anfangswasserstand");
					
					EvdaniaObjekt.Anfangswasserstand = value;

					OnPropertyChanged(nameof(Anfangswasserstand));

					NotifyPropertyChangeFinished("Anfangswasserstand");
				}
			}
		}
		#endregion
		#region Anfangszustand
		public double Anfangszustand
		{
			get
			{
				return EvdaniaObjekt.Anfangszustand;
			}
			
			set
			{					
				if (EvdaniaObjekt.Anfangszustand != value)
				{
					NotifyPropertyChangeStarted("Anfangszustand");
					
					EvdaniaObjekt.Anfangszustand = value;

					OnPropertyChanged(nameof(Anfangszustand));

					NotifyPropertyChangeFinished("Anfangszustand");
				}
			}
		}
		#endregion
		#region Anfangsvolumen
		public double Anfangsvolumen
		{
			get
			{
				return EvdaniaObjekt.Anfangsvolumen;
			}
			
			set
			{					
				if (EvdaniaObjekt.Anfangsvolumen != value)
				{
					NotifyPropertyChangeStarted("Anfangsvolumen");
					
					EvdaniaObjekt.Anfangsvolumen = value;

					OnPropertyChanged(nameof(Anfangsvolumen));

					NotifyPropertyChangeFinished("Anfangsvolumen");
				}
			}
		}
		#endregion
		#region Ereignisbilanzierung
		/// <summary>
		/// A bool flag. This class does not enable or disable the threshold members below when it
		/// changes.
		/// </summary>
		public bool Ereignisbilanzierung
		{
			get
			{
				return EvdaniaObjekt.Ereignisbilanzierung;
			}
			
			set
			{					
				if (EvdaniaObjekt.Ereignisbilanzierung != value)
				{
					NotifyPropertyChangeStarted("Ereignisbilanzierung");
					
					EvdaniaObjekt.Ereignisbilanzierung = value;

					OnPropertyChanged(nameof(Ereignisbilanzierung));

					NotifyPropertyChangeFinished("Ereignisbilanzierung");
				}
			}
		}
		#endregion
		#region EreignisGrenzwertEnde
		/// <summary>
		/// The start and end thresholds are stored as given. This class enforces no ordering
		/// between them.
		/// </summary>
		public double EreignisGrenzwertEnde
		{
			get
			{
				return EvdaniaObjekt.EreignisGrenzwertEnde;
			}
			
			set
			{					
				if (EvdaniaObjekt.EreignisGrenzwertEnde != value)
				{
					NotifyPropertyChangeStarted("EreignisGrenzwertEnde");
					
					EvdaniaObjekt.EreignisGrenzwertEnde = value;

					OnPropertyChanged(nameof(EreignisGrenzwertEnde));

					NotifyPropertyChangeFinished("EreignisGrenzwertEnde");
				}
			}
		}
		#endregion
		#region EreignisGrenzwertAnfang
		public double EreignisGrenzwertAnfang
		{
			get
			{
				return EvdaniaObjekt.EreignisGrenzwertAnfang;
			}
			
			set
			{					
				if (EvdaniaObjekt.EreignisGrenzwertAnfang != value)
				{
					NotifyPropertyChangeStarted("EreignisGrenzwertAnfang");
					
					EvdaniaObjekt.EreignisGrenzwertAnfang = value;

					OnPropertyChanged(nameof(EreignisGrenzwertAnfang));

					NotifyPropertyChangeFinished("EreignisGrenzwertAnfang");
				}
			}
		}
		#endregion
		#region EreignisTrenndauer
		/// <summary>
		/// A plain double with no range check in this class.
		/// </summary>
		public double EreignisTrenndauer
		{
			get
			{
				return EvdaniaObjekt.EreignisTrenndauer;
			}
			
			set
			{					
				if (EvdaniaObjekt.EreignisTrenndauer != value)
				{
					NotifyPropertyChangeStarted("EreignisTrenndauer");
					
					EvdaniaObjekt.EreignisTrenndauer = value;

					OnPropertyChanged(nameof(EreignisTrenndauer));

					NotifyPropertyChangeFinished("EreignisTrenndauer");
				}
			}
		}
		#endregion
		#region Material
		/// <summary>
		/// The free-text material, separate from the Materialart enum. Writing one leaves the other
		/// as stored.
		/// </summary>
		public string Material
		{
			get
			{
				return EvdaniaObjekt.Material;
			}
			
			set
			{					
				if (EvdaniaObjekt.Material != value)
				{
					NotifyPropertyChangeStarted("Material");
					
					EvdaniaObjekt.Material = value;

					OnPropertyChanged(nameof(Material));

					NotifyPropertyChangeFinished("Material");
				}
			}
		}
		#endregion
		#region EreignisIndividuell
		/// <summary>
		/// A bool flag with the usual flip-only write.
		/// </summary>
		public bool EreignisIndividuell
		{
			get
			{
				return EvdaniaObjekt.EreignisIndividuell;
			}
			
			set
			{					
				if (EvdaniaObjekt.EreignisIndividuell != value)
				{
					NotifyPropertyChangeStarted("EreignisIndividuell");
					
					EvdaniaObjekt.EreignisIndividuell = value;

					OnPropertyChanged(nameof(EreignisIndividuell));

					NotifyPropertyChangeFinished("EreignisIndividuell");
				}
			}
		}
		#endregion
		#region Zusatztext1
		/// <summary>
		/// The two additional texts are independent strings compared by content. null and ""
		/// differ.
		/// </summary>
		public string Zusatztext1
		{
			get
			{
				return EvdaniaObjekt.Zusatztext1;
			}
			
			set
			{					
				if (EvdaniaObjekt.Zusatztext1 != value)
				{
					NotifyPropertyChangeStarted("Zusatztext1");
					
					EvdaniaObjekt.Zusatztext1 = value;

					OnPropertyChanged(nameof(Zusatztext1));

					NotifyPropertyChangeFinished("Zusatztext1");
				}
			}
		}
		#endregion
		#region Zusatztext2
		public string Zusatztext2
		{
			get
			{
				return EvdaniaObjekt.Zusatztext2;
			}
			
			set
			{					
				if (EvdaniaObjekt.Zusatztext2 != value)
				{
					NotifyPropertyChangeStarted("Zusatztext2");
					
					EvdaniaObjekt.Zusatztext2 = value;

					OnPropertyChanged(nameof(Zusatztext2));

					NotifyPropertyChangeFinished("Zusatztext2");
				}
			}
		}
		#endregion
		#region Geometry
		/// <summary>
		/// Compared with LineString's != operator before writing. The instance is passed to the
		/// entity as given, with no copy made in this class.
		/// </summary>
		public LineString Geometry
		{
			get
			{
				return EvdaniaObjekt.Geometry;
			}
			
			set
			{					
				if (EvdaniaObjekt.Geometry != value)
				{
					NotifyPropertyChangeStarted("Geometry");
					
					EvdaniaObjekt.Geometry = value;

					OnPropertyChanged(nameof(Geometry));

					NotifyPropertyChangeFinished("Geometry");
				}
			}
		}
		#endregion
		#region HasMessdaten
		/// <summary>
		/// HasMessdaten and IstKnoten are read-only flags. Nothing in this class raises a change
		/// event for either.
		/// </summary>
		public bool HasMessdaten
		{
			get
			{
				return EvdaniaObjekt.HasMessdaten;
			}
			
		}
		#endregion
		#region IstKnoten
		public bool IstKnoten
		{
			get
			{
				return EvdaniaObjekt.IstKnoten;
			}
			
		}
		#endregion
		#region Planungsstatus
		/// <summary>
		/// An enum compared by underlying value. Only a different value is written and announced.
		/// </summary>
		public EPlanungsstatus Planungsstatus
		{
			get
			{
				return EvdaniaObjekt.Planungsstatus;
			}
			
			set
			{					
				if (EvdaniaObjekt.Planungsstatus != value)
				{
					NotifyPropertyChangeStarted("Planungsstatus");
					
					EvdaniaObjekt.Planungsstatus = value;

					OnPropertyChanged(nameof(Planungsstatus));

					NotifyPropertyChangeFinished("Planungsstatus");
				}
			}
		}
		#endregion
		#region Color
		/// <summary>
		/// int? colour value. Changing it announces only Color, not DisplayColor.
		/// </summary>
		public int? Color
		{
			get
			{
				return EvdaniaObjekt.Color;
			}
			
			set
			{					
				if (EvdaniaObjekt.Color != value)
				{
					NotifyPropertyChangeStarted("Color");
					
					EvdaniaObjekt.Color = value;

					OnPropertyChanged(nameof(Color));

					NotifyPropertyChangeFinished("Color");
				}
			}
		}
		#endregion
		#region DisplayColor
		/// <summary>
		/// A read-only System.Drawing.Color? from the entity. The Color and ColorIndex setters here
		/// raise no event for it.
		/// </summary>
		public Color? DisplayColor
		{
			get
			{
				return EvdaniaObjekt.DisplayColor;
			}
			
		}
		#endregion
		#region ColorIndex
		/// <summary>
		/// short? colour index, separate from GipsObjectExt_ColorIndex. Each setter announces only
		/// its own name.
		/// </summary>
		public short? ColorIndex
		{
			get
			{
				return EvdaniaObjekt.ColorIndex;
			}
			
			set
			{					
				if (EvdaniaObjekt.ColorIndex != value)
				{
					NotifyPropertyChangeStarted("ColorIndex");
					
					EvdaniaObjekt.ColorIndex = value;

					OnPropertyChanged(nameof(ColorIndex));

					NotifyPropertyChangeFinished("ColorIndex");
				}
			}
		}
		#endregion
		#region Visible
		/// <summary>
		/// A bool flag with the usual flip-only write.
		/// </summary>
		public bool Visible
		{
			get
			{
				return EvdaniaObjekt.Visible;
			}
			
			set
			{					
				if (EvdaniaObjekt.Visible != value)
				{
					NotifyPropertyChangeStarted("Visible");
					
					EvdaniaObjekt.Visible = value;

					OnPropertyChanged(nameof(Visible));

					NotifyPropertyChangeFinished("Visible");
				}
			}
		}
		#endregion
		#region ColorLayerName
		/// <summary>
		/// String content comparison. Switching between null and an empty layer name counts as a
		/// change.
		/// </summary>
		public string ColorLayerName
		{
			get
			{
				return EvdaniaObjekt.ColorLayerName;
			}
			
			set
			{					
				if (EvdaniaObjekt.ColorLayerName != value)
				{
					NotifyPropertyChangeStarted("ColorLayerName");
					
					EvdaniaObjekt.ColorLayerName = value;

					OnPropertyChanged(nameof(ColorLayerName));

					NotifyPropertyChangeFinished("ColorLayerName");
				}
			}
		}
		#endregion
		#region LastModified
		/// <summary>
		/// DateTime equality compares ticks only. Assigning the same instant with a different
		/// DateTimeKind is treated as no change, and the stored Kind stays as it was.
		/// </summary>
		public DateTime LastModified
		{
			get
			{
				return EvdaniaObjekt.LastModified;
			}
			
			set
			{					
				if (EvdaniaObjekt.LastModified != value)
				{
					NotifyPropertyChangeStarted("LastModified");
					
					EvdaniaObjekt.LastModified = value;

					OnPropertyChanged(nameof(LastModified));

					NotifyPropertyChangeFinished("LastModified");
				}
			}
		}
		#endregion
		#region StateModelDB
		/// <summary>
		/// The record state is read-only here and gets no change event from this class.
		/// </summary>
		public BaseEntity.ERecordState StateModelDB
		{
			get
			{
				return EvdaniaObjekt.StateModelDB;
			}
			
		}
		#endregion
		#region Objektart
		/// <summary>
		/// A read-only string, with no setter and no change event here.
		/// </summary>
		public string Objektart
		{
			get
			{
				return EvdaniaObjekt.Objektart;
			}
			
		}
		#endregion
		#region PendingChange
		/// <summary>
		/// Stored on the entity like the data fields, with the same equality check and the same
		/// started/changed/finished sequence around the write.
		/// </summary>
		public AcceptPendingChangeHandler PendingChange
		{
			get
			{
				return EvdaniaObjekt.PendingChange;
			}
			
			set
			{					
				if (EvdaniaObjekt.PendingChange != value)
				{
					NotifyPropertyChangeStarted("PendingChange");
					
					EvdaniaObjekt.PendingChange = value;

					OnPropertyChanged(nameof(PendingChange));

					NotifyPropertyChangeFinished("PendingChange");
				}
			}
		}
		#endregion
		#endregion
    }
    #endregion
}
