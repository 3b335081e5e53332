using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows.Forms;

using Evdania.Basestructures;
using Evdania.Forms.Dialogs;
using Evdania.Forms.Controls;
using Evdania.Forms.Controls.Mapping;

using Talnorex.Interface;
using TalnorexException = Talnorex.Interface.TalnorexException;
using Talnorex.Config;

using Extran.Database;
using Extran.Kernel;

using Evdania.Talnorex.Interface;


namespace Evdania.Talnorex
{
    /// <summary>
    /// A subclass of the class Configuration, holding the configuration for the map
    /// </summary>
    public class MapConfiguration : DrawingConfiguration
    {

        #region Constructors
        /// <summary>
        /// Initializes a new instance of MapConfiguration
        /// </summary>
        public MapConfiguration()
            : base()
        {
        }


        /// <summary>
        /// Empty finalizer; all cleanup goes through Dispose.
        /// </summary>
        ~MapConfiguration()
        {

        }
        #endregion Constructors


        #region Method
        /// <summary>
        /// Disposes of the instance
        /// </summary>
        override public void Dispose()
        {
            // Holds no resources of its own, so disposal is left to the base chain.
            base.Dispose();
        }
        #endregion Method
    }
}
