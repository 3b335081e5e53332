/*
 * Hosts one labelled data-entry field: a name label, an editor and an optional unit label or "..."
 * button, laid out in a C1Sizer grid. SetDataBinding looks up the bound property's type on a fresh
 * instance of the bound type, picks and builds a matching editor, and arranges the grid through
 * SetControlsAufC1SizerGrid. It then hands the BindingSource and DataMember to the editor's
 * manager. A DataMember with a dot ("A.B") is shown read-only through a ReferenzProperty;
 * InitRefControl rebinds it whenever the BindingSource's current object or that object's first
 * path property changes. Event subscriptions to the BindingSource, the current entity and combo
 * editors are moved on each rebind and dropped in Dispose.
 */
#pragma warning disable CA1416

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using C1.Win.Input;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;
using Environment = System.Environment;
using ComboBox = System.Windows.Forms.ComboBox;

namespace Evdania.Gui.Forms;

/// <summary>
///     Class to implement a user control for data entry.
/// </summary>
public class EvdaniaUserControl : UserControl, IBrowsableEvdaniaUserControl, IEvdaniaUserControl, IDataClassMemberBrowsable
{
    #region Delegates

    /// <summary>
    /// Signature of ComboSelectedIndexChanged; the sender passed is the inner editor, not this user
    /// control.
    /// </summary>
    public delegate void CombSelectedIndexChangedEventHandler(object sender, EventArgs args);

    #endregion

    // Standardfarbe fuer Optionale Felder im EvdaniaUserControl
    public static Color NotOptionalColor = Color.Aquamarine;

    /// <summary>
    /// When the reported OS major version is 7 the system window color is used, otherwise the
    /// system control color; InitRefControl paints read-only reference editors with it.
    /// </summary>
    public static Color DisabledBackColor = Environment.OSVersion.Version.Major == 7 ? Color.FromKnownColor(KnownColor.Window) : Color.FromKnownColor(KnownColor.Control);
    public static Color EnabledBackColor = Color.FromKnownColor(KnownColor.White);

    #region Fields

    /// <summary>
    /// Copied to the Isy list combo only when SetDataBinding creates it; changing the Isy_*
    /// properties afterwards has no effect until the next full rebind.
    /// </summary>
    private bool m_IsyNullable = true;

    /// <summary>
    /// Default display member handed to the Isy list combo unless the designer sets another.
    /// </summary>
    private string m_IsyDisplayMember = "WertBedeutung";
    private string? m_IsyValueMember;

    /// <summary>
    /// BindingSource from the last SetDataBinding; its CurrentChanged event is hooked to
    /// DataSource_PositionChanged for as long as it is stored here.
    /// </summary>
    private BindingSource? m_DataSource;
    private string? m_DataMember;
    private string m_DataClass = "";

    /// <summary>
    ///     die Comboboxen
    /// </summary>
    private EvdaniaComboBox? combo;
    private EvdaniaCheckBox? check;
    private EvdaniaDateTimePicker? datetimePicker;
    private EvdaniaRefComboBox? refcombo;
    private EvdaniaListComboBox? listcombo;
    private EvdaniaListComboBoxIsy? listcomboIsy;
    private Button? button;

    /// <summary>
    /// Resolved path property for a dotted DataMember; non-null means the editor shows a value of a
    /// referenced object and stays disabled.
    /// </summary>
    private ReferenzProperty? RefProperty;

    private bool m_DisplayNameShow = true;
    private string? m_DisplayName;

    private bool bMultiline;

    /// <summary>
    /// True when the bound property has a companion "&lt;DataMember&gt;Ref" property, directly or
    /// on an extension type; such fields get an info button and open the HE dialog on double click.
    /// </summary>
    private bool bReferenz;
    private bool bReferenzAlsCombobox;
    private bool bReferenzAlsComboboxNullable;
    private bool bStringAlsCombobox;
    /// <summary>
    /// Steuert die Darstellung des Controls: general true=gesamte Breite; false: Label: m_DataMember + unit; textbox: Wert
    /// Steuert auch den Zugriff auf die nächste Spalte über c1Sizer1.AddControle(.)
    /// </summary>
    private bool bGesamteBreite;
    private bool bKeineEinheit;

    private bool bIstDateinameImport;
    private bool bIstDateinameExport;
    private bool istVerzeichnis;
    private string m_Dateifilter = "";
    private string m_DefaultExt = "";

    private bool m_DefaultExtMandatory;

    private bool m_FillComboWithChild;

    private Type? m_Typ;

    /// <summary>
    /// Column index of the editor in the sizer grid; -1 passed on means "directly after the name
    /// label".
    /// </summary>
    private int idxDataControl;
    /// <summary>
    /// Tooltip passed in SetDataBinding; also the one OverrideTooltip writes to, so OverrideTooltip
    /// needs a prior binding.
    /// </summary>
    private ToolTip? m_Tooltip;
    /// <summary>
    /// -1 means no fixed editor position; any other value is the pixel width given to grid column 0
    /// and forces the editor into column 1.
    /// </summary>
    private int m_ControlPosition = -1;

    /// <summary>
    /// The entity that entity_PropertyChanged is currently attached to, kept apart from
    /// currentEntity so the handler is removed from the same instance after currentEntity has
    /// changed.
    /// </summary>
    private BusinessEntity? entityAssignedInEvent;

    /// <summary>
    /// Stored so that check boxes and buttons created in later bindings get the same rendering
    /// mode.
    /// </summary>
    private bool useCompatibleTextRendering;

    #endregion

    #region Indexers

    /// <summary>
    ///     des enhaltenen Controles.
    /// </summary>
    private IEvdaniaControl? control;

    /// <summary>
    ///     für den BusinessEntity.
    /// </summary>
    protected BusinessEntity? currentEntity;

    /// <summary>The editor was disabled because the source had no current object when it was bound.</summary>
    private bool ohneObjektGesperrt;

    /// <summary>
    ///     Warnprovider
    /// </summary>
    protected ErrorProvider? warningProvider;

    /// <summary>
    ///     Fehlerprovider
    /// </summary>
    protected ErrorProvider? errorProvider;

    /// <summary>
    ///     Warnprovider
    /// </summary>
    public ErrorProvider? WarningProvider => warningProvider;

    /// <summary>
    ///     Fehlerprovider
    /// </summary>
    public ErrorProvider? ErrorProvider => errorProvider;

    #endregion

    #region Construction and Destruction

    /// <summary>
    ///     Initialisiert einen Eingabecontrol, der zur Eingabe/Anzeige von Einzelwerten erdacht ist. Dabei handelt es sich im
    ///     allgemeinen um ein Textfeld,
    ///     ein Datetimepicker oder eine ComboBox. Wird automatisch mit der passenden Eingabe-Art belegt.
    /// </summary>
    public EvdaniaUserControl()
    {
        // Builds the sizer, text box and labels from the resources; every later layout step works
        // on these designer-made parts.
        InitializeComponent();
        // Makes OnValidating run when focus leaves, so the inner editor can validate and file
        // names can be completed.
        CausesValidation = true;
    }

