/*
 * Shows the progress and status of a simulation run in a fixed dialog: read-only text boxes, a
 * progress bar, an option checkbox and two buttons that hand control back to the owning FrmFront.
 * Most setters can be called from a worker thread. Each checks InvokeRequired and, if needed, runs
 * a small invoker method through Control.Invoke with one of the private delegates, so controls are
 * changed only on their UI thread. SetStatus records the last report and an abort flag. That flag
 * blocks EnableErgebnisButton from enabling the results button unless forced, and the mouse-move
 * handler uses the stored report to highlight the messages button. Clear resets the displayed
 * values and the abort flag for the next run.
 */
using System;
using System.ComponentModel;
using System.Threading; 
using System.Windows.Forms;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Gui.Controls;
using Evdania.IO;

namespace Evdania.Front
{        
    /// <summary>
    /// Created with its FrmFront owner, which opens the message and result views when the two
    /// buttons are clicked.
    /// </summary>
    public class FrmUebersicht : FrmBasis
    {
        /// <summary>
        /// Gets the progress bar (Fortschritt).
        /// </summary>
        public ProgressBar Fortschritt
        {
            // Hands out the bar itself, so changes made through it skip the thread marshalling
            // that SetProgress does.
            get { return pbFortschritt; }
        }

        /// <summary>
        /// Gets or sets the project title.
        /// </summary>
        public string Projektbezeichnung
        {
            get { return this.txtProjektbezeichnung.Text; }
            // The setter goes through SetTextBoxText, so it can be used from a worker thread. The
            // getter reads Text directly on the calling thread.
            set { SetTextBoxText(this.txtProjektbezeichnung, value); }
        }

        /// <summary>
        /// Gets or sets the name of the parameter set.
        /// </summary>
        public string NameParametersatz
        {
            get { return this.txtNameParametersatz.Text; }
            set { SetTextBoxText(this.txtNameParametersatz, value); }
        }

        /// <summary>
        /// Gets or sets the output database.
        /// </summary>
        public string Ausgabedatenbank
        {
            get { return this.txtAusgabedatenbank.Text; }
            set { SetTextBoxText(this.txtAusgabedatenbank, value); }
        }

