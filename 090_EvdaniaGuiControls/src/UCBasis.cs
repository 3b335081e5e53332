/*
 * Base user control that forwards placement, closing, caption and database name to an IUcManager.
 * The manager is chosen at construction as a dock-page or form manager, or is supplied by a
 * subclass through SetCustomUcManager. Without a manager, the forwarding members do nothing and
 * Database reads as an empty string.
 */
using HEManagerInterface;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    public partial class UcBasis : UserControl, IUcManager
    {
        // HIER DOCKPAGE-KONFIGURATION ANGEBEN
        public static eUcUse ucUseStandard = eUcUse.CUSTOM_FORM;

        private HEManagerInterface.IUcManager ucManager;
        /// <summary>
        /// Stays null until UcUse is first read, which then fills it from the static ucUseStandard;
        /// later changes to ucUseStandard do not reach instances that have already read it.
        /// </summary>
        private HEManagerInterface.eUcUse? ucUse;
        protected IDockPageContainer mainForm;

        /// <summary>
        /// Write-only and passes the value straight to ucManager, so a manager must be set first.
        /// </summary>
        public object UserControl {
            set { ucManager.UserControl = value; }
        }

        public HEManagerInterface.eUcUse UcUse
        {
            get
            {
                if( ucUse == null ) ucUse = ucUseStandard;
                return ucUse.Value;
            }
            set
            {
                ucUse = value;
            }
        }

        public string Database {
            get { 
                if(ucManager != null) 
                    return ucManager.Database; 
                return ""; 
            }
            set { 
                if(ucManager != null) 
                    ucManager.Database = value;  
            }
        }

        public UcBasis()
        {
            InitializeComponent();
        }

        public UcBasis(IDockPageContainer dockPageContainer)
        {
            InitializeComponent();
            mainForm = dockPageContainer;
            // No UcUse has been assigned at this point, so the static ucUseStandard decides. In
            // both custom cases ucManager stays null and the caption is skipped until a subclass
            // calls SetCustomUcManager.
            switch( UcUse ) {
                case eUcUse.DOCKPAGE:
                    ucManager = new DockPageManager(this, mainForm);
                    break;
                case eUcUse.FORM:
                    ucManager = new FormUcManager(this, mainForm);
                    break;
                case eUcUse.CUSTOM_DOCKPAGE:
                    /* override method SetCustomUcManager(deleg) */
                    break;
                case eUcUse.CUSTOM_FORM:
                    /* override method SetCustomUcManager(deleg) */
                    break;
            }
            if( ucManager != null ) ucManager.SetCaption();
        }

        /// <summary>
        /// Set a custom UserControl manager (dockable ccontrol or dialog) for this control.
        /// The custom manager must implement the interface IUcManager
        /// </summary>
        /// <param name="deleg">delegate which generates the UC manager</param>
        protected void SetCustomUcManager(GetUcManager deleg)
        {
            // A null delegate leaves the current manager unchanged.
            if( deleg != null ) {
                UcManager = deleg();
                UcManager.UserControl = this;
                UcManager.SetCaption();
            }
        }

        public HEManagerInterface.IUcManager UcManager {
            get { return ucManager; }
            // Assigning a manager also binds it to this control, so the value must not be null.
            set { ucManager = value; ucManager.UserControl = this; }
        }

        public virtual void PlaceUserControl()
        {
            if(ucManager != null)
                ucManager.PlaceUserControl();
        }

        public virtual void Close()
        {
            if(ucManager != null)
                ucManager.Close();
        }

        public void SetCaption()
        {
            if(ucManager != null)
                ucManager.SetCaption();
        }
    }
}
