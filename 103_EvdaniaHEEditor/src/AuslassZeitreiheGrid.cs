/*
 * Checks cell edits in a grid whose columns come from its base class. Before a value is committed,
 * a TimeSpan-typed column must parse as a TimeSpan and a double column as a double. If not, a
 * resource message is shown and the edit is cancelled. Empty or non-string input passes without a
 * check.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Properties;
using System;
using System.Data;
using System.Windows.Forms;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Grid zur Darstellung einer Wasserstands-Zeitreihe
    /// </summary>
    public class AuslassZeitreiheGrid : EvdaniaGridKeyValuePairTimespan
    {
        /// <summary>
        /// Parameterloser Konstruktor
        /// </summary>
        public AuslassZeitreiheGrid() : base()
        {
        }

        public AuslassZeitreiheGrid(System.ComponentModel.IContainer container) : base(container)
        {
        }

        // <summary>
        // Zelle im grid wird verlassen
        // </summary>
        // <param name="e">CancelEventArgs</param>
        protected override void OnBeforeColUpdate(C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
        {
            base.OnBeforeColUpdate(e);
            // A value that is not a string yields null and so counts as empty input.
            string strValue = e.Column.DataColumn.Value as string;

            if (String.IsNullOrEmpty(strValue))
            {
                strValue = "0";
                return;
            }

            // With TimeSpan.TryParse, "01:30" means one hour thirty minutes, while a lone integer
            // such as "90" is read as 90 days.
            if (e.Column.DataColumn.DataType == typeof(TimeSpan))
            {
                TimeSpan tsTest;
                if (!TimeSpan.TryParse(strValue, out tsTest))
                {
                    MessageBox.Show(Evdania.HE_Editor.Properties.Resources.AuslassZeitreiheGridEingabeZeitdauer);
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                var dblWert = 0.0;
                // Columns of any type other than TimeSpan or double are not checked at all.
                if (e.Column.DataColumn.DataType == typeof(double)
                   && !double.TryParse(strValue, out dblWert))
                {
                    MessageBox.Show(Evdania.HE_Editor.Properties.Resources.AuslassZeitreiheGridEingabeWasserstand);
                    e.Cancel = true;
                }            
            }
        }

    }
}
