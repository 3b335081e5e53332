/*
 * Binds a date picker to one DateTime or nullable DateTime property of the business entity that is
 * current in a BindingSource. The EvdaniaControlManager holds the data source, property name and
 * metadata; its Init stores them and then calls this control's Init, which reads them back and
 * subscribes to the source. From then on, changes of the current record or of the bound property
 * are copied into the picker by SetValueNow. Edits flow back through OnValueChanged and
 * OnValidating into the entity. Validation results are shown through the manager's error and
 * warning providers.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using C1.Win.Calendar;

namespace Evdania.Gui.Forms
{
    //##########################################################################
    /// <summary>
    /// class that modifies c1.win.calendar dateime picker control
    /// to comply with evdania-design-standards
    /// </summary>
    public class EvdaniaDateTimePicker : C1.Win.Calendar.C1DateEdit, IManagedEvdaniaControl, IEvdaniaControl, IEvdaniaComponentControl
    {
        /// <summary>
        /// Static, so every picker instance returns the same prefix through PrefixControlName.
        /// </summary>
        private static string _PrefixControlName = "idt";

        /// <summary>
        /// Konstruktor
        /// </summary>
        public EvdaniaDateTimePicker()
        {
            // Button and today-line texts come from the resources, so they follow the resource
            // culture.
            base.Calendar.ClearText = Evdania.Gui.Forms.Properties.Resources.KalenderLoeschen;
            // "Löschen"

            base.Calendar.TodayFormat = Evdania.Gui.Forms.Properties.Resources.KalenderHeute;
            // "Heute ist: {0:d}"

            base.NullText = "";

            // The manager keeps a reference back to this control so that its Init can call this
            // control's Init once the binding data has been stored.
            manager = new EvdaniaControlManager(this);
        }


        /// <summary>
        /// Copied from the manager in Init and cleared in Dispose; the handlers treat null as "not
        /// bound yet or no longer bound".
        /// </summary>
        BindingSource MyDataSource;

        /// <summary>
        /// Liefert den ControlManager
        /// </summary>
        public EvdaniaControlManager Manager { get { return manager; } }

        private EvdaniaControlManager manager;

        private Evdania.Business.Framework.BusinessEntity _currentEntity;
        private Evdania.Business.Framework.BusinessEntity CurrentEntity
        {
            get
            {
                return _currentEntity;
            }
            // The old entity's handler is removed before the new one is added, so at most one
            // entity notifies this control; assigning the same entity again leaves a single
            // subscription.
            set
            {
                // Abhaengen vom PropertyChanged-Event, wenn vorhanden
                if (_currentEntity != null)
                {
                    _currentEntity.PropertyChanged -=
                        new PropertyChangedEventHandler(currentEntity_PropertyChanged);
                }

                _currentEntity = value;

                // PropertyChanged-Event abfangen, wenn vorhanden
                if (_currentEntity != null)
                {
                    _currentEntity.PropertyChanged +=
                        new PropertyChangedEventHandler(currentEntity_PropertyChanged);
                }
            }
        }
        /// <summary>
        /// Springt an die Derived-Class um den Control-Namens-PrefixControlName abzurufen,
        /// welcher für den Suffix bei der Evdania-Inputfeld-Componente verwendet wird.
        /// </summary>
        public string PrefixControlName
        {
            get { return _PrefixControlName; }
        }

        /// <summary>
        /// Plain backing field; the attribute on the property below only adds the dropdown editor
        /// in the designer.
        /// </summary>
        private string _NameEvdaniaCompontent;
        /// <summary>
        /// Eigenschaft wird im Properties-Fenster abgefragt.
        /// Einbindung des UITypeEdit für das DropDown.
        /// </summary>
        [
        Editor(typeof(NameEvdaniaComponentEditor), typeof(System.Drawing.Design.UITypeEditor))
        ]
        public string NameEvdaniaComponent
        {
            get { return _NameEvdaniaCompontent; }
            set { _NameEvdaniaCompontent = value; }
        }

        /// <summary>
        /// Löst die Datenbindung des Controls.
        /// </summary>
        public void SetNull()
        {
            BindingContext = null;
            DataBindings.Clear();
        }

        #region Vom Designer gepflegt - nicht im Code ändern

        public bool bGUIReadOnly;

        /// <summary>
        /// Must run after the manager's fields are set, because it reads myDataSource, property and
        /// entity from the manager.
        /// </summary>
        public void Init()
        {
            MyDataSource = manager.myDataSource;
            string dataMember = manager.property;
            Evdania.Extran.Data.DataObjects.EvdaniaObjektDO entity = manager.entity;

            // Only fields that are neither optional, calculated nor GUI read-only get the
            // mandatory-field color.
            if (!entity.GetOptional(dataMember) && !entity.GetCalculated(dataMember) && !entity.GetGUIReadOnly(dataMember))
            {
                BackColor = EvdaniaUserControl.NotOptionalColor;
            }

            PropertyInfo p = entity.GetType().GetProperty(dataMember);
            // A non-date property shows a message and returns before any event is subscribed, so
            // the control then stays unbound.
            if (p.PropertyType != typeof(DateTime) &&
                p.PropertyType != typeof(DateTime?)
                )
            {
                System.Windows.Forms.MessageBox.Show("DataMember ist kein DateTime.");
                return;
            }

            manager.myDataSource.CurrentChanged += dataSource_PositionChanged;
            // Called once directly so the current record is shown without waiting for the first
            // CurrentChanged event.
            DataBindingPositionChanged();

            // Makes an emptied picker yield a null value instead of a date.
            EmptyAsNull = true;

            bGUIReadOnly = entity.GetGUIReadOnly(dataMember);
            if (bGUIReadOnly) Enabled = false;

            if (MyDataSource.Current != null)
            {
                CurrentEntity =
                    MyDataSource.Current as Evdania.Business.Framework.BusinessEntity;
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting null detaches the PropertyChanged handler from the last entity, and the
                // CurrentChanged handler is removed next.
                CurrentEntity = null;
                if (MyDataSource != null)
                {
                    MyDataSource.CurrentChanged -= dataSource_PositionChanged;
                    MyDataSource = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvdaniaDateTimePicker));
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // Calendar
            // 
            this.Calendar.DayNameLength = 1;
            // 
            // EvdaniaDateTimePicker
            // 
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        internal void InternalValidating(CancelEventArgs e)
        {
            if (MyDataSource == null)
            {
                return;
            }

            // EndEdit commits any pending edit on the current row before the picker's value is
            // written and the entity is validated.
            MyDataSource.EndEdit();
            var entity = MyDataSource.Current as Evdania.Business.Framework.BusinessEntity;

            if (entity == null)
            {
                return;
            }

            entity.SetPropertyValue(manager.property, this.Value);
            entity.Validate();
            // The manager reads the entity's column error first and its warning second, and shows
            // whichever is present.
            manager.SetError();
        }


        protected override void OnValidating(CancelEventArgs e)
        {
            InternalValidating(e);

            base.OnValidating(e);
        }


        protected override void OnValueChanged(EventArgs e)
        {
            if (manager.property != null && MyDataSource != null)
            {
                Evdania.Business.Framework.BusinessEntity entity = MyDataSource.Current as Evdania.Business.Framework.BusinessEntity;

                if (entity != null)
                {
                    // A DBNull value means the picker was cleared; the entity then receives null
                    // and the picker is set back to DBNull.
                    if (this.Value.GetType() != typeof(DBNull))
                        entity.SetPropertyValue(manager.property, this.Value);
                    else
                    {
                        entity.SetPropertyValue(manager.property, null);
                        this.Value = DBNull.Value;
                    }
                }

            }
            base.OnValueChanged(e);
        }


        private void dataSource_PositionChanged(Object sender, EventArgs e)
        {
            DataBindingPositionChanged();
        }


        private void DataBindingPositionChanged()
        {
            Evdania.Business.Framework.BusinessEntity entity = MyDataSource.Current as Evdania.Business.Framework.BusinessEntity;

            if (entity == null)
                return;

            // The current record may not be a BusinessEntity; in that case the method returns
            // above and the previous entity stays subscribed.
            CurrentEntity = entity;

            CurrentEntity =
            (Evdania.Business.Framework.BusinessEntity)MyDataSource.Current;
            if (CurrentEntity != null)
            {
                SetValueNow();
            }
        }

        private void currentEntity_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // Changes to other properties of the entity are ignored.
            if (e.PropertyName == manager.property)
            {
                SetValueNow();
            }
        }


        private void SetValueNow()
        {
            if (MyDataSource == null)
            {
                return;
            }
            // Example: an entity holding DateTime.MinValue, DateTime.MaxValue or null is shown as
            // an empty picker (DBNull). Any other date is shown as it is.
            DateTime? dt = (DateTime?)CurrentEntity.GetPropertyValue(manager.property);
            if (dt == null ||
                dt == DateTime.MinValue ||
                dt == DateTime.MaxValue)
            {
                Value = DBNull.Value;
                return;
            }
            Value = dt.Value;
        }

    }
}
