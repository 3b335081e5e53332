/*
 * Loads named elements from a set of database tables into in-memory dictionaries and answers
 * name-based queries against them. ReadDatabase opens an HEModelDatabase, runs one private reader
 * per table in a fixed order, then disposes the connection. Each reader turns every result row
 * into an Extran element object and stores it under its Name. Schacht, Auslass, Speicherschacht
 * and Versickerungselement rows share one dictionary, and the six link-type tables share another,
 * so a name must be unique across each shared group. The Get, Find and Check methods only read the
 * state that ReadDatabase has built.
 */
using System.Collections.Generic;

namespace evdania.Control.Core.HE_Model;
#nullable disable
public class HEModel
{
    /// <summary>
    /// Connection used only during ReadDatabase; the private readers depend on it being open, so
    /// they must run between OpenDatabase and Dispose.
    /// </summary>
    private HEModelDatabase _database;
    /// <summary>
    /// Stays 0 unless ReadKoordinatenbezugssystem finds and parses a value.
    /// </summary>
    private int _bezugssystem = 0;

    /// <summary>
    /// Keyed by element name, holding Schacht, Auslass, Speicherschacht and Versickerungselement
    /// objects together; Dictionary.Add throws on a repeated key, so a name used in two of these
    /// tables stops the load.
    /// </summary>
    private readonly Dictionary<string, ExtranSchachtelement> _schachtelementListe = new Dictionary<string, ExtranSchachtelement>();
    /// <summary>
    /// Keyed by name for every link-type element: rohr, hregler, qregler, wehr, pumpe, schieber and
    /// grundseitenauslass rows.
    /// </summary>
    private readonly Dictionary<string, ExtranTransportelement> _transportelementListe = new Dictionary<string, ExtranTransportelement>();
    private readonly Dictionary<string, ExtranRegenschreiber> _regenschreiberListe = new Dictionary<string, ExtranRegenschreiber>();
    private readonly Dictionary<string, ExtranGruppe> _gruppeListe = new Dictionary<string, ExtranGruppe>();
    private readonly Dictionary<string, ExtranMesselement> _messelementListe = new Dictionary<string, ExtranMesselement>();
    private readonly Dictionary<string, ExtranEinzeleinleiter> _einzeleinleiterListe = new Dictionary<string, ExtranEinzeleinleiter>();
    private readonly Dictionary<string, ExtranStoffgroesse> _stoffListe = new Dictionary<string, ExtranStoffgroesse>();
    /// <summary>
    /// Only parameter-set names are kept, and HashSet.Add silently ignores a repeated name instead
    /// of throwing as the dictionaries do.
    /// </summary>
    private readonly HashSet<string> _extranParameterListe = new HashSet<string>();
    private readonly HashSet<string> _lzParameterListe = new HashSet<string>();


    /// <summary>
    /// The dictionaries are never cleared, so calling this twice on one instance re-adds every name
    /// and the first repeat makes Add throw. Dispose is reached only if all readers finish.
    /// </summary>
    public void ReadDatabase(string dbName)
    {
        _database = new HEModelDatabase();
        _database.OpenDatabase(dbName);
        ReadKoordinatenbezugssystem();
        // Link elements are read after the node tables, but their SchachtObenName and
        // SchachtUntenName are kept as plain strings and are not checked against the nodes.
        ReadSchaechte();
        ReadAuslaesse();
        ReadSpeicherschaechte();
        ReadVersickerungselemente();
        ReadHaltungen();
        ReadHRegler();
        ReadQRegler();
        ReadWehr();
        ReadPumpe();
        ReadSchieber();
        ReadGSAuslaesse();

        ReadMessdaten();
        ReadRegenschreiber();
        ReadExtranParameter();
        ReadLangzeitParameter();
        ReadEinzeleinleiter();
        // ReadGruppen must come after the node, link and Einzeleinleiter readers, because it
        // resolves each group member by looking it up in those dictionaries; members not yet
        // loaded would be dropped.
        ReadGruppen();
        ReadStoffe();

        _database.Dispose();
    }

    public int GetBezugssystem()
    {
        return _bezugssystem;
    }

    public IEnumerable<ExtranSchachtelement> GetSchachtelemente()
    {
        // Returns the live Values view, so it reflects whatever the dictionary holds at
        // enumeration time; order follows dictionary enumeration and is not guaranteed to match
        // the table's row order.
        return _schachtelementListe.Values;
    }

