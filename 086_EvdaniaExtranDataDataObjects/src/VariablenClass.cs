using System.Globalization;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// class to handle cached runtime variables for extran 
    /// </summary>
    /// <remarks>
    /// Diese Klasse ...
    /// ... liefert Standardwerte
    /// ... legt eine neue Variable in die DB, wenn nicht vorhanden
    /// ... lagert die Variable, um unnötige Queries zu vermeiden
    /// 
    /// Nachbedingung: Jede interne Variable muss nach der Berechnung in die DB geschrieben werden!
    /// </remarks>
    public class VariablenClass
    {
        /// <summary>
        /// Each Get and Set pair caches its value in a nullable field owned by the derived class.
        /// Null means not yet loaded.
        /// </summary>
        protected ExtranSystem system;

        /// <summary>
        /// constructor
        /// </summary>
        public VariablenClass(ExtranSystem theSystem)
        {
            system = theSystem;
        }

        /// <summary>
        /// retreives the touched variable if it exists, else default git
        /// </summary>
        protected int GetVariable(ref int? theVar, string name, int standard)
        {
            // Only the first call queries the system. After that the cached value is returned even
            // if the stored entry changes.
            if (!theVar.HasValue)
            {
                VariablenDO temp = system.GetByName<VariablenDO>(name);
                if (temp != null)
                {
                    // Throws FormatException if Inhalt is not an integer. The cache is then left
                    // null.
                    theVar = int.Parse(temp.Inhalt);
                }
                else
                {
                    // The default is cached but not written back. If no Set follows, the stored
                    // entry stays absent.
                    theVar = standard;
                }
            }
            return theVar.Value;
        }

        protected double GetVariable(ref double? theVar, string name, double standard)
        {
            if (!theVar.HasValue)
            {
                VariablenDO temp = system.GetByName<VariablenDO>(name);
                if (temp != null)
                {
                    // Parses culture-invariant, matching the ToString in SetVariable. Values stored
                    // before in the current culture are still read with the current culture.
                    double parsed;
                    theVar = double.TryParse(temp.Inhalt, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed)
                        ? parsed
                        : double.Parse(temp.Inhalt);
                }
                else
                {
                    theVar = standard;
                }
            }
            return theVar.Value;
        }

        protected bool GetVariable(ref bool? theVar, string name, bool standard)
        {
            if (!theVar.HasValue)
            {
                VariablenDO temp = system.GetByName<VariablenDO>(name);
                if (temp != null)
                {
                    theVar = bool.Parse(temp.Inhalt);
                }
                else
                {
                    theVar = standard;
                }
            }
            return theVar.Value;
        }

        /// <summary>
        /// überschreibt neuen wert mit var (alter wert wird vorher überschrieben)
        /// </summary>
        protected void SetVariable(ref int? theVar, string name, int wert)
        {
            theVar = wert;
            // Passes true to GetByName. The next line depends on it returning an object, not null.
            VariablenDO temp = system.GetByName<VariablenDO>(name, true);
            temp.Inhalt = theVar.Value.ToString();
        }

        /// <summary>
        /// überschreibt neuen wert mit var (alter wert wird vorher überschrieben)
        /// </summary>
        protected void SetVariable(ref double? theVar, string name, double wert)
        {
            theVar = wert;
            VariablenDO temp = system.GetByName<VariablenDO>(name, true);
            // Writes culture-invariant, so GetVariable reads back correctly under any culture.
            temp.Inhalt = theVar.Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// überschreibt neuen wert mit var (alter wert wird vorher überschrieben)
        /// </summary>
        protected void SetVariable(ref bool? theVar, string name, bool wert)
        {
            theVar = wert;
            VariablenDO temp = system.GetByName<VariablenDO>(name, true);
            temp.Inhalt = theVar.Value.ToString();
        }
    }
}
