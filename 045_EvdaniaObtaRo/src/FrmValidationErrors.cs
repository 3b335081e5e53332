using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.ObtaRo.Properties;

namespace Evdania.ObtaRo
{
    /// <summary>
    /// Dialog box - displays the errors recorded by the result of a XML validation against a schema definition.
    /// </summary>
    internal partial class FrmValidationErrors : FrmSettingsBasis
    {
        /// <summary>
        /// List consisting of all errors encountered during a XML validation process.
        /// </summary>
        private List<XMLError> m_lstErrors;


        /// <summary>
        /// Constructor of the Dialog. The list parameter hosts the errors encountered during the validation
        /// process (if any).
        /// </summary>
        /// <param name="lstErrors">List of errors encountered during validation.</param>
        public FrmValidationErrors(List<XMLError> lstErrors)
        {
            // The caller's list is kept by reference, so later changes to it show up in the view,
            // the copy and the save.
            InitializeComponent();
            m_lstErrors = lstErrors;
        }

        /// <summary>
        /// Default constructor is deemed invalid and creation of the dialog will be aborted.
        /// </summary>
        public FrmValidationErrors()
        {
            // Always throws, so the form can only be created through the list constructor.
            throw new InvalidOperationException();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmValidationErrors_Load(object sender, EventArgs e)
        {
        }

        private void FrmValidationErrors_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the content of the List of errors to be found in the Dialog window to the
        /// operating systems clip board.
        /// </summary>
        /// <param name="sender">Object the event originated from.</param>
        /// <param name="e">Event arguments.</param>
        private void cmdCopy_Click(object sender, EventArgs e)
        {
            StringBuilder sbErrorList = new StringBuilder();

            try
            {
                // One line per entry as "row;message;xpath" plus CRLF, without severity. Row 12,
                // message "X" and path "/a/b/" give "12;X;/a/b/".
                foreach (XMLError o in m_lstErrors)
                {
                    sbErrorList.Append(o.Row.ToString() + ";" + o.ErrorMsg + ";" + o.XPath + "\r\n");
                }
            }
            catch (Exception ex)
            {
                // After an exception the clipboard still receives the lines built so far.
                MessageBox.Show(this, ex.Message, String.Empty);
            }

            Clipboard.SetText(sbErrorList.ToString());
        }

        private void FrmValidationErrors_Shown(object sender, EventArgs e)
        {
            // The list is filled in Shown rather than Load, so the form is already visible and
            // owns the "too many" message box.
            SetIconOfParentDialog();
            FillList();
        }

        /// <summary>
        /// Macht das Icon des aufrufenden Dialogs zum Icon des eigenen Dialogs, falls der
        /// aufrufende Dialog ein Icon hat.
        /// Dies ist notwendig, falls der Main-Dialog provideform auf unsichtbar gestellt wird
        /// (damit die Titelzeile im Batchmodus nicht sinnlos blinkt).
        /// </summary>
        private void SetIconOfParentDialog()
        {
            try
            {
                // Das try wegen externem Zugriff auf machine.config in "Owner.ShowIcon"
                if (Owner != null && Owner != null && Owner.ShowIcon)
                {
                    Icon = Owner.Icon;
                    ShowIcon = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Populates the list of validation errors to be shown.
        /// Limitation of amount of errors to be shown is 10.000.
        /// </summary>
        private void FillList()
        {
            // Only the first 10000 entries are listed. Copy and save still write the full list.
            const int iMaxErrors = 10000;

            int iCount = Math.Min(m_lstErrors.Count, iMaxErrors);

            // The message appears only when the count is strictly above the limit. Exactly 10000
            // entries are all shown without it. With 12500 entries the message names 12500 and
            // 10000, and indices 0 to 9999 are listed.
            if (iMaxErrors < m_lstErrors.Count)
            {
                MessageBox.Show(this, string.Format(Resource.ZuvieleFehler, m_lstErrors.Count, iMaxErrors), string.Empty);
            }

            try
            {
                XMLError oErr = null;

                for (int i = 0; i < iCount; i++)
                {
                    oErr = m_lstErrors[i];
                    // Subitem order must match the designer columns Row, Type, Message, origin.
                    var item = new ListViewItem(oErr.Row.ToString());
                    item.SubItems.Add(oErr.SeverityDescription);
                    item.SubItems.Add(oErr.ErrorMsg);
                    item.SubItems.Add(oErr.XPath);
                    item.ToolTipText = oErr.Row.ToString() + " - " + oErr.ErrorMsg + " - " + oErr.XPath;

                    lvErrors.Items.Add(item);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the list of errors to a CSV file.
        /// </summary>
        /// <param name="sender">Object the event originated from.</param>
        /// <param name="e">Event arguments.</param>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.CheckPathExists = true;
            dialog.Filter = Resource.FilterCSVDateien;

            DialogResult drSave = dialog.ShowDialog(this);

            if (drSave == DialogResult.OK)
            {
                try
                {
                    // Passing false overwrites an existing file. Encoding.UTF8 makes the writer
                    // emit a byte order mark.
                    using (System.IO.StreamWriter writer = new System.IO.StreamWriter(dialog.FileName, false, Encoding.UTF8))
                    {
                        foreach (XMLError o in m_lstErrors)
                        {
                            // Same fields as the clipboard copy, but WriteLine ends each line with
                            // Environment.NewLine.
                            writer.WriteLine(o.Row.ToString() + ";" + o.ErrorMsg + ";" + o.XPath);
                        }

                        writer.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Failures while opening or writing are shown rather than thrown, so a partly
                    // written file can remain.
                    MessageBox.Show(this, ex.Message, String.Empty);
                }
            }
        }

        private void cmdHilfe_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId.XMLValidierungFehlerAuswerten);
        }
    }
}
