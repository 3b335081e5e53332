/*
 * Applies a network extension file to the model. If the file is still missing after
 * UseDirectoryHint, nothing changes. Otherwise Netzerweiterung.LoadFromFile parses the file and
 * the sections are applied in this order: substances, time patterns, subcatchments, shafts,
 * control elements, rules, curves, outlets. Substances, time patterns, treatment entries, rules
 * and curves are fetched with GetByName(..., true), and the result is used without a null check.
 * Subcatchments, shafts, pipes and outlets are looked up plainly, and a missing one is skipped,
 * for some sections with a warning. No validation handler is attached here, so messages carry no
 * row number.
 */
namespace Evdania.Extran.Data.Net;

using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net.Properties;
using Evdania.Extran.Simulation;
using System;
using System.Linq;

public class ImportNetExtension : ImportBasis
{
    public ImportNetExtension(string dateiname, EvdaniaSystem system)
        : base(dateiname, system)
    {
    }

    /// <summary>
    /// Liest die Datei komplett ein
    /// </summary>
    protected override void ReadFile()
    {
        if (!System.IO.File.Exists(Dateiname))
        {
            UseDirectoryHint();
        }
        if (!System.IO.File.Exists(Dateiname))
        {
            // A missing file is not an error here; the method just returns.
            return; // Spielt nach Path keine Rolle -> keine NetwerkExt
        }

        if (!Netzerweiterung.LoadFromFile(Dateiname, out Netzerweiterung model, out Exception ex))
        {
            // The parse error reported by LoadFromFile is thrown to the caller before anything is
            // changed.
            throw ex;
        }

        // Stoffe
        foreach (var stoff in model.Stoff)
        {
            StoffgroesseDO ein = extranSystem.GetByName<StoffgroesseDO>(stoff.Name, true);
            ein.Regenwasserkonzentration = stoff.Regenwasserkonzentration;
            ein.Trockenwetterkonzentration = stoff.Trockenwetterkonzentration;
            // Abklingfaktor changes only when the file marks it as specified; the other substance
            // fields are always overwritten.
            if (stoff.AbklingfaktorSpecified)
            {
                ein.Abklingfaktor = stoff.Abklingfaktor;
            }

            ein.Akkumulationsrate = stoff.Akkumulationsrate;
            ein.Abtragsrate = stoff.Abtragsrate;
            ein.SchmutzfrachtpotenzialMax = stoff.SchmutzfrachtpotenzialMax;
            ein.SchmutzfrachtpotenzialStart = stoff.SchmutzfrachtpotenzialStart;

        }

        // Zeitmuster
        foreach (var zeitmuster in model.Zeitmuster)
        {
            ZeitmusterDO ein = extranSystem.GetByName<ZeitmusterDO>(zeitmuster.Name, true);
            // A null or empty array leaves the matching pattern table untouched; each of the four
            // tables is handled on its own.
            if (zeitmuster.Hourly != null && zeitmuster.Hourly.Length > 0)
            {
                ein.GetTable(EZeitmuster.StundeAmTag).AddRange(zeitmuster.Hourly);
            }

            if (zeitmuster.Weekend != null && zeitmuster.Weekend.Length > 0)
            {
                ein.GetTable(EZeitmuster.StundeAmWochenende).AddRange(zeitmuster.Weekend);
            }

            if (zeitmuster.Monthly != null && zeitmuster.Monthly.Length > 0)
            {
                ein.GetTable(EZeitmuster.Monat).AddRange(zeitmuster.Monthly);
            }

            if (zeitmuster.Daily != null && zeitmuster.Daily.Length > 0)
            {
                ein.GetTable(EZeitmuster.Wochentag).AddRange(zeitmuster.Daily);
            }
        }

        // Teileinzugsgebiete
        model.Teileinzugsgebiet.ToList().ForEach(t =>
        {
            TeileinzugsgebietDO ein = extranSystem.GetByName<TeileinzugsgebietDO>(t.Name);
            if (ein == null)
            {
                // A missing subcatchment is only a warning, and processing goes on with the next
                // one.
                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, t.Name, BaseEntity.GetDisplayName<TeileinzugsgebietDO>(""), Resources.NetExtensionTezgNichtGefunden);
            }
            else
            {
                // ZeitmusterTrockenwetter is optional; a subcatchment without a dry-weather
                // pattern keeps its current pattern.
                if (t.ZeitmusterTrockenwetter != null)
                {
                    ein.Zeitmuster = t.ZeitmusterTrockenwetter.Name;
                }
            }


        });

