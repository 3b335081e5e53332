using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Verwaltung der Freistellungen.
	/// </summary>
	[Serializable]
	[Description("Objekt zur Verwalutn der Freistellungen")]
	[DBModel("GipsFreistellungsManager", isPartOfModel:true)]
	public class GipsFreistellungsManagerDO : EvdaniaObjektDO
	{
		#region Private Mambers

		private Dictionary<int, GipsFreistellungen> dictFreistellungen;
		private const string freistellungGips751 = "FreistellungGips751";

		#endregion

		#region Basevorgaben

		/// <summary>
		/// Liefert die HelpId für den Hilfefenster.
		/// </summary>
		/// <returns></returns>
		public override int GetHelpId()
		{
			return 0;
		}

		#endregion

		#region Services

		#region DirectDatabase

		/// <summary>
		/// Ausgabe der Ergebnisse.
		/// </summary>
		protected override bool ResultOutput => false;


		private void ExecuteDbCommandResult(DbCommand command)
		{

		}

		/// <summary>
		/// Ausgabe des Modells.
		/// </summary>
		protected override bool ModelOutput => true;

		protected override string ResultTable => "GipsFreistellungsManager";

		private void ExecuteDbCommandStamm(DbCommand command)
		{
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

			if (command.Parameters.IndexOf("@Original_Id") >= 0) { command.Parameters["@Original_Id"].Value = Id; }
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Copies the current attributes into *_Old variables.
		/// </summary>
		protected override void Copy2Old()
		{
			m_NameOld = m_Name;
			sq = sp;
		}

		/// <summary>
		/// Returning the properties to the cached
		/// values (ValueOld)
		/// </summary>
		protected override void CopyFromOld()
		{
			Name = m_NameOld;
			Kommentar = sq; ;
		}

		/// <summary>
		/// Executing the DataBase - Command.
		/// </summary>
		/// <typeparam name="DBAttributeTyp"></typeparam>
		/// <param name="command">the DataBase - command</param>
		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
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

		#endregion

		#endregion

		#region Properties

		/// <summary>
		/// Liefer die Liste aller Freistellungen.
		/// </summary>
		public KeyValuePair<int, GipsFreistellungen>[] AlleFreistellungen => dictFreistellungen.ToArray();
		
		/// <summary>
		/// Liefert die Anzahl aller Freistellungen.
		/// </summary>
		public int Count => dictFreistellungen.Count;

		#endregion

		#region Contructors

		/// <summary>
		/// Erstellung eines neuen Freistellungsmanagers.
		/// </summary>
		public GipsFreistellungsManagerDO()
		{
			dictFreistellungen = new Dictionary<int, GipsFreistellungen>();
		}

		#endregion
		#region EvdaNiaObject Member

		/// <summary>
		/// Export des Objektes in die Zieldatenbank.
		/// </summary>
		/// <param name="db">Modell - Datenbank.</param>
		public override void ExportToModelDB(DirectDatabase db)
		{
			base.ExportToModelDB(db);

			System.Diagnostics.Stopwatch myTimer = new System.Diagnostics.Stopwatch();
			myTimer.Start();
			// In Gips mode only changed entries are written. Otherwise the whole table is replaced
			// from memory.
			if (EvdaniaSystem.IsGips)
			{
				QuickSaveInDb(db);
			}
			else
			{
				FullSaveInDb(db);
			}
			myTimer.Stop();
		}

		/// <summary>
		/// Datenimport aus der Datenbank.
		/// </summary>
		/// <param name="db">Datenbank.</param>
		public override void FillFromDB(DirectDatabase db)
		{
			base.FillFromDB(db);

			// Entries are only loaded in Gips mode. Otherwise the map stays as it is.
			if (evdaniaSystem.IsGips)
			{
				Stopwatch myTimer = new Stopwatch();
				myTimer.Start();
				ReadFromDB(db);
				myTimer.Stop();
			}
		}

		#endregion
		#region Public

		/// <summary>
		/// Konvertieren der Freistellungen zur Version 7.5.1;
		/// </summary>
		/// <returns>true, falls Überführung erfolgreich.</returns>
		public bool CheckConvertFreistellung751()
		{
			bool retVal = true;
			string version = (evdaniaSystem as ExtranSystem).GetVariable(freistellungGips751);
			// The conversion runs only while the system variable is not "true", compared
			// case-insensitively.
			if (String.IsNullOrEmpty(version) || version.ToLower() != "true")
			{
				// The result stays false, and the flag is not set, unless at least one entry
				// belongs to an object that has a configuration. An empty manager therefore
				// returns false and is checked again next time.
				retVal = false;
				foreach (var pair in AlleFreistellungen)
				{
					GipsFreistellungen freistellungen = pair.Value;
					if (freistellungen != null)
					{
						IGipsObjectExt gipsObject = evdaniaSystem.GetById(pair.Key) as IGipsObjectExt;
						if (gipsObject != null && gipsObject.GipsObjectExt_ConfigurationObj != null)
						{
							freistellungen.SetFlagUpdateRelativPosition(gipsObject.GipsObjectExt_ConfigurationObj);
							retVal = true;
						}
					}
				}

				if (retVal)
				{
					(evdaniaSystem as ExtranSystem).SetVariable(freistellungGips751, "true");
				}
			}

			return retVal;
		}

		/// <summary>
		/// Setzt die Variable für das eine Konvertierung nicht nötig ist, mit z.B. die Extran Version < 7.5.1 nutzt.
		/// </summary>
		public void SetFreistellung751Version()
		{
			(evdaniaSystem as ExtranSystem).SetVariable(freistellungGips751, "true");
		}

		/// <summary>
		/// Liefer die Freistellungen zu einem Modellobjekt.
		/// </summary>
		/// <param name="id">ObjektId zum Modellobjekt.</param>
		/// <returns>Freistellung</returns>
		public GipsFreistellungen GetFreistellungen(int id)
		{
			if (dictFreistellungen.ContainsKey(id) == true)
			{
				// Entries marked as deleted are kept until the next save, but callers see them as
				// absent.
				if (dictFreistellungen[id].State == BaseEntity.ERecordState.Deleted)
				{
					return null;
				}
				return dictFreistellungen[id];
			}
			return null;
		}

		/// <summary>
		/// Löschen alle Freistellungen von einem Modellobjekt.
		/// </summary>
		/// <param name="id">Objekt Id.</param>
		public void RemoveFreistellungen(int id)
		{
			if (dictFreistellungen.ContainsKey(id) == true)
			{
				// An entry in the CACHING state has never been stored, so it can be dropped at
				// once. Other entries only get the DELETED mark, so that the quick save removes
				// their rows.
				if (dictFreistellungen[id].State == BaseEntity.ERecordState.Created)
				{
					dictFreistellungen.Remove(id);
				}
				else
				{
					dictFreistellungen[id].State = BaseEntity.ERecordState.Deleted;
				}
			}
		}

		/// <summary>
		/// Prüft ob für das Modellobjekt Freistellungen existieren.
		/// </summary>
		/// <param name="id">Object Id</param>
		/// <returns>True, falls Informationen existieren.</returns>
		public bool HasFreistellungen(int id)
		{
			return (dictFreistellungen.ContainsKey(id) && dictFreistellungen[id].State != BaseEntity.ERecordState.Deleted) ? true : false;
		}

		/// <summary>
		/// Update Freistellungen aus der ZusatzNr-API.
		/// </summary>
		/// <param name="id">Object Id</param>
		/// <param name="freistellungen">Freistellungen zu testen.</param>
		public void UpdateFreistellungenZusatzNr(int id, GipsFreistellungen freistellungen)
		{
			if (dictFreistellungen.ContainsKey(id) == true)
			{
				// A deleted entry is replaced as a whole. The UPDATED state makes the quick save
				// delete the old rows and insert the new ones.
				if (dictFreistellungen[id].State == BaseEntity.ERecordState.Deleted)
				{
					dictFreistellungen.Remove(id);
					dictFreistellungen.Add(id, freistellungen);
					dictFreistellungen[id].State = BaseEntity.ERecordState.Modified;
				}
				else
				{
                    // neue Version. Die alten ZusatzNr und neuen Beschriftungsnr werden nun nicht mehr gelöscht.
                    dictFreistellungen[id].UpdateZusatzNr(freistellungen);
                    dictFreistellungen[id].State = BaseEntity.ERecordState.Modified;
				}
			}
			else
			{
				// A new id keeps whatever state the passed object already has. It is only written
				// by the quick save if that state is UPDATED or CACHING.
				dictFreistellungen.Add(id, freistellungen);
			}
		}

		/// <summary>
		/// Update Freistellungen aus der BeschriftungsNr-API.
		/// </summary>
		/// <param name="id">Object Id</param>
		/// <param name="freistellungen">Freistellungen zu testen.</param>
		public void UpdateFreistellungenBeschriftungsNr(int id, GipsFreistellungen freistellungen)
		{
			if (dictFreistellungen.ContainsKey(id) == true)
			{
				if (dictFreistellungen[id].State == BaseEntity.ERecordState.Deleted)
				{
					dictFreistellungen.Remove(id);
					dictFreistellungen.Add(id, freistellungen);
					dictFreistellungen[id].State = BaseEntity.ERecordState.Modified;
				}
				else
				{
                    // neue Version. Die alten ZusatzNr und neuen Beschriftungsnr werden nun nicht mehr gelöscht.
                    dictFreistellungen[id].UpdateBeschriftungsNr(freistellungen);
                    dictFreistellungen[id].State = BaseEntity.ERecordState.Modified;
				}
			}
			else
			{
				dictFreistellungen.Add(id, freistellungen);
			}
		}

		#endregion
		#region Helpers
		/// <summary>
		/// Datenimport aus der Datenbank.
		/// </summary>
		/// <param name="db">Datenbank.</param>
		/// <returns>true, falls Datenimport erfolgreich.</returns>
		public bool ReadFromDB(DirectDatabase db)
		{
			bool retVal = false;
			// Every read starts from an empty map, so entries that were loaded earlier and are no
			// longer stored are dropped, including unsaved changes.
			dictFreistellungen.Clear();
			DbCommand command = null;
			DbDataReader dataReader = null;
			try
			{
				string strFreistellungVersion = (this.EvdaniaSystem as ExtranSystem).GetVariable("FreistellungVersion");
				// Any stored version other than "7.2", including a missing variable, means the
				// rows are still keyed by ZusatzNr. They are then grouped that way and converted
				// after the read.
				bool convert = strFreistellungVersion != "7.2";
				// Grouping below relies on this ordering. All rows of one object must arrive
				// together, or a second group for the same object would make Dictionary.Add throw.
				command = db.NewCommand("SELECT ID, OBJECTID, ZUSATZNR, BESCHRIFTUNGSNR, XPOSITION, YPOSITION, RELATIV, NICHTZEICHNEN, ROTATION, MTEXTATTACHMENT FROM GIPSFREISTELLUNG ORDER BY ObjectId, BESCHRIFTUNGSNR");
				dataReader = command.ExecuteReader();
				if (dataReader.HasRows == true)
				{
					int objectId;
					int lastObjectId = -1;
					GipsFreistellungen freistellungen = null;
					while (dataReader.Read())
					{
						GipsFreistellungDO freistellung = new GipsFreistellungDO();
						try
						{
							freistellung.Id = dataReader.GetInt32(0);
							freistellung.ObjectId = dataReader.GetInt32(1);
							freistellung.ZusatzNr = dataReader.GetInt16(2);
							freistellung.BeschriftungsNr = dataReader.GetInt16(3);
							freistellung.XPosition = dataReader.GetDouble(4);
							freistellung.YPosition = dataReader.GetDouble(5);
							freistellung.Relativ = dataReader.GetBoolean(6);
							freistellung.NichtZeichnen = dataReader.GetBoolean(7);

							// Rotation and MTextAttachment are only taken when the column holds
							// the expected type. On DBNull or another type, the defaults of
							// GipsFreistellungDO stay.
							object rotationObj = dataReader.GetValue(8);
							if (rotationObj is Double)
							{
								freistellung.Rotation = (dataReader.GetDouble(8));
							}
							object attachmentObj = dataReader.GetValue(9);
							if (attachmentObj is Int64)
							{
								freistellung.MTextAttachment = (Gips.Interface.EGipsMTextAttachment)(int)(dataReader.GetInt64(9));
							}

							// The first readable row opens the first group. -1 serves as the
							// marker for "no group yet".
							if (lastObjectId == -1)
							{
								lastObjectId = freistellung.ObjectId;
								freistellungen = new GipsFreistellungen(BaseEntity.ERecordState.Unchanged);
							}

							objectId = freistellung.ObjectId;
							// When the object id changes, the finished group is stored under the
							// previous id and a new group is opened. For example, rows with ids 5,
							// 5, 8 give the group for 5 when 8 arrives, and the group for 8 after
							// the loop.
							if (objectId != lastObjectId)
							{
								dictFreistellungen.Add(lastObjectId, freistellungen);
								freistellungen = new GipsFreistellungen(BaseEntity.ERecordState.Unchanged);
								lastObjectId = objectId;
							}
							if (convert)
							{
								freistellungen.AddZusatzNr(freistellung);
							}
							else
							{
								freistellungen.AddBeschriftungsNr(freistellung);
							}
						}
						catch (Exception) { }

					}
					// After the loop, the last group is still open and has to be added here. The
					// method returns true only if at least one row was read.
					if (lastObjectId != -1)
					{
						dictFreistellungen.Add(lastObjectId, freistellungen);

						retVal = true;
					}
				}

				// This runs even when the table has no rows, so the version variable is still
				// raised to "7.2".
				if (convert)
				{
					ConvertFreistellungen(); // neue Version
				}
			}
			catch (Exception) { }
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
					dataReader.Dispose();
				}
				if (command != null)
				{
					command.Dispose();
				}
			}
			return retVal;
		}

		/// <summary>
		/// Speichert alle Freistellung in der Datenbank.
		/// </summary>
		/// <param name="db">Datenbank.</param>
		/// <returns>true, falls Abspeichern erfolgreich.</returns>
		private bool FullSaveInDb(DirectDatabase db)
		{
			bool allOk = false;

			// With an empty map nothing is deleted and false is returned, so rows in the table
			// stay as they are.
			if (dictFreistellungen.Count > 0)
			{
				// Erst alle Freistellungen löschen.
				if (GipsFreistellungDO.RemoveAllFromDB(db) == true)
				{
					// Dann alle freistellungen aus der Liste speichern.
					DbCommand commandInsert = db.GetInsertCommand("gipsfreistellung");
					foreach (var pair in dictFreistellungen)
					{
						if (pair.Value.State == BaseEntity.ERecordState.Deleted) { continue; }
						if (GipsFreistellungDO.SaveInDb(db, commandInsert, pair.Value) == true)
						{
							// Entries in the DELETED state are skipped. Written entries are set
							// back to ORIGINAL.
							pair.Value.State = BaseEntity.ERecordState.Unchanged;
							allOk = true;
						}
					}
				}
			}
			return allOk;
		}

		private bool QuickSaveInDb(DirectDatabase db)
		{
			bool retVal = false;

			// Löschen alle Fehlenden Obj Schlüssel
			List<int> dirtyObjsDel = QueryObjectIds(new BaseEntity.ERecordState[] { BaseEntity.ERecordState.Modified, BaseEntity.ERecordState.Deleted });
			// Objects that were updated or deleted lose all their rows first. Updated ones are
			// inserted again below, which avoids duplicates.
			if (dirtyObjsDel.Count == 0 || GipsFreistellungDO.RemoveAllFromDB(db, dirtyObjsDel))
			{
				// Success is reported once the deletion has worked. A failed insert does not
				// change the result, and the entry keeps its dirty state for the next save.
				retVal = true; // gelöscht werden schon mal erfolgreich durchgeführt!

				// Entries in the DELETED state are not in this list. After the save they still
				// stay in the map with the DELETED mark.
				List<int> dirtyObjsIns = QueryObjectIds(new BaseEntity.ERecordState[] { BaseEntity.ERecordState.Modified, BaseEntity.ERecordState.Created });
				if (dirtyObjsIns.Count > 0)
				{
					// Dann alle freistellungen aus der Liste speichern.
					DbCommand commandInsert = db.GetInsertCommand("gipsfreistellung");
					foreach (var key in dirtyObjsIns)
					{
						if (GipsFreistellungDO.SaveInDb(db, commandInsert, dictFreistellungen[key]))
						{
							dictFreistellungen[key].State = BaseEntity.ERecordState.Unchanged;

						}
					}
				}
			}
			return retVal;
		}

		private List<int> QueryObjectIds(BaseEntity.ERecordState[] states)
		{
			List<int> keys = new List<int>();
			foreach (var pair in dictFreistellungen)
			{
				if (states.Contains(pair.Value.State)) { keys.Add(pair.Key); }
			}
			return keys;
		}

		private bool ConvertFreistellungen()
		{
			try
			{
				if (!(EvdaniaSystem is ExtranSystem ext)) { return false; }
				string freistellungVersion = ext.GetVariable("FreistellungVersion");
				// Reading the variable again keeps this method guarded when it is called on its
				// own. It converts each group once and then records "7.2".
				if (freistellungVersion != "7.2")
				{
					foreach (var pair in dictFreistellungen.Values)
					{
						pair.ConvertTo72();
					}
					ext.SetVariable("FreistellungVersion", "7.2");
				}
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		public override void SetCreated()
		{
			base.SetCreated();
			// All entries become CACHING, so the next quick save inserts every one of them.
			// Deleted entries are included and come back.
			foreach (var pair in dictFreistellungen)
			{
				pair.Value.State = BaseEntity.ERecordState.Created;
				foreach (var freistellungPair in pair.Value)
				{
					freistellungPair.Value.SetCreated();
				}
			}
		}
		#endregion
	}
}
