/*
 * Builds the colouring entries (IEinfaerbung) for one result configuration from its XML and merges
 * them with entries stored in the database. The constructor sorts the configured Einfaerben and
 * Einfaerbung nodes into per-object-type lists, leaving out nodes whose InvisibleKlasse is listed
 * in the configuration. Read and ReadVordefinierte later turn those nodes into Einfaerbung2
 * objects. Each entry gets a NameEinfaerbung of the form
 * Modus/Kategorie/SubKategorie/InternerName, and that name is the key used to match configured
 * entries with stored ones.
 */
namespace Evdania.Coloring;

using System.Xml;
using System.Resources;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using System;

public class EinfaerbungReadErgebnis
{
    /// <summary>
    /// Static, so every instance stamps the same program value on the entries it creates, and
    /// changing it affects all of them.
    /// </summary>
    public static EExecutingProgram Program = EExecutingProgram.Extran;
    private readonly ResultConfig _resultConfig;
    private ResourceManager _resources;

    /// <summary>
    /// Taken from the configuration's ResultType. It forms the first segment of every
    /// NameEinfaerbung this class builds.
    /// </summary>
    private string Modus { get; set; }

    #region Subkategorien-Listen

    /// <summary>
    /// Caches the ReadVordefinierte results per sub-category, so the nodes for Kante and Knoten are
    /// converted only once per instance.
    /// </summary>
    private readonly Dictionary<ESubKategorie, List<IEinfaerbung>> _dictVordefinierte = new();
    /// <summary>
    /// Holds the nodes whose SubKategorie attribute parses to a value other than Kante or Knoten. A
    /// node stored here is not added to its object type's own list.
    /// </summary>
    private readonly Dictionary<ESubKategorie, List<XmlNode>> _subKategorieNodes=new();
    private readonly List<XmlNode> _listeKnotenErg = new();
    private readonly List<XmlNode> _listeKanteErg = new();
    private readonly List<XmlNode> _listeEinzelflaecheErg = new();
    private readonly List<XmlNode> _listeEinzugsflaecheErg = new();
    private readonly List<XmlNode> _listeStrassenablaufErg = new();

    /// <summary>
    /// Filled from the top-level Einfaerbung nodes by Objekttyp rather than from the Netzansicht
    /// sections.
    /// </summary>
    private readonly List<XmlNode> _listeVordefinierteKante = new();
    private readonly List<XmlNode> _listeVordefinierteKnoten = new();

    #endregion

    public EinfaerbungReadErgebnis(ResultConfig resultConfig, ResourceManager resources)
    {
        Modus = resultConfig.ResultType;
        _resultConfig = resultConfig;

        _resources = resources;
        // Must run after _resultConfig is set, because ReadConfig returns early when it sees no
        // configuration.
        ReadConfig();
    }

    /// <summary>
    /// Fills einfaerbungenOut, which is cleared first. For the Ergebnis and Vordefiniert categories
    /// the result is the configured entries, each one replaced by its stored database counterpart
    /// where one matches. Stored entries with no configured counterpart are dropped. For any other
    /// category only the database list is copied through, because the lookup dictionary stays empty
    /// and no stored entry can match.
    /// </summary>
    public void Read(EKategorie kategorie, ESubKategorie subKategorie, List<IEinfaerbung> einfaerbungenDb, 
        List<IEinfaerbung> einfaerbungenOut)
    {
        einfaerbungenOut.Clear();
        List<IEinfaerbung> einfFromConfigList=null;
        if(kategorie == EKategorie.Ergebnis || kategorie == EKategorie.Vordefiniert)
        {
            einfFromConfigList = ReadFromConfig(kategorie, subKategorie);
        }
        else
        {
            einfaerbungenOut.AddRange(einfaerbungenDb);
        }
        Dictionary<string, IEinfaerbung> dict = new();
        // Dictionary.Add throws if two configured entries end up with the same NameEinfaerbung,
        // for example two nodes with the same InternerName in one section.
        einfFromConfigList?.ForEach(einfKat => dict.Add(einfKat.NameEinfaerbung, einfKat));

        if (einfaerbungenDb != null)
        {
            foreach (var einfDb in einfaerbungenDb)
            {
                var hit = false;
                if (dict.ContainsKey(einfDb.NameEinfaerbung))
                {
                    hit = true; // gefunden!
                }
                else
                {
                    // evtl. wurde der Name in der Datenbank schon von einer früheren Version abgespeichert, 
                    // daher muss hier auch noch nach dem DisplayName gesucht werden
                    var einfConfig = einfFromConfigList?.Find(ent => ent.DisplayName == einfDb.InternerName);
                    if(einfConfig != null)
                    {
                        einfDb.NameEinfaerbung = einfConfig.NameEinfaerbung;
                        einfDb.InternerName = einfConfig.InternerName;
                        hit = true;
                    }
                }
                if (hit)
                {
                    // The stored entry keeps its own data but takes the configuration's Tag (the
                    // XML node) and DisplayName, then replaces the configured entry in the
                    // dictionary. If two stored entries resolve to the same name, the later one
                    // wins.
                    einfDb.Tag = dict[einfDb.NameEinfaerbung].Tag;
                    einfDb.DisplayName = dict[einfDb.NameEinfaerbung].DisplayName;
                    dict[einfDb.NameEinfaerbung] = einfDb;
                }
            }
        }
        foreach (var val in dict.Values)
        {
            einfaerbungenOut.Add(val);
        }
    }