        // Schächte
        foreach (var schacht in model.Schacht)
        {
            // The overflow area is set only when it is specified and the shaft exists. The
            // substance entries below are created from the shaft name even if no such shaft was
            // found.
            if (schacht.UeberstauflaecheSpecified)
            {
                SchachtDO knoten = extranSystem.GetByName<SchachtDO>(schacht.Name);
                if (knoten != null)
                {
                    knoten.Ueberstauflaeche = schacht.Ueberstauflaeche;
                }
            }

            // Schmutzfrachtkonzentration
            foreach (var schachtStoff in schacht.Stoff)
            {
                // Trockenwetter
                if (schachtStoff.TrockenwetterkonzentrationSpecified)
                {
                    // Every specified concentration gets a new entity named after its Id, so
                    // importing the same file twice adds entries again.
                    SchachtStoffkonzentrationDO stoff = extranSystem.CreateEntity<SchachtStoffkonzentrationDO>();
                    stoff.Name = stoff.Id.ToString();
                    stoff.Schacht = schacht.Name;
                    stoff.Stoff = schachtStoff.Name;
                    stoff.Trockenwetterkonzentration = schachtStoff.Trockenwetterkonzentration;
                }

                // Abwasserbehandlung
                if (schachtStoff.Abminderung != null)
                {
                    // The entry name joins shaft and substance. For example, shaft "S1" with
                    // substance "CSB" gives "S1_CSB", so the same pair always maps to the same
                    // name.
                    string name = schacht.Name + "_" + schachtStoff.Name;
                    AbwasserbehandlungDO abwasserbehandlung = extranSystem.GetByName<AbwasserbehandlungDO>(name, true);
                    abwasserbehandlung.Stoff = schachtStoff.Name;
                    abwasserbehandlung.Knoten = schacht.Name;
                    // Any Berechnungstyp other than these two leaves Typ as it was.
                    switch (schachtStoff.Abminderung.Berechnungstyp)
                    {
                        case BerechnungstypAbwasser.Abflusskonzentration:
                            abwasserbehandlung.Typ = EAbwasserbehandlung.Abflusskonzentration;
                            break;
                        case BerechnungstypAbwasser.Reduktion:
                            abwasserbehandlung.Typ = EAbwasserbehandlung.Reduktion;
                            break;
                    }
                    abwasserbehandlung.Ausdruck = schachtStoff.Abminderung.Formel;
                }
            }
        }

        // Steuerelement
        foreach (var steuerElement in model.Steuerelement)
        {
            // Only trailing whitespace is trimmed here, while rules, curves and outlets are
            // trimmed at both ends.
            string rohrName = steuerElement.Name.TrimEnd();
            RohrDO rohr = extranSystem.GetByName<RohrDO>(rohrName);
            if (rohr == null)
            {
                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, String.Empty, "", String.Format(Resources.ImportNetExtensionRohr, rohrName), "Import");
                continue;
            }
            if (steuerElement.Item is NetzerweiterungSteuerelementHRegler)
            {
                var xml = steuerElement.Item as NetzerweiterungSteuerelementHRegler;
                // The controller values are written to the object that Convert returns, not to
                // rohr itself.
                var hRegler = rohr.Convert<HReglerDO>();
                hRegler.Aenderungsmass = xml.Aenderungsmass;
                hRegler.Maximum = xml.Maximum;
                hRegler.Sollwert = xml.Maximum;
            }
            else if (steuerElement.Item is NetzerweiterungSteuerelementQRegler)
            {
                var xml = steuerElement.Item as NetzerweiterungSteuerelementQRegler;
                var qRegler = rohr.Convert<QReglerDO>();
                qRegler.Aenderungsmass = xml.Aenderungsmass;
                qRegler.MaxRueckfluss = xml.MaximalerRueckfluss;
                qRegler.Maximum = xml.Maximum;
                qRegler.Sollwert = xml.Maximum;
            }

        }

        // Regeln
        foreach (var regel in model.Regel)
        {
            string name = regel.Name.Trim();
            RegelDO vhs = extranSystem.GetByName<RegelDO>(name, true);
            vhs.Prioritaet = regel.Prioritaet;
            // Only CR LF pairs are removed, which joins the lines: "A\r\nB" becomes "AB". A lone
            // LF stays.
            vhs.Inhalt = regel.Value.Replace("\r\n", "");
        }

        // Kurven
        foreach (var kurve in model.Kurve)
        {
            string name = kurve.Name.Trim();
            KurveDO aq = extranSystem.GetByName<KurveDO>(name, true);
            // A new table replaces the old one, so the curve ends up with exactly the file's
            // points, in file order.
            aq.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            foreach (var kurveWert in kurve.Wert)
            {
                aq.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(kurveWert.X, kurveWert.Y));
            }
        }

        foreach (var auslass in model.Auslass)
        {
            string name = auslass.Name.Trim();
            AuslassDO altAuslass = extranSystem.GetByName<AuslassDO>(name);
            if (altAuslass == null)
            {
                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, String.Empty, "AuslassDO", String.Format(Resources.ImportNetExtensionAuslass, name), "Import");
                continue;
            }
            // Only a specified value of true changes the type. A value of false, or no value at
            // all, keeps the outlet's current type.
            if (auslass.TypNormalSpecified)
            {
                if (auslass.TypNormal)
                {
                    altAuslass.Typ = EAuslasstyp.Normal;
                }
            }
        }
    }
}
