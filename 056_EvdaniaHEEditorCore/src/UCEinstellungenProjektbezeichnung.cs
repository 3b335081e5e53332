/*
 * Edits the project name and a free comment. It loads both in the constructor and writes both back
 * in SaveToDB. The project name is a property of ExtranSystem, and the comment is the database
 * variable "Kommentar".
 */
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    ///     Einstellungen für Projektbezeichnung und Kommentar.
    /// </summary>
    public partial class UCEinstellungenProjektbezeichnung : UCEinstellungenDatenbank
    {
        #region constructor

        /// <summary>
        ///     constructor
        /// </summary>
        public UCEinstellungenProjektbezeichnung(EvdaniaSystem evdaniaSystem) : base(evdaniaSystem)
        {
            InitializeComponent();
            LoadFromDB();
        }

        #endregion

        #region private methods
        
        private void LoadFromDB()
        {
          txtProjektbezeichnung.Text = ExtranSystem.Projektbezeichnung;

          string value = string.Empty;
          // If no "Kommentar" variable exists yet, the text box keeps its designer default.
          if (GetVariableValue("Kommentar", ref value))
          {
            txtKommentar.Text = value;
          }
        }
        #endregion

        #region public methods

        protected override bool SaveToDB()
        {
            ExtranSystem.Projektbezeichnung = txtProjektbezeichnung.Text;
          // An empty text box is written as well, so clearing the field clears the stored comment.
          SetVariableValue("Kommentar", txtKommentar.Text);
          return true;
        }
        #endregion

        #region properties
        
        protected override string Description
        {
          get { return Properties.Resources.EinstProjektbezeichnung; }
        }

        protected override bool CheckValues()
        {
          return true; 
        }

        #endregion
    }
}
