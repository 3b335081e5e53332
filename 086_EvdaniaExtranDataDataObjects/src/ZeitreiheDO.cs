using DotSpatial.Projections;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;
using Evdania.Business.Framework;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Data.Common;
using System.IO;
using System.Linq;
using DotSpatial.Data;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects
{
	[Serializable]
	[Description("")]
	public abstract class ZeitreiheDO : ModellObjektDO
	{
		#region Constructors

		public ZeitreiheDO()
		{
			// Bounds are recomputed only when Datenreihe is replaced as a whole. Adding to or
			// clearing the list in place raises no event, so AktualisiereGrenzen must then be
			// called explicitly.
			PropertyChanged += ZeitreiheDO_PropertyChanged;
		}

		#endregion

		#region Fields

		protected byte[] m_Daten;
        protected byte[] m_DatenOld;

		protected List<EvdaniaKeyValuePair<DateTime, double?>> m_Datenreihe;

        protected DateTime m_Regenbeginn;
        protected DateTime m_RegenbeginnOld;
        public static ValidationRule<ZeitreiheDO> ruleZeitreiheRegenbeginn = new ValidationRule<ZeitreiheDO>(entity => ruleZeitreiheRegenbeginn.Validate(entity, entity.Regenbeginn), new CheckElement[] {
		new CheckCondition<ZeitreiheDO>() { Condition = (Me) => Me.CheckAnfang(), Message = GetResourceString("ZeitreiheDO_Regenbeginn_ConditionValidator1"), Typ =ValidationType.Error }}, "ruleZeitreiheRegenbeginn".GetHashCode(), "Regenbeginn");

                protected DateTime m_Regenende;
                protected DateTime m_RegenendeOld;
                public static ValidationRule<ZeitreiheDO> ruleZeitreiheRegenende = new ValidationRule<ZeitreiheDO>(entity => ruleZeitreiheRegenende.Validate(entity, entity.Regenende), new CheckElement[] {
		new CheckCondition<ZeitreiheDO>() { Condition = (Me) => Me.CheckEnde(), Message = GetResourceString("ZeitreiheDO_Regenende_ConditionValidator1"), Typ =ValidationType.Error }}, "ruleZeitreiheRegenende".GetHashCode(), "Regenende");

                protected int m_Intervallbreite;
                protected int m_IntervallbreiteOld;

                protected EZeitreihe m_Typ;
                protected EZeitreihe m_TypOld;

                public static ValidationRule<ZeitreiheDO> ruleZeitreihe = new ValidationRule<ZeitreiheDO>(entity => ruleZeitreihe.Validate(entity, entity.Name),

            new CheckElement[] {
		new CheckCondition<ZeitreiheDO>() { Condition = (Me) => Me.CheckDatenreihe(), Message =GetResourceString("ZeitreiheDO_CV_ConditionClassValidator1"), Typ = ValidationType.Warning }}, "ruleZeitreihe".GetHashCode(), "");


		/// <summary>
		/// Lower limit for both bounds in CheckAnfang and CheckEnde. Non-empty series starting or
		/// ending earlier fail validation as errors.
		/// </summary>
		private static DateTime firstDate = new DateTime(1900, 1, 1);
		private HashSet<DateTime> m_ZeitIndex;

		private int m_Uebersprungen;
        
		#endregion

		#region Properties

		public override int GetHelpId()
		{
			return 0;
		}

		[ResultOutput("byte[]")]
		[DBModel("byte[]")]
		[Description("")]
		[EvdaniaMetaData("ZeitreiheDO_Daten", -1, false, true, false, false, false, -1, true)]
		public byte[] Daten {
			get { return m_Daten; }
			set {
				bool __hasValueChanged = false;

				if (value != m_Daten)
				{
					SetModified();
					m_Daten = value;
					__hasValueChanged = true;
				}

				
				if (__hasValueChanged)NotifyPropertyChangedStarted("Daten");
				
				
				if (__hasValueChanged) {
					NotifyPropertyChanged("Daten");
					NotifyPropertyChangedFinished("Daten");
				}
			}
		}

		[Description("")]
		[EvdaniaMetaData("ZeitreiheDO_Datenreihe", -1, false, false, false, false, false, -1, false)]
		public List<EvdaniaKeyValuePair<DateTime, double?>> Datenreihe {
			get { return m_Datenreihe; }
			set {
				bool __hasValueChanged = false;

				if (value != m_Datenreihe)
				{
					m_Datenreihe = value;
					__hasValueChanged = true;
				}

				
				if (__hasValueChanged)NotifyPropertyChangedStarted("Datenreihe");
				
				
				if (__hasValueChanged) {
					NotifyPropertyChanged("Datenreihe");
					NotifyPropertyChangedFinished("Datenreihe");
				}
			}
		}

		[ResultOutput("DateTime")]
		[DBModel("DateTime")]
		[Description("")]
		[EvdaniaMetaData("ZeitreiheDO_Regenbeginn", -1, false, true, true, false, false, -1, true)]
		public DateTime Regenbeginn {
			get { return m_Regenbeginn; }
			set {
				bool __hasValueChanged = false;

				if (value != m_Regenbeginn)
				{
					SetModified();
					m_Regenbeginn = value;
					__hasValueChanged = true;
				}

				
				if (__hasValueChanged)NotifyPropertyChangedStarted("Regenbeginn");
				
				// The rule is evaluated on every assignment, even when the value did not change.
				ruleZeitreiheRegenbeginn.IsValid(this); //Validator Bedingung
				
				if (__hasValueChanged) {
					NotifyPropertyChanged("Regenbeginn");
					NotifyPropertyChangedFinished("Regenbeginn");
				}
			}
		}

		[ResultOutput("DateTime")]
		[DBModel("DateTime")]
		[Description("")]
		[EvdaniaMetaData("ZeitreiheDO_Regenende", -1, false, true, true, false, false, -1, true)]
		public DateTime Regenende {
			get { return m_Regenende; }
			set {
				bool __hasValueChanged = false;

				if (value != m_Regenende)
				{
					SetModified();
					m_Regenende = value;
					__hasValueChanged = true;
				}

				
				if (__hasValueChanged)NotifyPropertyChangedStarted("Regenende");
				
				// As for Regenbeginn, validation runs on every assignment.
				ruleZeitreiheRegenende.IsValid(this); //Validator Bedingung

				if (__hasValueChanged) {
					NotifyPropertyChanged("Regenende");
					NotifyPropertyChangedFinished("Regenende");
				}
			}
		}

		[ResultOutput("int")]
		[DBModel("int")]
		[Unit("min","min","Minute")]
		[Description("Intervallbreite")]
		[EvdaniaMetaData("ZeitreiheDO_Intervallbreite", -1, false, true, true, false, false, -1, true)]
		public int Intervallbreite {
			get { return m_Intervallbreite; }
			set {
				bool __hasValueChanged = false;

				if (value != m_Intervallbreite)
				{
					SetModified();
					m_Intervallbreite = value;
					__hasValueChanged = true;
				}

				
				if (__hasValueChanged)NotifyPropertyChangedStarted("Intervallbreite");
				
				if (__hasValueChanged) {
					NotifyPropertyChanged("Intervallbreite");
					NotifyPropertyChangedFinished("Intervallbreite");
				
				}
			}
		}

		[ResultOutput("EZeitreihe")]
		[DBModel("EZeitreihe")]
		[Description("")]
		[EvdaniaMetaData("ZeitreiheDO_Typ", -1, false, true, false, false, false, -1, true)]
		public EZeitreihe Typ {
			get { return m_Typ; }
			set {
				bool __hasValueChanged = false;

				if (value != m_Typ)
				{
					SetModified();
					m_Typ = value;
					__hasValueChanged = true;
				}

				
				if (__hasValueChanged)NotifyPropertyChangedStarted("Typ");
				
				if (__hasValueChanged) {
					NotifyPropertyChanged("Typ");
					NotifyPropertyChangedFinished("Typ");
				}
			}
		}

		#endregion

		#region Methods

		protected override bool ResultOutput { get { return false; } }

		private void ExecuteDbCommandResult(DbCommand command) { }

		protected override bool ModelOutput { get { return false; } }

		private void ExecuteDbCommandStamm(DbCommand command) { }

		protected override string ResultTable { get { return string.Empty; } }

		public override bool Validate()
		{
			bool _wr = true;
			_wr &= base.Validate();
			_wr &= ruleZeitreiheRegenbeginn.IsValid(this); //Validator Bedingung
			_wr &= ruleZeitreiheRegenende.IsValid(this); //Validator Bedingung
			_wr &= ruleZeitreihe.IsValid(this);
			return _wr;
		}

		public override bool ValidateClass()
		{
			bool base_valid = base.ValidateClass();

			base_valid &= ruleZeitreihe.IsValid(this);
			return base_valid;
		}

		#endregion

		#region Timeseries Handling

		/// <summary>
		/// Test, wenn sich die verknüpfte Zeitreihe (wegen wifow) ändert
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ZeitreiheDO_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            switch (e.PropertyName)
			{
				case "Datenreihe":
					AktualisiereGrenzen();
					break;
			}
		}


		/// <summary>
		/// Erzeugt das serialisierte Byte-Array für die Zeitreihe aus der Liste 
		/// für den Export in die Datenbank
		/// </summary>
		/// <param name="db"></param>
		protected virtual void MeinExport(DirectDatabase db)
		{
            if (Datenreihe != null)
            {
                Daten = ConvertDataSeriesToByteArray(Datenreihe);
            }
		}

		/// <summary>
		/// Erzeugt das serialisierte Byte-Array für die Zeitreihe aus der Liste 
		/// für den Export in die Datenbank, verhindert aber weitere Property-Updates.
		/// </summary>
		public void UpdateDatenNoChangeNotification()
		{
            if (Datenreihe != null)
            {
                byte[] newDaten = ConvertDataSeriesToByteArray(Datenreihe);

                // Each conversion returns a new array.
                if (newDaten != m_Daten)
                {
                    SetModified();
                    m_Daten = newDaten;
                }
            }
		}

		/// <summary>
		/// Überschreibt den Export in die Ergebnisdatenbank und erzeugt das serialisierte Byte-Array für die Zeitreihe aus der Liste 
		/// für den Export in die Datenbank
		/// </summary>
		/// <param name="db"></param>
		public override void ExportToResultDB(DirectDatabase db)
		{
			// Daten must be filled before the base export writes the properties to the database.
			MeinExport(db);
			base.ExportToResultDB(db);
		}

		/// <summary>
		/// Überschreibt den Export in die Modelldatenbank und erzeugt das serialisierte Byte-Array für die Zeitreihe aus der Liste 
		/// für den Export in die Datenbank
		/// </summary>
		/// <param name="db"></param>
		public override void ExportToModelDB(DirectDatabase db)
		{
			// Same order as for the result database: serialize first, then write.
			MeinExport(db);
			base.ExportToModelDB(db);
		}

		/// <summary>
		/// Erzeugt die Liste der Zeitreihenelemente aus dem serialisierten Byte-Array, das aus der Datenbank geladen wird.
		/// </summary>
		/// <param name="db"></param>
		public override void FillFromDB(DirectDatabase db)
		{
			base.FillFromDB(db);

            if (Daten != null)
            {
                Datenreihe = ConvertByteArrayToDataSeries(Daten);
                // After loading, the list is the only holder of the data. Daten is rebuilt from it
                // by MeinExport on every export.
                Daten = null;
            }
		}

		/// <summary>
		/// Leert die vorhandenen Daten.
		/// </summary>
		public void ClearDaten()
		{
			if (Datenreihe != null)
			{
				Datenreihe.Clear();
			}
			// Both bounds are reset to DateTime.MinValue. CheckAnfang and CheckEnde still pass
			// because the list is then empty.
			Regenbeginn = DateTime.MinValue;
			Regenende = DateTime.MinValue;
		}

		/// <summary>
		/// Sortiert die Liste der Zeitreihenelemente nach dem Datum.
		/// </summary>
		public void SortDaten()
		{
			// List.Sort is not stable, so entries with equal timestamps may come out in any order.
			// Throws if Datenreihe is null.
			Datenreihe.Sort(DatenSorter);
		}

		private static int DatenSorter(EvdaniaKeyValuePair<DateTime, double?> ikvp1, EvdaniaKeyValuePair<DateTime, double?> ikvp2)
		{
			if (ikvp1.Key > ikvp2.Key) return 1;
			else if (ikvp1.Key < ikvp2.Key) return -1;
			return 0;
		}

		/// <summary>
		/// Ermittelt und speichert den Beginn und das Ende der Datenreihe.
		/// </summary>
		public void AktualisiereGrenzen()
		{
			if (Datenreihe?.Count > 0)
			{
				Regenbeginn = Datenreihe.First().Key;
				// The end is the last timestamp plus one interval, so it marks the end of the last
				// interval, not its start. For example, last key 10:00 with Intervallbreite 5
				// gives 10:05. First and Last only give the bounds if the list is sorted, so call
				// SortDaten beforehand.
				Regenende = Datenreihe.Last().Key.AddMinutes(Intervallbreite);
			}
			else
			{
				Regenbeginn = DateTime.MinValue;
				Regenende = DateTime.MinValue;
			}
		}

		/// <summary>
		/// Testet ob der Beginn der Datenreihe im zulässigen Bereich liegt.
		/// </summary>
		/// <returns></returns>
		private bool CheckAnfang()
		{
			// An empty or missing series passes the begin check. Its absence is reported only by
			// CheckDatenreihe, as a critical warning.
			if (Datenreihe == null || !Datenreihe.Any()) return true;

			return Regenbeginn >= firstDate;
		}

		/// <summary>
		/// Testet ob das Ende der Datenreihe im zulässigen Bereich liegt.
		/// </summary>
		/// <returns></returns>
		private bool CheckEnde()
		{
			// As in CheckAnfang, an empty series is not flagged here.
			if (Datenreihe == null || !Datenreihe.Any()) return true;

			return Regenende >= firstDate;
		}

		/// <summary>
		/// Testet ob die Datenreihe Daten enthält.
		/// </summary>
		/// <returns></returns>
		private bool CheckDatenreihe()
		{
			// Eine leere Datenreihe sollte als fehlend angesehen werden und nicht als Fehler im Validator ausgewiesen werden.
			// So ist wenigstens die Warnung im UI angewiesen, dass die Zeitreihe nicht verfügbar ist (bzw. leer ist)
			if (Datenreihe == null || !Datenreihe.Any()) return false;

			return true;
		}

		/// <summary>
		/// Berechnet die Anzahl Jahre in dem die Zeitreihe Daten enthält wobei bereits angefangene
		/// Zeitabschnitte auf ein ganzes Jahr aufgerundet werden.
		/// </summary>
		/// <returns></returns>
		public double DauerBrutto()
		{
			int jahrEnde = Regenende.Year;

			// Annahme, dass ein exakt an Jahresgrenzen orientiertes Ende
			// gleichzeitig das Ende eines Jahres und den Anfang eines neuen Jahres markiert.
			// Es wird also das vorangegangene Jahr als letztes gültiges Jahr interpretiert.
			if (Regenende.Day == 1 && Regenende.Month == 1 && Regenende.Hour == 0 && Regenende.Minute == 0)
			{
				jahrEnde--;
			}
			return jahrEnde - Regenbeginn.Year + 1;
		}

		/// <summary>
		/// Berechnet die Anzahl Jahre in dem die Zeitreihe Daten enthält genau.
		/// </summary>
		/// <returns></returns>
		public double DauerNetto()
		{
			// Exact span in mean Julian years. For example, 730.5 days give 730.5/365.25 = 2.0.
			// Both bounds are DateTime.MinValue after ClearDaten, which gives 0.
			return ((Regenende - Regenbeginn).TotalDays) / 365.25;
		}

		/// <summary>
		/// Gibt an, wieviele Datensätze beim Einlesen der Zeitreihe übersprungen wurden, weil bereits ein 
		/// Datensatz für den angegebenen Zeitpunkt vorhanden war.
		/// Muss nach AddDatensatz ausgwertet werden bevor die nächste Zeitreihe eingelesen wird.
		/// </summary>
		public int Uebersprungen { get { return m_Uebersprungen; } set { m_Uebersprungen = value; } }

		/// <summary>
		/// Muss vor dem wiederholten Aufruf von AddDatensatz aufgerufen werden. Sie bereitet den 
		/// internen Index auf das Einlesen von Datensätzen vor.
		/// </summary>
		public void PrepareAddDatensatz()
		{
			// Must run before AddDatensatz, which uses m_ZeitIndex and would fail while it is
			// null. Datenreihe must not be null here. The index starts with the timestamps already
			// in the list, so duplicates of existing entries are also skipped.
			m_ZeitIndex = new HashSet<DateTime>();
			// The skip counter restarts with each preparation, so read it before preparing the
			// next series.
			m_Uebersprungen = 0;

			foreach (EvdaniaKeyValuePair<DateTime, double?> dn in Datenreihe)
			{
				m_ZeitIndex.Add(dn.Key);
			}
		}

		/// <summary>
		/// Fügt die Datenreihe einen neuen Datensatz hinzu.
		/// </summary>
		/// <param name="zeit"></param>
		/// <param name="wert"></param>
		public void AddDatensatz(DateTime zeit, double? wert)
		{
			// A timestamp already present keeps its first value. Later duplicates are only counted
			// in Uebersprungen.
			if (!m_ZeitIndex.Contains(zeit))
			{
				// Adding does not sort the list or update Regenbeginn and Regenende.
				Datenreihe.Add(new EvdaniaKeyValuePair<DateTime, double?>(zeit, wert));
				m_ZeitIndex.Add(zeit);
			}
			else
			{
				m_Uebersprungen++;
			}
		}
        

		/// <summary>
		/// Erzeugt ein serialisiertes Byte-Array aus einer Liste von Zeitreihenelementen.
		/// Das Format in dem die Daten serialisiert sind ist (Anzahl Elemente, Zeitwert, 
		/// Wert, ... Zeitwert, Wert, Anzahl Elemente).
		/// Die Anzahl Elemente wird auch am Ende noch einmal geschrieben, um den korrekten Aufbau sicherstellen zu können.
		/// Die Zeitwerte sind als Long (DateTime.ToBinary()) serialisiert.
		/// Die Werte sind als double (wobei double.MinValue äqivalent einem Null Wert ist) seriealisiert.
		/// </summary>
		/// <param name="dataSeries"></param>
		/// <returns></returns>
		public static byte[] ConvertDataSeriesToByteArray(List<EvdaniaKeyValuePair<DateTime, double?>> dataSeries)
		{
			// Layout is a 4-byte count, 16 bytes per element and a 4-byte count again. For
			// example, 2 elements give 16*2+8 = 40 bytes. The array is exactly that size, so the
			// stream cannot grow and any extra write would throw.
			byte[] data = new Byte[16 * dataSeries.Count + 8];							// 8 byte for int32 count at the beginning and end, 16 byte for each element (long timestamp, double value)

			MemoryStream ms = new MemoryStream(data);
			BinaryWriter bw = new BinaryWriter(ms);

			bw.Write(dataSeries.Count);

			for (int idx = 0; idx < dataSeries.Count; idx++)
			{
				// ToBinary keeps the DateTimeKind, so FromBinary restores the same kind on
				// reading.
				bw.Write(dataSeries[idx].Key.ToBinary());
				if (dataSeries[idx].Value != null)
				{
					bw.Write((Double)dataSeries[idx].Value);
				}
				else
				{
					// double.MinValue stands for a missing value. A real value equal to
					// double.MinValue would therefore read back as null.
					bw.Write(double.MinValue);
				}
			}
			// The count is written a second time at the end. The reader uses it to tell this
			// format from the older one when both have the same length.
			bw.Write(dataSeries.Count);

			// Closing the writer also closes the stream, but the returned array still holds the
			// written bytes.
			bw.Close();

			return data;
		}

		/// <summary>
		/// Erzeugt die Zeitreihe aus einem serialisierten Byte-Array im Format der Methode
		/// ConvertDataSeriesToByteArray.
		/// </summary>
		/// <param name="byteArray"></param>
		/// <returns></returns>
		public static List<EvdaniaKeyValuePair<DateTime, double?>> ConvertByteArrayToDataSeries(byte[] byteArray)
		{
			MemoryStream ms = new MemoryStream(byteArray);
			BinaryReader br = new BinaryReader(ms);

			long length = ms.Length;

			List<EvdaniaKeyValuePair<DateTime, double?>> dataSeries = new List<EvdaniaKeyValuePair<DateTime, double?>>();
			int anzahlElemente = br.ReadInt32();

			// Es gibt zwei Formate, einmal mit Gültigkeit des Datenreihenelements und einmal ohne.
			// Das ältere Format mit Gültigkeit ist daran erkennbar, dass es am Ende keinen zweiten Integer enthält.

			int format = 0; // unbestimmtes Format
			// The format is told apart by total length alone. With 3 elements the older format
			// (count, then time, validity flag and value per element) takes 17*3+4 = 55 bytes, and
			// the current one takes 16*3+8 = 56 bytes. Any other length falls into format 0.
			if (length == 17 * anzahlElemente + 4)
				format = 1; // mit Valid und einem Integer
			else if (length == 16 * anzahlElemente + 8)
				format = 2; // ohne Valid mit zwei Integer
			else
				format = 0; // unbestimmtes Format

			// At exactly 4 elements both formulas give 72 bytes, so the length test always picks
			// format 1 first. The trailing Int32 then decides the format: it equals the count only
			// when the current format wrote it.
			if (anzahlElemente == 4) // bei vier Elementen ergeben beide Formate dieselbe Länge
			{
				if (format == 1)
				{
					long pos = ms.Position;
					// Jump to the last 4 bytes to read the possible trailing count. The position
					// is restored afterwards so element reading still starts right after the
					// leading count.
					ms.Position = length - 4;
					int hint = br.ReadInt32();
					if (hint == anzahlElemente)
						format = 2;
					ms.Position = pos;
				}
			}
			for (int idx = 0; idx < anzahlElemente; idx++)
			{
				switch(format)
				{
					case 0:
					{
						// In format 0 the length matches neither layout. It is read like the
						// current layout, but every negative value is taken as null, not just
						// double.MinValue.
						EvdaniaKeyValuePair<DateTime, double?> newElement = new EvdaniaKeyValuePair<DateTime, double?>(DateTime.FromBinary(br.ReadInt64()), br.ReadDouble());
						if (newElement.Value < 0)
							newElement.Value = null;

						dataSeries.Add(newElement);
						break;
					}
					case 1:
					{
						DateTime zeit = DateTime.FromBinary(br.ReadInt64());
						// In the older layout the validity byte sits between timestamp and value.
						// When it is false, the stored value is discarded and the element becomes
						// null.
						bool valid = br.ReadBoolean();
						double wert = br.ReadDouble();

						double? newWert = valid ? wert : (double?)null;
						EvdaniaKeyValuePair<DateTime, double?> newElement = new EvdaniaKeyValuePair<DateTime, double?>(zeit, newWert);
						dataSeries.Add(newElement);
						break;
					}
					case 2:
					{
						DateTime zeit = DateTime.FromBinary(br.ReadInt64());
						double wert = br.ReadDouble();

						// Only the exact double.MinValue sentinel written by
						// ConvertDataSeriesToByteArray becomes null. Every other value, negative
						// ones included, is kept.
						double? newWert = wert == double.MinValue ? (double?)null : wert;
						EvdaniaKeyValuePair<DateTime, double?> newElement = new EvdaniaKeyValuePair<DateTime, double?>(zeit, newWert);
						dataSeries.Add(newElement);
						break;
					}
				}
			}

			br.Close();

			return dataSeries;
		}

		#endregion
	}
}
