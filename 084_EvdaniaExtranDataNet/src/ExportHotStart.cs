/*
 * Writes the current simulation state as a binary hot start file: a text marker, format version 3,
 * a value from the system, five section counts, one record per node, one per edge, eight type
 * counts, then the state of paved and unpaved areas. Nodes, edges and substances come from the
 * inherited extranSystem, and areas are filtered and split by type before anything is written.
 * With HystemOnly set the node, edge and substance lists stay empty, so their counts are zero and
 * only area data follows. WriteFile closes the writer itself on success, while Close releases a
 * writer that WriteFile left open, for instance after an exception.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Evdania.Extran.Data.Net;

/// <summary>
/// Diese Klasse exportiert den aktuellen Systemzustand im Format Hotstart.<see cref="ExportHotStart"/>
/// </summary>
public class ExportHotStart : FormatBasis
{
    /// <summary>
    /// Ausfertigung des externen Hotstarts für Hystem.
    /// </summary>
    public bool HystemOnly { get; set; }

    /// <summary>
    /// Open only while WriteFile runs, and set back to null once it is closed so that Close does
    /// nothing a second time.
    /// </summary>
    private BinaryWriter datei;

    /// <summary>
    /// Exportiert dei vorhandenen Zustände in eine Binärdatei.
    /// </summary>
    public void WriteFile()
    {
        Ausgabedatei = true;

        UseDirectoryHint();

        // File.Create overwrites an existing file, and 1024 is only the stream buffer size.
        datei = new BinaryWriter(File.Create(Dateiname, 1024));
        NumberFormatInfo provider = CultureInfo.InvariantCulture.NumberFormat;

        // The characters are written without a length prefix, so a reader must know that the
        // marker is 15 characters long.
        datei.Write("EXTRAN_HOTSTART".ToCharArray());

        try
        {
            // The same version number is passed to WriteBef and WriteUnbef below, so the header
            // and the area blocks agree on the layout.
            datei.Write(3); // Version

            List<KnotenDO> knotenListe;
            List<KanteDO> kantenListe;
            List<StoffgroesseDO> stoffliste;
            if (HystemOnly)
            {
                knotenListe = new List<KnotenDO>();
                kantenListe = new List<KanteDO>();
                stoffliste = new List<StoffgroesseDO>();
            }
            else
            {
                // Only named nodes and edges that can be simulated are exported, in the order
                // GetList returns them.
                knotenListe = extranSystem.GetList<KnotenDO>(k => !string.IsNullOrEmpty(k.Name) && k.CanSimulate);
                kantenListe = extranSystem.GetList<KanteDO>(k => !string.IsNullOrEmpty(k.Name) && k.CanSimulate);
                // Sorting by name fixes the substance order, and the concentration index written
                // per node and per edge follows this order.
                stoffliste = extranSystem.GetEnum<StoffgroesseDO>().OrderBy(s => s.Name).ToList();
            }

            IOrderedEnumerable<FlaecheDO> flaechenListe = extranSystem.GetEnum<FlaecheDO>().OrderBy(f => f.Name);
            var flaechenListeBefuellungHaltung = new List<FlaecheDO>();
            var flaechenListeAuffuellungHaltung = new List<FlaecheDO>();

            foreach (FlaecheDO flaeche in flaechenListe)
            {
                // Areas that drain neither to a pipe nor to a treatment are skipped.
                if (flaeche.HaltungRef == null && flaeche.RegenwasserbehandlungRef == null) // Haltungs- oder Behandlungsentwässerung
                {
                    continue;
                }

                // Areas without a rain gauge, a parameter set or a state are skipped, so every
                // area that is kept has a non-null Systemzustand and writes exactly one block
                // below, which keeps the written counts true.
                if (flaeche.RegenschreiberRef == null || flaeche.ParametersatzRef == null ||
                    flaeche.Systemzustand == null)
                {
                    continue;
                }

                // Typ is compared with two different values, so an area lands in at most one list,
                // and areas of any other type are dropped.
                if (flaeche.Typ == ETypFlaechenArt2.Befestigt)
                {
                    flaechenListeBefuellungHaltung.Add(flaeche);
                }

                if (flaeche.Typ == ETypFlaechenArt2.Unbefestigt)
                {
                    flaechenListeAuffuellungHaltung.Add(flaeche);
                }
            }

            // These counters are filled while the edges are written, which is why their values
            // follow the edge records in the file instead of preceding them.
            var anzahlPumpenCount = 0;
            var anzahlWehreCount = 0;
            var anzahlSchieberCount = 0;
            var anzahlHReglerCount = 0;
            var anzahlQReglerCount = 0;
            var anzahlDrosselCount = 0;
            var anzahlGSAuslassCount = 0;
            var anzahlSpeicherschaechteCount = 0;
            datei.Write(extranSystem.FromModelDatabase);

            // A reader sizes the following sections from these five counts.
            datei.Write(knotenListe.Count);
            datei.Write(kantenListe.Count);
            datei.Write(stoffliste.Count);
            datei.Write(flaechenListeBefuellungHaltung.Count);
            datei.Write(flaechenListeAuffuellungHaltung.Count);

            // Knoten schreiben
            knotenListe.ForEach(k =>
            {
                datei.Write(k.Id);
                // aktuelle Werte ermitteln
                (k.DTO as IKnotenDTO).GetCurrentData();
                datei.Write((k.DTO as IKnotenDTO).Wasserstand);
                datei.Write((k.DTO as IKnotenDTO).AktuellerDurchfluss);
                datei.Write((k.DTO as IKnotenDTO).UeberstauVolumen);
                // A storage shaft adds one extra value after the overflow volume and is counted
                // for the trailer.
                if (k is SpeicherschachtDO)
                {
                    anzahlSpeicherschaechteCount++;
                    // Zusatzinformation für Speicherschächte
                    datei.Write((k.DTO as ISpeicherschachtDTO).HRT);
                }

                // The counter runs from 0 to the number of substances minus one, so concentrations
                // come out in the sorted substance order.
                var stoffkonzentrationCountKnoten = 0;
                stoffliste.ForEach(s =>
                {
                    datei.Write((k.DTO as IKnotenDTO).StoffkonzentrationGet(stoffkonzentrationCountKnoten));
                    stoffkonzentrationCountKnoten++;
                });
            });

            // Kanten schreiben
            kantenListe.ForEach(k =>
            {
                datei.Write(k.Id);
                // The type checks are independent, so each matching type raises its own counter.
                if (k is PumpeDO)
                {
                    anzahlPumpenCount++;
                }

                if (k is WehrDO)
                {
                    anzahlWehreCount++;
                }

                if (k is SchieberDO)
                {
                    anzahlSchieberCount++;
                }

                if (k is HReglerDO)
                {
                    anzahlHReglerCount++;
                }

                if (k is QReglerDO)
                {
                    anzahlQReglerCount++;
                }

                if (k is DrosselDO)
                {
                    anzahlDrosselCount++;
                }

                if (k is GrundSeitenauslassDO)
                {
                    anzahlGSAuslassCount++;
                }

                // Without a transfer object the edge still writes a record of the same shape
                // filled with zeros, so the records that follow stay aligned.
                if (k.DTO != null)
                {
                    (k.DTO as IKanteDTO).GetCurrentData();
                    datei.Write((k.DTO as IKanteDTO).Durchfluss);
                    datei.Write((k.DTO as IKanteDTO).Wasserstand);
                    var statusPumpe = 0d;
                    // For a pump with Stufe 2 and StatusAN true the status is 1.0, and a pump with
                    // Stufe -1 falls back to the general Status like any other edge.
                    if (k is PumpeDO && (k.DTO as IPumpeDTO).Stufe > -1)
                    {
                        statusPumpe = (k.DTO as IPumpeDTO).StatusAN ? 1.0 : 0.0;
                    }
                    else
                    {
                        statusPumpe = (k.DTO as IKanteDTO).Status;
                    }

                    datei.Write(statusPumpe);
                    datei.Write((k.DTO as IKanteDTO).Volumen);
                    // Only pumps carry the extra stage value after the volume.
                    if (k is PumpeDO)
                    {
                        datei.Write((k.DTO as IPumpeDTO).Stufe);
                    }

                    var stoffkonzentrationCountKante = 0;
                    stoffliste.ForEach(s =>
                    {
                        datei.Write((k.DTO as IKanteDTO).StoffkonzentrationGet(stoffkonzentrationCountKante));
                        stoffkonzentrationCountKante++;
                    });
                }
                else
                {
                    // alle Werte als 0.0 schreiben
                    const double leereDaten = 0.0;
                    datei.Write(leereDaten); // durchfluss
                    datei.Write(leereDaten); // wasserstandKante
                    datei.Write(leereDaten); // statusPumpe
                    datei.Write(leereDaten); // volumenPumpe
                    if (k is PumpeDO)
                    {
                        // An integer 0 takes the place of the stage that a pump with data would
                        // write.
                        datei.Write(0); // statusPumpe
                    }

                    var stoffkonzentrationCountKante = 0;
                    stoffliste.ForEach(s =>
                    {
                        datei.Write(leereDaten);
                        stoffkonzentrationCountKante++;
                    });
                }
            });

            datei.Write(anzahlPumpenCount);
            datei.Write(anzahlWehreCount);
            datei.Write(anzahlSchieberCount);
            datei.Write(anzahlHReglerCount);
            datei.Write(anzahlQReglerCount);
            datei.Write(anzahlDrosselCount);
            datei.Write(anzahlGSAuslassCount);
            datei.Write(anzahlSpeicherschaechteCount);

            flaechenListeBefuellungHaltung.ForEach(flaeche => { flaeche.Systemzustand?.WriteBef(datei, 3); });
            flaechenListeAuffuellungHaltung.ForEach(flaeche => { flaeche.Systemzustand?.WriteUnbef(datei, 3); });
        }
        catch (Exception e)
        {
            // The message of the original exception is appended to the resource text.
            throw new EvdaniaImportException(Properties.Resources.HotStartFehlerExport + e.Message);
        }

        datei.Close();
        datei = null;
    }

    #region IDisposable Member

    /// <summary>Schließt die HotStart Export Klasse.</summary>
    public override void Close()
    {
        if (datei != null)
        {
            datei.Close();
            datei = null;
        }
    }

    #endregion
}
