using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    ///     Einstellungen für die Datenbank (Basisklasse)
    /// </summary>
    public class UCEinstellungenDatenbank : System.Windows.Forms.UserControl, Gui.Controls.ISettingsUserControl
    {
        private ExtranSystem extranSystem;

        /// <summary>
        /// Das extran system, dass der Datenbank-Kontrolle entspricht
        /// </summary>
        protected ExtranSystem ExtranSystem => extranSystem;

        /// <summary>
        /// Konstructor für UCEinstellungenDatenbank
        /// </summary>
        /// <param name="evdaniaSystem">Evdania System:
        /// muss ein ExtranSystem sein, sonst kann es zu Laufzeit-Fehlern kommen </param>
        protected UCEinstellungenDatenbank(Business.Framework.EvdaniaSystem evdaniaSystem)
        {
            // "as" yields null for any other system type. Every later use of ExtranSystem or
            // SetVariableValue then throws NullReferenceException.
            extranSystem = evdaniaSystem as ExtranSystem;
        }

        /// <summary>
        /// Konstruktor für UCEinstellungenDatenbank
        /// </summary>
        protected UCEinstellungenDatenbank()
        {
        }

        /// <summary>
        ///     Methode zum Speichern der Einstellungen
        /// </summary>
        /// <returns>Gibt true zurück, wenn alles geklappt hat</returns>
        protected virtual bool SaveToDB()
        {
            // The base returns false, so a subclass that does not override this always makes Save
            // report failure.
            return false;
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
            // As with SaveToDB, returning false here makes Check fail unless a subclass overrides
            // it.
            return false;
        }

        /// <summary>
        ///     Methode, um den Wert einer Variable abzurufen
        /// </summary>
        /// <param name="name">Name der globalen Variable</param>
        /// <returns>Gibt true zurück, wenn die Variable gefunden wurde und ihr Wert nicht 0 ist</returns>
        protected bool GetVariableValue(string name)
        {
            // The result is true only if the variable exists and its Inhalt is not exactly "0".
            // For example, "1" or "" give true, "0" gives false, and a missing variable gives
            // false.
            return ExtranSystem.GetByName<VariablenDO>(name) is { Inhalt: not "0" };
        }

        /// <summary>
        ///     Methode, um den Wert einer Variable abzurufen
        /// </summary>
        /// <param name="name">Name der globalen Variable</param>
        /// <param name="value">Wert der globalen Variable</param>
        /// <returns>Gibt true zurück, wenn die Variable gefunden wurde</returns>
        protected bool GetVariableValue(string name, ref string value)
        {
            var chk = ExtranSystem.GetByName<VariablenDO>(name);
            if (chk != null)
            {
                // If the variable is missing, value is left untouched, so the caller's initial
                // value serves as the default.
                value = chk.Inhalt;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Setzt eine Variable in der Datenbank
        /// </summary>
        /// <param name="name">Name der Variable</param>
        /// <param name="value">Wert der Variable</param>
        protected void SetVariableValue(string name, bool value)
        {
            // Booleans are stored as "1" and "0". This matches the not-"0" test in
            // GetVariableValue(string).
            SetVariableValue(name, value ? "1" : "0");
        }

        /// <summary>
        /// Setzt eine Variable in der Datenbank
        /// </summary>
        /// <param name="name">Name der Variable</param>
        /// <param name="value">Wert der Variable</param>
        protected void SetVariableValue(string name, int value)
        {
            // The number is formatted with the current culture.
            SetVariableValue(name, value.ToString());
        }

        /// <summary>
        /// Setzt eine Variable in der Datenbank
        /// </summary>
        /// <param name="name">Name der Variable</param>
        /// <param name="value">Wert der Variable</param>
        protected void SetVariableValue(string name, string value)
        {
            // The field is used directly, so this throws if the constructor did not receive an
            // ExtranSystem.
            extranSystem.SetVariable(name, value);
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
        ///     Methode (aus ISettingsUserControl) um das Usercontrol zu speichern
        /// </summary>
        /// <returns>Gibt true zurück, wenn alles geklappt hat</returns>
        public bool Save()
        {
            return SaveToDB();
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
            // UCEinstellungenDatenbank
            // 
            this.Name = "UCEinstellungenDatenbank";
            this.ResumeLayout(false);
        }
    }
}
