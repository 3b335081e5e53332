using System;
using System.Collections.Generic;
using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
    /// <summary>
    /// Der Einfärbedialog, wie ihn die Programme (HE-Editor, Viewer) einrichten: Seiten, Lese-/Schreibzugriff,
    /// Einfärben und die Schaltflächenleisten.
    /// </summary>
    public interface IColoringUI
    {
        Dictionary<string, IEinfaerbenPage> EinfaerbenPages { get; set; }
        /// <summary>Name der aktiven Seite</summary>
        string ActivePage { get; set; }
        IEinfaerbungenSetzen EinfaerbungenSetzen { get; set; }
        IEinfaerbungReadWrite EinfaerbungReadWrite { get; set; }
        EinfaerbenLoeschenSpeichernImport EinfaerbenLoeschenSpeichernImport { get; set; }
        EinfaerbenZuruecksAnzeigenSchliessenHilfe EinfaerbenZuruecksAnzeigenSchliessenHilfe { get; set; }
    }

    /// <summary>
    /// Zeigt zu einer Statistikanforderung den Einfärbeassistenten oder die Statistik.
    /// </summary>
    public interface IStatistik
    {
        void ShowAssistent(Object iStatistiUi, EventArgs args);
        void ShowStatistik(Object iStatistiUi, EventArgs args);
    }

    /// <summary>
    /// Statistikanzeige einer Seite mit den Schaltflächen Statistik und Assistent.
    /// </summary>
    public interface IStatistikUI
    {
        IEinfaerbenPage EinfaerbenPage { get; set; }
        event EventHandler AssistentRequested;
        event EventHandler StatistikRequested;
        /// <summary>Fordert die Statistik der aktiven Einfärbung an</summary>
        void ShowStatistik();
        /// <summary>Zeigt den Statistiktext</summary>
        void ShowText(string text);
    }
}
