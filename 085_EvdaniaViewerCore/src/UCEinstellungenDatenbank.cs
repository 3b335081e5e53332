/*
 * Base settings page for pages that show data from an open database. It keeps the DatenbankManager
 * handed in and offers helpers that read named values from the EVDANIA$VARIABLEN table and single
 * columns from a reader. GetVariable wraps ReadVariables for one name, and GetProgName returns the
 * Description that derived pages override.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Gui.Controls;
using Log = Evdania.IO.Logger.Log;

namespace Evdania.Viewer.Core;

public class UCEinstellungenDatenbank : System.Windows.Forms.UserControl, ISettingsUserControl
{
    /// <summary>
    /// Database whose DB object every helper queries. It stays null when the parameterless
    /// constructor is used, so the helpers would then fail with a null reference.
    /// </summary>
    private DatenbankManager aktuelleDatenbank;
    protected DatenbankManager AktuelleDatenbank => aktuelleDatenbank;

    protected UCEinstellungenDatenbank(DatenbankManager aktuelleDatenbank)
    {
        this.aktuelleDatenbank = aktuelleDatenbank;
    }

    protected DbDataReader CreateTableReader(string query)
    {
        return aktuelleDatenbank.DB.ReadTable(query);
    }

    protected UCEinstellungenDatenbank()
    {
    }

    protected virtual string Description
    {
        get
        {
            return string.Empty;
        }
    }

    #region Hilfsmethoden

    /// <summary>
    /// Returns the INHALT stored under name, or an empty string when no row matches or the read
    /// fails.
    /// </summary>
    protected string GetVariable(string name)
    {
        System.Collections.Generic.Dictionary<string, string> variables = new System.Collections.Generic.Dictionary<string, string>();
        variables.Add(name, string.Empty);
        if (ReadVariables(variables))
        {
            return variables[name];
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Fills the given dictionary from EVDANIA$VARIABLEN in one IN query; keys not found keep
    /// their existing value. Returns false on an empty dictionary or any database error.
    /// </summary>
    protected bool ReadVariables(System.Collections.Generic.Dictionary<string, string> dictVariables)
    {
        bool erfolgreich = false;

        if (dictVariables.Count > 0)
        {
            bool first = true;
            System.Text.StringBuilder queryVals = new System.Text.StringBuilder();
            foreach (var item in dictVariables)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    queryVals.Append(", ");
                }
                // Each key becomes a quoted literal with its single quotes doubled, so O'K turns
                // into 'O''K', and keys a and b give IN ('a', 'b').
                queryVals.Append(string.Format("'{0}'", item.Key.Replace("'", "''")));
            }
            string query = "SELECT INHALT, NAME FROM EVDANIA$VARIABLEN WHERE NAME IN (";
            query += queryVals.ToString();
            query += ")";

            try
            {
                DbDataReader reader = aktuelleDatenbank.DB.ReadSelect(query);

                while (reader.Read())
                {
                    string key = reader.GetString(1);
                    // Column 0 is INHALT and column 1 is NAME, following the SELECT list. A NULL
                    // value makes GetString throw, so the method returns false with the rows read
                    // before it already written.
                    string value = reader.GetString(0);

                    dictVariables[key] = value;
                }
                reader.Close();
                erfolgreich = true;
            }
            catch (Exception ex)
            {
                Log.Message(ex);
            }
        }
        return erfolgreich;
    }

    /// <summary>
    /// Reads the named column of the reader's current row as a string; a missing column, a NULL or
    /// a non-string value is logged and yields an empty string.
    /// </summary>
    protected string GetInformation(DbDataReader reader, string name)
    {
        string wert;
        try
        {
            int column = reader.GetOrdinal(name);
            wert = reader.GetString(column);
        }
        catch (Exception e)
        {
            Log.Message(e);
            wert = string.Empty;
        }
        return wert;
    }

    #endregion

    #region ISettingsUserControl-Member

    /// <summary>
    /// Description is empty here, so a page that doesn't override it reports no name.
    /// </summary>
    public string GetProgName()
    {
        return Description;
    }

    /// <summary>
    /// Save and Check both accept unconditionally; this base page writes nothing back.
    /// </summary>
    public bool Save()
    {
        return true;
    }

    public bool Check()
    {
        return true;
    }

    #endregion

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.SuspendLayout();
        // 
        // UCEinstellungenDatenbank
        // 
        this.Name = "UCEinstellungenDatenbank";
        this.ResumeLayout(false);

    }

    #endregion
}
