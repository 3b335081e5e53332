/*
 * Collects the inputs for a new model calculation job and hands them to CreateNewJob. The user
 * first picks a model database file, which opens a Modelldatenbank and resets the type combo.
 * Choosing a type loads that type's parameter sets from the database and enables the
 * control-parameter file inputs only for the control types. Picking a parameter set enables OK. OK
 * checks the inputs, caps the priority at 5 for non-admins and calls CreateNewJob.Create, keeping
 * the form open if a message comes back. The open database is held in a field and closed when
 * another file is picked or on Cancel.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.VerteiltesRechnen.Core;
using log4net;

#endregion

namespace Evdania.VerteiltesRechnen.Client
{
    /// <summary>
    ///     Auftrag anlegen für Modellberechnung
    /// </summary>
    public class FrmNewJob : Evdania.Gui.Controls.FrmBasis
    {
        #region Private Fields

        private static readonly ILog log =
            LogManager.GetLogger("VRClient");

        /// <summary>
        ///     Typ des Parametersatz
        /// </summary>
        private EParameterTyp typ;

        /// <summary>
        ///     Modelldatenbank
        /// </summary>
        private Modelldatenbank db;


        /// <summary>
        /// Matches the default value of numPriority; it is overwritten from the control each time
        /// OK is pressed.
        /// </summary>
        private short priority = 5;

        private IContainer components;
        private Button btnCancel;
        private Button btnOk;
        private Label label1;
        private TextBox txtIdbf;
        private Button btnIdbf;
        private OpenFileDialog openFileDialog1;
        private ComboBox cbParametersatz;
        private Label label2;
        private Label label3;
        private ComboBox cbTyp;
        private Label lblControlPar;
        private TextBox txtControlPar;
        private Button btnControlPar;
        private OpenFileDialog openFileDialog2;
        private NumericUpDown numPriority;
        private Label label4;
        #endregion

        #region Public Constructors

        public FrmNewJob()
        {
            InitializeComponent();

            // Set after InitializeComponent so it replaces any filter applied from the resources.
            openFileDialog1.Filter = EvdaniaInfo.ModelDatabaseFilter;
        }


        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (db != null)
                db.Close();

            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cbParametersatz.Text))
            {
                MessageBox.Show(Properties.Resources.msgKeinParametersatz);
                return;
            }

            // The control-parameter file is required only while its text box is enabled, which
            // happens only for the control types.
            if (txtControlPar.Enabled && string.IsNullOrEmpty(txtControlPar.Text))
            {
                MessageBox.Show(Properties.Resources.msgKeinControlPar);
                return;
            }

            Cursor = Cursors.WaitCursor;

            //einen Auftrag anlegen
            CreateNewJob newJob = new CreateNewJob();

            Guid id;

            // A failing admin check is treated as non-admin, so the priority cap below applies.
            bool isAdmin = false;

            try
            {
                isAdmin = JobAdmin.Instance.IsAdmin(Environment.UserName);
            }
            catch (Exception)
            {
                //keine Fehlermeldung
            }

            priority = (short)numPriority.Value;

            // numPriority allows 0 to 10. A non-admin who picks 8 submits 5, while an admin keeps
            // 8.
            if (!isAdmin && priority > 5)
                priority = 5;

            // An empty or null message means the job was created; any other text is shown and the
            // form stays open for correction.
            string msg = newJob.Create(typ, db, txtIdbf.Text, cbParametersatz.Text, txtControlPar.Text, priority, out id);

            Cursor = Cursors.Default;

            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(msg);
                return;
            }

            Close();
        }

        private void cbTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each type change first disables the control-parameter inputs and OK. A parameter set
            // has to be picked again before OK comes back.
            cbParametersatz.Enabled = true;

            List<string> daten = null;

            //Kontroll-Parameter
            txtControlPar.Enabled = false;
            btnControlPar.Enabled = false;

            btnOk.Enabled = false;

            // Index 0 is the entry without a type: it disables the parameter-set list and leaves
            // typ unchanged. Indexes 3, 4 and 6 are the control variants that also need a
            // control-parameter file.
            switch (cbTyp.SelectedIndex)
            {
                case 0:
                    cbParametersatz.Enabled = false;
                    break;

                case 1:
                    typ = EParameterTyp.Extran;
                    break;

                case 2:
                    typ = EParameterTyp.Langzeit;
                    break;

                case 3:
                    typ = EParameterTyp.ControlExtran;
                    txtControlPar.Enabled = true;
                    btnControlPar.Enabled = true;
                    break;

                case 4:
                    typ = EParameterTyp.ControlLangzeit;
                    txtControlPar.Enabled = true;
                    btnControlPar.Enabled = true;
                    break;

                case 5:
                    typ = EParameterTyp.OtterKoeniger;
                    break;

                case 6:
                    typ = EParameterTyp.ControlOtterKoeniger;
                    txtControlPar.Enabled = true;
                    btnControlPar.Enabled = true;
                    break;
            }

            // Cleared before reloading so sets of the previous type cannot be chosen.
            cbParametersatz.Items.Clear();

            if (cbTyp.SelectedIndex != 0)
            {
                try
                {
                    // Any read error disables the parameter-set list, so OK cannot be enabled for
                    // this type.
                    daten = db.GetParametersaetze(typ);
                    cbParametersatz.Items.AddRange(daten.ToArray());
                }
                catch (Exception ex)
                {
                    log.Warn("Modelldatenbank lesen: " + ex.Message);
                    MessageBox.Show(ex.Message, Properties.Resources.msgModelldatenbankLesen);

                    cbParametersatz.Enabled = false;
                }
            }
        }

        private void btnIdbf_Click(object sender, EventArgs e)
        {
            // The dialog opens at the currently chosen path.
            openFileDialog1.FileName = txtIdbf.Text;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtIdbf.Text = openFileDialog1.FileName;

                // Index 0 does not read from the database, so the type can be reset before the new
                // database is opened.
                cbTyp.SelectedIndex=0;
                cbTyp.Enabled = true;

                //Modelldatenbank
                if (db!=null)
                {
                    // Nulled after closing so that, if opening the new file throws, db is null
                    // rather than the old closed instance.
                    db.Close();
                    db = null;
                }

                try
                {
                    db = new Modelldatenbank(txtIdbf.Text);

                    // A file that opens but is not a model database stays assigned to db, but the
                    // type combo and OK are disabled.
                    if (!db.IsModelDatabase())
                    {
                        MessageBox.Show(Properties.Resources.errorNoModelDatabase);
                        cbTyp.Enabled = false;
                        btnOk.Enabled = false;
                    }
                }
                catch (Exception ex)
                {
                    log.Warn("Modelldatenbank lesen: " + ex.Message);
                    MessageBox.Show(ex.Message, Properties.Resources.msgModelldatenbankLesen);

                    cbTyp.Enabled = false;
                    btnOk.Enabled = false;
                }
            }
        }

        private void btnControlPar_Click(object sender, EventArgs e)
        {
            openFileDialog2.FileName = txtControlPar.Text;

            if (openFileDialog2.ShowDialog() == DialogResult.OK)
            {
                txtControlPar.Text = openFileDialog2.FileName;
            }
        }

        private void cbParametersatz_SelectedIndexChanged(object sender, EventArgs e)
        {
            // OK needs an enabled list with a chosen set; a list disabled after a read error keeps
            // OK off.
            btnOk.Enabled = cbParametersatz.Enabled && !string.IsNullOrEmpty(cbParametersatz.Text);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmNewJob));
            btnCancel = new Button();
            btnOk = new Button();
            label1 = new Label();
            txtIdbf = new TextBox();
            btnIdbf = new Button();
            openFileDialog1 = new OpenFileDialog();
            cbParametersatz = new ComboBox();
            label2 = new Label();
            label3 = new Label();
            cbTyp = new ComboBox();
            lblControlPar = new Label();
            txtControlPar = new TextBox();
            btnControlPar = new Button();
            openFileDialog2 = new OpenFileDialog();
            numPriority = new NumericUpDown();
            label4 = new Label();
            ((ISupportInitialize)numPriority).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.CausesValidation = false;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.Name = "btnOk";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // txtIdbf
            // 
            resources.ApplyResources(txtIdbf, "txtIdbf");
            txtIdbf.Name = "txtIdbf";
            txtIdbf.ReadOnly = true;
            txtIdbf.TabStop = false;
            // 
            // btnIdbf
            // 
            resources.ApplyResources(btnIdbf, "btnIdbf");
            btnIdbf.Name = "btnIdbf";
            btnIdbf.UseVisualStyleBackColor = true;
            btnIdbf.Click += btnIdbf_Click;
            // 
            // openFileDialog1
            // 
            openFileDialog1.FileName = "Modelldatenbank";
            resources.ApplyResources(openFileDialog1, "openFileDialog1");
            // 
            // cbParametersatz
            // 
            resources.ApplyResources(cbParametersatz, "cbParametersatz");
            cbParametersatz.DropDownStyle = ComboBoxStyle.DropDownList;
            cbParametersatz.FormattingEnabled = true;
            cbParametersatz.Name = "cbParametersatz";
            cbParametersatz.SelectedIndexChanged += cbParametersatz_SelectedIndexChanged;
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // cbTyp
            // 
            resources.ApplyResources(cbTyp, "cbTyp");
            cbTyp.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTyp.FormattingEnabled = true;
            cbTyp.Items.AddRange(new object[]
            {
                resources.GetString("cbTyp.Items"),
                resources.GetString("cbTyp.Items1"),
                resources.GetString("cbTyp.Items2"),
                resources.GetString("cbTyp.Items3"),
                resources.GetString("cbTyp.Items4"),
                resources.GetString("cbTyp.Items5"),
                resources.GetString("cbTyp.Items6")
            });
            cbTyp.Name = "cbTyp";
            cbTyp.SelectedIndexChanged += cbTyp_SelectedIndexChanged;
            // 
            // lblControlPar
            // 
            resources.ApplyResources(lblControlPar, "lblControlPar");
            lblControlPar.Name = "lblControlPar";
            // 
            // txtControlPar
            // 
            resources.ApplyResources(txtControlPar, "txtControlPar");
            txtControlPar.Name = "txtControlPar";
            txtControlPar.ReadOnly = true;
            txtControlPar.TabStop = false;
            // 
            // btnControlPar
            // 
            resources.ApplyResources(btnControlPar, "btnControlPar");
            btnControlPar.CausesValidation = false;
            btnControlPar.Name = "btnControlPar";
            btnControlPar.UseVisualStyleBackColor = true;
            btnControlPar.Click += btnControlPar_Click;
            // 
            // openFileDialog2
            // 
            resources.ApplyResources(openFileDialog2, "openFileDialog2");
            // 
            // numPriority
            // 
            resources.ApplyResources(numPriority, "numPriority");
            numPriority.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            numPriority.Name = "numPriority";
            numPriority.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // FrmNewJob
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(label4);
            Controls.Add(numPriority);
            Controls.Add(btnControlPar);
            Controls.Add(txtControlPar);
            Controls.Add(lblControlPar);
            Controls.Add(cbTyp);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(cbParametersatz);
            Controls.Add(btnIdbf);
            Controls.Add(txtIdbf);
            Controls.Add(label1);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmNewJob";
            ShowIcon = false;
            ShowInTaskbar = false;
            ((ISupportInitialize)numPriority).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
