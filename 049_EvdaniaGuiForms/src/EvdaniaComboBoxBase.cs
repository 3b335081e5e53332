using System;
using System.Windows.Forms;

namespace Evdania.Gui.Forms
{
    using System.ComponentModel;
    using System.Drawing.Design;
    using Evdania.Business.Framework;
    using Evdania.Gui.Controls;

    /// <summary>
	///	Managed ComboBox to show dummy string.
	/// </summary>
	
	public class EvdaniaComboBoxBase : ComboBox, IManagedEvdaniaControl
	{
            #region get/set, datamembers

        private static string _PrefixControlName = "icbo";

        protected BindingSource MyDataSource;
        protected EvdaniaControlManager manager;

        /// <summary>
        /// ControlManager known by interface <see cref="IEvdaniaControl"/>.
        /// </summary>
        public EvdaniaControlManager Manager
        {
            get { return manager; }
        }

        protected bool bSetToolTip = false;

        /// <summary>
        /// Property for enabling or disabling of control.
        /// </summary>
        public bool Enabled
        {
            set
            {
                if (bGUIReadOnly)
                {
                    base.Enabled = false;
                    return;
                }

                base.Enabled = value;
            }
            get
            {
                return base.Enabled;
            }
        }

        /// <summary>
        /// Namensprefix (für automatische Namensvergabe, wird vom Designer gesetzt)
        /// </summary>
        public virtual string PrefixControlName
        {
            get { return _PrefixControlName; }
        }

        /// <summary>
        /// Komponentenname (wird zur Bindung an den Tabellennamen verwendet)
        /// </summary>
        [EditorAttribute(typeof(NameEvdaniaComponentEditor), typeof(UITypeEditor))]
        public virtual string NameEvdaniaComponent
        {
            get { return _nameEvdaniaCompontent; }
            set { _nameEvdaniaCompontent = value; }
        }

        public bool bGUIReadOnly = false;
            private string _nameEvdaniaCompontent;

            #endregion
            #region Konstruktor

        public EvdaniaComboBoxBase()
        {
            manager = new EvdaniaControlManager(this);
        }
            //for the IDE
        public EvdaniaComboBoxBase(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();

            // The manager is created after InitializeComponent, so the designer path also has a
            // manager.
            manager = new EvdaniaControlManager(this);
        }

            #endregion

        #region Validating

        internal virtual void InternalValidating(System.ComponentModel.CancelEventArgs e)
        {
            if(MyDataSource == null)
                return;

            // Commit failures are ignored so validation and the error display still happen.
            try
            {
             // Abschluss der Daten-Bindung (DataBindings Current)
             MyDataSource.EndEdit();
            }
            catch(Exception)
            {
            }
                    

            // Setzen des Wertes des Controls in dem zugehörigen DO
            BusinessEntity businessObject = MyDataSource.Current as BusinessEntity;
					
            // Without a current BusinessEntity there is nothing to validate, so the error state
            // keeps its old value.
            if (businessObject == null)
                return;

            // DataBinding existiert
            if(base.DataBindings["Text"] != null)
                businessObject.SetPropertyValue(manager.property, base.Text); 

            
            // Validieren
            businessObject.Validate();

            // Rückgabewert kann verwendet werden, um
            // bei nicht erfolgreicher Validierung die Änderung an den 
            // Daten abzuweisen.
            // Der Wert im Control wird aber gesetzt, da die DataBindings 
            // auf Event OnValidating ausgelöst werden.

            manager.SetError();
        }
		// InternalValidating()



        internal void InternalValidated(System.EventArgs e) 
        {
            manager.SetError();
        }
		// InternalValidated()

        #endregion

        #region geerbt

        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            // Internal validation runs first, so subclass or external Validating handlers see the
            // committed value.
            InternalValidating(e);

            // Ablauf: z.B: 
            // -> InternalValidating
            // -> base.Validating wegen evt. anderer Handler bzw Event-Handling in abgeleiteten Controls
            // -> base.Validated
            // -> Problemanzeige (ErrorProvider).
            // -> InternalValidated
            base.OnValidating (e);
        }
		//OnValidating

        protected override void OnValidated(System.EventArgs e)
        {	
            // The base Validated handlers run before the error display is refreshed.
            base.OnValidated (e);
            InternalValidated(e);
        }
		//OnValidated

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);

            // In the designer the manager's tooltip state is not used.
            if (base.DesignMode)
                return;

            if (bSetToolTip)
            {
                manager.tooltip.SetToolTip(this, this.Text);

            }
            else
            {
                // A box wide enough for its text falls back to the field description as its
                // tooltip.
                manager.tooltip.SetToolTip(this, manager.description);

            }
        }
        //OntextChanged


        #endregion

        /// <summary>
		/// SetNull löscht alle DataBindings.
		/// </summary>
		public void SetNull() 
		{
            // Resetting the BindingContext detaches the control from the form's currency managers,
            // so a later binding gets a fresh context.
            this.BindingContext = null;
			base.DataBindings.Clear();
            // Clearing DataSource after the bindings prevents SelectedValue from being written
            // back while the items change.
            base.DataSource = null;
		}
        //SetNull

        protected virtual void SetDataSource()
        {
        }
        //SetDataSource


		/// <summary>
		/// Init() übernimmt das Binden des entsprechenden Eigenschaftfeldes 
		/// der zuweisbaren Daten (DataSource).
		/// </summary>
		public virtual void Init() 
		{

		}

        /// <summary>
        /// Entries may be TypEnumWertePaarAdv or plain strings. Any other item type is measured as
        /// a null string.
        /// </summary>
        protected virtual void DropDownWidthAnpassen()
        {
            System.Drawing.Graphics graphics = this.CreateGraphics();
            float width;
            float MaximaleTextBreite = 0f;

            foreach (object item in Items)
            {
                TypEnumWertePaarAdv item2 = item as TypEnumWertePaarAdv;

                if (item2 != null)
                {
                    width = graphics.MeasureString(item2.DisplayName, this.Font).Width;
                }
                else
                {
                    width = graphics.MeasureString(item as string, this.Font).Width;
                }
                if (width > MaximaleTextBreite) MaximaleTextBreite = width;
            }

            // Adding 10 pixels leaves a margin for the dropdown border. With no items the width
            // falls to 10.
            this.DropDownWidth = (int)MaximaleTextBreite + 10;

            // The full-text tooltip is used only when the widest entry does not fit.
            bSetToolTip = (this.Width < MaximaleTextBreite);
        }



        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        protected void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        //InitializeComponent


	}   // EvdaniaComboBoxBase

}
