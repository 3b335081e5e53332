/*
 * Hosts one bound property of a business object as a name label, an optional unit label and one
 * editor child (text box, one of several combo boxes, check box or date-time picker), with an
 * optional button. ControlAdded stores each designer-added child in a typed field and points
 * `control` at the latest editor. SetDataBinding reflects over an instance of the given type to
 * find the property's type, makes one of those children the active `control` and passes binding to
 * its Manager. A dotted DataMember is resolved through ReferenzProperty and bound read-only by
 * InitRefControl, which runs again when the BindingSource position changes or when a path segment
 * of the current entity changes. OnValidating hands validation to a child editor, first fixing
 * file extensions for file-name text boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Evdania.Gui.Forms.Properties;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System.IO;
using System.Drawing;
using System.Drawing.Design;

namespace Evdania.Gui.Forms
{
    /// <summary>
    /// Usercontrol für die Darstellung einer Property in einer bestimmten Eingabeform
    /// Es gibt die Eingabeformen Textbox, Combobox. Checkbox, Datepicker
    /// Wenn die Property Referenz-Property ist, wird automatisch die ComboBox verwendet
    /// Es gibt die Möglichkeit in den Deisgner-Properties auch eine Textbox in ReferenzCombo zu verwandeln
    /// </summary>
    public class EvdaniaPropertyPanel : Panel, IBrowsableEvdaniaUserControl, IEvdaniaUserControl, IDataClassMemberBrowsable
    {
        /// <summary>
        /// Farbe, wenn entity.optional = false
        /// </summary>
        static public Color NotOptionalColor = Color.Aquamarine;
        /// <summary>
        /// Static, so it is evaluated once and shared by every panel: the system Window colour when
        /// the OS major version is 7, otherwise the system Control colour; SetEnabledAndColor uses
        /// it for disabled panels.
        /// </summary>
        static public Color DisabledBackColor = (Environment.OSVersion.Version.Major == 7) ? Color.FromKnownColor(KnownColor.Window) : Color.FromKnownColor(KnownColor.Control);
        static public Color EnabledBackColor = Color.FromKnownColor(KnownColor.White);

        /// <summary>
        /// Delegate für den Wechsel der Auswahl in der Combobox
        /// </summary>
        public delegate void CombSelectedIndexChangedEventHandler(object sender, EventArgs args);

        /// <summary>
        /// The BindingSource from the last SetDataBinding call. Its CurrentChanged event is wired
        /// to DataSource_PositionChanged, and that handler is removed from the old source before a
        /// different one replaces it.
        /// </summary>
        private BindingSource m_DataSource;
        private string m_DataMember;
        private EvdaniaComboBox combo;
        private EvdaniaCheckBox check;
        private EvdaniaDateTimePicker datetimePicker;
        /// <summary>
        /// These four Isy settings are only copied into listcomboIsy when SetDataBinding takes the
        /// Isy branch, so changing them after binding does not reach an editor that is already
        /// bound.
        /// </summary>
        private bool m_IsyNullable = true;
        private string m_IsyTypeName = null;
        private string m_IsyValueMember = null;
        private string m_IsyDisplayMember = "WertBedeutung";


        /// <summary>
        /// Bestimmtes Panel für die Referenz ohne Button, wenn vorhanden
        /// </summary>
        private EvdaniaRefComboBox refcombo;
        private EvdaniaListComboBox listcombo;
        private EvdaniaListComboBoxIsy listcomboIsy;
        private Button button;
        /// <summary>
        /// Set only for a dotted DataMember that resolves against the current item. While it is
        /// non-null, binding goes through InitRefControl and the Enabled setter leaves the child
        /// editor as InitRefControl left it, which is disabled.
        /// </summary>
        private ReferenzProperty RefProperty;
        /// <summary>
        /// The active editor. ControlAdded assigns it for every editor child added, so the last one
        /// added wins until SetDataBinding picks the child that matches the property type. Most
        /// members dereference it.
        /// </summary>
        private IEvdaniaControl control;
        string m_DataClass = "";
        string m_Dateifilter = "";
        string m_DefaultExt = "";
        /// <summary>
        /// Created once in each constructor and reused for every subscription to and removal from
        /// an entity's PropertyChanged event.
        /// </summary>
        PropertyChangedEventHandler propertyChangedEventHandler;

        /// <summary>
        /// The BindingSource's Current cast to BusinessEntity, refreshed in SetDataBinding and
        /// DataSource_PositionChanged; null when there is no current item or it is not a
        /// BusinessEntity.
        /// </summary>
        protected BusinessEntity currentEntity;
        protected ErrorProvider warningProvider;
        protected ErrorProvider errorProvider;
        Label lblName;
        Label lblUnit;
        EvdaniaTextBox txt;
        string m_DisplayName;
        /// <summary>
        /// True when the bound class also has a property named DataMember + "Ref"; for example,
        /// DataMember "Profil" with a property "ProfilRef" on the class. This enables the info
        /// button and the double-click that raise ShowHEDialog.
        /// </summary>
        bool bReferenz = false;
        bool bReferenzAlsCombobox = false;
        bool bStringAlsCombobox = false;
        bool bIstDateinameImport = false;
        bool bIstDateinameExport = false;
        bool m_DefaultExtMandatory = false;
        bool m_FillComboWithChild = false;
        /// <summary>
        /// The type from the last SetDataBinding call. Together with m_DataSource, m_Tooltip and a
        /// non-null control, it decides whether a repeated SetDataBinding call can skip rebuilding.
        /// </summary>
        Type m_Typ = null;

        /// <summary>
        /// Tooltip für die links liegende Combobox
        /// </summary>
        ToolTip m_Tooltip;

        /// <summary>
        /// Stored here so that buttons created later in SetDataBinding get the same setting as the
        /// children that already exist.
        /// </summary>
        private bool useCompatibleTextRendering;
        private IContainer components;
        private ToolTip toolTip1;

        public EvdaniaPropertyPanel()
        {
            // InitializeComponent hooks ControlAdded before any child is added, so children the
            // designer code adds afterwards are captured in the typed fields.
            InitializeComponent();
            this.propertyChangedEventHandler = new PropertyChangedEventHandler(entity_PropertyChanged);
        }

        /// <summary>
        /// Designer constructor: it registers the panel with the container before initialising, and
        /// also sets CausesValidation so that OnValidating takes part in form validation.
        /// </summary>
        public EvdaniaPropertyPanel(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
            CausesValidation = true;
            this.propertyChangedEventHandler = new PropertyChangedEventHandler(entity_PropertyChanged);
        }
        /// <summary>
        /// Null until SetDataBinding stores the provider it is given; JustSetDataBinding does not
        /// store it.
        /// </summary>
        public ErrorProvider WarningProvider
        {
            get
            {
                return warningProvider;
            }
        }
        public ErrorProvider ErrorProvider
        {
            get
            {
                return errorProvider;
            }
        }

        [Browsable(true)]
        [Description("Kann Wert Null sein")]
        [DisplayName("Nullable")]
        [Category("Isybau-Referenzlisten Datenbindung")]
        public bool Isy_Nullable
        {
            get { return m_IsyNullable; }
            set
            {
                m_IsyNullable = value;
            }
        }

        /// <summary>
        /// A non-blank value makes SetDataBinding use listcomboIsy. The check comes right after the
        /// enum test, so it takes precedence over the string, bool and DateTime editors.
        /// </summary>
        [Browsable(true)]
        [Description("Name des Typen in der Referenzliste")]
        [Category("Isybau-Referenzlisten Datenbindung")]
        [DisplayName("TypeName")]
        [Editor(typeof(IsyTypeNameEditor), typeof(UITypeEditor))]
        public string Isy_TypeName
        {
            get { return m_IsyTypeName; }
            set
            {
                m_IsyTypeName = value;
            }
        }

        [Browsable(true)]
        [Description("")]
        [DisplayName("DisplayMember")]
        [Category("Isybau-Referenzlisten Datenbindung")]
        [Editor(typeof(IsyDisplayValueMemberEditor), typeof(UITypeEditor))]
        public string Isy_DisplayMember
        {
            get { return m_IsyDisplayMember; }
            set
            {
                m_IsyDisplayMember = value;
            }
        }
        [Browsable(true)]
        [Description("")]
        [DisplayName("ValueMember")]
        [Category("Isybau-Referenzlisten Datenbindung")]
        [Editor(typeof(IsyDisplayValueMemberEditor), typeof(UITypeEditor))]
        public string Isy_ValueMember
        {
            get { return m_IsyValueMember; }
            set
            {
                m_IsyValueMember = value;
            }
        }

        /// <summary>
        /// Passes straight through to refcombo. When the panel has no EvdaniaRefComboBox child, the
        /// getter returns null and the setter drops the value.
        /// </summary>
        [Browsable(false)]
        [Description("Bei einer RefCombobox, dh. wenn die anzuzeigende Propterty eine Referenz ist und sie als Combobox angezeigt wird, gibt es die Möglichkeit die Auswahlliste durch eine Bedingung programmgesteuert einzuschränken.")]
        public Func<IBusinessEntity, bool> RefCombo_EntityInListCondition
        {
            get
            {
                if (refcombo != null)
                    return refcombo.EntityInListCondition;
                else
                    return null;
            }
            set
            {
                if (refcombo != null)
                    refcombo.EntityInListCondition = value;
            }
        }

        /// <summary>
        /// Hands clearing to the active editor; does nothing when no editor has been captured.
        /// </summary>
        public void SetNull()
        {
            if (control != null)
                control.SetNull();
        }

        public List<TypEnumWertePaarAdv> GetListComboEnums()
        {
            // The exact type comparison means a subclass of EvdaniaComboBox as active editor
            // yields null, not its list.
            if (control != null && control.GetType() == typeof(EvdaniaComboBox))
            {
                EvdaniaComboBox comb = control as EvdaniaComboBox;
                return comb.GetListComboEnums();
            }
            return null;
        }

        public void SetListComboEnums(List<TypEnumWertePaarAdv> list)
        {
            if (control != null && control.GetType() == typeof(EvdaniaComboBox))
            {
                EvdaniaComboBox comb = control as EvdaniaComboBox;
                comb.SetListComboEnums(list);
            }
        }

        /// <summary>
        /// Wird eine EvdaniaListComboBox verwendet, können über das Control Listen-Elemente gesetzt werden
        /// </summary>
        /// <param name="list"></param>
        public void SetListCombo(List<string> list, string selected = "")
        {
            // Acts only when the active editor is exactly an EvdaniaListComboBox. An empty or
            // omitted selection replaces the items and keeps the current text.
            if (control != null && control.GetType() == typeof(EvdaniaListComboBox))
            {
                var combo = control as EvdaniaListComboBox;
                combo.SetListenElemente(list);
                if (!String.IsNullOrEmpty(selected))
                    combo.Text = selected;
            }
        }

        public void SetListComboNotEditable()
        {
            // DropDownList limits the entry to items in the list, so the list combo no longer
            // accepts free text.
            if (control.GetType() == typeof(EvdaniaListComboBox))
            {
                var combo = control as EvdaniaListComboBox;
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }

        /// <summary>
        /// Damit können Fehler im ErrorProvider anzeigen lassen, wenn nicht bereits Änderungen vorgenommen wurden.
        /// </summary>
        public void SetErrorProvider()
        {
            // Without a current entity there is nothing to check, so the error display is left as
            // it is.
            if (currentEntity == null)
                return;
            if (control != null)
            {
                // Lets the editor's manager show errors at once, without waiting for a user edit
                // to trigger validation.
                control.Manager.SetError();
            }
        }

        /// <summary>
        /// Raised by Control_DoubleClick with the panel's DataMember, from the info button or a
        /// double-click on a reference editor.
        /// </summary>
        public event ShowHEDialogEventHandler ShowHEDialog;

        /// <summary>
        /// Der DataMember wird im Designer gesetzt.
        /// In EvdaniaPropertyPanel wurden die Controls nicht besonders benannt, so dass der Designer explizit für die 
        /// Zuweisungen die entsprechende Property des Models BusinessEntity1 verwendet.
        /// Ist die Property eine Referenz APropRef, wird die Property A verwendet. Im Erzeuger muß dafür eine 
        /// Datasource der Länge 1 angelegt werden.
        /// </summary>
        [Editor(typeof(DataMemberEditor), typeof(UITypeEditor))]
        public string DataMember
        {
            get
            {
                return m_DataMember;
            }
            set
            {
                // At runtime the value is only stored, and labels and binding follow on the next
                // SetDataBinding. At design time, SetDataMember refreshes the labels at once.
                m_DataMember = value;
                if (DesignMode)
                    SetDataMember(false);
            }
        }
        /// <summary>
        /// Precedence: the panel's own DisplayName, then the entity's display name for DataMember,
        /// and otherwise m_DisplayName as it is (null or empty).
        /// </summary>
        private string GetDisplayName(BaseEntity entity)
        {
            // wenn DisplayName im Panel gesetzt wird, wird diese verwendet
            if (!String.IsNullOrEmpty(m_DisplayName))
                return m_DisplayName;
            // sonst wird hier DisplayName aus Objektmodell verwendet
            if (entity != null)
                return entity.GetDisplayName(m_DataMember);
            else
                return m_DisplayName;
        }
        private void SetDataMember(bool saveIdxDataControl)
        {
            // Bestimmung des DisplayNames über das DataModel
            // ist DataClass gesetzt, wird der DisplayName aus der DataClass bestimmt
            // fall DataClass nicht gesetzt ist, wird über den Designer in der Datasource DataSource<DataClass>
            // nachgesehen
            if (!String.IsNullOrEmpty(m_DataClass) && !String.IsNullOrEmpty(m_DataMember))
            {
                BaseEntity tmp;
                tmp = BaseEntity.CreateEntity(m_DataClass);
                if (lblName != null) lblName.Text = GetDisplayName(tmp);
                if (lblUnit != null)
                {
                    lblUnit.Text = tmp.GetUnit(m_DataMember);
                    if (lblUnit.Text.Length > 0)
                    {
                        lblUnit.Visible = true;
                    }
                }

            }
            else
            {
                if (lblName != null)
                    lblName.Text = m_DataMember;
                // Falls back to the panel's own first DataBinding: an empty DataMember is taken
                // from its field, a different one produces a message box, and a matching one reads
                // labels from a fresh instance of the bound type.
                if (DataBindings.Count > 0)
                {
                    if (m_DataMember == "" || m_DataMember == null)
                        m_DataMember = DataBindings[0].BindingMemberInfo.BindingField;
                    if (m_DataMember != DataBindings[0].BindingMemberInfo.BindingField)
                        MessageBox.Show("DataMember entspricht nicht DataBinding:" + m_DataMember + "/" + DataBindings[0].BindingMemberInfo.BindingField);
                    else
                    {
                        // Precondition: the binding's DataSource must be a BindingSource whose own
                        // DataSource is a Type, as designer-typed sources are; the casts throw
                        // otherwise.
                        EvdaniaObjektDO tmp = Activator.CreateInstance((Type)((BindingSource)DataBindings[0].DataSource).DataSource) as EvdaniaObjektDO;
                        if (tmp != null && m_DataMember != null && lblName != null && lblUnit != null)
                        {
                            lblName.Text = tmp.GetDisplayName(m_DataMember);
                            lblUnit.Text = tmp.GetUnit(m_DataMember);
                            if (lblUnit.Text.Length > 0)
                            {
                                lblUnit.Visible = true;
                            }
                        }
                    }
                }
            }
            // AutoSize is switched off first so that the fixed 30 x 18 size is kept.
            if (check != null)
            {
                check.AutoSize = false;
                check.Size = new System.Drawing.Size(30, 18);
            }
        }

        /// <summary>
        /// Name der Klasse, aus der eine Property mit dem Control dargestellt werden soll. 
        /// Die Angabe ist für den Designer hilfreich. Sonst nicht notwendig
        /// </summary>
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
                // As with DataMember, labels are refreshed at once only at design time.
                m_DataClass = value;
                if (DesignMode)
                    SetDataMember(false);
            }

        }

        /// <summary>
        /// Siehe auch unter DateTimePicker CustomFormat, hier wird nur der Setter von "txt.CustomFormat"
        /// aufgerufen
        /// 
        /// </summary>
        /// <value></value>
        [DefaultValue("")]
        public string CustomFormat
        {
            get
            {
                if (txt != null)
                    return txt.CustomFormat;
                else
                    return "";
            }
            // A non-empty format also switches the text box to custom formatting. An empty one
            // only clears the format string. SetDataBinding later also copies this format to the
            // date-time picker.
            set
            {
                if (txt != null)
                {
                    if (value.Length > 0)
                    {
                        txt.CustomFormat = value;
                        txt.FormatType = C1.Win.Input.FormatType.Custom;
                    }
                    else
                        txt.CustomFormat = "";
                }
            }

        }
        /// <summary>
        /// Ist der Displayname null wird der from dem Objektmodell eingelesene Wert genommen.
        /// </summary>
        [DefaultValue("")]
        [Description("Alternativer Bezeichnung vor dem Textfeld. Überschreibt den DisplayName aus dem Objektmodell.")]
        [Localizable(true)]
        public string DisplayName
        {
            get
            {
                return m_DisplayName;
            }
            // Label text priority: the explicit name; otherwise the bound entity's display name
            // for DataMember; otherwise existing label text is kept, and an empty label gets
            // DataMember at design time or the control's Name at runtime.
            set
            {
                m_DisplayName = value;
                if (lblName != null)
                {
                    if (string.IsNullOrEmpty(m_DisplayName))
                    {
                        if (m_DataMember != null && currentEntity != null)
                        {
                            lblName.Text = currentEntity.GetDisplayName(m_DataMember);
                        }
                        else if (string.IsNullOrEmpty(lblName.Text))
                        {
                            if (base.DesignMode)
                                lblName.Text = m_DataMember;
                            else
                                lblName.Text = Name;
                        }

                    }
                    else
                    {
                        lblName.Text = m_DisplayName;
                    }
                }
            }
        }

        /// <summary>
        /// Takes effect only when the property is not an enum, Isy-typed, a string combo, bool or
        /// DateTime, because SetDataBinding tests those first.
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
        /// Only applies when the bound property's type is string; it then uses the editable
        /// EvdaniaListComboBox.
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
        /// Adds a "..." button with an open dialog. If Export is also set, the save dialog is used.
        /// </summary>
        [Description("Bei einem Dateinamen gibt es die Möglichkeit des Dateiauswahldialoges")]
        public bool IstDateinameImport
        {
            get
            {
                return bIstDateinameImport;
            }
            set
            {
                bIstDateinameImport = value;
            }
        }

        [Description("Bei einem Dateinamen gibt es die Möglichkeit des Dateiauswahldialoges")]
        public bool IstDateinameExport
        {
            get
            {
                return bIstDateinameExport;
            }
            set
            {
                bIstDateinameExport = value;
            }
        }
        /// <summary>
        /// Passed unchanged as Filter to the open and save dialogs.
        /// </summary>
        [DefaultValue("")]
        [Description("Filter für die Dateidialoge. Nur bei IstDateiImport oder IstDateiExport TRUE sinnvoll.")]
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
        [DefaultValue("")]
        [Description("Default Extension für Dateinamen. Nur bei IstDateiImport oder IstDateiExport TRUE sinnvoll.")]
        public string DefaultExt
        {
            get
            {
                return m_DefaultExt;
            }
            // Normalises to lower case with a leading dot, so OnValidating can compare directly:
            // "CSV" becomes ".csv" and ".Txt" becomes ".txt".
            set
            {
                m_DefaultExt = value;
                if (!string.IsNullOrEmpty(m_DefaultExt))
                {
                    m_DefaultExt = m_DefaultExt.ToLower();
                }
                if (!m_DefaultExt.StartsWith("."))
                {
                    m_DefaultExt = "." + m_DefaultExt;
                }
            }
        }

        /// <summary>
        /// Used only in OnValidating, for file-name text boxes that already have an extension.
        /// </summary>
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
        /// Enabled required fields (not optional, not calculated and not GUI read-only) get
        /// NotOptionalColor, other enabled fields get EnabledBackColor and disabled ones get
        /// DisabledBackColor. The flags are read through control.Manager.entity, so the editor must
        /// be bound first.
        /// </summary>
        public void SetEnabledAndColor(bool en)
        {
            
            Color col = EnabledBackColor;
            if (en)
            {
                if (control.Manager.entity.GetOptional(m_DataMember) == false && (control.Manager.entity.GetCalculated(m_DataMember) == false) && (control.Manager.entity.GetGUIReadOnly(m_DataMember) == false))
                {
                    col = NotOptionalColor;
                }
            }
            else
            {
                col = DisabledBackColor;
            }
            SetEnabledAndColor(en, col);

        }
        public void SetEnabledAndColor(bool en, Color col)
        {
            // In both branches the colour is set before Enabled takes its final value.
            if (this.Enabled == true)
            {
                BackColor = col;
                Enabled = en;
            }
            else
            {
                // Bugfix Evdania08.02.01: Bei deselektiertem und disabled Element will die BackColor nicht wechseln
                // deshalb: erst aktivieren, Color switchen, wieder disablen
                Enabled = true;
                BackColor = col;
                Enabled = en;
            }
        }

        /// <summary>
        /// Bei Bedarf kann enabled überschrieben werden, falls das Element selber noch etwas tun möchte
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // For a panel that is not reference-bound, disabling first makes the manager show
                // errors and then disables the editor. The base Enabled is always set last.
                // Because this is "new", callers holding the panel as a plain Control bypass this
                // logic.
                if (control != null && RefProperty == null)
                {
                    // neu 15.11.2022: wenn disable wird Fehler gesetzt
                    if (!value)
                    {
                        control.Manager.SetError();
                    }
                    control.Enabled = value;
                }
                base.Enabled = value;
            }
        }
        public new Color BackColor
        {
            // Reads and writes the active editor's colour, not the panel's. Without an editor the
            // getter gives Color.Empty and the setter does nothing.
            get
            {
                if (control != null)
                    return control.BackColor;
                else
                    return Color.Empty; 
            }
            set
            {
                if (control != null)
                    control.BackColor = value;
            }
        }

        /// <summary>
        /// Copied into refcombo only when SetDataBinding takes the reference-combo branch.
        /// </summary>
        [Description("Wird die ComboBox für die Referenzen auch mit Objekten aus Kindklassen gefüllt? (z.B. bei Sonderprofilen)")]
        public bool FillComboWithChild
        {
            get
            {
                return m_FillComboWithChild;
            }
            set { m_FillComboWithChild = value; }
        }

        /// <summary>
        /// Set the BackColor of the EvdaniaControl
        /// </summary>
        /// <param name="color"></param>
        public void SetControlBackColor(Color color)
        {
            if (control != null)
                control.BackColor = color;
        }

        /// <summary>
        /// Rebinds without choosing the editor again. It relies on control, and on RefProperty if
        /// set, from an earlier SetDataBinding, and creates a fresh instance of t for the manager.
        /// </summary>
        public void JustSetDataBinding(BindingSource dataSource, Type t, ToolTip tt, ErrorProvider errorProv, ErrorProvider warningProv)
        {
            EvdaniaObjektDO tmp = Activator.CreateInstance(t) as EvdaniaObjektDO;
            if (RefProperty == null)
            {
                control.Manager.Init(dataSource, m_DataMember, tt, tmp, this);
            }
            else
            {
                InitRefControl();
            }
        }

        public void SetDataBinding(BindingSource dataSource, Type t, ToolTip tt, ErrorProvider errorProv, ErrorProvider warningProv)
        {
            // The providers are stored before the early exit, so even a repeated call updates
            // them.
            errorProvider = errorProv;
            warningProvider = warningProv;


            // Same type, source and tooltip with an editor already chosen: only the editor's
            // Enabled state is brought back in line with the panel.
            if (m_Typ == t && m_DataSource == dataSource && m_Tooltip == tt && control != null)
            {
                control.Enabled = Enabled;
                return;
            }
            m_Typ = t;
            // The handler is moved from the old source to the new one, so only the source
            // currently bound drives DataSource_PositionChanged.
            if (m_DataSource != null)
            {
                m_DataSource.CurrentChanged -= DataSource_PositionChanged;
            }
            m_DataSource = dataSource;
            m_Tooltip = tt;
            m_DataSource.CurrentChanged += new EventHandler(DataSource_PositionChanged);
            // welche Klasse wird verwendet
            EvdaniaObjektDO tmp = Activator.CreateInstance(t) as EvdaniaObjektDO;

            // wenn im Datamember nicht einen Punkt vorkommt sonst ist es eine Navigations-Property
            // Punkt darf im DataMember noch nicht deaktivieren, Test zukünftig in SetReferenceDatabinding
            if (m_DataMember.Contains("."))
            {
                // A dotted path never edits directly through the text box, and bReferenz keeps the
                // value from any earlier call.
                if (txt != null) txt.Enabled = false;
            }
            else
            {
                if (txt != null) txt.Enabled = true;
                // The reference test is a naming convention: the class also has a property named
                // DataMember + "Ref".
                bReferenz = ((tmp.GetType().GetProperty(m_DataMember + "Ref")) != null);
            }
            if (lblName != null)
                lblName.Text = GetDisplayName(tmp);
            if (lblUnit != null)
            {
                lblUnit.Text = tmp.GetUnit(m_DataMember);
                // Unlike SetDataMember, this also hides the unit label when there is no unit.
                lblUnit.Visible = !string.IsNullOrEmpty(lblUnit.Text);
            }

            // Bestimmung des Datatypen
            if (m_DataMember == null)
            {
                // With no DataMember, the panel is marked light pink and no editor is chosen.
                BackColor = Color.LightPink;
                if (txt != null) txt.Text = "m_DataMember ist NULL";
                return;
            }
            Type ptype = null;
            // A null result means either a dotted path or a property the class does not have; the
            // Contains check below separates the two.
            PropertyInfo pi = tmp.GetType().GetProperty(m_DataMember);

            if (dataSource.Current != null)
                currentEntity = dataSource.Current as BusinessEntity;
            else
                currentEntity = null;
            // wenn pi == NULL dann handelt es sich um einen Referenzprop
            if (pi == null)
            {
                if (!(m_DataMember.Contains('.')))
                {
                    // nicht vorhande Property
                    BackColor = Color.LightPink;
                    // A property the class does not have: the panel turns light pink and stays
                    // unbound.
                    return;
                }
                else
                {
                    if (dataSource.Current != null)
                    {
                        // The path can only be resolved against a current item. Without one, ptype
                        // stays null and the method stops at the ptype check below.
                        RefProperty = ReferenzProperty.GetReferenzProperty(dataSource.Current as BusinessEntity, m_DataMember);
                        if (RefProperty == null)
                        {
                            if (txt != null)
                                txt.Enabled = false;
                            return;
                        }

                        // Lets entity_PropertyChanged rebind when the first segment of the path is
                        // replaced on the current entity.
                        currentEntity.PropertyChanged += propertyChangedEventHandler;

                        // Datatyp
                        ptype = RefProperty.DataType;
                        // For reference paths, the labels come from the resolved ReferenzProperty
                        // and replace the values set just above.
                        lblName.Text = RefProperty.DisplayName;
                        lblUnit.Text = RefProperty.Unit;
                        if (lblUnit.Text.Length > 0)
                        {
                            lblUnit.Visible = true;
                        }
                    }

                }
            }
            else
            {
                // Datatyp
                ptype = pi.PropertyType;
            }
            // No type known yet: no editor is chosen and nothing is bound.
            if (ptype == null) return;
            // Bestimmung des Controltyps
            // wenn die Property eine Referenz ist, dann wird der Button aktiviert
            if (bReferenz)
            {
                // A designer-placed button becomes the info button that raises ShowHEDialog.
                if (button != null)
                {
                    button.Click += new EventHandler(Control_DoubleClick);
                    button.Image = Evdania.Gui.Controls.Properties.Resources.InformationButton;
                    button.UseCompatibleTextRendering = useCompatibleTextRendering;
                    toolTip1.SetToolTip(button, Resources.ObjDialogOeffnen);
                }

            }


            // Bestimmung der Controls
            //-------------------------

            // es ist ein Enum-Feld, dann spezielle Combobox
            if (ptype.IsEnum)
            {
                // Enum properties use EvdaniaComboBox in DropDownList style, so only defined
                // values can be picked; the text box is hidden and disabled.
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
            // Isybau Referenzlisten
            else if (!string.IsNullOrWhiteSpace(Isy_TypeName))
            {
                // The Isy branch copies the four Isy settings into listcomboIsy before binding,
                // fixed to DropDownList.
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
            // string als Combobox
            else if (ptype == typeof(string) && bStringAlsCombobox)
            {
                // An editable DropDown, so strings outside the list remain allowed.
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
            // bool-Wert
            else if (ptype == typeof(bool) ||
                     (ptype.UnderlyingSystemType == typeof(System.Nullable<bool>))) // neu 7.4.7 wegen Nullable bool            
            {
                // Matches bool and nullable bool alike, because the underlying system type of a
                // nullable bool is the nullable type itself.
                if (txt != null)
                {
                    txt.Visible = false;
                    txt.Enabled = false;
                }
                if (check != null)
                {
                    check.AutoSize = false;
                    check.Size = new System.Drawing.Size(30, 18);
                    //V8.14: Wesentlich bessere Darstellung, auch Farben!
                    check.UseCompatibleTextRendering = useCompatibleTextRendering;
                    check.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    control = check;
                }
                else
                {
                    MessageBox.Show("Keine Datenbindung. " + DataClass + ":" + DataMember + "EvdaniaCheckBox erwartet.");
                    return;
                }
            }
            // Datum/Zeit
            else if (ptype == typeof(System.DateTime))
            {
                // Only a non-nullable DateTime gets the picker, using the text box's custom format
                // or, when it is empty, "dd.MM.yyyy  HH:mm:ss". A nullable DateTime falls through
                // to a later branch.
                if (txt != null)
                {
                    txt.Visible = false;
                    txt.Enabled = false;
                }
                if (datetimePicker != null)
                {

                    datetimePicker.FormatType = C1.Win.Input.FormatType.Custom;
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
            // Referenz als Combobox
            else if (bReferenzAlsCombobox)
            {
                // Reference combo: a new info button takes the unit label's position and size.
                txt.Visible = false;
                txt.Enabled = false;
                if (refcombo != null)
                {
                    refcombo.FormattingEnabled = true;
                    refcombo.Sorted = false;
                    refcombo.DropDownStyle = ComboBoxStyle.DropDownList;
                    refcombo.FillComboWithChild = m_FillComboWithChild;
                    control = refcombo;
                    button = new Button();
                    button.Size = lblUnit.Size;
                    button.Location = lblUnit.Location;
                    button.UseCompatibleTextRendering = useCompatibleTextRendering;
                    button.Click += new EventHandler(Control_DoubleClick);
                    button.Image = Evdania.Gui.Controls.Properties.Resources.InformationButton;
                    toolTip1.SetToolTip(button, Resources.ObjDialogOeffnen);
                }
                else
                {
                    MessageBox.Show("Keine Datenbindung. " + DataClass + ":" + DataMember + "Keine Datenbindung. " + DataClass + ":" + DataMember + ":EvdaniaRefComboBox erwartet.");
                    return;
                }


            }
            else if (bIstDateinameImport || bIstDateinameExport)
            {
                // File-name text box: a 29 x 23 "..." button placed at the unit label's position
                // is added to the panel. Export wins over import, and the text box remains the
                // editor.
                button = new Button();
                button.Location = lblUnit.Location;
                button.Text = "...";
                button.TextAlign = ContentAlignment.MiddleCenter;
                button.UseCompatibleTextRendering = useCompatibleTextRendering;
                button.Size = new System.Drawing.Size(29, 23);
                if (bIstDateinameExport)
                {
                    button.Click += new EventHandler(FileExportButton_Click);
                }
                else
                {
                    button.Click += new EventHandler(FileImportButton_Click);
                }

                toolTip1.SetToolTip(button, Resources.DateiDialogOeffnen);
                Controls.Add(button);

                control = txt;
                if (txt == null)
                {
                    MessageBox.Show("Keine Datenbindung. " + DataClass + ":" + DataMember + "EvdaniaTextBox erwartet.");
                    return;
                }

            }

            else // normale Textbox
            {
                // Every remaining type, including dotted paths that did not match a branch above,
                // is edited in the text box.
                control = txt; //normale Textbox
            }

            // at this time is the control set, wenn control == null is a error
            if (control == null)
            {
                MessageBox.Show("Keine Datenbindung. " + DataClass + ":" + DataMember + "control =null.");
                return;
            }
            // wenn ReferenzProperty von Button gefolgt wird
            if (bReferenz)
            {
                // The button height follows the editor when the editor is at least 20 pixels high:
                // a 22-pixel combo gives a 22-pixel button, while an 18-pixel combo keeps the
                // button's own height.
                if (refcombo != null)
                {
                    button.Height = (refcombo.Height >= 20) ? refcombo.Height : button.Height;
                }
                else
                {
                    button.Height = (txt.Height >= 20) ? txt.Height : button.Height;
                }
            }
            // With no current item the editor starts disabled. Binding then goes to the manager
            // directly, or for a reference path through InitRefControl and the referenced object.
            if (m_DataSource.Current == null && control != null)
                control.Enabled = false;

            // Databinding
            // control vom Typ EvdaniaUserControl
            // wenn die Property eine Referenz ist (z.B. a.b.c) dann wird das Databinding vom Unterobjekt genommen
            if (RefProperty == null)
                control.Manager.Init(dataSource, m_DataMember, tt, tmp, this);
            else
                InitRefControl();

            // Event bei Doppelklick
            if (bReferenz)
            {
                // Double-clicking the reference combo, or the text box when there is none, raises
                // ShowHEDialog.
                if (refcombo != null)
                    refcombo.MouseDoubleClick += Control_DoubleClick;
                else
                    txt.MouseDoubleClick += Control_DoubleClick;
            }


            // Every non-Label child follows the panel's Enabled state. The exact type test means
            // Label subclasses are switched as well.
            foreach (Control a in Controls)
            {
                if (a.GetType() != typeof(System.Windows.Forms.Label))
                    a.Enabled = Enabled;
            }

            // Tab order inside the panel: the editor first, then the button.
            if (control != null)
                (control as Control).TabIndex = 0;
            if (button != null)
                button.TabIndex = 1;
            if (control is ComboBox)
            {
                ComboBox c = control as ComboBox;
                // Combo editors relay their selection changes through ComboSelectedIndexChanged.
                c.SelectedIndexChanged += EvdaniaUserControl_SelectedIndexChanged;
            }
        }

        public event CombSelectedIndexChangedEventHandler ComboSelectedIndexChanged;

        private void EvdaniaUserControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The active editor, not the panel, is passed as sender.
            if (ComboSelectedIndexChanged != null)
                ComboSelectedIndexChanged(control, new EventArgs());
        }


        private void DataSource_PositionChanged(object sender, EventArgs e)
        {
            // The subscription follows the current item: it is removed from the previous entity
            // before it is added to the new one.
            if (currentEntity != null)
                currentEntity.PropertyChanged -= propertyChangedEventHandler;
            if (m_DataSource.Current != null)
            {
                (m_DataSource.Current as EvdaniaObjektDO).PropertyChanged += propertyChangedEventHandler;
                currentEntity = m_DataSource.Current as BusinessEntity;
            }
            else
            {
                currentEntity = null;
            }
            // A dotted path must be resolved again against the new current item.
            if (m_DataMember.Contains("."))
                InitRefControl();
        }

        private void entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Wenn ein Änderung an einer Property erfolgt, muss bei einer Typ-Änderung die 
            // Datenbindung des Referenz-Subtyps neu erfolgen
            if (m_DataMember.StartsWith(e.PropertyName + "."))
                InitRefControl();
        }

        public void InitRefControl()
        {
            EvdaniaObjektDO refbase = null;
            // With no current item the editor is cleared and nothing is bound.
            if (m_DataSource.Current == null)
            {
                if (control != null)
                    control.SetNull();
                return;
            }
            else
            {
                // wenn control == null
                // ursprünglich wurde falls DataSource wegfällt, enabled false gesetzt.
                // falls ein neues Objekt angehängt wird, wurde nicht enabled gesetzt
                // da wird jetzt inhaltliche gelöst
                if (control == null)
                {
                    // No editor yet: full SetDataBinding runs with the stored arguments to choose
                    // one first.
                    SetDataBinding(m_DataSource, m_Typ, m_Tooltip, errorProvider, warningProvider);
                    return;
                }
                // RefProperty is resolved once and then reused for later current items.
                if (RefProperty == null)
                    RefProperty = ReferenzProperty.GetReferenzProperty(m_DataSource.Current as BusinessEntity, m_DataMember);

                if (RefProperty != null)
                {
                    // Reads the object at the first part of the path. Its member
                    // RefProperty.DataMemberRef is then shown through a one-item BindingSource,
                    // read-only and greyed.
                    refbase = (m_DataSource.Current as EvdaniaObjektDO).GetPropertyValue(RefProperty.DataMember) as EvdaniaObjektDO;
                    if (refbase != null)
                    {
                        BindingSource bs = new BindingSource(refbase, "");
                        control.Manager.Init(bs, RefProperty.DataMemberRef, m_Tooltip, refbase, this);
                        control.Enabled = false;
                        control.BackColor = EvdaniaUserControl.DisabledBackColor;
                    }

                }

                // When the referenced object is missing (or the path did not resolve), the editor
                // is cleared instead of showing a stale value.
                if (control != null && refbase == null)
                {
                    control.SetNull();
                }
            }
        }


        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {

            // The first child field present in this fixed order is validated, not necessarily the
            // active editor: a panel holding both a combo and a text box validates only the combo.
            if (combo != null)
            {
                combo.InternalValidating(e);
            }
            else if (listcombo != null)
            {
                listcombo.InternalValidating(e);
            }
            else if (refcombo != null)
            {
                refcombo.InternalValidating(e);
            }
            else if (check != null)
            {
                check.InternalValidating(e);
            }
            else if (datetimePicker != null)
            {
                datetimePicker.InternalValidating(e);
            }
            else if (txt != null)
            {
                // File-name text boxes with a default extension (".csv" here): "daten" becomes
                // "daten.csv"; "daten.TXT" becomes "daten.csv" only with DefaultExtMandatory;
                // "daten.CSV" stays as it is, because the extension is compared in lower case.
                if ((bIstDateinameExport || bIstDateinameImport) && !string.IsNullOrEmpty(m_DefaultExt))
                {
                    string fileName = txt.Text;
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        string ext = Path.GetExtension(fileName).ToLower();
                        if (string.IsNullOrEmpty(ext))
                        {
                            fileName = fileName + m_DefaultExt;
                        }
                        else if (m_DefaultExtMandatory && ext != m_DefaultExt)
                        {
                            fileName = Path.ChangeExtension(fileName, m_DefaultExt);
                        }

                        // Written back before the text box validates, so the validated value
                        // already carries the extension.
                        txt.Text = fileName;
                    }
                }

                txt.InternalValidating(e);
            }

            // call the base class method
            base.OnValidating(e);
        }

        private void Control_DoubleClick(object sender, EventArgs e)
        {
            // Sends DataMember so the handler knows which property the dialog is for.
            ShowHEDialog(this, new ShowHEDialogEventArgs(m_DataMember));
        }

        private void FileImportButton_Click(object sender, EventArgs e)
        {
            // The dialog starts in the model database directory of the current entity's system. A
            // confirmed choice is stored relative to that database; cancelling leaves the text as
            // it is.
            var openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Title = lblName.Text;
            openFileDialog1.FileName = control.Text;
            openFileDialog1.InitialDirectory = currentEntity.EvdaniaSystem.ModelDatabase.DatabaseDirectory;
            openFileDialog1.Filter = m_Dateifilter;
            openFileDialog1.DefaultExt = m_DefaultExt;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                control.Text = currentEntity.EvdaniaSystem.RelativePathToModelDB(openFileDialog1.FileName);
            }

        }

        private void FileExportButton_Click(object sender, EventArgs e)
        {
            // Same flow as the import dialog, with a save dialog.
            var saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Title = lblName.Text;
            saveFileDialog1.FileName = control.Text;
            saveFileDialog1.InitialDirectory = currentEntity.EvdaniaSystem.ModelDatabase.DatabaseDirectory;
            saveFileDialog1.Filter = m_Dateifilter;
            saveFileDialog1.DefaultExt = m_DefaultExt;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                control.Text = currentEntity.EvdaniaSystem.RelativePathToModelDB(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Jedes EvdaniaPropertyPanel muss den DataMember im Designer aktualisieren, wenn eine Datenklasse geändert 
        /// wird. In einer EvdaniaEntityEditForm-Instanz wird im Designer bei Änderung der Datenklasse das
        /// Property-Panels ausgeblendet, da das EntityEditFor im Designer über keine Business-Instanz verfügt, 
        /// die die Bedingungen prüfen könnte.
        /// Diesen (internen) Editor aufrufen
        /// </summary>
        public static void DesignModeHelper(Control parent)
        {
            // Only direct children are visited, so panels nested in other containers are not
            // refreshed.
            foreach (Control tmp in parent.Controls)
            {
                if (tmp is EvdaniaPropertyPanel)
                    (tmp as EvdaniaPropertyPanel).SetDataMember(true);
            }
        }

        private void c1Sizer1_Enter(object sender, EventArgs e)
        {
            // bug in c1Sizer: it does not focus the control, so I focus it here and
            // the control itself sets its manager to focus, so when the user now 
            // directly types, some data will end up in the control
            // Focus do NOT work with combobox or referencecombobox or checkbox. button doesn`t
            if (control != null)
                (control as Control).Focus();
        }

        [Browsable(false)]
        public bool UseCompatibleTextRendering
        {
            get
            {
                return useCompatibleTextRendering;
            }
            set
            {
                // Stored for buttons created later and pushed to the check box, button and labels
                // that already exist.
                useCompatibleTextRendering = value;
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

        private void EvdaniaPropertyPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            // The first matching "is" test wins, so a child deriving from a type tested earlier
            // lands in that earlier field.
            if (e.Control is EvdaniaTextBox)
            {
                // Each editor child also becomes the active control, so the editor added last is
                // active until SetDataBinding chooses.
                control = txt = (EvdaniaTextBox)e.Control;
            }
            else if (e.Control is EvdaniaLabel_Name)
                lblName = (EvdaniaLabel_Name)e.Control;
            else if (e.Control is EvdaniaLabel_Unit)
                lblUnit = (EvdaniaLabel_Unit)e.Control;
            else if (e.Control is EvdaniaComboBox)
            {
                control = combo = (EvdaniaComboBox)e.Control;
            }
            else if (e.Control is EvdaniaCheckBox)
            {
                control = check = (EvdaniaCheckBox)e.Control;
            }
            else if (e.Control is EvdaniaDateTimePicker)
            {
                control = datetimePicker = (EvdaniaDateTimePicker)e.Control;
            }
            else if (e.Control is EvdaniaListComboBox)
            {
                control = listcombo = (EvdaniaListComboBox)e.Control;
            }
            else if (e.Control is EvdaniaListComboBoxIsy)
            {
                control = listcomboIsy = (EvdaniaListComboBoxIsy)e.Control;
            }
            else if (e.Control is EvdaniaRefComboBox)
            {
                control = refcombo = (EvdaniaRefComboBox)e.Control;
            }
            else if (e.Control is Button)
            {
                button = (Button)e.Control;
            }
        }

        private void EvdaniaPropertyPanel_ControlRemoved(object sender, ControlEventArgs e)
        {
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container, which holds the tooltip, before the base panel is
            // disposed.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // EvdaniaPropertyPanel
            // 
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Size = new System.Drawing.Size(260, 24);
            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.EvdaniaPropertyPanel_ControlAdded);
            this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.EvdaniaPropertyPanel_ControlRemoved);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
