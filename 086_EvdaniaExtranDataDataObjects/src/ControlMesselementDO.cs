/*
 * Describes a control measuring element as a data object with a type code from
 * ETypControlMesselement and a time offset. Both are exposed through properties that raise
 * started, changed and finished notifications only when the value really changes. ResultOutput and
 * ModelOutput both return false, ResultTable is empty, and the class carries neither a
 * ResultOutput nor a DBModel attribute.
 */
using System;
using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Data.HECDataObjects;
using System.Data.Common;

namespace Evdania.Extran.Data.DataObjects
{
	[Serializable]
	[Description("")]
	public class ControlMesselementDO : EvdaniaObjektDO
	{
		#region Enumerations

		/// <summary>
		/// The numbers identify each type, not the order of the members. Counting the codes filled
		/// in at the end, 0 to 36 are each used exactly once, so any further member numbered in
		/// that range would share a value with an existing one.
		/// </summary>
		public enum ETypControlMesselement
		{
			#region Enumeration values

			/// <summary>
			/// As the zero value, FEHLER is what m_Typ holds in a new object until Typ is set.
			/// </summary>
			FEHLER = 0,
			Allgemein = 1,
			Wasserstand = 2,
			Durchfluss = 3,
			Niederschlag = 4,
			Temperatur = 5,
			Windrichtung = 6,
			Windgeschwindigkeit = 7,
			Luftdruck = 8,
			Guete1 = 12,
			Guete2 = 13,
			Guete3 = 14,
			Guete4 = 15,
			Guete5 = 16,
			Guete6 = 17,
			Tendenz = 18,
			Prognose = 19,
			Gebietsniederschlag = 20,
			GebietsniederschlagStatistik = 21,
			Außenwasserstand = 24,
            /// <summary>
            /// Abfluss
            /// </summary>
            Abfluss = 26,
            // Further types and further names of the types above, as the control link (072) reads them.
            Kantenabfluss = 27,
            Niederschlagsmittel = 28,
            Niederschlags_Vielfaches_Niederschlagsmittel = 29,
            KantenObjektStatus = 30,
            SpielwertReglerPosition = 31,
            NiederschlagsintensitaetMesselement = 32,
            Abflusselement_S112 = 33,
            InflowNormalDf01Vdim2 = 34,
            InflowNormalHex6Vdim2 = 35,
            InflowNormalHex8Vdim2 = 36,
            // Codes of the control file (084 ImportControlExt) in the free numbers
            Pumpendrehzahl = 9, SchieberOeffnung = 10, Stauklappen_Segment = 11, CSO_Ablauf = 22, CSO_Stauhoehe = 23, Wehr = 25
			#endregion
		}
		#endregion

		#region Fields

		protected ETypControlMesselement m_Typ;
		protected TimeSpan m_Zeitversatz;
		#endregion

		#region Methods


		public override int GetHelpId()
		{
			return 0;
        }
		#endregion

		#region Properties


		[Description("")]
		[EvdaniaMetaData("ControlMesselementDO_Typ", dataType:-1, isMaximized:false, isBrowsable:true, isReadOnly:false, isPassword:false, isRequired:false, maxLength:-1, recursionTest:true)]
		public ETypControlMesselement Typ
		{
			get
			{
				return m_Typ;
			}
			// Started goes out before Changed and Finished, and all three are skipped when the new
			// value equals the stored one; setting Wasserstand twice raises them once.
			set
			{
				bool raise = false;
			    if (value != m_Typ)
				{
					m_Typ = value;
					raise = true;
				}
				if (raise) NotifyPropertyChangedStarted("Typ");

				if (raise) { NotifyPropertyChanged("Typ"); NotifyPropertyChangedFinished("Typ"); }
			}
		}
		
		[Description("")]
		[EvdaniaMetaData("ControlMesselementDO_Zeitversatz", dataType:-1, isMaximized:false, isBrowsable:true, isReadOnly:false, isPassword:false, isRequired:false, maxLength:-1, recursionTest:true)]
		public TimeSpan Zeitversatz
		{
			get
			{
				return m_Zeitversatz;
			}
			set
			{
				bool raise = false;
			    // TimeSpan compares by ticks, so assigning 1.5 minutes over a stored 90 seconds
			    // counts as no change and raises nothing.
			    if (value != m_Zeitversatz)
				{
					m_Zeitversatz = value;
					raise = true;
				}
				if (raise) NotifyPropertyChangedStarted("Zeitversatz");

				if (raise) { NotifyPropertyChanged("Zeitversatz"); NotifyPropertyChangedFinished("Zeitversatz"); }
			}
		}
		#endregion

        protected override bool ResultOutput
        {
            get { return false; }
        }
        

        private void ExecuteDbCommandResult(DbCommand command)
        {
        }
        protected override bool ModelOutput
        {
            get { return false; }
        }
        
        private void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        protected override string ResultTable
        {
            get { return string.Empty; }
        }
	}
}
