using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.Basestructures;

namespace Evdania.Extran.Data.HECDataObjects
{
    public delegate string GetValue(string aString);    // Delegate, um Resourcestrings abzurufen
    
    /// <summary>
    /// Exchange interface to a model data set. Per the comments below, StartTrans comes first, then
    /// Add, Remove or Change, then CommitTrans to apply or AbortTrans to discard.
    /// </summary>
    public interface IHEConnect
    {
        ///<summary>Methode zur Uebergabe der Methode zum Abruf von Textfragmenten</summary>
        GetValue GetValueString { set; }

        ///<summary>Prueft ob ein Eintrag im Projektmanager gesperrt ist. Falls ja, wird auch der Name( Hostname + Datum des Lockeintrag)
        ///ausgewertet ("Naming" ) und in message gespeichert</summary>
        bool IsLocked(string path, out string message);

        ///<summary>Schreibt die im HEC Format vorliegenden Objekte in einen neuen oder bestehenden Datensatz</summary>
        void Write(string path, List<EvdaniaObjektDOHec> list, out List<ValidationResult> listMessages);

        ///<summary>Liest die im Datensatz gespeicherten Werte als HEC Format ein</summary>
        void Read(string path, out List<EvdaniaObjektDOHec> list, out List<ValidationResult> listMessages);

        /// <summary>
        /// bei geöffnetem Datensatz
        /// Startet eine Transaktion.
        /// Anschließend können Hec-Objekte hinzugefügt werden, die mit dem Aufruf von
        /// CommitTrans in die Datenbank eingetragen werden.
        /// </summary>
        /// <returns>true, wenn die Transaktion direkt gestartet werden kann</returns>
        bool StartTrans();

        /// <summary>
        /// bei geöffnetem Datensatz
        /// Abschliessen einer Transaktion, alle Leitungen inkl. der angehängten Komponenten (Wehr, Schieber usw.) werden nun in
        /// Reihenfolge vom Auslass her und ohne Seiteneinläufe aufgebaut.
        ///   Die Fehlerausgabe erfolgt währenddessen
        ///   unter der Bezeichnung "HECQueue".
        ///   Auf den Leitungsstart-Schächten wird zusätzlich der vorgeschaltete Wirkungsgrad
        ///   eingetragen.
        /// </summary>
        /// <returns>true falls ok, sonst false</returns>
        bool CommitTrans(out List<ValidationResult> listMeldungen);

        /// <summary>
        /// Schließen ohne Änderungen zu übernehmen
        /// </summary>
        bool AbortTrans();

        /// <summary>
        /// Add, Remove and Change each take one object and report the outcome as a bool.
        /// </summary>
        bool Add(EvdaniaObjektDOHec hec);

        bool Remove(EvdaniaObjektDOHec hec);

        bool Change(EvdaniaObjektDOHec hec);

        /// <summary>
        /// Modell pro Instanz nur Lesen/Editieren...
        /// Fragen ob das Model offen geht im NucRueckfn.
        /// So soll es pro Instanz geändert werden können... Wenn gelesen wird
        /// so kann man öffnen. Die Funktion auf false setzen.
        /// </summary>
        bool QuestionOnOpen { set; get; }

        /// <summary>
        /// Zwischenablage für Rückmeldungen an MasterApplication 
        /// (z.B. setzen Resourcekeys für Testfragmente, die der Message -Box zu übergeben sind)
        /// </summary>
        IMessageReceiver MessageReceiver { set; }

        /// <summary>
        /// Schließt die Verbindung
        /// </summary>
        void Close();
    }
    #region Common classes

    /// <summary>
    /// Types of validation message.
    /// </summary>
    public enum ValidationHecType
    {
        //Meldungstypen
        Information = 0,
        /// <summary>
        /// The numbers rank severity, so Typ &gt;= Warning selects warnings and everything worse.
        /// </summary>
        Warning = 1,
        Error = 2,
        Fatal = 3
    }
    #endregion
}
