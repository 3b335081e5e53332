namespace Evdania.HE_Editor
{
    partial class UCLzParamSimArt
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLzParamSimArt));
            this.rbZebev = new System.Windows.Forms.RadioButton();
            this.rbHEeinzel = new System.Windows.Forms.RadioButton();
            this.rbHEserie = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // rbZebev
            // 
            resources.ApplyResources(this.rbZebev, "rbZebev");
            this.rbZebev.Name = "rbZebev";
            this.rbZebev.TabStop = true;
            this.toolTip1.SetToolTip(this.rbZebev, resources.GetString("rbZebev.ToolTip"));
            this.rbZebev.UseVisualStyleBackColor = true;
            this.rbZebev.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbHEeinzel
            // 
            resources.ApplyResources(this.rbHEeinzel, "rbHEeinzel");
            this.rbHEeinzel.Name = "rbHEeinzel";
            this.rbHEeinzel.TabStop = true;
            this.toolTip1.SetToolTip(this.rbHEeinzel, resources.GetString("rbHEeinzel.ToolTip"));
            this.rbHEeinzel.UseVisualStyleBackColor = true;
            this.rbHEeinzel.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbHEserie
            // 
            resources.ApplyResources(this.rbHEserie, "rbHEserie");
            this.rbHEserie.Name = "rbHEserie";
            this.rbHEserie.TabStop = true;
            this.toolTip1.SetToolTip(this.rbHEserie, resources.GetString("rbHEserie.ToolTip"));
            this.rbHEserie.UseVisualStyleBackColor = true;
            this.rbHEserie.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // UCLzParamSimArt
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbZebev);
            this.Controls.Add(this.rbHEeinzel);
            this.Controls.Add(this.rbHEserie);
            this.Name = "UCLzParamSimArt";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rbZebev;
        private System.Windows.Forms.RadioButton rbHEeinzel;
        private System.Windows.Forms.RadioButton rbHEserie;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
