/*
 * Builds the tree of checkable groups used when transferring properties of a pipe (RohrDO): six
 * groups, each holding parts keyed by an ETransferParts_Haltung value. The dictionary passed to
 * the constructor is used twice. Its keys decide whether the optional GIPS configuration part
 * exists. For every part whose key it contains, it also supplies the initial checked state and is
 * handed to that part as a shared reference. Groups and parts sit in the lists in the order they
 * are added.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core.Properties;
using System.Collections.Generic;

namespace Evdania.Gips.Core
{
    /// <summary>
    /// Hilfsklasse, die die Struktur der Objektgruppen aufbaut
    /// </summary>
    public class ObjekteUebertragenGroupings_Haltung
    {

        /// <summary>
        /// Gruppen mit einfachen Übertragungseigenschaften
        /// </summary>
        public List<ICheckedGrouping> ObjekteUebertragenGroupings { get; private set; }


        /// <summary>
        /// transferParts maps a part key to whether that part starts checked. A part whose key is
        /// absent keeps its default state and gets no link to the dictionary.
        /// </summary>
        public ObjekteUebertragenGroupings_Haltung(Dictionary<ETransferParts_Haltung, bool> transferParts)
        {
            // The groups are added to the list by reference before they are filled, so parts added
            // to them afterwards still appear through this list.
            this.ObjekteUebertragenGroupings = new List<ICheckedGrouping>();

            // Group titles come either from resources or from the display name of an entity type,
            // here FlaecheDO's group uses a resource and the pipe-data group uses RohrDO's name.
            ObjekteUebertragenGrouping flaechen = new ObjekteUebertragenGrouping(Resources.Flaechen);
            ObjekteUebertragenGrouping daten = new ObjekteUebertragenGrouping(BaseEntity.GetDisplayName<RohrDO>());
            ObjekteUebertragenGrouping information = new ObjekteUebertragenGrouping(Resources.Informationen);
            ObjekteUebertragenGrouping trockenwetter = new ObjekteUebertragenGrouping(Resources.Trockenwetter);
            ObjekteUebertragenGrouping zuordnungen = new ObjekteUebertragenGrouping(Resources.Zuordnungen);
            // The planning-data group is titled with the System resource text.
            ObjekteUebertragenGrouping planungsdaten = new ObjekteUebertragenGrouping(Resources.System);

            this.ObjekteUebertragenGroupings.Add(flaechen);
            this.ObjekteUebertragenGroupings.Add(daten);
            this.ObjekteUebertragenGroupings.Add(information);
            this.ObjekteUebertragenGroupings.Add(trockenwetter);
            this.ObjekteUebertragenGroupings.Add(zuordnungen);
            this.ObjekteUebertragenGroupings.Add(planungsdaten);

            // Gruppe "Flächen"
            flaechen.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Einzelflaechen, DisplayName = BaseEntity.GetDisplayName<FlaecheDO>() });
            flaechen.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Haltungsflaechen, DisplayName = Resources.Haltungsflaechen });
            flaechen.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Einzugsflaechen, DisplayName = Resources.Einzugsflaechen });
            flaechen.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.TWEinzugsflaechen, DisplayName = Resources.TWEinzugsflaechen });
            flaechen.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Flurstuecke, DisplayName = Resources.Flurstuecke });

            // Gruppe "Daten"
            daten.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Kanalart, DisplayName = BaseEntity.GetDisplayName<RohrDO>("Kanalart") });
            // Display names for pipe fields are looked up with a property-name string, which the
            // compiler does not check.
            daten.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Profiltyp, DisplayName = BaseEntity.GetDisplayName<RohrDO>("Profiltyp") });
            daten.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Profilhoehe, DisplayName = Resources.Profilhoehe });
            // Only this part and the optional configuration part carry a tooltip.
            daten.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Profilbreite, DisplayName = Resources.Profilbreite, TooltipText = Resources.NurRechteckprofil });
            daten.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Materialart, DisplayName = BaseEntity.GetDisplayName<RohrDO>("Materialart") });
            daten.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Rauheit, DisplayName = BaseEntity.GetDisplayName<RohrDO>("Rauigkeitsbeiwert") });
            daten.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Wanddicke, DisplayName = BaseEntity.GetDisplayName<RohrDO>("Wanddicke") });

            // Gruppe "Information"
            information.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Kommentar, DisplayName = BaseEntity.GetDisplayName<RohrDO>("Kommentar") });
            information.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Zusatztext1, DisplayName = BaseEntity.GetDisplayName<RohrDO>("Zusatztext1") });
            information.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Zusatztext2, DisplayName = BaseEntity.GetDisplayName<RohrDO>("Zusatztext2") });
            information.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Strasse, DisplayName = BaseEntity.GetDisplayName<RohrDO>("Strasse") });

            // Gruppe "Trockenwetter"
            trockenwetter.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Einzeleinleiter, DisplayName = BaseEntity.GetDisplayName<EinzeleinleiterDO>() });
            // The key and the looked-up name differ here: Siedlungstyp is shown with the display
            // name for Teileinzugsgebiet. Below, System likewise shows Abflussart and
            // Rueckstauklappe shows Rueckschlagklappe.
            trockenwetter.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Siedlungstyp, DisplayName = BaseEntity.GetDisplayName<RohrDO>("Teileinzugsgebiet") });
            trockenwetter.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.TWEinzugsgebietHa, DisplayName = Resources.TWEinzugsgebietHa });

            // Gruppe "Zuordnungen"
            zuordnungen.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Gruppen, DisplayName = Resources.Gruppen });
            zuordnungen.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Bauwerke, DisplayName = BaseEntity.GetDisplayName<BauwerkDO>() });
            zuordnungen.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Rwbs, DisplayName = Resources.RegenwasserbehandlungsanlagenKurz });

            // Gruppe "Planungsdaten"
            planungsdaten.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Planungsstatus, DisplayName = BaseEntity.GetDisplayName<RohrDO>("Planungsstatus") });
            planungsdaten.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.System, DisplayName = BaseEntity.GetDisplayName<RohrDO>("Abflussart") });
            planungsdaten.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.Rueckstauklappe, DisplayName = BaseEntity.GetDisplayName<RohrDO>("Rueckschlagklappe") });
            // The configuration part is created only when the caller included its key, whatever
            // its boolean value. All other parts are created unconditionally.
            if (transferParts.ContainsKey(ETransferParts_Haltung.GIPSKonfiguration))
                planungsdaten.Parts.Add(new ObjekteUebertragenPart_Haltung { Kennung = ETransferParts_Haltung.GIPSKonfiguration, DisplayName = Resources.GIPSKonfiguration, TooltipText = Resources.KeineStandardkonfiguration });

            // Check-Status setzen
            foreach (ICheckedGrouping grouping in this.ObjekteUebertragenGroupings)
            {
                // Every part added above is an ObjekteUebertragenPart_Haltung, so the explicit
                // cast in this foreach holds for these groups.
                foreach (ObjekteUebertragenPart_Haltung part in grouping.Parts)
                {
                    // Guards the indexer below, which would throw KeyNotFoundException for a
                    // missing key.
                    if (transferParts.ContainsKey(part.Kennung))
                    {
                        part.Checked = transferParts[part.Kennung];
                        // Each matched part keeps the same dictionary instance, so these parts and
                        // the caller all share one object.
                        part.transferPartsHaltung = transferParts;
                    }
                }
            }
        }
    }
}
