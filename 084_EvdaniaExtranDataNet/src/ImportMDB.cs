/*
 * Abstract base for imports that read an Access database over OLE DB. Open resolves the file path
 * in the same way as the other imports, then opens the connection that derived classes query.
 * Close disposes it.
 */
namespace Evdania.Extran.Data.Net;

using Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Data.OleDb;

public abstract class ImportMDB : ImportBasis
{
    #region Membervariablen
    
    /// <summary>
    /// Null until Open succeeds and again after Close.
    /// </summary>
    protected OleDbConnection connection;

    /// <summary>
    /// Stored for derived classes; not read in this class.
    /// </summary>
    protected bool m_ExportOnly;

    #endregion

    public ImportMDB(string dateiname, bool exportOnly, EvdaniaSystem system)
        : base(dateiname, system)
    {
        m_ExportOnly = exportOnly;
    }
    protected void Open()
    {
        if (!System.IO.File.Exists(Dateiname))
        {
            UseDirectoryHint();
        }
        if (!System.IO.File.Exists(Dateiname))
        {
            throw new Evdania.Extran.Data.Net.EvdaniaImportException(String.Format(Evdania.Extran.Data.Net.Properties.Resources.MDBExistiertNicht, Dateiname));
        }
        OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder();
        builder.DataSource = Dateiname;
        try
        {
            builder.Provider = "Microsoft.Jet.OLEDB.4.0";
            connection = new OleDbConnection(builder.ConnectionString);
            connection.Open();
        }
        catch (Exception e)
        {
            // Only a failure whose message names the Jet provider triggers a second attempt with
            // the ACE provider. Other errors are rethrown unchanged, and an ACE failure propagates
            // too.
            if (e.Message.Contains("Microsoft.Jet.OLEDB.4.0"))
            {
                // 64Bit
                builder.Provider = "Microsoft.ACE.OLEDB.12.0";
                connection = new OleDbConnection(builder.ConnectionString);
                connection.Open();
            }
            else
            {
                throw;
            }
        }
    }
    public override void Close()
    {
        if (connection != null)
        {
            connection.Close();
            connection.Dispose();
            connection = null;
        }
    }

}
