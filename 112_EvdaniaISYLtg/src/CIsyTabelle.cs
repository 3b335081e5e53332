/*
 * Sets out what each table class must provide: filling the OleDb insert, update, delete and select
 * commands and a parameter collection. The virtual row methods do nothing and report success
 * unless a subclass overrides them.
 */
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Evdania.ISYLtg
{
    abstract public class CIsyTabelle : CHelper
    {
        abstract protected bool setParameterCollection(OleDbParameterCollection collection, bool bWithId);
        abstract public bool getInsertCommand(OleDbCommand command);
        abstract public bool getUpdateCommand(OleDbCommand command);
        abstract public bool getDeleteCommand(OleDbCommand command);
        abstract public bool getSelectCommand(OleDbCommand command);

        /// <summary>
        /// These defaults return true without reading or changing the row.
        /// </summary>
        virtual protected bool updateDataRowValues(DataRow datarow, bool bWithId)
        {
            return true;
        }

        virtual public bool SetDataRow(DataRow datarow, bool bWithId)
        {
            return true;
        }

        virtual public bool SetFields(DataRow datarow)
        {
            return true;
        }
    }
}