    public IEnumerable<ExtranTransportelement> GetTransportelemente()
    {
        return _transportelementListe.Values;
    }

    public IEnumerable<ExtranRegenschreiber> GetRegenschreiber()
    {
        return _regenschreiberListe.Values;
    }

    public IEnumerable<ExtranGruppe> GetGruppen()
    {
        return _gruppeListe.Values;
    }

    public IEnumerable<ExtranMesselement> GetMesselemente()
    {
        return _messelementListe.Values;
    }

    public IEnumerable<ExtranEinzeleinleiter> GetEinzeleinleiter()
    {
        return _einzeleinleiterListe.Values;
    }

    public IEnumerable<ExtranStoffgroesse> GetStoffe()
    {
        return _stoffListe.Values;
    }

    /// <summary>
    /// Tries the exact name first, then the name with trailing whitespace removed. For example,
    /// "H12  " misses, then "H12" is found. Keys are stored exactly as read, so a stored key that
    /// itself ends in spaces is only found by the exact lookup. Returns null when neither lookup
    /// matches.
    /// </summary>
    public INamedElement? FindTransportelement(string name)
    {
        if (_transportelementListe.TryGetValue(name, out var item))
            return item;
        if (_transportelementListe.TryGetValue(name.TrimEnd(), out item))
            return item;
        return null;
    }

    public INamedElement? FindSchachtelement(string name)
    {
        if (_schachtelementListe.TryGetValue(name, out var item))
            return item;
        if (_schachtelementListe.TryGetValue(name.TrimEnd(), out item))
            return item;
        return null;
    }

    public INamedElement? FindRegenschreiber(string name)
    {
        if (_regenschreiberListe.TryGetValue(name, out var item))
            return item;
        if (_regenschreiberListe.TryGetValue(name.TrimEnd(), out item))
            return item;
        return null;
    }

    /// <summary>
    /// Unlike the three Find methods above, this one does a single exact lookup with no
    /// trailing-whitespace retry. TryGetValue leaves item at null on a miss, so null is returned.
    /// </summary>
    public INamedElement? FindGruppe(string name)
    {
        _gruppeListe.TryGetValue(name, out var item);
        return item;
    }

    public INamedElement? FindMesselement(string name)
    {
        _messelementListe.TryGetValue(name, out var item);
        return item;
    }

    public INamedElement? FindEinzeleinleiter(string name)
    {
        _einzeleinleiterListe.TryGetValue(name, out var item);
        return item;
    }

    /// <summary>
    /// Exact, case-sensitive match against the names read from extranparametersatz, using the
    /// default string comparer.
    /// </summary>
    public bool CheckExtranParametersatz(string name)
    {
        return _extranParameterListe.Contains(name);
    }
    public bool CheckLangzeitParametersatz(string name)
    {
        return _lzParameterListe.Contains(name);
    }

    private void ReadKoordinatenbezugssystem()
    {
        // Reads a single setting row. If no row exists or the column is NULL, the field keeps its
        // current value.
        using var reader = _database.ReadSelect("select Inhalt from EVDANIA$VARIABLEN where Name = 'Koordinatenbezugssystem'");
        if (reader.Read() && !reader.IsDBNull(0))
            int.TryParse(reader.GetString(0), out _bezugssystem);
    }

    private void ReadSchaechte()
    {
        // X(GEOMETRY) and Y(GEOMETRY) are evaluated in SQL, so the reader receives plain
        // coordinates, or NULL where there is no geometry.
        using var reader = _database.ReadSelect("select Name, Sohlhoehe, Deckelhoehe, Gelaendehoehe, X(GEOMETRY), Y(GEOMETRY), Kommentar, Planungsstatus from schacht");
        while (reader.Read())
        {
            var schacht = new ExtranSchacht();
            schacht.Name = reader.GetString(0);
            // Sohlhoehe, Deckelhoehe and Gelaendehoehe are read without an IsDBNull check, unlike
            // the later columns. Optional columns that are NULL simply leave the object's default
            // value in place.
            schacht.Sohlhoehe = reader.GetDouble(1);
            schacht.Deckelhoehe = reader.GetDouble(2);
            schacht.Gelaendehoehe = reader.GetDouble(3);
            if (!reader.IsDBNull(4))
                schacht.XKoordinate = reader.GetDouble(4);
            if (!reader.IsDBNull(5))
                schacht.YKoordinate = reader.GetDouble(5);
            if (!reader.IsDBNull(6))
                schacht.Kommentar = reader.GetString(6);
            if (!reader.IsDBNull(7))
                schacht.Planungsstatus = reader.GetInt32(7);
            schacht.Einheit = "m";
            _schachtelementListe.Add(schacht.Name, schacht);
        }
    }