    /// <summary>
    /// The returned list is the cached instance itself, so callers share it and see each other's
    /// changes. Sub-categories other than Kante and Knoten get a fresh empty list that is not
    /// cached.
    /// </summary>
    public List<IEinfaerbung> ReadVordefinierte(ESubKategorie unter)
    {
        if (_dictVordefinierte.TryGetValue(unter, out var vordefinierte))
        {
            return vordefinierte;
        }
        else
        {
            vordefinierte = new List<IEinfaerbung>();
            if (unter != ESubKategorie.Kante && unter != ESubKategorie.Knoten)
            {
                return new List<IEinfaerbung>();
            }
            // A Kante request reads the nodes whose Objekttyp is Kante. Any other request reaching
            // this line is Knoten and reads the Knoten list.
            var vordeflist = unter == ESubKategorie.Kante ? _listeVordefinierteKante : _listeVordefinierteKnoten;
            vordeflist.ForEach(node =>
                                {
                                    var einf = Vordefiniert(node);
                                    if (einf != null)
                                    {
                                        vordefinierte.Add(einf);
                                    }
                                });
            _dictVordefinierte.Add(unter, vordefinierte);
            return vordefinierte;
        }
    }

    #region Internal

    /// <summary>
    /// Checks the SubKategorie dictionary first, then falls back to the fixed per-type lists. Kante
    /// and Knoten are never keys there, because AddSubKategorie refuses them. Returns null for a
    /// sub-category that has neither.
    /// </summary>
    internal List<XmlNode> GetListNode(ESubKategorie sub)
    {
        if(_subKategorieNodes.TryGetValue(sub, out List<XmlNode> nodeList))
        {
            return nodeList;
        }
        if(sub == ESubKategorie.Kante)
        {
            return _listeKanteErg;
        }
        if(sub == ESubKategorie.Knoten)
        {
            return _listeKnotenErg;
        }
        if(sub == ESubKategorie.Einzelfl)
        {
            return _listeEinzelflaecheErg;
        }
        if(sub == ESubKategorie.EinzugsFl)
        {
            return _listeEinzugsflaecheErg;

        }
        if(sub == ESubKategorie.Strassenablauf)
        {
            return _listeStrassenablaufErg;
        }
        return null;
    }

    internal List<XmlNode> ListeKnotenErg => _listeKnotenErg;
    internal List<XmlNode> ListeKanteErg => _listeKanteErg;
    internal List<XmlNode> ListeEinzelflaecheErg => _listeEinzelflaecheErg;
    internal List<XmlNode> ListeEinzugsflaecheErg => _listeEinzugsflaecheErg;
    internal List<XmlNode> ListeStrassenablaufErg => _listeStrassenablaufErg;

    #endregion

    #region ReadConfig

