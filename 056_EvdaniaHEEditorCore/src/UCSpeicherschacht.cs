/*
 * Extends UCSpeicherbauwerk with shaft-specific inputs. On the inherited tabVolumen tab it adds a
 * Typ field and an embedded UCSpeicherFunktional. On tabBautechnik it adds a Sonderschacht
 * property panel holding a checkbox and a label. EnableControls switches the volume tab between
 * the functional fields and the inherited table by setting their visibility to opposite values.
 * InitializeComponent suspends layout of the inherited tabs before adding children and resumes it
 * afterwards.
 */
namespace Evdania.HE_Editor.Core
{
    using System.ComponentModel;
    using System.Windows.Forms;

    using Evdania.Business.Framework;
    using Evdania.Gui.Forms;

    /// <summary>
    /// Benutzeroberfläche zum Anzeigen und Bearbeiten von Schachtkennwerten
    /// </summary>
    public class UCSpeicherschacht : UCSpeicherbauwerk
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Embedded editor for the constant, coefficient and exponent of the functional
        /// description.
        /// </summary>
        private UCSpeicherFunktional ucSpeicherFunktional1;
        private EvdaniaUserControl ucTyp;
        /// <summary>
        /// Panel whose DataMember is Sonderschacht; it contains chkSonderschacht and
        /// lblNameSonderschacht.
        /// </summary>
        private EvdaniaPropertyPanel ucSonderschacht;
        private EvdaniaLabel_Name lblNameSonderschacht;
        private EvdaniaCheckBox chkSonderschacht;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="UCSpeicherschacht"/> class.
        /// </summary>
        public UCSpeicherschacht()
        {
            // Adds this class's controls onto the tabs created by the base class.
            InitializeComponent();
        }