    /// <summary>
    ///     Benutzte Ressourcen werden bereinigt.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        // Managed cleanup only: events to the BindingSource, the current entity and the combo
        // editor are removed so those longer-lived publishers no longer reference this control.
        if (disposing)
        {
            UnassignPropertyChangedEvent();

            if (control is ComboBox)
                ((ComboBox)control).SelectedIndexChanged -= EvdaniaUserControl_SelectedIndexChanged;

            if (m_DataSource != null)
                m_DataSource.CurrentChanged -= DataSource_PositionChanged;

            components?.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Passed to EvdaniaListComboBoxIsy at bind time; whether the list offers an empty choice is
    /// left to that control.
    /// </summary>
    [Browsable(true)]
    [Description("Kann Wert Null sein")]
    [DisplayName("Nullable")]
    [Category("Isybau-Referenzlisten Datenbindung")]
    public bool Isy_Nullable
    {
        get => m_IsyNullable;
        set => m_IsyNullable = value;
    }

    /// <summary>
    /// A non-blank value makes SetDataBinding use an EvdaniaListComboBoxIsy for every non-enum
    /// property, ahead of the string, bool and date editors.
    /// </summary>
    [Browsable(true)]
    [Description("Name des Typen in der Referenzliste")]
    [Category("Isybau-Referenzlisten Datenbindung")]
    [DisplayName("TypeName")]
    [Editor(typeof(IsyTypeNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string? Isy_TypeName { get; set; }

    [Browsable(true)]
    [Description("")]
    [DisplayName("DisplayMember")]
    [Category("Isybau-Referenzlisten Datenbindung")]
    [Editor(typeof(IsyDisplayValueMemberEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string Isy_DisplayMember
    {
        get => m_IsyDisplayMember;
        set => m_IsyDisplayMember = value;
    }

    [Browsable(true)]
    [Description("")]
    [DisplayName("ValueMember")]
    [Category("Isybau-Referenzlisten Datenbindung")]
    [Editor(typeof(IsyDisplayValueMemberEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string? Isy_ValueMember
    {
        get => m_IsyValueMember;
        set => m_IsyValueMember = value;
    }

    /// <summary>
    /// Forwards to the reference combo, which exists only after a binding with ReferenzAlsCombobox;
    /// before that the setter is ignored and the getter returns null, and a rebind creates a new
    /// combo, so the condition must be set again afterwards.
    /// </summary>
    [Browsable(false)]
    [Description("Bei einer RefCombobox, dh. wenn die anzuzeigende Propterty eine Referenz ist und sie als Combobox " +
                 "angezeigt wird, gibt es die Möglichkeit die Auswahlliste durch eine Bedingung programmgesteuert einzuschränken.")]
    public Func<IBusinessEntity, bool>? RefCombo_EntityInListCondition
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

    #endregion

    #region Methods

    /// <summary>
    /// Without an editor (no binding yet) nothing happens.
    /// </summary>
    public void SetNull()
    {
        if (control != null)
            control.SetNull();
    }

    /// <summary>
    ///     Gibt dieListe der ListComboEnums zurück.
    /// </summary>
    public List<TypEnumWertePaarAdv>? GetListComboEnums()
    {
        // Exact type check: subclasses of EvdaniaComboBox, such as the other combo editors, return
        // null here.
        if (control != null && control.GetType() == typeof(EvdaniaComboBox))
            return ((EvdaniaComboBox)control).GetListComboEnums();
        else
            return null;
    }

    /// <summary>
    ///     Setzt die ListComboEnums.
    /// </summary>
    public void SetListComboEnums(List<TypEnumWertePaarAdv>? list)
    {
        if (control != null && control.GetType() == typeof(EvdaniaComboBox))
            ((EvdaniaComboBox)control).SetListComboEnums(list);
    }

    /// <summary>
    ///     Setzt die ListComboEnums mit der Stringliste, optional auf den als string selektiertern Wert.
    /// </summary>
    public void SetListCombo(List<string>? list, string? selected = "")
    {
        // Only an editor of exactly EvdaniaListComboBox (StringAlsCombobox on a string property)
        // takes the list; a null list is ignored.
        if (control != null && (list != null && control.GetType() == typeof(EvdaniaListComboBox)))
        {
            var comboControl = (EvdaniaListComboBox)control;
            comboControl.SetListenElemente(list);
            // An empty or null selection leaves the combo's text as SetListenElemente left it.
            if (!string.IsNullOrEmpty(selected))
                comboControl.Text = selected;
        }
    }

    /// <summary>
    ///     Ändert ListCombo so, dass Einträge aus der Liste ausgewählt werden können, nicht aber editiert.
    ///     Frei text ist somit ausgeschlossen.
    /// </summary>
    public void SetListComboNotEditable()
    {
        // Turns the editable DropDown style set in SetDataBinding into a pick-only list.
        if (control.GetType() == typeof(EvdaniaListComboBox))
            ((EvdaniaListComboBox)control).DropDownStyle = ComboBoxStyle.DropDownList;
    }

    /// <summary>
    ///     setzt die Fehlermeldung im Control
    /// </summary>
    public void SetErrorProvider()
    {
        // Without a current entity there is nothing to check, so the manager is not asked to set
        // an error.
        if (currentEntity == null)
            return;
        if (control != null)
            control.Manager.SetError();
    }

    #endregion

    #region Events

    /// <summary>
    /// Raised with DataMember by the info button and by double click on reference fields; the host
    /// decides what dialog to show.
    /// </summary>
    public event ShowHEDialogEventHandler? ShowHEDialog;

    #endregion

    #region Binding

    /// <summary>
    /// Name of the bound property; a dot ("A.B") switches SetDataBinding to the read-only reference
    /// path.
    /// </summary>
    [Editor(typeof(DataMemberEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string? DataMember
    {
        get => m_DataMember;
        set
        {
            m_DataMember = value;

            // At run time the labels and layout come from SetDataBinding; only the designer
            // refreshes immediately.
            if (DesignMode) SetDataMember(false);
        }
    }

    /// <summary>
    ///     Legt die Eigenschaft fest, die an das Control gebunden wird
    /// </summary>
    /// <param name="saveIdxDataControl"> gibt an, ob die das EvdaniaDataControl zu behalten ist.</param>
    private void SetDataMember(bool saveIdxDataControl)
    {
        // Designer path: with DataClass set, labels are filled from an entity created by class
        // name, so the form shows real captions and units without data.
        if (!string.IsNullOrEmpty(m_DataClass) && !string.IsNullOrEmpty(m_DataMember))
        {
            var entity = BaseEntity.CreateEntity(m_DataClass!);
            // Label precedence: hidden label, then the explicit DisplayName, then the entity's
            // display name for the member.
            if (!DisplayNameShow)
                lblName.Text = string.Empty;
            else if (!string.IsNullOrEmpty(m_DisplayName))
                lblName.Text = m_DisplayName;
            else
                lblName.Text = entity.GetDisplayName(m_DataMember);

            // The unit label is only made visible here, never hidden; a later empty unit leaves
            // its visibility as it was.
            lblUnit.Text = entity.GetUnit(m_DataMember);
            if (lblUnit.Text.Length > 0)
                lblUnit.Visible = true;

            // DesignModeHelper passes true so the stored editor column is kept; property setters
            // pass false and let the editor follow the label.
            if (saveIdxDataControl)
                SetControlsAufC1SizerGrid(idxDataControl);
            else
                SetControlsAufC1SizerGrid();
        }
        // andernfalls kann man einen default Wert haben, wenn über Datenbindung gearbeitet wird
        else
        {
            // Fallback for forms bound through DataBindings instead of DataClass: the member name
            // itself is shown until a display name is found.
            if (DisplayNameShow)
                lblName.Text = m_DataMember!;

            if (DataBindings.Count > 0)
            {
                // An empty DataMember is taken from the first data binding's field.
                if (m_DataMember == "" || m_DataMember == null)
                    m_DataMember = this.DataBindings[0].BindingMemberInfo.BindingField;
                // The control's DataMember and its first DataBindings entry must name the same
                // field; otherwise a message is shown and labels are left untouched.
                if (m_DataMember != this.DataBindings[0].BindingMemberInfo.BindingField)
                {
                    MessageBox.Show("DataMember entspricht nicht DataBinding:" + m_DataMember + "/" +
                                    this.DataBindings[0].BindingMemberInfo.BindingField);
                    return;
                }

                // Expects the binding's DataSource to be a BindingSource whose DataSource is a
                // Type; an instance of that type supplies display name and unit.
                var theObject = Activator.CreateInstance((Type)((BindingSource)DataBindings[0].DataSource).DataSource!) as EvdaniaObjektDO;

                if (theObject != null && m_DataMember != null)
                {
                    lblName.Text = theObject.GetDisplayName(m_DataMember);
                    lblUnit.Text = theObject.GetUnit(m_DataMember);
                    if (lblUnit.Text.Length > 0) lblUnit.Visible = true;

                    if (saveIdxDataControl)
                        SetControlsAufC1SizerGrid(idxDataControl);
                    else
                        SetControlsAufC1SizerGrid();
                }
            }
        }
    }

    /// <summary>
    /// Only read by SetDataMember; SetDataBinding uses the Type argument instead.
    /// </summary>
    [DefaultValue("")]
    [Editor(typeof(DataClassEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Description("Name der Klasse, aus der eine Property mit dem Control dargestellt werden soll. Die Angabe ist für den Designer hilfreich. Sonst nicht notwendig")]
    public string DataClass
    {
        get => m_DataClass;
        set
        {
            m_DataClass = value;
            if (DesignMode) SetDataMember(false);
        }
    }

    /// <summary>
    /// Text box format; SetDataBinding also uses it for the date picker when it is not empty.
    /// </summary>
    [DefaultValue("")]
    public string? CustomFormat
    {
        get => txt.CustomFormat;
        set
        {
            // A non-empty value switches the text box to the custom format type; an empty one
            // clears the format string but leaves the format type as it was.
            if (value.Length > 0)
            {
                txt.CustomFormat = value;
                txt.FormatType = FormatType.Custom;
            }
            else
            {
                txt.CustomFormat = "";
            }
        }
    }

    /// <summary>
    /// Read when labels are set; changing it later has no effect until DisplayName, DataMember or a
    /// binding sets the label again.
    /// </summary>
    [Description("Soll in dem Labelfeld ein Text angezeigt werden")]
    [DefaultValue(true)]
    public bool DisplayNameShow
    {
        get => m_DisplayNameShow;
        set => m_DisplayNameShow = value;
    }

    /// <summary>
    /// Setting this updates the label at once, unlike DisplayNameShow.
    /// </summary>
    [Description("Alternativer Bezeichnung vor dem Textfeld. Überschreibt den DisplayName aus dem Objektmodell.")]
    [DefaultValue("")]
    [Localizable(true)]
    public string? DisplayName
    {
        get => m_DisplayName;
        set
        {
            m_DisplayName = value;
            // With no explicit name the label takes the current entity's display name, else keeps
            // existing text; only an empty label falls back to DataMember in the designer or to
            // the control's Name at run time.
            if (!DisplayNameShow)
                lblName.Text = string.Empty;
            else if (string.IsNullOrEmpty(m_DisplayName))
            {
                if (m_DataMember != null && currentEntity != null)
                    lblName.Text = currentEntity.GetDisplayName(m_DataMember);
                else if (string.IsNullOrEmpty(lblName.Text))
                    if (DesignMode)
                        lblName.Text = m_DataMember;
                    else
                        lblName.Text = Name;
            }
            else
                lblName.Text = m_DisplayName;
        }
    }

    #endregion

    #region Properties

    /// <summary>
    /// Copied to the text box during SetDataBinding, so it must be set before binding.
    /// </summary>
    [Description("Multiline für das Textfeld")]
    public bool Multiline
    {
        get => bMultiline;
        set => bMultiline = value;
    }

    public ScrollBars ScrollbarsBeiTextfeld
    {
        get => txt.ScrollBars;
        set => txt.ScrollBars = value;
    }

    #endregion

    #region Behaviour

    /// <summary>
    /// Only picked when the property type is not an enum, not bool or DateTime, not a string shown
    /// as combo and no Isy type name is set.
    /// </summary>
    [Description("Referenz als Combobox oder Textfeld")]
    public bool ReferenzAlsCombobox
    {
        get => bReferenzAlsCombobox;
        set => bReferenzAlsCombobox = value;
    }

    /// <summary>
    /// Copied to the reference combo when SetDataBinding creates it.
    /// </summary>
    [Description("Referenz als Combobox, nullable?")]

    public bool ReferenzAlsComboboxNullable
    {
        get => bReferenzAlsComboboxNullable;
        set => bReferenzAlsComboboxNullable = value;
    }

    [Description("String als Combobox")]
    public bool StringAlsCombobox
    {
        get => bStringAlsCombobox;
        set => bStringAlsCombobox = value;
    }
    /// <summary>
    /// Layout switch read by SetControlsAufC1SizerGrid: true puts the editor over every row and
    /// column, leaving no room for name label, unit or button.
    /// </summary>
    [Description("Es wird kein Label für Name und Unit angezeigt, das Control für die Property geht über gesamte Breite des EvdaniaUserControls")]
    public bool GesamteBreite
    {
        get => bGesamteBreite;
        set => bGesamteBreite = value;
    }

    /// <summary>
    /// With no file or folder button, the editor then runs from its column to the last grid column.
    /// </summary>
    [Description("Es wird keine Einheit angezeigt, der Inhalt geht über die restliche Länge")]
    public bool KeineEinheit
    {
        get => bKeineEinheit;
        set
        {
            bKeineEinheit = value;
            // Turning units back on fetches the unit from the current entity; without one the
            // label stays empty until the next binding.
            if (lblUnit != null)
                if (bKeineEinheit)
                {
                    lblUnit.Text = "";
                }
                else
                {
                    if (currentEntity != null) lblUnit.Text = currentEntity.GetUnit(m_DataMember);
                }
        }
    }

    /// <summary>
    /// Export wins over import and import over folder when more than one flag is set, as the button
    /// handler choice in SetDataBinding shows.
    /// </summary>
    [Description("Bei einem Dateinamen gibt es die Möglichkeit des Dateiauswahldialoges")]
    public bool IstDateinameImport
    {
        get => bIstDateinameImport;
        set => bIstDateinameImport = value;
    }

    [Description("Bei einem Dateinamen gibt es die Möglichkeit des Dateiauswahldialoges")]
    public bool IstDateinameExport
    {
        get => bIstDateinameExport;
        set => bIstDateinameExport = value;
    }

    /// <summary>
    /// Alone or with a file flag it marks the field as a path selector; the folder dialog is only
    /// used when neither file flag is set.
    /// </summary>
    [Description("Datei Import bezieht sich auf ein Verzeichnis statt auf eine Datei")]
    public bool IstVerzeichnis
    {
        get => istVerzeichnis;
        set => istVerzeichnis = value;
    }

    /// <summary>
    /// True when any of the three path flags is set; the layout then always reserves a button
    /// column and validation may complete the extension.
    /// </summary>
    private bool IstDateiOderVerzeichnisSelektor => bIstDateinameImport || bIstDateinameExport || istVerzeichnis;


    /// <summary>
    /// Standard OpenFileDialog/SaveFileDialog filter string, handed over unchanged.
    /// </summary>
    [Description("Filter für die Dateidialoge. Nur bei IstDateiImport oder IstDateiExport TRUE sinnvoll.")]
    [DefaultValue("")]
    public string Dateifilter
    {
        get => m_Dateifilter;
        set => m_Dateifilter = value;
    }

    [Description("Default Extension für Dateinamen. Nur bei IstDateiImport oder IstDateiExport TRUE sinnvoll.")]
    [DefaultValue("")]
    public string DefaultExt
    {
        // Normalised to lower case with a leading dot, e.g. "TXT" becomes ".txt"; an empty string
        // becomes ".", which OnValidating treats as "no extension to add".
        get => m_DefaultExt;
        set
        {
            m_DefaultExt = value;
            if (!string.IsNullOrEmpty(m_DefaultExt))
                m_DefaultExt = m_DefaultExt.ToLower();

            if (!m_DefaultExt.StartsWith("."))
                m_DefaultExt = "." + m_DefaultExt;
        }
    }

    /// <summary>
    /// Read in OnValidating: any other extension is replaced, e.g. "plan.txt" becomes "plan.csv"
    /// with DefaultExt ".csv".
    /// </summary>
    [Description("Bei true wird jeder andere Extension durch die DefaultExt ersetzt.")]
    [DefaultValue(false)]
    public bool DefaultExtMandatory
    {
        get => m_DefaultExtMandatory;
        set => m_DefaultExtMandatory = value;
    }

    /// <summary>
    /// Hides the base property so the inner editor follows the enabled state.
    /// </summary>
    public new bool Enabled
    {
        get => base.Enabled;
        set
        {
            // Reference fields are left alone because InitRefControl keeps their editor disabled;
            // disabling any other editor first calls the manager's SetError.
            if (control != null && RefProperty == null)
            {
                if (!value)
                    control.Manager.SetError();

                control.Enabled = value;
            }

            // The user control itself is always set, with or without an editor.
            base.Enabled = value;
        }
    }

    /// <summary>
    /// Redirects to the inner editor; without one, reads give Color.Empty and writes are dropped,
    /// which also applies to the pink marking in SetDataBinding.
    /// </summary>
    public new Color BackColor
    {
        get
        {
            if (control != null)
                return control.BackColor;

            return Color.Empty;
        }
        set
        {
            if (control != null) control.BackColor = value;
        }
    }


    #endregion

    #region Object Methods

    /// <summary>
    /// Returns the first ancestor, starting with the direct parent, that implements
    /// IFrmObjektDialog, or null when there is none.
    /// </summary>
    private IFrmObjektDialog? GetObjektdialog()
    {
        for (var c = (Control)this; c.Parent != null; c = c.Parent)
        {
            var dialog = c.Parent as IFrmObjektDialog;

            if (dialog != null)
                return dialog;
        }

        return null;
    }

    /// <summary>
    /// Raising the event with the bound member lets a subscriber open the dialog for the referenced
    /// object; without subscribers nothing happens.
    /// </summary>
    private void ShowHeDialog()
    {
        if (ShowHEDialog != null)
            ShowHEDialog.Invoke(this, new ShowHEDialogEventArgs(m_DataMember!));
    }

    /// <summary>
    ///     Öffnet den Dateidialog
    /// </summary>
    private void FileImportButton_Click(object sender, EventArgs e)
    {
        // The dialog starts in the model database directory and preselects the current text; the
        // chosen file is stored as a path relative to that database.
        using (var dlg = new OpenFileDialog())
        {
            dlg.Title = lblName.Text;
            dlg.InitialDirectory = currentEntity.EvdaniaSystem.ModelDatabase.DatabaseDirectory;
            if (!string.IsNullOrEmpty(control.Text)) HelperClassOpenFileDialog.SetFile(dlg, control.Text);
            dlg.Filter = m_Dateifilter;
            dlg.DefaultExt = m_DefaultExt;
            if (dlg.ShowDialog() == DialogResult.OK)
                control.Text = currentEntity.EvdaniaSystem.RelativePathToModelDB(dlg.FileName);
        }
    }

    /// <summary>
    ///     Öffnet den Dateidialog
    /// </summary>
    private void FileExportButton_Click(object sender, EventArgs e)
    {
        // Same flow as the import dialog but with a save dialog whose file name starts as the
        // current text.
        using var dlg = new SaveFileDialog();
        dlg.Title = lblName.Text;
        dlg.FileName = control.Text;
        dlg.InitialDirectory = currentEntity.EvdaniaSystem.ModelDatabase.DatabaseDirectory;
        dlg.Filter = m_Dateifilter;
        dlg.DefaultExt = m_DefaultExt;
        if (dlg.ShowDialog() == DialogResult.OK)
            control.Text = currentEntity.EvdaniaSystem.RelativePathToModelDB(dlg.FileName);
    }

    /// <summary>
    ///     Öffnet den Dateidialog
    /// </summary>
    private void FolderImportButtonClick(object? sender, EventArgs e)
    {
        // A cancelled dialog or a blank selection leaves the text unchanged; otherwise the folder
        // is stored relative to the model database.
        using (var folderBrowserDialog1 = new FolderBrowserDialog())
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                if (!string.IsNullOrWhiteSpace(folderBrowserDialog1.SelectedPath))
                    control.Text = currentEntity.EvdaniaSystem.RelativePathToModelDB(folderBrowserDialog1.SelectedPath);
        }
    }

    /// <summary>
    ///     Nur Fürsorglicher Aufruf der C1Sizer-Methode.
    /// </summary>
    private void AddControl(C1.Win.Sizer.C1Sizer sizer, Control ctl, int col, int row, int rowspan, int colspan)
    {
        // Callers pass the grid row before the column, despite the parameter names; rowspan and
        // colspan follow in that order.
        var typename = m_Typ != null ? m_Typ.ToString() : "";
        try
        {
            sizer.AddControl(ctl, col, row, rowspan, colspan);
        }
        catch (Exception e)
        {
            // A failed placement is only logged with the type and member, so layout goes on
            // without that control instead of failing the binding.
            Log.Message(e);
            Log.Message("Typ:" + typename + " DataMember:" + DataMember);
        }
    }

    /// <summary>
    ///     Nur Fürsorglicher Aufruf der C1Sizer-Methode.
    /// </summary>
    private void AddControl(C1.Win.Sizer.C1Sizer sizer, Control ctl, int col, int row)
    {
        var typename = m_Typ != null ? m_Typ.ToString() : "";
        try
        {
            sizer.AddControl(ctl, col, row);
        }
        catch (Exception e)
        {
            Log.Message(e);
            Log.Message("Typ:" + typename + " DataMember:" + DataMember);
        }
    }

    /// <summary>
    ///     Ermittelt, wieviele Spalten von c1Sizer1 das angegebene Control beanspruchen muss mit der ersten Spalte nach (und
    ///     inklusive) der iStart-ten.
    /// </summary>
    private int GetColumnSpan(Control ctl, int iStart)
    {
        // Adds grid column widths from iStart until they cover the control's width; e.g. columns
        // of 29 and a 70-pixel control give 29, 58, 87, so 3 columns.
        var iGesamt = 1;
        try
        {
            var width = c1Sizer1.Grid.Columns[iStart].Size;
            // The loop stops before the last column, so the result is at most Count - 1 - iStart
            // and 1 when iStart is the last column.
            for (var i = iStart; i < c1Sizer1.Grid.Columns.Count - 1; i++)
            {
                iGesamt = i - iStart + 1;
                if (ctl.Width <= width) break;

                // This adds the next column, Columns[i + 1].
                width += c1Sizer1.Grid.Columns[i + 1].Size;
            }
        }
        catch (Exception e)
        {
            Log.Message(e);
            if (ctl != null)
                Log.Message(ctl + " iStart:" + iStart.ToString());
            else
                Log.Message("ctl=null!");
        }

        // After an exception, e.g. an iStart outside the grid, the span counted so far is
        // returned.
        return iGesamt;
    }

    /// <summary>
    ///     Ermittelt die Spalte, wo sich das angegebene Control befindet.
    /// </summary>
    private void GetColumnPosition(Control ctl, out int iPos, out int iSpan)
    {
        // Scans every cell, columns outer and rows inner; iPos is the first column holding the
        // control, -1 if it is not in the grid, and iSpan counts each further cell it occupies.
        iPos = -1;
        iSpan = 1;
        for (var iCol = 0; iCol < c1Sizer1.Grid.Columns.Count; iCol++)
        for (var iRow = 0; iRow < c1Sizer1.Grid.Rows.Count; iRow++)
            if (ctl == c1Sizer1.GetControlAtCell(iRow, iCol))
            {
                if (iPos == -1)
                    iPos = iCol;
                else
                    iSpan++;
            }
    }

    /// <summary>
    ///     Ermittelt die Spalte, wo sich das angegebene Control befindet.
    /// </summary>
    private int GetColumnPosition(Control ctl)
    {
        // Only the column is returned; callers use -1 as "not placed".
        var iPos = -1;
        var iSpan = -1;
        GetColumnPosition(ctl, out iPos, out iSpan);
        return iPos;
    }

    #endregion

    #region Helper

    /// <summary>
    ///     Kann in OnPaint() aufgerufen werden, damit geänderte Label wegen Designänderungen angezeigt werden
    ///     Ist ein Workaround ...
    /// </summary>
    public static void DesignModeHelper(Control parent)
    {
        // Only direct children are visited; each keeps its stored editor column while labels and
        // layout are refreshed.
        foreach (Control child in parent.Controls)
            if (child is EvdaniaUserControl)
                ((EvdaniaUserControl)child).SetDataMember(true);
    }

    #endregion

    #region see GetDataBindung

    /// <summary>
    ///     steuert das Sizerverhalten der Controle in Zusammenhang mit den Summen der Columnsizes
    /// </summary>
    private void SetControlsAufC1SizerGrid()
    {
        // -1 lets the editor start right after the name label.
        SetControlsAufC1SizerGrid(-1);
    }

    /// <summary>
    /// Rebuilds the grid: removes name label, text box and unit label, then places the label in row
    /// 1, the editor over all rows, and after it the unit label or a button column, widening the
    /// grid when needed.
    /// </summary>
    public void SetControlsAufC1SizerGrid(int idxDataControl)
    {
        // Width used to turn a control's pixel width into a column count further down.
        int grosse = 29; //das StandardMaß, so wie im Designer von C1Sizer eingestellt
        int columnSpan, iCol;

        // With a fixed editor position, column 0 gets that width and the rest of the sizer is
        // shared evenly by the other columns.
        if (m_ControlPosition != -1)
        {
            c1Sizer1.Grid.Columns[0].Size = m_ControlPosition;
            // E.g. sizer width 300, ControlPosition 100, splitter width 2 and 5 columns: (300 -
            // 100 - 2 * 4) / 4 = 48 pixels per other column.
            grosse = (c1Sizer1.Width - m_ControlPosition - (c1Sizer1.SplitterWidth * (c1Sizer1.Grid.Columns.Count - 1))) / (c1Sizer1.Grid.Columns.Count - 1);
            for (var i = 1; i < c1Sizer1.Grid.Columns.Count; i++)
            {
                c1Sizer1.Grid.Columns[i].Size = grosse;
            }
        }

        //die Standardposition und der Defaultwert
        columnSpan = 1; // Label nimmt eine Spalte ein
        // The label is narrowed to just under column 0 and keeps its span of 1; without a fixed
        // position its span follows its width.
        if (m_ControlPosition != -1)
        {
            lblName.Width = (m_ControlPosition-3);
        }
        else
        {
            columnSpan = GetColumnSpan(lblName, 0);
        }
        
        // Removing first lets the same controls be placed again on every call without duplicates
        // in the sizer.
        c1Sizer1.Controls.Remove(lblName);
        c1Sizer1.Controls.Remove(txt);
        c1Sizer1.Controls.Remove(lblUnit);

        if (bGesamteBreite)
        {
            // Row 0, column 0, over all rows and columns.
            AddControl(c1Sizer1, txt, 0, 0, c1Sizer1.Grid.Rows.Count, c1Sizer1.Grid.Columns.Count);
        }
        else
        {
            // Name label in row 1, column 0.
            AddControl(c1Sizer1, lblName, 1, 0, 1, columnSpan);
            iCol = columnSpan;
            // An explicit column overrides the one after the label; SetDataBinding passes the text
            // box's current column here.
            if (idxDataControl > -1) iCol = idxDataControl;

            // The span is taken from the text box even when another editor is shown in its place.
            columnSpan = GetColumnSpan(txt, iCol);
                
            // Without unit and without a path button, the editor takes every column from iCol to
            // the end.
            if (bKeineEinheit && !IstDateiOderVerzeichnisSelektor)
            {
                AddControl(c1Sizer1, txt, 0, iCol, c1Sizer1.Grid.Rows.Count, c1Sizer1.Grid.Columns.Count - iCol);
            }
            else
            {
                AddControl(c1Sizer1, txt, 0, iCol, c1Sizer1.Grid.Rows.Count, columnSpan);

                iCol += columnSpan;
                // If the editor already reaches past the grid, the unit label goes into the last
                // column of row 1 and no button is placed.
                if (iCol >= c1Sizer1.Grid.Columns.Count)
                {
                    AddControl(c1Sizer1, lblUnit, 1, c1Sizer1.Grid.Columns.Count - 1);
                }
                else
                {
                    Control? ctlAdd = null;
                    // Reference and path fields get a button in the column after the editor,
                    // resized to a fixed 29 pixels.
                    if (bReferenz || IstDateiOderVerzeichnisSelektor)
                    {
                        ctlAdd = button; // die Buttons
                        // Column sizes are copied so the changed layout can be applied in one
                        // SetSizes call.
                        List<int> lGrossen = new(c1Sizer1.Grid.Columns.Count);
                        foreach (C1.Win.Sizer.Column col in c1Sizer1.Grid.Columns)
                            lGrossen.Add(col.Size);
                                              
                        // E.g. a 50-pixel column gives Delta 21: a 21-pixel column is inserted
                        // after it and it shrinks to 29, keeping the total of 50.
                        int Delta = c1Sizer1.Grid.Columns[iCol].Size - 29;
                        if (Delta > 0)
                        {
                            // A grid column is inserted along with the size entry, so the list and
                            // the grid have the same number of entries.
                            lGrossen.Insert(iCol + 1, Delta);
                            c1Sizer1.Grid.Columns.Insert(iCol + 1);
                        }
                        else if (Delta < 0)
                        {
                            // A column narrower than 29 grows to 29 and the column before it grows
                            // by the shortfall.
                            lGrossen[iCol - 1] = lGrossen[iCol - 1] - Delta;
                        }
                        lGrossen[iCol] = 29;

                        // Column 0 is fixed before the sizes are applied and the button column
                        // after, so grid resizing does not change them.
                        c1Sizer1.Grid.Columns[0].IsFixedSize = true;
                        c1Sizer1.Grid.Columns.SetSizes(lGrossen.ToArray());
                        c1Sizer1.Grid.Columns[iCol].IsFixedSize = true;
                    }
                    else
                    {
                        ctlAdd = lblUnit; // die Einheit
                        // A unit column may grow and shrink with the grid.
                        c1Sizer1.Grid.Columns[iCol].IsFixedSize = false;
                    }

                    // A reference or path field may have no button yet, e.g. when no editor was
                    // built; then nothing follows the editor.
                    if (ctlAdd == null) return;

                    // E.g. a 60-pixel unit label and a column width of 29 give ceil(60 / 29) = 3
                    // columns.
                    columnSpan = (int)Math.Ceiling(ctlAdd.Width / Convert.ToDouble(grosse));

                    // Buttons cover all rows; the unit label starts in row 1 and spans one row
                    // less.
                    if (columnSpan + iCol <= c1Sizer1.Grid.Columns.Count)
                    {
                        if (ctlAdd is Button)
                            AddControl(c1Sizer1, ctlAdd, 0, iCol, c1Sizer1.Grid.Rows.Count, columnSpan);
                        else
                            AddControl(c1Sizer1, ctlAdd, 1, iCol, c1Sizer1.Grid.Rows.Count-1, columnSpan);

                        return;
                    }

                    // na, ist wohl zu lang, Platzmäßig
                    var diff = ctlAdd.Width - c1Sizer1.Grid.Columns[iCol].Size;
                    // The control does not fit, so one column of the missing width is appended and
                    // the whole user control widens by that width plus one splitter.
                    List<int> lGrosse =
                        new(c1Sizer1.Grid.Columns.Count + 1);
                    foreach (C1.Win.Sizer.Column col in c1Sizer1.Grid.Columns)
                        lGrosse.Add(col.Size);

                    lGrosse.Add(diff);
                    Width += diff + c1Sizer1.SplitterWidth;

                    // The column is inserted at the end so the appended size entry lines up with
                    // it in SetSizes.
                    c1Sizer1.Grid.Columns.Insert(c1Sizer1.Grid.Columns.Count);

                    c1Sizer1.Grid.Columns[0].IsFixedSize = true;
                    c1Sizer1.Grid.Columns.SetSizes(lGrosse.ToArray());
                    // The control then spans from iCol through the new last column.
                    AddControl(c1Sizer1, ctlAdd, 1, iCol, c1Sizer1.Grid.Rows.Count - 1,
                        c1Sizer1.Grid.Columns.Count - iCol);
                }
            }
        }
    }

    #endregion

    #region Databinding

    /// <summary>
    /// The handler is moved to the new current object, or dropped when there is none.
    /// </summary>
    private void DataSource_PositionChanged(object sender, EventArgs e)
    {
        UnassignPropertyChangedEvent();
        currentEntity = null;

        if (m_DataSource != null)
            if (m_DataSource.Current != null)
            {
                currentEntity = m_DataSource.Current as BusinessEntity;
                AssignPropertyChangedEvent();
                // The first object (the first one made in an empty list) enables the editor that was disabled
                // without one; the field's and its containers' Enabled still apply.
                if (ohneObjektGesperrt && control != null)
                {
                    ohneObjektGesperrt = false;
                    control.Enabled = true;
                }
            }

        // Dotted members show a value of another object, which has to be looked up again for each
        // current object.
        if (m_DataMember.Contains(".")) InitRefControl();
    }

    /// <summary>
    /// E.g. for DataMember "A.B", a change of property "A" means a different referenced object, so
    /// the display is rebuilt.
    /// </summary>
    private void entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (m_DataMember.StartsWith(e.PropertyName + "."))
            InitRefControl();
    }

    /// <summary>
    /// Shows the referenced property of the current object read-only: the current object's path
    /// property gives another object, and the editor is bound to that object alone.
    /// </summary>
    public void InitRefControl()
    {
        EvdaniaObjektDO? entity = null;

        // Without a current object the editor is cleared.
        if (m_DataSource.Current == null)
        {
            if (control != null) control.SetNull();
        }
        else
        {
            // An editor is missing when SetDataBinding ran without a current object for a dotted
            // member; a full binding with the stored arguments is done now instead.
            if (control == null)
            {
                SetDataBinding(m_DataSource, m_Typ, m_Tooltip, errorProvider, warningProvider);
                return;
            }
            // Resolved once per editor from the first current object and reused for later objects.
            if (RefProperty == null)
                RefProperty =
                    ReferenzProperty.GetReferenzProperty(m_DataSource.Current as BusinessEntity, m_DataMember);

            if (RefProperty != null)
            {
                // Reads the object the path leads to; null when the current object has no
                // reference set.
                entity = ((EvdaniaObjektDO)m_DataSource.Current).GetPropertyValue(RefProperty.DataMember) as EvdaniaObjektDO;
                if (entity != null)
                {
                    // A separate BindingSource on the referenced object keeps the display
                    // independent of the outer list's position.
                    var source = new BindingSource(entity, "");
                    control.Manager.Init(source, RefProperty.DataMemberRef, m_Tooltip, entity, this);
                    // Reference values can only be viewed here; TabStop false also skips the field
                    // when tabbing.
                    control.Enabled = false;
                    TabStop = false;
                    control.BackColor = DisabledBackColor;
                }
            }

            // No referenced object, or no resolvable path, leaves an empty editor.
            if (control != null && entity == null)
                control.SetNull();
        }
    }

    /// <summary>
    /// Commits text typed but not yet parsed, so a save right after typing sees the new value; only
    /// the date picker or a visible text box take part.
    /// </summary>
    public void EndEdit()
    {
        if (datetimePicker != null)
        {
            datetimePicker.UpdateValueWithCurrentText();
        }
        else if ((txt != null) && (txt.Visible))
        {
            txt.UpdateValueWithCurrentText();
        }
    }

    /// <summary>
    /// Validation goes to whichever editor the last binding created; ReleaseEditors clears the
    /// others, so at most one of these fields is set.
    /// </summary>
    protected override void OnValidating(CancelEventArgs e)
    {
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
        else
        {
            // The text box branch also handles the Isy list combo, which has no branch of its own.
            if (IstDateiOderVerzeichnisSelektor)
            {
                // Automatische Erweiterung des Dateinamens ermöglichen
                if (!string.IsNullOrEmpty(m_DefaultExt))
                {
                    // E.g. "report" with DefaultExt ".csv" becomes "report.csv"; "report.TXT"
                    // stays unless DefaultExtMandatory, then it becomes "report.csv".
                    var s = txt.Text;
                    if (!string.IsNullOrEmpty(s))
                        try
                        {
                            var ext = Path.GetExtension(s).ToLower();
                            // The "." check keeps an empty DefaultExt from appending a bare dot.
                            if (string.IsNullOrEmpty(ext) && m_DefaultExt != ".")
                                s += m_DefaultExt;
                            else if (m_DefaultExtMandatory && ext != m_DefaultExt)
                                s = Path.ChangeExtension(s, m_DefaultExt);

                            txt.Text = s;
                        }
                        catch (Exception ex)
                        {
                            // A path operation failure stops focus from leaving and shows the
                            // message with the field's caption.
                            e.Cancel = true;
                            MessageBox.Show(ex.Message, string.Format(Properties.Resources.Eingabefehler, lblName.Text));
                        }
                }
            }
            // The text box's own validation runs after any name completion, so it sees the
            // completed name.
            txt.InternalValidating(e);
        }

        // Runs after the inner editor, so Validating subscribers see any Cancel it set.
        base.OnValidating(e);
    }

    #endregion

    /// <summary>
    /// Setzt den Zugriff auf den Datenbestand, und stellt die Anzeige ein.
    /// </summary>
    /// <param name="dataSource">Belegt BindingSource</param>
    /// <param name="t">Typ des Objektes</param>
    /// <param name="tt">Tooltipp des Controles</param>
    /// <param name="errorProv">ErrorProvider oder null</param>
    /// <param name="warningProv">WarnProvider oder null</param>
    public void JustSetDataBinding(BindingSource dataSource, Type t, ToolTip tt,
        ErrorProvider errorProv, ErrorProvider warningProv)
    {
        // A fresh instance of the bound type gives the manager the type's metadata without
        // touching the bound data.
        var entity = Activator.CreateInstance(t) as EvdaniaObjektDO;

        // Requires an editor from an earlier SetDataBinding; only the manager is rebound, layout
        // and editor type stay the same.
        if (RefProperty == null)
        {
            control.Manager.Init(dataSource, m_DataMember!, tt, entity!, this);
            return;
        }

        // Reference fields rebind through the current object's referenced object instead.
        InitRefControl();
    }

    /// <summary>
    ///     Auslesen und Manipulieren des Textes in dem LabelFelden
    /// </summary>
    public string DisplayNameLabel
    {
        // Direct access to the label text, bypassing DisplayName and DisplayNameShow.
        get
        {
            if (lblName != null)
                return lblName.Text;
            return string.Empty;
        }
        set
        {
            if (lblName != null)
                lblName.Text = value;
        }
    }

    #region Neue ToolTipp mit Hilfe von Befehlsketten auf alle Controle anwenden

    /// <summary>
    ///     Überschreiben des Tooltips für alle Controle innerhalb des EvdaniaUserControls
    /// </summary>
    /// <param name="toolTipText">ToolTip Text</param>
    public void OverrideTooltip(string? toolTipText)
    {
        // Covers this control and up to four levels of nested children, enough for the sizer, its
        // editors and their inner parts.
        m_Tooltip.SetToolTip(this, toolTipText);

        foreach (Control control in Controls)
        {
            m_Tooltip.SetToolTip(control, toolTipText);

            foreach (Control control_1 in control.Controls)
            {
                m_Tooltip.SetToolTip(control_1, toolTipText);

                foreach (Control control_2 in control_1.Controls)
                {
                    m_Tooltip.SetToolTip(control_2, toolTipText);

                    foreach (Control control_3 in control_2.Controls)
                        m_Tooltip.SetToolTip(control_3, toolTipText);
                }
            }
        }

        // The button gets back its own hint instead of the overriding text.
        if (button != null)
            m_Tooltip.SetToolTip(button, Properties.Resources.ObjDialogOeffnen);
    }
    #endregion

    /// <summary>
    /// Forces a full rebuild with the stored binding, e.g. after layout or behaviour properties
    /// changed.
    /// </summary>
    public void RefreshDataBinding()
    {
        SetDataBinding(m_DataSource, m_Typ, m_Tooltip, ErrorProvider, WarningProvider, true);
    }

    /// <summary>
    ///     Entry-Point aus SetDataBinding in der Klasse EvdaniaDataGridView
    /// </summary>
    /// <param name="dataSource">DatenQuelle</param>
    /// <param name="t">Typ von EvdaniaObjektDO</param>
    /// <param name="tt">Tool-Tipps für die Controle</param>
    /// <param name="errorProv">ErrorProvider</param>
    /// <param name="warningProv">WarnProvider</param>
    public void SetDataBinding(BindingSource dataSource, Type t, ToolTip tt, ErrorProvider errorProv, ErrorProvider warningProv)
    {
        // Without force, a repeated call with the same source, type and tooltip only syncs the
        // enabled state.
        SetDataBinding(dataSource, t, tt, errorProv, warningProv, false);
    }

    /// <summary>
    ///     Entry-Point aus SetDataBinding in der Klasse EvdaniaDataGridView
    /// </summary>
    /// <param name="BindingSource">DatenQuelle</param>
    /// <param name="t">Typ von EvdaniaObjektDO</param>
    /// <param name="tt">Tool-Tipps für die Controle</param>
    /// <param name="errorProv">ErrorProvider</param>
    /// <param name="warningProv">WarnProvider</param>
    /// <param name="force">Force: Es wird die Verknpüfung auf das neue Objekt aufgebaut. Kommt bsp. bei der ProfilART EvdaniaObjektDO vor, da bei Selektion der Klasse Betonprofil eine neue Instanz des Objektes bereitgestellt wird ansonsten der Eintrag (Force == false) in den Controlen ebenfalls aufgeführt wird</param>
    public void SetDataBinding(BindingSource dataSource, Type t, ToolTip? tt, ErrorProvider? errorProv, ErrorProvider? warningProv, bool force)
    {
#region Allgmeine Einstellen der Controle
        // The sizer is sized to the user control before any column math uses its width.
        c1Sizer1.Size = Size;
        errorProvider = errorProv;
        warningProvider = warningProv;

        // Same type, source and tooltip with an editor present: nothing is rebuilt, only the
        // enabled state is passed on.
        if (m_Typ == t && m_DataSource == dataSource && m_Tooltip == tt && control != null && !force)
        {
            control.Enabled = Enabled;
            return;
        }

        m_Typ = t;
        // A rebinding makes the button anew: the old one leaves the sizer (each rebinding laid one more on its spot).
        if (button != null) c1Sizer1.Controls.Remove(button);

        // Moving the handler avoids both a handler left on the old source and a second one on the
        // new.
        if (m_DataSource != null)
            m_DataSource.CurrentChanged -= DataSource_PositionChanged;

        m_DataSource = dataSource;
        m_Tooltip = tt;

        m_DataSource.CurrentChanged += DataSource_PositionChanged;
        // Display names, units and property types are read from this instance, not from the bound
        // data.
        var entity = Activator.CreateInstance(t) as EvdaniaObjektDO;

        // Dotted members are read-only references; the text box is not editable for them.
        if (m_DataMember != null && m_DataMember.Contains("."))
        {
            txt.Enabled = false;
        }
        else if (m_DataMember != null)
        {
            txt.Enabled = true;
            // E.g. DataMember "Profil" counts as a reference when the type also has "ProfilRef".
            bReferenz = entity!.GetType().GetProperty(m_DataMember + "Ref") != null;

            // Extension objects: for a member "X_Y" whose name contains the extension type "X",
            // that type is created from the data objects assembly and checked for "YRef".
            if (!bReferenz && entity is IExtendedObject)
                // Makierungsobjekte und Sonderprofile auch berücksichtigen
                foreach (var extensiontype in ((BusinessEntity)entity).GetExtensionMap(false).Keys)
                    if (m_DataMember.Contains(extensiontype) && !bReferenz)
                        try
                        {
                            // Any failure to create or inspect the extension type is swallowed and
                            // the member stays a plain property.
                            var marker =
                                Activator.CreateInstance("Extran.Data.DataObjects",
                                    "Evdania.Extran.Data.DataObjects." +
                                    extensiontype).Unwrap();
                            if (marker != null)
                            {
                                var p = marker.GetType()
                                    .GetProperty(m_DataMember.Replace(extensiontype + "_", "") + "Ref");
                                bReferenz = p != null;
                            }
                        }
                        catch
                        {
                        }
        }

        
        // Same label precedence as SetDataMember, with the control's Name as the last fallback.
        if (m_DisplayName == null || m_DisplayName.Length == 0)
        {
            if (!DisplayNameShow)
            {
                lblName.Text = string.Empty;
            }
            else if (m_DataMember != null)
            {
                lblName.Text = entity!.GetDisplayName(m_DataMember);
            }
            else
            {
                lblName.Text = Name;
            }
        }
        else if (DisplayNameShow)
        {
            lblName.Text = m_DisplayName;
        }

        txt.Multiline = Multiline;

        // A missing member is shown in the text box and the field is tinted pink; no editor is
        // built.
        if (m_DataMember == null)
        {
            BackColor = Color.LightPink;
            txt.Text = "m_DataMember ist NULL";

            return;
        }

        Type? type = null;
        // Null for dotted members and for names the type does not have.
        var prop = entity!.GetType().GetProperty(m_DataMember);

        if (dataSource.Current != null)
            currentEntity = dataSource.Current as BusinessEntity;
        else
            currentEntity = null;
        
        // The current object's unit is preferred; the fresh instance covers an empty source.
        lblUnit.Text = currentEntity == null ? entity.GetUnit(m_DataMember) : currentEntity.GetUnit(m_DataMember);
        lblUnit.Visible = !string.IsNullOrEmpty(lblUnit.Text);
        if (prop == null)
        {
            // An unknown plain name only gets the pink marking.
            if (!m_DataMember.Contains('.'))
            {
                BackColor = Color.LightPink;
                return;
            }

            if (dataSource.Current != null)
            {
                // A dotted member needs a current object to resolve; without one the type stays
                // null and the binding is completed later from InitRefControl.
                RefProperty =
                    ReferenzProperty.GetReferenzProperty(dataSource.Current as BusinessEntity,
                        m_DataMember);

                if (RefProperty == null)
                {
                    txt.Enabled = false;
                    return;
                }

                // The current object's property changes are watched so entity_PropertyChanged can
                // react when the path's first property changes.
                AssignPropertyChangedEvent();
                type = RefProperty.DataType;

                lblName.Text = RefProperty.DisplayName;

                lblUnit.Text = RefProperty.Unit;
                if (lblUnit.Text.Length > 0)
                    lblUnit.Visible = true;
            }
        }
        else
        {
            type = prop.PropertyType;
        }
        
        // Without a type no editor can be picked; the previous editor is kept.
        if (type == null) return;
        // Editors and the button from an earlier binding are removed and disposed before new ones
        // are built.
        ReleaseEditors();
        int controlWidth;
        int idxControl;
        
        // This button has the unit label's position and width and is a bit taller than the text
        // box; the reference combo and path branches below replace it with their own.
        if (bReferenz)
        {
            button = new Button();
            button.Location = new Point(lblUnit.Location.X, 0);
            button.Size = new Size(lblUnit.Size.Width, txt.Size.Height + 4);
            button.Click += (a, b) => { ShowHeDialog(); };
            button.Image = Evdania.Gui.Controls.Properties.Resources.InformationButton;
            button.Text = "...";
            button.UseCompatibleTextRendering = useCompatibleTextRendering;
            toolTip1.SetToolTip(button, Properties.Resources.ObjDialogOeffnen);
        }
        #endregion

        // Editor choice by order: enum combo, Isy list combo, string list combo, check box, date
        // picker, reference combo, path text box with button, plain text box.
        if (type.IsEnum)
        {
            // Each combo editor makes the sizer 2 pixels taller.
            c1Sizer1.Size = new Size(c1Sizer1.Size.Width, c1Sizer1.Height + 2);
            txt.Visible = false;
            txt.Enabled = false;
            combo = new EvdaniaComboBox();
            combo.Size = txt.Size;
            combo.FormattingEnabled = true;
            combo.Location = txt.Location;
            combo.Name = "combo";
            combo.TabIndex = txt.TabIndex;
            combo.Sorted = false;
            combo.DropDownStyle = ComboBoxStyle.DropDownList;

            // controlWidth receives the text box's column and idxControl its extra cells; the
            // combo takes the text box's cell and column span.
            GetColumnPosition(txt, out controlWidth, out idxControl);
            AddControl(c1Sizer1, combo, 0, controlWidth, c1Sizer1.Grid.Rows.Count, GetColumnSpan(txt, controlWidth));
            
            control = combo;
        }
        else if (!string.IsNullOrWhiteSpace(Isy_TypeName))
        {
            c1Sizer1.Size = new Size(c1Sizer1.Size.Width, c1Sizer1.Height + 2);
            txt.Visible = false;
            txt.Enabled = false;
            listcomboIsy = new EvdaniaListComboBoxIsy();
            listcomboIsy.Size = txt.Size;
            listcomboIsy.FormattingEnabled = true;
            listcomboIsy.Location = txt.Location;
            listcomboIsy.Name = "listcomboxisy";
            listcomboIsy.TabIndex = txt.TabIndex;
            listcomboIsy.Sorted = false;
            // The Isy settings are copied only now.
            listcomboIsy.Isy_TypeName = Isy_TypeName;
            listcomboIsy.Isy_ValueMember = Isy_ValueMember;
            listcomboIsy.Isy_DisplayMember = Isy_DisplayMember;
            listcomboIsy.Isy_Nullable = Isy_Nullable;
            // Pick-only list, so only values from the reference list can be chosen.
            listcomboIsy.DropDownStyle = ComboBoxStyle.DropDownList; //ComboBoxStyle.DropDown erlaubt GARNICHT ALLES!!!
            GetColumnPosition(txt, out controlWidth, out idxControl);
            AddControl(c1Sizer1, listcomboIsy, 0, controlWidth, c1Sizer1.Grid.Rows.Count,
                GetColumnSpan(txt, controlWidth));

            control = listcomboIsy;
        }
        else if (type == typeof(string) && bStringAlsCombobox)
        {
            // Free-text combo: typing stays allowed unless SetListComboNotEditable is called; the
            // entries come from SetListCombo.
            c1Sizer1.Size = new Size(c1Sizer1.Size.Width, c1Sizer1.Height + 2);
            txt.Visible = false;
            txt.Enabled = false;
            listcombo = new EvdaniaListComboBox();
            listcombo.Size = txt.Size;
            listcombo.FormattingEnabled = true;
            listcombo.Location = txt.Location;
            listcombo.Name = "listcombo";
            listcombo.TabIndex = txt.TabIndex;
            listcombo.Sorted = false;
            // DropDown keeps free text; SetListComboNotEditable switches it to DropDownList.
            listcombo.DropDownStyle = ComboBoxStyle.DropDown;
            GetColumnPosition(txt, out controlWidth, out idxControl);
            AddControl(c1Sizer1, listcombo, 0, controlWidth, c1Sizer1.Grid.Rows.Count,
                GetColumnSpan(txt, controlWidth));

            control = listcombo;
        }
        else if (type == typeof(bool) || type.UnderlyingSystemType == typeof(bool?))
        {
            // Also chosen for nullable bool properties.
            txt.Visible = false;
            txt.Enabled = false;
            check = new EvdaniaCheckBox();
            check.Location = txt.Location;
            check.TabIndex = txt.TabIndex;
            check.UseCompatibleTextRendering = useCompatibleTextRendering;

            this.GetColumnPosition(this.txt, out controlWidth, out idxControl);

            // A check box always takes exactly one column.
            this.AddControl(this.c1Sizer1, check, 0, controlWidth, this.c1Sizer1.Grid.Rows.Count, 1);
            check.CheckAlign = ContentAlignment.MiddleCenter;
            check.Text = "     ";
            control = check;
        }
        else if (type == typeof(DateTime) || type == typeof(DateTime?))
        {
            // Nullable DateTime properties also get the picker.
            txt.Visible = false;
            txt.Enabled = false;
            datetimePicker = new EvdaniaDateTimePicker();
            datetimePicker.FormatType = FormatType.Custom;

            // An empty CustomFormat falls back to a day-month-year format with time.
            if (txt.CustomFormat != "")
                datetimePicker.CustomFormat = txt.CustomFormat;
            else
                datetimePicker.CustomFormat = "dd.MM.yyyy  HH:mm:ss";

            datetimePicker.Location = txt.Location;
            datetimePicker.TabIndex = txt.TabIndex;

            GetColumnPosition(txt, out controlWidth, out idxControl);
            // The picker spans from its column to the last grid column.
            AddControl(c1Sizer1, datetimePicker, 0, controlWidth, c1Sizer1.Grid.Rows.Count,
                c1Sizer1.Grid.Columns.Count - controlWidth);
            control = datetimePicker;
        }
        else if (bReferenzAlsCombobox)
        {
            // Reference combo: the referenced object is picked from a list; the info button next
            // to it opens the HE dialog.
            c1Sizer1.Size = new Size(c1Sizer1.Size.Width, c1Sizer1.Height + 2);
            txt.Visible = false;
            txt.Enabled = false;
            refcombo = new EvdaniaRefComboBox();
            refcombo.Size = txt.Size;
            refcombo.FormattingEnabled = true;
            refcombo.Location = txt.Location;
            refcombo.Name = "refcombo";
            refcombo.TabIndex = txt.TabIndex;
            refcombo.Sorted = false;
            refcombo.DropDownStyle = ComboBoxStyle.DropDownList; //ComboBoxStyle.DropDown erlaubt GARNICHT ALLES!!!
            // The flag is copied now, so FillComboWithChild must be set before binding.
            refcombo.FillComboWithChild = m_FillComboWithChild;

            refcombo.ReferenzAlsComboboxNullable = ReferenzAlsComboboxNullable;

            GetColumnPosition(txt, out controlWidth, out idxControl);
            AddControl(c1Sizer1, refcombo, 0, controlWidth, c1Sizer1.Grid.Rows.Count,
                GetColumnSpan(txt, controlWidth));

            control = refcombo;

            // Replaces any button made for bReferenz above.
            button = new Button();
            button.Size = lblUnit.Size;
            button.Location = lblUnit.Location;
            button.UseCompatibleTextRendering = useCompatibleTextRendering;
            button.Click += (a, b) => { ShowHeDialog(); };
            button.Image = Evdania.Gui.Controls.Properties.Resources.InformationButton;
            button.Text = "...";
            toolTip1.SetToolTip(button, Properties.Resources.ObjDialogOeffnen);
        }
        else if (IstDateiOderVerzeichnisSelektor)
        {
            // Path button with a fixed 29 by 23 size, matching the 29-pixel button column in the
            // layout.
            button = new Button();
            button.Location = lblUnit.Location;
            button.Text = "...";
            button.TextAlign = ContentAlignment.MiddleCenter;
            button.UseCompatibleTextRendering = useCompatibleTextRendering;
            button.Size = new Size(29, 23);
            // Export takes precedence over import, and a folder dialog is used only when neither
            // file flag is set.
            if (bIstDateinameExport)
                button.Click += FileExportButton_Click;
            else if (bIstDateinameImport)
                button.Click += FileImportButton_Click;
            else
                button.Click += FolderImportButtonClick;
            toolTip1.SetToolTip(button, Properties.Resources.DateiDialogOeffnen);
            // The text box stays the editor; the button only fills it.
            control = txt;
        }
        else
        {
            // Every other type is edited as text.
            control = txt;
        }

        // The text box's current column is kept, so repeated bindings do not move the editor.
        SetControlsAufC1SizerGrid(IndexDataControl);

        // The info button takes the editor's height when that is at least 20 pixels.
        if (bReferenz)
        {
            if (refcombo != null)
                button.Height = refcombo.Height >= 20 ? refcombo.Height : button.Height;
            else
                button.Height = txt.Height >= 20 ? txt.Height : button.Height;
        }

        // Without a current object the editor is disabled until DataSource_PositionChanged sees
        // the first object.
        ohneObjektGesperrt = m_DataSource.Current == null;
        if (ohneObjektGesperrt) control.Enabled = false;

        // Plain members bind the manager to the outer source; dotted members go through the
        // referenced object.
        if (RefProperty == null)
        {
            control.Manager.Init(dataSource, m_DataMember, tt, entity, this);
        }
        else
        {
            InitRefControl();
        }

        // Double click on a reference field opens the HE dialog like its button.
        if (bReferenz)
        {
            if (refcombo != null)
                refcombo.MouseDoubleClick += (a, b) => { ShowHeDialog(); };
            else
                txt.MouseDoubleClick += (a, b) => { ShowHeDialog(); };
        }

        // Labels keep their own state; other direct children follow this control's Enabled.
        foreach (Control child in Controls)
            if (child.GetType() != typeof(Label))
                child.Enabled = Enabled;

        // Editor first, button second in tab order inside the sizer.
        if (control != null)
            (control as Control).TabIndex = 0;

        if (button != null)
            button.TabIndex = 1;

        // Subscribed on every full rebind. The subscription on a previous editor is removed when
        // that editor is released.
        if (control is ComboBox) (control as ComboBox).SelectedIndexChanged += EvdaniaUserControl_SelectedIndexChanged;
    }

    #region Selektion einer Comboboxzeile aus dem EvdaniaUserControl herausführen

    /// <summary>
    /// Raised for each selection change of a combo editor; subscriptions stay valid across rebinds
    /// because the handler is re-attached to each new combo.
    /// </summary>
    public event CombSelectedIndexChangedEventHandler? ComboSelectedIndexChanged;

    /// <summary>
    /// The event carries the inner combo as sender so subscribers can read its selection.
    /// </summary>
    private void EvdaniaUserControl_SelectedIndexChanged(object? sender, EventArgs e)
    {
        if (ComboSelectedIndexChanged != null)
            ComboSelectedIndexChanged(control, new EventArgs());
    }
    #endregion

    #region Gebundene Controle Anpassen um Größe der Controle mit BackGroundColor hervorzuheben

    /// <summary>
    ///     Setzt die Farbe des Backgrounds des Controls in EvdaniaUserControl
    /// </summary>
    /// <param name="color">Farbe welche gesetzt werden soll</param>
    public void SetControlBackColor(Color color)
    {
        // Without an editor nothing is painted; BackColor does the same.
        if (control != null)
            control.BackColor = color;
    }

    #endregion

    #region Properties zur Bestimmung wo die einzelnen Bestandteile des UserControles angezeigt werden

    /// <summary>
    /// Gibt an, in welcher Spalte (Columnindex) das Control angezeigt werden soll, das den editierbaren Wert enthält (meist TextBox).
    /// </summary>
    /// <remarks>Die Angabe ist für den Designer hilfreich. Im Programmcode nicht notwendig.</remarks>
    [Category("Layout (evdania)")]
    [Description("Gibt oder setzt den C1Sizer-Column-Index des Controls, das den Value der Property enthält.")]
    public int IndexDataControl
    {
        // Without a fixed position the value is read from where the text box currently sits, -1 if
        // it is not in the grid.
        get
        {
            if (ControlPosition == -1)
            {
                this.idxDataControl = GetColumnPosition(this.txt);
            }
            else
            {
                // A fixed editor position always means column 1.
                this.idxDataControl = 1;
            }
            return idxDataControl;
        }
        set
        {
            // With a fixed position the value is ignored: column 1 is forced and the grid is
            // rebuilt each time.
            if(ControlPosition != -1)
            {
                idxDataControl = 1; //Vor.befehl, dass dazu kommt
                SetControlsAufC1SizerGrid(idxDataControl);
            }
            else
            {
                // Zero and negative values are ignored, and an unchanged value does not trigger a
                // relayout.
                if (value > 0)
                {
                    if (idxDataControl != value)
                    {
                        idxDataControl = value;
                        SetControlsAufC1SizerGrid(idxDataControl);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gibt an, ob die ComboBox für die Referenzen auch mit Objekten aus Kindklassen gefüllt? (z.B. bei Sonderprofilen)
    /// Nur relevant, wenn bei Referenzen auch Comboboxen verwendet werden.
    /// </summary>
    [Description("Wird die ComboBox für die Referenzen auch mit Objekten aus Kindklassen gefüllt? (z.B. bei Sonderprofilen)")]
    public bool FillComboWithChild
    {
        // Copied to the reference combo when SetDataBinding creates it.
        get => m_FillComboWithChild;
        set => m_FillComboWithChild = value;
    }

    /// <summary>
    /// Standortposition der Eingabefelder (um schmale Seitenraender in übergeordneten Dialogen zu ermöglichen)
    /// </summary>
    [Category("Layout (evdania)")]
    [DefaultValue(-1)]
    [Description("Position des Controls")]
    public int ControlPosition
    {
        get => m_ControlPosition;
        set
        {
            // Any value other than -1 sets column 0 to that many pixels in
            // SetControlsAufC1SizerGrid.
            m_ControlPosition = value;

            // The IndexDataControl setter rebuilds the grid when the editor has to move to column
            // 1.
            if (m_ControlPosition != -1 && IndexDataControl != 1 )
                    IndexDataControl = 1;

            // In the designer the layout is rebuilt at once so the new position is visible.
            if (DesignMode)
                SetControlsAufC1SizerGrid(idxDataControl);
        }
    }

    #endregion

    /// <summary>
    /// steuert die Textdarstellung (UseCompatibleTextRendering) der enthaltenen Controle
    /// </summary>
    [Browsable(false)]
    public bool UseCompatibleTextRendering
    {
        // Changing it passes the value to the check box, button and both labels that exist now;
        // the text box and combos are not changed.
        get { return this.useCompatibleTextRendering; }
        set
        {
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
    /// Entering the sizer moves focus to the editor, so tabbing into the field lands on the input.
    /// </summary>
    private void c1Sizer1_Enter(object sender, EventArgs e)
    {
        if (control != null)
        {
            (control as Control).Focus();
        }
    }

    /// <summary>
    /// Pairs with UnassignPropertyChangedEvent; the subscribed entity is remembered before
    /// subscribing.
    /// </summary>
    private void AssignPropertyChangedEvent()
    {
        if (currentEntity == null)
            return;

        entityAssignedInEvent = currentEntity;
        currentEntity.PropertyChanged += entity_PropertyChanged;
    }

    /// <summary>
    /// Safe to call repeatedly; with nothing subscribed it only clears the field.
    /// </summary>
    private void UnassignPropertyChangedEvent()
    {
        if (entityAssignedInEvent != null)
            entityAssignedInEvent.PropertyChanged -= entity_PropertyChanged;
        entityAssignedInEvent = null;
    }

    /// <summary>
    /// Old editors are disposed rather than hidden, so each rebind leaves only one editor and
    /// button in the sizer.
    /// </summary>
    private void ReleaseEditors()
    {
        // The combo's selection handler is removed before the combo is disposed.
        if (control is ComboBox oldCombo)
            oldCombo.SelectedIndexChanged -= EvdaniaUserControl_SelectedIndexChanged;

        // The designer's text box is not in this list; it is reused across bindings.
        foreach (var old in new Control?[] { combo, listcomboIsy, listcombo, check, datetimePicker, refcombo, button })
        {
            if (old == null)
                continue;
            c1Sizer1.Controls.Remove(old);
            old.Dispose();
        }

        // Clearing the fields lets OnValidating and the other checks see only the editor of the
        // new binding.
        combo = null;
        listcomboIsy = null;
        listcombo = null;
        check = null;
        datetimePicker = null;
        refcombo = null;
        button = null;
    }

    #region Designer

    /// <summary>
    /// Owns the image list and tooltip; disposed in Dispose.
    /// </summary>
    private IContainer? components;
    /// <summary>
    /// Grid host for the labels and the editor; its column and row layout comes from the resources
    /// and is rebuilt by SetControlsAufC1SizerGrid.
    /// </summary>
    private C1.Win.Sizer.C1Sizer c1Sizer1;
    private Label lblName;
    private Label lblUnit;
    private EvdaniaTextBox txt;
    private ImageList imageList1;
    private ToolTip toolTip1;

    /// <summary>
    /// Designer-generated setup: sizes, grid definition and texts come from the resources; only the
    /// splitter width and the Enter handler are set in code.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        var resources = new ComponentResourceManager(typeof(EvdaniaUserControl));
        c1Sizer1 = new C1.Win.Sizer.C1Sizer();
        txt = new EvdaniaTextBox();
        lblUnit = new Label();
        lblName = new Label();
        imageList1 = new ImageList(components);
        toolTip1 = new ToolTip(components);
        ((ISupportInitialize)c1Sizer1).BeginInit();
        c1Sizer1.SuspendLayout();
        ((ISupportInitialize)txt).BeginInit();
        SuspendLayout();
        // 
        // c1Sizer1
        // 
        resources.ApplyResources(c1Sizer1, "c1Sizer1");
        c1Sizer1.Controls.Add(txt);
        c1Sizer1.Controls.Add(lblUnit);
        c1Sizer1.Controls.Add(lblName);
        c1Sizer1.GridDefinition = resources.GetString("c1Sizer1.GridDefinition");
        c1Sizer1.Name = "c1Sizer1";
        c1Sizer1.SplitterWidth = 2;
        c1Sizer1.Enter += c1Sizer1_Enter;
        // 
        // txt
        // 
        resources.ApplyResources(txt, "txt");
        txt.Name = "txt";
        txt.NameEvdaniaComponent = null;
        // 
        // lblUnit
        // 
        resources.ApplyResources(lblUnit, "lblUnit");
        lblUnit.Name = "lblUnit";
        // 
        // lblName
        // 
        resources.ApplyResources(lblName, "lblName");
        lblName.Name = "lblName";
        // 
        // imageList1
        // 
        imageList1.ColorDepth = ColorDepth.Depth8Bit;
        imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream")!;
        imageList1.TransparentColor = Color.Transparent;
        imageList1.Images.SetKeyName(0, "eventlogInfo.ico");
        // 
        // EvdaniaUserControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.None;
        Controls.Add(c1Sizer1);
        Name = "EvdaniaUserControl";
        ((ISupportInitialize)c1Sizer1).EndInit();
        c1Sizer1.ResumeLayout(false);
        c1Sizer1.PerformLayout();
        ((ISupportInitialize)txt).EndInit();
        ResumeLayout(false);
    }

    #endregion
}
