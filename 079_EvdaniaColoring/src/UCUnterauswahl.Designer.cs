namespace Evdania.Coloring
{
    partial class UCUnterauswahl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCUnterauswahl));
            this.rbGruppe = new System.Windows.Forms.RadioButton();
            this.gpUnterauswahl = new System.Windows.Forms.GroupBox();
            this.rbStrassenablauf = new System.Windows.Forms.RadioButton();
            this.rbEinzugsflaeche = new System.Windows.Forms.RadioButton();
            this.rbEinzelflaeche = new System.Windows.Forms.RadioButton();
            this.rbKante = new System.Windows.Forms.RadioButton();
            this.rbKnoten = new System.Windows.Forms.RadioButton();
            this.gpUnterauswahl.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbGruppe
            // 
            resources.ApplyResources(this.rbGruppe, "rbGruppe");
            this.rbGruppe.Name = "rbGruppe";
            this.rbGruppe.TabStop = true;
            this.rbGruppe.UseVisualStyleBackColor = true;
            // 
            // gpUnterauswahl
            // 
            this.gpUnterauswahl.Controls.Add(this.rbStrassenablauf);
            this.gpUnterauswahl.Controls.Add(this.rbEinzugsflaeche);
            this.gpUnterauswahl.Controls.Add(this.rbEinzelflaeche);
            this.gpUnterauswahl.Controls.Add(this.rbGruppe);
            this.gpUnterauswahl.Controls.Add(this.rbKante);
            this.gpUnterauswahl.Controls.Add(this.rbKnoten);
            resources.ApplyResources(this.gpUnterauswahl, "gpUnterauswahl");
            this.gpUnterauswahl.Name = "gpUnterauswahl";
            this.gpUnterauswahl.TabStop = false;
            // 
            // rbStrassenablauf
            // 
            resources.ApplyResources(this.rbStrassenablauf, "rbStrassenablauf");
            this.rbStrassenablauf.Name = "rbStrassenablauf";
            this.rbStrassenablauf.TabStop = true;
            this.rbStrassenablauf.UseVisualStyleBackColor = true;
            // 
            // rbEinzugsflaeche
            // 
            resources.ApplyResources(this.rbEinzugsflaeche, "rbEinzugsflaeche");
            this.rbEinzugsflaeche.Name = "rbEinzugsflaeche";
            this.rbEinzugsflaeche.TabStop = true;
            this.rbEinzugsflaeche.UseVisualStyleBackColor = true;
            // 
            // rbEinzelflaeche
            // 
            resources.ApplyResources(this.rbEinzelflaeche, "rbEinzelflaeche");
            this.rbEinzelflaeche.Name = "rbEinzelflaeche";
            this.rbEinzelflaeche.TabStop = true;
            this.rbEinzelflaeche.UseVisualStyleBackColor = true;
            // 
            // rbKante
            // 
            resources.ApplyResources(this.rbKante, "rbKante");
            this.rbKante.Name = "rbKante";
            this.rbKante.TabStop = true;
            this.rbKante.UseVisualStyleBackColor = true;
            // 
            // rbKnoten
            // 
            resources.ApplyResources(this.rbKnoten, "rbKnoten");
            this.rbKnoten.Name = "rbKnoten";
            this.rbKnoten.TabStop = true;
            this.rbKnoten.UseVisualStyleBackColor = true;
            // 
            // UCUnterauswahl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gpUnterauswahl);
            resources.ApplyResources(this, "$this");
            this.Name = "UCUnterauswahl";
            this.gpUnterauswahl.ResumeLayout(false);
            this.gpUnterauswahl.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.RadioButton rbGruppe;
        private System.Windows.Forms.GroupBox gpUnterauswahl;
        private System.Windows.Forms.RadioButton rbKante;
        private System.Windows.Forms.RadioButton rbKnoten;
        private System.Windows.Forms.RadioButton rbEinzelflaeche;
        private System.Windows.Forms.RadioButton rbEinzugsflaeche;
        private System.Windows.Forms.RadioButton rbStrassenablauf;
    }
}
