/*
 * Builds a plain-text summary of a license request from fields on the owning form's other wizard
 * pages, then delivers it by one of four routes picked with radio buttons: HTTP post, clipboard,
 * text file or printer. Init fills the read-only summary box and labels the Next button. The radio
 * handlers keep that label matched to the chosen route. Next reads the summary back from the box,
 * so Init must run before it. Returning false from Next keeps the user on this page. The
 * clipboard, file and print routes end by recording the request via Program.State; the internet
 * route instead passes the server's reply to the end page and skips that record.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Text;
using System.Web;
using System.Windows.Forms;
using FenbeFen.Properties;

namespace FenbeFen
{
    /// <summary>
    /// The four radio buttons share one container, so at most one is checked, and Next handles only
    /// the checked route.
    /// </summary>
    public class PageDatenSenden : BasisSeite
    {
        private IContainer components;
        private RadioButton rbInternet;
        private ToolTip toolTip1;
        private RadioButton rbZwischenablage;
        private RadioButton rbDatei;
        private RadioButton rbDrucken;
        private Label label1;
        internal TextBox txtZusammenfassung;
        private SaveFileDialog saveFileDialog1;
        private PrintDialog printDialog1;
        private PrintDocument printDocument1;
        private PrintPreviewDialog printPreviewDialog1;
        private Label lblHeader;

        public PageDatenSenden()
        {
            InitializeComponent();
        }

        public override void Init()
        {
            base.Init();

            SetButton();

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format(Resources.MeldungProgramm, Program.configreader.ProgrammBezeichnung));
            sb.AppendLine(string.Format(Resources.MeldungVersion, Program.configreader.ProgrammVersion));
            // If the single-seat button is not checked, the network button's text is used, so one
            // of the two labels always appears.
            sb.AppendLine(string.Format(Resources.MeldungLizenzart, (form.pageLizenzAnfordern.rbEinzelplatz.Checked) ? form.pageLizenzAnfordern.rbEinzelplatz.Text : form.pageLizenzAnfordern.rbNetzwerk.Text));
            // The line shows the code type and code, then the substitute type and code in
            // parentheses, joined by a hyphen.
            sb.AppendLine($"{string.Format(Resources.MeldungLizenzcode, form.pageCodeFestlegen.CodeArt, form.pageCodeFestlegen.Code)} ({Resources.Ersatzcode}{form.pageCodeFestlegen.CodeArtErsatz}-{form.pageCodeFestlegen.CodeErsatz})");
            sb.AppendLine(string.Format(Resources.MeldungKunde, form.pageKontaktangaben.txtKundennummer.Text));
            sb.AppendLine(string.Format(Resources.MeldungLizenznummer, form.pageKontaktangaben.txtLizenz.Text));
            sb.AppendLine(string.Format(Resources.MeldungTelefon, form.pageKontaktangaben.txtTelefon.Text));
            sb.AppendLine(string.Format(Resources.MeldungEmail, form.pageKontaktangaben.txtEmail.Text));
            // Here the path depends only on the checkbox; the internet post also requires network
            // licensing and the request mode on the start page.
            if (form.pageLizenzAnfordern.chkSendePfad.Checked)
            {
                sb.AppendLine(string.Format(Resources.MeldungPfad, form.pageCodeFestlegen.txtNetzwerklizenz.Text));
            }
            txtZusammenfassung.Text = sb.ToString();
        }

        public override bool Next()
        {
            if (rbInternet.Checked)
            {
                // The user confirms the exact summary text before anything is sent; choosing No
                // ends with false at the end of this branch.
                DialogResult result = MessageBox.Show(Resources.InternetSenden + "\n" + txtZusammenfassung.Text, Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    PostSubmitter p = new PostSubmitter(Program.configreader.LizenzURL);
                    p.Add("I_mailto", "lizenz@vendor.example");
                    p.Add("I_redirectURL",  @"../private/confirm-lizenz.htm");
                    p.Add("I_subject", "Lizenzanforderung");
                    p.Add("VTI-GROUP", "0");
                    p.Add("Produktwahl", Program.configreader.ProgrammBezeichnung + Program.configreader.ProgrammVersion);
                    p.Add("Lizenznummer", form.pageKontaktangaben.txtLizenz.Text);
                    // The substitute code rides in parentheses after the main code, while the code
                    // type goes separately in TypDesCodes, e.g. "Code" followed by CodeArt.
                    p.Add("Installationscode", form.pageCodeFestlegen.Code + $" ({Resources.Ersatzcode}{form.pageCodeFestlegen.CodeArtErsatz}-{form.pageCodeFestlegen.CodeErsatz})");
                    p.Add("TypDesCodes", "Code" + form.pageCodeFestlegen.CodeArt);
                    p.Add("Name", form.pageKontaktangaben.txtKundennummer.Text);
                    p.Add("E_Mail", form.pageKontaktangaben.txtEmail.Text);
                    p.Add("Telefon", form.pageKontaktangaben.txtTelefon.Text);
                    
                    if (form.pageLizenzAnfordern.rbNetzwerk.Checked && form.pageStart.rbAnfordern.Checked && form.pageLizenzAnfordern.chkSendePfad.Checked)
                    {
                        // The path is HTML-encoded before posting, unlike the other free-text
                        // fields.
                        p.Add("Pfad", HttpUtility.HtmlEncode(form.pageCodeFestlegen.txtNetzwerklizenz.Text));
                    }
                    
                    p.Add("I_submit", "E-Mail abschicken");
                    bool ok = false;
                    // Post reports success through ok and returns either the server response or an
                    // error text, which is shown in a message box on failure.
                    string result2 = p.Post(ref ok);
                    if (ok)
                    {
                        ShowEnde(result2, true);
                        return true;
                    }
                    else
                    {
                        MessageBox.Show(result2, Resources.UeberschriftMeldungen);
                        return false;
                    }
                }
                return false;
            }

            if (rbZwischenablage.Checked)
            {
                try
                {
                    DialogResult result = MessageBox.Show(Resources.ZwischenablageSpeichern + "\n" + txtZusammenfassung.Text, Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        // The clipboard is cleared first so no other formats from earlier content
                        // remain beside the new text. Any clipboard exception is shown and keeps
                        // the user here.
                        Clipboard.Clear();
                        Clipboard.SetText(txtZusammenfassung.Text, TextDataFormat.Text);
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Resources.UeberschriftMeldungen);
                    return false;
                }
            }

            if (rbDatei.Checked)
            {
                // m_Header comes from the base page and serves as the dialog title.
                saveFileDialog1.Title = m_Header;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Disposing the writer also closes the stream the dialog opened; WriteLine
                    // adds one more line break after the summary's own trailing one.
                    using (System.IO.StreamWriter writer = new System.IO.StreamWriter(saveFileDialog1.OpenFile()))
                    {
                        writer.WriteLine(txtZusammenfassung.Text);
                    }
                }
                else
                {
                    return false;
                }
            }

            if (rbDrucken.Checked)
            {
                // The document is assigned again before the dialog opens, even though the designer
                // already set it.
                printDialog1.Document = this.printDocument1;
                if (printDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Print raises PrintPage once. The handler never sets HasMorePages, so the
                        // output is a single page.
                        printDocument1.Print();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Resources.UeberschriftMeldungen);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            // Reached only after a successful clipboard, file or print step; a cancelled dialog or
            // declined prompt has already returned false.
            Program.State.WriteAnforderung();
            // The Next button still carries the route label from SetButton, e.g. the save label,
            // and this label goes into the completion message.
            ShowEnde(string.Format(Resources.AktionErledigt, form.btnNext.Text));
            return true;
        }

        public override bool Previous()
        {
            // The Next button is restored to its default before leaving, since SetButton had
            // relabelled it for the chosen route.
            ResetButtonNext();
            ShowPage(form.pageKontaktangaben);
            return true;
        }

        /// <summary>
        /// Sets the Next button's text and tooltip for the checked route; with none checked, the
        /// button is left unchanged.
        /// </summary>
        private void SetButton()
        {
            if (rbInternet.Checked)
                SetButtonNext(Resources.Senden, Resources.TooltipSenden);
            
            if (rbZwischenablage.Checked)
                SetButtonNext(Resources.Kopieren, Resources.TooltipKopieren);
            
            if (rbDatei.Checked)
                SetButtonNext(Resources.Speichern, Resources.TooltipSpeichern);
            
            if (rbDrucken.Checked)
                SetButtonNext(Resources.Drucken, Resources.TooltipDrucken);
            
        }

        /// <summary>
        /// CheckedChanged fires for both the button losing and the one gaining the check, so
        /// SetButton runs twice per switch with the same result.
        /// </summary>
        private void rbInternet_CheckedChanged(object sender, EventArgs e)
        {
            SetButton();
        }

        private void rbZwischenablage_CheckedChanged(object sender, EventArgs e)
        {
            SetButton();
        }

        private void rbDatei_CheckedChanged(object sender, EventArgs e)
        {
            SetButton();
        }

        private void rbDrucken_CheckedChanged(object sender, EventArgs e)
        {
            SetButton();
        }

        /// <summary>
        /// A 16pt heading is drawn at y=60 and a 10pt contact line at y=90. The summary lines
        /// follow from y=120, 25 units apart, so eight lines end at y=295.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            System.Drawing.Font font = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Regular);
            var txt = txtZusammenfassung.Text.Split('\n');
            System.Drawing.Font headerFont = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Regular);
            System.Drawing.Font smallFont = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Regular);
            e.Graphics.DrawString(Resources.DruckenUeberschrift, headerFont, System.Drawing.Brushes.Black, 60, 60);
            e.Graphics.DrawString(string.Format(Resources.DruckenEvdania, Settings.Default.EvdaniaTelefon, Settings.Default.EvdaniaFax), smallFont, System.Drawing.Brushes.Black, 60, 90);
            float height = 120;
            foreach(var line in txt)
            {
                e.Graphics.DrawString(line, font, System.Drawing.Brushes.Black, 60, height);
                height += 25;
            }
        }

        /// <summary>
        /// components owns the tooltip, so disposing it removes the tooltips as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer checks rbInternet initially, so the internet post is the default route, and
        /// it connects PrintPage to the drawing handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PageDatenSenden));
            rbInternet = new RadioButton();
            toolTip1 = new ToolTip(components);
            rbZwischenablage = new RadioButton();
            rbDatei = new RadioButton();
            rbDrucken = new RadioButton();
            label1 = new Label();
            txtZusammenfassung = new TextBox();
            printPreviewDialog1 = new PrintPreviewDialog();
            printDocument1 = new PrintDocument();
            lblHeader = new Label();
            saveFileDialog1 = new SaveFileDialog();
            printDialog1 = new PrintDialog();
            SuspendLayout();
            resources.ApplyResources(rbInternet, "rbInternet");
            rbInternet.Checked = true;
            rbInternet.Name = "rbInternet";
            rbInternet.TabStop = true;
            toolTip1.SetToolTip(rbInternet, resources.GetString("rbInternet.ToolTip"));
            rbInternet.UseVisualStyleBackColor = true;
            rbInternet.CheckedChanged += new EventHandler(rbInternet_CheckedChanged);
            resources.ApplyResources(rbZwischenablage, "rbZwischenablage");
            rbZwischenablage.Name = "rbZwischenablage";
            rbZwischenablage.TabStop = true;
            toolTip1.SetToolTip(rbZwischenablage, resources.GetString("rbZwischenablage.ToolTip"));
            rbZwischenablage.UseVisualStyleBackColor = true;
            rbZwischenablage.CheckedChanged += new EventHandler(rbZwischenablage_CheckedChanged);
            resources.ApplyResources(rbDatei, "rbDatei");
            rbDatei.Name = "rbDatei";
            rbDatei.TabStop = true;
            toolTip1.SetToolTip(rbDatei, resources.GetString("rbDatei.ToolTip"));
            rbDatei.UseVisualStyleBackColor = true;
            rbDatei.CheckedChanged += new EventHandler(rbDatei_CheckedChanged);
            resources.ApplyResources(rbDrucken, "rbDrucken");
            rbDrucken.Name = "rbDrucken";
            rbDrucken.TabStop = true;
            toolTip1.SetToolTip(rbDrucken, resources.GetString("rbDrucken.ToolTip"));
            rbDrucken.UseVisualStyleBackColor = true;
            rbDrucken.CheckedChanged += new EventHandler(rbDrucken_CheckedChanged);
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            resources.ApplyResources(txtZusammenfassung, "txtZusammenfassung");
            txtZusammenfassung.Name = "txtZusammenfassung";
            txtZusammenfassung.ReadOnly = true;
            resources.ApplyResources(printPreviewDialog1, "printPreviewDialog1");
            printPreviewDialog1.Document = printDocument1;
            printPreviewDialog1.Name = "printPreviewDialog1";
            printDocument1.DocumentName = "Lizenzanforderung";
            printDocument1.PrintPage += new PrintPageEventHandler(printDocument1_PrintPage);
            resources.ApplyResources(lblHeader, "lblHeader");
            lblHeader.Name = "lblHeader";
            saveFileDialog1.DefaultExt = "txt";
            resources.ApplyResources(saveFileDialog1, "saveFileDialog1");
            printDialog1.AllowCurrentPage = true;
            printDialog1.Document = printDocument1;
            printDialog1.UseEXDialog = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lblHeader);
            Controls.Add(txtZusammenfassung);
            Controls.Add(label1);
            Controls.Add(rbDrucken);
            Controls.Add(rbDatei);
            Controls.Add(rbZwischenablage);
            Controls.Add(rbInternet);
            HelpId = 1016;
            Name = nameof(PageDatenSenden);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
