/*
 * Imports long-term hydraulic evaluation records from a text file read by CSVReader into a model
 * that already exists. The first line must be a fixed header and the second line is skipped. On
 * each later line, the first field decides whether the rest goes to ReadSchacht (shaft or storage
 * values) or to ReadElement (pipe values). While reading, ImportLZHB_ValidationFailed stays
 * attached to the validator, so messages pick up the current row. After the loop it is detached
 * and the whole system is validated. Close releases the reader.
 */
namespace Evdania.Extran.Data.Net;

using Business.Framework;
using IO;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net.Properties;
using System;

public class ImportLZHB : ImportBasis
{
    /// <summary>
    /// Asked only before a pipe's Bebauungsklasse would change; it is never replaced after
    /// construction.
    /// </summary>
    private readonly IImportLZHBUserInteraction UserInteraction;

    /// <summary>
    /// Set in ReadFile and set back to null by Close. The validation handler reads its CurrentRow,
    /// so it must be non-null while messages should carry a row.
    /// </summary>
    private CSVReader datei;

    public ImportLZHB(string dateiname, EvdaniaSystem system, IImportLZHBUserInteraction userInteraction)
        : base(dateiname, system)
    {
        UserInteraction = userInteraction;
    }

    /// <summary>
    /// Liest die Datei komplett ein
    /// </summary>
    protected override void ReadFile()
    {
        // A missing path gets one chance through UseDirectoryHint, which may replace Dateiname;
        // the second check then throws if the file is still missing.
        if (!System.IO.File.Exists(Dateiname))
        {
            UseDirectoryHint();
        }
        if (!System.IO.File.Exists(Dateiname))
        {
            throw new EvdaniaImportException(String.Format(Resources.SonderprofildateiExistiertNicht, Dateiname));
        }
        datei = new CSVReader(Dateiname, System.Text.Encoding.Default);
        // Attached before any record is parsed, so messages raised by ReadSchacht and ReadElement
        // are tagged with the row being read.
        extranSystem.Validator.ValidationFailed += ImportLZHB_ValidationFailed;
        // The header comparison is exact: any other text, including extra trailing spaces, fails
        // with KeineLZHBDatei.
        if (datei.CurrentLine != "EVDANIA LANGZEIT HYDRAULISCHE BEWERTUNG INPUT 6.6")
        {
            throw new EvdaniaImportException(String.Format(Resources.KeineLZHBDatei, Dateiname));
        }
        //Überschriftzeile überlesen
        datei.NextLine();
        // One line per iteration. Record types other than the two handled fall through and are
        // skipped. The inherited abbruch flag ends the loop early.
        while (!datei.EOF && !abbruch)
        {
            switch (datei.ReadString())
            {
                case "HYD_BEWERTUNG_INPUT_SCHACHT":
                    ReadSchacht();
                    break;
                case "HYD_BEWERTUNG_INPUT_ELEMENT":
                    ReadElement();
                    break;
            }
            // Advancing here rather than in the readers means a record whose reader returns early
            // still moves on, and the rest of its line is discarded.
            datei.NextLine();
        }
        extranSystem.Validator.ValidationFailed -= ImportLZHB_ValidationFailed;
        // Runs after detaching, so messages from the full validation get no import row and do not
        // set HatFehler through this handler.
        extranSystem.ValidateAll();

    }

    /// <summary>
    /// Field order after the id is: hot frequency, cold frequency, reference level, allowed
    /// overflow volume.
    /// </summary>
    private void ReadSchacht()
    {
        string schachtId = datei.ReadString();
        KnotenDO knoten = extranSystem.GetByName<KnotenDO>(schachtId);
        // An unknown id only adds an Information message, which the handler does not count as an
        // error; the remaining fields are left unread.
        if (knoten == null)
        {
            extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Information, schachtId, "", String.Format(Resources.SchachtFehlt, schachtId), "Import");
            return;
        }

