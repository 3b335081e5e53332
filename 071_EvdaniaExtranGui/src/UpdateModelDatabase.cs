/*
 * Exposes the model-database upgrade through IUpdateDB by handing the database and the message box
 * flag to ExtranSystem.UpdateModelDatabase, which does all of the work.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Gui.Properties;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjects;
using Evdania.Viewer;

namespace Evdania.Extran.Gui
{
    //###================================================================================================================
    /// <summary>
    /// Modell Datenbank s. ExtranSystem.UpdateModelDatabase
    /// </summary>
    public class UpdateModelDatabase : IUpdateDB
    {
        /// <summary>
        /// Defaults to true; setting AllowMessageBox changes only what is forwarded to
        /// ExtranSystem.
        /// </summary>
        private bool allowMessageBox = true;

        //###================================================================================================================
        #region Properties

        public bool AllowMessageBox
        {
            get { return allowMessageBox; }
            set { allowMessageBox = value; }
        }
        #endregion

        //###================================================================================================================
        #region Update

        public bool Update(DirectDatabase datenbank)
        {
            // A new ExtranSystem is created on each call, so only the flag carries over between
            // calls.
            return new ExtranSystem().UpdateModelDatabase(datenbank, allowMessageBox);
        }

        #endregion

    }
}
