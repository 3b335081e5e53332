/*
 * Holds the settings of one measurement-data import and converts them to and from XML text with
 * XmlSerializer. The settings are time, source file, target table and column, offset, conversion
 * factor, optional min and max limits, and unit. The optional limits are nullable fields exposed
 * as plain doubles plus Specified flags, which XmlSerializer uses to decide whether to write each
 * limit. The Display properties are excluded from the XML and only format values for showing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

/// <summary>
/// The debugger steps over these members instead of into them.
/// </summary>
[DebuggerStepThrough()]
public class MessdatenImportParameter
{
    /// <summary>
    /// Sets the same values the DefaultValue attributes name. XmlSerializer omits offset and factor
    /// when they equal those defaults, so an object read back still gets 0 and 1.
    /// </summary>
    public MessdatenImportParameter ()
    {
        this._offset = 0d;
        this._umrechnungsfaktor = 1d;
    }

    /// <summary>The parameter of an import just described: when, from which file, into which table.</summary>
    public MessdatenImportParameter (DateTime zeitpunkt, string quelldatei, string tabelle, string tabelleDisplayname) : this()
    {
        this._zeitpunkt = zeitpunkt;
        this._quelldatei = quelldatei;
        this._tabelle = tabelle;
        this._tabelleDisplayname = tabelleDisplayname;
    }

    // The values as the parameter history shows them; a limit not set shows empty.
    [System.Xml.Serialization.XmlIgnore]
    public string ZeitpunktDisplay => Zeitpunkt.ToString();

    /// <summary>
    /// ToString here uses the current culture, unlike the culture-independent text XmlSerializer
    /// writes.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public string OffsetDisplay => Offset.ToString();

    [System.Xml.Serialization.XmlIgnore]
    public string UmrechnungsfaktorDisplay => Umrechnungsfaktor.ToString();

    /// <summary>
    /// MinWert itself reads 0 when unset, so only the Specified check tells an unset limit from a
    /// real 0.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public string MinWertDisplay => MinWertSpecified ? MinWert.ToString() : string.Empty;

    [System.Xml.Serialization.XmlIgnore]
    public string MaxWertDisplay => MaxWertSpecified ? MaxWert.ToString() : string.Empty;

    public DateTime Zeitpunkt {
        get {
            return this._zeitpunkt;
        }
        set {
            this._zeitpunkt = value;
        }
    }

    public string Tabelle {
        get {
            return this._tabelle;
        }
        set {
            this._tabelle = value;
        }
    }

    public string TabelleDisplayname {
        get {
            return this._tabelleDisplayname;
        }
        set {
            this._tabelleDisplayname = value;
        }
    }

    public string Spalte {
        get {
            return this._spalte;
        }
        set {
            this._spalte = value;
        }
    }

    public string SpalteDisplayname {
        get {
            return this._spalteDisplayname;
        }
        set {
            this._spalteDisplayname = value;
        }
    }

    [DefaultValue(0d)]
    public double Offset {
        get {
            return this._offset;
        }
        set {
            this._offset = value;
        }
    }

    [DefaultValue(1d)]
    public double Umrechnungsfaktor {
        get {
            return this._umrechnungsfaktor;
        }
        set {
            this._umrechnungsfaktor = value;
        }
    }

    /// <summary>
    /// Assigning any value, 0 included, makes the limit specified.
    /// </summary>
    public double MinWert {
        get {
            if ((this._minWert.HasValue == true)) {
                return this._minWert.Value;
            }
            else {
                return 0;
            }
        }
        set {
            this._minWert = value;
        }
    }

    /// <summary>
    /// Setting false clears the limit, while setting true does nothing. A limit becomes specified
    /// only by assigning MinWert. XmlSerializer reads this flag to decide whether to write MinWert.
    /// </summary>
    public bool MinWertSpecified {
        get {
            return this._minWert.HasValue;
        }
        set {
            if ((value == false)) {
                this._minWert = new Nullable<double>();
            }
        }
    }

    public double MaxWert {
        get {
            if ((this._maxWert.HasValue == true)) {
                return this._maxWert.Value;
            }
            else {
                return 0;
            }
        }
        set {
            this._maxWert = value;
        }
    }

    /// <summary>
    /// Follows the same pattern as MinWertSpecified.
    /// </summary>
    public bool MaxWertSpecified {
        get {
            return this._maxWert.HasValue;
        }
        set {
            if ((value == false)) {
                this._maxWert = new Nullable<double>();
            }
        }
    }

    public string Einheit {
        get {
            return this._einheit;
        }
        set {
            this._einheit = value;
        }
    }

    public string Quelldatei {
        get {
            return this._quelldatei;
        }
        set {
            this._quelldatei = value;
        }
    }

    private DateTime _zeitpunkt;

    private string _tabelle;

    private string _tabelleDisplayname;

    private string _spalte;

    private string _spalteDisplayname;

    private double _offset;

    private double _umrechnungsfaktor;

    private Nullable<double> _minWert;

    private Nullable<double> _maxWert;

    private string _einheit;

    private string _quelldatei;

    /// <summary>Die Einstellungen als XML-Text (so speichert MessdatenParameter sie).</summary>
    public string Serialize()
    {
        // StringWriter reports UTF-16, so the XML declaration in the returned text names utf-16.
        using (var writer = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture))
        {
            new System.Xml.Serialization.XmlSerializer(typeof(MessdatenImportParameter)).Serialize(writer, this);
            return writer.ToString();
        }
    }

    /// <summary>Liest die Einstellungen aus einem XML-Text; false mit dem Fehler, wenn das nicht geht.</summary>
    public static bool Deserialize(string xml, out MessdatenImportParameter obj, out Exception exception)
    {
        // Both outputs are set first so that every exit leaves them defined. On failure obj stays
        // null and exception holds the cause, including the ArgumentNullException that
        // StringReader raises for a null xml.
        exception = null;
        obj = null;
        try
        {
            using (var reader = new System.IO.StringReader(xml))
            {
                obj = (MessdatenImportParameter)new System.Xml.Serialization.XmlSerializer(typeof(MessdatenImportParameter)).Deserialize(reader);
            }
            return true;
        }
        catch (Exception ex)
        {
            exception = ex;
            return false;
        }
    }
}
