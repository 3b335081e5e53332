/*
 * Holds one row of the BauwerkMax result table as a change-tracked entity and writes it to the
 * database through a DbCommand the caller supplies. Every property setter follows one pattern: it
 * compares the new value with the backing field, and only on a real difference calls SetModified,
 * stores the value and raises the started, changed and finished notifications in that order. The
 * public ExecuteDbCommand is the entry point. It handles DELETE itself by binding the Id and
 * decrementing a row count. Every other command goes through the generic ExecuteDbCommand<T>,
 * which binds all properties by parameter name and executes; INSERT first calls CheckId and
 * increments the row count.
 */
#pragma warning disable 1591

namespace Evdania.Extran.Data.DataObjects
{
	using System;
	using Evdania.Extran.Database;

	/// <summary>
	/// The table name given to the class-level ResultOutput attribute is the same string that
	/// ResultTable returns further down. The row-count key used in ExecuteDbCommand is the
	/// upper-case form of that name.
	/// </summary>
	[Serializable()][System.ComponentModel.Description("")][ResultOutput("BauwerkMax", true)]
	public class BauwerkMax : Evdania.Business.Framework.DatabaseEntity
	{
		/// <summary>
		/// Overrides the base lookup with a fixed 0 for this entity, whatever its state.
		/// </summary>
		public override int GetHelpId()
		{
			return 0;
		}


		/// <summary>
		/// The field is protected, so a subclass writing it directly bypasses SetModified and all
		/// three notifications that the setter raises.
		/// </summary>
		protected string m_Name;
		/// <summary>
		/// The 30 given here also appears in the metadata attribute below. Every numeric and date
		/// property passes -1 in that metadata position instead.
		/// </summary>
		[ResultOutput(30)]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_Name", -1, false, true, false, false, false, 30, true)]
		public string Name
		{
			get {
				return m_Name;
			}
			set {
				// The flag records whether the value actually differed, so that the notifications
				// further down fire only for a real change.
				bool changed = false;
				// For strings, != compares by value, so assigning equal text or null over null
				// leaves the entity unmodified and silent. For example, with m_Name "A" and value
				// "A", changed stays false and nothing is raised.
				if (value != m_Name) {
					// SetModified runs before the field is overwritten, so the entity is already
					// marked modified when the new value is stored and before any listener hears
					// about it.
					SetModified();
					m_Name = value;
					changed = true;
				} 
				// Started is raised ahead of the changed and finished pair. Because both blocks
				// test the same flag, the sequence is always Started, Changed, Finished, or
				// nothing at all.
				if (changed)
					NotifyPropertyChangedStarted("Name");
				if (changed)
				{
					NotifyPropertyChanged("Name");
					NotifyPropertyChangedFinished("Name");
				}
			}
		}