        double haeufigkeitHeiss = datei.ReadDouble();
        double haeufigkeitKalt = datei.ReadDouble();
        double bezugsniveau = datei.ReadDouble();
        double ueberstauvol = datei.ReadDouble();
        if (knoten is SchachtDO schacht)
        {
            // The risk class is derived from both frequencies; a null result keeps the stored
            // class.
            RisikoklasseDO risikoklasse = RisikoklasseDO.RisikoklasseBasedOnHaeufigkt(extranSystem, haeufigkeitHeiss, haeufigkeitKalt);
            if (risikoklasse != null)
            {
                schacht.SchachtLangzeitExt_Risikoklasse = risikoklasse.Name;
            }
            // -9999 leaves the stored value as it is. For example, with reference level -9999 and
            // volume 12.5, only ZulUeberstauvolumen becomes 12.5.
            if (ueberstauvol != -9999)
            {
                schacht.SchachtLangzeitExt_ZulUeberstauvolumen = ueberstauvol;
            }

            if (bezugsniveau != -9999)
            {
                schacht.SchachtLangzeitExt_Bezugsniveau = bezugsniveau;
            }
        }
        else if (knoten is SpeicherbauwerkDO)
        {
            // Same rules as for a shaft; a node of any other type has its values read and ignored.
            SpeicherbauwerkDO speicherbauwerk = knoten as SpeicherbauwerkDO;
            RisikoklasseDO risikoklasse = RisikoklasseDO.RisikoklasseBasedOnHaeufigkt(extranSystem, haeufigkeitHeiss, haeufigkeitKalt);
            if (risikoklasse != null)
            {
                speicherbauwerk.SchachtLangzeitExt_Risikoklasse = risikoklasse.Name;
            }
            if (ueberstauvol != -9999)
            {
                speicherbauwerk.SchachtLangzeitExt_ZulUeberstauvolumen = ueberstauvol;
            }

            if (bezugsniveau != -9999)
            {
                speicherbauwerk.SchachtLangzeitExt_Bezugsniveau = bezugsniveau;
            }

        }

    }

    private void ReadElement()
    {
        string rohrName = datei.ReadString();
        RohrDO haltung = extranSystem.GetByName<RohrDO>(rohrName);
        if (haltung == null)
        {
            extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Information, rohrName, "", String.Format(Resources.RohrFehlt, rohrName), "Import");
            return;
        }

        // With -9999 the stored frequency stays, but the building class below is still derived
        // from the frequency the pipe holds afterwards.
        double haeufigkeit = datei.ReadDouble();
        if (haeufigkeit != -9999)
        {
            haltung.HaltungLangzeitExt_RegenspendeHaeufigkeit = haeufigkeit;
        }
        var bebauungsklasse = HaltungLangzeitExt.GetBebauungsklasseBasedOnHaeufigkt(haltung.HaltungLangzeitExt_RegenspendeHaeufigkeit);

        // Because of short-circuit evaluation, the callback is asked only when the derived class
        // differs. A false answer keeps the old class.
        if (bebauungsklasse != haltung.HaltungLangzeitExt_Bebauungsklasse && UserInteraction.CheckDoChangeBebauungsklasse(haltung, haltung.HaltungLangzeitExt_Bebauungsklasse, bebauungsklasse))
        {
            haltung.HaltungLangzeitExt_Bebauungsklasse = bebauungsklasse;
        }

    }

    private void ImportLZHB_ValidationFailed(object sender, ValidationFailedEventArgs e)
    {
        // Only Warning and Fatal mark the import as failed; Information messages such as missing
        // ids do not.
        if (e.Result.Typ == Basestructures.Enums.ValidationType.Warning || e.Result.Typ == Basestructures.Enums.ValidationType.Fatal)
        {
            HatFehler = true;
        }
        if (datei != null)
        {
            e.Result.Zeile = datei.CurrentRow;
        }
    }

    /// <summary>
    /// After the first call datei is null, so later calls do nothing.
    /// </summary>
    public override void Close()
    {
        if (datei != null)
        {
            datei.Close();
            datei.Dispose();
            datei = null;
        }
    }
}
