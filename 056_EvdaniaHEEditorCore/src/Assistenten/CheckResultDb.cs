/*
 * Opens a result database file and checks whether any of its program entries is named "EXTRAN". If
 * none is, it tells the user which program the file came from and returns false.
 */
using System.Windows.Forms;
using Evdania.Extran.Database;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core.Assistenten
{
    /// <summary>
    /// Defines the <see cref="CheckResultDb" />.
    /// </summary>
    internal static class CheckResultDb
    {
        #region Methods

        /// <summary>
        /// The CheckIsExtran.
        /// </summary>
        /// <param name="fileName">The fileName<see cref="string"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        internal static bool CheckIsExtran(string fileName)
        {
            var result = false;
            DirectDatabase extranResults = new DirectDatabase();
            extranResults.Open(fileName);
            var progInfos = extranResults.GetProgInfos();
            if (progInfos.Count > 0)
            {
                foreach (EvdaniaProgInfo progInfo in progInfos)
                {
                    if (progInfo.Programm == "EXTRAN")
                    {
                        result = true;
                    }
                }
            }
            // The database is closed before any message is shown, whatever the result.
            extranResults.Close();

            if (!result)
            {
                // The message names the first entry's program, or the fixed text "missingType"
                // when the database lists no program entries.
                MessageBox.Show(string.Format(Resources.MeldungErgebnisdatenbankNichtExtran, 
                                              progInfos.Count > 0 ? progInfos[0].Programm : "missingType"));
            }

            return result;
        }

        #endregion
    }
}
