using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Evdania.Acad.Std;
using Evdania.Extran.Database;
using Evdania.HE_Editor.Core;
using Evdania.Viewer.ManagerInterface;

namespace Evdania.Gips
{
	/// <summary>
	/// Result Datenbank Reader für Gips-Längsschnitt.
	/// </summary>
	internal class LaengsschnittResultDBReader
	{
		private readonly IViewerManagerEx? _viewerManager;
		#region public delegates

		/// <summary>
		/// Delegate Definition, dass die Ergebnisdatenbank zu öffnen ist.
		/// </summary>
		/// <param name="resultDatabaseName">resultDatabaseName</param>
		public delegate void BeforeQueryTable(string resultDatabaseName);

		/// <summary>
		/// Delegate Definition, dass die Ergebnisdatenbank geschlossen werden kann.
		/// </summary>
		/// <param name="targetTable">Zieltabelle</param>
		public delegate void AfterQueryTable(DataTable targetTable);

		/// <summary>
		/// Delegate Definition, dass der READER identifiziert wurde
		/// und daher augrund der Bedingung der richtige READER verwendet wird.
		/// </summary>
		/// <param name="reader">READER</param>
		/// <param name="targetRow">targetRow</param>
		public delegate void OnRowRead(DbDataReader reader, DataRow targetRow);

		#endregion

		#region private attributes

		private DataTable targetTable;

		#endregion

		#region public attributes

		/// <summary>
		/// beforeQueryTable.
		/// </summary>
		public BeforeQueryTable? beforeQueryTable;

		/// <summary>
		/// aftereQueryTable.
		/// </summary>
		public AfterQueryTable? aftereQueryTable;

		/// <summary>
		/// onRowRead.
		/// </summary>
		public OnRowRead? onRowRead;

		#endregion

		#region konstruktoren

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="LaengsschnittResultDBReader"/> class.
		/// </summary>
		/// <param name="targetTable">targetTable</param>
		public LaengsschnittResultDBReader(DataTable targetTable)
		{
			_viewerManager = GipsManager.Manager.ViewerManager;
			this.targetTable = targetTable;
		}
		#endregion

		#region public methods

		/// <summary>
		/// Fragt die Ergebnisdatenbank ab.
		/// </summary>
		/// <param name="rdbname">Name der Datenbank</param>
		/// <param name="query">SQL-Query</param>
		/// <returns>Wurde erfolgreich?.</returns>
		public bool ExecuteQuery(string rdbname, string query)
		{
			bool isDone = false;

			if (_viewerManager != null)
			{
				var rdb = (ResultDatabase?)_viewerManager.ResultDatabaseList.FirstOrDefault((rdb) => rdb.Dateiname == rdbname);

				if (rdb != null)
				{
					isDone = ExecuteQuery(rdb, query);
				}
				else
				{
					OutputHelper.TraceError("ResultDBReader.ExecuteQuery", "Db: " + rdbname + " nicht gefunden !");
				}
			}
			else
			{
				OutputHelper.TraceError("ResultDBReader.ExecuteQuery", "Viewerinterface ist NULL !!!");
			}

			return isDone;
		}

		/// <summary>
		/// Fragt die Ergebnisdatenbank ab.
		/// </summary>
		/// <param name="query">SQL-Query</param>
		/// <returns>Wurde erfolgreich?.</returns>
		public bool ExecuteQueryForAll(string query)
		{
			bool isDone = true;

			// Throws when there is no viewer manager, unlike the single-name overload, which logs
			// and returns false.
			foreach (var rdbGen in _viewerManager!.ResultDatabaseList)
			{
				var rdb = (ResultDatabase)rdbGen;

				if (beforeQueryTable != null) beforeQueryTable(rdb.Dateiname);

				// A failing database stops the loop before aftereQueryTable runs for it, so before
				// and after calls are not always paired.
				if (!ExecuteQuery(rdb, query))
				{
					isDone = false;
					break;
				}

				if (aftereQueryTable != null) aftereQueryTable(targetTable);
			}

			return isDone;
		}

		/// <summary>
		/// Fragt die Ergebnisdatenbanken ab.
		/// </summary>
		/// <param name="lstRdbnames">Liste von Datenbanknamen</param>
		/// <param name="query">SQL-Query</param>
		/// <returns>Wurde erfolgreich?.</returns>
		public bool ExecuteQueries(List<string> lstRdbnames, string query)
		{
			bool isDone = true;

			foreach (var name in lstRdbnames)
			{
				// The entry standing for no selection is skipped and does not count as a failure.
				if (!name.Equals(UcRechenlauf.NoSelection.ResultName))
				{
					string rdbname = name;
					ResultDatabase? rdb = null;
					var rdbs = _viewerManager!.ResultDatabaseList.FindAll(rdb => rdb.Dateiname == rdbname);

					if (rdbs.Count == 0)
					{
						// When no database has this file name, the name shown in the tree view is
						// tried instead. If several match, the first is used.
						rdbs = _viewerManager!.ResultDatabaseList.FindAll(rdb => _viewerManager!.GetTreeViewName(rdb.Dateiname) == rdbname);

						if (rdbs.Count == 0)
						{
							System.Windows.Forms.MessageBox.Show("ExecuteQueries: " + rdbname + " not found.");
							isDone = false;
							// The first name that cannot be found stops the whole run and returns
							// false; databases already read keep their rows in the target table.
							break;
						}
					}

					rdb = (ResultDatabase)rdbs[0];

					if (beforeQueryTable != null) beforeQueryTable(rdbname);

					if (!ExecuteQuery(rdb!, query))
					{
						isDone = false;
						break;
					}

					if (aftereQueryTable != null) aftereQueryTable(targetTable);
				}
			}

			return isDone;
		}

        /// <summary>
        /// Fragt die Ergebnisdatenbank ab.
        /// </summary>
        /// <param name="resultDatabase">ResultDatabae</param>
        /// <param name="query">SQL-Query</param>
        /// <returns>Wurde erfolgreich?.</returns>
        private bool ExecuteQuery(ResultDatabase resultDatabase, string query)
		{
			bool isDone = false;
			DbDataReader? reader = null;

			try
			{
				reader = resultDatabase.DataBase.ReadSelect(query);
				// This is set right after the query is opened, so an exception while reading rows
				// is logged but still counts as success.
				isDone = true;

				while (reader.Read())
				{
					// A new row is only created and handed to the callback. Adding it to the table
					// is up to the callback; without a callback, rows are read and dropped.
					if (onRowRead != null) onRowRead(reader, targetTable.NewRow());
				}
			}
			catch (Exception E)
			{
				OutputHelper.TraceError("ResultDBReader.ExecuteQuery", E.Message);
			}
			finally
			{
				if (reader != null) reader.Close();
			}

			return isDone;
		}
		#endregion
	}
}
