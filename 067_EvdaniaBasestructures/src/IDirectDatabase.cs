/*
 * Declares the contract for direct access to a database. It covers opening and closing it,
 * building insert, update and delete commands per table, reading tables, readers and single
 * values, and commit and rollback. It also covers schema queries, creating indexes and views, and
 * per-program info records. Results use the ADO.NET DbCommand, DbDataReader and DataTable types,
 * so callers do not depend on one specific provider.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Evdania.Basestructures
{
	public interface IDirectDatabase
	{

		string Basename { get; }
		string DatabaseDirectory { get; }
		bool IsOpen { get; }
		bool DateiAufNetzwerk { get; }
		bool HasChanged { get; set; }
		void Open(string database);
		
		DbCommand GetInsertCommand(string table);
		DbCommand GetUpdateCommand(string table);
		/// <summary>
		/// This overload also takes the column names to update as an array, next to the overload
		/// that takes only the table name.
		/// </summary>
		DbCommand GetUpdateCommand(string table, string[] updateSpalten);
		DbCommand GetDeleteCommand(string table);
		
		DataTable GetTable(string tabelle, string key, object keyValue);
		DataTable GetTable(string tabelle);
		DbDataReader Read(string strSQL);
		DataTable GetTableBySQL(string selectStatement);

		void ClearTable(string tabelle);
		
		void Commit();
		void Rollback();

		void Close();

		void CreateIndex(string indexName, string tabelle, string spalten, bool primaryKey);
		void CreateView(string nameView, string sql);
		void ExecuteDirectNonQuery(string text);

		DataTable GetSchema();
		DataTable GetSchema(string collection);
		DbDataReader ReadTable(string tabelle);
		

		/// <summary>
		/// The program-specific members below all take the program name as a string, matching
		/// GetIProgInfo(string programm).
		/// </summary>
		List<IEvdaniaProgInfo> GetIProgInfos();
		IEvdaniaProgInfo GetIProgInfo(string programm);
		void UpdateNextId(int id, string programm);
		void UpdateNextRunningId(int id, string programm);
		void UpdateProjekt(string projekt, string programm);
		void UpdateLastModified(DateTime lastModified, string programm);
		/// <summary>
		/// Unlike the updates just above it, this one takes no program name.
		/// </summary>
		void UpdateProgrammVersion(string programmVersion);
    DbDataReader ReadSelect(string sql);
    DbDataReader ReadSelect(DbCommand command);
    DbCommand NewCommand(string sql);
    object ReadSingleValue(string sql);
    int? ReadInt(string sql);
    object ReadSingleValueParameter(string sql, object par);
    int RowCountTable(string tabelle);
    int GetRowCountFromSelectCount(string tabelle);
    void SetRowCountTable(string tabelle, int rowCount);
    void InitRowCountTable();
    void CreateRowCountTable();
    }
}
