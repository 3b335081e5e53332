/*
 * Binds a check box to a bool or bool? property of a business entity, using an
 * EvdaniaControlManager that supplies the BindingSource, the property name and the entity's field
 * metadata. Init must run after the manager's fields are filled. It colours required fields,
 * switches to three states for bool?, binds CheckState through format and parse handlers, and
 * starts following the source's current entity. While an entity is current, its PropertyChanged
 * events for the bound property go to SetValueNow, which copies the value into the box. Validating
 * commits the edit, validates the entity and has the manager show the errors. Dispose unhooks both
 * event subscriptions.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gui.Forms
{
	/// <summary>
	/// Summary description for EvdaniaCheckBox.
	/// </summary>
    public class EvdaniaCheckBox : CheckBox, IManagedEvdaniaControl, IEvdaniaControl, IEvdaniaComponentControl
    {
        /// <summary>
        /// Shared by every instance and returned by PrefixControlName.
        /// </summary>
        private static string _PrefixControlName = "ichk";

        /// <summary>
        /// Taken from the manager in Init and null before that, so SetValueNow and
        /// InternalValidating do nothing until Init has run.
        /// </summary>
        private BindingSource MyDataSource;
        private EvdaniaControlManager manager;
        public EvdaniaControlManager Manager
        {
            get { return manager; }
        }
        private BusinessEntity _currentEntity;
        protected BusinessEntity CurrentEntity
        {
            get { return _currentEntity; }
            // Detaches from the old entity before attaching to the new one, so at most one entity
            // notifies this box; assigning null only detaches.
            set
            {
                if (_currentEntity != null)
                {
                    _currentEntity.PropertyChanged -= new PropertyChangedEventHandler(this.currentEntity_PropertyChanged);
                }
                _currentEntity = value;
                if (_currentEntity != null)
                {
                    _currentEntity.PropertyChanged += new PropertyChangedEventHandler(this.currentEntity_PropertyChanged);
                }
            }
        }
        /// <summary>
        /// Filled from the entity's GUI-read-only flag in Init; while it is true, the Enabled
        /// setter forces false whatever value is given.
        /// </summary>
        public bool bGUIReadOnly = false;
        /// <summary>
        /// Declared with new, so the read-only lock applies only to calls made through an
        /// EvdaniaCheckBox reference; a reference typed as Control reaches the base property
        /// directly.
        /// </summary>
        public new bool Enabled
        {
            set
            {
                if (bGUIReadOnly)
                { base.Enabled = false; }
                else
                    base.Enabled = value;
            }
            get
            {
                return base.Enabled;
            }
        }

        public void SetNull()
        {
            // Removing the context and every binding stops the box from following the data source.
            this.BindingContext = null;
            this.DataBindings.Clear();
        }

        #region Properties

        public string PrefixControlName
        {
            get
            {
                return _PrefixControlName;
            }
        }

		[Editor(typeof(NameEvdaniaComponentEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string NameEvdaniaComponent
        {
            get { return this._nameEvdaniaCompontent; }
            set { this._nameEvdaniaCompontent = value; }
        }
        private string _nameEvdaniaCompontent;
        #endregion

        public EvdaniaCheckBox()
        {
            // The manager gets this control in the constructor; its data source, property and
            // entity are read later by Init.
            this.manager = new EvdaniaControlManager(this);
        }
        public void Init()
        {
            this.MyDataSource = this.manager.myDataSource;
            string myDataMember = this.manager.property;
            EvdaniaObjektDO myobj = this.manager.entity;
            // Marks a field as required only when the entity reports it as not optional, not
            // calculated and not GUI-read-only.
            if (!myobj.GetOptional(myDataMember) && !myobj.GetCalculated(myDataMember) && !myobj.GetGUIReadOnly(myDataMember))
            {
                this.BackColor = EvdaniaUserControl.NotOptionalColor;
            }
            PropertyInfo pi = myobj.GetType().GetProperty(myDataMember);
            // A plain bool keeps two states; bool? turns on ThreeState so that Indeterminate can
            // stand for null; any other type is reported in a message box, and Init then
            // continues.
            if (pi.PropertyType != typeof(bool))
            {
                if (pi.PropertyType.UnderlyingSystemType == typeof(bool?))
                {
                    this.ThreeState = true;
                }
                else
                {
                    MessageBox.Show("DataMember " + myDataMember + " ist keine Boolean. DataType=" + pi.PropertyType.ToString() + " UnderlyingSystemType=" + pi.PropertyType.UnderlyingSystemType.ToString());
                }
            }

            // Keeps CurrentEntity in step with the source's position, so PropertyChanged comes
            // from the row being shown.
            manager.myDataSource.CurrentChanged += new EventHandler(dataSource_PositionChanged);

            BusinessEntity entity = this.MyDataSource.Current as BusinessEntity;
            if (entity == null)
            {
                // Falls back to the DataSource object itself when Current is not a BusinessEntity.
                entity = this.MyDataSource.DataSource as BusinessEntity;
            }
            if (entity != null)
            {
                this.CurrentEntity = entity;
            }

            // Binds CheckState with formatting enabled and writes back on every change, not only
            // on validation. Mono's binding turns no bool into a CheckState nor back: the property's
            // value is turned here (null is Indeterminate).
            Binding bindung = this.DataBindings.Add("CheckState", this.MyDataSource, myDataMember,true,DataSourceUpdateMode.OnPropertyChanged);
            // Example: true shows Checked, false shows Unchecked, and null or any non-bool value
            // shows Indeterminate.
            bindung.Format += (s, e) => e.Value = e.Value is bool b ? (b ? CheckState.Checked : CheckState.Unchecked) : CheckState.Indeterminate;
            // Inverse mapping: Indeterminate writes null, Checked writes true and Unchecked writes
            // false.
            bindung.Parse += (s, e) => e.Value = (CheckState)e.Value == CheckState.Indeterminate ? null : (CheckState)e.Value == CheckState.Checked;
            // Mono's binding shows the value only once the handle is made: a box whose handle is there shows it now.
            SetValueNow();

            // Read after the binding is in place; setting Enabled to false then goes through the
            // hiding setter.
            bGUIReadOnly = myobj.GetGUIReadOnly(myDataMember);
            if (bGUIReadOnly)
            { this.Enabled = false; }


        }
        /// <summary>
        /// The argument is never cancelled here, so focus can always leave the box; the result is
        /// shown only through manager.SetError.
        /// </summary>
        internal void InternalValidating(CancelEventArgs e)
        {

            if (this.MyDataSource == null)
            { return; }
            try
            {
                // Exceptions from committing the edit are discarded so that validation still runs
                // on the entity.
                this.MyDataSource.EndEdit();
            }
            catch (Exception)
            {
            }
            BusinessEntity entity = this.MyDataSource.Current as BusinessEntity;
            if (entity == null)
            { return; }
            entity.Validate();
            manager.SetError();
        }
        protected override void OnValidating(CancelEventArgs e)
        {
            InternalValidating(e);
            base.OnValidating(e);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        private void currentEntity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to the bound property; changes to other properties of the entity leave
            // the box alone.
            if (e.PropertyName == this.manager.property)
            {
                SetValueNow();
            }
        }
        /// <summary>
        /// Reads the value through GetPropertyValue and assigns Checked or CheckState only when it
        /// differs, so unchanged values raise no change events; for example, a bool? holding null
        /// sets Indeterminate once and later calls do nothing.
        /// </summary>
        private void SetValueNow()
        {
            if (this.MyDataSource == null)
            { return; }
            PropertyInfo pi = this.manager.entity.GetType().GetProperty(manager.property);
            if (pi.PropertyType != typeof(bool) && pi.PropertyType != typeof(bool?))
            {
                return;
            }
            // With no current row, the box keeps what it shows.
            if (this.MyDataSource.Current == null) { return; }
            BusinessEntity entity = this.MyDataSource.Current as BusinessEntity;
            if (pi.PropertyType == typeof(bool))
            {
                bool value = (bool)entity.GetPropertyValue(this.manager.property);
                if (this.Checked != value)
                { this.Checked = value; }
            }
            else if (pi.PropertyType.UnderlyingSystemType == typeof(Nullable<bool>))
            {
                Nullable<bool> value = (Nullable<bool>)entity.GetPropertyValue(this.manager.property);
                if (!value.HasValue)
                {
                    if (this.CheckState != CheckState.Indeterminate)
                    {
                        this.CheckState = CheckState.Indeterminate;
                    }
                }
                else
                {
                    if (value.Value == true)
                    {
                        if (this.CheckState != CheckState.Checked)
                        {
                            this.CheckState = CheckState.Checked;
                        }
                    }
                    else
                    {
                        if (this.CheckState != CheckState.Unchecked)
                        {
                            this.CheckState = CheckState.Unchecked;
                        }
                    }
                }
            }
        }
        private void dataSource_PositionChanged(object sender, EventArgs e)
        {
            // Current must be a BusinessEntity or null; null only detaches the PropertyChanged
            // handler.
            this.CurrentEntity = (BusinessEntity)this.MyDataSource.Current;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing CurrentEntity and CurrentChanged drops the entity's and the source's
                // references to this disposed control.
                this.CurrentEntity = null;
                if (MyDataSource != null)
                {
                    MyDataSource.CurrentChanged -= new EventHandler(this.dataSource_PositionChanged);
                    MyDataSource = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
