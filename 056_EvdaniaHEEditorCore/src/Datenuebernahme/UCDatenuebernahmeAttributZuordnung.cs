using DotSpatial.Data;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    /// <summary>
    /// Steuerelement für das Datenübernahme Attribut-Zuordnung Formular.
    /// </summary>
    public class UCDatenuebernahmeAttributZuordnung : UserControl
    {
        /// <summary>
        /// Null until Init runs; every method that touches the feature set assumes Init has been
        /// called.
        /// </summary>
        private ExtranSystem _extranSystem;
        private IFeatureSet _featureSet;
        private Type _featureGeometryType;
        /// <summary>
        /// Null until a target type is chosen. While it is null, InitAttributComboboxes only clears
        /// the panel.
        /// </summary>
        private List<UebernahmeZuordnungMoeglichkeit> _moeglicheZuordnung;
        private List<Type> _possibleTargetTypes;
        private Type _targetType;

        private IContainer components;
        private ToolTip toolTip1;
        private Label lblObjektart;
        private Label lblZuordnung;
        private Button btnZuordnungenLaden;
        private Button btnZuordnungenSpeichern;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Panel panel2;
        private Label label1;
        private Label label2;
        private Panel panel3;
        private Label label3;
        private FlowLayoutPanel flowLayoutPanel1;
        private GroupedComboBox cmbElementtyp;

        /// <summary>
        /// Gets the zuordnungen.
        /// </summary>
        /// <value>
        /// The zuordnungen.
        /// </value>
        public UebernahmeZuordnungen Zuordnungen
        {
            get
            {
                // Builds a fresh snapshot on each read, so callers get a new object every time and
                // later edits in the controls do not change it.
                UebernahmeZuordnungen result = new UebernahmeZuordnungen();
                // ForType is the class, not its display name; loading a saved file matches the
                // combobox on this exact Type.
                result.ForType = TargetType;
                foreach (UcAttributZuordnung attr in flowLayoutPanel1.Controls.OfType<UcAttributZuordnung>())
                {
                    // Rows that are unset or invalid are left out. If nothing is mapped, the
                    // result is an empty list that still carries ForType.
                    if ((attr.Zuordnung != null) && (attr.Zuordnung.IsValid))
                    {
                        result.Zuordnungen.Add(attr.Zuordnung);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the target type.
        /// </summary>
        /// <value>
        /// The target type.
        /// </value>
        public Type TargetType
        {
            get => _targetType;

            private set
            {
                // There is no equality check, so assigning the same type again still raises the
                // event and rebuilds every attribute control, discarding what the user entered.
                _targetType = value;
                TargetTypeChanged?.Invoke(this, null);
            }
        }


        /// <summary>
        /// Event on target type changed.
        /// </summary>
        public event EventHandler TargetTypeChanged;

        /// <summary>
        /// Gets the displayname of the target type.
        /// </summary>
        public string TargetTypeDisplayName
        {
            get
            {
                // Null here means no element type has been picked yet.
                if (TargetType == null)
                {
                    return null;
                }

                // The catalog is matched on the simple class name. If there is no entry, or its
                // display name is empty, the raw class name is shown.
                KatalogdefinitionTabelle tabellenDef
                    = _katalog.Tabelle.FirstOrDefault(kt => kt.Name == TargetType.Name);

                if (tabellenDef is not null && !string.IsNullOrEmpty(tabellenDef.DisplayName))
                {
                    return tabellenDef.DisplayName;
                }

                return TargetType.Name;
            }
        }

        /// <summary>
        /// An element of the TargetType, that is used only to get the Display  Properties
        /// of the Model Attributes.
        /// </summary>
        public EvdaniaObjektDO DummyElement { get; set; }

        /// <summary>
        /// Elementtypen, auf die Daten übernommen werden können.
        /// </summary>
        private HashSet<Type> _allowedTargetTypes = new HashSet<Type>()
        {
            typeof(SchachtDO),
            typeof(SpeicherschachtDO),
            typeof(AuslassDO),
            typeof(VersickerungselementDO),
            typeof(RohrDO),
            typeof(QReglerDO),
            typeof(HReglerDO),
            typeof(WehrDO),
            typeof(PumpeDO),
            typeof(GrundSeitenauslassDO),
            typeof(SchieberDO),
            typeof(DrosselDO),
            typeof(FlaecheDO),
            typeof(FlurstueckDO),
            typeof(GipsEinzugsflaecheDO),
            typeof(PauschalflaecheDO),
            typeof(EinzeleinleiterDO),
            typeof(RegenschreiberDO),
            typeof(AussengebietDO),
            typeof(BauwerkDO),
            typeof(RegenwasserbehandlungDO),
            typeof(Modellgrenze2DDO),
            typeof(StrassenablaufDO),
            typeof(DetailgebietDO),
            typeof(BruchkanteDO),
            typeof(GelaendeaenderungDO),
            typeof(Abflusshindernis2DDO),
            typeof(RandbedingungDO),
            typeof(KontrollquerschnittDO)
        };

        /// <summary>
        /// Properties explicitly not visible through the normal visibility discovery which are
        /// disabled for data copying.
        /// </summary>
        private readonly List<string> _blacklistedRefProperties = new List<string>()
    {
      "HaltungRef",
      "SchachtUntenRef",
      "SchachtObenRef",
    };

        /// <summary>
        /// Properties explicitly not visible through the normal visibility discovery which are
        /// enabled for data copying.
        /// </summary>
        private readonly List<string> _explicityAllowedProperties = new List<string>()
    {
      "Name",
      "Groesse",
      "Typ",
    };

        /// <summary>
        /// Properties explicitly not visible through the normal visibility discovery which are
        /// disabled for data copying.
        /// </summary>
        private readonly List<string> _explicityDisallowedProperties = new List<string>()
    {
      "XKoordinate",
      "YKoordinate",
      "Geometry",
    };

        /// <summary>
        /// Katalog des MB(I)T-Managers.
        /// </summary>
        private Katalogdefinition _katalog = EditorManager.Manager.Katalog;

        /// <summary>
        /// Initializes a new instance of the <see cref="UCDatenuebernahmeAttributZuordnung"/> class.
        /// </summary>
        public UCDatenuebernahmeAttributZuordnung()
        {
            this.InitializeComponent();
            // Subscribed in the constructor so that every TargetType assignment, including the one
            // made when the combobox is first bound, recomputes the attribute list.
            TargetTypeChanged += UCDatenuebernahmeAttributZuordnung_TargetTypeChanged;
        }

        /// <summary>
        /// Called when [target type changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void UCDatenuebernahmeAttributZuordnung_TargetTypeChanged(object sender, EventArgs e)
        {
            this.CalculateModelAttributes();
        }

        /// <summary>
        /// Initializes the specified extran system.
        /// </summary>
        /// <param name="extranSystem">The extran system.</param>
        /// <param name="featureSet">Der Datensatz der aktuell gezeigten Daten.</param>
        /// <exception cref="System.NullReferenceException">_featureSet</exception>
        /// <exception cref="System.ArgumentNullException">extranSystem
        /// or
        /// _featureSet</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">FeatureType</exception>
        public void Init(ExtranSystem extranSystem, IFeatureSet featureSet)
        {
            // Both the system and the feature set are required. The system supplies reference
            // lookups and the database directory used by the file dialogs.
            _extranSystem = extranSystem ?? throw new ArgumentNullException(nameof(extranSystem));
            _featureSet = featureSet ?? throw new ArgumentNullException(nameof(_featureSet));
            // An unspecified feature type has no geometry class, so no target type could be
            // offered.
            if (_featureSet.FeatureType == FeatureType.Unspecified)
            {
                throw new ArgumentOutOfRangeException(nameof(DotSpatial.Data.FeatureType));
            }

            // Only Point, Line and Polygon map to a geometry class. Every other feature type
            // returns null and ends Init with an exception.
            this._featureGeometryType = this.GetFeatureGeometryType(_featureSet.FeatureType);
            if (this._featureGeometryType == null)
            {
                throw new NullReferenceException(nameof(_featureGeometryType));
            }

            // The possible target types must be computed before the combobox is filled, because
            // InitElementtypCombobox only lists types found in this list.
            _possibleTargetTypes = this.GetPossibleTargetTypes(_featureGeometryType);
            this.InitElementtypCombobox();

            // If binding the combobox already selected a type, the controls were built through
            // TargetTypeChanged. Otherwise this only clears the panel.
            this.InitAttributComboboxes();
        }

        /// <summary>
        /// Sets the allowed target types.
        /// </summary>
        /// <param name="allowedTargetTypes">The allowed target types.</param>
        public void SetAllowedTargetTypes(List<Type> allowedTargetTypes)
        {
            // This replaces the default set rather than adding to it. It only takes effect if
            // called before Init, because GetPossibleTargetTypes reads the set there.
            _allowedTargetTypes.Clear();
            foreach (Type allowedTargetType in allowedTargetTypes)
            {
                _allowedTargetTypes.Add(allowedTargetType);
            }
        }

        /// <summary>
        /// Objektarten Combobox initialisieren.
        /// </summary>
        private void InitElementtypCombobox()
        {
            // Built as a new list, so the combobox never keeps a list from a previous Init.
            List<ComboBoxItem> source = new List<ComboBoxItem>();
            foreach (KatalogdefinitionTabelle tabellenDef in _katalog.Tabelle)
            {
                if (tabellenDef is null || string.IsNullOrEmpty(tabellenDef.Name))
                {
                    continue;
                }

                // In the plain editor, which is neither Acad nor FogPro, a table must be flagged
                // HEEditorVisible. Under Acad it must be GipsVisible instead. FogPro skips both
                // checks.
                if (!EditorManager.Manager.IsAcad && !EditorManager.Manager.IsFogPro && !tabellenDef.HEEditorVisible)
                {
                    continue;
                }

                if (EditorManager.Manager.IsAcad && !tabellenDef.GipsVisible)
                {
                    continue;
                }

                // Catalog tables and CLR types are linked only by their simple name. A table with
                // no matching allowed type is not offered.
                Type targetType = this._possibleTargetTypes.Find(ptt => ptt.Name == tabellenDef.Name);

                if (targetType == null)
                {
                    continue;
                }

                // Falls back to the class name when the catalog has no display name.
                string displayNameElementtyp = targetType.Name;
                if (!string.IsNullOrEmpty(tabellenDef.DisplayName))
                {
                    displayNameElementtyp = tabellenDef.DisplayName;
                }

                source.Add(new ComboBoxItem(displayNameElementtyp, tabellenDef.Gruppierung, targetType));
            }

            // Clearing the data source first lets the member names be set before rebinding.
            // Binding a non-empty list selects its first item and can raise SelectedIndexChanged,
            // which sets TargetType.
            cmbElementtyp.DataSource = null;
            // These strings must match the property names of ComboBoxItem. Renaming those
            // properties silently breaks the display and the grouping.
            cmbElementtyp.DisplayMember = "DisplayName";
            cmbElementtyp.GroupMember = "GroupingName";
            cmbElementtyp.DataSource = source;
        }

        /// <summary>
        /// Gets the type of the feature geometry.
        /// </summary>
        /// <param name="featureType">Type of the feature.</param>
        /// <returns>Gibt den zugehörigen Typ der Geometrie zum angegebenen Enum FeatureType zurück.</returns>
        private Type GetFeatureGeometryType(FeatureType featureType)
        {
            switch (featureType)
            {
                case FeatureType.Point:
                    return typeof(NetTopologySuite.Geometries.Point);

                case FeatureType.Line:
                    return typeof(NetTopologySuite.Geometries.LineString);

                case FeatureType.Polygon:
                    return typeof(NetTopologySuite.Geometries.Polygon);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets the possible target types.
        /// </summary>
        /// <param name="geometryType">Type of the geometry.</param>
        /// <returns>Gibt alle möglichen Typen von Business-Entity Objekten zurück
        /// auf die der geometrieType gemappt werden kann.</returns>
        private List<Type> GetPossibleTargetTypes(Type geometryType)
        {
            var typeEvdaniaObjekt = typeof(EvdaniaObjektDO);
            // Scans only the assembly that defines EvdaniaObjektDO. Allowed types declared in
            // other assemblies are never offered.
            var targetTypes
                = Assembly.GetAssembly(typeEvdaniaObjekt).GetTypes()
                    .Where(t =>
                            t.IsClass &&
                            !t.IsAbstract &&
                            t != typeEvdaniaObjekt &&
                            this._allowedTargetTypes.Contains(t) &&
                            typeEvdaniaObjekt.IsAssignableFrom(t));
            List<Type> result = new List<Type>();

            foreach (Type targetType in targetTypes)
            {
                // Each candidate is instantiated only to ask CanBeCreatedFrom.
                // Activator.CreateInstance throws for a type without a public parameterless
                // constructor.
                EvdaniaObjektDO objekt = Activator.CreateInstance(targetType) as EvdaniaObjektDO;
                // For example, a point feature set keeps only the types whose instance accepts the
                // Point geometry type.
                if ((objekt != null) && objekt.CanBeCreatedFrom(geometryType))
                {
                    result.Add(targetType);
                }
            }

            return result;
        }

        /// <summary>
        /// Attribut - Comboboxen an Objektart anpassen.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">featureRows</exception>
        private void InitAttributComboboxes()
        {
            flowLayoutPanel1.Controls.Clear();
            // Rows are sized to the panel width in flowLayoutPanel1_ControlAdded, so horizontal
            // scrolling is switched off and only vertical scrolling remains.
            flowLayoutPanel1.HorizontalScroll.Enabled = false;
            flowLayoutPanel1.HorizontalScroll.Visible = false;
            if (_moeglicheZuordnung == null)
            {
                return;
            }

            this.CreatePropertyUserControls();
        }

        /// <summary>
        /// Creates the property user controls.
        /// </summary>
        private void CreatePropertyUserControls()
        {
            // Layout is suspended while the rows are added, so the panel lays out once instead of
            // once per row.
            this.flowLayoutPanel1.SuspendLayout();
            foreach (UebernahmeZuordnungMoeglichkeit moeglicheZuordnung in this._moeglicheZuordnung)
            {
                UcAttributZuordnung attributZuordnungControl
                    = new UcAttributZuordnung(moeglicheZuordnung, _featureSet);
                this.flowLayoutPanel1.Controls.Add(attributZuordnungControl);
            }

            this.flowLayoutPanel1.ResumeLayout(true);
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cmbObjektart control.
        /// Der ausgewählte Elementtyp wird als <see cref="TargetType"/> gesetzt.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void cmbObjektart_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxItem item = cmbElementtyp.SelectedItem as ComboBoxItem;
            // The selected item can be null while the data source is being reset. In that case
            // TargetType is left unchanged.
            if (item != null)
            {
                this.TargetType = item.TargetType;
            }
        }

        /// <summary>
        /// Ermittelt die zuordenbaren Attribute des gewählten Elementtyps und erzeugt die Zuordnungs-Controls neu.
        /// </summary>
        private void CalculateModelAttributes()
        {
            // Starts a new list on every type change. Nothing from the previous type's mapping is
            // carried over.
            _moeglicheZuordnung = new List<UebernahmeZuordnungMoeglichkeit>();
            // DummyElement is replaced here, so any instance supplied from outside is overwritten
            // on each type change.
            DummyElement = (EvdaniaObjektDO)Activator.CreateInstance(TargetType);
            // Catalog display names take precedence. DummyElement.GetDisplayName is only used for
            // properties the catalog does not label.
            Dictionary<string, string> displayNames = this.GetDisplayNameByPropertyName(TargetType);

            foreach (PropertyInfo propInfo in this.CollectPropertyInfos(TargetType))
            {
                if (!this.IsPropertyAssignable(propInfo.Name))
                {
                    continue;
                }

                bool isRef = false;
                bool isEnum = false;
                List<ZuordnungReferenz> referenzen = null;

                // A property X counts as a reference when the declaring type also has a property
                // named XRef. Its choices come from the system lookup named after the type of
                // XRef.
                if (this.IsRefProperty(propInfo, out Type refPropType))
                {
                    KatalogdefinitionTabelle refTabellenDef
                        = _katalog.Tabelle.FirstOrDefault(t => t.Name == refPropType.Name);
                    // The fallback is the type of the property itself, not the type of the Ref
                    // property.
                    string refTypeDisplayName = propInfo.PropertyType.Name;
                    if (refTabellenDef is not null && !string.IsNullOrEmpty(refTabellenDef.DisplayName))
                    {
                        refTypeDisplayName = refTabellenDef.DisplayName;
                    }

                    // For references, both the name and the stored Value are the entry name,
                    // sorted by name.
                    referenzen = _extranSystem.GetEnum(refPropType.Name)
                        .Select(ent => new ZuordnungReferenz
                        {
                            RefName = ent.Name,
                            RefTypeDisplayName = refTypeDisplayName,
                            Value = ent.Name,
                        })
                        .OrderBy(ent => ent.RefName)
                        .ToList();
                    isRef = true;
                }

                // If a property is both a reference and an enum, the enum choices replace the
                // reference list, although isRef stays true.
                if (propInfo.PropertyType.IsEnum)
                {
                    TypEnum enumDef = _katalog.Enum.FirstOrDefault(en => en.Name == propInfo.PropertyType.Name);
                    string enumDisplayName = propInfo.PropertyType.Name;
                    if (enumDef is not null && !string.IsNullOrEmpty(enumDef.DisplayName))
                    {
                        enumDisplayName = enumDef.DisplayName;
                    }

                    referenzen = new List<ZuordnungReferenz>();
                    foreach (string enumName in Enum.GetNames(propInfo.PropertyType))
                    {
                        // The unboxing cast assumes an int-backed enum. Enums with another
                        // underlying type make this cast throw.
                        int enumValue = (int)Enum.Parse(propInfo.PropertyType, enumName);
                        referenzen.Add(new ZuordnungReferenz
                        {
                            RefTypeDisplayName = enumDisplayName,
                            RefName = enumName,
                            Value = enumValue,
                        });
                    }

                    isEnum = true;
                }

                TypeAssignmentConstraint constraint
                    = TypeAssignmentConstraint.AssignmentToTypeConstraint(propInfo.PropertyType, isRef, isEnum);
                // Properties without a catalog display name fall back to the element's own display
                // name.
                string displayName = displayNames.ContainsKey(propInfo.Name)
                    ? displayNames[propInfo.Name]
                    : DummyElement.GetDisplayName(propInfo.Name);
                UnitAttribute unitAttribute = propInfo.GetCustomAttribute<UnitAttribute>();
                Unit unit = null;
                if (unitAttribute != null)
                {
                    unit = Unit.FromUnitAttribute(unitAttribute);
                }

                _moeglicheZuordnung.Add(new UebernahmeZuordnungMoeglichkeit(
                    displayName,
                    unit,
                    propInfo,
                    constraint,
                    _featureSet.DataTable.Columns,
                    referenzen));
            }

            // Sorting must happen before the controls are created, because the panel shows rows in
            // insertion order.
            this.ReOrderProperties();
            this.InitAttributComboboxes();
        }

        /// <summary>
        /// Gets the displayname by propertyname.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The Dictionary of Propertyname and Displayname (can be null for propertyname).</returns>
        private Dictionary<string, string> GetDisplayNameByPropertyName(Type type)
        {
            KatalogdefinitionTabelle tabellenDef
                = EditorManager.Manager.Katalog.Tabelle.FirstOrDefault(t => t.Name == type.Name);
            if (tabellenDef == null)
            {
                return new Dictionary<string, string>();
            }

            // Columns without a display name are left out and get the fallback later. ToDictionary
            // throws if the catalog lists the same column name twice.
            Dictionary<string, string> dic
                = tabellenDef.Spalte
                    .Where(s => s.DisplayName != null)
                    .ToDictionary(s => s.Name, s => this.CutUnitsFromDisplayName(s.DisplayName));
            return dic;
        }

        /// <summary>
        /// Cuts the units from display name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The display name without units.</returns>
        private string CutUnitsFromDisplayName(string name)
        {
            // Example: "Länge [m]" has '[' at index 6, so idx is 5 and the result is "Länge". If
            // '[' is at index 0 or 1, idx is not positive and the name is only trimmed.
            if (name.Contains('['))
            {
                int idx = name.IndexOf('[') - 1;
                if (idx > 0)
                {
                    name = name.Substring(0, idx);
                }

                name = name.Trim();
            }

            return name;
        }

        /// <summary>
        /// Determines whether [is ref property] [the specified property].
        /// </summary>
        /// <param name="propInfo">The property.</param>
        /// <param name="refPropType">Wenn gefunden der PropertyType des "Ref"-Propertys.</param>
        /// <returns><c>true</c> wenn die Property eine Ref zu einem [EvdaniaEnum] Property ist else <c>false</c>.</returns>
        private bool IsRefProperty(PropertyInfo propInfo, out Type refPropType)
        {
            refPropType = null;
            // Follows the naming rule that a reference value X has a companion property named
            // XRef.
            string nameRefProperty = propInfo.Name + "Ref";

            // Blacklisted Ref names are never treated as lookup references, even when such a
            // property exists.
            if (IsBlacklistedRefProperty(nameRefProperty))
            {
                return false;
            }

            // Only the type that declares the property is searched, using public instance lookup
            // by name.
            var candidate = propInfo.DeclaringType.GetProperty(nameRefProperty);
            if (candidate != null)
            {
                refPropType = candidate.PropertyType;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether [is b Ref Property] [the specified name].
        /// </summary>
        /// <param name="nameRefProperty">Name of the ref property.</param>
        /// <returns><c>true</c> if [is [ref property [the specified name]; otherwise, <c>false</c>.</returns>
        private bool IsBlacklistedRefProperty(string nameRefProperty)
        {
            if (this._blacklistedRefProperties.Contains(nameRefProperty))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the type spalte.
        /// </summary>
        /// <param name="propName">Name of the property.</param>
        /// <returns>Die KatalogdefinitionSpalte für diese BO-Property.</returns>
        private TypSpalte GetTypSpalte(string propName)
        {
            return _katalog.Tabelle
                    .FirstOrDefault(t => t.Name == this.TargetType.Name)
                    .Spalte.FirstOrDefault(spalte => spalte.Name == propName);
        }

        /// <summary>
        /// Prüft, ob eine bestimmte Spalten-Definition eines Typs visible ist.
        /// </summary>
        /// <param name="spaltenDefinition">Die Typspalte für die geprüft werden soll, ob sie visible ist.</param>
        /// <returns>True für visible.</returns>
        private bool IsPropertyVisible(TypSpalte spaltenDefinition)
        {
            return true;
        }

        /// <summary>
        /// Prüft, ob ein bestimmtes Property im Katalog als visible markiert ist.
        /// </summary>
        /// <param name="propName">Name des Properties, dessen Visibility anhand
        /// des Datenkatalogs gepprüft werden soll.</param>
        /// <returns>True, falls visible.</returns>
        private bool IsPropertyAssignable(string propName)
        {
            // A new instance is created for every property checked, because the GUI flags are read
            // from an instance.
            EvdaniaObjektDO dummy = (EvdaniaObjektDO)Activator.CreateInstance(this.TargetType);

            // GipsObjectExt properties are only offered in a Gips system.
            if (propName.StartsWith("GipsObjectExt") && !_extranSystem.IsGips)
            {
                return false;
            }

            if (!dummy.GetGUIVisibility(propName))
            {
                return false;
            }

            if (dummy.GetGUIReadOnly(propName))
            {
                return false;
            }

            // Properties that cannot be assigned to several objects at once are excluded, except
            // those in the explicit allow list.
            if (!dummy.GetGUIMultipleAssign(propName))
            {
                if (!this._explicityAllowedProperties.Contains(propName))
                {
                    return false;
                }
            }

            var tabellenDef = _katalog.Tabelle.Find(t => t.Name == this.TargetType.Name);
            var typSpalte = tabellenDef?.Spalte.Find(s => s.Name == propName);
            // Without a catalog column, only the instance flags and the disallow list decide.
            // Catalog flags can only remove a property, never add one.
            if (typSpalte != null)
            {
                // The editor flags only apply outside Acad and FogPro. Under Acad, GipsVisible
                // applies instead.
                bool editor = !EditorManager.Manager.IsAcad && !EditorManager.Manager.IsFogPro;
                if (!typSpalte.Visible)
                {
                    return false;
                }

                if (editor && (!typSpalte.HEEditorVisible || !typSpalte.HEEditorEditable))
                {
                    return false;
                }

                if ((EditorManager.Manager.IsAcad) && !typSpalte.GipsVisible)
                {
                    return false;
                }
            }

            // This check comes last and overrides everything else, including the explicit allow
            // list.
            if (this._explicityDisallowedProperties.Contains(propName))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reorders the properties (everything gets sorted after displayname. Name goes to the beginning of the list).
        /// </summary>
        private void ReOrderProperties()
        {
            // The match is on the display name "Name", not the property name, so the sort and the
            // move to the top both depend on the catalog label.
            _moeglicheZuordnung = _moeglicheZuordnung.OrderBy(mz => mz.AttributInModelDisplayName).ToList();

            // Name sollte ganz oben erscheinen, darum umsortieren
            int idxName = _moeglicheZuordnung.FindIndex(mz => mz.AttributInModelDisplayName == "Name");
            var nameMZ = _moeglicheZuordnung[idxName];
            _moeglicheZuordnung.RemoveAt(idxName);
            _moeglicheZuordnung.Insert(0, nameMZ);
        }

        /// <summary>
        /// Collects the property infos.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>All PropertyInfos of "object" and given type and its parent types.</returns>
        private List<PropertyInfo> CollectPropertyInfos(Type type)
        {
            List<PropertyInfo> result = new List<PropertyInfo>();
            this.CollectPropertyInfosInternal(type, result);
            return result;
        }

        /// <summary>
        /// Collects the property infos internal.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="temp">The temporary.</param>
        private void CollectPropertyInfosInternal(Type type, List<PropertyInfo> temp)
        {
            if ((type.IsInterface) ||
                (type.IsClass && type == typeof(object)))
            {
                return;
            }

            temp.AddRange(type.GetProperties(BindingFlags.Instance | BindingFlags.Public));
            CollectPropertyInfos(type.BaseType);
        }

        /// <summary>
        /// Handles the Load event of the UCDatenuebernahmeAttributZuordnung control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void UCDatenuebernahmeAttributZuordnung_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the ControlAdded event of the flowLayoutPanel1 control.
        /// Damits ordentlich aussieht muss jede 2. Zeile gefärbt werden.
        /// Das herausfinden, welche Zeile wo steht ist schwer, darum nehmen wir betroffene einfach alle Controls neu.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ControlEventArgs"/> instance containing the event data.</param>
        private void flowLayoutPanel1_ControlAdded(object sender, ControlEventArgs e)
        {
            UcAttributZuordnung newControl = e.Control as UcAttributZuordnung;
            if (newControl != null)
            {
                // ControlAdded fires after the control is in the collection, so the count includes
                // the new row. The 1st row gets Window, the 2nd ControlLight, and so on.
                var currentMaps = flowLayoutPanel1.Controls.OfType<UcAttributZuordnung>().Count();
                newControl.BackColor = (currentMaps % 2) != 0 ? SystemColors.Window : SystemColors.ControlLight;
                // The row is made narrower than the header table by the scrollbar width plus 5
                // pixels, so the vertical scrollbar never forces horizontal scrolling.
                newControl.Width = this.tableLayoutPanel1.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth - 5;
            }
        }

        /// <summary>
        /// Check UebernahmeZuordnungen.
        /// </summary>
        /// <returns><c>true</c> wenn alle Datensätze erfolgreich zugeordnet werden können, else <c>false</c>.</returns>
        public bool CheckUebernahmeZuordnungen()
        {
            UebernahmeZuordnungen uebernahmeZuordnungen = this.Zuordnungen;
            List<ActionGISDatenuebernahme.UebernahmezuordnungFehler> zuweisungsFehlerListe = new List<ActionGISDatenuebernahme.UebernahmezuordnungFehler>();

            // An empty source is reported to the user rather than checked, so the method returns
            // false.
            if (_featureSet.NumRows() == 0)
            {
                MessageBox.Show(Core.Properties.Resources.DieTabelleOderFeatureClassEnthaeltKeineZeilen);
                return false;
            }

            // Only the first feature is used as the sample for checking the mapping. Errors that
            // appear only in later rows are not found here.
            IFeature featureRow = _featureSet.GetFeature(0);
            int nfehler = ActionGISDatenuebernahme.CheckUebernahmezuordnungen(TargetType, featureRow, uebernahmeZuordnungen, zuweisungsFehlerListe);

            if (nfehler > 0)
            {
                // The message shows the error count followed by one line per error.
                string fehleranzeige = nfehler.ToString() + " " + Evdania.HE_Editor.Core.Properties.Resources.FehlerhafteZuordnungen + ".\n";
                foreach (var zFehler in zuweisungsFehlerListe)
                {
                    fehleranzeige += zFehler + "\n";
                }

                MessageBox.Show(fehleranzeige);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Prüft, ob es doppelte Anteile im Namen gibt.
        /// </summary>
        /// <returns>true = Duplikate vorhanden false=keine Duplikate vorhanden.</returns>
        public bool HasNameDuplicates()
        {
            // The duplicate check works on the same valid-only snapshot that would be saved.
            UebernahmeZuordnungen uebernahmeZuordnungen = this.Zuordnungen;
            if (ActionGISDatenuebernahme.HasNameDuplicates(_featureSet, uebernahmeZuordnungen))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the suggested zuordnung description.
        /// </summary>
        /// <returns>The suggested zuordnung description.</returns>
        private string GetSuggestedZuordnungDescription()
        {
            KatalogdefinitionTabelle tabellenDef = _katalog.Tabelle
                .FirstOrDefault(t => t.Name == TargetType.Name);
            // This suggests a name built from the feature set name and the catalog display name of
            // the target type.
            string result = string.Concat(this._featureSet.Name, "_", tabellenDef.DisplayName);
            return result;
        }

        /// <summary>
        /// Handles the Click event of the btnZuordnungenSpeichern control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnZuordnungenSpeichern_Click(object sender, EventArgs e)
        {
            string suggZuordnungDescr = this.GetSuggestedZuordnungDescription();
            using SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = this.GetZuordnungenFilter();
            // The dialog opens in the model database directory so that mappings are kept next to
            // the model.
            dialog.InitialDirectory = _extranSystem.ModelDatabase.DatabaseDirectory;
            dialog.FileName = Core.Properties.Resources.Zuordnung + "_" + suggZuordnungDescr + ".map";
            if (dialog.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                // Overwrites the chosen file with the XML of the current valid mappings.
                File.WriteAllText(dialog.FileName, this.SerializeZuordnungen());
            }
        }

        /// <summary>
        /// Serializes the zuordnungen.
        /// </summary>
        /// <returns>The serialized zuordnungen.</returns>
        private string SerializeZuordnungen()
        {
            // The shared serializer from UebernahmeZuordnungen is used so that saved files can be
            // read back by the loader.
            XmlSerializer serializer = UebernahmeZuordnungen.GetSerializer();
            StringWriter textWriter = new StringWriter();
            serializer.Serialize(textWriter, this.Zuordnungen);
            return textWriter.ToString();
        }

        /// <summary>
        /// Wählt in der Combobox die ComboboxItem mit dem übergebenen Type.
        /// </summary>
        /// <param name="t">Type des Item's, dass ausgewählt werden soll.</param>
        /// <returns>True für Erfolg.</returns>
        private bool SetTargetTypeCombobox(Type t)
        {
            int targetIndex = -1;

            // The loop does not stop at a match, so if a type appears more than once the last
            // matching index is used.
            for (int itemIndex = 0; itemIndex < cmbElementtyp.Items.Count; itemIndex++)
            {
                ComboBoxItem comboboxItem = cmbElementtyp.Items[itemIndex] as ComboBoxItem;
                if ((comboboxItem != null) && comboboxItem.TargetType == t)
                {
                    targetIndex = itemIndex;
                }
            }

            if (targetIndex == -1)
            {
                return false;
            }

            // Setting the index raises SelectedIndexChanged, which rebuilds all rows for the type.
            // Mappings must therefore be applied after this call, never before.
            cmbElementtyp.SelectedIndex = targetIndex;
            return true;
        }

        /// <summary>
        /// Gets the zuordnungen filter.
        /// </summary>
        /// <returns>The filter string.</returns>
        private string GetZuordnungenFilter()
        {
            string filter = Core.Properties.Resources.ShapeimportZuordnung +
                            " (*.map) | *.map";

            return filter;
        }

        /// <summary>
        /// Handles the Click event of the btnZuordnungenLaden control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnZuordnungenLaden_Click(object sender, EventArgs e)
        {
            using OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = _extranSystem.ModelDatabase.DatabaseDirectory;
            dialog.Filter = this.GetZuordnungenFilter();
            if (dialog.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                string dataInFile = File.ReadAllText(dialog.FileName);
                // DTDs are rejected and no resolver is set, so a loaded file cannot pull in
                // external entities.
                XmlReaderSettings readerSettings = new XmlReaderSettings
                {
                    DtdProcessing = DtdProcessing.Prohibit,
                    XmlResolver = null,
                };
                using XmlReader xmlReader = XmlReader.Create(new StringReader(dataInFile), readerSettings);
                UebernahmeZuordnungen attributZuordnungen = (UebernahmeZuordnungen)UebernahmeZuordnungen.GetSerializer()
                                        .Deserialize(xmlReader);
                // A file whose ForType is not offered for the current geometry is rejected before
                // any row is touched.
                if (!this.SetTargetTypeCombobox(attributZuordnungen.ForType))
                {
                    MessageBox.Show(
                        Core.Properties.Resources.ShapeimportAusgewaehlteZuordnungsdateiNichtKompatibel,
                        Core.Properties.Resources.Information,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                // Entries are keyed by property name. ToDictionary throws if a file lists the same
                // property twice.
                Dictionary<string, UebernahmeZuordnung> dicAttrZuordnungen
                    = attributZuordnungen.Zuordnungen.ToDictionary(z => z.ForPropertyInfo.Name);

                var zuweisungsgescheitert = false;
                // Only rows that exist for the current type are filled. File entries without a
                // matching row are ignored without a warning.
                foreach (UcAttributZuordnung ucAttrZuordnung in flowLayoutPanel1.Controls.OfType<UcAttributZuordnung>())
                {
                    if (dicAttrZuordnungen.ContainsKey(ucAttrZuordnung.ForPropertyInfo.Name))
                    {
                        var attrZuordnung = dicAttrZuordnungen[ucAttrZuordnung.ForPropertyInfo.Name];
                        // The checks are tried in order: source column first, then string, then
                        // numeric, then bool. An entry with none of these leaves its row
                        // unchanged.
                        if (attrZuordnung.IsZuweisungAusDatenquelle)
                        {
                            // Conversion, enum mappings and text operation are only restored when
                            // the column still exists in the feature set.
                            if (ucAttrZuordnung.SetSourceAttributeName(attrZuordnung.ColumnNameInFeatureSet))
                            {
                                ucAttrZuordnung.SetConversion(attrZuordnung.ConversionAsString);
                                ucAttrZuordnung.SetEnumMappings(attrZuordnung.EnumMapping);
                                ucAttrZuordnung.SetTextOp(attrZuordnung.TextOp);
                            }
                            else
                            {
                                zuweisungsgescheitert = true;
                            }
                        }
                        else if (attrZuordnung.HasStringValue)
                        {
                            if (!ucAttrZuordnung.SetSourceAttributeName(attrZuordnung.StringValue))
                            {
                                zuweisungsgescheitert = true;
                            }
                        }
                        else if (attrZuordnung.HasNumericValue)
                        {
                            if (!ucAttrZuordnung.SetSourceNumericValue(attrZuordnung.NumericValue.Value))
                            {
                                zuweisungsgescheitert = true;
                            }
                        }
                        else if (attrZuordnung.HasBoolValue)
                        {
                            if (!ucAttrZuordnung.SetSourceBoolValue(attrZuordnung.BoolValue.Value))
                            {
                                zuweisungsgescheitert = true;
                            }
                        }
                    }
                }

                // Rows that were applied stay set. The warning only tells the user that some rows
                // were not.
                if (zuweisungsgescheitert)
                {
                    MessageBox.Show(
                        Core.Properties.Resources.ShapeimportZuordnungAusVorlageNichtAngewendet,
                        Core.Properties.Resources.Warnung,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCDatenuebernahmeAttributZuordnung));
            this.toolTip1 = new ToolTip(this.components);
            this.btnZuordnungenLaden = new Button();
            this.btnZuordnungenSpeichern = new Button();
            this.lblObjektart = new Label();
            this.lblZuordnung = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.panel2 = new Panel();
            this.label2 = new Label();
            this.panel3 = new Panel();
            this.label3 = new Label();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.cmbElementtyp = new GroupedComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();

            // btnZuordnungenLaden
            resources.ApplyResources(this.btnZuordnungenLaden, "btnZuordnungenLaden");
            this.btnZuordnungenLaden.Name = "btnZuordnungenLaden";
            this.toolTip1.SetToolTip(this.btnZuordnungenLaden, resources.GetString("btnZuordnungenLaden.ToolTip"));
            this.btnZuordnungenLaden.UseVisualStyleBackColor = true;
            this.btnZuordnungenLaden.Click += new EventHandler(this.btnZuordnungenLaden_Click);

            // btnZuordnungenSpeichern
            resources.ApplyResources(this.btnZuordnungenSpeichern, "btnZuordnungenSpeichern");
            this.btnZuordnungenSpeichern.Name = "btnZuordnungenSpeichern";
            this.toolTip1.SetToolTip(this.btnZuordnungenSpeichern, resources.GetString("btnZuordnungenSpeichern.ToolTip"));
            this.btnZuordnungenSpeichern.UseVisualStyleBackColor = true;
            this.btnZuordnungenSpeichern.Click += new EventHandler(this.btnZuordnungenSpeichern_Click);

            // lblObjektart
            resources.ApplyResources(this.lblObjektart, "lblObjektart");
            this.lblObjektart.Name = "lblObjektart";
            this.toolTip1.SetToolTip(this.lblObjektart, resources.GetString("lblObjektart.ToolTip"));

            // lblZuordnung
            resources.ApplyResources(this.lblZuordnung, "lblZuordnung");
            this.lblZuordnung.Name = "lblZuordnung";
            this.toolTip1.SetToolTip(this.lblZuordnung, resources.GetString("lblZuordnung.ToolTip"));

            // tableLayoutPanel1
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";

            // panel1
            this.panel1.BackColor = Color.Gainsboro;
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";

            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            // panel2
            this.panel2.BackColor = Color.Gainsboro;
            this.panel2.Controls.Add(this.label2);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";

            // label2
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";

            // panel3
            this.panel3.BackColor = Color.Gainsboro;
            this.panel3.Controls.Add(this.label3);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";

            // label3
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";

            // flowLayoutPanel1
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.BorderStyle = BorderStyle.FixedSingle;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.ControlAdded += new ControlEventHandler(this.flowLayoutPanel1_ControlAdded);

            // cmbElementtyp
            this.cmbElementtyp.DataSource = null;
            this.cmbElementtyp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbElementtyp.FormattingEnabled = true;
            resources.ApplyResources(this.cmbElementtyp, "cmbElementtyp");
            this.cmbElementtyp.Name = "cmbElementtyp";
            this.cmbElementtyp.SelectedIndexChanged += new EventHandler(this.cmbObjektart_SelectedIndexChanged);

            // UCDatenuebernahmeAttributZuordnung
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.cmbElementtyp);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.btnZuordnungenSpeichern);
            this.Controls.Add(this.btnZuordnungenLaden);
            this.Controls.Add(this.lblZuordnung);
            this.Controls.Add(this.lblObjektart);
            this.Name = "UCDatenuebernahmeAttributZuordnung";
            this.Load += new EventHandler(this.UCDatenuebernahmeAttributZuordnung_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Combobox entry for one target type. DisplayName and GroupingName are bound by name
        /// through DisplayMember and GroupMember, and TargetType is what a selection assigns.
        /// </summary>
        private class ComboBoxItem
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ComboBoxItem"/> class.
            /// </summary>
            /// <param name="displayName">The display name.</param>
            /// <param name="groupingName">The grouping name.</param>
            /// <param name="targetType">The target type.</param>
            public ComboBoxItem(string displayName, string groupingName, Type targetType)
            {
                DisplayName = displayName;
                GroupingName = groupingName;
                TargetType = targetType;
            }

            /// <summary>
            /// Gets the display name.
            /// </summary>
            /// <value>
            /// The display name.
            /// </value>
            public string DisplayName { get; }

            /// <summary>
            /// Gets the name of the group.
            /// </summary>
            /// <value>
            /// The name of the group.
            /// </value>
            public string GroupingName { get; }

            /// <summary>
            /// Gets the type of the target.
            /// </summary>
            /// <value>
            /// The type of the target.
            /// </value>
            public Type TargetType { get; }
        }
    }
}
