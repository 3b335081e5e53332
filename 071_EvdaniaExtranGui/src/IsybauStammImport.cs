/*
 * Runs a master-data import that a dialog drives from start to finish: the dialog supplies the
 * source file, the target database and every import option, then a newly created system from
 * ExtranIOManager and a StammImporter carry out the import. All public entry points lead into
 * Start(string, Form). It returns true only when the dialog is confirmed and the import throws
 * nothing. The chosen database path is kept in m_strDataBase so that ImportInNewDB can hand it
 * back to the caller.
 */
using Evdania.Extran.Database;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Gui.Properties;
using Evdania.Extran.IsybauXML;
using Evdania.IO;
using Evdania.IO.Logger;
using Evdania.Viewer;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Extran.Gui
{
    /// <summary>
    /// Stammdatenimporter
    /// </summary>
    public class IsybauStammImport : IImport, IDisposable
    {
        #region read only properties

        /// <summary>
        /// Can only be set from outside; Start uses it as the dialog icon when it gets no parent
        /// form and casts it to System.Drawing.Icon there, so an object of any other type throws
        /// InvalidCastException.
        /// </summary>
        private object _Icon;
        /// <summary>
        /// Set by the constructor, but each confirmed import replaces it with a newly created
        /// system, and that new system is what the importer receives.
        /// </summary>
        private Business.Framework.EvdaniaSystem m_system;
        private string m_strDataBase;

        /// <summary>
        /// Icon
        /// </summary>
        public object Icon
        {
            set { _Icon = value; }
        }

        /// <summary>
        /// ImportMode
        /// </summary>
        public EImportMode ImportMode
        {
            get { return EImportMode.InNewDb; }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public IsybauStammImport(Business.Framework.EvdaniaSystem system)
        {
            m_system = system;
        }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public IsybauStammImport()
        {
            m_system = null;
        }

        #endregion

        #region IImport methods

        /// <summary>
        /// Schnittstelle
        /// </summary>
        public bool Start()
        {
            return Start(string.Empty, null);
        }

        /// <summary>
        /// Schnittstelle
        /// </summary>
        public bool Start(string strReportDatabase, Form frmParent)
        {
            // This value survives only a cancelled dialog; after OK the database chosen in the
            // dialog replaces it, so the argument does not steer the import itself.
            m_strDataBase = strReportDatabase;

            FrmImportIsybauXmlStammdaten dialog = new FrmImportIsybauXmlStammdaten();
            dialog.ShowIcon = false;
            // A parent form's icon takes priority over _Icon; with neither, the dialog is shown
            // without an icon.
            if (frmParent != null)
            {
                dialog.ShowIcon = true;
                dialog.Icon = frmParent.Icon;
            }
            else if (_Icon != null)
            {
                dialog.ShowIcon = true;
                dialog.Icon = (System.Drawing.Icon)_Icon;
            }
            dialog.ShowDialog();
            if (dialog.DialogResult == DialogResult.OK)
            {
                // The wait cursor is reset on both the success path and the exception path, before
                // either message box appears.
                if (frmParent != null) frmParent.Cursor = Cursors.WaitCursor;
                m_strDataBase = dialog.Datenbank;

                var manager = new ExtranIOManager();
                manager.CreateExtranSystem();
                m_system = manager.ExtranSystem;

                StammImporter importer = new StammImporter();
                try
                {
                    importer.Start(m_system, m_strDataBase, dialog.DateiName,
                        dialog.StammdatenKollektiv, dialog.HydraulikdatenKollektiv,
                        dialog.ProfilNrBeibehalten, dialog.HoGImportEinzelflflaechen,
                        dialog.HoGImportSammelflaechen, dialog.HmGImportEinzeflflaechenInAg,
                        dialog.HmGImportSammelflaechenInAg, false, false, dialog.ApAlsSchachtWennAnHaltung,
                        dialog.AbflussparameterErzeugen, dialog.RealeProfilgeometrien, dialog.Norm);
                    if (frmParent != null) frmParent.Cursor = Cursors.Default;

                    MessageBox.Show(Resources.ImportEnde);
                }
                catch (Exception ex)
                {
                    // Failures are logged and shown, then reported as false, so ImportInNewDB
                    // returns an empty string for them just as for a cancel.
                    if (frmParent != null) frmParent.Cursor = Cursors.Default;
                    Logger.Log.Message(ex);
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    return false;
                }
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Schnittstelle
        /// </summary>
        public string ImportInNewDB()
        {
            if (Start())
                return m_strDataBase;
            return string.Empty; ;
        }
        /// <summary>
        /// Schnittstelle: file and database are chosen in the dialog.
        /// </summary>
        public string ImportInNewDB(Importdefinition definition)
        {
            // The definition is ignored; the dialog decides the file and the database.
            return ImportInNewDB();
        }

        /// <summary>
        /// Schnittstelle: the import through the dialog, offered for the given database.
        /// </summary>
        public bool SimpleImport(DirectDatabase datenbank)
        {
            // Returns false on cancel or failure; on OK the dialog's database choice replaces the
            // name passed in.
            return Start(datenbank.DatabaseName, null);
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {
            // Only drops the system reference; nothing else is released.
            m_system = null;
        }
        #endregion
    }
}
