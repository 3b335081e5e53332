/*
 * Shows and edits the Gips extension fields of the entity that is current in a BindingSource: a
 * bound handle field, a colour picker, a configuration combo box and two action buttons. The
 * constructor hides controls by entity type, binds the handle field and subscribes to
 * CurrentChanged. Load gets the colour picker from the owner, shows the stored colour, then fills
 * the combo and selects the entity's configuration. Each later change of the current entity
 * repeats the colour display and the configuration selection. User edits flow back through event
 * handlers: the picker writes Color and sets Redraw, the combo writes the configuration Id, and
 * the buttons call RemoveFreistellungen or set Redraw.
 */
using System;

using System.Drawing;
using System.Linq;

using System.Windows.Forms;
using Evdania.Gui.Controls;

using Evdania.Extran.Data.DataObjects;

using Evdania.IO;

namespace Evdania.Gui.Forms {
	/// <summary>
	/// UserControl für Eigenschaftenfenster des Gips-Konverters.
    /// Anzeige und Bearbeitung der Erweiterungsfelder von GipsObjectDO.
    /// </summary>
    public class UCGipsObjectExtension : EvdaniaControlContainer
    {
        #region Attribute

        //Typ des auszuwertenden Objektes
        private readonly Type t;
		/// <summary>
		/// Supplies the colour picker in InitAcadColorPicker; the control does not create one
		/// itself.
		/// </summary>
		private INetzansichtOwner _owner = null;
        /// <summary>
        /// Both providers are handed to ucTbHandle in SetDataBinding and exposed unchanged through
        /// the WarningProvider and ErrorProvider properties.
        /// </summary>
        private ErrorProvider warningProvider = new ErrorProvider();
        private ErrorProvider errorProvider = new ErrorProvider();


        /// <summary>
        /// Source of the configuration lists in PopulateConfigCombobox; when null the combo stays
        /// empty, so SelectCurrentConfig never selects anything.
        /// </summary>
        private ExtranSystem _extranSystem = null;
        // True while InitColor shows the stored colour: the picker's change event then writes nothing back.
        private bool _initColor = false;

        /// <summary>
        /// Not created by InitializeComponent; it is set in Load from the owner and stays null if
        /// the owner returns none, which is why InitColor checks it first.
        /// </summary>
        private Evdania.Gui.Controls.CtrlColorPicker _colorPicker;
        /// <summary>
        /// Holds toolTip1 and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolTip toolTip1;

        private EvdaniaUserControl ucTbHandle;
        private Button btnClearFreistellungen;
        private Button btnRedrawElement;
        private ComboBox cmboKonfiguration;
        private Label lblKonfiguration;
        private Label lblColor;
        private Label lblDummy;
        private GroupBox groupBox1;
        #endregion

        #region Operationen

        public UCGipsObjectExtension(INetzansichtOwner owner, ExtranSystem extranSystem,Type t, BindingSource bs)
        {
            _extranSystem = extranSystem;
            _owner = owner;
            this.t = t;

            // Must run before the type checks below, because the controls they hide are only
            // created here.
            InitializeComponent();

            // These checks compare types exactly, unlike IsOfType, so they match only FlaecheDO
            // and AussengebietDO themselves, not derived types.
            if (t == typeof(FlaecheDO))
            {
                btnClearFreistellungen.Enabled = false;
                btnClearFreistellungen.Visible = false;
                btnRedrawElement.Enabled = false;
                btnRedrawElement.Visible = false;

                cmboKonfiguration.Enabled = false;
                cmboKonfiguration.Visible = false;
                lblKonfiguration.Enabled = false;
                lblKonfiguration.Visible = false;
                lblDummy.Enabled = false;
                lblDummy.Visible = false;

                //der ganze Konfigurationsgroupbx wird bei der Fläche ausgeblendet, weil darin auch nur die Konfiguration und der Knopf zum Redraw ist, den man bei der Fläche sowieso nicht wirklich braucht
                groupBox1.Enabled = false;
                groupBox1.Visible = false;
            }
            else if(t == typeof(AussengebietDO))
            {
                // AussengebietDO keeps the configuration combo and the redraw button and loses
                // only the Freistellungen button.
                btnClearFreistellungen.Enabled = false;
                btnClearFreistellungen.Visible = false;
            }

            ((IEvdaniaUserControl)ucTbHandle).SetDataBinding(bs, t, toolTip1, errorProvider, warningProvider);
            // From here on every change of the current entity refreshes the colour and the
            // configuration selection via bs_CurrentChanged.
            bs.CurrentChanged += new EventHandler(bs_CurrentChanged);
        }

