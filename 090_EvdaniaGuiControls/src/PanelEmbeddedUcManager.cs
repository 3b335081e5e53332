using System.Windows.Forms;

using HEManagerInterface;


namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Places an embedded UserControl into a host panel and mirrors the control's Text into a
    /// caption label; the panel and label belong to the hosting form, not to this manager.
    /// </summary>
    public class PanelEmbeddedUcManager : IUcManagerCore, IUcManager
    {
        #region Fields (4) 

        private Panel ziel;
        private Label lbTitel;
        private UserControl userControl;
        private string db;

        #endregion Fields 

        #region Properties (3) 

        public eUcUse UcUse
        {
            get { return eUcUse.Embedded; }
        }

        public object UserControl
        {
            // Write-only; the cast throws InvalidCastException for anything that is not a WinForms
            // UserControl.
            set { userControl = (UserControl)value; }
        }


        public string Database
        {
            get { return db; }
            set { db = value; }
        }

        #endregion Properties 

        #region Constructors (1) 

        /// <summary>
        /// Konstruktor für die Platzierung des UserControl im Parametervorgegeben  Panel
        /// und der Darstellung des Tabtitels in einem angegebenen Label.
        /// Label und Panel sind Teil der bearbeitenden Form
        /// </summary>
        /// <param name="zielPanel"></param>
        /// <param name="lbGLTitel"></param>
        /// <param name="uc"></param>
        public PanelEmbeddedUcManager(Panel zielPanel, Label lbGLTitel, UserControl uc)
        {
            userControl = uc;
            ziel = zielPanel;
            lbTitel = lbGLTitel;
        }

        #endregion Constructors 

        #region Methods (3) 

        // Public Methods (3) 

        /// <summary>
        /// dockt das Steuerelement im ziel an
        /// </summary>
        public void PlaceUserControl()
        {
            // Clearing first means the panel only ever holds the current control; any control
            // shown before is removed, not disposed here.
            ziel.Controls.Clear();
            ziel.Controls.Add(userControl);
            // Dock is set after Add so the control fills the panel at the panel's current size.
            userControl.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Setzt den Titel des Tabs
        /// </summary>
        public void SetCaption()
        {
            // Copies the caption once; later changes to the control's Text are not reflected until
            // this is called again.
            lbTitel.Text = userControl.Text;
        }
        
        /// <summary>
        /// nichts zu tun
        /// </summary>
        public void Close()
        {
        }
        #endregion Methods 
    }
}