    private void ReadAuslaesse()
    {
        // Auslass rows carry no heights and no Einheit is assigned here, yet they go into the same
        // dictionary as Schacht rows.
        using var reader = _database.ReadSelect("select Name, X(GEOMETRY), Y(GEOMETRY), Kommentar, Planungsstatus from auslass");
        while (reader.Read())
        {
            var element = new ExtranAuslass();
            element.Name = reader.GetString(0);
            if (!reader.IsDBNull(1))
                element.XKoordinate = reader.GetDouble(1);
            if (!reader.IsDBNull(2))
                element.YKoordinate = reader.GetDouble(2);
            if (!reader.IsDBNull(3))
                element.Kommentar = reader.GetString(3);
            if (!reader.IsDBNull(4))
                element.Planungsstatus = reader.GetInt32(4);
            _schachtelementListe.Add(element.Name, element);
        }
    }

    private void ReadEinzeleinleiter()
    {
        // Einzeleinleiter have their own dictionary, so their names may repeat names used by nodes
        // or links without conflict.
        using var reader = _database.ReadSelect("select Name, X(GEOMETRY), Y(GEOMETRY), Kommentar from Einzeleinleiter");
        while (reader.Read())
        {
            var element = new ExtranEinzeleinleiter();
            element.Name = reader.GetString(0);
            if (!reader.IsDBNull(1))
                element.XKoordinate = reader.GetDouble(1);
            if (!reader.IsDBNull(2))
                element.YKoordinate = reader.GetDouble(2);
            if (!reader.IsDBNull(3))
                element.Kommentar = reader.GetString(3);
            _einzeleinleiterListe.Add(element.Name, element);
        }
    }

    private void ReadSpeicherschaechte()
    {
        // Same pattern as ReadSchaechte, but without Deckelhoehe. Column indices therefore shift
        // by one: coordinates are at 3 and 4, Kommentar at 5 and Planungsstatus at 6.
        using var reader = _database.ReadSelect("select Name, sohlhoehe, gelaendehoehe, X(GEOMETRY), Y(GEOMETRY), Kommentar, Planungsstatus from speicherschacht");
        while (reader.Read())
        {
            var element = new ExtranSpeicherschacht();
            element.Name = reader.GetString(0);
            element.Sohlhoehe = reader.GetDouble(1);
            element.Gelaendehoehe = reader.GetDouble(2);
            if (!reader.IsDBNull(3))
                element.XKoordinate = reader.GetDouble(3);
            if (!reader.IsDBNull(4))
                element.YKoordinate = reader.GetDouble(4);
            if (!reader.IsDBNull(5))
                element.Kommentar = reader.GetString(5);
            if (!reader.IsDBNull(6))
                element.Planungsstatus = reader.GetInt32(6);
            element.Einheit = "m";
            _schachtelementListe.Add(element.Name, element);
        }
    }

    private void ReadVersickerungselemente()
    {
        // Same column layout and index mapping as ReadSpeicherschaechte, stored into the shared
        // node dictionary with Einheit "m".
        using var reader = _database.ReadSelect("select Name, sohlhoehe, gelaendehoehe, X(GEOMETRY), Y(GEOMETRY), Kommentar, Planungsstatus from versickerungselement");
        while (reader.Read())
        {
            var element = new ExtranVersickerungselement();
            element.Name = reader.GetString(0);
            element.Sohlhoehe = reader.GetDouble(1);
            element.Gelaendehoehe = reader.GetDouble(2);
            if (!reader.IsDBNull(3))
                element.XKoordinate = reader.GetDouble(3);
            if (!reader.IsDBNull(4))
                element.YKoordinate = reader.GetDouble(4);
            if (!reader.IsDBNull(5))
                element.Kommentar = reader.GetString(5);
            if (!reader.IsDBNull(6))
                element.Planungsstatus = reader.GetInt32(6);
            element.Einheit = "m";
            _schachtelementListe.Add(element.Name, element);
        }
    }

