/*
 * Reads a time series of per-area values from the SCHNEEZEITSCHRITT table of a database that is
 * already open and is never closed here. Open reads the SchneeKopf header, takes the number of
 * values per step and builds FlaechenListe from the stored area IDs. LeseNaechstenWert walks one
 * reader opened on first use, one row per call, and LeseNaechstenZeitschritt advances the same
 * reader.
 */
namespace Evdania.Extran.Data.Net;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;

public class ImportWelleSchneehoehen : ImportWelleBasis
{
    #region Fields

    /// <summary>
    /// Expected to be open already; this class neither opens nor closes it.
    /// </summary>
    private DirectDatabase db;

    /// <summary>
    /// Number of doubles in each step blob and of IDs in the header blob.
    /// </summary>
    private int m_AnzahlAbflParameter;

    /// <summary>
    /// Opened on first use and kept open so that each call continues at the next row.
    /// </summary>
    private DbDataReader readerZeitschritt;

    #endregion

    /// <summary>
    /// Holds one entry per header ID that was found in FLAECHE; IDs without a row add nothing.
    /// </summary>
    public List<FlaecheDO> FlaechenListe { get; private set; } = new List<FlaecheDO>();

    #region Constructors and Destructors

    public ImportWelleSchneehoehen(DirectDatabase datenbank, EvdaniaSystem system)
        : base(datenbank.DatabaseName, system)
    {
        db = datenbank;
    }

    #endregion

    #region Public Methods and Operators

    /// <summary>
    /// Liest den nächsten Wert des Zuflusses des Indizierten ZUflusses
    /// </summary>
    /// <param name="index">Index des ZUflusses</param>
    /// <returns>Wert des Zuflusses</returns>
    public override double LeseNaechstenWert(int index)
    {
        // Every call consumes one row whatever the index.
        if (readerZeitschritt == null)
        {
            DbCommand cmdSelect = db.NewCommand("SELECT ZEITPUNKT, ARRAY FROM SCHNEEZEITSCHRITT ORDER BY ZEITPUNKT");
            readerZeitschritt = db.ReadSelect(cmdSelect);
        }

        double ergebnis = LeseNachstenWertIntern(index);

        return ergebnis;
    }

    /// <summary>
    /// Returns the double at position index of the next row; unlike ImportWelleDB there is no
    /// summing, so -1 or an index out of range gives 0. Example: blob [3.0, 7.0] gives 7.0 for
    /// index 1. Once m_Ende is set, the result is 0 and the time stays put.
    /// </summary>
    private double LeseNachstenWertIntern(int index)
    {
        double ergebnis = 0;
        if (!readerZeitschritt.HasRows)
        {
            m_Ende = true;
        }

        if (!readerZeitschritt.Read())
        {
            m_Ende = true;
        }

        if (!m_Ende)
        {
            vorherigerZeitpunkt = aktuellerZeitpunkt;
            aktuellerZeitpunkt = EvdaniaDateTimeConverter.GetDateTimeEvdania(readerZeitschritt, 0);
            if (WelleEnde < aktuellerZeitpunkt)
            {
                WelleEnde = aktuellerZeitpunkt;
            }

            using (MemoryStream memoryStream = new MemoryStream((byte[])readerZeitschritt.GetValue(1)))
            {
                using (BinaryReader zufluesse = new BinaryReader(memoryStream))
                {

                    // Reading stops at the requested position, as the stream is discarded
                    // afterwards.
                    for (int i = 0; i < m_AnzahlAbflParameter; i++)
                    {
                        double zufluss = zufluesse.ReadDouble();
                        if (i == index)
                        {
                            ergebnis = zufluss;
                            break;
                        }
                    }
                }
            }
        }

        return ergebnis;
    }

    /// <summary>
    /// The step length in minutes: the gap between the first two time steps (0 with fewer than two).
    /// </summary>
    public override int GetTimeStep()
    {
        // Uses its own reader, so the position of readerZeitschritt is unaffected; e.g. steps
        // 06:00 and 06:15 give 15.
        using (DbDataReader reader = db.ReadSelect(db.NewCommand("SELECT ZEITPUNKT FROM SCHNEEZEITSCHRITT ORDER BY ZEITPUNKT")))
        {
            if (!reader.Read())
            {
                return 0;
            }
            DateTime erster = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader, 0);
            if (!reader.Read())
            {
                return 0;
            }
            return (int)(EvdaniaDateTimeConverter.GetDateTimeEvdania(reader, 0) - erster).TotalMinutes;
        }
    }

    /// <summary>
    /// Goes on to the next time step (its values are read as by <see cref="LeseNaechstenWert"/>) and returns it.
    /// </summary>
    public override DateTime LeseNaechstenZeitschritt(DateTime simzeitpunkt)
    {
        // Index -1 matches no column, so the call only moves the reader and the time on.
        LeseNaechstenWert(-1);
        return aktuellerZeitpunkt;
    }

    public override void Open(bool firstStep, int nrWelle,  bool mitGuete = true)
    {
        // Datenbank ist schon offen
        DataTable welleKopf = db.GetTable("SchneeKopf");
        if (welleKopf.Rows.Count == 0)
        {
            throw new EvdaniaImportException(string.Format(Evdania.Extran.Data.Net.Properties.Resources.KeineWelleVorhanden, this.Dateiname));
        }

        db.CreateIndex("IDX_SchneeZeitschritt", "SchneeZeitschritt", "Zeitpunkt", false);
        welleAnfang = EvdaniaDateTimeConverter.ToDateTime(welleKopf.Rows[0]["ZeitpunktAnfang"]);
        welleEnde = EvdaniaDateTimeConverter.ToDateTime(welleKopf.Rows[0]["ZeitpunktEnde"]);
        // AnzahlParameter also fixes how many Int32 IDs the IDs blob is read for.
        m_AnzahlAbflParameter = Convert.ToInt32(welleKopf.Rows[0]["AnzahlParameter"]);

        // Flächen einlesen
        using (MemoryStream memoryStream = new MemoryStream((byte[])welleKopf.Rows[0]["IDs"]))
        {
            using (BinaryReader idwerte = new BinaryReader(memoryStream))
            {

                // The area name is built in SQL from two columns, e.g. "P1" and "R2" give "P1 -
                // R2".
                DbCommand cmdSelectParameter = db.NewCommand("SELECT PARAMETERSATZ || ' - ' || REGENSCHREIBER  as x FROM FLAECHE WHERE  ID = @ID ");
                cmdSelectParameter.Parameters.Add(cmdSelectParameter.CreateParameter());
                cmdSelectParameter.Parameters[0].DbType = DbType.Int32;
                cmdSelectParameter.Parameters[0].ParameterName = "@ID";

                for (int i = 0; i < m_AnzahlAbflParameter; i++)
                {
                    int idparameter = idwerte.ReadInt32();
                    FlaecheDO parameter = null;
                    cmdSelectParameter.Parameters[0].Value = idparameter;
                    DbDataReader readerparameter = db.ReadSelect(cmdSelectParameter);
                    if (readerparameter.HasRows && readerparameter.Read())
                    {
                        string name = readerparameter.GetString(0);
                        parameter = new FlaecheDO
                        {
                            Name = name
                        };
                        FlaechenListe.Add(parameter);
                    }

                    readerparameter.Close();
                }
            }
        }
    }
    #endregion
}
