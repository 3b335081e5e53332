using System;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Basisklasse fuer alle ISYBAU-Geometrie-Objekte
	/// </summary>
	[Serializable]
	[Description("")]
	public abstract class IsyGeomObjectDO : DatabaseEntity
	{
		#region Privat member

		/// <summary>
		/// Geometrie-Id
		/// </summary>
		protected int m_GeometrieId = -1;

		/// <summary>
		/// Referenz
		/// </summary>
		protected int m_GeometrieIdOld;

		#endregion
		#region Properties

		#region DatabaseEntity Overrides

		/// <summary>
		/// Hilfe-Id
		/// </summary>
		/// <returns></returns>
		public override Int32 GetHelpId()
		{
			// Always 0; no help topic is linked to geometry objects.
			return 0;
		}

		/// <summary>
		/// GeometrieId
		/// </summary>
		[DBModel("int")]
		[Description("")]
		[EvdaniaMetaData("IsyGeomObjectDO_GeometrieId", -1, false, true, false, false, false, -1, true)]
		public Int32 GeometrieId
		{
			// -1 until a geometry is assigned. The Old copy starts at 0, so a CopyFromOld with no
			// prior Copy2Old sets the value to 0.
			get { return m_GeometrieId; }
			set
			{
				bool valueChanged = false;
				if (value != m_GeometrieId)
				{
					SetModified();
					m_GeometrieId = value;
					valueChanged = true;
				}
				if (valueChanged)
				{
					NotifyPropertyChangedStarted("GeometrieId");
					NotifyPropertyChanged("GeometrieId");
					NotifyPropertyChangedFinished("GeometrieId");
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
		/// Erlaubte Ausgabe in Modelldatenbank?
		/// </summary>
		protected override Boolean ModelOutput
		{
			// The base type writes nothing to either database. Derived types such as
			// IsyGeomPunktDO turn on ModelOutput and write their own parameters.
			get { return false; }
		}

		/// <summary>
		/// Abspeichern eines Datensatzes in die Modelldatenbank.
		/// </summary>
		/// <param name="command">Zu ergänzendes Command</param>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
		}

		/// <summary>
		/// Ergebnisdatenbanktabellenname.
		/// </summary>
		protected override string ResultTable
		{
			// An empty table name matches the disabled output. Derived types supply their own
			// table name.
			get { return string.Empty; }
		}

		#endregion

		#endregion
		#region abstract Functions

		/// <summary>
		/// Schreibt die aktuellen Daten des Objekts in die Datenbank.
		/// </summary>
		/// <param name="aSystem">ExtranSystem</param>
		/// <param name="iId">Id</param>
		/// <returns>Erfolgreich ausgeführt</returns>
		public abstract bool InsertDb(ExtranSystem aSystem, Int32 iId);
		/// <summary>
		/// Löscht das Objekt aus den Datenbank.
		/// </summary>
		/// <param name="aSystem">ExtranSystem</param>
		/// <returns>Erfolgreich ausgeführt</returns>
		public abstract bool DeleteDb(ExtranSystem aSystem);

		#endregion
	}
}