    private void ReadGruppen()
    {
        // Every group is created first, even one with no members. The assignment pass below can
        // then attach elements to groups regardless of row order.
        using var groupReader = _database.ReadSelect("select Name from gruppe");
        while (groupReader.Read())
        {
            var group = new ExtranGruppe();
            group.Name = groupReader.GetString(0);
            _gruppeListe.Add(group.Name, group);
        }
        // Assignments of type FlaecheDO and GipsEinzugsflaecheDO are excluded in SQL and never
        // reach the switch.
        using var reader = _database.ReadSelect("select Gruppe, Element, Elementtyp from Gruppenzuordnung where Elementtyp not in ('FlaecheDO', 'GipsEinzugsflaecheDO') ");
        while (reader.Read())
        {
            var groupName = reader.GetString(0);
            // Assignments naming an unknown group are skipped silently.
            if (_gruppeListe.TryGetValue(groupName, out var group))
            {
                var elementName = reader.GetString(1);
                var elementType = reader.GetString(2);
                // The Elementtyp string chooses which dictionary is searched. Link types go to the
                // transport dictionary, node types to the node dictionary, and EinzeleinleiterDO
                // to its own. Any other type string matches no case and is ignored. Lookups are
                // exact, so a member name that is missing or spelled differently is dropped
                // without error.
                switch (elementType)
                {
                    case "RohrDO" :
                    case "WehrDO":
                    case "SchieberDO" :
                    case "PumpeDO":
                    case "HReglerDO":
                    case "QReglerDO":
                    case "GrundSeitenAuslassDO":
                        if (_transportelementListe.TryGetValue(elementName, out var trans))
                        {
                            group.AddElement(elementName, elementType, trans);
                        }
                        break;
                    case "SchachtDO":
                    case "AuslassDO":
                    case "SpeicherschachtDO":
                    case "VersickerungselementDO":
                        if (_schachtelementListe.TryGetValue(elementName, out var schacht))
                        {
                            group.AddElement(elementName, elementType, schacht);
                        }
                        break;                        
                    case "EinzeleinleiterDO":
                        if (_einzeleinleiterListe.TryGetValue(elementName, out var einzel))
                        {
                            group.AddElement(elementName, elementType, einzel);
                        }
                        break;                        
                }
            }
        }
    }

    private void ReadMessdaten()
    {
        // Messdaten have no geometry. KannZeitversatz is always set to true for them.
        using var reader = _database.ReadSelect("select Name, Element, Typ, Kommentar from messdaten");
        while (reader.Read())
        {
            var element = new ExtranMesselement();
            element.Name = reader.GetString(0);
            element.KannZeitversatz = true;
            // A NULL Element column becomes an empty string, so ElementName is never null after
            // loading.
            if (reader.IsDBNull(1))
                element.ElementName = "";
            else
                element.ElementName = reader.GetString(1);
            // The integer is cast directly to the enum without range checking. A value that
            // matches none of the cases below leaves Einheit unset.
            element.Typ = (ExtranMesselement.EMessdatenTyp)reader.GetInt32(2);
            if (!reader.IsDBNull(3))
                element.Kommentar = reader.GetString(3);
            switch (element.Typ)
            {
                case ExtranMesselement.EMessdatenTyp.Durchfluss:
                    element.Einheit = "cbm/s";
                    break;
                case ExtranMesselement.EMessdatenTyp.Wasserstand:
                    element.Einheit = "mNN";
                    break;
                case ExtranMesselement.EMessdatenTyp.Zufluss:
                    element.Einheit = "l/s";
                    break;
                // Niederschlag and Regenvorhersage share the unit "mm".
                case ExtranMesselement.EMessdatenTyp.Niederschlag:
                case ExtranMesselement.EMessdatenTyp.Regenvorhersage:
                    element.Einheit = "mm";
                    break;
                case ExtranMesselement.EMessdatenTyp.Temperatur:
                    element.Einheit = "°C";
                    break;
                // SteuerungHoeheRelativ is given "m", while SteuerungHoeheAbsolut and Wasserstand
                // get "mNN".
                case ExtranMesselement.EMessdatenTyp.SteuerungHoeheRelativ:
                    element.Einheit = "m";
                    break;
                case ExtranMesselement.EMessdatenTyp.SteuerungHoeheAbsolut:
                    element.Einheit = "mNN";
                    break;
            }            
            _messelementListe.Add(element.Name, element);
        }
    }

