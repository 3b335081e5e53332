/*
 * Holds one row of per-node maximum and balance results bound for the LAU_MAX_S result table, and
 * writes that row through ADO.NET commands. Each property setter stores a value only when it
 * differs from the current one, then marks the entity modified and raises three change
 * notifications in a fixed order. A caller passes a DbCommand to the public ExecuteDbCommand. A
 * DELETE is handled there directly. Any other command text goes through the generic
 * ExecuteDbCommand to ExecuteDbCommandResult, which copies every property into a named parameter
 * and runs the command. INSERT and DELETE also raise or lower the base row count kept for
 * LAU_MAX_S.
 */
using Evdania.Extran.Database;
using Evdania.Business.Framework;


namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Maximalwerte für einen Knoten
	/// </summary>
	[System.Serializable]
	[System.ComponentModel.Description("Maximalwerte für einen Knoten")]
	[ResultOutput("LAU_MAX_S", true)]
	public class KnotenMax :  DatabaseEntity
	{
		#region Variablen
			/// <summary>
			/// Backing fields, one per property below. The nullable doubles let a missing result
			/// stay null instead of reading as 0. Sohlhoehe and the three DateTime fields cannot be
			/// null, so until they are set they hold 0.0 and DateTime.MinValue. Those defaults are
			/// what ExecuteDbCommandResult writes for them.
			/// </summary>
			protected string m_Knoten;
			protected double? m_Wasserstand;
			protected double? m_Ueberstauvolumen;
			protected double? m_UeberstauvolumenAmEnde;
			protected double? m_Einstaudauer;
			protected double? m_Ueberstaudauer;
			protected System.DateTime m_ZeitpunktWasserstand;
			protected double m_Sohlhoehe;
			protected double? m_AnzahlZeitkritisch;
			protected double? m_Durchfluss;
			protected System.DateTime m_ZeitpunktUeberstauvolumen;
			protected System.DateTime m_ZeitpunktDurchfluss;
			protected double? m_RisoBilanzIn;
			protected double? m_RisoBilanzOut;
			protected double? m_SummeZufluss;
			protected double? m_SummeAbfluss;
			protected double? m_Volumenfehler;
			protected double? m_RisoBilanzOutNetMin;
			protected double? m_RisoBilanzOutNetMax;
			protected double? m_RisoBilanzInDirekt;
			protected double? m_RisoBilanzOutDirekt;
			protected string m_Quelle;
			protected string m_QuelleUe;
			protected double? m_MaxVolumen;
		#endregion Variablen

		/// <summary>
		/// No help topic is tied to this entity; the override returns 0 whatever the field values
		/// are.
		/// </summary>
		public override int GetHelpId()
		{
			return 0;
		}

		/// <summary>
		/// The output width and the metadata cLength are both 30; widening the node name means
		/// changing both attributes, or they disagree.
		/// </summary>
		[ResultOutput(30)]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_Knoten", cLength:30, cAllowNull:false, cDisplay:true)]
		public string Knoten
		{
			get
			{
				return this.m_Knoten;
			}
			set
			{
				// Every setter in this class follows this pattern. The != test alone decides
				// whether anything happens, so assigning the current value again marks nothing
				// modified and raises no notification. For strings the test compares contents
				// ordinally: a different string instance with the same text is not a change, while
				// null and the empty string count as different.
				bool ValueHasChanged = false;
				if (value != this.m_Knoten)
				{
					// SetModified and the assignment both run before any notification is raised,
					// so no notification handler can observe the old value in the field.
					this.SetModified();
					this.m_Knoten = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					// The field already holds the new value when NotifyPropertyChangedStarted is
					// raised, so a Started handler reads the new value, not the previous one. On a
					// change the order is Started, then Changed, then Finished; when the value is
					// unchanged none of the three is raised.
					this.NotifyPropertyChangedStarted("Knoten");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("Knoten");
					NotifyPropertyChangedFinished("Knoten");				
				}
			}
		}

		/// <summary>
		/// Unit is metres NN, the same unit as Sohlhoehe, so the two values can be compared
		/// directly.
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("m_NN", "m NN", "Meter NN ")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_Wasserstand", cAllowNull:true, cDisplay:true)]
		public double? Wasserstand
		{
			get
			{
				return this.m_Wasserstand;
			}
			set
			{
				bool ValueHasChanged = false;
				// With nullable doubles, null against null is equal and nothing happens, while
				// null to 12.5 or 12.5 to null is a change. NaN is never equal to itself, so
				// assigning double.NaN while the field already holds NaN still marks the entity
				// modified and raises all three notifications each time.
				if (value != this.m_Wasserstand)
				{
					this.SetModified();
					this.m_Wasserstand = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("Wasserstand");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("Wasserstand");
					NotifyPropertyChangedFinished("Wasserstand");				
				}
			}
		}

		/// <summary>
		/// A volume in cbm. Like every nullable double here, null means the value was never set,
		/// which is kept distinct from a volume of 0.
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm", "cbm", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_Ueberstauvolumen", cAllowNull:true, cDisplay:true)]
		public double? Ueberstauvolumen
		{
			get
			{
				return this.m_Ueberstauvolumen;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_Ueberstauvolumen)
				{
					this.SetModified();
					this.m_Ueberstauvolumen = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("Ueberstauvolumen");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("Ueberstauvolumen");
					NotifyPropertyChangedFinished("Ueberstauvolumen");				
				}
			}
		}

		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm", "cbm", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_UeberstauvolumenAmEnde", cAllowNull:true, cDisplay:true)]
		public double? UeberstauvolumenAmEnde
		{
			get
			{
				return this.m_UeberstauvolumenAmEnde;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_UeberstauvolumenAmEnde)
				{
					this.SetModified();
					this.m_UeberstauvolumenAmEnde = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("UeberstauvolumenAmEnde");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("UeberstauvolumenAmEnde");
					NotifyPropertyChangedFinished("UeberstauvolumenAmEnde");				
				}
			}
		}

		/// <summary>
		/// A duration in minutes per the Unit attribute; the setter does no conversion, so callers
		/// must supply minutes.
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("min", "min", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_Einstaudauer", cAllowNull:true, cDisplay:true)]
		public double? Einstaudauer
		{
			get
			{
				return this.m_Einstaudauer;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_Einstaudauer)
				{
					this.SetModified();
					this.m_Einstaudauer = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("Einstaudauer");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("Einstaudauer");
					NotifyPropertyChangedFinished("Einstaudauer");				
				}
			}
		}

		/// <summary>
		/// Also in minutes. Nothing ties this value to Einstaudauer, so no ordering between the two
		/// durations is enforced.
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("min", "min", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_Ueberstaudauer", cAllowNull:true, cDisplay:true)]
		public double? Ueberstaudauer
		{
			get
			{
				return this.m_Ueberstaudauer;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_Ueberstaudauer)
				{
					this.SetModified();
					this.m_Ueberstaudauer = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("Ueberstaudauer");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("Ueberstaudauer");
					NotifyPropertyChangedFinished("Ueberstaudauer");				
				}
			}
		}

		/// <summary>
		/// The type is a non-nullable DateTime and the metadata says cAllowNull:false, so no value
		/// can express "no time"; an unset property stays DateTime.MinValue.
		/// </summary>
		[ResultOutput("DateTime")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_ZeitpunktWasserstand", cAllowNull:false, cDisplay:true)]
		public System.DateTime ZeitpunktWasserstand
		{
			get
			{
				return this.m_ZeitpunktWasserstand;
			}
			set
			{
				bool ValueHasChanged = false;
				// DateTime != compares only Ticks and ignores Kind. Assigning the same tick count
				// with a different Kind, for example Utc instead of Local, is therefore not a
				// change, and the previously stored Kind is kept.
				if (value != this.m_ZeitpunktWasserstand)
				{
					this.SetModified();
					this.m_ZeitpunktWasserstand = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("ZeitpunktWasserstand");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("ZeitpunktWasserstand");
					NotifyPropertyChangedFinished("ZeitpunktWasserstand");				
				}
			}
		}

		/// <summary>
		/// The only non-nullable double. Unset, it is 0.0 and is written out like any measured
		/// level. Assigning 0.0 to a new instance raises no notification, because the default
		/// already matches.
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("m_NN", "m NN", "Meter NN ")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_Sohlhoehe", cAllowNull:false, cDisplay:true)]
		public double Sohlhoehe
		{
			get
			{
				return this.m_Sohlhoehe;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_Sohlhoehe)
				{
					this.SetModified();
					this.m_Sohlhoehe = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("Sohlhoehe");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("Sohlhoehe");
					NotifyPropertyChangedFinished("Sohlhoehe");				
				}
			}
		}

		/// <summary>
		/// Unlike the other numeric results this property carries no Unit attribute, and its value
		/// is still typed as a nullable double.
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_AnzahlZeitkritisch", cAllowNull:true, cDisplay:true)]
		public double? AnzahlZeitkritisch
		{
			get
			{
				return this.m_AnzahlZeitkritisch;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_AnzahlZeitkritisch)
				{
					this.SetModified();
					this.m_AnzahlZeitkritisch = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("AnzahlZeitkritisch");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("AnzahlZeitkritisch");
					NotifyPropertyChangedFinished("AnzahlZeitkritisch");				
				}
			}
		}

		/// <summary>
		/// A rate in cbm/s, whereas the other flow-related properties hold volumes in cbm; the two
		/// kinds should not be summed together.
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm_s", "cbm/s", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_Durchfluss", cAllowNull:true, cDisplay:true)]
		public double? Durchfluss
		{
			get
			{
				return this.m_Durchfluss;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_Durchfluss)
				{
					this.SetModified();
					this.m_Durchfluss = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("Durchfluss");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("Durchfluss");
					NotifyPropertyChangedFinished("Durchfluss");				
				}
			}
		}

		/// <summary>
		/// Non-nullable like ZeitpunktWasserstand: an unset value reaches the DateTime converter as
		/// DateTime.MinValue.
		/// </summary>
		[ResultOutput("DateTime")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_ZeitpunktUeberstauvolumen", cAllowNull:false, cDisplay:true)]
		public System.DateTime ZeitpunktUeberstauvolumen
		{
			get
			{
				return this.m_ZeitpunktUeberstauvolumen;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_ZeitpunktUeberstauvolumen)
				{
					this.SetModified();
					this.m_ZeitpunktUeberstauvolumen = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("ZeitpunktUeberstauvolumen");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("ZeitpunktUeberstauvolumen");
					NotifyPropertyChangedFinished("ZeitpunktUeberstauvolumen");				
				}
			}
		}

		/// <summary>
		/// Same rules as the other two time properties. DateTime equality ignores Kind, so only a
		/// different tick count counts as a change.
		/// </summary>
		[ResultOutput("DateTime")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_ZeitpunktDurchfluss", cAllowNull:false, cDisplay:true)]
		public System.DateTime ZeitpunktDurchfluss
		{
			get
			{
				return this.m_ZeitpunktDurchfluss;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_ZeitpunktDurchfluss)
				{
					this.SetModified();
					this.m_ZeitpunktDurchfluss = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("ZeitpunktDurchfluss");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("ZeitpunktDurchfluss");
					NotifyPropertyChangedFinished("ZeitpunktDurchfluss");				
				}
			}
		}

		/// <summary>
		/// RisoBilanzIn through RisoBilanzOutDirekt, together with SummeZufluss and SummeAbfluss,
		/// are all nullable cbm values handled the same way. Each maps to a parameter of the same
		/// name in ExecuteDbCommandResult.
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm", "cbm", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_RisoBilanzIn", cAllowNull:true, cDisplay:true)]
		public double? RisoBilanzIn
		{
			get
			{
				return this.m_RisoBilanzIn;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_RisoBilanzIn)
				{
					this.SetModified();
					this.m_RisoBilanzIn = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("RisoBilanzIn");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("RisoBilanzIn");
					NotifyPropertyChangedFinished("RisoBilanzIn");				
				}
			}
		}

		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm", "cbm", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_RisoBilanzOut", cAllowNull:true, cDisplay:true)]
		public double? RisoBilanzOut
		{
			get
			{
				return this.m_RisoBilanzOut;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_RisoBilanzOut)
				{
					this.SetModified();
					this.m_RisoBilanzOut = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("RisoBilanzOut");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("RisoBilanzOut");
					NotifyPropertyChangedFinished("RisoBilanzOut");				
				}
			}
		}

		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm", "cbm", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_SummeZufluss", cAllowNull:true, cDisplay:true)]
		public double? SummeZufluss
		{
			get
			{
				return this.m_SummeZufluss;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_SummeZufluss)
				{
					this.SetModified();
					this.m_SummeZufluss = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("SummeZufluss");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("SummeZufluss");
					NotifyPropertyChangedFinished("SummeZufluss");				
				}
			}
		}

		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm", "cbm", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_SummeAbfluss", cAllowNull:true, cDisplay:true)]
		public double? SummeAbfluss
		{
			get
			{
				return this.m_SummeAbfluss;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_SummeAbfluss)
				{
					this.SetModified();
					this.m_SummeAbfluss = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("SummeAbfluss");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("SummeAbfluss");
					NotifyPropertyChangedFinished("SummeAbfluss");				
				}
			}
		}

		/// <summary>
		/// The only percentage value. It is stored exactly as given, with no range check, so values
		/// below 0 or above 100 are accepted.
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("Prozent", "%", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_Volumenfehler", cAllowNull:true, cDisplay:true)]
		public double? Volumenfehler
		{
			get
			{
				return this.m_Volumenfehler;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_Volumenfehler)
				{
					this.SetModified();
					this.m_Volumenfehler = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("Volumenfehler");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("Volumenfehler");
					NotifyPropertyChangedFinished("Volumenfehler");				
				}
			}
		}

		/// <summary>
		/// RisoBilanzOutNetMin and RisoBilanzOutNetMax are set independently; the setters do not
		/// check that the minimum stays at or below the maximum.
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm", "cbm", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_RisoBilanzOutNetMin", cAllowNull:true, cDisplay:true)]
		public double? RisoBilanzOutNetMin
		{
			get
			{
				return this.m_RisoBilanzOutNetMin;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_RisoBilanzOutNetMin)
				{
					this.SetModified();
					this.m_RisoBilanzOutNetMin = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("RisoBilanzOutNetMin");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("RisoBilanzOutNetMin");
					NotifyPropertyChangedFinished("RisoBilanzOutNetMin");				
				}
			}
		}

		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm", "cbm", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_RisoBilanzOutNetMax", cAllowNull:true, cDisplay:true)]
		public double? RisoBilanzOutNetMax
		{
			get
			{
				return this.m_RisoBilanzOutNetMax;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_RisoBilanzOutNetMax)
				{
					this.SetModified();
					this.m_RisoBilanzOutNetMax = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("RisoBilanzOutNetMax");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("RisoBilanzOutNetMax");
					NotifyPropertyChangedFinished("RisoBilanzOutNetMax");				
				}
			}
		}

		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm", "cbm", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_RisoBilanzInDirekt", cAllowNull:true, cDisplay:true)]
		public double? RisoBilanzInDirekt
		{
			get
			{
				return this.m_RisoBilanzInDirekt;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_RisoBilanzInDirekt)
				{
					this.SetModified();
					this.m_RisoBilanzInDirekt = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("RisoBilanzInDirekt");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("RisoBilanzInDirekt");
					NotifyPropertyChangedFinished("RisoBilanzInDirekt");				
				}
			}
		}

		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm", "cbm", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_RisoBilanzOutDirekt", cAllowNull:true, cDisplay:true)]
		public double? RisoBilanzOutDirekt
		{
			get
			{
				return this.m_RisoBilanzOutDirekt;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_RisoBilanzOutDirekt)
				{
					this.SetModified();
					this.m_RisoBilanzOutDirekt = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("RisoBilanzOutDirekt");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("RisoBilanzOutDirekt");
					NotifyPropertyChangedFinished("RisoBilanzOutDirekt");				
				}
			}
		}

		/// <summary>
		/// Unlike Knoten, the metadata gives neither cAllowNull nor a length, and the setter
		/// neither trims nor limits the text.
		/// </summary>
		[ResultOutput("string")]
		[System.ComponentModel.Description("Quelle des Einstaus")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_Quelle", cDisplay:true)]
		public string Quelle
		{
			get
			{
				return this.m_Quelle;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_Quelle)
				{
					this.SetModified();
					this.m_Quelle = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("Quelle");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("Quelle");
					NotifyPropertyChangedFinished("Quelle");				
				}
			}
		}

		/// <summary>
		/// Same rules as Quelle. The two strings are independent, so one can be set while the other
		/// stays null.
		/// </summary>
		[ResultOutput("string")]
		[System.ComponentModel.Description("Quelle des Überstaus")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_QuelleUe", cDisplay:true)]
		public string QuelleUe
		{
			get
			{
				return this.m_QuelleUe;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_QuelleUe)
				{
					this.SetModified();
					this.m_QuelleUe = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("QuelleUe");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("QuelleUe");
					NotifyPropertyChangedFinished("QuelleUe");				
				}
			}
		}

		/// <summary>
		/// The only property whose metadata sets cIsCategory, and it sets it explicitly to false.
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("Maximales Volumen")]
		[Unit("cbm", "cbm", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("KnotenMax_MaxVolumen", cAllowNull:true, cDisplay:true, cIsCategory:false)]
		public double? MaxVolumen
		{
			get
			{
				return this.m_MaxVolumen;
			}
			set
			{
				bool ValueHasChanged = false;
				if (value != this.m_MaxVolumen)
				{
					this.SetModified();
					this.m_MaxVolumen = value;
					ValueHasChanged = true;
				}

				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChangedStarted("MaxVolumen");				
				}
				if (ValueHasChanged == true)
				{
					this.NotifyPropertyChanged("MaxVolumen");
					NotifyPropertyChangedFinished("MaxVolumen");				
				}
			}
		}

		#region Database-output
		/// <summary>
		/// Together with ResultTable, this marks the entity for result output. The table name
		/// LAU_MAX_S appears as a literal in four places: the class attribute, ResultTable and both
		/// row-count calls. Renaming the table means changing all four.
		/// </summary>
		protected override bool ResultOutput
		{
			get
			{
				return true;
			}
		}

    protected override string ResultTable
		{
			get
			{
				return "LAU_MAX_S";
			}
		}

		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
			command.Parameters["@Knoten"].Value = Knoten;
			command.Parameters["@Wasserstand"].Value = Wasserstand;
			command.Parameters["@Ueberstauvolumen"].Value = Ueberstauvolumen;
			command.Parameters["@UeberstauvolumenAmEnde"].Value = UeberstauvolumenAmEnde;
			command.Parameters["@Einstaudauer"].Value = Einstaudauer;
			command.Parameters["@Ueberstaudauer"].Value = Ueberstaudauer;
			// DateTime values go through EvdaniaDateTimeConverter and are not assigned directly,
			// so the provider-specific conversion is kept in one place. The three time fields are
			// not nullable, so an unset one reaches the converter as DateTime.MinValue.
			command.Parameters["@ZeitpunktWasserstand"].Value = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, ZeitpunktWasserstand);
			command.Parameters["@Sohlhoehe"].Value = Sohlhoehe;
			command.Parameters["@AnzahlZeitkritisch"].Value = AnzahlZeitkritisch;
			command.Parameters["@Durchfluss"].Value = Durchfluss;
			command.Parameters["@ZeitpunktUeberstauvolumen"].Value = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, ZeitpunktUeberstauvolumen);
			command.Parameters["@ZeitpunktDurchfluss"].Value = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, ZeitpunktDurchfluss);
			command.Parameters["@RisoBilanzIn"].Value = RisoBilanzIn;
			command.Parameters["@RisoBilanzOut"].Value = RisoBilanzOut;
			command.Parameters["@SummeZufluss"].Value = SummeZufluss;
			command.Parameters["@SummeAbfluss"].Value = SummeAbfluss;
			command.Parameters["@Volumenfehler"].Value = Volumenfehler;
			command.Parameters["@RisoBilanzOutNetMin"].Value = RisoBilanzOutNetMin;
			command.Parameters["@RisoBilanzOutNetMax"].Value = RisoBilanzOutNetMax;
			command.Parameters["@RisoBilanzInDirekt"].Value = RisoBilanzInDirekt;
			command.Parameters["@RisoBilanzOutDirekt"].Value = RisoBilanzOutDirekt;
			command.Parameters["@Quelle"].Value = Quelle;
			command.Parameters["@QuelleUe"].Value = QuelleUe;
			command.Parameters["@MaxVolumen"].Value = MaxVolumen;
			// @Id and @Original_Id both receive the same base.Id, so a statement that matches on
			// @Original_Id and writes @Id leaves the Id unchanged.
			command.Parameters["@Id"].Value = base.Id;
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				command.Parameters["@Original_Id"].Value = base.Id;
			}
			// The command runs here, as the last step of filling it, so callers do not execute it
			// themselves. The affected-row count that ExecuteNonQuery returns is discarded.
			command.ExecuteNonQuery();
		}
		#endregion Database-output


		#region Database-Input-Output

		/// <summary>
		/// Reports false while ResultOutput reports true. The generic ExecuteDbCommand below sends
		/// ResultOutputAttribute to ExecuteDbCommandResult and every other attribute type to
		/// ExecuteDbCommandStamm.
		/// </summary>
		protected override bool ModelOutput
		{
			get
			{
				return false;
			}
		}

	  private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
		}
		#endregion Database-Input-Output


    #region Database-Generic

    /// <summary>
    /// The type test is exact equality, so a type derived from ResultOutputAttribute takes the else
    /// branch, not the result path. The type argument is only compared and never instantiated.
    /// </summary>
    protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
			{
				if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
				{
					ExecuteDbCommandResult(command);
				}
				else
				{
					ExecuteDbCommandStamm(command);
				}
			}
    #endregion Database-Generic

    /// <summary>
    /// Chooses its path from the start of CommandText. StartsWith here is case-sensitive and uses
    /// the current culture. So "delete from ..." in lower case, or text that begins with a space,
    /// is not seen as a DELETE; it goes to the result path and is filled and run like an INSERT or
    /// UPDATE.
    /// </summary>
    public void ExecuteDbCommand(System.Data.Common.DbCommand command)
		{
			if (command.CommandText.StartsWith("DELETE"))
			{
				// @Id is filled only when the SQL text mentions it, so a DELETE keyed on
				// @Original_Id alone needs no @Id parameter on the command.
				if (command.CommandText.Contains("@Id"))
				{
					command.Parameters["@Id"].Value = base.Id;
				}
				if (command.Parameters.IndexOf("@Original_Id") >= 0)
				{
					command.Parameters["@Original_Id"].Value = base.Id;
				}
				command.ExecuteNonQuery();
				// The row count drops only after ExecuteNonQuery returns; if the call throws, the
				// count is left as it was. The count drops by exactly one however many rows the
				// DELETE removed, because the returned count is not used.
				base.DoDecrementRowCount("LAU_MAX_S");
			}
			else
			{
				if (command.CommandText.StartsWith("INSERT"))
				{
					// CheckId is called before ExecuteDbCommandResult reads base.Id, so the Id it
					// leaves in place is the one written to @Id. The row count rises before the
					// insert executes, so if ExecuteNonQuery throws, the count has already gone up
					// by one.
					base.CheckId();
					base.DoIncrementRowCount("LAU_MAX_S");
				}
				// Every command that is not a DELETE goes through the result path, including
				// UPDATE and any other text. Only INSERT changes the row count.
				ExecuteDbCommand<ResultOutputAttribute>(command);
			}
		}
  }
}
