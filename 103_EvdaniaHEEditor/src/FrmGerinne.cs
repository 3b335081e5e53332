/*
 * Shows the record that bindingSource1 currently points to as an open special profile. Whenever
 * the current record changes, the item is cast to OffenesSonderprofilDO, given an empty point
 * table if it has none, and handed to ucProfil1. A missing or differently typed item passes null
 * to ucProfil1 instead. Init takes the same cast once at setup, and ShowHelp opens a fixed help
 * topic.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;
using Northwoods.Go;
using Evdania.Gui.Forms;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjects;
using System.ComponentModel;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Anzeige des Offenen Sonderprofils.
    /// </summary>
    public partial class FrmGerinne : ObjectGerinneDO
    {
        #region Felder

        /// <summary>
        /// Holds the current record as a profile, or null when the binding source has no item or
        /// the item has another type; Init and every current-record change refresh it.
        /// </summary>
        private OffenesSonderprofilDO m_Profil;

        #endregion Felder

        #region Konstruktor

        /// <summary>
        /// Standard-Konstruktor.
        /// </summary>
        public FrmGerinne()
        {
            // Builds the controls and wires bindingSource1's events to the handlers below, so it
            // must run before any of them can fire.
            InitializeComponent();
        }

        #endregion Konstruktor

        #region private-Methoden

        /// <summary>
        /// Initialisierung des aktuellen Profils.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            m_Profil = bindingSource1.Current as OffenesSonderprofilDO;
        }

        /// <summary>
        /// Initialisierung der Form.
        /// </summary>
        /// <param name="bSetLastPosition">Der letzte Datensatz wird angezeigt.</param>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
        }

        #endregion private-Methoden

        #region Events

        /// <summary>
        /// Änderung der Tabelle des Offenen Sonderprofils
        /// </summary>
        /// <param name="sender">Sender des Events.</param>
        /// <param name="e">EventArgs</param>
        private void bindingSource1_CurrentChanged(object sender, EventArgs e)
        {
            m_Profil = null;
            m_Profil = bindingSource1.Current as OffenesSonderprofilDO;

            if (m_Profil != null)
            {
                // An empty list is stored on the record itself, so ucProfil1 never receives a
                // profile whose point table is null.
                if (m_Profil.Tabelle == null)
                {
                    m_Profil.Tabelle = new List<EvdaniaKeyValuePair<double, double>>();
                }

                ucProfil1.SetProfil(m_Profil);
            }
            else
            {
                ucProfil1.SetProfil(null);
            }
        }

        /// <summary>
        /// Anzeige der Hilfe
        /// </summary>
        public override void ShowHelp()
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.GerinneDefinieren);
        }


        #endregion Events

        private void bindingSource1_CurrentItemChanged(object sender, EventArgs e)
        {

        }






        private void bindingSource1_AddingNew(object sender, AddingNewEventArgs e)
        {

        }

        private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
        }
    }
}
