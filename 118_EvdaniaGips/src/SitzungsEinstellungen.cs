namespace Evdania.Gips;

using System;
using System.Collections.Generic;
using Evdania.Gips.Properties;

/// <summary>
/// Diese Klasse speichert die Einstellungen, die über einen Sitzungslauf gemacht wurden
/// </summary>
public class SitzungsEinstellungen
{
    /// <summary>
    /// außerdem ein Dictionary für den Gui
    /// (über jeden Eintrag, kann das Gui auch das dazugehörige Event feuern und sich dementsprechend verändern,
    /// wurde eine Einstellung geändert)
    /// </summary>
    private readonly Dictionary<string, object> settingPair = new Dictionary<string, object>();

    /// <summary>
    /// Initializes a new instance of the <see cref="SitzungsEinstellungen" /> class.
    /// </summary>
    public SitzungsEinstellungen()
    {
    }

    /// <summary>
    /// GUI-Eigenschaften.
    /// </summary>
    /// <returns>alle registrierten Einstellungen</returns>
    public Dictionary<string, object> GetGUIVisibleSettings() { return settingPair; }

    /// <summary>
    /// Metodd zum registrieren von Einstellungen z.B. aus externen Komponenten
    /// </summary>
    /// <param name="key">Name und AttributteName</param>
    /// <param name="value">Wert der Einstellung</param>
    public void RegisterSetting(string key, object value)
    {
        // A key can be registered only once. Use SetSetting to change a value.
        if (settingPair.ContainsKey(key))
        {
            throw new Exception(Resources.SchlüsselBereitsVorhanden);
        }
        settingPair.Add(key, value);
    }

    /// <summary>
    /// Methode, nach der settings suchen (zB aus XAML Elementen oä.)
    /// </summary>
    /// <param name="key">das zu suchende Element</param>
    /// <returns>gefundenes Element oder null</returns>
    public object GetSetting(string key)
    {
        // A missing key and a key registered with a null value both return null and cannot be told
        // apart.
        if (!settingPair.ContainsKey(key))
        {
            return null;
        }

        return settingPair[key];
    }

    /// <summary>
    /// Methode, um settings nachträglich zu ändern z.B. von externen Komponenten
    /// </summary>
    /// <param name="key">das Feld, in dem eine Wertänderung vorgenommen wurde</param>
    /// <param name="value">der geänderte Wert</param>
    public void SetSetting(string key, string value)
    {
        // An unknown key throws, so SetSetting never creates entries.
        if (!settingPair.ContainsKey(key))
        {
            throw new Exception();
        }
        try
        {
            // The new string is converted to the type of the current value. For example, "5"
            // becomes the int 5 if the value was an int. A stored null makes GetType throw, which
            // ends in ArgumentOutOfRangeException, as a failed conversion does.
            Type type = settingPair[key].GetType();
            object val = Convert.ChangeType(value, type);
            settingPair[key] = val;
        }
        catch (Exception)
        {
            throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Methode, mit der sich Daten wieder löschen lassen
    /// </summary>
    /// <param name="key">Element, mit dem sich der entsprechende Wert löschen läßt</param>
    public void DeleteSetting(string key)
    {
        try
        {
            // Removing a missing key is a no-op. The catch also swallows the exception that a null
            // key raises.
            settingPair.Remove(key);
        }
        catch
        { }
    }

    /// <summary>
    /// Gets or sets the haltungsstrang configuration object.
    /// </summary>
    /// <value>The haltungsstrang configuration object.</value>
    public CmdHaltungsstrang.HaltungsStrangConfig HaltungsstrangConfigObject { get; set; }
}
