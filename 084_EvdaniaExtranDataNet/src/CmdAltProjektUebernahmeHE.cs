/*
 * Converts a user-chosen HE6 .mdb file into an .idbf file beside it by running an external
 * importer program. DoMdbImport asks for the source file, derives the destination path, asks
 * before replacing an existing destination and deletes it, then calls DoImport with a wait cursor
 * shown. DoImport starts the importer with source and destination arguments and waits for it to
 * finish. The result is true only when the importer exits with code 0, and the destination path
 * stays readable through IdbfFile.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Evdania.Gui.Controls;


namespace Evdania.Extran.Data.Net
{
    public class CmdAltProjektUebernahmeHE
    {
        /// <summary>
        /// Set as soon as a source file is chosen, so it keeps the derived path even when the run
        /// then returns false.
        /// </summary>
        private string m_idbfFilePath;
        public string IdbfFile
        {
            get { return m_idbfFilePath; }
        }

        public CmdAltProjektUebernahmeHE()
        {
        }
        
        public bool DoMdbImport(Form frmParent)
        {
            try
            {
                // Let the user select an mdb file
                OpenFileDialog fdlg = new OpenFileDialog();
               
                fdlg.Filter = "HE6 MDB (*.mdb)|*.mdb";
                fdlg.Multiselect = false;
                bool validResult = fdlg.ShowDialog() == DialogResult.OK;
                if (!validResult)
                    return false;

                string mdbFilePath = fdlg.FileName;

                // Check if destination file exists!
                m_idbfFilePath = Path.ChangeExtension(mdbFilePath, "idbf");
                if (File.Exists(m_idbfFilePath))
                {

                    DialogResult result = MessageBox.Show(
                        string.Format(Evdania.Extran.Data.Net.Properties.Resources.WarnungDateiExistiertUeberschreiben, m_idbfFilePath),
                        String.Empty, MessageBoxButtons.YesNo);


                    if (result == DialogResult.No)
                        return false;

                    // Removing the old file means the importer starts without an existing
                    // destination; if the delete throws, the run stops with false.
                    try
                    {
                        m_idbfFilePath = Path.ChangeExtension(mdbFilePath, "idbf");
                        File.Delete(m_idbfFilePath);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return false;
                    }
                }

                if (frmParent != null)
                    frmParent.Cursor = Cursors.WaitCursor;
                    
                // Import the data from the mdb database file
                if (!DoImport(mdbFilePath))
                    return false;

               
            }
            catch (Exception ex)
            {
                // The cursor is reset here as well as in finally, so it is already normal while
                // the error box is showing.
                if (frmParent != null)
                    frmParent.Cursor = Cursors.Default;
                
                MessageBox.Show(ex.Message, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (frmParent != null)
                    frmParent.Cursor = Cursors.Default;
            }
            return true;
        }



        private bool DoImport(string strMdbFilePath)
        {
           
            // The importer is expected in an ImportMdb folder below the startup path; if it is
            // missing, Process.Start throws and DoMdbImport shows the error.
            string importExportPath = (System.IO.Path.Combine((HelperClassGeneral.StartupPath), 
                                                         "ImportMdb", 
                                                         "Extran.ImportMdb.exe"));

            
            Process p = new Process();
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.FileName = importExportPath ;

            //Setze die Kommandozeile zusammen
            System.Text.StringBuilder argstr = new System.Text.StringBuilder();
            // Each source and dest token is quoted as a whole so paths with spaces stay one
            // argument; option is always 0.
            argstr.AppendFormat("\"-source:{0}\" ", strMdbFilePath);
            argstr.AppendFormat("\"-dest:{0}\" ", m_idbfFilePath);
            argstr.AppendFormat("-option:{0} ", 0);
            p.StartInfo.Arguments = argstr.ToString();

            p.Start();
            // Blocks the UI thread until the importer ends, which is why the caller shows the wait
            // cursor.
            p.WaitForExit();

            // Any nonzero exit code makes DoMdbImport return false without showing a message.
            return p.ExitCode == 0;
        }

    }


    
}