    /// <summary>
    /// The lists are never cleared, so calling this again after construction appends every node a
    /// second time.
    /// </summary>
    public void ReadConfig()
    {
        if (_resultConfig == null || _resultConfig.Config == null)
        {
            return;
        }
        _resultConfig.Config.SelectNodes("/Viewdefinition/Netzansicht/Kanten/Einfaerben").Cast<XmlNode>()
            .ToList().ForEach(n => 
        {
            // A node is kept when it has no InvisibleKlasse attribute, or when that attribute's
            // value is not in InvisibleKlassen. The same test is repeated for every section below.
            if (n.SelectSingleNode("@InvisibleKlasse") == null ||   
            !(_resultConfig.InvisibleKlassen.Contains(n.SelectSingleNode("@InvisibleKlasse").Value))) 
            {
                 // Edge nodes skip AddSubKategorie, so a SubKategorie attribute on them has no
                 // effect.
                 _listeKanteErg.Add(n);
            }
        });
       
        _resultConfig.Config.SelectNodes("/Viewdefinition/Netzansicht/Knoten/Einfaerben").Cast<XmlNode>().ToList()
            .ForEach(n =>  {
                if (n.SelectSingleNode("@InvisibleKlasse") == null ||   
                !(_resultConfig.InvisibleKlassen.Contains(n.SelectSingleNode("@InvisibleKlasse").Value)))  
                {
                    // A node with a usable SubKategorie attribute goes into _subKategorieNodes
                    // instead of the Knoten list.
                    if(!AddSubKategorie(n))
                    {
                        _listeKnotenErg.Add(n);
                    }
                }
            });
        _resultConfig.Config.SelectNodes("/Viewdefinition/Netzansicht/Einzelflaeche/Einfaerben").Cast<XmlNode>().ToList()
            .ForEach(n =>  {
                if (n.SelectSingleNode("@InvisibleKlasse") == null || 
                !(_resultConfig.InvisibleKlassen.Contains(n.SelectSingleNode("@InvisibleKlasse").Value)))  
                {
                    if(!AddSubKategorie(n))
                    {
                        _listeEinzelflaecheErg.Add(n);
                    }
                }
            });
        _resultConfig.Config.SelectNodes("/Viewdefinition/Netzansicht/Einzugsflaeche/Einfaerben").Cast<XmlNode>().ToList().ForEach(n => 
            {
                if (n.SelectSingleNode("@InvisibleKlasse") == null ||  
                    !(_resultConfig.InvisibleKlassen.Contains(n.SelectSingleNode("@InvisibleKlasse").Value)))  
                {
                    if(!AddSubKategorie(n))
            {
                        _listeEinzugsflaecheErg.Add(n);
                    }
                }
            });
        _resultConfig.Config.SelectNodes("/Viewdefinition/Netzansicht/Strassenablauf/Einfaerben").Cast<XmlNode>().ToList().ForEach(n => 
        {
            if (n.SelectSingleNode("@InvisibleKlasse") == null || 
                !(_resultConfig.InvisibleKlassen.Contains(n.SelectSingleNode("@InvisibleKlasse").Value)))  
            {
                if(!AddSubKategorie(n))
                {
                    _listeStrassenablaufErg.Add(n);
                }
            }
        });
        // Nodes with Objekttyp "Knoten" feed the Knoten list that ReadVordefinierte reads.
        _resultConfig.Config.SelectNodes("/Viewdefinition/Einfaerbung[@Objekttyp=\"Knoten\"]").Cast<XmlNode>().ToList().ForEach(n => 
            {
                if (n.SelectSingleNode("@InvisibleKlasse") == null || 
                    !(_resultConfig.InvisibleKlassen.Contains(n.SelectSingleNode("@InvisibleKlasse").Value)))  
                {
                    _listeVordefinierteKnoten.Add(n);
                }
            });

        _resultConfig.Config.SelectNodes("/Viewdefinition/Einfaerbung[@Objekttyp=\"Kante\"]").Cast<XmlNode>().ToList().ForEach(n => 
            {
                if (n.SelectSingleNode("@InvisibleKlasse") == null || 
                    !(_resultConfig.InvisibleKlassen.Contains(n.SelectSingleNode("@InvisibleKlasse").Value)))  
                {
                    _listeVordefinierteKante.Add(n);
                }
            });
    }

