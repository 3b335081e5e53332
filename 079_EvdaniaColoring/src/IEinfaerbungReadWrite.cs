using System.Collections.Generic;
using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
    /// <summary>
    /// Lesen und Speichern der Einfärbungen einer Datenbank (Tabellen Einfaerbung2, EinfaerbeBedingung2).
    /// </summary>
    public interface IEinfaerbungReadWrite
    {
        /// <summary>Dateiname der Datenbank</summary>
        string FileName();
        /// <summary>Bearbeitungsmodus der Einfärbungen</summary>
        string Modus { get; set; }
        bool IsModelldatenbank();
        IEinfaerbungen Read(EKategorie kategorie, ESubKategorie unter);
        void Write(IEinfaerbungen einfaerbungen, EKategorie kategorie, ESubKategorie unter);
        void Save(IEinfaerbung einfaerbung);
        void Delete(IEinfaerbung einfaerbung);
        /// <summary>Hat das Modell Gruppen?</summary>
        bool HasGroups();
    }

    /// <summary>
    /// Übernimmt Einfärbungen des alten Formats (Tabellen Einfaerbung, EinfaerbeBedingung).
    /// </summary>
    public interface IEinfaerbungConvert
    {
        void Convert();
    }

    /// <summary>
    /// Lesen, Speichern und Übernehmen alter Einfärbungen.
    /// </summary>
    public interface IEinfaerbungReadWriteConvert : IEinfaerbungReadWrite, IEinfaerbungConvert
    {
    }

    /// <summary>
    /// Liest die vordefinierten Einfärbungen einer Unterkategorie.
    /// </summary>
    public interface IEinfaerbungReadVordefinierte
    {
        IEinfaerbungen ReadVordefinierte(ESubKategorie unter);
    }

    /// <summary>
    /// Die Ergebnisarten, unter denen Einfärbungen gespeichert sind.
    /// </summary>
    public interface IEinfaerbungResultConfigs
    {
        List<string> ResultConfigs { get; }
    }

    /// <summary>
    /// Eine Menge von Einfärbungen.
    /// </summary>
    public interface IEinfaerbungen
    {
        List<IEinfaerbung> ListEinfaerbungen { get; set; }
    }

    /// <summary>
    /// Legt aus einer Einfärbung (Netzverfolgung) eine Gruppe an.
    /// </summary>
    public interface IEinfaerbungenSetzenCreateGroup
    {
        void CreateGroup(IEinfaerbung einfaerbung);
    }
}
