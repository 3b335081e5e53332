/*
 * Exports an ExtranSystem to a KOSIM project file. WriteProjekt wraps WriteProjektInt, turning
 * exceptions into message boxes and restoring the cursor. When no kdtx path was given,
 * WriteProjektInt takes the paths and options from a dialog and asks the user to confirm several
 * structure checks. It then builds a fresh inventory, fills it via CreateKosimObjekte, sets the
 * export flags and writes XML. Last, it rewrites the file's version. CreateKosimObjekte prepares
 * coordinates and throttle values before creating structures, outer areas and finally the links.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.IO.Logger;
using Evdania.Kosim.Data;
using Evdania.Kosim.Data.Inventory;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security;
using System.Text.Unicode;
using System.Windows.Forms;

namespace Evdania.Kosim.Export
{
    public class Export : HE_Editor.Core.IKosimExport
    {
        #region Member

        /// <summary>
        /// Static, so it is shared by all instances and by ExtranErgebnisDatei.Read. It is reset at
        /// the start of WriteProjektInt, and any nonzero value makes WriteProjekt show a
        /// problem-report warning.
        /// </summary>
        public static int ErrorCount = 0;
        Evdania.Extran.Data.DataObjects.ExtranSystem m_system;
        string m_strFileKdtx;
        string m_strFileIdbr;
        /// <summary>
        /// Assigned only from the dialog; when the kdtx path comes from the constructor,
        /// ChangeVersion receives the enum's default value.
        /// </summary>
        EKosimVersion m_eKosimVersion;
        bool m_bExporBelKat = false;

        #endregion


        #region Konstruktor/Destruktor

        /// <summary>
        /// An empty or null kdtx path makes WriteProjektInt open the dialog, which then supplies
        /// both file names and the options; otherwise the given paths are used as they are.
        /// </summary>
        public Export(ExtranSystem system, string strFileKdtx, string strFileIdbr, bool bExportBelKat = false)
        {
            this.m_strFileKdtx = strFileKdtx;
            this.m_strFileIdbr = strFileIdbr;
            m_system = system;
            this.m_bExporBelKat = bExportBelKat;
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Returns false on cancel or exception. Exceptions are shown, not rethrown. The
        /// error-count warning appears only when WriteProjektInt finished without throwing.
        /// </summary>
        public bool WriteProjekt(Form frmParent = null, Icon ico = null)
        {
            bool bResult = false;
            try
            {
                bResult = WriteProjektInt(frmParent, ico);
                if (ErrorCount > 0)
                {
                    MessageBox.Show(Properties.Resources.FehlerVorhandenProblembericht, Properties.Resources.Warnung, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (global::System.Exception ex)
            {
                // The cursor is reset before the message box so the box is not shown under a wait
                // cursor; the finally block resets it again.
                if (frmParent != null)
                    frmParent.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (frmParent != null)
                    frmParent.Cursor = Cursors.Default;
            }

            return bResult;
        }

        private bool WriteProjektInt(Form frmParent, Icon ico)
        {
            // Reset so errors from an earlier export do not trigger this run's warning.
            ErrorCount = 0;

            // Datei nicht angegeben -> Dateidialog anzeigen
            if (string.IsNullOrEmpty(this.m_strFileKdtx))
            {
                FrmExportKOSIMkdtx frm = new FrmExportKOSIMkdtx(null);

                if (ico != null)
                {
                    frm.Icon = ico;
                }

                frm.StartPosition = FormStartPosition.CenterParent;

                if (frm.ShowDialog(frmParent) != DialogResult.OK)
                {
                    return false;
                }

                // The structure checks below run only in the dialog branch; a path passed to the
                // constructor skips them.
                List<BauwerkDO> lstBauwerke = m_system.GetList<BauwerkDO>();
                // With no structures the user may still continue; only "No" cancels.
                if (lstBauwerke.Count < 1) // Keine Bauwerke definiert
                {
                    if (MessageBox.Show(frmParent, Properties.Resources.KeineBauwerkeDefiniert, Properties.Resources.Warnung, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return false;
                    }
                }

                string strProbleme = string.Empty;
                // Bauwerke auf core. Verknüpfungen prüfen
                if (!VerknuepfungsHelper.CheckVerknupfungen(lstBauwerke, ref strProbleme))
                {
                    strProbleme = string.Format("{0}{1}{2}{3}", Properties.Resources.ProblemeFuerKosimExport, Environment.NewLine, strProbleme, Properties.Resources.FrageTrotzdemFortsetzen);
                    if (MessageBox.Show(strProbleme, Properties.Resources.Frage, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return false;
                    }
                }

                // Collects structures whose ArtDWAA166 is nichtDef so the user can see their names
                // and decide whether to go on.
                List<BauwerkDO> lstBWNotDef = new List<BauwerkDO>();
                foreach (var bw in lstBauwerke)
                {
                    // nicht definierte Bauwerke
                    if (bw.ArtDWAA166 == EMWBauwerkArtDWAA166.nichtDef)
                    {
                        lstBWNotDef.Add(bw);
                    }
                }

                if (lstBWNotDef.Count > 0)
                {
                    string strBW = string.Empty;
                    foreach (BauwerkDO bwDo in lstBWNotDef)
                    {
                        strBW += bwDo.Name + Environment.NewLine;
                    }

                    strProbleme = string.Format(Properties.Resources.BwNotDefFrage, Environment.NewLine, strBW);
                    if (MessageBox.Show(strProbleme, Properties.Resources.Frage, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return false;
                    }
                }

                // Dialog values are taken only after every confirmation has been answered with
                // "Yes".
                m_strFileKdtx = frm.FileNameKdtx;
                m_strFileIdbr = frm.FileNameIdbr;
                m_eKosimVersion = frm.VersionKosim;
                m_bExporBelKat = frm.ExportBelastungskategorien;
            }

            if (frmParent != null)
                frmParent.Cursor = Cursors.WaitCursor;

            // Inventar für KOSIM erstellen
            InventoryManager inventoryManager = new InventoryManager(this.m_strFileKdtx);
            // The inventory is cleared, newly set up and completed, in that order, before any
            // object is added.
            inventoryManager.Clear();
            inventoryManager.New();
            inventoryManager.Complete();

            CreateKosimObjekte(inventoryManager);

            // Fracht, KF-Wert und Versickerung exportieren
            InventoryManager.KfWert = false;
            InventoryManager.Fracht = true;
            InventoryManager.Versickerung = true;
            InventoryManager.CreateDSNFile = false;
            inventoryManager.Format = Formattyp.XmlFormat;
            inventoryManager.Filename = m_strFileKdtx;

            if (frmParent != null)
                frmParent.Cursor = Cursors.Default;

            inventoryManager.Write();

            //Nachdem geschriebenen file anpassen
            XmlHelper xh = new XmlHelper();

            // Patches the file that Write has just produced, so it must come after Write.
            xh.ChangeVersion(m_eKosimVersion, m_strFileKdtx);

            return true;
        }

        private void InitInventory(InventoryManager inventoryManager)
        {
            // Turns off automatic creation of natural, partly paved and unpaved areas and sets the
            // paved option to 0.
            KosimInventory.GenerierungGebietsdatenRow gdemRow = GenerierungGebietsdaten.Get(ref inventoryManager);

            gdemRow.FlaecheBefestigtAnlegen = 0;
            gdemRow.FlaecheNatuerlichAnlegen = false;
            gdemRow.FlaecheTeilbefestigtAnlegen = false;
            gdemRow.FlaecheUnbefestigtAnlegen = false;
        }

        private void CreateKosimObjekte(InventoryManager inventoryManager)
        {
            InitInventory(inventoryManager);

            List<KosimHeRelation> lstBauwerke = new List<KosimHeRelation> ();
            List<BauwerkDO> lstCoreBauwerke = m_system.GetList<BauwerkDO>();

            // Element count is structures plus outer areas, e.g. 10 structures and 4 outer areas
            // give 14.
            KoordinatenHelper.NUMBEROFELEMENTS = lstCoreBauwerke.Count + m_system.GetList<AussengebietDO>().Count;

            // The minimum coordinates over all structures are gathered before any structure is
            // created.
            foreach (var bw in lstCoreBauwerke)
            {
                KoordinatenHelper.UpdateMinKoord(bw);
            }

            KoordinatenHelper.DebugOut();

            // Throttle values are read before the structures are built so that CreateBauwerk can
            // look them up in eed.
            ExtranErgebnisDatei eed = new ExtranErgebnisDatei(this.m_strFileIdbr);
            eed.Read(lstCoreBauwerke);

            StoffHelper stoffHelper = new StoffHelper(inventoryManager, m_system);
            stoffHelper.CreateGlobal();

            // Erstellung der Bauwerke
            foreach (var dutBauwerk in lstCoreBauwerke)
            {
                // A failing structure is logged and counted, and the loop goes on with the next
                // one.
                try
                {
                    BauwerkHelper bwh = new BauwerkHelper(inventoryManager, dutBauwerk, lstBauwerke, m_system, m_bExporBelKat);
                
                    bwh.CreateBauwerk(eed);
                
                    // Aussengebiete
                    AgHelper ah = new AgHelper(inventoryManager, bwh);
                    ah.Create();
                }
                catch(Exception ex)
                {
                    Evdania.IO.Logger.Log.Message(ex);
                    ++ErrorCount;
                }
            }

            // Erstellung der Verknüpfungen
            VerknuepfungsHelper vHelper = new VerknuepfungsHelper(inventoryManager, lstBauwerke);
            vHelper.Create();
        }
        #endregion
    }
}