    private void ReadRegenschreiber()
    {
        // Regenschreiber are stored before KannZeitversatz and Kommentar are assigned. A row with
        // a duplicate name throws at Add, before those two properties are set.
        using var reader = _database.ReadSelect("select Name, X(GEOMETRY), Y(GEOMETRY), Kommentar from regenschreiber");
        while (reader.Read())
        {
            var element = new ExtranRegenschreiber();
            element.Name = reader.GetString(0);
            if (!reader.IsDBNull(1))
                element.XKoordinate = reader.GetDouble(1);
            if (!reader.IsDBNull(2))
                element.YKoordinate = reader.GetDouble(2);
            _regenschreiberListe.Add(element.Name, element);                                                
            element.KannZeitversatz = true;
            if (!reader.IsDBNull(3))
                element.Kommentar = reader.GetString(3);
        }
    }


    private void ReadHaltungen()
    {
        // StartPoint and EndPoint take the first and last vertex of the line geometry in SQL,
        // giving start and end coordinates as four separate columns.
        using var reader = _database.ReadSelect("select Name, SchachtOben, SchachtUnten, Profiltyp, X(StartPoint(GEOMETRY)), Y(StartPoint(GEOMETRY)), X(EndPoint(GEOMETRY)), Y(EndPoint(GEOMETRY)), Kommentar from rohr");
        while (reader.Read())
        {
            var element = new ExtranHaltung();
            element.Name = reader.GetString(0);
            element.SchachtObenName = reader.GetString(1);
            element.SchachtUntenName = reader.GetString(2);
            // Profiltyp is read without a NULL check, as are the name and both shaft names.
            element.Profiltyp = reader.GetInt32(3);
            if (!reader.IsDBNull(4))
                element.XKoordinateStart = reader.GetDouble(4);
            if (!reader.IsDBNull(5))
                element.YKoordinateStart = reader.GetDouble(5);
            if (!reader.IsDBNull(6))
                element.XKoordinateEnde = reader.GetDouble(6);
            if (!reader.IsDBNull(7))
                element.YKoordinateEnde = reader.GetDouble(7);
            if (!reader.IsDBNull(8))
                element.Kommentar = reader.GetString(8);
            // Rohr elements get "cbm/s". Among the link types, HRegler and Wehr get "m" and
            // Schieber gets no Einheit here.
            element.Einheit = "cbm/s";
            _transportelementListe.Add(element.Name, element);
        }
    }

    private void ReadHRegler()
    {
        // Same layout as rohr, plus Aenderungsmass at index 8. This moves Kommentar to 9 and
        // Planungsstatus to 10.
        using var reader = _database.ReadSelect("select Name, SchachtOben, SchachtUnten, Profiltyp, X(StartPoint(GEOMETRY)), Y(StartPoint(GEOMETRY)), X(EndPoint(GEOMETRY)), Y(EndPoint(GEOMETRY)), Aenderungsmass, Kommentar, Planungsstatus from hregler");
        while (reader.Read())
        {
            var element = new ExtranHRegler();
            element.Name = reader.GetString(0);
            element.SchachtObenName = reader.GetString(1);
            element.SchachtUntenName = reader.GetString(2);
            element.Profiltyp = reader.GetInt32(3);
            if (!reader.IsDBNull(4))
                element.XKoordinateStart = reader.GetDouble(4);
            if (!reader.IsDBNull(5))
                element.YKoordinateStart = reader.GetDouble(5);
            if (!reader.IsDBNull(6))
                element.XKoordinateEnde = reader.GetDouble(6);
            if (!reader.IsDBNull(7))
                element.YKoordinateEnde = reader.GetDouble(7);
            if (!reader.IsDBNull(8))
                element.Aenderungsmass = reader.GetDouble(8);
            if (!reader.IsDBNull(9))
                element.Kommentar = reader.GetString(9);
            if (!reader.IsDBNull(10))
                element.Planungsstatus = reader.GetInt32(10);
            element.Einheit = "m";
            _transportelementListe.Add(element.Name, element);
        }
    }

