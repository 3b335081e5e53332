using System;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    ///     Einstellungen für die Editor (Basisklasse)
    /// </summary>
    public class UCEinstellungenEditor : System.Windows.Forms.UserControl, Gui.Controls.ISettingsUserControl
    {
        /// <summary>
        /// The parameterless constructor leaves this null, and Save then throws once Loaded is
        /// true.
        /// </summary>
        private Evdania.Gui.Forms.EditorEinstellungen einstellungen;

        /// <summary>
        /// Gets or sets a value indicating whether loaded.
        /// </summary>
        protected bool Loaded { private get; set; }

        /// <summary>
        /// Gibt das Einstellungen-Objekt des Editors zurück
        /// </summary>
        protected Evdania.Gui.Forms.EditorEinstellungen EditorEinstellungen => einstellungen;

        /// <summary>
        /// Konstructor für UCEinstellungenEditor
        /// </summary>
        protected UCEinstellungenEditor()
        {
            // A control built this way must not reach the SaveToFile call in Save.
            einstellungen = null;
        }

        /// <summary>
        /// Konstructor für UCEinstellungenEditor
        /// </summary>
        /// <param name="einstellungen">Die Einstellungen für den Editor</param>
        protected UCEinstellungenEditor(Evdania.Gui.Forms.EditorEinstellungen einstellungen)
        {
            this.einstellungen = einstellungen;
        }

        /// <summary>
        ///     Methode zum Prüfen und Setzen der Checkbox-Werte
        /// </summary>
        /// <param name="specified">Gibt an, ob der übergebene Wert von Interesse ist</param>
        /// <param name="value">Der bool-Wert für den Status der Checkbox</param>
        /// <param name="cbAuswahl">Die Checkbox, die auf checked gesetzt bzw. gecleart werden soll</param>
        protected void SetCheckboxValue(bool specified, bool value, System.Windows.Forms.CheckBox cbAuswahl)
        {
            // Der Wert interessiert -> dann wird er gesetzt
            if (specified)
            {
                // Only values flagged as specified are copied to the checkbox.
                cbAuswahl.Checked = value;
            }
            // Der Wert interessiert nicht -> false
            else
            {
                // An unspecified value always clears the checkbox rather than keeping its previous
                // state.
                cbAuswahl.Checked = false;
            }
        }

        /// <summary>
        ///     Methode zum Aktualisieren der Einstellungen
        /// </summary>
        /// <returns>Gibt true zurück, wenn alles geklappt hat</returns>
        protected virtual bool UpdateEinstellungen()
        {
            // The default applies nothing and reports success, so Save goes on to write the file
            // unchanged.
            return true;
        }

        /// <summary>
        ///     Beschreibungsnamen zurückgeben
        /// </summary>
        protected virtual string Description => string.Empty;

        /// <summary>
        ///     Methode zum Prüfen und Speichern der Einstellungen
        /// </summary>
        /// <returns>Gibt true zurück, wenn alles geklappt hat</returns>
        protected virtual bool CheckValues()
        {
            // The default accepts every input.
            return true;
        }

        #region ISettingsUserControl Members

        /// <summary>
        ///     Methode (aus ISettingsUserControl) um den Name zurückzugeben
        /// </summary>
        /// <returns>Gibt den Name zurück</returns>
        public string GetProgName()
        {
            return Description;
        }

        /// <summary>
        ///     Methode (aus ISettingsUserControl) um die Checkboxen auf die internen Variablen zu setzen
        /// </summary>
        /// <returns>Gibt true zurück, wenn alles geklappt hat</returns>
        public bool Save()
        {
            // Standard ist false
            var ret = false;

            // Änderungen nur wenn geladen
            if (Loaded)
            {
                // Einstellungen setzen
                if (UpdateEinstellungen())
                {
                    // The whole settings object is written to a fixed file name under the local
                    // application data folder. This happens only after UpdateEinstellungen
                    // succeeds.
                    if (einstellungen.SaveToFile(EditorManager.Manager.LocalAppDataPath + "\\EditorEinstellungen.config.xml", out Exception ex))
                    {
                        ret = true;
                    }
                    else
                    {
                        // A write failure is logged and reported as false rather than thrown.
                        IO.Logger.Log.Message(ex);
                    }
                }
            }
            else
            {
                // Until Loaded is set, nothing is written and the result is false.
                ret = false;
            }

            // gibt true zurück wenn alles geklappt hat
            return ret;
        }


        /// <summary>
        ///     Methode (aus ISettingsUserControl) um das Usercontrol zu prüfen
        /// </summary>
        /// <returns>Gibt das Gleiche zurück wie CheckValues()</returns>
        public bool Check()
        {
            return CheckValues();
        }

        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCEinstellungenEditor
            // 
            this.Name = "UCEinstellungenEditor";
            this.ResumeLayout(false);
        }
    }
}
