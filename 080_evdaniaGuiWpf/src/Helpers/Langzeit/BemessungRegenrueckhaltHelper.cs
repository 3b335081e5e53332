/*
 * Reads long-term simulation results from the event's result database file: the peak storage
 * volume of one node, and the summed volume over a set of overflow edges. Each method resolves the
 * database path from the event, opens a DirectDatabase, queries per element and closes it in
 * finally. Read failures surface as BemessungRegenrueckhaltHelperDataException.
 */
namespace evdania.Gui.Wpf.Helpers.Langzeit;

using System;
using System.Collections.Generic;
using System.IO;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;


/// <summary>
/// Signals that result data could not be read; the message may be null when only the inner
/// exception carries the cause.
/// </summary>
public class BemessungRegenrueckhaltHelperDataException : Exception
{
    public BemessungRegenrueckhaltHelperDataException(string? message) : base(message)
    {
    }

    public BemessungRegenrueckhaltHelperDataException(string? message, Exception? innerException) : base(message, innerException)
    {
    }
}


/// <summary>
/// Hilfeklasse für BemessungRegenrueckhaltHelper.
/// </summary>
public static class BemessungRegenrueckhaltHelper
{
    /// <summary>
    /// Ermittelt das maximale Speichervolumen eines Knoten in einer Ergebnisdatenbank.
    /// </summary>
    public static double? GetMaxSpeicherVolumen(LangzeitEreignisseDO ereignis, KnotenDO knoten)
    {
        if (ereignis == null || knoten == null)
        {
            return null;
        }

        // A missing or empty path is an error here, whereas GetUeberlaufVolumen returns null in
        // that case.
        String? db = ereignis.Ergebnisdatenbank();
        if (String.IsNullOrEmpty(db) || !File.Exists(db))
        {
            throw new BemessungRegenrueckhaltHelperDataException("Ergebnisdatenbank " + db + " existiert nicht.");
        }

        DirectDatabase dao = new DirectDatabase();
        try
        {
            dao.Open(db);
            // Single quotes in the node name are doubled so that the name stays inside the SQL
            // string literal.
            var dbReader = dao.ReadSelect($@"SELECT MaxVolumen FROM LAU_MAX_S WHERE Knoten = '{knoten.Name?.Replace("'", "''")}'");

            if (dbReader != null)
            {
                while (dbReader.Read())
                {
                    // Only the first matching row is used, and the finally block still closes the
                    // database before the value is returned.
                    return dbReader.GetDouble(0);
                }
            }
            else
            {
                throw new BemessungRegenrueckhaltHelperDataException($"Das maximale Volumen für das Element {knoten.Name} konnte für die Ergebnisdatenbank {db} nicht bestimmt werden. ");
            }
        }
        catch (Exception ex)
        {
            // Every failure inside the try, the exception thrown above included, surfaces as this
            // type with the original attached as the inner exception.
            throw new BemessungRegenrueckhaltHelperDataException(null, ex);
        }
        finally
        {
            dao.Close();
        }

        // This is reached when the query returns no row for the node.
        throw new BemessungRegenrueckhaltHelperDataException(null);
    }

    /// <summary>
    /// Ermittelt das Überlaufvolumen der Ausgangskanten.
    /// </summary>
    public static double? GetUeberlaufVolumen(LangzeitEreignisseDO ereignis, List<KanteDO> ueberlaufKanten)
    {
        if (ereignis == null || ueberlaufKanten == null || ueberlaufKanten.Count == 0)
        {
            return null;
        }

        string? db = ereignis.Ergebnisdatenbank();
        if (string.IsNullOrEmpty(db) || !File.Exists(db))
        {
            return null;
        }

        DirectDatabase dao = new DirectDatabase();
        // The total starts at zero so the result is the sum over all edges. Edges without rows add
        // nothing; for example, rows of 12.5 and 7.5 give 20.0.
        double? ueberlaufVolumen = 0;
        foreach (var ausgangsKante in ueberlaufKanten)
        {
            try
            {
                // The database is opened and closed again for each edge.
                dao.Open(db);
                var dbReader = dao.ReadSelect($@"SELECT GanglinieVolumen FROM LAU_MAX_EL WHERE Kante = '{ausgangsKante.Name?.Replace("'", "''")}'");

                if (dbReader != null)
                {
                    while (dbReader.Read())
                    {
                        ueberlaufVolumen += dbReader.GetDouble(0);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new BemessungRegenrueckhaltHelperDataException(null, ex);
            }
            finally
            {
                dao.Close();
            }
        }

        return ueberlaufVolumen;
    }
}
