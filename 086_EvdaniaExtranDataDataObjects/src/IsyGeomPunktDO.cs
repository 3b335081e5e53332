using System;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Gis.Base;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Klasse zur Verwaltung eines Punktobjekts
	/// </summary>
	[Serializable]
	[Description("")]
	[DBModel("IsyGeomPunkt", true)]
	public class IsyGeomPunktDO : IsyGeomObjectDO
	{
		#region Privat member

		#region Member

		/// <summary>
		/// Kanten ID
		/// </summary>
		protected int? m_KanteId;
		/// <summary>
		/// Rechtswert
		/// </summary>
		protected double? m_Rechtswert;
		/// <summary>
		/// Hochwert
		/// </summary>
		protected double? m_Hochwert;
		/// <summary>
		/// Punkthöhe
		/// </summary>
		protected double? m_Punkthoehe;
		/// <summary>
		/// Punktattr_Abw
		/// </summary>
		protected string m_PktattrAbw;
		/// <summary>
		/// Lagegest
		/// </summary>
		protected short? m_Lagegest;
		/// <summary>
		/// Hoehengenst
		/// </summary>
		protected short? m_Hoehengenst;
		/// <summary>
		/// Num
		/// </summary>
		protected short? m_Num;

		#endregion

		#region Old-Values

		/// <summary>
		/// Kanten ID
		/// </summary>
		protected int? m_KanteIdOld;
		/// <summary>
		/// Rechtswert
		/// </summary>
		protected double? m_RechtswertOld;
		/// <summary>
		/// Hochwert
		/// </summary>
		protected double? m_HochwertOld;
		/// <summary>
		/// Punkthöhe
		/// </summary>
		protected double? m_PunkthoeheOld;
		/// <summary>
		/// Punktattr_Abw
		/// </summary>
		protected string m_PktattrAbwOld;
		/// <summary>
		/// Lagegest
		/// </summary>
		protected short? m_LagegestOld;
		/// <summary>
		/// Hoehengenst
		/// </summary>
		protected short? m_HoehengenstOld;
		/// <summary>
		/// Num
		/// </summary>
		protected short? m_NumOld;

		#endregion

		#endregion

		#region DatabaseEntity Overrides

		/// <summary>
		/// Hilfe-Id
		/// </summary>
		/// <returns></returns>
		public override Int32 GetHelpId()
		{
			// Always 0; no help topic is linked to a point.
			return 0;
		}

		/// <summary>
		/// KanteId
		/// </summary>
		[DBModel("int")]
		[Description("")]
		[EvdaniaMetaData("IsyGeomPunktDO_KanteId", -1, true, true, false, false, false, -1, false)]
		public int? KanteId
		{
			get { return m_KanteId; }
			set
			{
				// The change check, SetModified and the three notifications follow the same
				// pattern in every property setter. Assigning an equal value, including null to
				// null, neither marks the object modified nor raises notifications.
				bool valueChanged = false;
				if (value != m_KanteId)
				{
					SetModified();
					m_KanteId = value;
					valueChanged = true;
				}
				if (valueChanged)
				{
					NotifyPropertyChangedStarted("KanteId");
					NotifyPropertyChanged("KanteId");
					NotifyPropertyChangedFinished("KanteId");
				}
			}
		}
		/// <summary>
		/// Rechtswert
		/// </summary>
		[DBModel("double")]
		[Description("")]
		[EvdaniaMetaData("IsyGeomPunktDO_Rechtswert", -1, true, true, false, false, false, -1, true)]
		public double? Rechtswert
		{
			get { return m_Rechtswert; }
			set
			{
			    var valueChanged = false;
				if (value != m_Rechtswert)
				{
					SetModified();
					m_Rechtswert = value;
					valueChanged = true;
				}
				if (valueChanged)
				{
					NotifyPropertyChangedStarted("Rechtswert");
					NotifyPropertyChanged("Rechtswert");
					NotifyPropertyChangedFinished("Rechtswert");
				}
			}
		}
		/// <summary>
		/// Hochwert
		/// </summary>
		[DBModel("double")]
		[Description("")]
		[EvdaniaMetaData("IsyGeomPunktDO_Hochwert", -1, true, true, false, false, false, -1, true)]
		public double? Hochwert
		{
			get { return m_Hochwert; }
			set
			{
				bool valueChanged = false;
				if (value != m_Hochwert)
				{
					SetModified();
					m_Hochwert = value;
					valueChanged = true;
				}
				if (valueChanged)
				{
					NotifyPropertyChangedStarted("Hochwert");
					NotifyPropertyChanged("Hochwert");
					NotifyPropertyChangedFinished("Hochwert");
				}
			}
		}
		/// <summary>
		/// Punkthoehe
		/// </summary>
		[DBModel("double")]
		[Description("")]
		[EvdaniaMetaData("IsyGeomPunktDO_Punkthoehe", -1, true, true, false, false, false, -1, true)]
		public double? Punkthoehe
		{
			get { return m_Punkthoehe; }
			set
			{
				bool valueChanged = false;
				if (value != m_Punkthoehe)
				{
					SetModified();
					m_Punkthoehe = value;
					valueChanged = true;
				}
				if (valueChanged)
				{
					NotifyPropertyChangedStarted("Punkthoehe");
					NotifyPropertyChanged("Punkthoehe");
					NotifyPropertyChangedFinished("Punkthoehe");
				}
			}
		}
		/// <summary>
		/// Punktattr_Abw
		/// </summary>
		[DBModel(4)]
		[Description("")]
		[EvdaniaMetaData("IsyGeomPunktDO_PktattrAbw", -1, false, true, false, false, false, 4, true)]
		public string PktattrAbw
		{
			get { return m_PktattrAbw; }
			set
			{
				bool valueChanged = false;
				if (value != m_PktattrAbw)
				{
					SetModified();
					m_PktattrAbw = value;
					valueChanged = true;
				}
				if (valueChanged)
				{
					NotifyPropertyChangedStarted("PktattrAbw");
					NotifyPropertyChanged("PktattrAbw");
					NotifyPropertyChangedFinished("PktattrAbw");
				}
			}
		}
		/// <summary>
		/// Lagegest
		/// </summary>
		[DBModel("short")]
		[Description("")]
		[EvdaniaMetaData("IsyGeomPunktDO_Lagegest", -1, true, true, false, false, false, -1, true)]
		public short? Lagegest
		{
			get { return m_Lagegest; }
			set
			{
				bool valueChanged = false;
				if (value != m_Lagegest)
				{
					SetModified();
					m_Lagegest = value;
					valueChanged = true;
				}
				if (valueChanged)
				{
					NotifyPropertyChangedStarted("Lagegest");
					NotifyPropertyChanged("Lagegest");
					NotifyPropertyChangedFinished("Lagegest");
				}
			}
		}
		/// <summary>
		/// Hoehengenst
		/// </summary>
		[DBModel("short")]
		[Description("")]
		[EvdaniaMetaData("IsyGeomPunktDO_Hoehengenst", -1, true, true, false, false, false, -1, true)]
		public short? Hoehengenst
		{
			get { return m_Hoehengenst; }
			set
			{
				bool valueChanged = false;
				if (value != m_Hoehengenst)
				{
					SetModified();
					m_Hoehengenst = value;
					valueChanged = true;
				}
				if (valueChanged)
				{
					NotifyPropertyChangedStarted("Hoehengenst");
					NotifyPropertyChanged("Hoehengenst");
					NotifyPropertyChangedFinished("Hoehengenst");
				}
			}
		}
		/// <summary>
		/// Num
		/// </summary>
		[DBModel("short")]
		[Description("")]
		[EvdaniaMetaData("IsyGeomPunktDO_Num", -1, true, true, false, false, false, -1, true)]
		public short? Num
		{
			get { return m_Num; }
			set
			{
				bool valueChanged = false;
				if (value != m_Num)
				{
					SetModified();
					m_Num = value;
					valueChanged = true;
				}
				if (valueChanged)
				{
					NotifyPropertyChangedStarted("Num");
					NotifyPropertyChanged("Num");
					NotifyPropertyChangedFinished("Num");
				}
			}
		}

		/// <summary>
		/// Erlaubte Ausgabe in Ergebnisdatenbank?
		/// </summary>
		protected override Boolean ResultOutput
		{
			get { return false; }
		}

		/// <summary>
		/// Abspeichern eines Datensatzes in die Ergebnisdatenbank.
		/// </summary>
		/// <param name="command">Zu ergänzendes Command</param>
		private void ExecuteDbCommandResult(DbCommand command)
		{

		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		public IsyGeomPunktDO()
			: base() { }

		/// <summary>
		/// Konstruktor mit Parametern
		/// </summary>
		/// <param name="punkt">Punkt, der der zu kopierende Punkt ist</param>
		public IsyGeomPunktDO(IsyGeomPunktDO punkt)
			: base()
		{
			// Only the three coordinates are copied. KanteId, PktattrAbw, Lagegest, Hoehengenst,
			// Num, GeometrieId and Id keep the values of a new object. Because the public setters
			// are used, the copy is marked modified.
			Rechtswert = punkt.Rechtswert;
			Hochwert = punkt.Hochwert;
			Punkthoehe = punkt.Punkthoehe;
		}

		/// <summary>
		/// Erlaubte Ausgabe in Modelldatenbank?
		/// </summary>
		protected override Boolean ModelOutput
		{
			get { return true; }
		}

		/// <summary>
		/// Ergebnisdatenbanktabellenname.
		/// </summary>
		protected override string ResultTable
		{
			get { return "IsyGeomPunkt"; }
		}

		/// <summary>
		/// Abspeichern eines Datensatzes in die Modelldatenbank.
		/// </summary>
		/// <param name="command">Zu ergänzendes Command</param>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
			// The parameter names must match the command prepared for the IsyGeomPunkt table. An
			// indexer lookup of a parameter the command lacks fails before ExecuteNonQuery runs.
			command.Parameters["@KanteId"].Value = KanteId;
			command.Parameters["@Rechtswert"].Value = Rechtswert;
			command.Parameters["@Hochwert"].Value = Hochwert;
			command.Parameters["@Punkthoehe"].Value = Punkthoehe;
			command.Parameters["@PktattrAbw"].Value = PktattrAbw;
			command.Parameters["@Lagegest"].Value = Lagegest;
			command.Parameters["@Hoehengenst"].Value = Hoehengenst;
			command.Parameters["@Num"].Value = Num;
			command.Parameters["@GeometrieId"].Value = GeometrieId;
			command.Parameters["@Id"].Value = Id;
			// @Original_Id exists only on some commands, so its presence is checked first. When
			// present, it receives the same Id as @Id, so the row is matched by its current Id.
			if (command.Parameters.IndexOf(@"@Original_Id") >= 0)
			{
				command.Parameters[@"@Original_Id"].Value = Id;
			}
			command.ExecuteNonQuery();
		}
		/// <summary>
		/// Kopiert die vorhandenen Werte
		/// </summary>
		protected override void Copy2Old()
		{
			// GeometrieId is saved here along with the point fields, because the base class does
			// not override Copy2Old. CopyFromOld must restore the same set of fields.
			m_KanteIdOld = m_KanteId;
			m_RechtswertOld = m_Rechtswert;
			m_HochwertOld = m_Hochwert;
			m_PunkthoeheOld = m_Punkthoehe;
			m_PktattrAbwOld = m_PktattrAbw;
			m_LagegestOld = m_Lagegest;
			m_HoehengenstOld = m_Hoehengenst;
			m_NumOld = m_Num;
			m_GeometrieIdOld = m_GeometrieId;
		}
		/// <summary>
		/// Kopiert die alten Werte
		/// </summary>
		protected override void CopyFromOld()
		{
			// Restoring goes through the public setters. Every field that differs from its saved
			// value is marked modified again and raises notifications.
			KanteId = m_KanteIdOld;
			Rechtswert = m_RechtswertOld;
			Hochwert = m_HochwertOld;
			Punkthoehe = m_PunkthoeheOld;
			PktattrAbw = m_PktattrAbwOld;
			Lagegest = m_LagegestOld;
			Hoehengenst = m_HoehengenstOld;
			Num = m_NumOld;
			GeometrieId = m_GeometrieIdOld;
		}

		/// <summary>
		/// Daten schreiben
		/// </summary>
		/// <typeparam name="DBAttributeTyp">DBAttribut</typeparam>
		/// <param name="command">zu ergänzendes Command</param>
		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			// Ergebnisausgabe in Datenbank
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
			{
				// No result output is written, since ExecuteDbCommandResult is empty and
				// ResultOutput is false. Any other attribute type writes to the model table.
				ExecuteDbCommandResult(command);
			}
			else // Modelldatenbank stamm
			{
				ExecuteDbCommandStamm(command);
			}
		}

		#endregion

		#region Funktionen

		/// <summary>
		/// zum Setzen von drei double-Werten ohne Rundung
		/// </summary>
		/// <param name="rechts">Wert in Rechtsrichtung</param>
		/// <param name="hoch">Wert in Hochrichtung</param>
		/// <param name="hoehe">Wert in Höhenrichtung</param>
		public void Set(double? rechts, double? hoch, double? hoehe)
		{
			// No rounding is applied here, unlike the ...Round setters and Position. Each changed
			// coordinate raises its own notification.
			Rechtswert = rechts;
			Hochwert = hoch;
			Punkthoehe = hoehe;
		}
		/// <summary>
		/// zum Setzen von Rechtswert mit Rundung
		/// </summary>
		public double? RechtswertRound
		{
			set
			{
				// Rounds to three decimals, for example 3512345.67849 becomes 3512345.678. This
				// setter writes the field directly, so it neither calls SetModified nor raises
				// notifications. The other two ...Round setters behave the same way.
				if (value != null)
				{
					m_Rechtswert = Math.Round((double)value, 3);
				}
				else
				{
					m_Rechtswert = null;
				}
			}
		}

		/// <summary>
		/// zum Setzen von Hochwert mit Rundung
		/// </summary>
		public double? HochwertRound
		{
			set
			{
				if (value != null)
				{
					m_Hochwert = Math.Round((double)value, 3);
				}
				else
				{
					m_Hochwert = null;
				}
			}
		}

		/// <summary>
		/// zum Setzen von Punkthoehe mit Rundung
		/// </summary>
		public double? PunkthoeheRound
		{
			set
			{
				if (value != null)
				{
					m_Punkthoehe = Math.Round((double)value, 3);
				}
				else
				{
					m_Punkthoehe = null;
				}
			}
		}

		/// <summary>
		/// Berechnet Abstand vom dem aufgrufenden Punkt in xy-Ebene zu einem zweiten Punkt
		/// </summary>
		/// <param name="punkt">Punkt, zu dem Abstand gesucht ist</param>
		/// <returns>Abstand zwischen zwei Punkten</returns>
		public double? Abstand2d(IsyGeomPunktDO punkt)
		{
			// The result is null if either point lacks a Rechtswert or Hochwert, or if punkt is
			// null. The failing cast or member access throws, and the catch discards the
			// exception.
			double? distance = null;
			try
			{
				// Berechnung des Abstands
				var dRw = (double)punkt.Rechtswert - (double)Rechtswert;
				var dHw = (double)punkt.Hochwert - (double)Hochwert;
				// Example: (0,0) to (3,4) gives 5.
				distance = Math.Sqrt(dRw * dRw + dHw * dHw);
			}
			catch (Exception) { }

			return distance;
		}

		/// <summary>
		/// Berechnet Abstand vom dem aufgrufenden Punkt in xyz-Ebene zu einem zweiten Punkt
		/// </summary>
		/// <param name="punkt">Punkt, zu dem Abstand gesucht ist</param>
		/// <returns>Abstand zwischen zwei Punkten</returns>
		public double? Abstand3d(IsyGeomPunktDO punkt)
		{
			// The result is null if any of the six coordinates is missing or punkt is null, so
			// there is no fallback to the 2D distance.
			double? distance = null;
			try
			{
				var dRw = (double)punkt.Rechtswert - (double)Rechtswert;
				var dHw = (double)punkt.Hochwert - (double)Hochwert;
				var dPkth = (double)punkt.Punkthoehe - (double)Punkthoehe;
				// Example: (0,0,0) to (1,2,2) gives 3.
				distance = Math.Sqrt(dRw * dRw + dHw * dHw + dPkth * dPkth);
			}
			catch (Exception) { }

			return distance;
		}

		/// <summary>
		/// Berechnet den Punkt zwischen zwei Punkten
		/// </summary>
		/// <param name="punkt">Punkt, zu de rim Mittel gesucht ist</param>
		/// <returns>der Mittelpunkt zwischen zwei Punkten</returns>
		public IsyGeomPunktDO Mitte(IsyGeomPunktDO punkt)
		{
			// Each axis is handled on its own. If both values are present, the result is their
			// mean. If only one is present, that value is used. If neither is present, the axis
			// stays null. Example: Hochwert 10 and 20 gives 15, and Hochwert 10 and null gives 10.
			// The other fields stay at their defaults.
			var neu = new IsyGeomPunktDO();
			// Mitte in hoch von this und Param
			if (punkt.Hochwert != null && Hochwert != null)
				neu.Hochwert = (punkt.Hochwert + Hochwert) / 2;
			else if (punkt.Hochwert != null)
				neu.Hochwert = punkt.Hochwert;
			else if (Hochwert != null)
				neu.Hochwert = Hochwert;
			// Mitte in rechts von this und Param
			if (punkt.Rechtswert != null && Rechtswert != null)
				neu.Rechtswert = (punkt.Rechtswert + Rechtswert) / 2;
			else if (punkt.Rechtswert != null)
				neu.Rechtswert = punkt.Rechtswert;
			else if (Rechtswert != null)
				neu.Rechtswert = Rechtswert;
			// Mitte in hoehe von this und Param
			if (punkt.Punkthoehe != null && Punkthoehe != null)
				neu.Punkthoehe = (punkt.Punkthoehe + Punkthoehe) / 2;
			else if (punkt.Punkthoehe != null)
				neu.Punkthoehe = punkt.Punkthoehe;
			else if (Punkthoehe != null)
				neu.Punkthoehe = Punkthoehe;

			return neu;
		}

		/// <summary>
		/// Property mit den Koordinaten [rechts, hoch, hoehe]
		/// </summary>
		public double[] Position
		{
			get
			{
				// A missing coordinate is reported as 0, so a read-back cannot tell a null
				// coordinate from a real 0. Each read returns a new array.
				double rechts = 0;
				if (Rechtswert != null)
					rechts = (double)Rechtswert;
				double hoch = 0;
				if (Hochwert != null)
					hoch = (double)Hochwert;
				double hoehe = 0;
				if (Punkthoehe != null)
					hoehe = (double)Punkthoehe;
				var voll = new double[3];
				voll[0] = rechts;
				voll[1] = hoch;
				voll[2] = hoehe;
				return voll;
			}

			set
			{
				// The value needs at least three entries. Values are rounded to three decimals,
				// and because the ...Round setters are used, no modification flag or notification
				// is raised.
				RechtswertRound = value[0];
				HochwertRound = value[1];
				PunkthoeheRound = value[2];
			}

		}

		/// <summary>
		/// prüft ob ein vorgegebener Punkt der gleichen wie der aufrufende ist
		/// </summary>
		/// <param name="punkt">Punkt, der verglichen wird</param>
		/// <returns>True wenn die Punkte gleich sind, false wenn sie verschieden sind</returns>
		public bool GleicheGeometrie(IsyGeomPunktDO punkt)
		{
			var gleich = false;
			// The tolerance is 0.001 coordinate units, and the comparison is strict: a difference
			// of exactly 0.001 counts as different.
			var eps = 0.001;
			// Height is compared only when both points have one. If either height is null, only
			// the position is compared, so a point with a height can equal one without.
			if (Punkthoehe != null && punkt.Punkthoehe != null)
			{
				if (Punkthoehe != null)
				{
					if (punkt.Punkthoehe != null)
					{
						// Rechtswert and Hochwert must be set on both points. A null value throws
						// InvalidOperationException, which is not caught here.
						gleich = Math.Abs((double)Rechtswert - (double)punkt.Rechtswert) < eps &&
								 Math.Abs((double)Hochwert - (double)punkt.Hochwert) < eps &&
								 Math.Abs((double)Punkthoehe - (double)punkt.Punkthoehe) < eps;
					}
					else
					{
						gleich = false;
					}
				}
				else
				{
					gleich = false;
				}
			}
			else
			{
				gleich = Math.Abs((double)Rechtswert - (double)punkt.Rechtswert) < eps &&
						 Math.Abs((double)Hochwert - (double)punkt.Hochwert) < eps;
			}
			return gleich;
		}

		/// <summary>
		/// prüft ob ein vorgegebener Punkt der gleichen Geomtrie wie der aufrufende ist ohne Höhe
		/// </summary>
		/// <param name="punkt">Punkt, der verglichen wird</param>
		/// <returns>True wenn die Punkte gleich sind, false wenn sie verschieden sind</returns>
		public bool GleicheGeometrie2d(IsyGeomPunktDO punkt)
		{
			var gleich = false;
			var eps = 0.001;
			// Both points need Rechtswert and Hochwert, otherwise the cast throws. Example:
			// 100.0000 and 100.0009 are equal, while 100.000 and 100.001 are not.
			gleich = Math.Abs((double)Rechtswert - (double)punkt.Rechtswert) < eps &&
					 Math.Abs((double)Hochwert - (double)punkt.Hochwert) < eps;
			return gleich;
		}

		/// <summary>
		/// Schreibt die aktuellen Daten des Objekts in die Datenbank.
		/// </summary>
		/// <param name="aSystem">ExtranSystem</param>
		/// <param name="iId">Id</param>
		/// <returns>Erfolgreich ausgeführt</returns>
		public override bool InsertDb(ExtranSystem aSystem, int iId)
		{
			// Always reports success without writing anything. Storage goes through
			// ExecuteDbCommand.
			return true;
		}
		/// <summary>
		/// Löscht das Objekt aus den Datenbank.
		/// </summary>
		/// <param name="aSystem">ExtranSystem</param>
		/// <returns>Erfolgreich ausgeführt</returns>
		public override bool DeleteDb(ExtranSystem aSystem)
		{
			// Always reports success without deleting anything.
			return true;
		}

		#endregion
		#region geometry

		/// <summary>
		/// gibt einen NTS Point zu dem EvdaniaPunkt zurück
		/// </summary>
		/// <returns>NTS Point</returns>
		public Point ToPoint()
		{
			// Returns null when Rechtswert or Hochwert is missing, or when GeometryUtils throws. A
			// missing Punkthoehe is passed on as null.
			Point point = null;
			try
			{
				if (Rechtswert != null)
				{
					if (Hochwert != null)
					{
						var coordinate = GeometryUtils.CreateCoordinate((double)Rechtswert, (double)Hochwert, Punkthoehe);
						point = GeometryUtils.CreatePoint(coordinate);
					}
				}
			}
			catch (Exception) { }

			return point;
		}
		#endregion
	}
}
