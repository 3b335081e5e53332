/*
 * Reads a whole named table, or the result of an SQL query, from a database file through one
 * shared DirectDatabase that is opened and closed on every call. Each read clears message and
 * records the table name that GetSqlSelect later builds on. A missing file or a failed read
 * returns null, so after a null result callers check GetMessage.
 */
using Evdania.Extran.Database;
using Evdania.IO.Logger;

using System.Data;


namespace Evdania.Extran.Data.Results
{
    public class DataFromResultDB
    {
        protected DirectDatabase db = new DirectDatabase();
        /// <summary>
        /// Set to the exception text when a read fails; it stays empty when the file is missing, so
        /// an empty message with a null table points to a missing file.
        /// </summary>
        protected string message = "";   //some extra message from process of this

        private string tabelle = "";

        public string GetMessage()
        {
            return message;
        }

        public string GetSqlSelect()
        {
            // Uses the name stored by the last read. Before any read, or after a failed SQL read,
            // this gives "SELECT * FROM " with no table name.
            return "SELECT * FROM " + tabelle;
        }

        #region Protected
        /// <summary>
        /// get Table from ResultDB
        /// </summary>
        /// <returns>Table</returns>
        protected DataTable GetTable(string pathDB, string tableName)
        {
            message = "";
            tabelle = tableName;

            DataTable tab = null;
            if (System.IO.File.Exists(pathDB))
            {
                try
                {
                    db.Open(pathDB);
                    tab = db.GetTable(tabelle);
                }
                catch (System.Exception ex)
                {
                    Log.Message(ex);
                    message = ex.Message;
                }
                finally
                {
                    // Close runs after every attempt, including when Open or the read throws.
                    db.Close();
                }
            }

            return tab;
        }

        /// <summary>
        /// get Table from ResultDB
        /// </summary>
        /// <returns>Table</returns>
        public DataTable GetTableBySQL(string pathDB, string sql)
        {
            message = "";
            tabelle = "";

            DataTable tab = null;
            if (System.IO.File.Exists(pathDB))
            {
                try
                {
                    db.Open(pathDB);
                    tab = db.GetTableBySQL(sql);

                    // If the returned table is null, this line throws, the catch records the
                    // message, and the method returns null.
                    tabelle = tab.TableName;
                }
                catch (System.Exception ex)
                {
                    Log.Message(ex);
                    message = ex.Message;
                }
                finally
                {
                    db.Close();
                }
            }

            return tab;
        }
        #endregion
    }
}
