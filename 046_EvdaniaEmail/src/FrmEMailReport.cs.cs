/*
 * Windows Forms dialog that collects contact data and reproduction steps for a support report and
 * sends them, with the log paths and exception given to the constructor, through
 * FehlerEMailBuilder.ShowSupportMailDialog. Salutation, name, company, phone and customer number
 * are kept in a per-user XML file. LadeEinstellungen fills the fields from it in the constructor,
 * and SpeichereEinstellungen rewrites the whole file on every change of those fields. m_WriteLock
 * is set while loading, so the TextChanged events raised by filling the fields do not save a
 * half-loaded state over the file. The send button's Enabled state follows the consent checkbox.
 */
using Evdania.Email.Properties;
using Evdania.Util;
using Evdania.Util.Core;
using Evdania.Util.Core.Enums;
using Evdania.Util.SystemInformation.SoftwareInformation.Windows;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace Evdania.Email
{
    public class FrmEMailReport : Form
    {
        private string m_eMailReceiver = "";
        private string m_reportProgramNameString = "";
        private string m_reportProgramVersion = "";
        private E_Produkt m_produktKategorie;
        private string[] m_logPaths;
        private int m_lastNlogLines = 200;
        private Exception m_exc;
        /// <summary>
        /// Example: a Windows user named "user1" gets "user1_EmailData.xml" in the ProgramData
        /// folder from SpecialPath.
        /// </summary>
        private string m_EingabedatenSpeicherpfad = Path.Combine(SpecialPath.ProgramDataDir, WindowsInformation.GetUsername() + "_EmailData.xml");
        private bool m_WriteLock;
        /// <summary>
        /// Stored layout: an EmailTemplate root with one child element each for Anrede, Name,
        /// Firma, Telefonnummer and Kundennummer.
        /// </summary>
        private const string c_XmlRoot = "EmailTemplate";
        private const string c_XmlAnrede = "Anrede";
        private const string c_XmlName = "Name";
        private const string c_XmlFirma = "Firma";
        private const string c_XmlTelefon = "Telefonnummer";
        private const string c_XmlKundennummer = "Kundennummer";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.RichTextBox rtxtReproduktion;
        private System.Windows.Forms.ComboBox cmbAnrede;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtKundennummer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTelefonnummer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFirma;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnAbbrechen;
        private System.Windows.Forms.Button btnErzeugeProblemberichtEMail;
        private System.Windows.Forms.CheckBox chbAkzeptiere;
        private System.Windows.Forms.Label lblEinverstaendniserklaerung;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtLizenznummer;

        /// <summary>
        /// Erzeuge ein E-Mail einen PopUp bzgl. eines Absturzes und biete die Möglichkeit ein Fehlerreport Formular E-Mail an den Support zu senden.
        /// </summary>
        /// <param name="eMailReceiver">Empfangsadresse</param>
        /// <param name="reportProgramNameString"></param>
        /// <param name="reportProgramVersion"></param>
        /// <param name="produktKategorie"></param>
        /// <param name="kundennummer"></param>
        /// <param name="logPaths"></param>
        /// <param name="lastNlogLines"></param>
        /// <param name="exc"></param>
        /// <param name="lizenzNummer"></param>
        public FrmEMailReport(string eMailReceiver, string reportProgramNameString, string reportProgramVersion, E_Produkt produktKategorie,
            string kundennummer = "", string[] logPaths = null, int lastNlogLines = 200, Exception exc = null, string lizenzNummer = "")
        {
            InitializeComponent();

            // Loading comes before the arguments are applied, so the given customer number
            // replaces the stored one. Because the lock is already released, that change is saved
            // right away through TextChanged.
            this.LadeEinstellungen();
            lblEinverstaendniserklaerung.Text = Resources.DatenschutzEinverstaendnisErklaerung;

            m_eMailReceiver = eMailReceiver;
            m_reportProgramNameString = reportProgramNameString;
            m_reportProgramVersion = reportProgramVersion;
            m_produktKategorie = produktKategorie;
            txtKundennummer.Text = kundennummer;
            txtLizenznummer.Text = lizenzNummer;
            m_logPaths = logPaths;
            m_exc = exc;
            m_lastNlogLines = lastNlogLines;

            this.Icon = System.Drawing.Icon.FromHandle(Resources.Mail_24x_24.GetHicon());

            this.ActiveControl = cmbAnrede;
        }

        private void BtnErzeugeProblemberichtEMail_Click(object sender, EventArgs e)
        {
            // Name, phone and company are required; salutation, customer number, licence number
            // and reproduction steps may stay empty.
            if (string.IsNullOrWhiteSpace(txtName.Text) || string.IsNullOrWhiteSpace(txtTelefonnummer.Text) || string.IsNullOrWhiteSpace(txtFirma.Text))
            {
                MessageBox.Show(Resources.SupportMail_NichtAlleDatenAusgefuellt, Resources.SupportMail_NichtAlleDatenAusgefuelltTitel);
                return;
            }
            try
            {
                FehlerEMailBuilder fehlerEMailBuilder = new FehlerEMailBuilder();

                fehlerEMailBuilder.ShowSupportMailDialog(m_eMailReceiver, m_reportProgramNameString, m_reportProgramVersion, m_produktKategorie, cmbAnrede.Text,
                    txtName.Text, txtFirma.Text, txtTelefonnummer.Text, txtKundennummer.Text, txtLizenznummer.Text, rtxtReproduktion.Text,
                    m_logPaths, m_exc, m_lastNlogLines);
                // The dialog closes only after the mail call returned without an exception; on an
                // error it stays open so the input can be corrected.
                this.Close();
            }
            catch (EvdaniaMAPIException ex)
            {
                // EvdaniaMAPIException, for example a wrongly formatted receiver address, shows
                // only its message; any other exception is shown in full below.
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void BtnAbbrechen_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OnEinverstaendnisErklaerungAkzeptiert(object sender, EventArgs e)
        {
            btnErzeugeProblemberichtEMail.Enabled = chbAkzeptiere.Checked;
        }

        private void LadeEinstellungen()
        {
            m_WriteLock = true;
            try
            {
                FileInfo fi = new FileInfo(m_EingabedatenSpeicherpfad);
                // The directory is created even when only reading, so the first save finds it in
                // place.
                if (!fi.Directory.Exists)
                {
                    fi.Directory.Create();
                }
                if (!fi.Exists)
                {
                    m_WriteLock = false;
                    return;
                }
                using (var fs = new FileStream(m_EingabedatenSpeicherpfad, FileMode.Open))
                {
                    var doc = new XmlDocument();
                    doc.Load(fs);
                    // Each field falls back when its element is missing: Anrede to the first combo
                    // box item, the others to empty text. An unreadable file ends in the catch
                    // block, leaving the fields as they were.
                    cmbAnrede.Text = doc?[c_XmlRoot]?.GetElementsByTagName(c_XmlAnrede)?[0]?.InnerText ?? cmbAnrede?.Items?[0]?.ToString();
                    txtName.Text = doc?[c_XmlRoot]?.GetElementsByTagName(c_XmlName)?[0]?.InnerText ?? "";
                    txtFirma.Text = doc?[c_XmlRoot]?.GetElementsByTagName(c_XmlFirma)?[0]?.InnerText ?? "";
                    txtTelefonnummer.Text = doc?[c_XmlRoot]?.GetElementsByTagName(c_XmlTelefon)?[0]?.InnerText ?? "";
                    txtKundennummer.Text = doc?[c_XmlRoot]?.GetElementsByTagName(c_XmlKundennummer)?[0]?.InnerText ?? "";
                }
            }
            catch
            {
                //Do nothing, the data is restored by another methode and is not so important
            }
            // The lock is also released after a failed load, so later edits are saved again.
            m_WriteLock = false;
        }

        private void SpeichereEinstellungen()
        {
            // Set only during LadeEinstellungen; prevents saving while the fields are being filled
            // from the file.
            if (m_WriteLock)
            {
                return;
            }
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement(c_XmlRoot);
            //Anrede
            XmlElement anrede = doc.CreateElement(c_XmlAnrede);
            // With no items in the combo box the Anrede element is written empty.
            if (cmbAnrede.Items.Count > 0)
            {
                anrede.InnerText = cmbAnrede.Text ?? "";
            }
            root.AppendChild(anrede);
            //Name
            XmlElement name = doc.CreateElement(c_XmlName);
            name.InnerText = txtName.Text ?? "";
            root.AppendChild(name);
            //Firma
            XmlElement firma = doc.CreateElement(c_XmlFirma);
            firma.InnerText = txtFirma.Text ?? "";
            root.AppendChild(firma);
            //Telefon
            XmlElement telefon = doc.CreateElement(c_XmlTelefon);
            telefon.InnerText = txtTelefonnummer.Text ?? "";
            root.AppendChild(telefon);
            //Kundennummer
            XmlElement kundennr = doc.CreateElement(c_XmlKundennummer);
            kundennr.InnerText = txtKundennummer.Text ?? "";
            root.AppendChild(kundennr);

            doc.AppendChild(root);
            try
            {
                var fi = new FileInfo(m_EingabedatenSpeicherpfad);
                if (!fi.Directory.Exists)
                {
                    fi.Directory.Create();
                }
                // FileMode.Create truncates the file, so each save replaces its whole content; it
                // runs on every keystroke in the watched fields.
                using (var fs = new FileStream(m_EingabedatenSpeicherpfad, FileMode.Create))
                {
                    doc.Save(fs);
                }
            }
            catch
            {
                //Do nothing, the user does not need to know, that the data is not save but for the next reset inputs
            }
        }

        /// <summary>
        /// Matches the EventHandler signature so the save can be wired directly to the controls'
        /// change events.
        /// </summary>
        private void SpeichereEinstellungen(object sender, EventArgs e)
        {
            SpeichereEinstellungen();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and texts come from the form's resources. Only cmbAnrede and the name, company,
        /// phone and customer number boxes are wired to save, so the licence number and
        /// reproduction steps are never stored.
        /// </summary>
        private void InitializeComponent()
        {
            var resource = new System.ComponentModel.ComponentResourceManager(typeof(FrmEMailReport));
            label8 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            label11 = new System.Windows.Forms.Label();
            txtLizenznummer = new System.Windows.Forms.TextBox();
            cmbAnrede = new System.Windows.Forms.ComboBox();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            txtKundennummer = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            txtTelefonnummer = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            txtFirma = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            txtName = new System.Windows.Forms.TextBox();
            label12 = new System.Windows.Forms.Label();
            rtxtReproduktion = new System.Windows.Forms.RichTextBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            chbAkzeptiere = new System.Windows.Forms.CheckBox();
            lblEinverstaendniserklaerung = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            btnAbbrechen = new System.Windows.Forms.Button();
            btnErzeugeProblemberichtEMail = new System.Windows.Forms.Button();
            groupBox3 = new System.Windows.Forms.GroupBox();
            label9 = new System.Windows.Forms.Label();
            label10 = new Label();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            // 
            // label8
            // 
            resource.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(txtLizenznummer);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(cmbAnrede);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(txtKundennummer);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(txtTelefonnummer);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(txtFirma);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(txtName);
            resource.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // label11
            // 
            resource.ApplyResources(label11, "label11");
            label11.Name = "label11";
            // 
            // txtLizenznummer
            // 
            resource.ApplyResources(txtLizenznummer, "txtLizenznummer");
            txtLizenznummer.Name = "txtLizenznummer";
            // 
            // cmbAnrede
            // 
            cmbAnrede.FormattingEnabled = true;
            resource.ApplyResources(cmbAnrede, "cmbAnrede");
            cmbAnrede.Items.AddRange(new object[] {
            resource.GetString("cmbAnrede.Items"),
            resource.GetString("cmbAnrede.Items1")});
            cmbAnrede.Name = "cmbAnrede";
            cmbAnrede.SelectedIndexChanged += SpeichereEinstellungen;
            // 
            // label5
            // 
            resource.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // label4
            // 
            resource.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // txtKundennummer
            // 
            resource.ApplyResources(txtKundennummer, "txtKundennummer");
            txtKundennummer.Name = "txtKundennummer";
            txtKundennummer.TextChanged += SpeichereEinstellungen;
            // 
            // label3
            // 
            resource.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // txtTelefonnummer
            // 
            resource.ApplyResources(txtTelefonnummer, "txtTelefonnummer");
            txtTelefonnummer.Name = "txtTelefonnummer";
            txtTelefonnummer.TextChanged += SpeichereEinstellungen;
            // 
            // label2
            // 
            resource.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // txtFirma
            // 
            resource.ApplyResources(txtFirma, "txtFirma");
            txtFirma.Name = "txtFirma";
            txtFirma.TextChanged += SpeichereEinstellungen;
            // 
            // label1
            // 
            resource.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // txtName
            // 
            resource.ApplyResources(txtName, "txtName");
            txtName.Name = "txtName";
            txtName.TextChanged += SpeichereEinstellungen;
            // 
            // label12
            // 
            resource.ApplyResources(label12, "label12");
            label12.Name = "label12";
            // 
            // rtxtReproduktion
            // 
            resource.ApplyResources(rtxtReproduktion, "rtxtReproduktion");
            rtxtReproduktion.Name = "rtxtReproduktion";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(chbAkzeptiere);
            groupBox2.Controls.Add(lblEinverstaendniserklaerung);
            groupBox2.Controls.Add(label7);
            resource.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // chbAkzeptiere
            // 
            resource.ApplyResources(chbAkzeptiere, "chbAkzeptiere");
            chbAkzeptiere.Name = "chbAkzeptiere";
            chbAkzeptiere.UseVisualStyleBackColor = true;
            chbAkzeptiere.CheckedChanged += OnEinverstaendnisErklaerungAkzeptiert;
            // 
            // lblEinverstaendniserklaerung
            // 
            resource.ApplyResources(lblEinverstaendniserklaerung, "lblEinverstaendniserklaerung");
            lblEinverstaendniserklaerung.Name = "lblEinverstaendniserklaerung";
            // 
            // label7
            // 
            resource.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // btnAbbrechen
            // 
            resource.ApplyResources(btnAbbrechen, "btnAbbrechen");
            btnAbbrechen.Name = "btnAbbrechen";
            btnAbbrechen.UseVisualStyleBackColor = true;
            btnAbbrechen.Click += BtnAbbrechen_Click;
            // 
            // btnErzeugeProblemberichtEMail
            // 
            resource.ApplyResources(btnErzeugeProblemberichtEMail, "btnErzeugeProblemberichtEMail");
            btnErzeugeProblemberichtEMail.Name = "btnErzeugeProblemberichtEMail";
            btnErzeugeProblemberichtEMail.UseVisualStyleBackColor = true;
            btnErzeugeProblemberichtEMail.Click += BtnErzeugeProblemberichtEMail_Click;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(label9);
            groupBox3.Controls.Add(rtxtReproduktion);
            groupBox3.Controls.Add(label12);
            resource.ApplyResources(groupBox3, "groupBox3");
            groupBox3.Name = "groupBox3";
            groupBox3.TabStop = false;
            // 
            // label9
            // 
            resource.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // label10
            // 
            resource.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // FrmEMailReport
            // 
            resource.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(label10);
            Controls.Add(groupBox3);
            Controls.Add(btnAbbrechen);
            Controls.Add(btnErzeugeProblemberichtEMail);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "FrmEMailReport";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
