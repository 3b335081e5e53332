using System.Collections.Generic;
using NetTopologySuite.Geometries;

namespace Evdania.HE_Editor.Core.Assistenten.Ueberregnung;

/// <summary>
/// Rückgabe einer Zuordnungsmethode
/// </summary>
public class UeberregnungResult
{
    /// <summary>
    /// Gibt an, ob die Aktion erfolgreich war
    /// </summary>
    public bool Success { get; }

    /// <summary>
    /// Ergebnismeldung
    /// </summary>
    public string Message { get; }

    /// <summary>
    /// Evtl. berechnete Polygone
    /// </summary>
    public List<KeyValuePair<string, MultiPolygon>> ListPolygons { get; }


    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="UeberregnungResult"/> Klasse.
    /// </summary>
    public UeberregnungResult(bool success, string message)
    {
        // This constructor leaves ListPolygons null, so callers test for null before using it.
        Success = success;
        Message = message;
    }

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="UeberregnungResult"/> Klasse.
    /// </summary>
    public UeberregnungResult(bool success, string message, List<KeyValuePair<string, MultiPolygon>> listPolygons)
        : this(success, message)
    {
        // The list is stored as passed in; it may be null or empty, and both are treated as
        // "nothing to show".
        ListPolygons = listPolygons;
    }
}