        /// <summary>
        /// Sichtbarkeit der Controls bei Volumenbeschreibung durch Tabelle bzw. Funktion
        /// </summary>
        /// <param name="funktional">true: Controls für Funktionale Beschreibung sichtbar</param>
        public void EnableControls(bool funktional)
        {
            // The two settings always take opposite values. EnableControls(true) shows the
            // functional fields and sets TableVisible to false, and false does the reverse.
            ucSpeicherFunktional1.Visible = funktional;
            TableVisible = !funktional;
        }

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is created in InitializeComponent and owns the property
            // panel and the label.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Hands the inherited tabs and controls to the base class for cleanup.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSpeicherschacht));
            this.ucSpeicherFunktional1 = new UCSpeicherFunktional();
            this.ucTyp = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSonderschacht = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.chkSonderschacht = new Evdania.Gui.Forms.EvdaniaCheckBox();
            this.lblNameSonderschacht = new Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
            this.tabControl1.SuspendLayout();
            this.tabVolumen.SuspendLayout();
            this.tabBautechnik.SuspendLayout();
            this.ucSonderschacht.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.SetChildIndex(this.tabZusatztext, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabAussengebiet, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabHydZustand, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabBautechnik, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabVolumen, 0);
            // 
            // tabVolumen
            // 
            this.tabVolumen.Controls.Add(this.ucTyp);
            this.tabVolumen.Controls.Add(this.ucSpeicherFunktional1);
            resources.ApplyResources(this.tabVolumen, "tabVolumen");
            this.tabVolumen.Controls.SetChildIndex(this.ucSpeicherFunktional1, 0);
            this.tabVolumen.Controls.SetChildIndex(this.ucTyp, 0);
            // 
            // tabBautechnik
            // 
            this.tabBautechnik.Controls.Add(this.ucSonderschacht);
            resources.ApplyResources(this.tabBautechnik, "tabBautechnik");
            this.tabBautechnik.Controls.SetChildIndex(this.ucSonderschacht, 0);
            // 
            // tabHydZustand
            // 
            resources.ApplyResources(this.tabHydZustand, "tabHydZustand");
            // 
            // tabAussengebiet
            // 
            resources.ApplyResources(this.tabAussengebiet, "tabAussengebiet");
            // 
            // tabZusatztext
            // 
            resources.ApplyResources(this.tabZusatztext, "tabZusatztext");
            // 
            // ucSpeicherFunktional1
            // 
            this.ucSpeicherFunktional1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.ucSpeicherFunktional1, "ucSpeicherFunktional1");
            this.ucSpeicherFunktional1.Name = "ucSpeicherFunktional1";
            // 
            // ucTyp
            // 
            this.ucTyp.ControlPosition = 103;
            this.ucTyp.DataMember = "Typ";
            resources.ApplyResources(this.ucTyp, "ucTyp");
            this.ucTyp.DisplayNameLabel = "Typ";
            this.ucTyp.FillComboWithChild = false;
            this.ucTyp.GesamteBreite = false;
            this.ucTyp.IndexDataControl = 1;
            this.ucTyp.IstDateinameExport = false;
            this.ucTyp.IstDateinameImport = false;
            this.ucTyp.IstVerzeichnis = false;
            this.ucTyp.Isy_DisplayMember = "WertBedeutung";
            this.ucTyp.Isy_Nullable = true;
            this.ucTyp.Isy_TypeName = null;
            this.ucTyp.Isy_ValueMember = null;
            this.ucTyp.KeineEinheit = false;
            this.ucTyp.Multiline = false;
            this.ucTyp.Name = "ucTyp";
            this.ucTyp.RefCombo_EntityInListCondition = null;
            this.ucTyp.ReferenzAlsCombobox = false;
            this.ucTyp.ReferenzAlsComboboxNullable = false;
            this.ucTyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucTyp.StringAlsCombobox = false;
            this.ucTyp.UseCompatibleTextRendering = false;
            // 
            // ucSonderschacht
            // 
            this.ucSonderschacht.Controls.Add(this.chkSonderschacht);
            this.ucSonderschacht.Controls.Add(this.lblNameSonderschacht);
            this.ucSonderschacht.DataMember = "Sonderschacht";
            resources.ApplyResources(this.ucSonderschacht, "ucSonderschacht");
            this.ucSonderschacht.FillComboWithChild = false;
            this.ucSonderschacht.IstDateinameExport = false;
            this.ucSonderschacht.IstDateinameImport = false;
            this.ucSonderschacht.Isy_DisplayMember = "WertBedeutung";
            this.ucSonderschacht.Isy_Nullable = true;
            this.ucSonderschacht.Isy_TypeName = null;
            this.ucSonderschacht.Isy_ValueMember = null;
            this.ucSonderschacht.Name = "ucSonderschacht";
            this.ucSonderschacht.RefCombo_EntityInListCondition = null;
            this.ucSonderschacht.ReferenzAlsCombobox = false;
            this.ucSonderschacht.StringAlsCombobox = false;
            this.ucSonderschacht.UseCompatibleTextRendering = false;
            // 
            // chkSonderschacht
            // 
            resources.ApplyResources(this.chkSonderschacht, "chkSonderschacht");
            this.chkSonderschacht.Name = "chkSonderschacht";
            this.chkSonderschacht.NameEvdaniaComponent = null;
            this.chkSonderschacht.UseVisualStyleBackColor = true;
            // 
            // lblNameSonderschacht
            // 
            resources.ApplyResources(this.lblNameSonderschacht, "lblNameSonderschacht");
            this.lblNameSonderschacht.DataMember = null;
            this.lblNameSonderschacht.Name = "lblNameSonderschacht";
            this.lblNameSonderschacht.NameEvdaniaComponent = null;
            // 
            // UCSpeicherschacht
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "UCSpeicherschacht";
            this.tabControl1.ResumeLayout(false);
            this.tabVolumen.ResumeLayout(false);
            this.tabVolumen.PerformLayout();
            this.tabBautechnik.ResumeLayout(false);
            this.ucSonderschacht.ResumeLayout(false);
            this.ucSonderschacht.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