        /// <summary>
        /// Disables the whole control while no entity is current, so no handler can write to a null
        /// entity through user input.
        /// </summary>
        void bs_CurrentChanged(object sender, EventArgs e)
        {
            if (this.CurrentEntity == null)
                this.Enabled = false;
            else
                this.Enabled = true;

            // InitColor only shows the colour of the newly current entity: while it sets the
            // picker, ColorChanged writes no colour back and sets no Redraw.
            _initColor = true;
            InitColor();
            _initColor = false;
            // If the new entity's configuration is not found in the combo, the previous selection
            // stays shown.
            this.SelectCurrentConfig();
        }

        /// <summary>
        /// Order matters: the picker must exist before InitColor, which otherwise returns at once,
        /// and the combo must be filled before SelectCurrentConfig, which does nothing on an empty
        /// list.
        /// </summary>
        private void UCGipsObjectExtension_Load(object sender, EventArgs e)
        {
            this.InitAcadColorPicker();
            
            _initColor = true;
            this.InitColor();
            _initColor = false;

            this.PopulateConfigCombobox();
            this.SelectCurrentConfig();
        }
        #region Einstellen der AcadColorPicker-Werte
        /// <summary>
        /// If the owner returns no picker, the failure is only logged; the colour then cannot be
        /// shown or edited.
        /// </summary>
        private void InitAcadColorPicker()
        {
            _colorPicker = _owner.GetColorPicker();
            if (_colorPicker == null)
            {
                Logger.Log.Message("Beim Initialisieren der Farbauswahl ist ein Fehler aufgetreten.");
                return;
            }
            //Position wie das Dummy-Label
            _colorPicker.Location = lblDummy.Location;


            //um das Defaultverhalten sicher zu stellen, werden alle nötigen Dinge gesetzt
            _colorPicker.ByLayer = true;

            _colorPicker.ColorChanged +=
                new System.ComponentModel.PropertyChangedEventHandler(colorPicker_ColorChanged);

            // Added at run time, so it is laid out with the other children although the designer
            // code does not know it.
            this.Controls.Add(_colorPicker);
        }

        /// <summary>
        /// Index 256 stands for ByLayer, both when no entity is current and when its Color is null.
        /// An entity that is not a ModellObjektDO leaves the picker showing its previous value. A
        /// stored value round-trips with colorPicker_ColorChanged: Color.Red.ToArgb() is -65536,
        /// and Color.FromArgb(-65536) gives red again.
        /// </summary>
        private void InitColor()
        {
            if (_colorPicker == null)
                return;
            if (CurrentEntity == null)
            {
                _colorPicker.ColorIndex = 256;
                return;
            }
            ModellObjektDO _currentEntity = this.CurrentEntity as ModellObjektDO;
            if (_currentEntity == null)
                return;

            if (_currentEntity.Color == null)
            {
                _colorPicker.ColorIndex = 256;
                return;
            }
            _colorPicker.Color = Color.FromArgb((int)_currentEntity.Color);

        }
        #endregion

