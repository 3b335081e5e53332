/*
 * Holds one node's long-term result values and writes them as one row into a database command.
 * Each public property wraps a protected field. Its setter compares the new value with the stored
 * one. Only on a difference does it mark the entity modified through SetModified, store the value
 * and raise the started, changed and finished notifications in that order. Five duration
 * properties round to two decimals before comparing. The five Aktuell and Zeile properties notify
 * without marking the entity modified and are not written out. When ExecuteDbCommand receives
 * ResultOutputAttribute as its type argument, ExecuteDbCommandResult copies the other 46
 * properties plus the Id into same-named @ parameters and runs the command; any other type
 * argument goes to an empty method.
 */
using System;
using System.Data.Common;
using System.ComponentModel;


using Evdania.Business.Framework;
using Evdania.Extran.Data.HECDataObjects;

using Evdania.Extran.Database;


using itemType = System.Double;


namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// DataObject LangzeitKnoten
	/// </summary>
	[global::System.Serializable]
	[Description("")]
	[ResultOutput("LangzeitKnoten", false)]
	public class LangzeitKnoten : DatabaseEntity
	{

		#region Fields
		
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MittelEinstauDauer
		/// </summary>
		protected itemType m_MittelEinstauDauer;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten AnzahlEinstau
		/// </summary>
		protected int m_AnzahlEinstau;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MittelUeberstauVolumen
		/// </summary>
		protected itemType m_MittelUeberstauVolumen;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MittelUeberstauDauer
		/// </summary>
		protected itemType m_MittelUeberstauDauer;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten AnzahlUeberstau
		/// </summary>
		protected int m_AnzahlUeberstau;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten Knoten
		/// </summary>
		protected string m_Knoten;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MittelUeberflutungVolumen
		/// </summary>
		protected itemType m_MittelUeberflutungVolumen;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten AnzahlUeberflutung
		/// </summary>
		protected int m_AnzahlUeberflutung;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstauVolumen
		/// </summary>
		protected itemType m_MaxUeberstauVolumen;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberflutungVolumen
		/// </summary>
		protected itemType m_MaxUeberflutungVolumen;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten HaeufigkeitEinstau
		/// </summary>
		protected itemType m_HaeufigkeitEinstau;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten HaeufigkeitUeberstau
		/// </summary>
		protected itemType m_HaeufigkeitUeberstau;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten HaeufigkeitUeberflutung
		/// </summary>
		protected itemType m_HaeufigkeitUeberflutung;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten AktuellUeberstauVolumen
		/// </summary>
		protected itemType m_AktuellUeberstauVolumen;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten AktuellUeberstauDauer
		/// </summary>
		protected itemType m_AktuellUeberstauDauer;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten AktuellEinstauDauer
		/// </summary>
		protected itemType m_AktuellEinstauDauer;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten ZustandsklasseUeberstau
		/// </summary>
		protected int m_ZustandsklasseUeberstau;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten ZustandsklasseUeberflutung
		/// </summary>
		protected int m_ZustandsklasseUeberflutung;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten ZeileUeberstau
		/// </summary>
		protected int m_ZeileUeberstau;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten ZeileUeberflutung
		/// </summary>
		protected int m_ZeileUeberflutung;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten ZulHaeufigkeitUeberstau
		/// </summary>
		protected itemType m_ZulHaeufigkeitUeberstau;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten ZulUeberstauVolumen
		/// </summary>
		protected itemType m_ZulUeberstauVolumen;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstand0
		/// </summary>
		protected itemType m_MaxWasserstand0;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstand1
		/// </summary>
		protected itemType m_MaxWasserstand1;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstand2
		/// </summary>
		protected itemType m_MaxWasserstand2;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstand3
		/// </summary>
		protected itemType m_MaxWasserstand3;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstand4
		/// </summary>
		protected itemType m_MaxWasserstand4;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstau0
		/// </summary>
		protected itemType m_MaxUeberstau0;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstau1
		/// </summary>
		protected itemType m_MaxUeberstau1;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstau2
		/// </summary>
		protected itemType m_MaxUeberstau2;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstau3
		/// </summary>
		protected itemType m_MaxUeberstau3;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstau4
		/// </summary>
		protected itemType m_MaxUeberstau4;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten Bezugsniveau
		/// </summary>
		protected itemType m_Bezugsniveau;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten ZulHaeufigkeitUeberflutung
		/// </summary>
		protected itemType m_ZulHaeufigkeitUeberflutung;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstandFlut0
		/// </summary>
		protected itemType m_MaxWasserstandFlut0;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstandFlut1
		/// </summary>
		protected itemType m_MaxWasserstandFlut1;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstandFlut2
		/// </summary>
		protected itemType m_MaxWasserstandFlut2;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstandFlut3
		/// </summary>
		protected itemType m_MaxWasserstandFlut3;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstandFlut4
		/// </summary>
		protected itemType m_MaxWasserstandFlut4;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstauFlut0
		/// </summary>
		protected itemType m_MaxUeberstauFlut0;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstauFlut1
		/// </summary>
		protected itemType m_MaxUeberstauFlut1;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstauFlut2
		/// </summary>
		protected itemType m_MaxUeberstauFlut2;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstauFlut3
		/// </summary>
		protected itemType m_MaxUeberstauFlut3;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstauFlut4
		/// </summary>
		protected itemType m_MaxUeberstauFlut4;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstauDauer
		/// </summary>
		protected itemType m_MaxUeberstauDauer;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten AnzZulUeberstauUeberschr
		/// </summary>
		protected int m_AnzZulUeberstauUeberschr;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten AnzahlBezugsniveau
		/// </summary>
		protected int m_AnzahlBezugsniveau;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten HaeufigkeitBezugsniveau
		/// </summary>
		protected itemType m_HaeufigkeitBezugsniveau;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MittelUeberflutungDauer
		/// </summary>
		protected itemType m_MittelUeberflutungDauer;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberflutungDauer
		/// </summary>
		protected itemType m_MaxUeberflutungDauer;
		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten BagatellgrenzeUeberstau
		/// </summary>
		protected itemType m_BagatellgrenzeUeberstau;
		#endregion Fields

		/// <summary>
		/// Gets the index for the context sensitive help.
		/// </summary>
		/// <returns>
		/// The index in the help.
		/// </returns>
		public override int GetHelpId()
		{
			// A constant 0 regardless of any field, so every instance of this class reports the
			// same help index.
			return 0;
		}

		#region Properties

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MittelEinstauDauer
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[Unit("min", "min", "")]
		[EvdaniaMetaData("LangzeitKnoten_MittelEinstauDauer", 2, false, true, false, false, false, -1, true)]
		public itemType MittelEinstauDauer
		{
			// Returns the stored field untouched; because the setter rounds before storing, a
			// value set through it comes back with at most two decimals.
			get
			{
				// ExecuteDbCommandResult reads this getter for @MittelEinstauDauer, so the
				// database receives the rounded number, not the caller's raw input.
				return this.m_MittelEinstauDauer;
			}
			set
			{
				// Records whether the stored value actually changed; the notifications at the end
				// depend on it, so an equal assignment stays silent.
				bool changed = false;
				// Rounding happens before the comparison, so inputs that differ only after the
				// second decimal count as no change. With 12.34 stored, assigning 12.3449 rounds
				// to 12.34, the test below fails, and neither SetModified nor any notification
				// runs. Math.Round with two digits rounds half to even, so an exact 0.125 becomes
				// 0.12, not 0.13.
				value = System.Math.Round(value, 2);
				// Compares the already rounded input with the stored value; NaN compares unequal
				// even to a stored NaN, so assigning NaN always takes this branch.
				if (value != this.m_MittelEinstauDauer)
				{
					// SetModified runs while the field still holds the old value, and only when
					// the rounded value really differs.
					this.SetModified();
					// value was rounded above, so rounding it again yields the same number;
					// 12.3449 is stored as 12.34.
					this.m_MittelEinstauDauer = System.Math.Round(value, 2);
					// Set only inside the branch, so the two notification lines below fire exactly
					// when the field was overwritten.
					changed = true;
				}
				// The started notification comes after the field already holds the new value, so a
				// listener reading MittelEinstauDauer here already sees the rounded new number.
				if (changed) { base.NotifyPropertyChangedStarted("MittelEinstauDauer"); }
				// Changed and finished fire back to back in one block, completing the started,
				// changed, finished sequence that every persisted property in this class follows.
				if (changed) { base.NotifyPropertyChanged("MittelEinstauDauer"); base.NotifyPropertyChangedFinished("MittelEinstauDauer"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten AnzahlEinstau
		/// </summary>
		[ResultOutput("int")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_AnzahlEinstau", -1, false, true, false, false, false, -1, true)]
		public int AnzahlEinstau
		{
			get
			{
				// A new instance returns 0, the int default, until a count is assigned.
				return this.m_AnzahlEinstau;
			}
			set
			{
				bool changed = false;
				// Plain integer comparison with no range check: assigning 5 onto a stored 5 does
				// nothing, while a negative count is accepted and later written to @AnzahlEinstau
				// as given.
				if (value != this.m_AnzahlEinstau)
				{
					// Marks the entity modified before the count is overwritten, matching the
					// order used by every setter that calls SetModified here.
					this.SetModified();
					this.m_AnzahlEinstau = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("AnzahlEinstau"); }
				// Listeners receive the name as a literal string; renaming the property without
				// changing these strings would leave them announcing the old name.
				if (changed) { base.NotifyPropertyChanged("AnzahlEinstau"); base.NotifyPropertyChangedFinished("AnzahlEinstau"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MittelUeberstauVolumen
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[Unit("cbm", "cbm", "")]
		[EvdaniaMetaData("LangzeitKnoten_MittelUeberstauVolumen", -1, false, true, false, false, false, -1, true)]
		public itemType MittelUeberstauVolumen
		{
			get
			{
				// Returns the unrounded volume; the Unit attribute labels it cubic metres, but no
				// conversion happens anywhere in this class.
				return this.m_MittelUeberstauVolumen;
			}
			set
			{
				bool changed = false;
				// Volumes are compared unrounded, unlike the duration properties. 10.0 followed by
				// 10.0000001 therefore counts as a change, marks the entity modified and raises
				// all three notifications.
				if (value != this.m_MittelUeberstauVolumen)
				{
					this.SetModified();
					// Stores the caller's number exactly; any rounding for display is left to
					// whatever reads the Unit and metadata attributes.
					this.m_MittelUeberstauVolumen = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MittelUeberstauVolumen"); }
				if (changed) { base.NotifyPropertyChanged("MittelUeberstauVolumen"); base.NotifyPropertyChangedFinished("MittelUeberstauVolumen"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MittelUeberstauDauer
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[Unit("min", "min", "")]
		[EvdaniaMetaData("LangzeitKnoten_MittelUeberstauDauer", 2, false, true, false, false, false, -1, true)]
		public itemType MittelUeberstauDauer
		{
			get
			{
				// Returns the stored value, which has at most two decimals when it was set through
				// this setter.
				return this.m_MittelUeberstauDauer;
			}
			set
			{
				bool changed = false;
				// Same two-decimal rounding as MittelEinstauDauer, applied before comparing:
				// 45.678 becomes 45.68, and a later assignment of 45.6811 is ignored because it
				// also rounds to 45.68.
				value = System.Math.Round(value, 2);
				if (value != this.m_MittelUeberstauDauer)
				{
					this.SetModified();
					// Rounding the already rounded value again stores the same number that was
					// compared above.
					this.m_MittelUeberstauDauer = System.Math.Round(value, 2);
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MittelUeberstauDauer"); }
				if (changed) { base.NotifyPropertyChanged("MittelUeberstauDauer"); base.NotifyPropertyChangedFinished("MittelUeberstauDauer"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten AnzahlUeberstau
		/// </summary>
		[ResultOutput("int")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_AnzahlUeberstau", -1, false, true, false, false, false, -1, true)]
		public int AnzahlUeberstau
		{
			get
			{
				return this.m_AnzahlUeberstau;
			}
			set
			{
				bool changed = false;
				// Integer count with no validation; only a different number triggers SetModified
				// and the notifications.
				if (value != this.m_AnzahlUeberstau)
				{
					this.SetModified();
					this.m_AnzahlUeberstau = value;
					// The flag, not the comparison, gates the notifications below, so they run
					// once per real change.
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("AnzahlUeberstau"); }
				if (changed) { base.NotifyPropertyChanged("AnzahlUeberstau"); base.NotifyPropertyChangedFinished("AnzahlUeberstau"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten Knoten
		/// </summary>
		[ResultOutputAttribute(30)]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_Knoten", -1, false, true, false, false, false, 30, true)]
		public string Knoten
		{
			get
			{
				// The field starts as null on a new instance, so ExecuteDbCommandResult would pass
				// null to @Knoten until a name is assigned.
				return this.m_Knoten;
			}
			set
			{
				bool changed = false;
				// For strings, != compares contents, so a different string object with the same
				// characters is no change. null and the empty string count as different, so
				// switching between them marks the entity modified. The setter enforces no length;
				// the 30 appears only in the two attributes.
				if (value != this.m_Knoten)
				{
					this.SetModified();
					// Stores the reference as given, without trimming or case changes.
					this.m_Knoten = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("Knoten"); }
				if (changed) { base.NotifyPropertyChanged("Knoten"); base.NotifyPropertyChangedFinished("Knoten"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MittelUeberflutungVolumen
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[Unit("cbm", "cbm", "")]
		[EvdaniaMetaData("LangzeitKnoten_MittelUeberflutungVolumen", -1, false, true, false, false, false, -1, true)]
		public itemType MittelUeberflutungVolumen
		{
			get
			{
				// Cubic-metre volume per the Unit attribute, returned exactly as stored.
				return this.m_MittelUeberflutungVolumen;
			}
			set
			{
				bool changed = false;
				// Unrounded comparison: any difference in the double, however small, counts as a
				// change.
				if (value != this.m_MittelUeberflutungVolumen)
				{
					this.SetModified();
					this.m_MittelUeberflutungVolumen = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MittelUeberflutungVolumen"); }
				if (changed) { base.NotifyPropertyChanged("MittelUeberflutungVolumen"); base.NotifyPropertyChangedFinished("MittelUeberflutungVolumen"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten AnzahlUeberflutung
		/// </summary>
		[ResultOutput("int")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_AnzahlUeberflutung", -1, false, true, false, false, false, -1, true)]
		public int AnzahlUeberflutung
		{
			get
			{
				return this.m_AnzahlUeberflutung;
			}
			set
			{
				bool changed = false;
				// Same integer pattern as AnzahlEinstau; the value reaches the database as
				// @AnzahlUeberflutung.
				if (value != this.m_AnzahlUeberflutung)
				{
					this.SetModified();
					this.m_AnzahlUeberflutung = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("AnzahlUeberflutung"); }
				if (changed) { base.NotifyPropertyChanged("AnzahlUeberflutung"); base.NotifyPropertyChangedFinished("AnzahlUeberflutung"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstauVolumen
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[Unit("cbm", "cbm", "")]
		[EvdaniaMetaData("LangzeitKnoten_MaxUeberstauVolumen", -1, false, true, false, false, false, -1, true)]
		public itemType MaxUeberstauVolumen
		{
			get
			{
				// Maximum volume in cubic metres per its Unit attribute; nothing here checks it
				// against MittelUeberstauVolumen or ZulUeberstauVolumen.
				return this.m_MaxUeberstauVolumen;
			}
			set
			{
				bool changed = false;
				// Compared unrounded; equal values leave the modified state and listeners
				// untouched.
				if (value != this.m_MaxUeberstauVolumen)
				{
					this.SetModified();
					this.m_MaxUeberstauVolumen = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxUeberstauVolumen"); }
				if (changed) { base.NotifyPropertyChanged("MaxUeberstauVolumen"); base.NotifyPropertyChangedFinished("MaxUeberstauVolumen"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberflutungVolumen
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[Unit("cbm", "cbm", "")]
		[EvdaniaMetaData("LangzeitKnoten_MaxUeberflutungVolumen", -1, false, true, false, false, false, -1, true)]
		public itemType MaxUeberflutungVolumen
		{
			get
			{
				return this.m_MaxUeberflutungVolumen;
			}
			set
			{
				bool changed = false;
				// Unrounded comparison, mirroring MaxUeberstauVolumen; written to
				// @MaxUeberflutungVolumen.
				if (value != this.m_MaxUeberflutungVolumen)
				{
					this.SetModified();
					this.m_MaxUeberflutungVolumen = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxUeberflutungVolumen"); }
				if (changed) { base.NotifyPropertyChanged("MaxUeberflutungVolumen"); base.NotifyPropertyChangedFinished("MaxUeberflutungVolumen"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten HaeufigkeitEinstau
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_HaeufigkeitEinstau", -1, false, true, false, false, false, -1, true)]
		public itemType HaeufigkeitEinstau
		{
			get
			{
				// Carries no Unit attribute, so the number is stored and returned without any unit
				// information attached.
				return this.m_HaeufigkeitEinstau;
			}
			set
			{
				bool changed = false;
				// No rounding and no range check; the setter accepts any double, including values
				// outside zero to one.
				if (value != this.m_HaeufigkeitEinstau)
				{
					this.SetModified();
					this.m_HaeufigkeitEinstau = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("HaeufigkeitEinstau"); }
				if (changed) { base.NotifyPropertyChanged("HaeufigkeitEinstau"); base.NotifyPropertyChangedFinished("HaeufigkeitEinstau"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten HaeufigkeitUeberstau
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_HaeufigkeitUeberstau", -1, false, true, false, false, false, -1, true)]
		public itemType HaeufigkeitUeberstau
		{
			get
			{
				return this.m_HaeufigkeitUeberstau;
			}
			set
			{
				bool changed = false;
				// Same unrounded comparison as the other frequency properties; only a real
				// difference marks the entity modified.
				if (value != this.m_HaeufigkeitUeberstau)
				{
					this.SetModified();
					this.m_HaeufigkeitUeberstau = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("HaeufigkeitUeberstau"); }
				if (changed) { base.NotifyPropertyChanged("HaeufigkeitUeberstau"); base.NotifyPropertyChangedFinished("HaeufigkeitUeberstau"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten HaeufigkeitUeberflutung
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_HaeufigkeitUeberflutung", -1, false, true, false, false, false, -1, true)]
		public itemType HaeufigkeitUeberflutung
		{
			get
			{
				return this.m_HaeufigkeitUeberflutung;
			}
			set
			{
				bool changed = false;
				// Written to @HaeufigkeitUeberflutung by ExecuteDbCommandResult after
				// HaeufigkeitUeberstau.
				if (value != this.m_HaeufigkeitUeberflutung)
				{
					this.SetModified();
					this.m_HaeufigkeitUeberflutung = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("HaeufigkeitUeberflutung"); }
				if (changed) { base.NotifyPropertyChanged("HaeufigkeitUeberflutung"); base.NotifyPropertyChangedFinished("HaeufigkeitUeberflutung"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten AktuellUeberstauVolumen
		/// </summary>
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_AktuellUeberstauVolumen", -1, false, true, false, false, false, -1, true)]
		public itemType AktuellUeberstauVolumen
		{
			get
			{
				// Carries no ResultOutput attribute and is not passed to any parameter in
				// ExecuteDbCommandResult, so this class never writes it to the database.
				return this.m_AktuellUeberstauVolumen;
			}
			set
			{
				bool changed = false;
				// A changed value is stored and announced, but this setter has no SetModified
				// call, so changing it does not mark the entity modified.
				if (value != this.m_AktuellUeberstauVolumen)
				{
					this.m_AktuellUeberstauVolumen = value;
					changed = true;
				}
				// Listeners are still notified, so bindings refresh even though the entity's
				// modified state stays as it was.
				if (changed) { base.NotifyPropertyChangedStarted("AktuellUeberstauVolumen"); }
				if (changed) { base.NotifyPropertyChanged("AktuellUeberstauVolumen"); base.NotifyPropertyChangedFinished("AktuellUeberstauVolumen"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten AktuellUeberstauDauer
		/// </summary>
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_AktuellUeberstauDauer", -1, false, true, false, false, false, -1, true)]
		public itemType AktuellUeberstauDauer
		{
			get
			{
				// Not persisted by this class, like the other two Aktuell properties.
				return this.m_AktuellUeberstauDauer;
			}
			set
			{
				bool changed = false;
				// Unlike the other duration properties, this one is compared and stored unrounded,
				// and it skips SetModified.
				if (value != this.m_AktuellUeberstauDauer)
				{
					this.m_AktuellUeberstauDauer = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("AktuellUeberstauDauer"); }
				if (changed) { base.NotifyPropertyChanged("AktuellUeberstauDauer"); base.NotifyPropertyChangedFinished("AktuellUeberstauDauer"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten AktuellEinstauDauer
		/// </summary>
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_AktuellEinstauDauer", -1, false, true, false, false, false, -1, true)]
		public itemType AktuellEinstauDauer
		{
			get
			{
				// In-memory value only; ExecuteDbCommandResult skips it between
				// HaeufigkeitUeberflutung and ZustandsklasseUeberstau.
				return this.m_AktuellEinstauDauer;
			}
			set
			{
				bool changed = false;
				// Unrounded comparison and no SetModified: 3.14159 is stored with all its digits
				// and the entity is not flagged modified.
				if (value != this.m_AktuellEinstauDauer)
				{
					this.m_AktuellEinstauDauer = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("AktuellEinstauDauer"); }
				if (changed) { base.NotifyPropertyChanged("AktuellEinstauDauer"); base.NotifyPropertyChangedFinished("AktuellEinstauDauer"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten ZustandsklasseUeberstau
		/// </summary>
		[ResultOutput("int")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_ZustandsklasseUeberstau", -1, false, true, false, false, false, -1, true)]
		public int ZustandsklasseUeberstau
		{
			get
			{
				// Returns 0 on a new instance; the class number is stored as an int and passed to
				// @ZustandsklasseUeberstau.
				return this.m_ZustandsklasseUeberstau;
			}
			set
			{
				bool changed = false;
				// No range or lookup check; any int differing from the stored one is accepted and
				// marks the entity modified.
				if (value != this.m_ZustandsklasseUeberstau)
				{
					this.SetModified();
					this.m_ZustandsklasseUeberstau = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("ZustandsklasseUeberstau"); }
				if (changed) { base.NotifyPropertyChanged("ZustandsklasseUeberstau"); base.NotifyPropertyChangedFinished("ZustandsklasseUeberstau"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten ZustandsklasseUeberflutung
		/// </summary>
		[ResultOutput("int")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_ZustandsklasseUeberflutung", -1, false, true, false, false, false, -1, true)]
		public int ZustandsklasseUeberflutung
		{
			get
			{
				return this.m_ZustandsklasseUeberflutung;
			}
			set
			{
				bool changed = false;
				// Same pattern as ZustandsklasseUeberstau; both class values are written one after
				// the other in ExecuteDbCommandResult.
				if (value != this.m_ZustandsklasseUeberflutung)
				{
					this.SetModified();
					this.m_ZustandsklasseUeberflutung = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("ZustandsklasseUeberflutung"); }
				if (changed) { base.NotifyPropertyChanged("ZustandsklasseUeberflutung"); base.NotifyPropertyChangedFinished("ZustandsklasseUeberflutung"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten ZeileUeberstau
		/// </summary>
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_ZeileUeberstau", -1, false, true, false, false, false, -1, true)]
		public int ZeileUeberstau
		{
			get
			{
				// Defaults to 0. It has no ResultOutput attribute and is not written to the
				// database.
				return this.m_ZeileUeberstau;
			}
			set
			{
				bool changed = false;
				// No SetModified here either: changing the row value notifies listeners but leaves
				// the modified state untouched.
				if (value != this.m_ZeileUeberstau)
				{
					this.m_ZeileUeberstau = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("ZeileUeberstau"); }
				if (changed) { base.NotifyPropertyChanged("ZeileUeberstau"); base.NotifyPropertyChangedFinished("ZeileUeberstau"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten ZeileUeberflutung
		/// </summary>
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_ZeileUeberflutung", -1, false, true, false, false, false, -1, true)]
		public int ZeileUeberflutung
		{
			get
			{
				// Not persisted, like ZeileUeberstau; the two are the only int properties that
				// ExecuteDbCommandResult skips.
				return this.m_ZeileUeberflutung;
			}
			set
			{
				bool changed = false;
				// Notifications without SetModified, so a change here alone leaves the entity's
				// modified state unchanged.
				if (value != this.m_ZeileUeberflutung)
				{
					this.m_ZeileUeberflutung = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("ZeileUeberflutung"); }
				if (changed) { base.NotifyPropertyChanged("ZeileUeberflutung"); base.NotifyPropertyChangedFinished("ZeileUeberflutung"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten ZulHaeufigkeitUeberstau
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_ZulHaeufigkeitUeberstau", -1, false, true, false, false, false, -1, true)]
		public itemType ZulHaeufigkeitUeberstau
		{
			get
			{
				return this.m_ZulHaeufigkeitUeberstau;
			}
			set
			{
				bool changed = false;
				// Limit-style frequency stored as given; nothing in this class compares it with
				// HaeufigkeitUeberstau.
				if (value != this.m_ZulHaeufigkeitUeberstau)
				{
					this.SetModified();
					this.m_ZulHaeufigkeitUeberstau = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("ZulHaeufigkeitUeberstau"); }
				if (changed) { base.NotifyPropertyChanged("ZulHaeufigkeitUeberstau"); base.NotifyPropertyChangedFinished("ZulHaeufigkeitUeberstau"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten ZulUeberstauVolumen
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_ZulUeberstauVolumen", -1, false, true, false, false, false, -1, true)]
		public itemType ZulUeberstauVolumen
		{
			get
			{
				return this.m_ZulUeberstauVolumen;
			}
			set
			{
				bool changed = false;
				// Has no Unit attribute, unlike the cubic-metre volume properties, but the setter
				// handles it exactly the same: unrounded comparison, then SetModified and
				// notifications.
				if (value != this.m_ZulUeberstauVolumen)
				{
					this.SetModified();
					this.m_ZulUeberstauVolumen = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("ZulUeberstauVolumen"); }
				if (changed) { base.NotifyPropertyChanged("ZulUeberstauVolumen"); base.NotifyPropertyChangedFinished("ZulUeberstauVolumen"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstand0
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxWasserstand0", -1, false, true, false, false, false, -1, true)]
		public itemType MaxWasserstand0
		{
			get
			{
				// MaxWasserstand0 through MaxWasserstand4 are five independent fields; nothing
				// links them, so setting one index never touches another.
				return this.m_MaxWasserstand0;
			}
			set
			{
				bool changed = false;
				// Each index maps to its own @MaxWasserstandN parameter, so adding a sixth would
				// need a new field, property and parameter line.
				if (value != this.m_MaxWasserstand0)
				{
					this.SetModified();
					this.m_MaxWasserstand0 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxWasserstand0"); }
				if (changed) { base.NotifyPropertyChanged("MaxWasserstand0"); base.NotifyPropertyChangedFinished("MaxWasserstand0"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstand1
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxWasserstand1", -1, false, true, false, false, false, -1, true)]
		public itemType MaxWasserstand1
		{
			get
			{
				return this.m_MaxWasserstand1;
			}
			set
			{
				bool changed = false;
				// Index 1 of the series; compared unrounded and written to @MaxWasserstand1.
				if (value != this.m_MaxWasserstand1)
				{
					this.SetModified();
					this.m_MaxWasserstand1 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxWasserstand1"); }
				if (changed) { base.NotifyPropertyChanged("MaxWasserstand1"); base.NotifyPropertyChangedFinished("MaxWasserstand1"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstand2
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxWasserstand2", -1, false, true, false, false, false, -1, true)]
		public itemType MaxWasserstand2
		{
			get
			{
				return this.m_MaxWasserstand2;
			}
			set
			{
				bool changed = false;
				// Index 2; an equal assignment leaves the modified state and listeners untouched.
				if (value != this.m_MaxWasserstand2)
				{
					this.SetModified();
					this.m_MaxWasserstand2 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxWasserstand2"); }
				if (changed) { base.NotifyPropertyChanged("MaxWasserstand2"); base.NotifyPropertyChangedFinished("MaxWasserstand2"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstand3
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxWasserstand3", -1, false, true, false, false, false, -1, true)]
		public itemType MaxWasserstand3
		{
			get
			{
				return this.m_MaxWasserstand3;
			}
			set
			{
				bool changed = false;
				// Index 3; handled exactly like the other MaxWasserstand entries.
				if (value != this.m_MaxWasserstand3)
				{
					this.SetModified();
					this.m_MaxWasserstand3 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxWasserstand3"); }
				if (changed) { base.NotifyPropertyChanged("MaxWasserstand3"); base.NotifyPropertyChangedFinished("MaxWasserstand3"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstand4
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxWasserstand4", -1, false, true, false, false, false, -1, true)]
		public itemType MaxWasserstand4
		{
			get
			{
				return this.m_MaxWasserstand4;
			}
			set
			{
				bool changed = false;
				// Index 4, the last of the series written by ExecuteDbCommandResult before the
				// MaxUeberstau entries.
				if (value != this.m_MaxWasserstand4)
				{
					this.SetModified();
					this.m_MaxWasserstand4 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxWasserstand4"); }
				if (changed) { base.NotifyPropertyChanged("MaxWasserstand4"); base.NotifyPropertyChangedFinished("MaxWasserstand4"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstau0
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxUeberstau0", -1, false, true, false, false, false, -1, true)]
		public itemType MaxUeberstau0
		{
			get
			{
				// MaxUeberstau0 to MaxUeberstau4 form a second five-entry series alongside
				// MaxWasserstand, again as separate fields with no array behind them.
				return this.m_MaxUeberstau0;
			}
			set
			{
				bool changed = false;
				// Unrounded comparison; any difference marks the entity modified and notifies
				// under the name MaxUeberstau0.
				if (value != this.m_MaxUeberstau0)
				{
					this.SetModified();
					this.m_MaxUeberstau0 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxUeberstau0"); }
				if (changed) { base.NotifyPropertyChanged("MaxUeberstau0"); base.NotifyPropertyChangedFinished("MaxUeberstau0"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstau1
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxUeberstau1", -1, false, true, false, false, false, -1, true)]
		public itemType MaxUeberstau1
		{
			get
			{
				return this.m_MaxUeberstau1;
			}
			set
			{
				bool changed = false;
				// Index 1; written to @MaxUeberstau1.
				if (value != this.m_MaxUeberstau1)
				{
					this.SetModified();
					this.m_MaxUeberstau1 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxUeberstau1"); }
				if (changed) { base.NotifyPropertyChanged("MaxUeberstau1"); base.NotifyPropertyChangedFinished("MaxUeberstau1"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstau2
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxUeberstau2", -1, false, true, false, false, false, -1, true)]
		public itemType MaxUeberstau2
		{
			get
			{
				return this.m_MaxUeberstau2;
			}
			set
			{
				bool changed = false;
				// Index 2; same change test and notification order as its neighbours.
				if (value != this.m_MaxUeberstau2)
				{
					this.SetModified();
					this.m_MaxUeberstau2 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxUeberstau2"); }
				if (changed) { base.NotifyPropertyChanged("MaxUeberstau2"); base.NotifyPropertyChangedFinished("MaxUeberstau2"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstau3
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxUeberstau3", -1, false, true, false, false, false, -1, true)]
		public itemType MaxUeberstau3
		{
			get
			{
				return this.m_MaxUeberstau3;
			}
			set
			{
				bool changed = false;
				// Index 3; no rounding or range check.
				if (value != this.m_MaxUeberstau3)
				{
					this.SetModified();
					this.m_MaxUeberstau3 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxUeberstau3"); }
				if (changed) { base.NotifyPropertyChanged("MaxUeberstau3"); base.NotifyPropertyChangedFinished("MaxUeberstau3"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstau4
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxUeberstau4", -1, false, true, false, false, false, -1, true)]
		public itemType MaxUeberstau4
		{
			get
			{
				return this.m_MaxUeberstau4;
			}
			set
			{
				bool changed = false;
				// Index 4, last of this series; Bezugsniveau follows it in the parameter list.
				if (value != this.m_MaxUeberstau4)
				{
					this.SetModified();
					this.m_MaxUeberstau4 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxUeberstau4"); }
				if (changed) { base.NotifyPropertyChanged("MaxUeberstau4"); base.NotifyPropertyChangedFinished("MaxUeberstau4"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten Bezugsniveau
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[Unit("m_NN", "m NN", "Meter NN ")]
		[EvdaniaMetaData("LangzeitKnoten_Bezugsniveau", -1, false, true, false, false, false, -1, true)]
		public itemType Bezugsniveau
		{
			get
			{
				// The Unit attribute labels this metres NN; the value is stored and returned
				// without conversion.
				return this.m_Bezugsniveau;
			}
			set
			{
				bool changed = false;
				// Compared unrounded; written to @Bezugsniveau.
				if (value != this.m_Bezugsniveau)
				{
					this.SetModified();
					this.m_Bezugsniveau = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("Bezugsniveau"); }
				if (changed) { base.NotifyPropertyChanged("Bezugsniveau"); base.NotifyPropertyChangedFinished("Bezugsniveau"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten ZulHaeufigkeitUeberflutung
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_ZulHaeufigkeitUeberflutung", -1, false, true, false, false, false, -1, true)]
		public itemType ZulHaeufigkeitUeberflutung
		{
			get
			{
				return this.m_ZulHaeufigkeitUeberflutung;
			}
			set
			{
				bool changed = false;
				// Frequency limit for the Ueberflutung case, handled like ZulHaeufigkeitUeberstau
				// but written later, after Bezugsniveau.
				if (value != this.m_ZulHaeufigkeitUeberflutung)
				{
					this.SetModified();
					this.m_ZulHaeufigkeitUeberflutung = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("ZulHaeufigkeitUeberflutung"); }
				if (changed) { base.NotifyPropertyChanged("ZulHaeufigkeitUeberflutung"); base.NotifyPropertyChangedFinished("ZulHaeufigkeitUeberflutung"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstandFlut0
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxWasserstandFlut0", -1, false, true, false, false, false, -1, true)]
		public itemType MaxWasserstandFlut0
		{
			get
			{
				// MaxWasserstandFlut0 to MaxWasserstandFlut4 mirror the MaxWasserstand series as
				// five further independent fields.
				return this.m_MaxWasserstandFlut0;
			}
			set
			{
				bool changed = false;
				// Unrounded comparison; each index raises notifications under its own name.
				if (value != this.m_MaxWasserstandFlut0)
				{
					this.SetModified();
					this.m_MaxWasserstandFlut0 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxWasserstandFlut0"); }
				if (changed) { base.NotifyPropertyChanged("MaxWasserstandFlut0"); base.NotifyPropertyChangedFinished("MaxWasserstandFlut0"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstandFlut1
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxWasserstandFlut1", -1, false, true, false, false, false, -1, true)]
		public itemType MaxWasserstandFlut1
		{
			get
			{
				return this.m_MaxWasserstandFlut1;
			}
			set
			{
				bool changed = false;
				// Index 1; written to @MaxWasserstandFlut1.
				if (value != this.m_MaxWasserstandFlut1)
				{
					this.SetModified();
					this.m_MaxWasserstandFlut1 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxWasserstandFlut1"); }
				if (changed) { base.NotifyPropertyChanged("MaxWasserstandFlut1"); base.NotifyPropertyChangedFinished("MaxWasserstandFlut1"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstandFlut2
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxWasserstandFlut2", -1, false, true, false, false, false, -1, true)]
		public itemType MaxWasserstandFlut2
		{
			get
			{
				return this.m_MaxWasserstandFlut2;
			}
			set
			{
				bool changed = false;
				// Index 2; equal assignments are ignored.
				if (value != this.m_MaxWasserstandFlut2)
				{
					this.SetModified();
					this.m_MaxWasserstandFlut2 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxWasserstandFlut2"); }
				if (changed) { base.NotifyPropertyChanged("MaxWasserstandFlut2"); base.NotifyPropertyChangedFinished("MaxWasserstandFlut2"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstandFlut3
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxWasserstandFlut3", -1, false, true, false, false, false, -1, true)]
		public itemType MaxWasserstandFlut3
		{
			get
			{
				return this.m_MaxWasserstandFlut3;
			}
			set
			{
				bool changed = false;
				// Index 3; same pattern as the other Flut entries.
				if (value != this.m_MaxWasserstandFlut3)
				{
					this.SetModified();
					this.m_MaxWasserstandFlut3 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxWasserstandFlut3"); }
				if (changed) { base.NotifyPropertyChanged("MaxWasserstandFlut3"); base.NotifyPropertyChangedFinished("MaxWasserstandFlut3"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxWasserstandFlut4
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxWasserstandFlut4", -1, false, true, false, false, false, -1, true)]
		public itemType MaxWasserstandFlut4
		{
			get
			{
				return this.m_MaxWasserstandFlut4;
			}
			set
			{
				bool changed = false;
				// Index 4, last of the MaxWasserstandFlut series.
				if (value != this.m_MaxWasserstandFlut4)
				{
					this.SetModified();
					this.m_MaxWasserstandFlut4 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxWasserstandFlut4"); }
				if (changed) { base.NotifyPropertyChanged("MaxWasserstandFlut4"); base.NotifyPropertyChangedFinished("MaxWasserstandFlut4"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstauFlut0
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxUeberstauFlut0", -1, false, true, false, false, false, -1, true)]
		public itemType MaxUeberstauFlut0
		{
			get
			{
				// MaxUeberstauFlut0 to MaxUeberstauFlut4 mirror the MaxUeberstau series, again as
				// separate fields.
				return this.m_MaxUeberstauFlut0;
			}
			set
			{
				bool changed = false;
				// Unrounded comparison; a change marks the entity modified before the field is
				// overwritten.
				if (value != this.m_MaxUeberstauFlut0)
				{
					this.SetModified();
					this.m_MaxUeberstauFlut0 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxUeberstauFlut0"); }
				if (changed) { base.NotifyPropertyChanged("MaxUeberstauFlut0"); base.NotifyPropertyChangedFinished("MaxUeberstauFlut0"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstauFlut1
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxUeberstauFlut1", -1, false, true, false, false, false, -1, true)]
		public itemType MaxUeberstauFlut1
		{
			get
			{
				return this.m_MaxUeberstauFlut1;
			}
			set
			{
				bool changed = false;
				// Index 1; written to @MaxUeberstauFlut1.
				if (value != this.m_MaxUeberstauFlut1)
				{
					this.SetModified();
					this.m_MaxUeberstauFlut1 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxUeberstauFlut1"); }
				if (changed) { base.NotifyPropertyChanged("MaxUeberstauFlut1"); base.NotifyPropertyChangedFinished("MaxUeberstauFlut1"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstauFlut2
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxUeberstauFlut2", -1, false, true, false, false, false, -1, true)]
		public itemType MaxUeberstauFlut2
		{
			get
			{
				return this.m_MaxUeberstauFlut2;
			}
			set
			{
				bool changed = false;
				// Index 2; handled like its neighbours.
				if (value != this.m_MaxUeberstauFlut2)
				{
					this.SetModified();
					this.m_MaxUeberstauFlut2 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxUeberstauFlut2"); }
				if (changed) { base.NotifyPropertyChanged("MaxUeberstauFlut2"); base.NotifyPropertyChangedFinished("MaxUeberstauFlut2"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstauFlut3
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxUeberstauFlut3", -1, false, true, false, false, false, -1, true)]
		public itemType MaxUeberstauFlut3
		{
			get
			{
				return this.m_MaxUeberstauFlut3;
			}
			set
			{
				bool changed = false;
				// Index 3; no rounding or range check.
				if (value != this.m_MaxUeberstauFlut3)
				{
					this.SetModified();
					this.m_MaxUeberstauFlut3 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxUeberstauFlut3"); }
				if (changed) { base.NotifyPropertyChanged("MaxUeberstauFlut3"); base.NotifyPropertyChangedFinished("MaxUeberstauFlut3"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstauFlut4
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxUeberstauFlut4", -1, false, true, false, false, false, -1, true)]
		public itemType MaxUeberstauFlut4
		{
			get
			{
				return this.m_MaxUeberstauFlut4;
			}
			set
			{
				bool changed = false;
				// Index 4, after which ExecuteDbCommandResult moves on to MaxUeberstauDauer.
				if (value != this.m_MaxUeberstauFlut4)
				{
					this.SetModified();
					this.m_MaxUeberstauFlut4 = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxUeberstauFlut4"); }
				if (changed) { base.NotifyPropertyChanged("MaxUeberstauFlut4"); base.NotifyPropertyChangedFinished("MaxUeberstauFlut4"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberstauDauer
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[Unit("min", "min", "")]
		[EvdaniaMetaData("LangzeitKnoten_MaxUeberstauDauer", 2, false, true, false, false, false, -1, true)]
		public itemType MaxUeberstauDauer
		{
			get
			{
				// Returns a value with at most two decimals when it was set through this setter.
				return this.m_MaxUeberstauDauer;
			}
			set
			{
				bool changed = false;
				// Rounds to two decimals before comparing, like the other persisted durations:
				// 3.14159 becomes 3.14, and a later 3.1449 counts as no change.
				value = System.Math.Round(value, 2);
				if (value != this.m_MaxUeberstauDauer)
				{
					this.SetModified();
					// Rounding again leaves the already rounded value as it is.
					this.m_MaxUeberstauDauer = System.Math.Round(value, 2);
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxUeberstauDauer"); }
				if (changed) { base.NotifyPropertyChanged("MaxUeberstauDauer"); base.NotifyPropertyChangedFinished("MaxUeberstauDauer"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten AnzZulUeberstauUeberschr
		/// </summary>
		[ResultOutput("int")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_AnzZulUeberstauUeberschr", -1, false, true, false, false, false, -1, true)]
		public int AnzZulUeberstauUeberschr
		{
			get
			{
				return this.m_AnzZulUeberstauUeberschr;
			}
			set
			{
				bool changed = false;
				// Integer count; only a different number marks the entity modified.
				if (value != this.m_AnzZulUeberstauUeberschr)
				{
					this.SetModified();
					this.m_AnzZulUeberstauUeberschr = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("AnzZulUeberstauUeberschr"); }
				if (changed) { base.NotifyPropertyChanged("AnzZulUeberstauUeberschr"); base.NotifyPropertyChangedFinished("AnzZulUeberstauUeberschr"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten AnzahlBezugsniveau
		/// </summary>
		[ResultOutput("int")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_AnzahlBezugsniveau", -1, false, true, false, false, false, -1, true)]
		public int AnzahlBezugsniveau
		{
			get
			{
				return this.m_AnzahlBezugsniveau;
			}
			set
			{
				bool changed = false;
				// Same integer pattern; written to @AnzahlBezugsniveau.
				if (value != this.m_AnzahlBezugsniveau)
				{
					this.SetModified();
					this.m_AnzahlBezugsniveau = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("AnzahlBezugsniveau"); }
				if (changed) { base.NotifyPropertyChanged("AnzahlBezugsniveau"); base.NotifyPropertyChangedFinished("AnzahlBezugsniveau"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten HaeufigkeitBezugsniveau
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_HaeufigkeitBezugsniveau", -1, false, true, false, false, false, -1, true)]
		public itemType HaeufigkeitBezugsniveau
		{
			get
			{
				return this.m_HaeufigkeitBezugsniveau;
			}
			set
			{
				bool changed = false;
				// Compared unrounded, unlike the neighbouring duration properties.
				if (value != this.m_HaeufigkeitBezugsniveau)
				{
					this.SetModified();
					this.m_HaeufigkeitBezugsniveau = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("HaeufigkeitBezugsniveau"); }
				if (changed) { base.NotifyPropertyChanged("HaeufigkeitBezugsniveau"); base.NotifyPropertyChangedFinished("HaeufigkeitBezugsniveau"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MittelUeberflutungDauer
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MittelUeberflutungDauer", 2, false, true, false, false, false, -1, true)]
		public itemType MittelUeberflutungDauer
		{
			get
			{
				// Has no Unit attribute, yet its metadata carries 2 and the setter rounds, like
				// the other persisted durations.
				return this.m_MittelUeberflutungDauer;
			}
			set
			{
				bool changed = false;
				// Two-decimal rounding before comparing: 0.125 rounds half to even to 0.12, so
				// assigning 0.125 onto a stored 0.12 changes nothing.
				value = System.Math.Round(value, 2);
				if (value != this.m_MittelUeberflutungDauer)
				{
					this.SetModified();
					this.m_MittelUeberflutungDauer = System.Math.Round(value, 2);
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MittelUeberflutungDauer"); }
				if (changed) { base.NotifyPropertyChanged("MittelUeberflutungDauer"); base.NotifyPropertyChangedFinished("MittelUeberflutungDauer"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten MaxUeberflutungDauer
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("LangzeitKnoten_MaxUeberflutungDauer", 2, false, true, false, false, false, -1, true)]
		public itemType MaxUeberflutungDauer
		{
			get
			{
				return this.m_MaxUeberflutungDauer;
			}
			set
			{
				bool changed = false;
				// Same two-decimal rounding; an input of 60.004 is stored as 60.0.
				value = System.Math.Round(value, 2);
				if (value != this.m_MaxUeberflutungDauer)
				{
					this.SetModified();
					this.m_MaxUeberflutungDauer = System.Math.Round(value, 2);
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("MaxUeberflutungDauer"); }
				if (changed) { base.NotifyPropertyChanged("MaxUeberflutungDauer"); base.NotifyPropertyChangedFinished("MaxUeberflutungDauer"); }
			}
		}

		/// <summary>
		/// beschriftungsfeld Langzeitergebnisse Knoten BagatellgrenzeUeberstau
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[Unit("cbm", "cbm", "")]
		[EvdaniaMetaData("LangzeitKnoten_BagatellgrenzeUeberstau", -1, false, true, false, false, false, -1, true)]
		public itemType BagatellgrenzeUeberstau
		{
			get
			{
				// The Unit attribute labels this cubic metres; it is the last property written
				// before the Id.
				return this.m_BagatellgrenzeUeberstau;
			}
			set
			{
				bool changed = false;
				// Unrounded comparison; written to @BagatellgrenzeUeberstau.
				if (value != this.m_BagatellgrenzeUeberstau)
				{
					this.SetModified();
					this.m_BagatellgrenzeUeberstau = value;
					changed = true;
				}
				if (changed) { base.NotifyPropertyChangedStarted("BagatellgrenzeUeberstau"); }
				if (changed) { base.NotifyPropertyChanged("BagatellgrenzeUeberstau"); base.NotifyPropertyChangedFinished("BagatellgrenzeUeberstau"); }
			}
		}
		#endregion Properties

		/// <summary>
		/// Does the object represent a result output object.
		/// </summary>
		protected override bool ResultOutput
		{
			// Fixed true for every instance, with no state involved.
			get { return true; }
		}

		/// <summary>
		/// Returns the name of the table for results.
		/// </summary>
		protected override string ResultTable
		{
			// The same name, LangzeitKnoten, appears in the class-level ResultOutput attribute;
			// changing one without the other would leave the two names out of step.
			get { return "LangzeitKnoten"; }
		}

		/// <summary>
		/// Executes the database command to create the result output.
		/// </summary>
		/// <param name="command">
		/// The DB command to execute.
		/// </param>
		private void ExecuteDbCommandResult(DbCommand command)
		{
			// Each named parameter must already exist in command.Parameters; this method only
			// fills values and creates none. Values are read through the getters, so the five
			// durations arrive rounded to two decimals.
			command.Parameters["@MittelEinstauDauer"].Value = this.MittelEinstauDauer;
            command.Parameters["@AnzahlEinstau"].Value = this.AnzahlEinstau;
            command.Parameters["@MittelUeberstauVolumen"].Value = this.MittelUeberstauVolumen;
            command.Parameters["@MittelUeberstauDauer"].Value = this.MittelUeberstauDauer;
            command.Parameters["@AnzahlUeberstau"].Value = this.AnzahlUeberstau;
            // On a new instance this is null, since the field is never initialised here.
            command.Parameters["@Knoten"].Value = this.Knoten;
            command.Parameters["@MittelUeberflutungVolumen"].Value = this.MittelUeberflutungVolumen;
            command.Parameters["@AnzahlUeberflutung"].Value = this.AnzahlUeberflutung;
            command.Parameters["@MaxUeberstauVolumen"].Value = this.MaxUeberstauVolumen;
            command.Parameters["@MaxUeberflutungVolumen"].Value = this.MaxUeberflutungVolumen;
            // The three Aktuell properties are skipped here; exactly the properties with a
            // ResultOutput attribute are written.
            command.Parameters["@HaeufigkeitEinstau"].Value = this.HaeufigkeitEinstau;
            command.Parameters["@HaeufigkeitUeberstau"].Value = this.HaeufigkeitUeberstau;
            command.Parameters["@HaeufigkeitUeberflutung"].Value = this.HaeufigkeitUeberflutung;
            // ZeileUeberstau and ZeileUeberflutung are skipped after these two, matching their
            // missing ResultOutput attribute.
            command.Parameters["@ZustandsklasseUeberstau"].Value = this.ZustandsklasseUeberstau;
            command.Parameters["@ZustandsklasseUeberflutung"].Value = this.ZustandsklasseUeberflutung;
            command.Parameters["@ZulHaeufigkeitUeberstau"].Value = this.ZulHaeufigkeitUeberstau;
            command.Parameters["@ZulUeberstauVolumen"].Value = this.ZulUeberstauVolumen;
            command.Parameters["@MaxWasserstand0"].Value = this.MaxWasserstand0;
            command.Parameters["@MaxWasserstand1"].Value = this.MaxWasserstand1;
            command.Parameters["@MaxWasserstand2"].Value = this.MaxWasserstand2;
            command.Parameters["@MaxWasserstand3"].Value = this.MaxWasserstand3;
            command.Parameters["@MaxWasserstand4"].Value = this.MaxWasserstand4;
            command.Parameters["@MaxUeberstau0"].Value = this.MaxUeberstau0;
            command.Parameters["@MaxUeberstau1"].Value = this.MaxUeberstau1;
            command.Parameters["@MaxUeberstau2"].Value = this.MaxUeberstau2;
            command.Parameters["@MaxUeberstau3"].Value = this.MaxUeberstau3;
            command.Parameters["@MaxUeberstau4"].Value = this.MaxUeberstau4;
            command.Parameters["@Bezugsniveau"].Value = this.Bezugsniveau;
            command.Parameters["@ZulHaeufigkeitUeberflutung"].Value = this.ZulHaeufigkeitUeberflutung;
            command.Parameters["@MaxWasserstandFlut0"].Value = this.MaxWasserstandFlut0;
            command.Parameters["@MaxWasserstandFlut1"].Value = this.MaxWasserstandFlut1;
            command.Parameters["@MaxWasserstandFlut2"].Value = this.MaxWasserstandFlut2;
            command.Parameters["@MaxWasserstandFlut3"].Value = this.MaxWasserstandFlut3;
            command.Parameters["@MaxWasserstandFlut4"].Value = this.MaxWasserstandFlut4;
            command.Parameters["@MaxUeberstauFlut0"].Value = this.MaxUeberstauFlut0;
            command.Parameters["@MaxUeberstauFlut1"].Value = this.MaxUeberstauFlut1;
            command.Parameters["@MaxUeberstauFlut2"].Value = this.MaxUeberstauFlut2;
            command.Parameters["@MaxUeberstauFlut3"].Value = this.MaxUeberstauFlut3;
            command.Parameters["@MaxUeberstauFlut4"].Value = this.MaxUeberstauFlut4;
            // The persisted durations follow the Flut series; each carries its two-decimal value.
            command.Parameters["@MaxUeberstauDauer"].Value = this.MaxUeberstauDauer;
            command.Parameters["@AnzZulUeberstauUeberschr"].Value = this.AnzZulUeberstauUeberschr;
            command.Parameters["@AnzahlBezugsniveau"].Value = this.AnzahlBezugsniveau;
            command.Parameters["@HaeufigkeitBezugsniveau"].Value = this.HaeufigkeitBezugsniveau;
            command.Parameters["@MittelUeberflutungDauer"].Value = this.MittelUeberflutungDauer;
            command.Parameters["@MaxUeberflutungDauer"].Value = this.MaxUeberflutungDauer;
            command.Parameters["@BagatellgrenzeUeberstau"].Value = this.BagatellgrenzeUeberstau;
			// Id comes from the base entity and is always set, whereas @Original_Id is set only
			// when the command defines it.
			command.Parameters["@Id"].Value = this.Id;
		    // IndexOf returns -1 for an absent name, so commands without @Original_Id skip this
		    // assignment instead of failing on the lookup.
		    if (command.Parameters.IndexOf("@Original_Id") >= 0)
		    {
		        command.Parameters["@Original_Id"].Value = this.Id;
		    }
		    
	      	// The returned row count is discarded, and there is no catch block, so any exception
	      	// from the provider propagates to the caller.
	      	command.ExecuteNonQuery();
		}
		/// <summary>
		/// Does the object represent a structure object.
		/// </summary>
		protected override bool ModelOutput
		{
			// Fixed false, while ResultOutput above is true.
			get { return false; }
		}

		/// <summary>
		/// Executes the database command to store the object itself.
		/// </summary>
		/// <param name="command">
		/// The DB command to execute.
		/// </param>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
		}

		/// <summary>
		/// Executes a command against the database.
		/// </summary>
		/// <typeparam name="DBAttributeTyp">
		/// The properties to pass to the database.
		/// </typeparam>
		/// <param name="command">
		/// The DB command to execute.
		/// </param>
		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			// Exact type equality, not an inheritance test: a type argument derived from
			// ResultOutputAttribute fails this check and takes the else branch.
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
			{
				// Only this branch fills parameters and calls ExecuteNonQuery; the else branch
				// calls ExecuteDbCommandStamm, whose body is empty, so that command is neither
				// filled nor executed.
				this.ExecuteDbCommandResult(command);
			}
			else
				this.ExecuteDbCommandStamm(command);
		}


		#region construction and destruction

		/// <summary>
		/// Constructor for empty item.
		/// </summary>
		public LangzeitKnoten()
		{
		}

		#endregion construction and destruction
	}

}
