/*
 * Edit panel for the connection data of the current IsyLeitungDO: designer-built bound fields for
 * connection object, distance, kind, fixing and comment, plus a label for the connected object's
 * edge type. The button handler keeps opening the parent form's edge search until an accepted
 * object is picked. It stores that object's name, reference and edge type on the entity and then
 * calls InitAnschlKantentyp. That method refreshes the label and may also write an inferred edge
 * type back to the entity.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using System;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.IsyLtg
{
    public class UCIsyAnschlussdaten : EvdaniaControlContainer
    {
        public UCIsyAnschlussdaten()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the colour back to black first so an earlier red warning does not stay. A name
        /// without a resolved reference shows the not-found text in red and leaves the type
        /// untouched. A missing type is inferred: any IsyLeitungDO gives Leitung, and exactly
        /// RohrDO (subclasses excluded) gives Haltung. Other references leave it null, so the label
        /// ends up empty.
        /// </summary>
        public void InitAnschlKantentyp()
        {
            var leitung = this.CurrentEntity as IsyLeitungDO;
            this.lblAnschlKantentyp.ForeColor = System.Drawing.Color.Black;
            if (leitung == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(leitung.AnschlObjekt) && leitung.AnschlObjektRef == null)
            {
                this.lblAnschlKantentyp.Text = Properties.Resources.IsyKanteNichtVorhanden;
                this.lblAnschlKantentyp.ForeColor = System.Drawing.Color.Red;
                return;
            }

            if (!leitung.AnschlKantenTyp.HasValue)
            {
                if (leitung.AnschlObjektRef is IsyLeitungDO)
                {
                    leitung.AnschlKantenTyp = (byte)EIsyKantentyp.Leitung;
                }
                else if (leitung.AnschlObjektRef?.GetType() == typeof(RohrDO))
                {
                    leitung.AnschlKantenTyp = (byte)EIsyKantentyp.Haltung;
                }
            }

            if (leitung.AnschlKantenTyp.HasValue)
            {
                this.lblAnschlKantentyp.Text = EditorManager.Manager.Katalog.GetEnumString(typeof(EIsyKantentyp), leitung.AnschlKantenTyp.Value);
            }
            else
            {
                this.lblAnschlKantentyp.Text = "";
            }
        }

        private void btnAnschlussobjekt_Click(object sender, EventArgs e)
        {
            EvdaniaObjektDO anschlussKante = null;

            var isyForm = this.ParentForm as IIsyForm;
            if (isyForm == null)
            {
                return;
            }

            // Returning false from the search, for example on cancel, ends the handler with
            // nothing changed. Objects that are neither exactly RohrDO nor an IsyLeitungDO are
            // discarded, and the search opens again.
            do
            {
                if (!isyForm.SearchDelegates.SearchKante(out anschlussKante))
                {
                    return;
                }

                if (!(anschlussKante.GetType() == typeof(RohrDO) ||
                    anschlussKante is IsyLeitungDO))
                {
                    anschlussKante = null;
                }
            }
            while (anschlussKante == null);

            var leitung = this.CurrentEntity as IsyLeitungDO;
            if (leitung == null)
            {
                return;
            }
            // Reference comparison: choosing the line being edited is refused, and no field is
            // written.
            if (leitung == anschlussKante)
            {
                MessageBox.Show("Auswahl der eigenen Leitung nicht möglich.");
                return;
            }
            leitung.AnschlObjekt = anschlussKante.Name;
            leitung.AnschlObjektRef = anschlussKante;
            // Cleared so a type from the previous connection object cannot survive when the new
            // one supplies none.
            leitung.AnschlKantenTyp = null;

            if (anschlussKante is IsyStammKanteTypeDO anschlObjekt)
            {
                leitung.AnschlKantenTyp = anschlObjekt.KantenTyp;
            }
            else if (anschlussKante.GetType() == typeof(RohrDO))
            {
                leitung.AnschlKantenTyp = (byte)EIsyKantentyp.Haltung;
            }
            // If the type is still null here, InitAnschlKantentyp infers it from the reference
            // class before showing it.
            InitAnschlKantentyp();
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCIsyAnschlussdaten));
            this.ucAnschlussobjekt = new EvdaniaUserControl();
            this.ucAnschlEntfernung = new EvdaniaUserControl();
            this.ucAnschlussart = new EvdaniaUserControl();
            this.ucAnschlFixierung = new EvdaniaUserControl();
            this.ucAnschlKommentar = new EvdaniaUserControl();
            this.lblKommentar = new System.Windows.Forms.Label();
            this.lblAnschlKantentyp = new System.Windows.Forms.Label();
            this.lblKanttyp = new System.Windows.Forms.Label();
            this.btnAnschlussobjekt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ucAnschlussobjekt
            // 
            this.ucAnschlussobjekt.DataClass = "IsyLeitungDO";
            this.ucAnschlussobjekt.DataMember = "AnschlObjekt";
            resources.ApplyResources(this.ucAnschlussobjekt, "ucAnschlussobjekt");
            this.ucAnschlussobjekt.FillComboWithChild = false;
            this.ucAnschlussobjekt.GesamteBreite = false;
            this.ucAnschlussobjekt.IndexDataControl = 3;
            this.ucAnschlussobjekt.IstDateinameExport = false;
            this.ucAnschlussobjekt.IstDateinameImport = false;
            this.ucAnschlussobjekt.Isy_DisplayMember = "WertBedeutung";
            this.ucAnschlussobjekt.Isy_Nullable = true;
            this.ucAnschlussobjekt.Isy_TypeName = null;
            this.ucAnschlussobjekt.Isy_ValueMember = null;
            this.ucAnschlussobjekt.KeineEinheit = false;
            this.ucAnschlussobjekt.Multiline = false;
            this.ucAnschlussobjekt.Name = "ucAnschlussobjekt";
            this.ucAnschlussobjekt.RefCombo_EntityInListCondition = null;
            this.ucAnschlussobjekt.ReferenzAlsCombobox = false;
            this.ucAnschlussobjekt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAnschlussobjekt.StringAlsCombobox = false;
            this.ucAnschlussobjekt.UseCompatibleTextRendering = false;
            // 
            // ucAnschlEntfernung
            // 
            this.ucAnschlEntfernung.DataClass = "IsyLeitungDO";
            this.ucAnschlEntfernung.DataMember = "AnschlEntfernung";
            resources.ApplyResources(this.ucAnschlEntfernung, "ucAnschlEntfernung");
            this.ucAnschlEntfernung.FillComboWithChild = false;
            this.ucAnschlEntfernung.GesamteBreite = false;
            this.ucAnschlEntfernung.IndexDataControl = 3;
            this.ucAnschlEntfernung.IstDateinameExport = false;
            this.ucAnschlEntfernung.IstDateinameImport = false;
            this.ucAnschlEntfernung.Isy_DisplayMember = "WertBedeutung";
            this.ucAnschlEntfernung.Isy_Nullable = true;
            this.ucAnschlEntfernung.Isy_TypeName = null;
            this.ucAnschlEntfernung.Isy_ValueMember = null;
            this.ucAnschlEntfernung.KeineEinheit = false;
            this.ucAnschlEntfernung.Multiline = false;
            this.ucAnschlEntfernung.Name = "ucAnschlEntfernung";
            this.ucAnschlEntfernung.RefCombo_EntityInListCondition = null;
            this.ucAnschlEntfernung.ReferenzAlsCombobox = false;
            this.ucAnschlEntfernung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAnschlEntfernung.StringAlsCombobox = false;
            this.ucAnschlEntfernung.UseCompatibleTextRendering = false;
            // 
            // ucAnschlussart
            // 
            this.ucAnschlussart.DataClass = "IsyLeitungDO";
            this.ucAnschlussart.DataMember = "Anschlussart";
            resources.ApplyResources(this.ucAnschlussart, "ucAnschlussart");
            this.ucAnschlussart.FillComboWithChild = false;
            this.ucAnschlussart.GesamteBreite = false;
            this.ucAnschlussart.IndexDataControl = 3;
            this.ucAnschlussart.IstDateinameExport = false;
            this.ucAnschlussart.IstDateinameImport = false;
            this.ucAnschlussart.Isy_DisplayMember = "WertBedeutung";
            this.ucAnschlussart.Isy_Nullable = true;
            this.ucAnschlussart.Isy_TypeName = "AnschlussartType";
            this.ucAnschlussart.Isy_ValueMember = "Wert";
            this.ucAnschlussart.KeineEinheit = false;
            this.ucAnschlussart.Multiline = false;
            this.ucAnschlussart.Name = "ucAnschlussart";
            this.ucAnschlussart.RefCombo_EntityInListCondition = null;
            this.ucAnschlussart.ReferenzAlsCombobox = false;
            this.ucAnschlussart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAnschlussart.StringAlsCombobox = false;
            this.ucAnschlussart.UseCompatibleTextRendering = false;
            // 
            // ucAnschlFixierung
            // 
            this.ucAnschlFixierung.DataClass = "IsyLeitungDO";
            this.ucAnschlFixierung.DataMember = "AnschlFixierung";
            resources.ApplyResources(this.ucAnschlFixierung, "ucAnschlFixierung");
            this.ucAnschlFixierung.FillComboWithChild = false;
            this.ucAnschlFixierung.GesamteBreite = false;
            this.ucAnschlFixierung.IndexDataControl = 3;
            this.ucAnschlFixierung.IstDateinameExport = false;
            this.ucAnschlFixierung.IstDateinameImport = false;
            this.ucAnschlFixierung.Isy_DisplayMember = "WertBedeutung";
            this.ucAnschlFixierung.Isy_Nullable = true;
            this.ucAnschlFixierung.Isy_TypeName = "";
            this.ucAnschlFixierung.Isy_ValueMember = null;
            this.ucAnschlFixierung.KeineEinheit = false;
            this.ucAnschlFixierung.Multiline = false;
            this.ucAnschlFixierung.Name = "ucAnschlFixierung";
            this.ucAnschlFixierung.RefCombo_EntityInListCondition = null;
            this.ucAnschlFixierung.ReferenzAlsCombobox = false;
            this.ucAnschlFixierung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAnschlFixierung.StringAlsCombobox = false;
            this.ucAnschlFixierung.UseCompatibleTextRendering = false;
            // 
            // ucAnschlKommentar
            // 
            this.ucAnschlKommentar.DataClass = "IsyLeitungDO";
            this.ucAnschlKommentar.DataMember = "AnschlKommentar";
            resources.ApplyResources(this.ucAnschlKommentar, "ucAnschlKommentar");
            this.ucAnschlKommentar.FillComboWithChild = false;
            this.ucAnschlKommentar.GesamteBreite = true;
            this.ucAnschlKommentar.IndexDataControl = -1;
            this.ucAnschlKommentar.IstDateinameExport = false;
            this.ucAnschlKommentar.IstDateinameImport = false;
            this.ucAnschlKommentar.Isy_DisplayMember = "WertBedeutung";
            this.ucAnschlKommentar.Isy_Nullable = true;
            this.ucAnschlKommentar.Isy_TypeName = null;
            this.ucAnschlKommentar.Isy_ValueMember = null;
            this.ucAnschlKommentar.KeineEinheit = true;
            this.ucAnschlKommentar.Multiline = true;
            this.ucAnschlKommentar.Name = "ucAnschlKommentar";
            this.ucAnschlKommentar.RefCombo_EntityInListCondition = null;
            this.ucAnschlKommentar.ReferenzAlsCombobox = false;
            this.ucAnschlKommentar.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAnschlKommentar.StringAlsCombobox = false;
            this.ucAnschlKommentar.UseCompatibleTextRendering = false;
            // 
            // lblKommentar
            // 
            resources.ApplyResources(this.lblKommentar, "lblKommentar");
            this.lblKommentar.Name = "lblKommentar";
            // 
            // lblAnschlKantentyp
            // 
            resources.ApplyResources(this.lblAnschlKantentyp, "lblAnschlKantentyp");
            this.lblAnschlKantentyp.Name = "lblAnschlKantentyp";
            // 
            // lblKanttyp
            // 
            resources.ApplyResources(this.lblKanttyp, "lblKanttyp");
            this.lblKanttyp.Name = "lblKanttyp";
            // 
            // btnAnschlussobjekt
            // 
            resources.ApplyResources(this.btnAnschlussobjekt, "btnAnschlussobjekt");
            this.btnAnschlussobjekt.Name = "btnAnschlussobjekt";
            this.btnAnschlussobjekt.Tag = "DoSetEnable";
            this.btnAnschlussobjekt.UseVisualStyleBackColor = true;
            this.btnAnschlussobjekt.Click += new System.EventHandler(this.btnAnschlussobjekt_Click);
            // 
            // UCIsyAnschlussdaten
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnAnschlussobjekt);
            this.Controls.Add(this.lblKanttyp);
            this.Controls.Add(this.lblAnschlKantentyp);
            this.Controls.Add(this.lblKommentar);
            this.Controls.Add(this.ucAnschlKommentar);
            this.Controls.Add(this.ucAnschlFixierung);
            this.Controls.Add(this.ucAnschlussart);
            this.Controls.Add(this.ucAnschlEntfernung);
            this.Controls.Add(this.ucAnschlussobjekt);
            this.Name = "UCIsyAnschlussdaten";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;

        private EvdaniaUserControl ucAnschlussobjekt;
        private EvdaniaUserControl ucAnschlEntfernung;
        private EvdaniaUserControl ucAnschlussart;
        private EvdaniaUserControl ucAnschlFixierung;
        private EvdaniaUserControl ucAnschlKommentar;
        private System.Windows.Forms.Label lblKommentar;
        /// <summary>
        /// Not data-bound; its text and colour are set only by InitAnschlKantentyp.
        /// </summary>
        private System.Windows.Forms.Label lblAnschlKantentyp;
        private Label lblKanttyp;
        private System.Windows.Forms.Button btnAnschlussobjekt;

        #endregion
    }
}