		protected double m_VolumenZulauf;
		/// <summary>
		/// The volume properties with a Unit attribute declare "cbm". Ueberstauvolumen, MaxVolumen
		/// and MaxDrosselabfluss carry no Unit attribute.
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm", "cbm", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_VolumenZulauf", -1, false, true, false, false, false, -1, true)]
		public double VolumenZulauf
		{
			get {
				return m_VolumenZulauf;
			}
			set {
				bool changed = false;
				// Doubles are compared with !=, which is exact: 1.0 against 1.0000000001 counts as
				// a change. A NaN never equals itself, so assigning NaN over a stored NaN marks
				// the entity modified and notifies again each time.
				if (value != m_VolumenZulauf) {
					SetModified();
					m_VolumenZulauf = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("VolumenZulauf");
				if (changed)
				{
					NotifyPropertyChanged("VolumenZulauf");
					NotifyPropertyChangedFinished("VolumenZulauf");
				}
			}
		}



		protected double m_VolumenDrosselabfluss;
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm", "cbm", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_VolumenDrosselabfluss", -1, false, true, false, false, false, -1, true)]
		public double VolumenDrosselabfluss
		{
			get {
				return m_VolumenDrosselabfluss;
			}
			set {
				bool changed = false;
				if (value != m_VolumenDrosselabfluss) {
					SetModified();
					m_VolumenDrosselabfluss = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("VolumenDrosselabfluss");
				if (changed)
				{
					NotifyPropertyChanged("VolumenDrosselabfluss");
					NotifyPropertyChangedFinished("VolumenDrosselabfluss");
				}
			}
		}



		protected double m_VolumenBeckenueberlauf;
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm", "cbm", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_VolumenBeckenueberlauf", -1, false, true, false, false, false, -1, true)]
		public double VolumenBeckenueberlauf
		{
			get {
				return m_VolumenBeckenueberlauf;
			}
			set {
				bool changed = false;
				if (value != m_VolumenBeckenueberlauf) {
					SetModified();
					m_VolumenBeckenueberlauf = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("VolumenBeckenueberlauf");
				if (changed)
				{
					NotifyPropertyChanged("VolumenBeckenueberlauf");
					NotifyPropertyChangedFinished("VolumenBeckenueberlauf");
				}
			}
		}



		protected double m_VolumenKlaerueberlauf;
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm", "cbm", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_VolumenKlaerueberlauf", -1, false, true, false, false, false, -1, true)]
		public double VolumenKlaerueberlauf
		{
			get {
				return m_VolumenKlaerueberlauf;
			}
			set {
				bool changed = false;
				if (value != m_VolumenKlaerueberlauf) {
					SetModified();
					m_VolumenKlaerueberlauf = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("VolumenKlaerueberlauf");
				if (changed)
				{
					NotifyPropertyChanged("VolumenKlaerueberlauf");
					NotifyPropertyChangedFinished("VolumenKlaerueberlauf");
				}
			}
		}



		protected double m_Restvolumen;
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm", "cbm", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_Restvolumen", -1, false, true, false, false, false, -1, true)]
		public double Restvolumen
		{
			get {
				return m_Restvolumen;
			}
			set {
				bool changed = false;
				if (value != m_Restvolumen) {
					SetModified();
					m_Restvolumen = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("Restvolumen");
				if (changed)
				{
					NotifyPropertyChanged("Restvolumen");
					NotifyPropertyChangedFinished("Restvolumen");
				}
			}
		}



		protected double m_Ueberstauvolumen;
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_Ueberstauvolumen", -1, false, true, false, false, false, -1, true)]
		public double Ueberstauvolumen
		{
			get {
				return m_Ueberstauvolumen;
			}
			set {
				bool changed = false;
				if (value != m_Ueberstauvolumen) {
					SetModified();
					m_Ueberstauvolumen = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("Ueberstauvolumen");
				if (changed)
				{
					NotifyPropertyChanged("Ueberstauvolumen");
					NotifyPropertyChangedFinished("Ueberstauvolumen");
				}
			}
		}



		protected double m_Anfangsvolumen;
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm", "cbm", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_Anfangsvolumen", -1, false, true, false, false, false, -1, true)]
		public double Anfangsvolumen
		{
			get {
				return m_Anfangsvolumen;
			}
			set {
				bool changed = false;
				if (value != m_Anfangsvolumen) {
					SetModified();
					m_Anfangsvolumen = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("Anfangsvolumen");
				if (changed)
				{
					NotifyPropertyChanged("Anfangsvolumen");
					NotifyPropertyChangedFinished("Anfangsvolumen");
				}
			}
		}



		protected double m_DauerBeckenueberlauf;
		/// <summary>
		/// The two duration properties with a Unit attribute declare "min". DauerKlaerueberlauf and
		/// DauerZulauf carry none.
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("min", "min", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_DauerBeckenueberlauf", -1, false, true, false, false, false, -1, true)]
		public double DauerBeckenueberlauf
		{
			get {
				return m_DauerBeckenueberlauf;
			}
			set {
				bool changed = false;
				if (value != m_DauerBeckenueberlauf) {
					SetModified();
					m_DauerBeckenueberlauf = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("DauerBeckenueberlauf");
				if (changed)
				{
					NotifyPropertyChanged("DauerBeckenueberlauf");
					NotifyPropertyChangedFinished("DauerBeckenueberlauf");
				}
			}
		}



		protected double m_DauerDrosselabfluss;
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("min", "min", "")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_DauerDrosselabfluss", -1, false, true, false, false, false, -1, true)]
		public double DauerDrosselabfluss
		{
			get {
				return m_DauerDrosselabfluss;
			}
			set {
				bool changed = false;
				if (value != m_DauerDrosselabfluss) {
					SetModified();
					m_DauerDrosselabfluss = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("DauerDrosselabfluss");
				if (changed)
				{
					NotifyPropertyChanged("DauerDrosselabfluss");
					NotifyPropertyChangedFinished("DauerDrosselabfluss");
				}
			}
		}



		protected double m_DauerKlaerueberlauf;
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_DauerKlaerueberlauf", -1, false, true, false, false, false, -1, true)]
		public double DauerKlaerueberlauf
		{
			get {
				return m_DauerKlaerueberlauf;
			}
			set {
				bool changed = false;
				if (value != m_DauerKlaerueberlauf) {
					SetModified();
					m_DauerKlaerueberlauf = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("DauerKlaerueberlauf");
				if (changed)
				{
					NotifyPropertyChanged("DauerKlaerueberlauf");
					NotifyPropertyChangedFinished("DauerKlaerueberlauf");
				}
			}
		}



		protected double m_DauerZulauf;
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_DauerZulauf", -1, false, true, false, false, false, -1, true)]
		public double DauerZulauf
		{
			get {
				return m_DauerZulauf;
			}
			set {
				bool changed = false;
				if (value != m_DauerZulauf) {
					SetModified();
					m_DauerZulauf = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("DauerZulauf");
				if (changed)
				{
					NotifyPropertyChanged("DauerZulauf");
					NotifyPropertyChangedFinished("DauerZulauf");
				}
			}
		}



		protected DateTime? m_AnfangBeckenueberlauf;
		/// <summary>
		/// The third metadata argument is true here and on every other nullable property, and false
		/// on Name and on all double properties.
		/// </summary>
		[ResultOutput("DateTime")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_AnfangBeckenueberlauf", -1, true, true, false, false, false, -1, true)]
		public DateTime? AnfangBeckenueberlauf
		{
			get {
				return m_AnfangBeckenueberlauf;
			}
			set {
				bool changed = false;
				// The first term catches a switch between null and a value in either direction.
				// The second is reached only when both sides are non-null, so the casts cannot
				// fail. DateTime != compares ticks only, so an equal instant with a different Kind
				// is not treated as a change.
				if ((((value == null) != (m_AnfangBeckenueberlauf == null)) || ((value != null) && ((System.DateTime)value != (System.DateTime)m_AnfangBeckenueberlauf)))) {
					SetModified();
					m_AnfangBeckenueberlauf = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("AnfangBeckenueberlauf");
				if (changed)
				{
					NotifyPropertyChanged("AnfangBeckenueberlauf");
					NotifyPropertyChangedFinished("AnfangBeckenueberlauf");
				}
			}
		}



		protected DateTime? m_AnfangDrosselabfluss;
		[ResultOutput("DateTime")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_AnfangDrosselabfluss", -1, true, true, false, false, false, -1, true)]
		public DateTime? AnfangDrosselabfluss
		{
			get {
				return m_AnfangDrosselabfluss;
			}
			set {
				bool changed = false;
				if ((((value == null) != (m_AnfangDrosselabfluss == null)) || ((value != null) && ((System.DateTime)value != (System.DateTime)m_AnfangDrosselabfluss)))) {
					SetModified();
					m_AnfangDrosselabfluss = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("AnfangDrosselabfluss");
				if (changed)
				{
					NotifyPropertyChanged("AnfangDrosselabfluss");
					NotifyPropertyChangedFinished("AnfangDrosselabfluss");
				}
			}
		}



		protected DateTime? m_AnfangKlaerueberlauf;
		[ResultOutput("DateTime")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_AnfangKlaerueberlauf", -1, true, true, false, false, false, -1, true)]
		public DateTime? AnfangKlaerueberlauf
		{
			get {
				return m_AnfangKlaerueberlauf;
			}
			set {
				bool changed = false;
				if ((((value == null) != (m_AnfangKlaerueberlauf == null)) || ((value != null) && ((System.DateTime)value != (System.DateTime)m_AnfangKlaerueberlauf)))) {
					SetModified();
					m_AnfangKlaerueberlauf = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("AnfangKlaerueberlauf");
				if (changed)
				{
					NotifyPropertyChanged("AnfangKlaerueberlauf");
					NotifyPropertyChangedFinished("AnfangKlaerueberlauf");
				}
			}
		}



		protected DateTime? m_AnfangZulauf;
		[ResultOutput("DateTime")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_AnfangZulauf", -1, true, true, false, false, false, -1, true)]
		public DateTime? AnfangZulauf
		{
			get {
				return m_AnfangZulauf;
			}
			set {
				bool changed = false;
				if ((((value == null) != (m_AnfangZulauf == null)) || ((value != null) && ((System.DateTime)value != (System.DateTime)m_AnfangZulauf)))) {
					SetModified();
					m_AnfangZulauf = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("AnfangZulauf");
				if (changed)
				{
					NotifyPropertyChanged("AnfangZulauf");
					NotifyPropertyChangedFinished("AnfangZulauf");
				}
			}
		}



		protected DateTime? m_EndeBeckenueberlauf;
		[ResultOutput("DateTime")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_EndeBeckenueberlauf", -1, true, true, false, false, false, -1, true)]
		public DateTime? EndeBeckenueberlauf
		{
			get {
				return m_EndeBeckenueberlauf;
			}
			set {
				bool changed = false;
				if ((((value == null) != (m_EndeBeckenueberlauf == null)) || ((value != null) && ((System.DateTime)value != (System.DateTime)m_EndeBeckenueberlauf)))) {
					SetModified();
					m_EndeBeckenueberlauf = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("EndeBeckenueberlauf");
				if (changed)
				{
					NotifyPropertyChanged("EndeBeckenueberlauf");
					NotifyPropertyChangedFinished("EndeBeckenueberlauf");
				}
			}
		}



		protected DateTime? m_EndeDrosselabfluss;
		[ResultOutput("DateTime")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_EndeDrosselabfluss", -1, true, true, false, false, false, -1, true)]
		public DateTime? EndeDrosselabfluss
		{
			get {
				return m_EndeDrosselabfluss;
			}
			set {
				bool changed = false;
				if ((((value == null) != (m_EndeDrosselabfluss == null)) || ((value != null) && ((System.DateTime)value != (System.DateTime)m_EndeDrosselabfluss)))) {
					SetModified();
					m_EndeDrosselabfluss = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("EndeDrosselabfluss");
				if (changed)
				{
					NotifyPropertyChanged("EndeDrosselabfluss");
					NotifyPropertyChangedFinished("EndeDrosselabfluss");
				}
			}
		}



		protected DateTime? m_EndeKlaerueberlauf;
		[ResultOutput("DateTime")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_EndeKlaerueberlauf", -1, true, true, false, false, false, -1, true)]
		public DateTime? EndeKlaerueberlauf
		{
			get {
				return m_EndeKlaerueberlauf;
			}
			set {
				bool changed = false;
				if ((((value == null) != (m_EndeKlaerueberlauf == null)) || ((value != null) && ((System.DateTime)value != (System.DateTime)m_EndeKlaerueberlauf)))) {
					SetModified();
					m_EndeKlaerueberlauf = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("EndeKlaerueberlauf");
				if (changed)
				{
					NotifyPropertyChanged("EndeKlaerueberlauf");
					NotifyPropertyChangedFinished("EndeKlaerueberlauf");
				}
			}
		}



		protected DateTime? m_EndeZulauf;
		[ResultOutput("DateTime")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_EndeZulauf", -1, true, true, false, false, false, -1, true)]
		public DateTime? EndeZulauf
		{
			get {
				return m_EndeZulauf;
			}
			set {
				bool changed = false;
				if ((((value == null) != (m_EndeZulauf == null)) || ((value != null) && ((System.DateTime)value != (System.DateTime)m_EndeZulauf)))) {
					SetModified();
					m_EndeZulauf = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("EndeZulauf");
				if (changed)
				{
					NotifyPropertyChanged("EndeZulauf");
					NotifyPropertyChangedFinished("EndeZulauf");
				}
			}
		}



		protected double m_MaxVolumen;
		/// <summary>
		/// Like the other double properties, a fresh entity starts at 0, and the setter only
		/// reports a change when a different value arrives.
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_MaxVolumen", -1, false, true, false, false, false, -1, true)]
		public double MaxVolumen
		{
			get {
				return m_MaxVolumen;
			}
			set {
				bool changed = false;
				if (value != m_MaxVolumen) {
					SetModified();
					m_MaxVolumen = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("MaxVolumen");
				if (changed)
				{
					NotifyPropertyChanged("MaxVolumen");
					NotifyPropertyChangedFinished("MaxVolumen");
				}
			}
		}

		/// <summary>
		/// The setter uses the same nullable comparison as the other date properties, so a null
		/// stored here is written as a null date through the converter in ExecuteDbCommandResult.
		/// </summary>
		protected DateTime? m_ZeitpunktMaxVolumen;
		[ResultOutput("DateTime")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_ZeitpunktMaxVolumen", -1, true, true, false, false, false, -1, true)]
		public DateTime? ZeitpunktMaxVolumen
		{
			get {
				return m_ZeitpunktMaxVolumen;
			}
			set {
				bool changed = false;
				if ((((value == null) != (m_ZeitpunktMaxVolumen == null)) || ((value != null) && ((System.DateTime)value != (System.DateTime)m_ZeitpunktMaxVolumen)))) {
					SetModified();
					m_ZeitpunktMaxVolumen = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("ZeitpunktMaxVolumen");
				if (changed)
				{
					NotifyPropertyChanged("ZeitpunktMaxVolumen");
					NotifyPropertyChangedFinished("ZeitpunktMaxVolumen");
				}
			}
		}



		protected int? m_EreignisseBeckenueberlauf;
		[ResultOutput("int")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_EreignisseBeckenueberlauf", -1, true, true, false, false, false, -1, true)]
		public int? EreignisseBeckenueberlauf
		{
			get {
				return m_EreignisseBeckenueberlauf;
			}
			set {
				bool changed = false;
				// The same two-term null check is applied to int values. For example, going from
				// null to 0 sets the first term true and counts as a change, while going from 3 to
				// 3 leaves both terms false and raises nothing.
				if ((((value == null) != (m_EreignisseBeckenueberlauf == null)) || ((value != null) && ((int)value != (int)m_EreignisseBeckenueberlauf)))) {
					SetModified();
					m_EreignisseBeckenueberlauf = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("EreignisseBeckenueberlauf");
				if (changed)
				{
					NotifyPropertyChanged("EreignisseBeckenueberlauf");
					NotifyPropertyChangedFinished("EreignisseBeckenueberlauf");
				}
			}
		}



		protected int? m_EreignisseKlaerueberlauf;
		[ResultOutput("int")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_EreignisseKlaerueberlauf", -1, true, true, false, false, false, -1, true)]
		public int? EreignisseKlaerueberlauf
		{
			get {
				return m_EreignisseKlaerueberlauf;
			}
			set {
				bool changed = false;
				if ((((value == null) != (m_EreignisseKlaerueberlauf == null)) || ((value != null) && ((int)value != (int)m_EreignisseKlaerueberlauf)))) {
					SetModified();
					m_EreignisseKlaerueberlauf = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("EreignisseKlaerueberlauf");
				if (changed)
				{
					NotifyPropertyChanged("EreignisseKlaerueberlauf");
					NotifyPropertyChangedFinished("EreignisseKlaerueberlauf");
				}
			}
		}



		protected int? m_KalendertageBeckenueberlauf;
		[ResultOutput("int")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_KalendertageBeckenueberlauf", -1, true, true, false, false, false, -1, true)]
		public int? KalendertageBeckenueberlauf
		{
			get {
				return m_KalendertageBeckenueberlauf;
			}
			set {
				bool changed = false;
				if ((((value == null) != (m_KalendertageBeckenueberlauf == null)) || ((value != null) && ((int)value != (int)m_KalendertageBeckenueberlauf)))) {
					SetModified();
					m_KalendertageBeckenueberlauf = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("KalendertageBeckenueberlauf");
				if (changed)
				{
					NotifyPropertyChanged("KalendertageBeckenueberlauf");
					NotifyPropertyChangedFinished("KalendertageBeckenueberlauf");
				}
			}
		}



		protected int? m_KalendertageKlaerueberlauf;
		[ResultOutput("int")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_KalendertageKlaerueberlauf", -1, true, true, false, false, false, -1, true)]
		public int? KalendertageKlaerueberlauf
		{
			get {
				return m_KalendertageKlaerueberlauf;
			}
			set {
				bool changed = false;
				if ((((value == null) != (m_KalendertageKlaerueberlauf == null)) || ((value != null) && ((int)value != (int)m_KalendertageKlaerueberlauf)))) {
					SetModified();
					m_KalendertageKlaerueberlauf = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("KalendertageKlaerueberlauf");
				if (changed)
				{
					NotifyPropertyChanged("KalendertageKlaerueberlauf");
					NotifyPropertyChangedFinished("KalendertageKlaerueberlauf");
				}
			}
		}



		protected int? m_EreignisseÜberlauf;
		[ResultOutput("int")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_EreignisseÜberlauf", -1, true, true, false, false, false, -1, true)]
		public int? EreignisseÜberlauf
		{
			get {
				return m_EreignisseÜberlauf;
			}
			set {
				bool changed = false;
				if ((((value == null) != (m_EreignisseÜberlauf == null)) || ((value != null) && ((int)value != (int)m_EreignisseÜberlauf)))) {
					SetModified();
					m_EreignisseÜberlauf = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("EreignisseÜberlauf");
				if (changed)
				{
					NotifyPropertyChanged("EreignisseÜberlauf");
					NotifyPropertyChangedFinished("EreignisseÜberlauf");
				}
			}
		}



		protected int? m_KalendertageUeberlauf;
		[ResultOutput("int")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_KalendertageUeberlauf", -1, true, true, false, false, false, -1, true)]
		public int? KalendertageUeberlauf
		{
			get {
				return m_KalendertageUeberlauf;
			}
			set {
				bool changed = false;
				if ((((value == null) != (m_KalendertageUeberlauf == null)) || ((value != null) && ((int)value != (int)m_KalendertageUeberlauf)))) {
					SetModified();
					m_KalendertageUeberlauf = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("KalendertageUeberlauf");
				if (changed)
				{
					NotifyPropertyChanged("KalendertageUeberlauf");
					NotifyPropertyChangedFinished("KalendertageUeberlauf");
				}
			}
		}



		protected double m_MaxDrosselabfluss;
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("BauwerkMax_MaxDrosselabfluss", -1, false, true, false, false, false, -1, true)]
		public double MaxDrosselabfluss
		{
			get {
				return m_MaxDrosselabfluss;
			}
			set {
				bool changed = false;
				if (value != m_MaxDrosselabfluss) {
					SetModified();
					m_MaxDrosselabfluss = value;
					changed = true;
				} 
				if (changed)
					NotifyPropertyChangedStarted("MaxDrosselabfluss");
				if (changed)
				{
					NotifyPropertyChanged("MaxDrosselabfluss");
					NotifyPropertyChangedFinished("MaxDrosselabfluss");
				}
			}
		}




		/// <summary>
		/// Fixed overrides, together with ModelOutput below, that report this entity as a
		/// result-output entity and not a model-output one.
		/// </summary>
		protected override bool ResultOutput
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Must match the table name in the class attribute; the row-count calls in
		/// ExecuteDbCommand use the upper-case spelling of the same name.
		/// </summary>
		protected override String ResultTable
		{
			get
			{
				return "BauwerkMax";
			}
		}

		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
			// Name is assigned as is, so a null string leaves the parameter value null instead of
			// DBNull. Double properties cannot be null and are boxed directly.
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@VolumenZulauf"].Value = VolumenZulauf;
			command.Parameters["@VolumenDrosselabfluss"].Value = VolumenDrosselabfluss;
			command.Parameters["@VolumenBeckenueberlauf"].Value = VolumenBeckenueberlauf;
			command.Parameters["@VolumenKlaerueberlauf"].Value = VolumenKlaerueberlauf;
			command.Parameters["@Restvolumen"].Value = Restvolumen;
			command.Parameters["@Ueberstauvolumen"].Value = Ueberstauvolumen;
			command.Parameters["@Anfangsvolumen"].Value = Anfangsvolumen;
			command.Parameters["@DauerBeckenueberlauf"].Value = DauerBeckenueberlauf;
			command.Parameters["@DauerDrosselabfluss"].Value = DauerDrosselabfluss;
			command.Parameters["@DauerKlaerueberlauf"].Value = DauerKlaerueberlauf;
			command.Parameters["@DauerZulauf"].Value = DauerZulauf;
			// Every nullable date goes through the converter together with the command, instead of
			// being assigned directly like the numbers.
			command.Parameters["@AnfangBeckenueberlauf"].Value = EvdaniaDateTimeConverter.ToDbObject(command, AnfangBeckenueberlauf);
			command.Parameters["@AnfangDrosselabfluss"].Value = EvdaniaDateTimeConverter.ToDbObject(command, AnfangDrosselabfluss);
			command.Parameters["@AnfangKlaerueberlauf"].Value = EvdaniaDateTimeConverter.ToDbObject(command, AnfangKlaerueberlauf);
			command.Parameters["@AnfangZulauf"].Value = EvdaniaDateTimeConverter.ToDbObject(command, AnfangZulauf);
			command.Parameters["@EndeBeckenueberlauf"].Value = EvdaniaDateTimeConverter.ToDbObject(command, EndeBeckenueberlauf);
			command.Parameters["@EndeDrosselabfluss"].Value = EvdaniaDateTimeConverter.ToDbObject(command, EndeDrosselabfluss);
			command.Parameters["@EndeKlaerueberlauf"].Value = EvdaniaDateTimeConverter.ToDbObject(command, EndeKlaerueberlauf);
			command.Parameters["@EndeZulauf"].Value = EvdaniaDateTimeConverter.ToDbObject(command, EndeZulauf);
			command.Parameters["@MaxVolumen"].Value = MaxVolumen;
			command.Parameters["@ZeitpunktMaxVolumen"].Value = EvdaniaDateTimeConverter.ToDbObject(command, ZeitpunktMaxVolumen);
			// The nullable counts are assigned directly; a null here becomes DBNull on the
			// parameter, with no conversion step like the one used for the date columns.
			command.Parameters["@EreignisseBeckenueberlauf"].Value = (object)EreignisseBeckenueberlauf ?? DBNull.Value;
			command.Parameters["@EreignisseKlaerueberlauf"].Value = (object)EreignisseKlaerueberlauf ?? DBNull.Value;
			command.Parameters["@KalendertageBeckenueberlauf"].Value = (object)KalendertageBeckenueberlauf ?? DBNull.Value;
			command.Parameters["@KalendertageKlaerueberlauf"].Value = (object)KalendertageKlaerueberlauf ?? DBNull.Value;
			command.Parameters["@EreignisseÜberlauf"].Value = (object)EreignisseÜberlauf ?? DBNull.Value;
			command.Parameters["@KalendertageUeberlauf"].Value = (object)KalendertageUeberlauf ?? DBNull.Value;
			command.Parameters["@MaxDrosselabfluss"].Value = MaxDrosselabfluss;
		    // @Id is bound unconditionally from the base entity's Id, so every non-delete command
		    // must declare it.
		    command.Parameters["@Id"].Value = Id;
			// @Original_Id is bound only when present, so the same method serves command texts
			// that define it and those that do not.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
				command.Parameters["@Original_Id"].Value = Id;
		    // The affected-row count is discarded, so a command matching no row finishes here
		    // without any signal to the caller.
		    command.ExecuteNonQuery();

		}
		/// <summary>
		/// Fixed false, opposite to ResultOutput above.
		/// </summary>
		protected override Boolean ModelOutput
		{
			get
			{
				return false;
			}
		}

		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
		}
		/// <summary>
		/// Dispatches on the type argument alone. Only ResultOutputAttribute leads to parameter
		/// binding and execution; every other type argument goes to ExecuteDbCommandStamm.
		/// </summary>
		protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
		{
			// typeof equality is exact, so a type derived from ResultOutputAttribute would take
			// the other branch.
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
				ExecuteDbCommandResult(command);
			else
				ExecuteDbCommandStamm(command);
		}


		/// <summary>
		/// Chooses a path from the start of the command text. StartsWith with a single string
		/// argument is case-sensitive and culture-sensitive, so text such as "delete ..." or text
		/// with leading spaces falls into the non-delete branch and is bound as a full row.
		/// </summary>
		public void ExecuteDbCommand(System.Data.Common.DbCommand command)
		{
			if (command.CommandText.StartsWith("DELETE"))
			{
				// The test is a substring match on the text. A DELETE whose WHERE clause uses only
				// @Original_Id skips this binding and relies on the next check instead.
				if (command.CommandText.Contains("@Id"))
					command.Parameters["@Id"].Value = Id;
				if (command.Parameters.IndexOf("@Original_Id") >= 0)
					command.Parameters["@Original_Id"].Value = Id;
				// If the delete throws, control leaves before the decrement, so the row count
				// changes only after the command has run without an exception.
				command.ExecuteNonQuery();
				// The decrement happens whatever the affected-row count was, even when the DELETE
				// removed nothing.
				DoDecrementRowCount("BAUWERKMAX");
			}
			else
			{
				// INSERT is the only command type that gets the Id check and the count increment.
				// Any other non-delete text is bound and executed without either step.
				if (command.CommandText.StartsWith("INSERT"))
				{
					// CheckId runs before any parameter is filled, so whatever it does to Id is
					// what ExecuteDbCommandResult later binds to @Id.
					CheckId();
					// The increment happens before the insert executes, so if ExecuteNonQuery
					// throws, the count has already been raised. This is the reverse of the delete
					// path above.
					DoIncrementRowCount("BAUWERKMAX");
				}
				// Calls the generic overload with ResultOutputAttribute, which routes to
				// ExecuteDbCommandResult, binds every property and runs the command.
				ExecuteDbCommand<ResultOutputAttribute>(command);
			}
		}
	}


}