    private void ReadQRegler()
    {
        // Identical column mapping to ReadHRegler. The only difference is the object type and the
        // unit "cbm/s" instead of "m".
        using var reader = _database.ReadSelect("select Name, SchachtOben, SchachtUnten, Profiltyp, X(StartPoint(GEOMETRY)), Y(StartPoint(GEOMETRY)), X(EndPoint(GEOMETRY)), Y(EndPoint(GEOMETRY)), Aenderungsmass, Kommentar, Planungsstatus from qregler");
        while (reader.Read())
        {
            var element = new ExtranQRegler();
            element.Name = reader.GetString(0);
            element.SchachtObenName = reader.GetString(1);
            element.SchachtUntenName = reader.GetString(2);
            element.Profiltyp = reader.GetInt32(3);
            if (!reader.IsDBNull(4))
                element.XKoordinateStart = reader.GetDouble(4);
            if (!reader.IsDBNull(5))
                element.YKoordinateStart = reader.GetDouble(5);
            if (!reader.IsDBNull(6))
                element.XKoordinateEnde = reader.GetDouble(6);
            if (!reader.IsDBNull(7))
                element.YKoordinateEnde = reader.GetDouble(7);
            if (!reader.IsDBNull(8))
                element.Aenderungsmass = reader.GetDouble(8);
            if (!reader.IsDBNull(9))
                element.Kommentar = reader.GetString(9);
            if (!reader.IsDBNull(10))
                element.Planungsstatus = reader.GetInt32(10);
            element.Einheit = "cbm/s";
            _transportelementListe.Add(element.Name, element);
        }
    }

    private void ReadPumpe()
    {
        // The fourth column here is Typ, stored as Pumpentyp rather than Profiltyp. ReadWehr,
        // ReadSchieber and ReadGSAuslaesse use the same pattern.
        using var reader = _database.ReadSelect("select Name, SchachtOben, SchachtUnten, Typ, X(StartPoint(GEOMETRY)), Y(StartPoint(GEOMETRY)), X(EndPoint(GEOMETRY)), Y(EndPoint(GEOMETRY)), Kommentar, Planungsstatus from pumpe");
        while (reader.Read())
        {
            var element = new ExtranPumpe();
            element.Name = reader.GetString(0);
            element.SchachtObenName = reader.GetString(1);
            element.SchachtUntenName = reader.GetString(2);
            element.Pumpentyp = reader.GetInt32(3);
            if (!reader.IsDBNull(4))
                element.XKoordinateStart = reader.GetDouble(4);
            if (!reader.IsDBNull(5))
                element.YKoordinateStart = reader.GetDouble(5);
            if (!reader.IsDBNull(6))
                element.XKoordinateEnde = reader.GetDouble(6);
            if (!reader.IsDBNull(7))
                element.YKoordinateEnde = reader.GetDouble(7);
            if (!reader.IsDBNull(8))
                element.Kommentar = reader.GetString(8);
            if (!reader.IsDBNull(9))
                element.Planungsstatus = reader.GetInt32(9);
            element.Einheit = "cbm/s";
            _transportelementListe.Add(element.Name, element);
        }
    }

    private void ReadWehr()
    {
        // Wehr rows use the same ten-column layout as pumpe, with Typ stored as Wehrtyp and
        // Einheit "m".
        using var reader = _database.ReadSelect("select Name, SchachtOben, SchachtUnten, Typ, X(StartPoint(GEOMETRY)), Y(StartPoint(GEOMETRY)), X(EndPoint(GEOMETRY)), Y(EndPoint(GEOMETRY)), Kommentar, Planungsstatus from wehr");
        while (reader.Read())
        {
            var element = new ExtranWehr();
            element.Name = reader.GetString(0);
            element.SchachtObenName = reader.GetString(1);
            element.SchachtUntenName = reader.GetString(2);
            element.Wehrtyp = reader.GetInt32(3);
            if (!reader.IsDBNull(4))
                element.XKoordinateStart = reader.GetDouble(4);
            if (!reader.IsDBNull(5))
                element.YKoordinateStart = reader.GetDouble(5);
            if (!reader.IsDBNull(6))
                element.XKoordinateEnde = reader.GetDouble(6);
            if (!reader.IsDBNull(7))
                element.YKoordinateEnde = reader.GetDouble(7);
            if (!reader.IsDBNull(8))
                element.Kommentar = reader.GetString(8);
            if (!reader.IsDBNull(9))
                element.Planungsstatus = reader.GetInt32(9);
            element.Einheit = "m";
            _transportelementListe.Add(element.Name, element);
        }
    }