        #region Laden und Prüfen der Gipskonfigurations-Combobox
        /// <summary>
        /// IsOfType also accepts derived types. Point configurations serve KnotenDO, AussengebietDO
        /// and RegenschreiberDO, line configurations serve KanteDO, and any other type disables the
        /// combo. Only the names are added, and existing items are not cleared first.
        /// </summary>
        public void PopulateConfigCombobox()
        {
            if (_extranSystem == null)
                return;
            //Schreibe alle bekannten Konfigurationen in die Combobox,
            //bzw. solche mit dem selben Objekttyp wie das ausgewählte Objekt

            var liste = new System.Collections.Generic.List<GipsObjectConfigurationDO>();
            if (IsOfType(t, typeof(KnotenDO)) ||
                IsOfType(t, typeof(AussengebietDO)) ||
                IsOfType(t, typeof(RegenschreiberDO)))
            {
                var configs = _extranSystem.GetEnum<GipsPointConfigurationDO>();

                liste.AddRange(DropNonMatchingConfigs(configs));
            }
            else if (IsOfType(t, typeof(KanteDO)))
            {
                var configs = _extranSystem.GetEnum<GipsLineConfigurationDO>();

                liste.AddRange(DropNonMatchingConfigs(configs));
            }
            else
            {
                cmboKonfiguration.Enabled = false;
            }
            foreach (GipsObjectConfigurationDO con in liste)
            {
                // Items are plain name strings; cmboKonfiguration_SelectedIndexChanged turns the
                // selected name back into a configuration with GetByName.
                cmboKonfiguration.Items.Add(con.Name);
            }
        }

        /// <summary>
        /// löschen aller configs aus der Liste, die nicht zum aktuellen Objekttyp passen
        /// </summary>
        private System.Collections.Generic.IEnumerable<GipsPointConfigurationDO> DropNonMatchingConfigs(System.Collections.Generic.IEnumerable<GipsPointConfigurationDO> configs)
        {
            Gips.Interface.EPointConfigObjekttyp typ;
            // Filters by the entity type's name parsed as an enum member, so the type name must
            // equal a member name of EPointConfigObjekttyp. If parsing fails, all configurations
            // are returned unfiltered. ToList fixes the filtered result once.
            if (Enum.TryParse(t.Name, out typ))
            {
                return configs.Where(item => item.PointObjekttyp.Equals(typ)).ToList();
            }
            return configs;
        }

        /// <summary>
        /// löschen aller configs aus der Liste, die nicht zum aktuellen Objekttyp passen
        /// </summary>
        private System.Collections.Generic.IEnumerable<GipsLineConfigurationDO> DropNonMatchingConfigs(System.Collections.Generic.IEnumerable<GipsLineConfigurationDO> configs)
        {
            Gips.Interface.ELineConfigObjekttyp typ;
            // Same scheme as the point overload: the type name must equal an ELineConfigObjekttyp
            // member, otherwise nothing is filtered.
            if (Enum.TryParse(t.Name, out typ))
            {
                return configs.Where(item => item.LineObjekttyp.Equals(typ)).ToList();
            }
            return configs;
        }

        /// <summary>
        /// Walks up BaseType until it reaches otherType or null; the chain ends because object has
        /// no base type. For example, a class derived from KnotenDO fails the first comparison and
        /// then matches on its base.
        /// </summary>
        private bool IsOfType(Type t, Type otherType)
        {
            if (t == null)
                return false;
            if (t == otherType)
                return true;

            return IsOfType(t.BaseType, otherType);
        }