    /// <summary>
    /// Returns true only when the node was stored under a parsed sub-category. Enum.TryParse is
    /// case-sensitive here, and it also accepts numeric strings. Kante and Knoten are rejected, so
    /// such nodes stay in their regular lists.
    /// </summary>
    private bool AddSubKategorie(XmlNode n)
    {
        XmlNode subKategorieAttribut = n.Attributes.GetNamedItem("SubKategorie");

        if(subKategorieAttribut != null && Enum.TryParse(subKategorieAttribut.Value, out ESubKategorie subKat))
        {
            if(subKat == ESubKategorie.Kante || subKat == ESubKategorie.Knoten)
            {
                return false;
            }
            if(!_subKategorieNodes.ContainsKey(subKat))
            {
                _subKategorieNodes.Add(subKat, new List<XmlNode>());
            }
            _subKategorieNodes[subKat].Add(n);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Gibt den Wert des gewünschten Attributes zurück. Falls das Attribut nicht vorhanden ist wird ein Leerstring zurückgeliefert.
    /// </summary>
    /// <param name="node">Der Knoten.</param>
    /// <param name="name">Der Name des Attributes auf das zugegriffen werden soll.</param>
    /// <returns>Der Wert des Attributes oder ein Leerstring, falls das Attribute nicht vorhanden ist.</returns>
    public string GetNode(XmlNode node, string name)
    {
        var attribut = node.SelectSingleNode("@" + name);
        return attribut == null ? "" : attribut.Value;
    }

    //Manuelles Einfärben
    private IEinfaerbung Kriterium(XmlNode node, EKategorie kategorie, ESubKategorie subKategorie)
    {
        if (node == null)
        {
            return null;
        }
        Einfaerbung2 einfaerbung = new()
        {
            Id = -1,
            Program = Program,
            Kategorie = kategorie,
            SubKategorie = subKategorie,
            DisplayName = GetNode(node, "DisplayName"),
            InternerName = GetNode(node, "InternerName")
        };
        // Without an InternerName the DisplayName is used instead. For example, with Modus "M" and
        // DisplayName "Abfluss" on an Ergebnis edge node, the name becomes
        // "M/Ergebnis/Kante/Abfluss".
        if (string.IsNullOrEmpty(einfaerbung.InternerName))
        {
            einfaerbung.InternerName = einfaerbung.DisplayName;
        }
        einfaerbung.NameEinfaerbung = Modus + "/" + kategorie.ToString() + "/" +
                                      subKategorie.ToString() + "/" + einfaerbung.InternerName;
        einfaerbung.Modus = Modus;

        // The Enum and EnumSQL attributes both select the Enum condition type. Only when neither
        // is present, or both are empty, is a value range assumed.
        if (!string.IsNullOrEmpty(GetNode(node, "Enum")))
        {
            einfaerbung.TypBedingung = ETypBedingung.Enum;
        }
        else if (!string.IsNullOrEmpty(GetNode(node, "EnumSQL")))
        {
            einfaerbung.TypBedingung = ETypBedingung.Enum;
        }
        else
        {
            einfaerbung.TypBedingung = ETypBedingung.Wertebereich;
        }
        einfaerbung.Tag = node;
        return einfaerbung;
    }

    /// <summary>
    /// Builds a single synthetic entry that no XML node backs. Its Tag is the string "Gruppe"
    /// rather than an XmlNode, so code that reads Tag must not assume a node.
    /// </summary>
    private IEinfaerbung KriteriumGruppe(EKategorie kategorie)
    {
        Einfaerbung2 einfaerbung = new()
        {
            Id = -1,
            Program = Program,
            Kategorie = kategorie,
            SubKategorie = ESubKategorie.HaltungsAbschnitt,
            DisplayName = "Gruppe",
            InternerName = "Gruppe"
        };
        einfaerbung.NameEinfaerbung = Modus + "/" + kategorie.ToString() + "/" +
                                      einfaerbung.SubKategorie.ToString() + "/" + einfaerbung.InternerName;
        einfaerbung.Modus = Modus;
        einfaerbung.TypBedingung = ETypBedingung.Enum;
        einfaerbung.Tag = "Gruppe";
        return einfaerbung;
    }

    /// <summary>
    /// Returns null for a node without any Bedingung children, and ReadVordefinierte then skips
    /// that node. SubKategorie is Kante only when Objekttyp is exactly "Kante"; any other value
    /// gives Knoten.
    /// </summary>
    private IEinfaerbung Vordefiniert(XmlNode node)
    {
        if (node == null)
        {
            return null;
        }
        var bedingungen = node.SelectNodes("Bedingung");
        if (bedingungen == null || bedingungen.Count == 0)
        {
            return null;
        }
        Einfaerbung2 einfaerbung = new()
        {
            Id = -1,
            Program = Program,
            Kategorie = EKategorie.Vordefiniert,
            SubKategorie = GetNode(node, "Objekttyp") == "Kante" ? ESubKategorie.Kante : ESubKategorie.Knoten,
            DisplayName = GetNode(node, "DisplayName"),
            InternerName = GetNode(node, "InternerName")
        };
        einfaerbung.NameEinfaerbung = Modus + "/" + EKategorie.Vordefiniert + "/" + einfaerbung.SubKategorie + "/" +
                                      einfaerbung.InternerName;
        einfaerbung.Modus = Modus;
        einfaerbung.TypBedingung = ETypBedingung.Wertebereich;
        einfaerbung.Tag = node;
        foreach (XmlNode bedingung in node.SelectNodes("Bedingung"))
        {
            // Each Bedingung child adds one condition. The condition keeps a back reference to the
            // entry, and its id is -1 because the entry has not been saved.
            IEinfaerbeBedingung einfBedingung = einfaerbung.AddNewBedingung();
            int rot;
            // An R, G or B value that is missing or not an integer becomes 0. Color.FromArgb
            // throws for values outside 0 to 255.
            int.TryParse(GetNode(bedingung, "R"), out rot);
            int gruen;
            int.TryParse(GetNode(bedingung, "G"), out gruen);
            int blau;
            int.TryParse(GetNode(bedingung, "B"), out blau);
            einfBedingung.EvdaniaColor = new EvdaniaColor(Color.FromArgb(rot, gruen, blau));
            // Copies the entry's current type before this child is examined. Once one child sets
            // Enum, every later child also starts as Enum, while earlier children keep
            // Wertebereich.
            einfBedingung.TypBedingung = einfaerbung.TypBedingung;
            double von = 0;
            double bis = 0;
            var enumStr = GetNode(bedingung, "Enum");
            // A non-empty Enum value that is not an integer leaves the condition as it is, with
            // Von and Bis both 0.
            if (!string.IsNullOrEmpty(enumStr))
            {
                if (int.TryParse(enumStr, out int enumVal))
                {
                    einfBedingung.Enum = enumVal;
                    einfBedingung.TypBedingung = ETypBedingung.Enum;
                    einfaerbung.TypBedingung = ETypBedingung.Enum;
                }
            }
            else
            {
                // Invariant culture with thousands separators allowed, so "1,250.5" parses to
                // 1250.5. A value that is missing or cannot be parsed leaves 0.
                double.TryParse(GetNode(bedingung, "Von"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture.NumberFormat, out von);
                double.TryParse(GetNode(bedingung, "Bis"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture.NumberFormat, out bis);
            }

            einfBedingung.Von = von;
            einfBedingung.Bis = bis;
            einfBedingung.Einfaerbung = einfaerbung;
            einfBedingung.EinfaerbungId = einfaerbung.Id;
        }
        return einfaerbung;
    }

    /// <summary>
    /// Converts the nodes stored for the sub-category into entries for the given category.
    /// Sub-categories without a case here return an empty list.
    /// </summary>
    private List<IEinfaerbung> ReadFromConfig(EKategorie kategorie, ESubKategorie unter)
    {
        List<IEinfaerbung> listEinfaerbung = new List<IEinfaerbung>();
        switch (unter)
        {
            case ESubKategorie.Knoten:
            case ESubKategorie.Kante:
                {
                    var linkKnoten = unter == ESubKategorie.Kante ? _listeKanteErg : _listeKnotenErg;
                    linkKnoten.ForEach(node =>
                                        {
                                            var einf = Kriterium(node, kategorie, unter);
                                            if (einf != null)
                                            {
                                                listEinfaerbung.Add(einf);
                                            }
                                        });
                    break;
                }
            case ESubKategorie.AufnehmLeitung:
            case ESubKategorie.AufnehmKanal:
            {
                try
                {
                    // A sub-category that no node declared has no dictionary key. The
                    // KeyNotFoundException is caught, so the result is an empty list.
                    _subKategorieNodes[unter].ForEach(node =>
                    {
                        var einf = Kriterium(node, kategorie, unter);
                        if (einf != null)
                        {
                            listEinfaerbung.Add(einf);
                        }
                    });
                }
                catch(Exception)
                {
                    break;
                }
                break;
            }
            case ESubKategorie.Einzelfl:
                _listeEinzelflaecheErg?.ForEach((XmlNode node) =>
                {
                    IEinfaerbung einf = Kriterium(node, kategorie, unter);
                    if (einf != null)
                    {
                        listEinfaerbung.Add(einf);
                    }
                });
                break;
            case ESubKategorie.EinzugsFl:
                _listeEinzugsflaecheErg?.ForEach((XmlNode node) =>
                {
                    IEinfaerbung einf = Kriterium(node, kategorie, unter);
                    if (einf != null)
                    {
                        listEinfaerbung.Add(einf);
                    }
                });
                break;
            case ESubKategorie.Strassenablauf:
                _listeStrassenablaufErg?.ForEach((XmlNode node) =>
                {
                    IEinfaerbung einf = Kriterium(node, kategorie, unter);
                    if (einf != null)
                    {
                        listEinfaerbung.Add(einf);
                    }
                });
                break;
            case ESubKategorie.HaltungsAbschnitt:
                // HaltungsAbschnitt always yields exactly one synthetic entry, whatever the
                // configuration contains.
                listEinfaerbung.Add(KriteriumGruppe(kategorie));
                break;
        }
        return listEinfaerbung;
    }
    #endregion
}
