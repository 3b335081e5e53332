using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    //Bietet die Möglichkeit die für einen Rohrnetzberechnungsprogramm spezielle Längsschnitt (Funktionalität) anzuzeigen.
    public interface IEvdaniaLaengssschnittLauncher
    {
        // mk684 längsschnitt
        string GetLaengsschnittTitle();
        /// <summary>
        /// Number of databases listed for the longitudinal section.
        /// </summary>
        int GetDatenbankListeCount();
        string GetNameWasserstandsTabelle();
        /// <summary>
        /// FlagWasserstandsPrefix wird für eine Reduzierte Serieanzeige verwendet.
        /// </summary>
        string FlagWasserstandPrefix { get; }
        /// <summary>
        /// Axis captions for the longitudinal-section chart.
        /// </summary>
        string TextXAchse { get; }
        string TextYAchse { get; }
        /// <summary>
        /// Fixed Y range shown by the longitudinal-section chart.
        /// </summary>
        double YMinValue { get; }
        double YMaxValue { get; }

        /// <summary>
        /// Nodes and links along the longitudinal-section path.
        /// </summary>
        List<string> ListeNodes { get; }
        List<string> ListeLinks { get; }

        /// <summary>
        /// forceReload bypasses any cached data set.
        /// </summary>
        DataSet GetLaengsschnittData(bool forceReload);

        /// <summary>
        /// Returns false if the series could not be removed.
        /// </summary>
        bool TryRemoveDatenreihe(string dataSerieName);

        // isolapro laengsschnitt (Sachdaten einfügen pro übereinstimmende subnr)
        // verändert den laengsschnittData im jeweiligen Laengsschnitt falls bceAddRelatedSerie true und erzeugt eine neue Serie mit Sachdaten im Datensatz (v.a Farbdaten identisch)
        bool IsFunctionInsertSameAvailable { get; }
        /// <summary>
        /// Flags that switch the refresh and delete actions on or off for this program.
        /// </summary>
        bool IsFunctionRefreshAvailable { get; }
        bool IsFunctionDeleteAvailable { get; }

        /// <summary>
        /// Changes the data set in place through ref; the result is an integer count or status.
        /// </summary>
        int ReadInsertSameData(ref DataSet laengsschnittData, string databasePath, string programName);

        //Holt das Interface IEvdaniaLaengsschnittNetzansicht
        IEvdaniaLaengsschnittNetzansicht GetLaengsschnittNetzansichtObj();
    }
}
