using System;
using System.Windows.Forms;

namespace Evdania.Gui.Forms
{
    /// <summary>
    /// Helperklasse. Ist dazu da, den Entwurfsmodus der Eingabecontrols,
    /// die von der Klasse Evdania.Gui.Forms.EvdaniaGui.EingabeControl abgeleitet sind,
    /// in den Entwurfsmodus zu bringen. Dafür muss ein Form innerhalb
    /// seines Collectionbereichs ein Control einbinden.
    /// </summary>
    public class EvdaniaControlContainer : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initialisiert eine neue Instanz.
        /// </summary>
        public EvdaniaControlContainer()
        {
            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();
        }

        /// <summary>
        /// Sorgt dafür, dass die übergeordnete Form im Entwurf im Entwurfsmodus geöffnet wird.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The design-mode helper runs only in the designer; at run time the container loads
            // like a plain UserControl.
            if (DesignMode)
            {
                EvdaniaUserControl.DesignModeHelper(this);
            }
        }

        /// <summary>
        /// Liefert eine Verbindung zur aktuellen Entität.
        /// Nur von abgeleiteten Klassen zugreifbar.
        /// </summary>
        protected Evdania.Business.Framework.BusinessEntity CurrentEntity
        {
            get {
                // Outside an object dialog there is no current entity, so derived classes must
                // expect null here.
                if (ParentForm is IFrmObjektDialog)
                {
                    return (ParentForm as IFrmObjektDialog).GetCurrentEntity();
                }
                return null;
            }
        }

        /// <summary>
        /// Entsorgt alle vom Komponenten-Designer verwendeten Komponenten.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds components, so the check avoids a
            // null dereference on dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(EvdaniaControlContainer));
            this.SuspendLayout();
            // 
            // EvdaniaControlContainer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "EvdaniaControlContainer";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