    private void ReadSchieber()
    {
        // Schieber rows follow the pumpe layout, but no Einheit is assigned to them.
        using var reader = _database.ReadSelect("select Name, SchachtOben, SchachtUnten, Typ, X(StartPoint(GEOMETRY)), Y(StartPoint(GEOMETRY)), X(EndPoint(GEOMETRY)), Y(EndPoint(GEOMETRY)), Kommentar, Planungsstatus from schieber");
        while (reader.Read())
        {
            var element = new ExtranSchieber();
            element.Name = reader.GetString(0);
            element.SchachtObenName = reader.GetString(1);
            element.SchachtUntenName = reader.GetString(2);
            element.Schiebertyp = reader.GetInt32(3);
            if (!reader.IsDBNull(4))
                element.XKoordinateStart = reader.GetDouble(4);
            if (!reader.IsDBNull(5))
                element.YKoordinateStart = reader.GetDouble(5);
            if (!reader.IsDBNull(6))
                element.XKoordinateEnde = reader.GetDouble(6);
            if (!reader.IsDBNull(7))
                element.YKoordinateEnde = reader.GetDouble(7);
            if (!reader.IsDBNull(8))
                element.Kommentar = reader.GetString(8);
            if (!reader.IsDBNull(9))
                element.Planungsstatus = reader.GetInt32(9);
            _transportelementListe.Add(element.Name, element);
        }
    }

    private void ReadGSAuslaesse()
    {
        // The grundseitenauslass query has no Planungsstatus column, so that property keeps its
        // default value.
        using var reader = _database.ReadSelect("select Name, SchachtOben, SchachtUnten, Typ, X(StartPoint(GEOMETRY)), Y(StartPoint(GEOMETRY)), X(EndPoint(GEOMETRY)), Y(EndPoint(GEOMETRY)), Kommentar from grundseitenauslass");
        while (reader.Read())
        {
            var element = new ExtranGrundSeitenAuslass();
            element.Name = reader.GetString(0);
            element.SchachtObenName = reader.GetString(1);
            element.SchachtUntenName = reader.GetString(2);
            element.GSTyp = reader.GetInt32(3);
            if (!reader.IsDBNull(4))
                element.XKoordinateStart = reader.GetDouble(4);
            if (!reader.IsDBNull(5))
                element.YKoordinateStart = reader.GetDouble(5);
            if (!reader.IsDBNull(6))
                element.XKoordinateEnde = reader.GetDouble(6);
            if (!reader.IsDBNull(7))
                element.YKoordinateEnde = reader.GetDouble(7);
            if (!reader.IsDBNull(8))
                element.Kommentar = reader.GetString(8);
            _transportelementListe.Add(element.Name, element);
        }
    }

    private void ReadStoffe()
    {
        // The query has no ORDER BY, so the numbering below follows whatever row order the
        // database returns.
        using var reader = _database.ReadSelect("select Name, Kommentar from Stoffgroesse");
        // Nummer is assigned sequentially starting at 1. Three rows read in order A, B, C get 1, 2
        // and 3.
        var nr = 1;
        while (reader.Read())
        {
            var element = new ExtranStoffgroesse();
            element.Name = reader.GetString(0);
            if (!reader.IsDBNull(1))
                element.Kommentar = reader.GetString(1);
            // The counter advances before Add, so a duplicate name throws after its number has
            // already been used.
            element.Nummer = nr++;
            element.Einheit = "mg/l";
            _stoffListe.Add(element.Name, element);            
        }
    }

    private void ReadExtranParameter()
    {
        // Only the Name column is read. The set of names is what CheckExtranParametersatz later
        // tests against.
        using var reader = _database.ReadSelect("select Name from extranparametersatz");
        while (reader.Read())
        {
            _extranParameterListe.Add(reader.GetString(0));
        }
    }

    private void ReadLangzeitParameter()
    {
        // Fills the set queried by CheckLangzeitParametersatz. As with the extran sets, repeated
        // names collapse into one entry.
        using var reader = _database.ReadSelect("select Name from langzeitparametersatz");
        while (reader.Read())
        {
            _lzParameterListe.Add(reader.GetString(0));
        }
    }

}
