/*
 * Lets the user pick a model database, loads it into a fresh ExtranSystem, and lists its entities
 * of the requested types as checkable items grouped by type. On OK, each checked object is
 * expanded with the layers and arrow configurations it refers to. The set is then sorted so layers
 * come before arrows and arrows before object configurations, and each object is cloned into the
 * target system. A same-named entity already in the target is replaced, and references to it are
 * redirected. Every added or touched object is validated afterwards, and object configurations are
 * redrawn when the editor runs in Acad mode. Until a database is picked, the list is empty and OK
 * imports nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Evdania.Gui.Controls;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.IO.Logger;
using System.Reflection;
using Evdania.Extran.Data.ExtranIO;
using Evdania.HE_Editor.Core.Properties;
using Evdania.Basestructures;
using Gips.Interface;

namespace Evdania.HE_Editor.Core
{
    public class FrmSelDOImport : FrmBasis
    {
        private string _pathModelDb;
        /// <summary>
        /// Entity types offered for import; the filter compares exact runtime types with Contains,
        /// so a subclass of a listed type is not offered.
        /// </summary>
        private List<Type> _types;
        /// <summary>
        /// System that receives the clones; Add&lt;T&gt; also looks here for same-named entities to
        /// replace.
        /// </summary>
        private Evdania.Extran.Data.DataObjects.ExtranSystem _targetSystem;
        private List<GipsLayerDO> _listLayer;
        private List<ListWrapper> _listWrapper;
        /// <summary>
        /// Only read by btnHelp_Click to choose a help topic.
        /// </summary>
        private eImportArt _importArt;

        /// <summary>
        /// Parsed from the source database's "LastOpenedGipsVersion" variable and passed on to
        /// KonfigNeuzeichnen; null when the variable is missing or not an integer.
        /// </summary>
        public int? SourceLastOpenedGipsVersion { get; set; }

        List<EvdaniaObjektDO> _NewAndChanged = new List<EvdaniaObjektDO>();

        #region Windows Designer Code
        private System.ComponentModel.IContainer components;
        private Button btnPickModelDb;
        private Button btnHelp;
        private Button btnCancel;
        private Button btnOK;
        private TextBox tbPathToModelDb;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private Button btnSelectAlle;
        private Button btnSelectKeine;
        private Button btnInvertiere;
        #endregion Windows Designer Code

        /// <summary>
        /// InitializeComponent must run before listView1 is touched. The handler is then called
        /// once directly so the column is sized before any resize happens.
        /// </summary>
        public FrmSelDOImport(Evdania.Extran.Data.DataObjects.ExtranSystem targetSystem, List<Type> types, string description, eImportArt importArt)
        {
            _types = types;
            _targetSystem = targetSystem;
            InitializeComponent();

            Text = string.Format(Resources.DmObjectImportCaption, description);

            listView1.SizeChanged += new EventHandler(listView1_SizeChanged);
            listView1_SizeChanged(null, null);

            _importArt = importArt;
        }

        private void listView1_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the single column 20 pixels narrower than the control, for example a 400-pixel
            // list gives a 380-pixel column.
            listView1.Columns[0].Width = listView1.Width - 20;
        }

        /// <summary>
        /// Pairs a display name with its entity; ToString returns the name.
        /// </summary>
        private class ListWrapper
        {
            public string _name;
            public IBusinessEntity _ent;
            public ListWrapper(string name, IBusinessEntity ent)
            {
                _name = name;
                _ent = ent;
            }

            public override string ToString()
            {
                return _name;
            }
        }

        /// <summary>
        /// Builds one list group per distinct entity type, then adds one checkable item per entry.
        /// Groups are keyed by type.Name, and each item looks its group up by the same key. Items
        /// are cleared but groups are not; the pick button is disabled after one choice, so Fill
        /// runs at most once per dialog.
        /// </summary>
        private void Fill(List<ListWrapper> list)
        {
            listView1.Items.Clear();
            HashSet<Type> types = new HashSet<Type>();
            foreach (ListWrapper entry in list)
            {
                types.Add(entry._ent.GetType());
            }

            foreach (Type type in types)
            {
                string typeName = "";
                try
                {
                    // The group header comes from a fresh instance created by reflection from the
                    // type's full name. If creation, the cast or GetDisplayName throws, the catch
                    // falls back to the bare type name.
                    typeName = ((EvdaniaObjektDO)Assembly.GetAssembly(type).CreateInstance(type.ToString())).GetDisplayName();
                }
                catch (Exception e)
                {
                    typeName = type.Name;
                }
                listView1.Groups.Add(new ListViewGroup(type.Name, typeName));
            }

            foreach (ListWrapper entry in list)
            {
                ListViewItem lvi = new ListViewItem(new string[] { entry._name }, listView1.Groups[entry._ent.GetType().Name]);
                // The Tag carries the entity itself; btnOK_Click reads it back from the checked
                // items.
                lvi.Tag = entry._ent;
                listView1.Items.Add(lvi);
            }

            _listWrapper = list;
        }

        /// <summary>
        /// Loads the chosen database into a new, separate ExtranSystem, so the target is untouched
        /// until OK. The button is disabled after a file is accepted, so only one source can be
        /// loaded per dialog.
        /// </summary>
        private void btnPickModelDb_Click(object sender, EventArgs e)
        {
            OpenFileDialog odlg = new OpenFileDialog();
            odlg.Filter = EvdaniaInfo.ModelDatabaseFilter;
            if (odlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                btnPickModelDb.Enabled = false;
                _pathModelDb = odlg.FileName;
                tbPathToModelDb.Text = _pathModelDb;
                ExtranImportManager manager = new ExtranImportManager();
                manager.CreateExtranSystem();
                // The editor-mode flags are copied onto the source system before the database is
                // read.
                manager.ExtranSystem.IsGips = EditorManager.GetInstance().IsAcad;
                manager.ExtranSystem.IsFogPro = EditorManager.GetInstance().IsFogPro;

                manager.Modelldatenbank(_pathModelDb, null, true);

                manager.ExtranSystem.ValidateAll();

                // For example, a variable value of "12" yields 12, while a missing value or "abc"
                // yields null. The result is also null when the manager's system is not the
                // DataObjects ExtranSystem.
                SourceLastOpenedGipsVersion = int.TryParse((manager.ExtranSystem as Evdania.Extran.Data.DataObjects.ExtranSystem)?.GetVariable("LastOpenedGipsVersion"), out int version) ? version : null;

                var objects = from ent in manager.ExtranSystem.EntityList where _types.Contains(ent.Value.GetType()) select new ListWrapper(ent.Value.Name, ent.Value);
                _listLayer = (from var in manager.ExtranSystem.GetEnum<GipsLayerDO>() select var).ToList();
                Fill(objects.ToList());
            }
        }

        /// <summary>
        /// Same exact-type test as the filter used in btnPickModelDb_Click.
        /// </summary>
        bool st(System.Collections.Generic.KeyValuePair<int, IBusinessEntity> ent)
        {
            return _types.Contains(ent.Value.GetType());
        }

        /// <summary>
        /// Clones obj2import into the target and returns the clone typed as T. The same-named
        /// entity of type T is looked up before the clone is added, so the lookup finds the old
        /// entity and not the clone. Every object added or rebound here is appended to
        /// newAndChanged once.
        /// </summary>
        private T Add<T>(BusinessEntity obj2import, List<EvdaniaObjektDO> newAndChanged) where T : BusinessEntity
        {
            T existingEnt = _targetSystem.GetByName<T>(obj2import.Name);
            BusinessEntity ent = obj2import.Clone(_targetSystem);
            ent.EvdaniaSystem = _targetSystem;
            // Label configuration is set up on the clone before it joins the target system.
            if (ent is GipsObjectConfigurationDO)
            {
                (ent as GipsObjectConfigurationDO).SetListLabelConfiguration();
            }
            _targetSystem.Add(ent);
            if (ent is GipsLaengsschnittConfigurationDO)
            {
                (ent as GipsLaengsschnittConfigurationDO).ResetRechenlaufGraphIds();
            }
            // After Add, the clone gets the source name back. Each label is pointed at the clone's
            // Id, which is read only after Add.
            if (ent is GipsObjectConfigurationDO)
            {
                ent.Name = obj2import.Name;
                foreach(var lbl in (ent as GipsObjectConfigurationDO).ListLabelConfiguration)
                {
                    lbl.ObjektkonfigurationId = (ent as GipsObjectConfigurationDO).Id;
                    lbl.Objektkonfiguration = obj2import.Name;
                }
            }

            // References held by other objects are moved from the old entity to the clone before
            // the old one is deleted. For a line, the incline reference is checked only when the
            // flow-direction reference did not match.
            if (existingEnt != null)
            {
                if (ent is GipsObjectConfigurationDO)
                {
                    _targetSystem.GetList<IGipsObjectExt>().ForEach(en =>
                    {
                        if (en.GipsObjectExt_ConfigurationObj == existingEnt)
                        {
                            en.GipsObjectExt_ConfigurationObj = ent as GipsObjectConfigurationDO;
                        }
                    });
                }
                if (ent is GipsArrowConfigurationDO)
                {
                    _targetSystem.GetList<GipsLineConfigurationDO>().ForEach(en =>
                    {
                        if (en.FlowDirectionArrowRef == existingEnt)
                        {
                            en.FlowDirectionArrowRef = ent as GipsArrowConfigurationDO;
                        }
                        else if (en.InclineArrowRef == existingEnt)
                        {
                            en.InclineArrowRef = ent as GipsArrowConfigurationDO;
                        }
                    });
                }
                _targetSystem.Delete(existingEnt);
            }

            // Rebinds by name as well: every target line whose arrow name text equals the new
            // arrow's name (case-sensitive) gets the new arrow as its reference and is recorded as
            // changed.
            if (ent is GipsArrowConfigurationDO)
            {
                GipsArrowConfigurationDO gipsArrowConfiguration = ent as GipsArrowConfigurationDO;
                _targetSystem.GetList<GipsLineConfigurationDO>().ForEach(
                    en => 
                    {
                        if (!string.IsNullOrWhiteSpace(en.FlowDirectionArrow) && en.FlowDirectionArrow.Equals(gipsArrowConfiguration.Name))
                        {
                            en.FlowDirectionArrowRef = gipsArrowConfiguration;
                            if (!newAndChanged.Contains(en))
                            {
                                newAndChanged.Add(en);
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(en.InclineArrow) && en.InclineArrow.Equals(gipsArrowConfiguration.Name))
                        {
                            en.InclineArrowRef = gipsArrowConfiguration;
                            if (!newAndChanged.Contains(en))
                            {
                                newAndChanged.Add(en);
                            }
                        }
                    }
                );
            }
            if (!newAndChanged.Contains(ent as EvdaniaObjektDO))
            {
                newAndChanged.Add(ent as EvdaniaObjektDO);
            }
            return ent as T;
        }

        /// <summary>
        /// Fallback for types without special handling. It returns null for null input and adds the
        /// clone without replacing any same-named entity.
        /// </summary>
        private EvdaniaObjektDO CloneAndAdd(EvdaniaObjektDO source)
        {
            if (source == null)
            {
                return null;
            }
            EvdaniaObjektDO ent = source.Clone(_targetSystem) as EvdaniaObjektDO;
            ent.EvdaniaSystem = _targetSystem;
            _targetSystem.Add(ent);
            return ent;
        }

        /// <summary>
        /// Adds the dependencies of an object configuration to tags, skipping any already listed.
        /// Layers are inserted at the front, while arrow layers and arrows are appended;
        /// btnOK_Click sorts the list afterwards anyway. Dependencies of the added items are not
        /// followed further.
        /// </summary>
        private void AddDependenciesToImportlist(List<EvdaniaObjektDO> tags, EvdaniaObjektDO importObj)
        {
            GipsObjectConfigurationDO config = importObj as GipsObjectConfigurationDO;
            if (config == null)
            {
                return;
            }
            if (config.LayerRef != null && !tags.Contains(config.LayerRef))
                tags.Insert(0, config.LayerRef);
            GipsLineConfigurationDO line = config as GipsLineConfigurationDO;
            if (line != null && line.LayerProfilRef != null && !tags.Contains(line.LayerProfilRef))
                tags.Insert(0, line.LayerProfilRef);
            foreach (GipsLabelConfigurationDO label in config.ListLabelConfigurationDO)
            {
                if (label.LayerRef != null && !tags.Contains(label.LayerRef))
                    tags.Insert(0, label.LayerRef);
            }
            if (line == null)
            {
                return;
            }
            if (line.LayerFlowDirectionArrowRef != null && !tags.Contains(line.LayerFlowDirectionArrowRef))
                tags.Add(line.LayerFlowDirectionArrowRef);
            if (line.LayerInclineArrowRef != null && !tags.Contains(line.LayerInclineArrowRef))
                tags.Add(line.LayerInclineArrowRef);

            // An arrow is added only when the target has no arrow of that name, so existing target
            // arrows are kept.
            if (line.FlowDirectionArrowRef != null && _targetSystem.GetByName<GipsArrowConfigurationDO>(line.FlowDirectionArrowRef.Name) == null && !tags.Contains(line.FlowDirectionArrowRef))
                tags.Add(line.FlowDirectionArrowRef);
            if (line.InclineArrowRef != null && _targetSystem.GetByName<GipsArrowConfigurationDO>(line.InclineArrowRef.Name) == null && !tags.Contains(line.InclineArrowRef))
                tags.Add(line.InclineArrowRef);
        }

        /// <summary>
        /// Each object is imported in its own try block, so one failure is logged by name and the
        /// remaining objects are still imported.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // import the selected tags into selected systemversion
            ListView.CheckedListViewItemCollection selected = this.listView1.CheckedItems;

            bool errorOccured = false;
            List<EvdaniaObjektDO> importSet = new List<EvdaniaObjektDO>();
            List<EvdaniaObjektDO> updateList = new List<EvdaniaObjektDO>();
            foreach (ListViewItem item in selected)
            {
                EvdaniaObjektDO selectedObj = (EvdaniaObjektDO)item.Tag;
                importSet.Add(selectedObj);
                AddDependenciesToImportlist(importSet, selectedObj);
            }

            // Ranks from ConfigListComparison: other types 0, layers 2, arrows 4, object
            // configurations 6. For example, [line config, layer, arrow] becomes [layer, arrow,
            // line config], so referenced objects exist before their users. List.Sort is not
            // stable, so equal ranks may change order.
            importSet.Sort(new ConfigListComparison());
            foreach (EvdaniaObjektDO importObj in importSet)
            {
                try
                {
                    AddObject(importObj, updateList);
                }
                catch (Exception ex)
                {
                    Evdania.IO.Logger.Log.Message(string.Format(Resources.DmImportFehlerBeimImport, importObj.Name));
                    errorOccured = true;
                }
            }
            // Validation runs only after all adds, once every cross-reference is in place.
            updateList.ForEach(ent => ent.Validate());

            foreach (EvdaniaObjektDO updatedObj in updateList)
            {
                // Redraw applies only in Acad mode. The Neuzeichnen flag is set before
                // KonfigNeuzeichnen is called with the source version.
                if (updatedObj is GipsObjectConfigurationDO 
                    && EditorManager.Manager.IsAcad
                    )
                {
                    GipsObjectConfigurationDO config = updatedObj as GipsObjectConfigurationDO;
                    config.Neuzeichnen = true;

                    EditorManager.Manager.NetzansichtOwner.KonfigNeuzeichnen(config, SourceLastOpenedGipsVersion);
                }
            }

            // One general message covers any number of failed objects; the individual names are in
            // the log.
            if (errorOccured)
            {
                MessageBox.Show(Resources.DmObjectImportGeneralError);
            }

            // The dialog closes whether or not errors occurred.
            this.Close();
        }

        /// <summary>
        /// Orders objects by a fixed rank per type and returns -1, 0 or 1.
        /// </summary>
        private class ConfigListComparison : IComparer<object>
        {
            public int Compare(object x, object y)
            {
                if (level(x) == level(y))
                {
                    return 0;
                }
                else if (level(x) > level(y))
                {
                    return 1;
                }
                else return -1;
            }

            /// <summary>
            /// The arrow test comes before the object-configuration test, so a type matching both
            /// gets rank 4. Unmatched types get 0 and sort first.
            /// </summary>
            private int level(object entry)
            {
                if (entry is GipsLayerDO)
                {
                    return 2;
                }
                if (entry is GipsArrowConfigurationDO)
                {
                    return 4;
                }
                if (entry is GipsObjectConfigurationDO)
                {
                    return 6;
                }
                return 0;
            }
        }

        /// <summary>
        /// Validates the source object, then dispatches on its runtime type; the first matching
        /// branch wins. Only the CloneAndAdd branch sets newConfig, because Add&lt;T&gt; records
        /// its own results in newAndChanged.
        /// </summary>
        private void AddObject(EvdaniaObjektDO importObj, List<EvdaniaObjektDO> newAndChanged)
        {
            importObj.Validate();
            EvdaniaObjektDO newConfig = null;
            if (importObj is Evdania.Extran.Data.DataObjects.GipsPointConfigurationDO)
            {
                Add<Evdania.Extran.Data.DataObjects.GipsPointConfigurationDO>(importObj, newAndChanged);
            }
            else if (importObj is Evdania.Extran.Data.DataObjects.GipsLineConfigurationDO)
            {
                Add<Evdania.Extran.Data.DataObjects.GipsLineConfigurationDO>(importObj, newAndChanged);
            }
            else if (importObj is Evdania.Extran.Data.DataObjects.GipsAreaConfigurationDO)
            {
                Add<Evdania.Extran.Data.DataObjects.GipsAreaConfigurationDO>(importObj, newAndChanged);
            }
            else if (importObj is Evdania.Extran.Data.DataObjects.GipsArrowConfigurationDO)
            {
                Add<Evdania.Extran.Data.DataObjects.GipsArrowConfigurationDO>(importObj, newAndChanged);
            }
            else if (importObj is Evdania.Extran.Data.DataObjects.GipsLayerDO)
            {
                Add<Evdania.Extran.Data.DataObjects.GipsLayerDO>(importObj, newAndChanged);
            }
            else if (importObj is Evdania.Extran.Data.DataObjects.GipsLaengsschnittConfigurationDO)
            {
                Add<Evdania.Extran.Data.DataObjects.GipsLaengsschnittConfigurationDO>(importObj, newAndChanged);
            }
            else
            {
                newConfig = CloneAndAdd(importObj);
            }
            if (newConfig != null && !newAndChanged.Contains(newConfig))
            {
                newAndChanged.Add(newConfig);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Help topics exist only for Laengsschnittdefinitionen and Konfigurationen; the other
        /// values show nothing.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            switch (_importArt)
            {
                case eImportArt.Laengsschnittdefinitionen:
                    EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsImportLaengsschnittdefinitionen);
                    break;
                case eImportArt.Konfigurationen:
                    EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsImportKonfigurationen);
                    break;
            }
        }

        /// <summary>
        /// Checks every item, so OK would import the whole list.
        /// </summary>
        private void btnSelectAlle_Click(object sender, EventArgs e)
        {
            foreach (var item in listView1.Items)
            {
                ((ListViewItem)item).Checked = true;
            }
        }

        /// <summary>
        /// Unchecks every item.
        /// </summary>
        private void btnSelectKeine_Click(object sender, EventArgs e)
        {
            foreach (var item in listView1.Items)
            {
                ((ListViewItem)item).Checked = false;
            }
        }

        /// <summary>
        /// Flips each item's check state on its own.
        /// </summary>
        private void btnInvertiere_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView1.Items)
            {
                item.Checked =  !item.Checked; 
            }
        }

        /// <summary>
        /// Selects the help topic shown by btnHelp_Click.
        /// </summary>
        public enum eImportArt
        {
            Laengsschnittdefinitionen,
            Konfigurationen,
            Sonderprofile,
            Gruppen,
            // Names 118/119's code uses from older schemes
            BasicMasterData, GruppeConfig, ObjectConfig, SonderprofilConfig
        }

        #region Windows Designer Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelDOImport));
            this.btnPickModelDb = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tbPathToModelDb = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnSelectAlle = new System.Windows.Forms.Button();
            this.btnSelectKeine = new System.Windows.Forms.Button();
            this.btnInvertiere = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPickModelDb
            // 
            resources.ApplyResources(this.btnPickModelDb, "btnPickModelDb");
            this.btnPickModelDb.Name = "btnPickModelDb";
            this.btnPickModelDb.UseVisualStyleBackColor = true;
            this.btnPickModelDb.Click += new System.EventHandler(this.btnPickModelDb_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tbPathToModelDb
            // 
            resources.ApplyResources(this.tbPathToModelDb, "tbPathToModelDb");
            this.tbPathToModelDb.Name = "tbPathToModelDb";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.listView1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.HideSelection = false;
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.btnPickModelDb);
            this.groupBox2.Controls.Add(this.tbPathToModelDb);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnSelectAlle
            // 
            resources.ApplyResources(this.btnSelectAlle, "btnSelectAlle");
            this.btnSelectAlle.Name = "btnSelectAlle";
            this.btnSelectAlle.UseVisualStyleBackColor = true;
            this.btnSelectAlle.Click += new System.EventHandler(this.btnSelectAlle_Click);
            // 
            // btnSelectKeine
            // 
            resources.ApplyResources(this.btnSelectKeine, "btnSelectKeine");
            this.btnSelectKeine.Name = "btnSelectKeine";
            this.btnSelectKeine.UseVisualStyleBackColor = true;
            this.btnSelectKeine.Click += new System.EventHandler(this.btnSelectKeine_Click);
            // 
            // btnInvertiere
            // 
            resources.ApplyResources(this.btnInvertiere, "btnInvertiere");
            this.btnInvertiere.Name = "btnInvertiere";
            this.btnInvertiere.UseVisualStyleBackColor = true;
            this.btnInvertiere.Click += new System.EventHandler(this.btnInvertiere_Click);
            // 
            // FrmSelDOImport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnInvertiere);
            this.Controls.Add(this.btnSelectKeine);
            this.Controls.Add(this.btnSelectAlle);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Name = "FrmSelDOImport";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Windows Designer Code


    }
}