        /// <summary>
        /// Gets or set the output database path for export of the results.
        /// </summary>
        public string AusgabedatenbankPfad
        {
            // A plain stored value with no control behind it. Clear does not reset it.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the <see cref="DateTime"/> of the simulation stat.
        /// </summary>
        public string Anfang
        {
            // The value is shown and returned as text only; nothing here parses it as a DateTime.
            get { return this.txtAnfang.Text; }
            set { SetTextBoxText(this.txtAnfang, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DateTime"/> of the simulation end.
        /// </summary>
        public string Ende
        {
            get { return this.txtEnde.Text; }
            set { SetTextBoxText(this.txtEnde, value); }
        }

        /// <summary>
        /// Gets or sets the time step of the simulation.
        /// </summary>
        public string Zeitschritt
        {
            get { return this.txtZeitschritt.Text; }
            set { SetTextBoxText(this.txtZeitschritt, value); }
        }

        /// <summary>
        /// Gets or sets the number of different <see cref="ReportEventArgs"/> occurred during the simulation.
        /// </summary>
        public string AnzMeldungen
        {
            get { return this.txtAnzMeldungen.Text; }
            set { SetTextBoxText(this.txtAnzMeldungen, value); }
        }

        /// <summary>
        /// Gets the expected remaining time to finish the simulation run.
        /// </summary>
        public string RemainingTime
        {
            // Read-only here; SetRemainingTime writes this box.
            get { return this.txtVerbleibend.Text; }
        }

        /// <summary>
        /// Gets the elapsed simulation time.
        /// </summary>
        public string ElapsedTime
        {
            // Written through SetElapsedTime.
            get { return this.txtVerstrichen.Text; }
        }
        
        /// <summary>
        /// Gets the Simulationsprogramm
        /// </summary>
        public string SimProgramm
        {
            get { return this.txtSimProgramm.Text; }
        }

        /// <summary>
        /// Gets the simulations messages.
        /// </summary>
        public string Messages
        {
            get { return this.txtMessages.Text; }
        }

        /// <summary>
        /// Gets the state of the restore window option.
        /// </summary>
        public bool RestoreWindowOnSimEnde
        {
            // Reflects the checkbox state at the moment it is read; nothing in this form acts on
            // it.
            get { return this.chkReaktivierenSimEnde.Checked; }
        }

        #region Methoden
        /// <summary>
        /// Owner form that receives the ShowMeldungen and ShowErgebnisse calls from the button
        /// handlers.
        /// </summary>
        private FrmFront m_frmParent = null;
        /// <summary>
        /// Last report passed to SetStatus. While it is non-null and marks an abort, mouse moves
        /// turn the messages button yellow. Clicking that button sets it back to null.
        /// </summary>
        private ReportEventArgs m_ReportEventArg = null;
        /// <summary>
        /// Set by SetStatus when a report has Abort status or an Invoke was aborted. While true,
        /// EnableErgebnisButton(true) has no effect unless forced. Only Clear resets it.
        /// </summary>
        private bool stateAbort = false;

        /// <summary>
        ///     Constructor of class <see cref="FrmUebersicht" />.
        /// </summary>
        /// <param name="frmParent"><see cref="FrmFront" /> object to assign to <see cref="FrmUebersicht" />.</param>
        internal FrmUebersicht(FrmFront frmParent)
        {
            // The controls must exist before m_frmParent is set or any setter runs, because every
            // setter dereferences a control field.
            InitializeComponent();
            m_frmParent = frmParent;
        }

        /// <summary>
        ///     Clears all members of the <see cref="FrmUebersicht" />.
        /// </summary>
        public void Clear()
        {
            // Same as Clear(false), so the message log is emptied as well.
            Clear(false);
        }

        /// <summary>
        ///     Clears all members of the <see cref="FrmUebersicht" />.
        /// </summary>
        /// <param name="bKeepMsgs"><b>true</b> if messages should be kept. Otherwise <b>false</b>.</param>
        public void Clear(bool bKeepMsgs)
        {
            // Every reset uses SetTextBoxText, so Clear can be called from any thread. The
            // message-count box and AusgabedatenbankPfad keep their values.
            SetTextBoxText(this.txtAnfang, string.Empty);
            SetTextBoxText(this.txtAusgabedatenbank, string.Empty);
            SetTextBoxText(this.txtEnde, string.Empty);

            // Pass true to keep the message log across runs while the other fields are reset.
            if (!bKeepMsgs)
            {
                SetTextBoxText(this.txtMessages, string.Empty);
            }

            SetTextBoxText(this.txtNameParametersatz, string.Empty);
            SetTextBoxText(this.txtStatus, string.Empty);
            SetTextBoxText(this.txtVerbleibend, string.Empty);
            SetTextBoxText(this.txtProjektbezeichnung, string.Empty);
            SetTextBoxText(this.txtVerstrichen, string.Empty);
            SetTextBoxText(this.txtZeitschritt, string.Empty);
            SetTextBoxText(this.txtSimProgramm, string.Empty);
            SetTextBoxText(this.txtBeschreibung, string.Empty);
            // Goes through the clamping "Value" branch, so with Minimum 5 the bar lands on 5
            // rather than 0.
            SetProgress("Value", 0);
            // Lets a following EnableErgebnisButton(true) enable the results button again.
            stateAbort = false;
        }

        /// <summary>
        /// Reports whether the results button is currently enabled; enabling and disabling go
        /// through EnableErgebnisButton.
        /// </summary>
        public bool ResultButtonEnabled
        {
            get { return cmdShowResults.Enabled; }
            set { return; }

        }
        #region

        /// <summary>
        /// Disabling always goes through. Enabling while stateAbort is true needs force: (true,
        /// aborted, false) leaves the button as it is, and (true, aborted, true) enables it.
        /// </summary>
        public void EnableErgebnisButton(bool bEnable, bool force = false)
        {
            if (bEnable && stateAbort)
            {
                if (force)
                    EnableButton(this.cmdShowResults, bEnable);
            }
            else
                EnableButton(this.cmdShowResults, bEnable);
        }

        /// <summary>
        ///     Sets the enabled state of the 'Mesages' window button.
        /// </summary>
        /// <param name="bEnable"><b>true</b> for enabled. Otherwise disabled.</param>
        public void EnableMeldungenButton(bool bEnable)
        {
            // Marshals through EnableButton like the results button does.
            EnableButton(this.cmdShowMedlungen, bEnable);
        }

        private void EnableButton(Button cmd, bool bEnable)
        {
            // Buttons can only be changed on the thread that created them, so calls from other
            // threads are redirected there.
            if (cmd.InvokeRequired)
            {
                EnableButtonDelegate d = new(EnableButtonInvoker);
                // Invoke is synchronous: the calling thread waits until the UI thread has applied
                // the new state.
                cmd.Invoke(d, cmd, bEnable);
            }
            else
            {
                EnableButtonInvoker(cmd, bEnable);
            }
        }

        private void EnableButtonInvoker(Button cmd, bool bEnable)
        {
            cmd.Enabled = bEnable;
        }

        /// <summary>
        ///     Sets the text of the given <see cref="TextBox" />.
        /// </summary>
        /// <param name="tb">Given textbox.</param>
        /// <param name="strText">Text to display.</param>
        private void SetTextBoxText(TextBox tb, string strText)
        {
            // Shared entry point for the property setters and Clear. It replaces the whole text,
            // marshalled to the box's UI thread when needed.
            if (tb.InvokeRequired)
            {
                UpdateTextboxDelegate d = new(UpdateTextBox);
                tb.Invoke(d, tb, strText);
            }
            else
            {
                UpdateTextBox(tb, strText);
            }
        }

        /// <summary>
        ///     Sets the progress by the given property name and desired value.
        /// </summary>
        /// <param name="strProperty">Name of the progress bar property to set.</param>
        /// <param name="iValue">Value to assign.</param>
        public void SetProgress(string strProperty, int iValue)
        {
            // The property is chosen by name. Names other than Maximum, Minimum, Step, Value and
            // PerformStep fall through the switch and change nothing.
            if (pbFortschritt.InvokeRequired)
            {
                UpdateProgressDelegate d = new(UpdateProgressPropertyByDelegate);
                pbFortschritt.Invoke(d, pbFortschritt, strProperty, iValue);
            }
            else
            {
                UpdateProgressPropertyByDelegate(pbFortschritt, strProperty, iValue);
            }
        }

        /// <summary>
        ///     Sets a given text to the elapsed simulation time.
        /// </summary>
        /// <param name="strText">Elapsed time of simulation.</param>
        public void SetElapsedTime(string strText)
        {
            // Marshals through SetTextInvoker when called off the UI thread; otherwise it sets
            // Text directly.
            if (this.txtVerstrichen.InvokeRequired)
            {
                UpdateTextDelegate d = new(SetTextInvoker);
                this.txtVerstrichen.Invoke(d, this.txtVerstrichen, strText);
            }
            else
            {
                this.txtVerstrichen.Text = strText;
            }
        }

        /// <summary>
        ///     Sets a given text to the estimated remainig time.
        /// </summary>
        /// <param name="strText">Estimated remaining time of simulation.</param>
        public void SetRemainingTime(string strText)
        {
            // Updates that arrive after the form's controls are disposed are dropped instead of
            // touching a disposed control.
            if (this.txtVerbleibend.IsDisposed) return;

            if (this.txtVerbleibend.InvokeRequired)
            {
                UpdateTextDelegate d = new(SetTextInvoker);
                this.txtVerbleibend.Invoke(d, this.txtVerbleibend, strText);
            }
            else
            {
                this.txtVerbleibend.Text = strText;
            }
        }

        /// <summary>
        ///     Sets the status text.
        /// </summary>
        /// <param name="args">Report of the simulation.</param>
        /// <param name="strText">Status text to display.</param>
        public void SetStatus(ReportEventArgs args, string strText)
        {
            // Same disposed guard as the other status setters, so reports that arrive after
            // closing are ignored.
            if (this.txtStatus.IsDisposed) return;

            // The Invoke waits on the UI thread. If the calling thread is aborted during that
            // wait, the inner catch marks the run as aborted so the results button stays locked.
            try
            {
                if (this.txtStatus.InvokeRequired)
                {
                    UpdateTextDelegate d = new(SetTextInvoker);
                    try
                    {
                        this.txtStatus.Invoke(d, this.txtStatus, strText);
                    }
                    catch (ThreadAbortException)
                    {
                        stateAbort = true;
                    }
                }
                else
                {
                    this.txtStatus.Text = strText;
                }
            }
            catch (ThreadAbortException)
            {
            }
            // This runs whether or not the text update succeeded: an Abort status sets the flag,
            // but nothing here clears it.
            if (args.status == ReportState.Abort)
                stateAbort = true;
            // Stored for the mouse-move highlight check in FrmUebersicht_MouseMove.
            m_ReportEventArg = args;
        }

        /// <summary>
        /// Target of UpdateTextboxDelegate; replaces the text rather than appending.
        /// </summary>
        private void UpdateTextBox(TextBox tb, string strText)
        {
            tb.Text = strText;
        }

        /// <summary>
        /// Runs on the UI thread and keeps Value within range, because ProgressBar throws
        /// ArgumentOutOfRangeException for a Value outside Minimum..Maximum.
        /// </summary>
        private void UpdateProgressPropertyByDelegate(ProgressBar pb, string strProperty, int iValue)
        {
            switch (strProperty)
            {
                case "Maximum":
                    pb.Maximum = iValue;
                    break;
                case "Minimum":
                    pb.Minimum = iValue;
                    break;
                case "Step":
                    pb.Step = iValue;
                    break;
                case "Value":
                    // With Minimum 0 and Maximum 100, an input of 150 becomes 100 and -3 becomes
                    // 0. An input of 40 is kept.
                    if (iValue > pb.Maximum)
                        pb.Value = pb.Maximum;
                    else if (pb.Minimum > iValue)
                        pb.Value = pb.Minimum;
                    else
                        pb.Value = iValue;
                    break;
                case "PerformStep":
                {
                    // Steps only when the result stays within Maximum. For example, Value 95, Step
                    // 10 and Maximum 100 give 105, so Value is set to 100 instead.
                    if (pb.Value + pb.Step <= pb.Maximum)
                        pb.PerformStep();
                    else
                        pb.Value = pb.Maximum;
                    break;
                }
            }
        }

        /// <summary>
        ///     Gets the value of the progress bar.
        /// </summary>
        /// <returns>Progress value.</returns>
        public int GetProgressValue()
        {
            // Reads the bar directly without marshalling, unlike SetProgress.
            return pbFortschritt.Value;
        }

        /// <summary>
        ///     Gets the maximum value of the progress bar.
        /// </summary>
        /// <returns>Maximum progress value.</returns>
        public int GetProgressMaxValue()
        {
            // Also read without marshalling. Callers can compare it with GetProgressValue to judge
            // how far the run has got.
            return pbFortschritt.Maximum;
        }

        /// <summary>
        ///     Adds a message to the simulation message list.
        /// </summary>
        /// <param name="strText">Message to add.</param>
        public void AddMessageText(string strText)
        {
            // Appends without adding a separator, so callers must include their own line breaks.
            if (this.txtMessages.IsDisposed) return;

            if (this.txtMessages.InvokeRequired)
            {
                // Uses AppendTextByDelegate rather than SetTextInvoker, so the marshalled call
                // adds to the log instead of replacing it.
                UpdateTextDelegate d = new(AppendTextByDelegate);
                this.txtMessages.Invoke(d, this.txtMessages, strText);
            }
            else
            {
                this.txtMessages.AppendText(strText);
            }
        }

        /// <summary>
        ///     Appends a given text to a given textbox.
        /// </summary>
        /// <param name="tb">Given Textbox.</param>
        /// <param name="text">Text to add.</param>
        private void AppendTextByDelegate(TextBox tb, string text)
        {
            tb.AppendText(text);
        }

        /// <summary>
        /// Common UI-thread target for UpdateTextDelegate, used by the elapsed time, remaining
        /// time, status, program and description setters.
        /// </summary>
        private void SetTextInvoker(TextBox tb, string text)
        {
            tb.Text = text;
        }

        /// <summary>
        ///     Sets the name of the simulation program to the appendant textbox.
        /// </summary>
        /// <param name="strAnzahl">Name of the simulation program.</param>
        public void SetNameSimProgramm(string strAnzahl)
        {
            // Called from another thread, this marshals through Invoke; on the UI thread it writes
            // the box directly.
            if (this.txtSimProgramm.InvokeRequired)
            {
                UpdateTextDelegate d = new(SetTextInvoker);
                this.txtMessages.Invoke(d, this.txtSimProgramm, strAnzahl);
            }
            else
            {
                SetTextInvoker(this.txtSimProgramm, strAnzahl);
            }
        }

        /// <summary>
        ///     Sets the description to the appendant textbox.
        /// </summary>
        /// <param name="strAnzahl">Description to display.</param>
        public void SetBeschreibung(string strAnzahl)
        {
            // Ignores calls once the box is disposed, then marshals like the other text setters.
            if (this.txtBeschreibung.IsDisposed) return;

            if (this.txtBeschreibung.InvokeRequired)
            {
                UpdateTextDelegate d = new(SetTextInvoker);
                this.txtMessages.Invoke(d, this.txtBeschreibung, strAnzahl);
            }
            else
            {
                SetTextInvoker(this.txtBeschreibung, strAnzahl);
            }
        }

        /// <summary>
        /// Each delegate's signature matches its invoker method, so Invoke can pass the control and
        /// value as positional arguments.
        /// </summary>
        private delegate void EnableButtonDelegate(Button cmd, bool bEnable);

        private delegate void UpdateProgressDelegate(ProgressBar tb, string strProperty, int iValue);

        private delegate void UpdateTextboxDelegate(TextBox tb, string strText);

        private delegate void UpdateTextDelegate(TextBox tb, string text);

        /// <summary>
        ///     Invokes method to show messages of all simulation containers if messages Button 'Show detailed reports...' is
        ///     clicked.
        /// </summary>
        /// <param name="sender">Object that send the event.</param>
        /// <param name="e">Arguments of the sender.</param>
        private void cmdShowMedlungen_Click(object sender, EventArgs e)
        {
            // Opens the owner's message view and restores the normal button color. Clearing the
            // stored report keeps later mouse moves from highlighting the button again until
            // SetStatus stores a new one.
            m_frmParent.ShowMeldungen();
            this.cmdShowMedlungen.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
            m_ReportEventArg = null;
        }

        /// <summary>
        ///     Invokes method to show results of all simulation containers if Button 'Show models results' is clicked.
        /// </summary>
        /// <param name="sender">Object that send the event.</param>
        /// <param name="e">Arguments of the sender.</param>
        private void cmdShowResults_Click(object sender, EventArgs e)
        {
            // Opening results is left to the owner form; this form only passes the click on.
            m_frmParent.ShowErgebnisse();
        }

        /// <summary>
        /// The check runs on every mouse move over the form's own surface and needs no timer to
        /// turn on the highlight.
        /// </summary>
        private void FrmUebersicht_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_ReportEventArg != null)
            {
                // Either the report's abbruch flag or an Abort status turns on the highlight.
                if (m_ReportEventArg.abbruch || m_ReportEventArg.status == ReportState.Abort)
                {
                    this.cmdShowMedlungen.BackColor = System.Drawing.Color.Yellow;
                }
            }
        }

        #endregion

        #endregion

        #region UI-Elemente

        /// <summary>
        /// Owns toolTip1, so disposing the container in Dispose also releases the tooltip.
        /// </summary>
        private IContainer components;
        private TextBox txtMessages;
        private ProgressBar pbFortschritt;

        private TextBox txtProjektbezeichnung;
        private Label lblProjektbezeichnung;
        private Label lblNameParametersatz;
        private TextBox txtNameParametersatz;
        private Label lblAusgabedatenbank;
        private TextBox txtAusgabedatenbank;

        private Label lblAnfang;
        private Label lblEnde;
        private TextBox txtAnfang;
        private TextBox txtEnde;
        private Label label1;
        private TextBox txtZeitschritt;

        private Label lblStatus;
        private TextBox txtStatus;
        private TextBox txtVerstrichen;
        private Label lblVerstrichen;
        private Label lblVerbleibend;
        private TextBox txtVerbleibend;

        private TextBox txtSimProgramm;
        private Label lblSimProgramm;
        private TextBox txtBeschreibung;
        private Label lblBeschreibung;
        private Label lblAnzMeldungen;
        private TextBox txtAnzMeldungen;
        private Button cmdShowResults;
        private Button cmdShowMedlungen;
        private CheckBox chkReaktivierenSimEnde;
        private ToolTip toolTip1;

        protected override void Dispose(bool disposing)
        {
            // Releases the components container before the base form disposes its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and applies their layout and texts from the form's resources. Every
        /// text box is read-only. It wires the two button Click handlers and the form's MouseMove
        /// handler, and makes the form a fixed dialog with no control box, icon or taskbar entry.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUebersicht));
            this.txtMessages = new System.Windows.Forms.TextBox();
            this.pbFortschritt = new System.Windows.Forms.ProgressBar();
            this.txtProjektbezeichnung = new System.Windows.Forms.TextBox();
            this.lblProjektbezeichnung = new System.Windows.Forms.Label();
            this.lblNameParametersatz = new System.Windows.Forms.Label();
            this.txtNameParametersatz = new System.Windows.Forms.TextBox();
            this.lblAusgabedatenbank = new System.Windows.Forms.Label();
            this.txtAusgabedatenbank = new System.Windows.Forms.TextBox();
            this.lblAnfang = new System.Windows.Forms.Label();
            this.lblEnde = new System.Windows.Forms.Label();
            this.txtAnfang = new System.Windows.Forms.TextBox();
            this.txtEnde = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtZeitschritt = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.txtVerstrichen = new System.Windows.Forms.TextBox();
            this.lblVerstrichen = new System.Windows.Forms.Label();
            this.lblVerbleibend = new System.Windows.Forms.Label();
            this.txtVerbleibend = new System.Windows.Forms.TextBox();
            this.txtSimProgramm = new System.Windows.Forms.TextBox();
            this.lblSimProgramm = new System.Windows.Forms.Label();
            this.txtBeschreibung = new System.Windows.Forms.TextBox();
            this.lblBeschreibung = new System.Windows.Forms.Label();
            this.lblAnzMeldungen = new System.Windows.Forms.Label();
            this.txtAnzMeldungen = new System.Windows.Forms.TextBox();
            this.cmdShowResults = new System.Windows.Forms.Button();
            this.cmdShowMedlungen = new System.Windows.Forms.Button();
            this.chkReaktivierenSimEnde = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // txtMessages
            // 
            resources.ApplyResources(this.txtMessages, "txtMessages");
            this.txtMessages.Name = "txtMessages";
            this.txtMessages.ReadOnly = true;
            // 
            // pbFortschritt
            // 
            resources.ApplyResources(this.pbFortschritt, "pbFortschritt");
            this.pbFortschritt.Name = "pbFortschritt";
            // 
            // txtProjektbezeichnung
            // 
            this.txtProjektbezeichnung.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtProjektbezeichnung, "txtProjektbezeichnung");
            this.txtProjektbezeichnung.Name = "txtProjektbezeichnung";
            this.txtProjektbezeichnung.ReadOnly = true;
            // 
            // lblProjektbezeichnung
            // 
            resources.ApplyResources(this.lblProjektbezeichnung, "lblProjektbezeichnung");
            this.lblProjektbezeichnung.Name = "lblProjektbezeichnung";
            // 
            // lblNameParametersatz
            // 
            resources.ApplyResources(this.lblNameParametersatz, "lblNameParametersatz");
            this.lblNameParametersatz.Name = "lblNameParametersatz";
            // 
            // txtNameParametersatz
            // 
            this.txtNameParametersatz.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtNameParametersatz, "txtNameParametersatz");
            this.txtNameParametersatz.Name = "txtNameParametersatz";
            this.txtNameParametersatz.ReadOnly = true;
            // 
            // lblAusgabedatenbank
            // 
            resources.ApplyResources(this.lblAusgabedatenbank, "lblAusgabedatenbank");
            this.lblAusgabedatenbank.Name = "lblAusgabedatenbank";
            // 
            // txtAusgabedatenbank
            // 
            this.txtAusgabedatenbank.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtAusgabedatenbank, "txtAusgabedatenbank");
            this.txtAusgabedatenbank.Name = "txtAusgabedatenbank";
            this.txtAusgabedatenbank.ReadOnly = true;
            // 
            // lblAnfang
            // 
            resources.ApplyResources(this.lblAnfang, "lblAnfang");
            this.lblAnfang.Name = "lblAnfang";
            // 
            // lblEnde
            // 
            resources.ApplyResources(this.lblEnde, "lblEnde");
            this.lblEnde.Name = "lblEnde";
            // 
            // txtAnfang
            // 
            this.txtAnfang.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtAnfang, "txtAnfang");
            this.txtAnfang.Name = "txtAnfang";
            this.txtAnfang.ReadOnly = true;
            // 
            // txtEnde
            // 
            this.txtEnde.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtEnde, "txtEnde");
            this.txtEnde.Name = "txtEnde";
            this.txtEnde.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtZeitschritt
            // 
            this.txtZeitschritt.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtZeitschritt, "txtZeitschritt");
            this.txtZeitschritt.Name = "txtZeitschritt";
            this.txtZeitschritt.ReadOnly = true;
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // txtStatus
            // 
            this.txtStatus.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtStatus, "txtStatus");
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            // 
            // txtVerstrichen
            // 
            this.txtVerstrichen.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtVerstrichen, "txtVerstrichen");
            this.txtVerstrichen.Name = "txtVerstrichen";
            this.txtVerstrichen.ReadOnly = true;
            // 
            // lblVerstrichen
            // 
            resources.ApplyResources(this.lblVerstrichen, "lblVerstrichen");
            this.lblVerstrichen.Name = "lblVerstrichen";
            // 
            // lblVerbleibend
            // 
            resources.ApplyResources(this.lblVerbleibend, "lblVerbleibend");
            this.lblVerbleibend.Name = "lblVerbleibend";
            // 
            // txtVerbleibend
            // 
            this.txtVerbleibend.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtVerbleibend, "txtVerbleibend");
            this.txtVerbleibend.Name = "txtVerbleibend";
            this.txtVerbleibend.ReadOnly = true;
            // 
            // txtSimProgramm
            // 
            this.txtSimProgramm.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtSimProgramm, "txtSimProgramm");
            this.txtSimProgramm.Name = "txtSimProgramm";
            this.txtSimProgramm.ReadOnly = true;
            // 
            // lblSimProgramm
            // 
            resources.ApplyResources(this.lblSimProgramm, "lblSimProgramm");
            this.lblSimProgramm.Name = "lblSimProgramm";
            // 
            // txtBeschreibung
            // 
            this.txtBeschreibung.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtBeschreibung, "txtBeschreibung");
            this.txtBeschreibung.Name = "txtBeschreibung";
            this.txtBeschreibung.ReadOnly = true;
            // 
            // lblBeschreibung
            // 
            resources.ApplyResources(this.lblBeschreibung, "lblBeschreibung");
            this.lblBeschreibung.Name = "lblBeschreibung";
            // 
            // lblAnzMeldungen
            // 
            resources.ApplyResources(this.lblAnzMeldungen, "lblAnzMeldungen");
            this.lblAnzMeldungen.Name = "lblAnzMeldungen";
            // 
            // txtAnzMeldungen
            // 
            this.txtAnzMeldungen.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.txtAnzMeldungen, "txtAnzMeldungen");
            this.txtAnzMeldungen.Name = "txtAnzMeldungen";
            this.txtAnzMeldungen.ReadOnly = true;
            // 
            // cmdShowResults
            // 
            resources.ApplyResources(this.cmdShowResults, "cmdShowResults");
            this.cmdShowResults.Name = "cmdShowResults";
            this.toolTip1.SetToolTip(this.cmdShowResults, resources.GetString("cmdShowResults.ToolTip"));
            this.cmdShowResults.UseVisualStyleBackColor = true;
            this.cmdShowResults.Click += new System.EventHandler(this.cmdShowResults_Click);
            // 
            // cmdShowMedlungen
            // 
            resources.ApplyResources(this.cmdShowMedlungen, "cmdShowMedlungen");
            this.cmdShowMedlungen.Name = "cmdShowMedlungen";
            this.toolTip1.SetToolTip(this.cmdShowMedlungen, resources.GetString("cmdShowMedlungen.ToolTip"));
            this.cmdShowMedlungen.UseVisualStyleBackColor = true;
            this.cmdShowMedlungen.Click += new System.EventHandler(this.cmdShowMedlungen_Click);
            // 
            // chkReaktivierenSimEnde
            // 
            resources.ApplyResources(this.chkReaktivierenSimEnde, "chkReaktivierenSimEnde");
            this.chkReaktivierenSimEnde.Name = "chkReaktivierenSimEnde";
            this.chkReaktivierenSimEnde.UseVisualStyleBackColor = true;
            // 
            // FrmUebersicht
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.chkReaktivierenSimEnde);
            this.Controls.Add(this.cmdShowMedlungen);
            this.Controls.Add(this.cmdShowResults);
            this.Controls.Add(this.lblAnzMeldungen);
            this.Controls.Add(this.txtAnzMeldungen);
            this.Controls.Add(this.txtBeschreibung);
            this.Controls.Add(this.lblBeschreibung);
            this.Controls.Add(this.txtSimProgramm);
            this.Controls.Add(this.lblSimProgramm);
            this.Controls.Add(this.lblVerbleibend);
            this.Controls.Add(this.txtVerbleibend);
            this.Controls.Add(this.lblVerstrichen);
            this.Controls.Add(this.txtVerstrichen);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.txtZeitschritt);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtEnde);
            this.Controls.Add(this.txtAnfang);
            this.Controls.Add(this.lblEnde);
            this.Controls.Add(this.lblAnfang);
            this.Controls.Add(this.txtAusgabedatenbank);
            this.Controls.Add(this.lblAusgabedatenbank);
            this.Controls.Add(this.txtNameParametersatz);
            this.Controls.Add(this.lblNameParametersatz);
            this.Controls.Add(this.lblProjektbezeichnung);
            this.Controls.Add(this.txtProjektbezeichnung);
            this.Controls.Add(this.txtMessages);
            this.Controls.Add(this.pbFortschritt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Name = "FrmUebersicht";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmUebersicht_MouseMove);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
