/*
 * A settings page for choosing one coordinate system from a fixed list of three entries. Its
 * constructor binds the list to the combo box first, then selects the stored value or, if none is
 * stored, the first entry. SaveToDB writes the selected entry's Value string under the database
 * variable "Koordinatensystem" through the base class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    ///     Einstellungen für das Koordinatensystem.
    /// </summary>
    public partial class UCEinstellungenKoordinatensystem : UCEinstellungenDatenbank
    {
        #region constructor

        /// <summary>
        ///     constructor
        /// </summary>
        public UCEinstellungenKoordinatensystem(EvdaniaSystem evdaniaSystem) : base(evdaniaSystem)
        {
            InitializeComponent();

            //Combobox Koordinatensystem initisliseren
            InitLookupTableKoordinatensystem();

            //Koordinatensystem aus DB holen
            string mKoSyDB = string.Empty;
            // GetVariableValue returns false when "Koordinatensystem" has not been stored yet, so
            // a new database starts on index 0, the "null" entry.
            if (GetVariableValue("Koordinatensystem", ref mKoSyDB))
            {
              // Matches by the stored Value string, such as "Gauss", not by the localized display
              // name.
              comBoxKoSy.SelectedValue = mKoSyDB;
            }
            else
            {
              //Wert noch nicht in der Datenbank vorhanden
              comBoxKoSy.SelectedIndex = 0;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Name holds the localized text shown to the user, and Value holds the fixed string that
        /// is stored. Existing databases hold these Value strings, so they must not change.
        /// </summary>
        private void InitLookupTableKoordinatensystem()
        {
            List<Koordinatensystem> koSyList = new List<Koordinatensystem>();
            koSyList.Add(new Koordinatensystem() { Name=Resources.KoSy_NULL,Value="null"});
            koSyList.Add(new Koordinatensystem() { Name=Resources.KoSy_Gauss, Value="Gauss"});
            koSyList.Add(new Koordinatensystem() { Name=Resources.KoSy_UTM6, Value="UTM6"});
            comBoxKoSy.DataSource = koSyList;
            comBoxKoSy.DisplayMember = "Name";
            comBoxKoSy.ValueMember = "Value";
        }
        #endregion

        #region public methods

        /// <summary>
        /// Skips the write when nothing is selected and always reports success.
        /// </summary>
        protected override bool SaveToDB()
        {
          //Koordinatensystem in die DB schreiben
          if (comBoxKoSy.SelectedValue != null)
            SetVariableValue("Koordinatensystem", comBoxKoSy.SelectedValue.ToString());
          return true;
        }

        #endregion

        #region properties
        
        protected override string Description
        {
          get { return Properties.Resources.EinstKoordinatenSystem; }
        }

        protected override bool CheckValues()
        {
          return true; 
        }

        #endregion
    }

    /// <summary>
    ///     Lookuptable Koordinatensystem
    /// </summary>
    class Koordinatensystem
    {
        #region properties

        /// <summary>
        /// Text shown in the combo box through DisplayMember.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// String written to the database through ValueMember.
        /// </summary>
        public string Value { get; set; }

        #endregion
    }
    
}