        /// <summary>
        /// Die aktuelle Konfiguration an der Combobox wählen
        /// </summary>
        private void SelectCurrentConfig()
        {
            // Checks the entity types in a fixed order, and the first one with a non-null
            // configuration decides. IndexOf compares that value with the name strings by Equals.
            // Setting SelectedIndex raises SelectedIndexChanged, which writes the matching
            // configuration's Id back to the entity.
            if (cmboKonfiguration.Items.Count > 0 &&
                CurrentEntity != null)
            {
                if ((CurrentEntity as KnotenDO) != null &&
                    (CurrentEntity as KnotenDO).GipsObjectExt_Configuration != null)
                {
                    int _index = cmboKonfiguration.Items.IndexOf(
                        (CurrentEntity as KnotenDO).GipsObjectExt_Configuration);
                    if (_index != -1)
                        cmboKonfiguration.SelectedIndex = _index;
                }
                else if (
                    (CurrentEntity as KanteDO) != null &&
                    (CurrentEntity as KanteDO).GipsObjectExt_Configuration != null)
                {
                    int _index = cmboKonfiguration.Items.IndexOf(
                        (CurrentEntity as KanteDO).GipsObjectExt_Configuration);
                    if (_index != -1)
                        cmboKonfiguration.SelectedIndex = _index;
                }
                else if ((CurrentEntity as RegenschreiberDO) != null &&
                    (CurrentEntity as RegenschreiberDO).GipsObjectExt_Configuration != null)
                {
                    int _index = cmboKonfiguration.Items.IndexOf(
                        (CurrentEntity as RegenschreiberDO).GipsObjectExt_Configuration);
                    if (_index != -1)
                        cmboKonfiguration.SelectedIndex = _index;
                }
                else if ((CurrentEntity as FlaecheDO) != null &&
                    (CurrentEntity as FlaecheDO).GipsObjectExt_Configuration != null)
                {
                    int _index = cmboKonfiguration.Items.IndexOf(
                        (CurrentEntity as FlaecheDO).GipsObjectExt_Configuration);
                    if (_index != -1)
                        cmboKonfiguration.SelectedIndex = _index;
                }
                else if ((CurrentEntity as AussengebietDO) != null &&
                    (CurrentEntity as AussengebietDO).GipsObjectExt_Configuration != null)
                {
                    int _index = cmboKonfiguration.Items.IndexOf(
                        (CurrentEntity as AussengebietDO).GipsObjectExt_Configuration);
                    if (_index != -1)
                        cmboKonfiguration.SelectedIndex = _index;
                }
            }
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// Setzen der Farben im aktuellen Objekt, wenn ein neuer Wert aus der AcadColorPic-Liste gewählt wird
        /// </summary>
        void colorPicker_ColorChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Showing the stored colour (InitColor) is no change by the user.
            if (_initColor)
                return;
            //wenn kein aktuelles Element ausgewählt ist, wird die Eigenschaft nicht gesetzt
            ModellObjektDO cobject = this.CurrentEntity as ModellObjektDO;
            if (cobject == null)
            {
                Logger.Log.Message("Fehler beim Setzen der Farbe für das aktuelle Objekt.");
                return;
            }

            CtrlColorPicker colPick = sender as CtrlColorPicker;
            if (colPick == null)
            {
                Logger.Log.Message("Fehler beim Setzen der Farbe.");
                return;
            }

            //Index = 256 ist der Default der CtrlColorPicker für "ByLayer", dies darf kein gültiger Wert für die Datenbank sein

            //Prüfung, ob Farbe "ByLayer" gewählt wurde, dies kann der Nutzer auswählen oder der CtrlColorPicker macht dies, wenn keine Farbe eingetragen wird
            if (colPick.ColorIndex == 256)
                cobject.Color = null;
            else
            {
                // Stored as a 32-bit ARGB int; InitColor rebuilds it with Color.FromArgb.
                int _col = colPick.Color.ToArgb();
                cobject.Color = _col;
            }
                
            // Set for ByLayer as well as for a concrete colour, so every user change of the colour
            // marks the object for redrawing.
            cobject.Redraw = true;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The same instances passed to ucTbHandle, so the host can read or clear the validation
        /// marks this control shows.
        /// </summary>
        public ErrorProvider WarningProvider
        {
            get { return warningProvider; }
        }
        public ErrorProvider ErrorProvider
        {
            get { return this.errorProvider; }
        }
        #endregion

        #region Button-Funktionen

        private void btnClearFreistellungen_Click(object sender, EventArgs e)
        {
            ModellObjektDO cobject = this.CurrentEntity as ModellObjektDO;
            if (cobject == null)
            {
                Logger.Log.Message("Fehler beim Zurücksetzen der Freistellungen vom aktuellen Objekt.");
                return;
            }



            // The Freistellungen are removed from the object right away; the message tells the
            // user when the effect becomes visible.
            cobject.RemoveFreistellungen();


            MessageBox.Show("Die Freistellungen werden nach dem Schließen des Dialogs zurückgesetzt.");

            // Nothing in this class enables the button again, so it stays disabled even after
            // another entity becomes current.
            btnClearFreistellungen.Enabled = false;

        }

        private void btnRedrawElement_Click(object sender, EventArgs e)
        {
            ModellObjektDO cobject = this.CurrentEntity as ModellObjektDO;
            if (cobject == null)
            {
                Logger.Log.Message("Fehler beim Neuzeichnen des aktuellen Objekts.");

                return;
            }

            // Only sets the flag; the message says the redraw happens after the dialog closes.
            cobject.Redraw = true;

            MessageBox.Show("Die Objekt wird nach dem Schließen des Dialogs neu gezeichnet.");

            // Like the Freistellungen button, it is not enabled again by this class.
            btnRedrawElement.Enabled = false;

        }
        
        private void cmboKonfiguration_SelectedIndexChanged(object sender, EventArgs e)
        {
            //muss so verwendet werden - im SelectedItem liegt einfach nur der String
            if (CurrentEntity == null)
                return;
            string _selText = cmboKonfiguration.SelectedItem as string;


            // Looks up the configuration by name in the system that owns the current entity, not
            // in _extranSystem.
            GipsObjectConfigurationDO _selConfig =
                CurrentEntity.EvdaniaSystem.GetByName<GipsObjectConfigurationDO>(_selText);
            if (_selConfig == null || CurrentEntity == null)
                return;


            // The Id is written in separate checks for KanteDO, KnotenDO, FlaecheDO and
            // RegenschreiberDO, so an entity matching more than one of these receives the same Id
            // more than once.
            if (CurrentEntity as KanteDO != null)
            {
                (CurrentEntity as KanteDO).GipsObjectExt_ConfigurationId =
                    _selConfig.Id;
            }
            if (CurrentEntity as KnotenDO != null)
            {
                (CurrentEntity as KnotenDO).GipsObjectExt_ConfigurationId =
                    _selConfig.Id;
            }
            if (CurrentEntity as FlaecheDO != null)
            {
                (CurrentEntity as FlaecheDO).GipsObjectExt_ConfigurationId =
                    _selConfig.Id;
            }
            if (CurrentEntity as RegenschreiberDO != null)
            {
                (CurrentEntity as RegenschreiberDO).GipsObjectExt_ConfigurationId =
                    _selConfig.Id;
            }
            
        }


        #endregion

        #region Component Designer generierter Code
        /// <summary>
        /// Disposes the components container, which holds toolTip1, before the base class disposes
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. The handle field binds to GipsObjectExt_Handle, the combo is a
        /// DropDownList so only listed names can be chosen, and lblDummy stays invisible and serves
        /// only as the picker's position.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ucTbHandle = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnClearFreistellungen = new System.Windows.Forms.Button();
            this.btnRedrawElement = new System.Windows.Forms.Button();
            this.cmboKonfiguration = new System.Windows.Forms.ComboBox();
            this.lblKonfiguration = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.lblDummy = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucTbHandle
            // 
            this.ucTbHandle.ControlPosition = 85;
            this.ucTbHandle.DataClass = null;
            this.ucTbHandle.DataMember = "GipsObjectExt_Handle";
            this.ucTbHandle.DisplayName = "Handle";
            this.ucTbHandle.FillComboWithChild = false;
            this.ucTbHandle.GesamteBreite = false;
            this.ucTbHandle.IndexDataControl = 1;
            this.ucTbHandle.IstDateinameExport = false;
            this.ucTbHandle.IstDateinameImport = false;
            this.ucTbHandle.KeineEinheit = false;
            this.ucTbHandle.Location = new System.Drawing.Point(3, 8);
            this.ucTbHandle.Multiline = false;
            this.ucTbHandle.Name = "ucTbHandle";
            this.ucTbHandle.RefCombo_EntityInListCondition = null;
            this.ucTbHandle.ReferenzAlsCombobox = false;
            this.ucTbHandle.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucTbHandle.Size = new System.Drawing.Size(306, 22);
            this.ucTbHandle.StringAlsCombobox = false;
            this.ucTbHandle.TabIndex = 42;
            this.ucTbHandle.UseCompatibleTextRendering = false;
            // 
            // btnClearFreistellungen
            // 
            this.btnClearFreistellungen.Location = new System.Drawing.Point(143, 19);
            this.btnClearFreistellungen.Name = "btnClearFreistellungen";
            this.btnClearFreistellungen.Size = new System.Drawing.Size(153, 23);
            this.btnClearFreistellungen.TabIndex = 46;
            this.btnClearFreistellungen.Text = "Freistellungen aufheben";
            this.btnClearFreistellungen.UseVisualStyleBackColor = true;
            this.btnClearFreistellungen.Click += new System.EventHandler(this.btnClearFreistellungen_Click);
            // 
            // btnRedrawElement
            // 
            this.btnRedrawElement.Location = new System.Drawing.Point(6, 19);
            this.btnRedrawElement.Name = "btnRedrawElement";
            this.btnRedrawElement.Size = new System.Drawing.Size(129, 23);
            this.btnRedrawElement.TabIndex = 48;
            this.btnRedrawElement.Text = "Element neuzeichnen";
            this.btnRedrawElement.UseVisualStyleBackColor = true;
            this.btnRedrawElement.Click += new System.EventHandler(this.btnRedrawElement_Click);
            // 
            // cmboKonfiguration
            // 
            this.cmboKonfiguration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboKonfiguration.FormattingEnabled = true;
            this.cmboKonfiguration.Location = new System.Drawing.Point(92, 39);
            this.cmboKonfiguration.Name = "cmboKonfiguration";
            this.cmboKonfiguration.Size = new System.Drawing.Size(187, 21);
            this.cmboKonfiguration.TabIndex = 50;
            this.cmboKonfiguration.SelectedIndexChanged += new System.EventHandler(this.cmboKonfiguration_SelectedIndexChanged);
            // 
            // lblKonfiguration
            // 
            this.lblKonfiguration.AutoSize = true;
            this.lblKonfiguration.Location = new System.Drawing.Point(4, 42);
            this.lblKonfiguration.Name = "lblKonfiguration";
            this.lblKonfiguration.Size = new System.Drawing.Size(69, 13);
            this.lblKonfiguration.TabIndex = 51;
            this.lblKonfiguration.Text = "Konfiguration";
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(4, 72);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(34, 13);
            this.lblColor.TabIndex = 52;
            this.lblColor.Text = "Farbe";
            // 
            // lblDummy
            // 
            this.lblDummy.AutoSize = true;
            this.lblDummy.Enabled = false;
            this.lblDummy.Location = new System.Drawing.Point(91, 72);
            this.lblDummy.Name = "lblDummy";
            this.lblDummy.Size = new System.Drawing.Size(218, 13);
            this.lblDummy.TabIndex = 53;
            this.lblDummy.Text = "Dummylabel Einfuegepunkt AcadColorPicker";
            this.lblDummy.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnRedrawElement);
            this.groupBox1.Controls.Add(this.btnClearFreistellungen);
            this.groupBox1.Location = new System.Drawing.Point(7, 101);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(302, 56);
            this.groupBox1.TabIndex = 54;
            this.groupBox1.TabStop = false;
            // 
            // UCGipsObjectExtension
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblDummy);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.lblKonfiguration);
            this.Controls.Add(this.cmboKonfiguration);
            this.Controls.Add(this.ucTbHandle);
            this.Name = "UCGipsObjectExtension";
            this.Size = new System.Drawing.Size(319, 162);
            this.Load += new System.EventHandler(this.UCGipsObjectExtension_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
    }
}
