/*
 * Binds one property of the current record in a BindingSource to a group of WinForms controls: a
 * name label, a unit label, one editing control and an optional button. AddControl first sorts the
 * child controls into typed fields. SetDataBinding then picks the editor from the property's type
 * and the designer flags, hands the binding to that editor's Manager.Init, and subscribes to the
 * source's CurrentChanged. A dotted DataMember path is resolved through ReferenzProperty and shown
 * read-only by InitRefControl. InitRefControl runs again when the position changes or when the
 * first segment of the path raises PropertyChanged. The shared fields `control`, `currentEntity`
 * and the cached binding arguments tie these steps together, so AddControl must come before
 * SetDataBinding.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Business.Framework;
using System.Drawing;
using Evdania.Extran.Data.DataObjects;
using System.Reflection;
using System.Drawing.Design;
using System.ComponentModel;

namespace Evdania.Gui.Forms
{
    public partial class EvdaniaComponent : Component, IBrowsableEvdaniaUserControl, IEvdaniaUserControl, IDataClassMemberBrowsable
    {
        /// <summary>
        /// Backing list for the private Controls property. AddControl fills it without duplicates,
        /// and SetDataBinding walks it to pass the Enabled state on to each child that is not a
        /// label.
        /// </summary>
        private List<Control> _listControls = new List<Control>();

        public EvdaniaComponent()
        {
            InitializeComponent();
            // The handler is built once and kept in a field, so every subscription and
            // unsubscription on record objects uses the same delegate instance.
            propertyChangedEventHandler = new PropertyChangedEventHandler(entity_PropertyChanged);
        }

        public EvdaniaComponent(IContainer container)
        {
            // Registering with the container ties this component's lifetime to it, because
            // disposing a System.ComponentModel.Container disposes the components it holds.
            container.Add(this);
            InitializeComponent();
            propertyChangedEventHandler = new PropertyChangedEventHandler(entity_PropertyChanged);
        }

        private Control GetEvdaniaControl(Control ctl)
        {
            if (ctl is EvdaniaTextBox)
            {
                return ctl;
            }
            foreach (Control child in ctl.Controls)
            {
                if (child is EvdaniaTextBox)
                {
                    return child;
                }
                return GetEvdaniaControl(child);
            }
            return null;
        }

        /// <summary>
        /// Reads and writes the name held by the component's Site, so it only works while the
        /// component is sited; Component.Site is null otherwise.
        /// </summary>
        public string NameEvdaniaComponent
        {
            get
            {
                return Site.Name;
            }
            set
            {
                Site.Name = value;
            }
        }

        private List<Control> Controls
        {
            get
            {
                return _listControls;
            }
        }

        /// <summary>
        /// Bei einer RefCombobox, dh. wenn die anzuzeigende Propterty eine Referenz ist und sie als Combobox
        /// angezeigt wird, gibt es die Möglichkeit die Auswahlliste durch eine Bedingung programmgesteuert einzuschränken.
        /// </summary>
        [Description("Bei einer RefCombobox, dh. wenn die anzuzeigende Propterty eine Referenz ist und sie als Combobox angezeigt wird, gibt es die Möglichkeit die Auswahlliste durch eine Bedingung programmgesteuert einzuschränken.")]
        [Browsable(false)]
        public Func<IBusinessEntity, bool> RefCombo_EntityInListCondition
        {
            // Returns null while no reference combo box has been registered through AddControl.
            get
            {
                if (refcombo != null)
                {
                    return refcombo.EntityInListCondition;
                }
                else
                {
                    return null;
                }
            }
            // A value assigned before the reference combo box is registered is not stored anywhere
            // and so has no effect.
            set
            {
                if (refcombo != null)
                {
                    refcombo.EntityInListCondition = value;
                }
            }
        }
        /// <summary>
        /// Clears the active editor's value and does nothing before an editor exists.
        /// </summary>
        public void SetNull()
        {
            if (control != null)
                control.SetNull();
        }

        /// <summary>
        /// Only an exact EvdaniaComboBox is accepted. A subclass returns null.
        /// </summary>
        public List<TypEnumWertePaarAdv> GetListComboEnums()
        {
            if (control != null && control.GetType() == typeof(EvdaniaComboBox))
            {
                return (control as EvdaniaComboBox).GetListComboEnums();
            }
            // Also reached when no editor is registered yet, so callers must handle null.
            return null;
        }
        public void SetListComboEnums(List<TypEnumWertePaarAdv> list)
        {
            if (control != null && control.GetType() == typeof(EvdaniaComboBox))
            {
                (control as EvdaniaComboBox).SetListComboEnums(list);
            }
        }
        /// <summary>
        /// Acts only when the active editor is exactly an EvdaniaListComboBox. The default empty
        /// `selected` leaves the current text as it is, while any other value is written into the
        /// box's text.
        /// </summary>
        public void SetListCombo(List<string> list, string selected = "")
        {
            if (control != null && control.GetType() == typeof(EvdaniaListComboBox))
            {
                EvdaniaListComboBox cmb = control as EvdaniaListComboBox;
                cmb.SetListenElemente(list);
                if (!string.IsNullOrEmpty(selected))
                {
                    cmb.Text = selected;
                }
            }
        }
        /// <summary>
        /// Expects `control` to be set already. DropDownList limits the user to the list entries,
        /// in place of the free text allowed by the DropDown style set in SetDataBinding.
        /// </summary>
        public void SetListComboNotEditable()
        {
            if (control.GetType() == typeof(EvdaniaListComboBox))
            {
                (control as EvdaniaListComboBox).DropDownStyle = ComboBoxStyle.DropDownList;
            }

        }

        /// <summary>
        /// Does nothing until a current record exists, then lets the active editor's Manager update
        /// its error display.
        /// </summary>
        public void SetErrorProvider()
        {
            if (currentEntity == null)
                return;
            if (control != null)
            {
                this.control.Manager.SetError();
            }
        }

        /// <summary>
        /// Raised by Control_DoubleClick with the DataMember, from a double-click on a reference
        /// editor or a click on its info button.
        /// </summary>
        public event ShowHEDialogEventHandler ShowHEDialog;

        private ToolTip toolTip1;
        private string m_DataMember;
        [Editor(typeof(DataMemberEditor), typeof(UITypeEditor))]
        public string DataMember
        {
            get
            {
                return m_DataMember;
            }
            // At design time the labels are refreshed at once through SetDataMember. At run time
            // the value is only stored, and the labels are filled later by SetDataBinding.
            set
            {
                m_DataMember = value;
                if (this.DesignMode)
                {
                    SetDataMember(false);
                }
            }
        }

        /// <summary>
        /// Precedence: a non-empty DisplayName wins, then the entity's display name for DataMember,
        /// and only without an entity the stored value, which is null or empty here.
        /// </summary>
        private string GetDisplayName(BaseEntity entity)
        {
            if (!string.IsNullOrEmpty(m_DisplayName))
                return m_DisplayName;
            if (entity != null)
            {
                return entity.GetDisplayName(m_DataMember);
            }
            return m_DisplayName;
        }
        /// <summary>
        /// Fills the labels at design time. When both DataClass and DataMember are set, a prototype
        /// entity is created from the class name and asked for the display name and unit. Otherwise
        /// the first entry of DataBindings is the fallback.
        /// </summary>
        private void SetDataMember(bool saveIdxDataControl)
        {
            if (!string.IsNullOrEmpty(m_DataClass) && !string.IsNullOrEmpty(m_DataMember))
            {
                BaseEntity entity = BaseEntity.CreateEntity(m_DataClass);
                if (lblName != null)
                    lblName.Text = GetDisplayName(entity);
                if (lblUnit != null)
                {
                    lblUnit.Text = entity.GetUnit(m_DataMember);
                    // The unit label is made visible when a unit exists, but this method never
                    // hides it.
                    if (lblUnit.Text.Length > 0)
                        lblUnit.Visible = true;
                }
            }
            else
            {
                if (lblName != null)
                {
                    lblName.Text = m_DataMember;
                }
                // An empty DataMember is taken from the first binding's field. A differing
                // DataMember only produces a message box and leaves the labels showing the raw
                // member name.
                if (DataBindings != null && DataBindings.Count > 0)
                {
                    if (m_DataMember == "" || m_DataMember == null)
                        m_DataMember = this.DataBindings[0].BindingMemberInfo.BindingField;
                    if (m_DataMember != this.DataBindings[0].BindingMemberInfo.BindingField)
                    {
                        MessageBox.Show("DataMember entspricht nicht DataBinding:" + m_DataMember + "/" + this.DataBindings[0].BindingMemberInfo.BindingField);
                    }
                    else
                    {
                        // Expects the binding's DataSource to be a BindingSource whose own
                        // DataSource is a Type. An instance of that type is created only to query
                        // display name and unit.
                        EvdaniaObjektDO entity = Activator.CreateInstance((Type)(DataBindings[0].DataSource as BindingSource).DataSource) as EvdaniaObjektDO;
                        if (entity != null && m_DataMember != null && lblName != null && lblUnit != null)
                        {
                            int lblNameWith = lblName.Width;
                            int lblUnitWith = lblUnit.Width;
                            lblName.Text = entity.GetDisplayName(m_DataMember);
                            lblUnit.Text = entity.GetUnit(m_DataMember);
                            if (lblUnit.Text.Length > 0)
                                lblUnit.Visible = true;
                        }
                    }
                }
            }
            // The check box gets the same fixed 30 by 18 size that SetDataBinding gives it in its
            // boolean branch.
            if (check != null)
            {
                check.AutoSize = false;
                check.Size = new Size(30, 18);
            }
        }

        /// <summary>
        /// Initialised to "" to match the DefaultValue attribute, so the designer does not
        /// serialize the unchanged value.
        /// </summary>
        private string m_DataClass="";
        [DefaultValue("")]
        [Editor(typeof(DataClassEditor), typeof(UITypeEditor))]
        [Description("Name der Klasse, aus der eine Property mit dem Control dargestellt werden soll. Die Angabe ist für den Designer hilfreich. Sonst nicht notwendig")]
        public string DataClass
        {
            get
            {
                return m_DataClass;
            }
            set
            {
                m_DataClass = value;
            }
        }
        [DefaultValue("")]
        public string CustomFormat
        {
            // Without a text box the format reads as "". SetDataBinding also reads the text box's
            // format to configure the date picker.
            get
            {
                if (txt != null)
                    return txt.CustomFormat;
                return "";
            }
            set
            {
                if (txt != null)
                {
                    // A non-empty value switches the text box to custom formatting. An empty value
                    // clears the format string but leaves FormatType unchanged.
                    if (value.Length > 0)
                    {
                        txt.CustomFormat = value;
                        txt.FormatType = C1.Win.Input.FormatType.CustomFormat;
                    }
                    else
                    {
                        txt.CustomFormat = "";
                    }
                }
            }
        }
        [Description("Alternativer Bezeichnung vor dem Textfeld. Überschreibt den DisplayName aus dem Objektmodell.")]
        [DefaultValue("")]
        [Localizable(true)]
        public string DisplayName
        {
            get
            {
                return m_DisplayName;
            }
            // Always stores the value, even with no name label. A non-empty value overwrites the
            // label. An empty value shows the current record's display name if there is one;
            // otherwise an empty label gets DataMember in the designer or "Name" at run time, and
            // a filled label keeps its text.
            set
            {
                m_DisplayName = value;
                if (lblName == null)
                {
                    return;
                }
                if (string.IsNullOrEmpty(m_DisplayName))
                {
                    if (m_DataMember != null && currentEntity != null)
                    {
                        this.lblName.Text = currentEntity.GetDisplayName(m_DataMember);
                    }
                    else if (string.IsNullOrEmpty(lblName.Text))
                    {
                        if (DesignMode)
                        {
                            lblName.Text = m_DataMember;
                        }
                        else
                        {
                            lblName.Text = "Name";
                        }
                    }
                }
                else
                {
                    lblName.Text = m_DisplayName;
                }
            }
        }




        /// <summary>
        /// Set by SetDataBinding for undotted members when the record type also has a property
        /// named DataMember plus "Ref" (for DataMember "Foo" it looks for "FooRef"). It enables the
        /// info button and the double-click that opens the object dialog.
        /// </summary>
        private bool bReferenz;
        /// <summary>
        /// Selects the reference-combo branch in SetDataBinding, but only when no earlier branch
        /// (enum, Isy list, string combo, bool, DateTime) matched first.
        /// </summary>
        private bool bReferenzAlsCombobox;
        /// <summary>
        /// Referenz als Combobox oder Textfeld
        /// </summary>
        [Description("Referenz als Combobox oder Textfeld")]
        public bool ReferenzAlsCombobox
        {
            get
            {
                return bReferenzAlsCombobox;
            }
            set
            {
                bReferenzAlsCombobox = value;
            }
        }

        /// <summary>
        /// Copied to the reference combo box's property of the same name when SetDataBinding picks
        /// that editor.
        /// </summary>
        private bool bReferenzAlsComboboxNullable;
        /// <summary>
        /// Referenz als Combobox, nullable?
        /// </summary>
        [Description("Referenz als Combobox, nullable?")]
        public bool ReferenzAlsComboboxNullable
        {
            get
            {
                return bReferenzAlsComboboxNullable;
            }
            set
            {
                bReferenzAlsComboboxNullable = value;
            }
        }
        /// <summary>
        /// String als Combobox
        /// </summary>
        [Description("String als Combobox")]
        public bool StringAlsCombobox
        {
            get
            {
                return bStringAlsCombobox;
            }
            set
            {
                bStringAlsCombobox = value;
            }
        }
        /// <summary>
        /// Only has an effect when the bound property's type is string.
        /// </summary>
        private bool bStringAlsCombobox;
        /// <summary>
        /// Together with the export flag this adds a "..." file-dialog button. When both flags are
        /// set, the export handler is the one attached.
        /// </summary>
        private bool bIstDateinameImport;
        [Description("Bei einem Dateinamen gibt es die Möglichkeit des Dateiauswahldialoges")]
        public bool IstDateinameImport
        {
            get
            {
                return this.bIstDateinameImport;
            }
            set
            {
                this.bIstDateinameImport = value;
            }
        }
        private bool bIstDateinameExport;
        [Description("Bei einem Dateinamen gibt es die Möglichkeit des Dateiauswahldialoges")]
        public bool IstDateinameExport
        {
            get
            {
                return this.bIstDateinameExport;
            }
            set
            {
                this.bIstDateinameExport = value;
            }
        }


        /// <summary>
        /// Passed as the Filter of the open and save file dialogs.
        /// </summary>
        private string m_Dateifilter = "";
        [Description("Filter für die Dateidialoge. Nur bei IstDateiImport oder IstDateiExport TRUE sinnvoll.")]
        [DefaultValue("")]
        public string Dateifilter
        {
            get
            {
                return m_Dateifilter;
            }
            set
            {
                m_Dateifilter = value;
            }
        }


        /// <summary>
        /// Normalised on assignment. "TXT" is stored as ".txt", and ".Csv" as ".csv". Null or empty
        /// is stored unchanged.
        /// </summary>
        private string m_DefaultExt = "";
        [Description("Default Extension für Dateinamen. Nur bei IstDateiImport oder IstDateiExport TRUE sinnvoll.")]
        [DefaultValue("")]
        public string DefaultExt
        {
            get
            {
                return m_DefaultExt;
            }
            set
            {
                m_DefaultExt = value;
                if (!string.IsNullOrEmpty(m_DefaultExt))
                {
                    m_DefaultExt = m_DefaultExt.ToLower();
                    if(!m_DefaultExt.StartsWith("."))
                        m_DefaultExt = "." + m_DefaultExt;
                }
            }
        }

        /// <summary>
        /// Read in OnValidating: when true, a file name with another extension gets DefaultExt in
        /// its place.
        /// </summary>
        private bool m_DefaultExtMandatory=false;
        [Description("Bei true wird jeder andere Extension durch die DefaultExt ersetzt.")]
        [DefaultValue(false)]
        public bool DefaultExtMandatory
        {
            get
            {
                return m_DefaultExtMandatory;
            }
            set
            {
                m_DefaultExtMandatory = value;
            }
        }

        /// <summary>
        /// Static, so changing it recolours required fields in every instance that is coloured
        /// afterwards.
        /// </summary>
        public static Color NotOptionalColor = Color.Aquamarine;       // farbe für nicht optionale Attribute

        /// <summary>
        /// Picks the colour from the record metadata. When enabled, a member that is neither
        /// optional, calculated nor GUI-read-only gets NotOptionalColor, and any other member gets
        /// EnabledBackColor. When disabled it gets DisabledBackColor. The enabled path needs an
        /// active editor with a Manager entity.
        /// </summary>
        public void SetEnabledAndColor(bool en)
        {
            Color col = EnabledBackColor;
            if (en)
            {
                bool notOptional = (!control.Manager.entity.GetOptional(m_DataMember) && !control.Manager.entity.GetCalculated(m_DataMember) && !control.Manager.entity.GetGUIReadOnly(m_DataMember));
                if (notOptional)
                    col = NotOptionalColor;
            }
            else
                col = DisabledBackColor;
            SetEnabledAndColor(en, col);
        }
        public static Color DisabledBackColor = Environment.OSVersion.Version.Major == 7 ? System.Drawing.Color.FromKnownColor(KnownColor.Window) : System.Drawing.Color.FromKnownColor(KnownColor.Control);
        public static Color EnabledBackColor = System.Drawing.Color.FromKnownColor(KnownColor.White);

        /// <summary>
        /// When the component is disabled, it is enabled briefly so the colour is assigned in the
        /// enabled state, and then the requested state is applied.
        /// </summary>
        public void SetEnabledAndColor(bool en, Color col)
        {
            if (this.Enabled)
            {
                BackColor = col;
                this.Enabled = en;
            }
            else
            {
                Enabled = true;
                this.BackColor = col;
                Enabled = en;
            }
        }

        private bool _Enabled = true;
        /// <summary>
        /// Steuert die Enabled-Property für das Control. Wenn es sich um eine Refrenz handelt, hat dies mit der Referenz als solche nichts zutun. Referenzen sind dann iemmer auf Enabled=False.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return _Enabled;
            }
            // Editors that show a reference path (RefProperty set) are left untouched, so they
            // stay disabled as InitRefControl set them. Disabling first clears the error state
            // through the Manager. _Enabled is always stored so that later rebinding and position
            // changes can apply it again.
            set
            {
                if ((control != null) && (RefProperty == null))
                {
                    if (!value)
                    {
                        this.control.Manager.SetError();
                    }
                    control.Enabled = value;
                }
                _Enabled = value;
            }
        }
        /// <summary>
        /// Reads as Color.Empty with no editor; setting it then has no effect.
        /// </summary>
        public Color BackColor
        {
            get {
                if (control != null)
                {
                    return control.BackColor;
                }
                return Color.Empty;
            }
            set
            {
                if (control != null)
                {
                    control.BackColor = value;
                }            
            }
        }


        /// <summary>
        /// Forwarded to the reference combo box in SetDataBinding.
        /// </summary>
        private bool m_FillComboWithChild;
        [Description("Wird die ComboBox für die Referenzen auch mit Objekten aus Kindklassen gefüllt? (z.B. bei Sonderprofilen)")]
        public bool FillComboWithChild
        {
            get { return m_FillComboWithChild; }
            set { m_FillComboWithChild = value; }
        }

        /// <summary>
        /// Same effect as the BackColor setter, as an explicit method.
        /// </summary>
        public void SetControlBackColor(Color color)
        {
            if (control != null)
                control.BackColor = color;
        }

        /// <summary>
        /// Re-initialises the binding of the already chosen editor. Unlike SetDataBinding it does
        /// not choose an editor, cache the arguments or subscribe to CurrentChanged, so `control`
        /// must already be set for plain members.
        /// </summary>
        public void JustSetDataBinding(BindingSource dataSource, Type t, ToolTip tt, ErrorProvider errorProv, ErrorProvider warningProv)
        {
            EvdaniaObjektDO entity = Activator.CreateInstance(t) as EvdaniaObjektDO;
            if (RefProperty == null)
            {
                this.control.Manager.Init(dataSource, m_DataMember, tt, entity, this);
            }
            else
            {
                InitRefControl();
            }
        }
        #region Init
        /// <summary>
        /// Arguments of the last full SetDataBinding call. They allow the early exit on repeat
        /// calls and let InitRefControl rebind from scratch.
        /// </summary>
        Type m_Typ;
        BindingSource m_DataSource;
        ToolTip m_Tooltip;
        public ErrorProvider WarningProvider { get { return this.warningProvider; } }
        public ErrorProvider ErrorProvider { get { return this.errorProvider; } }

        public void SetDataBinding(BindingSource dataSource, Type t, ToolTip tt, ErrorProvider errorProv, ErrorProvider warningProv)
        {
            // The providers are stored before the early exit, so every call updates them.
            errorProvider = errorProv;
            warningProvider = warningProv;
            // A repeat call with the same type, source and tooltip only applies Enabled to the
            // editor again. Without an editor, the full setup runs again.
            if (m_Typ == t && m_DataSource == dataSource && m_Tooltip == tt)
            {
                if (control != null)
                {
                    control.Enabled = Enabled;
                    return;
                }
            }
            m_Typ = t;
            if (m_DataSource != null)
            {
                // The handler is removed from the previous source first, so an old BindingSource
                // no longer drives this component.
                m_DataSource.CurrentChanged -= new EventHandler(DataSource_PositionChanged);
            }
            m_DataSource = dataSource;
            m_Tooltip = tt;
            m_DataSource.CurrentChanged += new EventHandler(DataSource_PositionChanged);

            // A prototype of the record type is used for metadata only: display name, unit and
            // reflection over properties. It is null when the type is not an EvdaniaObjektDO.
            EvdaniaObjektDO entity = Activator.CreateInstance(t) as EvdaniaObjektDO;

            // A dotted path shows a value of a referenced object, so the text box is disabled, and
            // the Ref-property check only applies to plain member names.
            if (m_DataMember.Contains("."))
            {
                if (txt != null)
                    txt.Enabled = false;
            }
            else
            {
                if (txt != null)
                    this.txt.Enabled = true;
                bReferenz = (entity.GetType().GetProperty(m_DataMember + "Ref") != null);
            }

            if (lblName != null)
                lblName.Text = GetDisplayName(entity);
            if (lblUnit != null)
            {
                lblUnit.Text = entity.GetUnit(m_DataMember);
                lblUnit.Visible = !string.IsNullOrEmpty(lblUnit.Text);
            }

            if (m_DataMember == null)
            {
                BackColor = System.Drawing.Color.LightPink;
                if (txt != null)
                    txt.Text = "m_DataMember ist NULL";
                return;
            }
            Type PropType = null;
            PropertyInfo prop = entity.GetType().GetProperty(m_DataMember);
            // currentEntity is null both without a record and when the record is not a
            // BusinessEntity.
            if (dataSource.Current != null)
                currentEntity = dataSource.Current as BusinessEntity;
            else
                currentEntity = null;
            // No property of that name: a dotted path is resolved through ReferenzProperty, while
            // an unknown plain name marks the component light pink and stops.
            if (prop == null)
            {
                if (m_DataMember.Contains("."))
                {


                    // Without a current record PropType stays null and the method returns below
                    // with no editor chosen. InitRefControl later calls SetDataBinding again once
                    // a record exists.
                    if (dataSource.Current != null)
                    {
                        RefProperty = ReferenzProperty.GetReferenzProperty(dataSource.Current as BusinessEntity, m_DataMember);

                        if (RefProperty == null)
                        {
                            if (txt != null)
                                txt.Enabled = false;
                            return;
                        }
                        // Listening to the record lets entity_PropertyChanged rebind when the
                        // first segment of the path changes.
                        currentEntity.PropertyChanged += propertyChangedEventHandler;
                        PropType = RefProperty.DataType;
                        this.lblName.Text = RefProperty.DisplayName;
                        lblUnit.Text = RefProperty.Unit;
                        if (lblUnit.Text.Length > 0)
                            lblUnit.Visible = true;

                    }
                }
                else
                {
                    BackColor = System.Drawing.Color.LightPink;
                    return;
                }
            }
            else
                PropType = prop.PropertyType;
            if (PropType == null)
                return;
            // Removing before adding keeps exactly one click handler on an existing button across
            // repeated calls.
            if (bReferenz && button != null)
            {
                this.button.Click -= new EventHandler(Control_DoubleClick);
                this.button.Click += new EventHandler(Control_DoubleClick);
                button.Image = Evdania.Gui.Controls.Properties.Resources.InformationButton;
                button.UseCompatibleTextRendering = this.useCompatibleTextRendering;
                toolTip1.SetToolTip(button, Evdania.Gui.Forms.Properties.Resources.ObjDialogOeffnen);
            }

            // The editor is chosen by the first matching rule, in the order enum, Isy list, string
            // combo, bool, DateTime, reference combo, file name and plain text. An enum property
            // with ReferenzAlsCombobox set therefore still gets the enum combo. Each branch hides
            // the text box and stops with a message box if the expected control was not
            // registered.
            if (PropType.IsEnum)
            {
                if (txt != null)
                {
                    txt.Visible = false;
                    txt.Enabled = false;
                }
                if (combo != null)
                {
                    combo.FormattingEnabled = true;
                    combo.Sorted = false;
                    combo.DropDownStyle = ComboBoxStyle.DropDownList;
                    control = combo;
                }
                else
                {
                    MessageBox.Show("Keine Datenbindung. " + DataClass + ":" + DataMember + "EvdaniaComboBox erwartet.");
                    return;
                }
            }
            else if (!string.IsNullOrWhiteSpace(Isy_TypeName))
            {
                if (txt != null)
                {
                    txt.Visible = false;
                    txt.Enabled = false;
                }
                if (listcomboIsy != null)
                {
                    listcomboIsy.FormattingEnabled = true;
                    listcomboIsy.Sorted = false;
                    listcomboIsy.Isy_TypeName = Isy_TypeName;
                    listcomboIsy.Isy_ValueMember = Isy_ValueMember;
                    listcomboIsy.Isy_DisplayMember = Isy_DisplayMember;
                    listcomboIsy.Isy_Nullable = Isy_Nullable;
                    listcomboIsy.DropDownStyle = ComboBoxStyle.DropDownList;
                    control = listcomboIsy;
                }
                else
                {
                    MessageBox.Show("Keine Datenbindung. " + DataClass + ":" + DataMember + "EvdaniaListComboIsy erwartet.");
                    return;
                }
            }
            else if (PropType == typeof(string) && bStringAlsCombobox)
            {
                if (txt != null)
                {
                    txt.Visible = false;
                    txt.Enabled = false;
                }
                if (listcombo != null)
                {
                    listcombo.FormattingEnabled = true;
                    listcombo.Sorted = false;
                    listcombo.DropDownStyle = ComboBoxStyle.DropDown;
                    control = listcombo;
                }
                else
                {
                    MessageBox.Show("Keine Datenbindung. " + DataClass + ":" + DataMember + "EvdaniaListComboBox erwartet.");
                    return;
                }
            }
            else if (PropType == typeof(bool) || PropType.UnderlyingSystemType == typeof(Nullable<bool>))
            {
                // Reached for bool and bool?, since a bool? property's type is Nullable<bool>
                // itself.
                if (txt != null)
                {
                    txt.Visible = false;
                    txt.Enabled = false;
                }
                if (check != null)
                {
                    check.AutoSize = false;
                    check.Size = new System.Drawing.Size(30, 18);
                    check.UseCompatibleTextRendering = this.useCompatibleTextRendering;
                    check.CheckAlign = ContentAlignment.MiddleCenter;
                    control = check;
                }
                else
                {
                    MessageBox.Show("Keine Datenbindung. " + DataClass + ":" + DataMember + "EvdaniaCheckBox erwartet.");
                    return;
                }
            }
            else if (PropType == typeof(System.DateTime))
            {
                if (txt != null)
                {
                    txt.Visible = false;
                    txt.Enabled = false;
                }
                if (datetimePicker != null)
                {
                    datetimePicker.FormatType = C1.Win.Input.FormatType.CustomFormat;
                    // The date picker takes the text box's custom format if one is set; otherwise
                    // it falls back to the built-in day.month.year time pattern.
                    if (txt.CustomFormat != "")
                        datetimePicker.CustomFormat = txt.CustomFormat;
                    else
                        datetimePicker.CustomFormat = "dd.MM.yyyy  HH:mm:ss";
                    control = datetimePicker;
                }
                else
                {
                    MessageBox.Show("Keine Datenbindung. " + DataClass + ":" + DataMember + "EvdaniaDateTimePicker erwartet.");
                    return;
                }
            }
            else if (bReferenzAlsCombobox)
            {
                if (txt != null)
                {
                    this.txt.Visible = false;
                    txt.Enabled = false;
                }
                if (refcombo != null)
                {
                    refcombo.FormattingEnabled = true;
                    refcombo.Sorted = false;
                    refcombo.DropDownStyle = ComboBoxStyle.DropDownList;
                    refcombo.FillComboWithChild = m_FillComboWithChild;
                    refcombo.ReferenzAlsComboboxNullable = this.ReferenzAlsComboboxNullable;
                    control = refcombo;

                    // A new info button is created in the unit label's position and size and wired
                    // to open the object dialog, like a double-click.
                    button = new Button();
                    button.Size = lblUnit.Size;
                    button.Location = lblUnit.Location;
                    button.UseCompatibleTextRendering = this.useCompatibleTextRendering;
                    button.Click += new EventHandler(Control_DoubleClick);
                    button.Image = Evdania.Gui.Controls.Properties.Resources.InformationButton;
                    toolTip1.SetToolTip(button, Evdania.Gui.Forms.Properties.Resources.ObjDialogOeffnen);
                }
                else
                {
                    MessageBox.Show("Keine Datenbindung. " + DataClass + ":" + DataMember + "Keine Datenbindung. " + DataClass + ":" + DataMember + ":EvdaniaRefComboBox erwartet.");
                    return;
                }
            }
            else if (bIstDateinameImport || bIstDateinameExport)
            {
                // The file-dialog button is 29 by 23 with text "...", is placed at the unit label
                // and is added to the unit label's parent. The value itself stays in the text box.
                button = new Button();
                button.Location = lblUnit.Location;
                button.Text = "...";
                button.TextAlign = ContentAlignment.MiddleCenter;
                button.UseCompatibleTextRendering = this.useCompatibleTextRendering;
                button.Size = new Size(29, 23);
                if (bIstDateinameExport)
                    button.Click += new EventHandler(FileExportButton_Click);
                else
                    button.Click += new EventHandler(FileImportButton_Click);
                toolTip1.SetToolTip(button, Evdania.Gui.Forms.Properties.Resources.DateiDialogOeffnen);
                if (lblUnit.Parent != null)
                    lblUnit.Parent.Controls.Add(button);
                control = txt;
                if (txt == null)
                {
                    MessageBox.Show("Keine Datenbindung. " + DataClass + ":" + DataMember + "EvdaniaTextBox erwartet.");
                    return;
                }

            }
            else
            {
                control = txt;
            }
            if (control == null)
            {
                MessageBox.Show("Keine Datenbindung. " + DataClass + ":" + DataMember + "control =null.");
                return;
            }

            // The button takes the editor's height when that is at least 20. A combo 21 high gives
            // the button 21, while a combo 17 high leaves the button's own height.
            if (bReferenz && button != null)
            {
                if (refcombo != null)
                {

                    button.Height = refcombo.Height >= 20 ? refcombo.Height : button.Height;
                }
                else
                {
                    button.Height = txt.Height >= 20 ? txt.Height : button.Height;
                }
            }
            // Without a current record there is nothing to edit, so the control starts disabled
            // until a position change supplies one.
            ohneObjektGesperrt = m_DataSource.Current == null;
            if ((m_DataSource.Current == null) && (control != null))
            {
                control.Enabled = false;
            }
            // Plain members bind through the Manager with the prototype entity; reference paths go
            // through InitRefControl, which binds to the referenced object.
            if (RefProperty == null)
                control.Manager.Init(dataSource, m_DataMember, tt, entity, this);
            else
            {
                InitRefControl();
            }
            // A double-click on the reference editor opens the object dialog. Removing before
            // adding avoids duplicate handlers when binding is repeated.
            if (bReferenz)
            {
                if (refcombo != null)
                {
                    refcombo.MouseDoubleClick -= new MouseEventHandler(Control_DoubleClick);
                    refcombo.MouseDoubleClick += new MouseEventHandler(Control_DoubleClick);
                }
                else
                {
                    txt.MouseDoubleClick -= new MouseEventHandler(Control_DoubleClick);
                    txt.MouseDoubleClick += new MouseEventHandler(Control_DoubleClick);
                }
            }
            foreach (Control child in this.Controls)
            {
                // The active editor stays as set when there is no record or it shows a reference
                // path. The text box stays as set when another editor replaced it. Labels are
                // skipped by the type check below.
                bool keepDisabled = (child == (control as Control) && (m_DataSource.Current == null || RefProperty != null))
                    || (child == (Control)txt && (control as Control) != (Control)txt);
                if (child.GetType() !=typeof(Label) && !keepDisabled)
                    child.Enabled = Enabled;
            }
            // The editor gets tab index 0 and the button 1, so tabbing reaches the editor first.
            if (control !=null)
                (control as Control).TabIndex = 0;
            if (button !=null)
                button.TabIndex = 1;
            if (control is ComboBox)
            {
                (control as ComboBox).SelectedIndexChanged += EvdaniaUserControl_SelectedIndexChanged;
            }
        }

        public delegate void CombSelectedIndexChangedEventHandler(object sender, EventArgs args);
        public event CombSelectedIndexChangedEventHandler ComboSelectedIndexChanged;

        /// <summary>
        /// Forwards the combo box's event with the active editor, not the combo box field, as
        /// sender.
        /// </summary>
        private void EvdaniaUserControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ComboSelectedIndexChanged != null)
            {
                this.ComboSelectedIndexChanged(this.control, new EventArgs());
            }
        }
        /// <summary>
        /// Bound to CurrentChanged: moves the PropertyChanged subscription from the old record to
        /// the new one. The first record after an empty start re-enables an editor that was locked
        /// for lack of a record, and a dotted path is bound again to the new record's reference.
        /// </summary>
        private void DataSource_PositionChanged(object sender, EventArgs e)
        {
            if (currentEntity != null)
            {
                currentEntity.PropertyChanged -= propertyChangedEventHandler;
            }
            if (m_DataSource.Current != null)
            {
                (m_DataSource.Current as EvdaniaObjektDO).PropertyChanged += propertyChangedEventHandler;
                currentEntity = m_DataSource.Current as BusinessEntity;
                if (ohneObjektGesperrt && control != null && RefProperty == null)
                {
                    ohneObjektGesperrt = false;
                    control.Enabled = Enabled;
                }
            }
            else
                currentEntity = null;
            if (m_DataMember.Contains("."))
            {
                InitRefControl();
            }
        }
        /// <summary>
        /// Rebinds only when the changed property is the first segment of the path. For DataMember
        /// "A.B" a change of "A" matches, while "AB" does not, because of the dot.
        /// </summary>
        protected void entity_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (m_DataMember.StartsWith(e.PropertyName + "."))
            {
                InitRefControl();
            }
        }

        /// <summary>
        /// Without a record it clears the editor. Without an editor it runs the full SetDataBinding
        /// with the cached arguments, which can call back here once an editor exists. Otherwise it
        /// reads the referenced object and binds the editor to it read-only, or clears the editor
        /// when the reference is null.
        /// </summary>
        public void InitRefControl()
        {
            EvdaniaObjektDO nref = null;
            if (m_DataSource.Current == null)
            {
                if (control != null)
                {
                    control.SetNull();
                }
                return;
            }
            if (control == null)
            {
                SetDataBinding(this.m_DataSource, this.m_Typ, this.m_Tooltip, this.errorProvider, this.warningProvider);
                return;
            }

            if (RefProperty == null)
            {
                // RefProperty is resolved on first use and kept for later position changes.
                RefProperty = ReferenzProperty.GetReferenzProperty(m_DataSource.Current as BusinessEntity, m_DataMember);
            }
            if (RefProperty != null)
            {
                nref = (m_DataSource.Current as EvdaniaObjektDO).GetPropertyValue(RefProperty.DataMember) as EvdaniaObjektDO;
                if (nref != null)
                {
                    Color col = control.BackColor;
                    // A BindingSource over the single referenced object lets the Manager bind to
                    // it like a list with one item.
                    BindingSource source = new BindingSource(nref, "");
                    control.Manager.Init(source, RefProperty.DataMemberRef, m_Tooltip, nref, this);
                    // Reference values are display only, so the editor is disabled and greyed with
                    // EvdaniaUserControl's disabled colour.
                    control.Enabled = false;
                    control.BackColor = EvdaniaUserControl.DisabledBackColor;
                }
            }
            if (control != null && nref == null)
                control.SetNull();

        }
        #endregion
        /// <summary>
        /// The record whose PropertyChanged this component listens to; DataSource_PositionChanged
        /// keeps it in step with the source.
        /// </summary>
        protected BusinessEntity currentEntity;
        /// <summary>
        /// Hands validation to the first registered editor field in the order combo, list combo,
        /// reference combo, check box, date picker, text box. For the text box, file names are
        /// completed before validation.
        /// </summary>
        protected void OnValidating(CancelEventArgs e)
        {
            if (combo != null)
            {
                combo.InternalValidating(e);
                return;
            }
            else if (listcombo != null)
            {
                listcombo.InternalValidating(e);
                return;
            }
            else if (refcombo != null)
            {
                refcombo.InternalValidating(e);
                return;
            }
            else if (check != null)
            {
                check.InternalValidating(e);
                return;

            }
            else if (datetimePicker != null)
            {
                datetimePicker.InternalValidating(e);
                return;
            }
            else if (txt != null)
            {
                // Wenn ein Defaultextension vorgegeben ist, dann wird sie bei Namen ohne Extension angehängt
                if (IstDateinameExport || IstDateinameImport)
                {
                    // Example with DefaultExt ".csv": "daten" becomes "daten.csv". "daten.TXT"
                    // becomes "daten.csv" only when DefaultExtMandatory is set and is kept
                    // otherwise. The found extension is lowercased before the comparison.
                    if (!string.IsNullOrEmpty(m_DefaultExt))
                    {
                        string fName = txt.Text;
                        if (!string.IsNullOrEmpty(fName))
                        {
                            string ext = System.IO.Path.GetExtension(fName).ToLower();
                            if (string.IsNullOrEmpty(ext))
                            {
                                fName = fName + m_DefaultExt;
                            }
                            else if (DefaultExtMandatory)
                            {
                                if (ext != m_DefaultExt)
                                {
                                    fName = System.IO.Path.ChangeExtension(fName, m_DefaultExt);
                                }
                            }
                            txt.Text = fName;
                        }
                    }
                }
                txt.InternalValidating(e);
                return;
            }
        }
        private void Control_DoubleClick(object sender, EventArgs e)
        {
            // The event is invoked without a null check, so a handler must be attached to
            // ShowHEDialog.
            ShowHEDialog(this, new ShowHEDialogEventArgs(this.DataMember));
        }
        /// <summary>
        /// öffnet die Fileialgtabelle im damit zB. Verzeichnisnamen gar nicht erst entstehen.
        /// </summary>
        private void FileImportButton_Click(object sender, EventArgs e)
        {
            // Needs a current record for the start directory. The dialog starts in the model
            // database directory with the current text as file name, and the chosen file is stored
            // as a path relative to the model database.
            OpenFileDialog fdi = new OpenFileDialog();
            fdi.Title = lblName.Text;
            fdi.FileName = control.Text;
            fdi.InitialDirectory = currentEntity.EvdaniaSystem.ModelDatabase.DatabaseDirectory;
            fdi.Filter = m_Dateifilter;
            fdi.DefaultExt = m_DefaultExt;

            if (fdi.ShowDialog() == DialogResult.OK)
            {
                control.Text = currentEntity.EvdaniaSystem.RelativePathToModelDB(fdi.FileName);
            }
        }
        private void FileExportButton_Click(object sender, EventArgs e)
        {
            // Save counterpart of the import handler, with the same start directory, filter,
            // default extension and relative-path result.
            SaveFileDialog fdi = new SaveFileDialog();
            fdi.Title = lblName.Text;
            fdi.FileName = control.Text;
            fdi.InitialDirectory = currentEntity.EvdaniaSystem.ModelDatabase.DatabaseDirectory;
            fdi.Filter = m_Dateifilter;
            fdi.DefaultExt = m_DefaultExt;
            if (fdi.ShowDialog() == DialogResult.OK)
            {
                control.Text = currentEntity.EvdaniaSystem.RelativePathToModelDB(fdi.FileName);
            }
        }

        /// <summary>
        /// Hilft im Designmodus den DataMemberText aufzulösen
        /// </summary>
        public static void DesignModeHelper(Control parent)
        {
            // Refreshes the labels of every EvdaniaComponent in the parent's container, so the
            // designer shows resolved display names and units.
            if (parent != null && parent.Container != null)
            {
                foreach (System.ComponentModel.Component c in parent.Container.Components)
                {
                    if (c is EvdaniaComponent)
                    {
                        (c as EvdaniaComponent).SetDataMember(true);
                    }
                }
            }
        }


        [Browsable(false)]
        public bool UseCompatibleTextRendering
        {
            get
            {
                return this.useCompatibleTextRendering;
            }
            set
            {
                // The stored value is also applied to buttons that SetDataBinding creates later.
                this.useCompatibleTextRendering = value;
                if (check != null)
                    check.UseCompatibleTextRendering = value;
                if (button != null)
                    button.UseCompatibleTextRendering = value;
                if (lblName != null)
                    lblName.UseCompatibleTextRendering = value;
                if (lblUnit != null)
                    lblUnit.UseCompatibleTextRendering = value;
            }
        }


        /// <summary>
        /// Sorts a control into its typed field by the first matching type check, so a subclass of
        /// an earlier type lands in that branch. Every editor also becomes `control`, so the last
        /// editor added is active until SetDataBinding chooses. Controls of any other type are
        /// ignored and not listed.
        /// </summary>
        public void AddControl(Control ct)
        {

            if (ct is EvdaniaTextBox)
            {
                control = txt = (EvdaniaTextBox)ct;
            }
            else if (ct is EvdaniaLabel_Name)
            {
                lblName = (Label)ct;
            }
            else if (ct is EvdaniaLabel_Unit)
            {
                lblUnit = (Label)ct;
            }

            else if (ct is EvdaniaComboBox)
            {
                control = combo = (EvdaniaComboBox)ct;

            }
            else if (ct is EvdaniaCheckBox)
            {
                control = check = (EvdaniaCheckBox)ct;
            }
            else if (ct is EvdaniaDateTimePicker)
            {
                control = datetimePicker = (EvdaniaDateTimePicker)ct;
            }
            else if (ct is EvdaniaListComboBox)
            {
                control = listcombo = (EvdaniaListComboBox)ct;
            }
            else if (ct is EvdaniaListComboBoxIsy)
            {
                control = listcomboIsy = (EvdaniaListComboBoxIsy)ct;
            }
            else if (ct is EvdaniaRefComboBox)
            {
                control = refcombo = (EvdaniaRefComboBox)ct;
            }
            else if (ct is Button)
            {
                button = ct as Button;
            }
            else return;
            if (!Controls.Contains(ct))
                Controls.Add(ct);
        }
        /// <summary>
        /// Only removes the control from the list; the typed field and `control` keep their
        /// reference.
        /// </summary>
        public void RemoveControl(Control control)
        {
            if (Controls.Contains(control))
                Controls.Remove(control);
        }

        #region Properties_Neu
        /// <summary>
        /// The Isy properties are copied to the Isy list combo box in SetDataBinding. A non-blank
        /// Isy_TypeName selects that editor for any property that is not an enum.
        /// </summary>
        private bool m_IsyNullable = true;
        [Browsable(true)]
        [Description("Kann Wert Null sein")]
        [DisplayName("Nullable")]
        [Category("Isybau-Referenzlisten Datenbindung")]
        public bool Isy_Nullable
        {
            get
            {
                return m_IsyNullable;
            }
            set
            {
                m_IsyNullable = value;
            }
        }
        private string m_IsyTypeName;
        [Browsable(true)]
        [Description("Name des Typen in der Referenzliste")]
        [Category("Isybau-Referenzlisten Datenbindung")]
        [DisplayName("TypeName")]
        [Editor(typeof(IsyTypeNameEditor), typeof(UITypeEditor))]
        public string Isy_TypeName
        {
            get
            {
                return m_IsyTypeName;
            }
            set
            {
                m_IsyTypeName = value;
            }
        }
        /// <summary>
        /// Default display member used when the designer leaves it unset.
        /// </summary>
        private string m_IsyDisplayMember = "WertBedeutung";
        [Browsable(true)]
        [Description("")]
        [DisplayName("DisplayMember")]
        [Category("Isybau-Referenzlisten Datenbindung")]
        [Editor(typeof(IsyDisplayValueMemberEditor), typeof(UITypeEditor))]
        public string Isy_DisplayMember
        {
            get
            {
                return m_IsyDisplayMember;
            }
            set
            {
                m_IsyDisplayMember = value;
            }
        }
        private string m_IsyValueMember;
        [Browsable(true)]
        [Description("")]
        [DisplayName("ValueMember")]
        [Category("Isybau-Referenzlisten Datenbindung")]
        [Editor(typeof(IsyDisplayValueMemberEditor), typeof(UITypeEditor))]
        public string Isy_ValueMember
        {
            get
            {
                return m_IsyValueMember;
            }
            set
            {
                m_IsyValueMember = value;
            }
        }


        private string m_DisplayName;

        /// <summary>
        /// One field per editor kind, filled by AddControl; `control` below points at the one
        /// SetDataBinding made active.
        /// </summary>
        private EvdaniaComboBox combo;
        private EvdaniaCheckBox check;
        private EvdaniaDateTimePicker datetimePicker;
        private EvdaniaRefComboBox refcombo;
        private EvdaniaListComboBox listcombo;
        private EvdaniaListComboBoxIsy listcomboIsy;
        private EvdaniaTextBox txt;
        private Button button;
        /// <summary>
        /// Non-null once the binding follows a dotted path. It keeps the editor disabled in the
        /// Enabled setter and in the child loop of SetDataBinding.
        /// </summary>
        private ReferenzProperty RefProperty;
        private IEvdaniaControl control;
        /// <summary>
        /// True when binding happened without a current record. It is cleared by the first position
        /// change that brings one, which also re-enables the editor.
        /// </summary>
        private bool ohneObjektGesperrt;
        #endregion


        private PropertyChangedEventHandler propertyChangedEventHandler;

        private Label lblName;
        private Label lblUnit;

        private ControlBindingsCollection DataBindings;
        /// <summary>
        /// Set on every SetDataBinding call and exposed through the ErrorProvider and
        /// WarningProvider properties.
        /// </summary>
        protected ErrorProvider errorProvider;
        protected ErrorProvider warningProvider;
        private bool useCompatibleTextRendering;
    }
}
